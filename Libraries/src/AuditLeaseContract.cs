/*
 * Handles audit-setting records for lease contracts kept in Tb_Lease_AuditLeaseContract. Operate
 * reads only the first row of the incoming table and hands it, by operation name, to a method that
 * deletes, pages through, saves or loads records. Each method builds SQL text from that row's
 * fields and runs it through DbHelperSQLP. Writes answer "true" or the exception text; reads
 * answer JSON, either for an EasyUI grid or as a plain table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using Common;
using System.Web;
using ELBELIA.DBUtility;
using ELBELIA.Model;
using ELBELIA.Model.Lease;

namespace Libraries
{
    public class AuditLeaseContract : PubInfo
    {
        /// <summary>
        /// Bp supplies the login connection string used by Del, List and Save.
        /// </summary>
        BasePage Bp = new BasePage();

        /// <summary>
        /// Only Data.Rows[0] is read, so an empty table throws here; an OpType outside the switch
        /// returns an empty string.
        /// </summary>
        public override string Operate(string OpType, DataTable Data)
        {
            string ReturnStr = "";
            Libraries.EasyUiTree op = new EasyUiTree();
            System.Data.DataSet ds = new DataSet();
            DataRow Row = Data.Rows[0];
            StringBuilder sb = new StringBuilder();

            switch (OpType)
            {
                case "Del":
                    ReturnStr = Del(Row);
                    break;
                case "List":
                    ReturnStr = List(Row);
                    break;
                case "Save":
                    ReturnStr = Save(Row);
                    break;
                case "LoadItem":
                    ReturnStr = LoadItem(Row);
                    break;
            }
            return ReturnStr;
        }

        private string Del(DataRow Row)
        {
            try
            {
                string AuditIDValue = Row["AuditID"].ToString();
                // charindex matches each row whose trimmed AuditID occurs anywhere inside the
                // supplied text, so a value such as "a1,b2" deletes rows a1 and b2 in one
                // statement; quotes are doubled to keep the literal closed.
                string Sql = " DELETE Tb_Lease_AuditLeaseContract WHERE charindex(rtrim(AuditID), '"+ AuditIDValue.Replace("'", "''") + "') > 0";
                DbHelperSQLP helper = new DbHelperSQLP(Bp.LoginSQLConnStr);
                helper.ExecuteSql(Sql);
            }
            catch (Exception e)
            {
                // Failures come back as the full exception text instead of being thrown, so
                // callers must treat anything other than "true" as an error.
                return e.ToString();
            }
            return "true";
        }

        /// <summary>
        /// 列表
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string List(DataRow Row)
        {
            string Filter = "";
            // Each filter is added only when its column exists and holds non-blank text;
            // ContractType and ChangeType match as substrings, while AuditType must match exactly.
            if (Row.Table.Columns.Contains("ContractType") && Row["ContractType"].ToString().Trim() != "")
            {
                Filter += " And ContractTypeName like '%" + DataSecurity.FilteSQLStr(Row["ContractType"].ToString().Trim()) + "%'";
            }
            // A ChangeType of 全部 is treated like a blank value and adds no filter.
            if (Row.Table.Columns.Contains("ChangeType") && Row["ChangeType"].ToString().Trim() != "" && Row["ChangeType"].ToString().Trim() != "全部")
            {
                Filter += " And ChangeType like '%" + DataSecurity.FilteSQLStr(Row["ChangeType"].ToString().Trim()) + "%'";
            }
            if (Row.Table.Columns.Contains("AuditType") && Row["AuditType"].ToString().Trim() != "")
            {
                Filter += " And AuditType ='" + DataSecurity.FilteSQLStr(Row["AuditType"].ToString().Trim()) + "'";
            }

            int totalPage; int total;
            // page and rows select the grid page and must both be numeric, or Convert throws; rows
            // are ordered by WorkFlowID with AuditID as the key column.
            System.Data.DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out totalPage, out total, Filter.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "WorkFlowID", 0,
                                                      "Tb_Lease_AuditLeaseContract", "AuditID");
            String JsonStr = JSONHelper.ToEasyUiGrid(ds);

            return JsonStr;
        }


        /// <summary>
        /// 新建、编辑
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string Save(DataRow Row)
        {
            string Sql = string.Empty;
            try
            {
                Tb_Lease_AuditLeaseContract Model = new Tb_Lease_AuditLeaseContract();
                AppGlobal.FillModel(Row, Model);
                // OpType "add" gets a fresh 32-character hex GUID as AuditID; any other value is
                // saved as an edit of an existing row.
                if (Row["OpType"].ToString() == "add")
                {
                    Model.AuditID = Guid.NewGuid().ToString("N");
                    Sql = Help.GetInsertSql(Model, "");
                }
                else
                {
                    Sql = Help.GetUpdateSql(Model, "", "AuditID", "AuditType", "");
                }
                DbHelperSQLP helper = new DbHelperSQLP(Bp.LoginSQLConnStr);
                helper.ExecuteSql(Sql);
            }
            catch (Exception e)
            {
                return e.ToString();
            }
            return "true";
        }

        /// <summary>
        /// 编辑装载
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string LoadItem(DataRow Row)
        {
            string sql = @"select * from Tb_Lease_AuditLeaseContract where 1=1 ";
            // Without a usable AuditID the query keeps only the 1=1 condition and returns every
            // row of the table.
            if (Row.Table.Columns.Contains("AuditID") && Row["AuditID"].ToString().Trim() != "")
            {
                sql += " And AuditID ='" + Row["AuditID"].ToString().Trim().Replace("'", "''") + "'";
            }
            // This read uses PubConstant.PrivateConnectionString, while the other methods here use
            // the login connection string.
            DataTable dataTable = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query(sql.ToString()).Tables[0];
            String JsonStr = JSONHelper.FromDataTable(dataTable);

            return JsonStr;
        }
    }
}

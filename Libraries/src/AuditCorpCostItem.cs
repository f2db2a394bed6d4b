/*
 * Routes audit cost-item requests by operation name: it deletes a record by AuditID, returns a
 * paged, filtered grid of view rows as EasyUI JSON, or inserts or updates a record built from the
 * request row. Every operation reads only the first row of the incoming DataTable. Each write
 * creates a new VelneRo on the connection string from Bp.LoginSQLConnStr.
 */
using System;
using System.Data;
using System.Text;
using BusinessRule;
using DBComTables;
using ELBELIA.Model;
using ELBELIA.Model.HSPR;
using System.Collections.Generic;
using ELBELIA.BLL.HSPR;
using ELBELIA.DBUtility;
using Newtonsoft.Json;
using TWTools;
using Common;
using DBComTables.Charges;
using Libraries.核心;

namespace Libraries
{
    public class AuditCorpCostItem : PubInfo
    {
        /// <summary>
        /// Data must hold at least one row, since Rows[0] throws on an empty table. An OpType other
        /// than Del, List or Save falls through and returns an empty string.
        /// </summary>
        public override String Operate(string OpType, DataTable Data)
        {
            String s = "";
            EasyUiTree EasyUi = new EasyUiTree();
            DataSet ds = new DataSet();

            DataRow dr = Data.Rows[0];
            //查询条件StringBuilder
            StringBuilder WhereSql = new StringBuilder();

            switch (OpType)
            {
                case "Del":
                    s = Del(Data);
                    break;
                case "List":
                    s = List(Data);
                    break;
                case "Save":
                    s = Save(Data);
                    break;
            }

            return s;
        }
        //删除
        private String Del(DataTable Data)
        {
            DataRow dr = Data.Rows[0];
            // The AuditID text goes through AppGlobal.StrToLong before the delete, and the result
            // is "true" whenever the call returns.
            new VelneRo(Bp.LoginSQLConnStr).HSPR_AuditCorpCostItem_Base_Delete(AppGlobal.StrToLong(dr["AuditID"].ToString()));

            return "true";
        }

        //列表数据
        private String List(DataTable Data)
        {

            DataRow dr = Data.Rows[0];
            //查询条件这是Sql语句
            string whereSql = "";
            whereSql = whereSql + "";
            // RoleName must exist as a column, since it is read without a Contains check. A value
            // that is blank after trimming adds no filter; any other value becomes a LIKE '%…%'
            // substring match.
            if (dr["RoleName"].ToString().Trim() != "")
            {
                whereSql = whereSql + " And RoleName like '%" + Common.DataSecurity.FilteSQLStr(dr["RoleName"].ToString().Trim()) + "%'";
            }
            if (dr.Table.Columns.Contains("AuditType"))
            {
                whereSql = whereSql + " and AuditType='" + dr["AuditType"].ToString().Replace("'", "''") + "' ";
            }
            //数据信息
            int PageCount, RecordCount;
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out RecordCount, whereSql.ToString(), Convert.ToInt32(dr["page"]), int.Parse(dr["rows"].ToString()), "CorpCostID,OrderId", 0, "view_HSPR_AuditCorpCostItem_Filter", "AuditID");
            //输出数据信息 分页 供EasyUi使用
            String s = JSONHelper.ToEasyUiGrid(ds);

            return s;
        }

        private String Save(DataTable Data)
        {
            DataRow dr = Data.Rows[0];
            TbHSPRAuditCorpCostItem model = new TbHSPRAuditCorpCostItem();
            model = BaseModel<TbHSPRAuditCorpCostItem>.ToModel(dr);

            // Only the exact value "edit" updates; any other OpType value inserts.
            if (dr["OpType"].ToString() == "edit")
            {
                new VelneRo(Bp.LoginSQLConnStr).HSPR_AuditCorpCostItem_Base_Update(ref model);
            }
            else
            {
                new VelneRo(Bp.LoginSQLConnStr).HSPR_AuditCorpCostItem_Base_Insert(ref model);
            }
            return "true";
        }

        private BasePage Bp = new BasePage();
    }
}

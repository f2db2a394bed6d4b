/*
 * Serves the audit-setting page: Operate dispatches an operation name to list, save, delete or
 * type-detail handlers, each reading its arguments from the first row of the posted table. The
 * list reads the filter view through BaseGetData with the login connection, while the other
 * handlers run SQL built from escaped values against PubConstant.PrivateConnectionString. Results
 * come back as strings: EasyUI grid JSON, a table as JSON, or "true".
 */
using System;
using System.Data;
using DBComTables;
using DBComTables.Incident;
using ELBELIA.DBUtility;
using Common;
using DBComTables.Sys;
using System.Web.UI.WebControls;
using System.Text;
using BusinessRule;
using ELBELIA.DBUtility;

namespace Libraries
{
    internal class ReportMatterAuditSet : PubInfo
    {
        /// <summary>
        /// Each instance creates its own BasePage, used here only for the login connection string
        /// in List.
        /// </summary>
        private BasePage Bp = new BasePage();

        /// <summary>
        /// 处理页面相关方法 在apiProc调用本类时执行。
        /// </summary>
        /// <param name="OpType">操作类型</param>
        /// <param name="Data">传递参数</param>
        /// <returns></returns>
        public override string Operate(string OpType, DataTable Data)
        {
            string returnResult = "";
            EasyUiTree tree = new EasyUiTree();
            DataSet ds = new DataSet();
            // The first row is read before dispatch, so an empty table throws for every OpType; an
            // unmatched OpType returns an empty string.
            DataRow row = Data.Rows[0];
            StringBuilder strSQL = new StringBuilder();
            switch (OpType)
            {
                case "Del":
                    returnResult = Del(Data);
                    break;

                case "List":
                    returnResult = List(Data);
                    break;

                case "Save":
                    returnResult = Save(Data);
                    break;

                case "GetReasonDetail":
                    returnResult = GetReasonDetail(row);
                    break;
            }
            return returnResult;
        }

        private String Del(DataTable Data)
        {
            DataRow Row = Data.Rows[0];
            // Quotes are doubled first and commas are then turned into quoted separators, so "a,b"
            // becomes in('a','b') and several IDs are deleted at once.
            string strSql = "delete Tb_HSPR_IncidentAuditingSet where AuditID in('" + Row["AuditID"].ToString().Replace("'", "''").Replace(",", "','") + "')";
            new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(strSql);
            // "true" is returned however many rows were deleted; SQL errors propagate to the
            // caller.
            return "true";
        }

        private string GetReasonDetail(DataRow Row)
        {
            try
            {
                // Selects every column for the single TypeID and serialises the rows with
                // JSONHelper.
                string strSql = "select * from View_HSPR_IncidentType_Filter where TypeID='" + Row["TypeID"].ToString().Replace("'", "''") + "'";
                DataTable Data = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query(strSql).Tables[0];
                string result = JSONHelper.FromDataTable(Data);
                return result;
            }
            catch
            {
                throw;
            }
        }

        private string List(DataTable Data)
        {
            DataRow Row = Data.Rows[0];
            //分页参数，之所以写到这里来，是因为批量加载数据时使用该方法
            string StrCondition = "";
            // AuditType is always filtered, even when blank; RoleName and TypeName add substring
            // filters only when non-blank after trimming.
            StrCondition += " And AuditType = '" + Row["AuditType"].ToString().Replace("'", "''") + "'";
            if (Row["RoleName"].ToString().Trim() != "")
            { StrCondition += " And RoleName like '%" + Common.DataSecurity.FilteSQLStr(Row["RoleName"].ToString().Trim()) + "%'"; }
            if (Row["TypeName"].ToString().Trim() != "")
            { StrCondition += " And TypeName like '%" + Common.DataSecurity.FilteSQLStr(Row["TypeName"].ToString().Trim()) + "%'"; }
            int pageCount, recordCount;
            // Page number and size come from the grid's page and rows fields, and rows are sorted
            // by TypeCode then OrderId with AuditID as key.
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, StrCondition.ToString(),
                                                       Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()),
                                                       " TypeCode asc, OrderId", 0, "view_HSPR_ncidentAuditingSet_Filter", "AuditID");

            //生成EasyUiGrid
            string result = JSONHelper.ToEasyUiGrid(ds);
            return result;
        }

        private string Save(DataTable Data)
        {
            DataRow Row = Data.Rows[0];
            string AuditID = Row["AuditID"].ToString().Replace("'", "''");
            string OrderId = Row["OrderId"].ToString().Replace("'", "''");
            string AuditType = Row["AuditType"].ToString().Replace("'", "''");
            string RoleCode = Row["RoleCode"].ToString().Replace("'", "''");
            string TypeCode = Row["TypeCode"].ToString().Replace("'", "''");

            // Only the exact value "edit" updates by AuditID; any other value inserts a new row,
            // and the insert does not use AuditID.
            if (Row["OpType"].ToString() == "edit")
            {
                #region Update...
                string strSql = "update Tb_HSPR_IncidentAuditingSet set OrderId='" + OrderId + "',AuditType='" + AuditType + "',RoleCode='" + RoleCode + "',TypeCode='" + TypeCode + "' where AuditID='" + AuditID + "'";
                new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(strSql);
                #endregion
            }
            else
            {
                #region Insert...
                string strSql = "insert into Tb_HSPR_IncidentAuditingSet(OrderId,AuditType,RoleCode,TypeCode) values('" + OrderId + "','" + AuditType + "','" + RoleCode + "','" + TypeCode + "') ";
                new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(strSql);
                #endregion
            }
            return "true";
        }
    }
}

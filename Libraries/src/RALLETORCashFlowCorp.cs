/*
 * Handles list, add, delete and grant requests for cash-flow entries scoped to the login organ
 * code, and returns a string for each. Operate takes the first row of the request table, puts the
 * login connection string into ContionString, and dispatches on OpType. List and Grant use that
 * field, so they must run after Operate has assigned it in the same call. Inserts, deletes and
 * transfers go through VelneRo. List builds a WHERE fragment, pages
 * view_RALLETORVoucher_CashFlow_Filter with BaseGetData.GetList, and returns the
 * JSONHelper.ToEasyUiGrid string.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using BusinessRule;
using TWTools;

namespace Libraries
{
    public class RALLETORCashFlowCorp : PubInfo
    {
        private string ContionString = "";
        /// <summary>
        /// No code in this class changes it from 0, so inserts carry CommID 0 and List uses its
        /// CommID = 0 condition.
        /// </summary>
        private int CommID = 0;

        /// <summary>
        /// An unmatched OpType returns an empty string. The case labels are compared
        /// case-sensitively: "List" and "Grant" are capitalised, while "delete" and "add" are lower
        /// case.
        /// </summary>
        public override string Operate(string OpType, DataTable Data)
        {
            string result = "";

            DataRow Row = Data.Rows[0];

            StringBuilder strSql = new StringBuilder();

            // Assigned before the switch on every call, because List and Grant read the connection
            // string from this field.
            ContionString = Bp.LoginSQLConnStr;

            string IID = "";
            if (Data.Columns.Contains("IID"))
            {
                IID = Row["IID"].ToString();
            }
            long liID = AppGlobal.StrToLong(IID);

            switch (OpType)
            {
                case "List":
                    result = List(Data);
                    break;
                case "Grant":
                    result = Grant(Row);
                    break;
                case "delete":
                    // Any id that StrToLong yields as zero or less returns the false message
                    // without calling VelneRo. A failing delete is not caught.
                    if (liID > 0)
                    {
                        new VelneRo(ContionString).RALLETORVoucher_CashFlow_Delete(liID);
                        result = "true|删除成功";
                    }
                    else
                    {
                        result = "false|没有要删除的数据!";
                    }
                    break;
                case "add":
                    try
                    {
                        // Any exception from here to the insert is caught and reported as plain
                        // "false", with no message.
                        string OrganCode = Bp.LoginOrganCorp;

                        string CashFlowCode = "";
                        if (Data.Columns.Contains("CashFlowCode")) { CashFlowCode = Row["CashFlowCode"].ToString(); }
                        string CashFlowName = "";
                        if (Data.Columns.Contains("CashFlowName")) { CashFlowName = Row["CashFlowName"].ToString(); }
                        string CashFlowID = "";
                        if (Data.Columns.Contains("CashFlowID")) { CashFlowID = Row["CashFlowID"].ToString(); }

                        new VelneRo(ContionString).RALLETORVoucher_CashFlow_Insert(liID, OrganCode, CommID, CashFlowCode, CashFlowName, CashFlowID);
                        result = "true";
                    }
                    catch
                    {
                        result = "false";
                    }
                    break;
                default:
                    break;
            }

            return result;
        }

        /// <summary>
        /// 获取列表1
        /// </summary>
        private string List(DataTable Data)
        {
            DataRow Row = Data.Rows[0];

            int pageCount = 0;
            int recordCount = 0;

            string CashFlowCode = "";
            if (Data.Columns.Contains("CashFlowCode")) { CashFlowCode = Row["CashFlowCode"].ToString(); }
            string CashFlowName = "";
            if (Data.Columns.Contains("CashFlowName")) { CashFlowName = Row["CashFlowName"].ToString(); }

            string sqlWhere = " ";
            string OrganCode = Bp.LoginOrganCorp;
            int CommID = this.CommID;

            // Every fragment starts with "and". With CommID 0 the else branch requires CommID = 0
            // exactly, which excludes rows whose CommID is NULL.
            if (CommID > 0) { sqlWhere += " and isnull(CommID,0) = " + CommID.ToString() + " and isnull(OrganCode,'') = '" + OrganCode + "' "; }
            else { sqlWhere += " and CommID = 0 and isnull(OrganCode,'') = '" + OrganCode + "' "; }

            // The trimmed text goes through ToWildcard, and its single quotes are then doubled so
            // it stays within the '%...%' literal; for example, a'b becomes a''b. Empty or
            // whitespace-only input adds nothing.
            if (CashFlowCode.ToString().Trim() != "") { sqlWhere += " And CashFlowCode like '%" + AppGlobal.ToWildcard(CashFlowCode.ToString().Trim()).Replace("'", "''") + "%'"; }
            if (CashFlowName.ToString().Trim() != "") { sqlWhere += " And CashFlowName like '%" + AppGlobal.ToWildcard(CashFlowName.ToString().Trim()).Replace("'", "''") + "%'"; }

            // page and rows are read without a column check and converted by Convert.ToInt32.
            // Missing or non-numeric values throw, and List has no catch.
            DataSet ds = BaseGetData.GetList(ContionString, out pageCount, out recordCount, sqlWhere.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "IID", 0, "view_RALLETORVoucher_CashFlow_Filter", "IID");

            string result = JSONHelper.ToEasyUiGrid(ds);

            return result;
        }

        /// <summary>
        /// 下发科室
        /// </summary>
        private string Grant(DataRow Row)
        {
            try
            {
                string CommIDs = string.Empty;

                // CommIDs stays string.Empty when the column is absent or its text is empty, and
                // that empty value is still sent to the transfer.
                if (Row.Table.Columns.Contains("CommIDs") && !string.IsNullOrEmpty(Row["CommIDs"].ToString()))
                {
                    CommIDs = Row["CommIDs"].ToString();
                }

                new VelneRo(ContionString).RALLETORVoucher_CashFlow_Transfer(CommIDs);

                return "true";
            }
            catch (Exception ex)
            {
                return "false";
            }
        }
    }
}

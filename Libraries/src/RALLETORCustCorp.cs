/*
 * Handles list, add, delete and grant requests for customer entries of the login organ code,
 * returning a string for each. Operate reads the request's first row, sets ContionString from the
 * login connection string, and dispatches on OpType. List and Grant read ContionString, so they
 * depend on Operate having set it in the same call. Writes and transfers are VelneRo calls. List
 * pages view_RALLETORVoucher_Cust_Filter through BaseGetData.GetList with an organ-code filter and
 * optional code and name filters, and returns JSONHelper.ToEasyUiGrid output.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using BusinessRule;
using TWTools;

namespace Libraries
{
    public class RALLETORCustCorp : PubInfo
    {
        private string ContionString = "";
        /// <summary>
        /// No member of this class sets it, so its value is 0 in inserts and in List's scope
        /// condition.
        /// </summary>
        private int CommID = 0;

        /// <summary>
        /// Returns "true"/"false" for add and Grant, "true|"/"false|" with a message for delete,
        /// and grid JSON for List. Anything else, including "Add" or "list", yields an empty
        /// string.
        /// </summary>
        public override string Operate(string OpType, DataTable Data)
        {
            string result = "";

            DataRow Row = Data.Rows[0];

            StringBuilder strSql = new StringBuilder();

            // Refreshed before the switch on each call; List and Grant read this field, not a
            // parameter.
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
                    // A positive id is required. Otherwise the false message comes back without a
                    // VelneRo call, and delete exceptions are not caught here.
                    if (liID > 0)
                    {
                        new VelneRo(ContionString).RALLETORVoucher_Cust_Delete(liID);
                        result = "true|删除成功";
                    }
                    else
                    {
                        result = "false|没有要删除的数据!";
                    }
                    break;
                case "add":
                    // The catch takes every exception from reading the columns and from the
                    // insert, and reports "false".
                    try
                    {
                        string OrganCode = Bp.LoginOrganCorp;

                        string CustCode = "";
                        // An absent column leaves an empty string. liID is passed on even when no
                        // IID column was sent.
                        if (Data.Columns.Contains("CustCode")) { CustCode = Row["CustCode"].ToString(); }
                        string CustName = "";
                        if (Data.Columns.Contains("CustName")) { CustName = Row["CustName"].ToString(); }
                        string CustID = "";
                        if (Data.Columns.Contains("CustID")) { CustID = Row["CustID"].ToString(); }

                        new VelneRo(ContionString).RALLETORVoucher_Cust_Insert(liID, OrganCode, CommID, CustCode, CustName, CustID);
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
            // List does not catch: missing or non-numeric page or rows values, or a failed query,
            // throw to Operate's caller.
            DataRow Row = Data.Rows[0];

            int pageCount = 0;
            int recordCount = 0;

            string CustCode = "";
            if (Data.Columns.Contains("CustCode")) { CustCode = Row["CustCode"].ToString(); }
            string CustName = "";
            if (Data.Columns.Contains("CustName")) { CustName = Row["CustName"].ToString(); }

            string sqlWhere = " ";
            string OrganCode = Bp.LoginOrganCorp;
            int CommID = this.CommID;

            // When CommID is 0 the else branch applies, and its CommID = 0 test excludes rows
            // whose CommID is NULL.
            if (CommID > 0) { sqlWhere += " and isnull(CommID,0) = " + CommID.ToString() + " and isnull(OrganCode,'') = '" + OrganCode + "' "; }
            else { sqlWhere += " and CommID = 0 and isnull(OrganCode,'') = '" + OrganCode + "' "; }

            // Trimmed input goes through ToWildcard, and single quotes are then doubled so it
            // stays within '%...%'; for example, d'Or becomes d''Or. Empty input adds no
            // condition.
            if (CustCode.ToString().Trim() != "") { sqlWhere += " And CustCode like '%" + AppGlobal.ToWildcard(CustCode.ToString().Trim()).Replace("'", "''") + "%'"; }
            if (CustName.ToString().Trim() != "") { sqlWhere += " And CustName like '%" + AppGlobal.ToWildcard(CustName.ToString().Trim()).Replace("'", "''") + "%'"; }

            DataSet ds = BaseGetData.GetList(ContionString, out pageCount, out recordCount, sqlWhere.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "IID", 0, "view_RALLETORVoucher_Cust_Filter", "IID");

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

                // Missing, DBNull or empty CommIDs all leave string.Empty, which is still passed
                // to the transfer.
                if (Row.Table.Columns.Contains("CommIDs") && !string.IsNullOrEmpty(Row["CommIDs"].ToString())){
                    CommIDs = Row["CommIDs"].ToString();
                }

                new VelneRo(ContionString).Proc_RALLETORVoucher_Cust_Transfer(CommIDs);

                return "true";
            }
            catch (Exception ex)
            {
                return "false";
            }
        }
    }
}

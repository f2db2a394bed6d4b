/*
 * Handles list, add, delete and grant requests for cash-account entries of the logged-in organ
 * code, and answers each with a string. Operate reads the first request row, stores the login
 * connection string in ContionString, and then branches to List, to Grant or to its own add and
 * delete code. List and Grant read that field instead of taking it as an argument, so they depend
 * on Operate setting it first. Changes go through VelneRo calls. List pages
 * view_RALLETORVoucher_CashAccount_Filter through BaseGetData.GetList and returns what
 * JSONHelper.ToEasyUiGrid makes of the result.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using BusinessRule;
using TWTools;

namespace Libraries
{
    public class RALLETORCashAccountCorp : PubInfo
    {
        private BasePage Bp = new BasePage();
        private string ContionString = "";
        /// <summary>
        /// Nothing in this class assigns it, so it stays 0: every insert receives CommID 0 and List
        /// always takes its CommID = 0 branch.
        /// </summary>
        private int CommID = 0;

        /// <summary>
        /// Returns "true" or "false" for add and Grant, "true|..." or "false|..." for delete, and
        /// grid JSON for List; any other OpType gets an empty string. The match is case-sensitive,
        /// so "Delete" also gets an empty string.
        /// </summary>
        public override string Operate(string OpType, DataTable Data)
        {
            string result = "";

            // Only the first row is read; an empty table throws here before any action runs.
            DataRow Row = Data.Rows[0];

            StringBuilder strSql = new StringBuilder();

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
                    // Delete runs only for a positive id. Unlike add, it is not inside a try, so
                    // an exception from VelneRo leaves Operate.
                    if (liID > 0)
                    {
                        new VelneRo(ContionString).RALLETORVoucher_CashAccount_Delete(liID);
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
                        string OrganCode = Bp.LoginOrganCorp;

                        string CashAccountID = "";
                        if (Data.Columns.Contains("CashAccountID")) { CashAccountID = Row["CashAccountID"].ToString(); }
                        string CashAccountCode = "";
                        if (Data.Columns.Contains("CashAccountCode")) { CashAccountCode = Row["CashAccountCode"].ToString(); }
                        string CashAccountName = "";
                        if (Data.Columns.Contains("CashAccountName")) { CashAccountName = Row["CashAccountName"].ToString(); }

                        new VelneRo(ContionString).RALLETORVoucher_CashAccount_Insert(liID, OrganCode, CommID, CashAccountCode, CashAccountName, CashAccountID);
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

            string CashAccountCode = "";
            if (Data.Columns.Contains("CashAccountCode")) { CashAccountCode = Row["CashAccountCode"].ToString(); }
            string CashAccountName = "";
            if (Data.Columns.Contains("CashAccountName")) { CashAccountName = Row["CashAccountName"].ToString(); }

            string sqlWhere = " ";
            string OrganCode = Bp.LoginOrganCorp;
            int CommID = this.CommID;

            // The else branch tests CommID = 0, which is not true for NULL. Unlike the first
            // branch, it therefore leaves out rows whose CommID is NULL.
            if (CommID > 0) { sqlWhere += " and isnull(CommID,0) = " + CommID.ToString() + " and isnull(OrganCode,'') = '" + OrganCode + "' "; }
            else { sqlWhere += " and CommID = 0 and isnull(OrganCode,'') = '" + OrganCode + "' "; }

            // Each filter is trimmed and passed through ToWildcard, and any single quote is then
            // doubled so the value stays inside the quoted '%...%' pattern; for example, O'Neil
            // becomes O''Neil. A blank filter adds no condition.
            if (CashAccountCode.ToString().Trim() != "") { sqlWhere += " And CashAccountCode like '%" + AppGlobal.ToWildcard(CashAccountCode.ToString().Trim()).Replace("'", "''") + "%'"; }
            if (CashAccountName.ToString().Trim() != "") { sqlWhere += " And CashAccountName like '%" + AppGlobal.ToWildcard(CashAccountName.ToString().Trim()).Replace("'", "''") + "%'"; }

            DataSet ds = BaseGetData.GetList(ContionString, out pageCount, out recordCount, sqlWhere.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "IID", 0, "view_RALLETORVoucher_CashAccount_Filter", "IID");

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

                // A missing column, a DBNull (whose ToString is empty) or an empty value leaves
                // CommIDs as string.Empty, and the transfer is still called with it.
                if (Row.Table.Columns.Contains("CommIDs") && !string.IsNullOrEmpty(Row["CommIDs"].ToString())){
                    CommIDs = Row["CommIDs"].ToString();
                }

                new VelneRo(ContionString).Proc_RALLETORVoucher_CashAccount_Transfer(CommIDs);

                return "true";
            }
            catch (Exception ex)
            {
                return "false";
            }
        }
    }
}

/*
 * Handles list, add, delete and grant requests for currency-type entries tied to the login organ
 * code, returning strings. Operate uses the first row of the request, stores the login connection
 * string in ContionString, and then runs List, Grant, or its own add or delete branch. Because
 * List and Grant read ContionString rather than receive it, Operate must assign it before calling
 * them. Data changes go through VelneRo. List filters view_RALLETORVoucher_CurrType_Filter by
 * organ code and optional code or name, pages it through BaseGetData.GetList, and returns
 * JSONHelper.ToEasyUiGrid output.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using BusinessRule;
using TWTools;

namespace Libraries
{
    public class RALLETORCurrTypeCorp : PubInfo
    {
        private BasePage Bp = new BasePage();
        private string ContionString = "";
        /// <summary>
        /// Private and never assigned here, so it stays 0: inserts pass CommID 0 and List always
        /// uses its CommID = 0 branch.
        /// </summary>
        private int CommID = 0;

        /// <summary>
        /// Matching of OpType is case-sensitive. Any value other than "List", "Grant", "delete" or
        /// "add" falls to default and returns an empty string.
        /// </summary>
        public override string Operate(string OpType, DataTable Data)
        {
            string result = "";

            // Only row 0 is used, and an empty table throws before the switch.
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
                    // Delete requires a positive id. A zero or negative result from StrToLong
                    // returns the false message, and exceptions from the delete are not caught.
                    if (liID > 0)
                    {
                        new VelneRo(ContionString).RALLETORVoucher_CurrType_Delete(liID);
                        result = "true|删除成功";
                    }
                    else
                    {
                        result = "false|没有要删除的数据!";
                    }
                    break;
                case "add":
                    // Add reports plain "true" or "false"; any exception in the block becomes
                    // "false".
                    try
                    {
                        string OrganCode = Bp.LoginOrganCorp;

                        string CurrTypeCode = "";
                        if (Data.Columns.Contains("CurrTypeCode")) { CurrTypeCode = Row["CurrTypeCode"].ToString(); }
                        string CurrTypeName = "";
                        if (Data.Columns.Contains("CurrTypeName")) { CurrTypeName = Row["CurrTypeName"].ToString(); }
                        string CurrTypeID = "";
                        if (Data.Columns.Contains("CurrTypeID")) { CurrTypeID = Row["CurrTypeID"].ToString(); }

                        new VelneRo(ContionString).RALLETORVoucher_CurrType_Insert(liID, OrganCode, CommID, CurrTypeCode, CurrTypeName, CurrTypeID);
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
            // There is no catch in List. A missing or non-numeric page or rows column, or a
            // failing query, throws out of Operate.
            DataRow Row = Data.Rows[0];

            int pageCount = 0;
            int recordCount = 0;

            string CurrTypeCode = "";
            if (Data.Columns.Contains("CurrTypeCode")) { CurrTypeCode = Row["CurrTypeCode"].ToString(); }
            string CurrTypeName = "";
            if (Data.Columns.Contains("CurrTypeName")) { CurrTypeName = Row["CurrTypeName"].ToString(); }

            string sqlWhere = " ";
            string OrganCode = Bp.LoginOrganCorp;
            int CommID = this.CommID;

            // NULL CommID rows match the first branch through isnull, but not the else branch's
            // CommID = 0, which is the one used when CommID is 0.
            if (CommID > 0) { sqlWhere += " and isnull(CommID,0) = " + CommID.ToString() + " and isnull(OrganCode,'') = '" + OrganCode + "' "; }
            else { sqlWhere += " and CommID = 0 and isnull(OrganCode,'') = '" + OrganCode + "' "; }

            // Each filter is trimmed, passed through ToWildcard, and has any single quote doubled
            // so it stays inside the quoted '%...%' pattern; for example, O'Hara becomes O''Hara.
            // Blank filters add no clause.
            if (CurrTypeCode.ToString().Trim() != "") { sqlWhere += " And CurrTypeCode like '%" + AppGlobal.ToWildcard(CurrTypeCode.ToString().Trim()).Replace("'", "''") + "%'"; }
            if (CurrTypeName.ToString().Trim() != "") { sqlWhere += " And CurrTypeName like '%" + AppGlobal.ToWildcard(CurrTypeName.ToString().Trim()).Replace("'", "''") + "%'"; }

            DataSet ds = BaseGetData.GetList(ContionString, out pageCount, out recordCount, sqlWhere.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "IID", 0, "view_RALLETORVoucher_CurrType_Filter", "IID");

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

                // CommIDs stays string.Empty when the column is missing, DBNull or empty, and the
                // transfer is still called with that value.
                if (Row.Table.Columns.Contains("CommIDs") && !string.IsNullOrEmpty(Row["CommIDs"].ToString())){
                    CommIDs = Row["CommIDs"].ToString();
                }

                new VelneRo(ContionString).Proc_RALLETORVoucher_CurrType_Transfer(CommIDs);

                return "true";
            }
            catch (Exception ex)
            {
                // Any exception from the transfer yields plain "false", with no detail.
                return "false";
            }
        }
    }
}

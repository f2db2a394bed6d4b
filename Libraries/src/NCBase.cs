/*
 * Serves paged lookup lists of accounting base data as EasyUI grid JSON. Operate picks one of
 * seven private query methods by OpType and passes the whole Data table to it. Each method reads
 * optional code and name filters from row 0 and builds an SQL condition string from them. It then
 * asks BaseGetData.GetList for one page from a fixed view and converts the returned DataSet with
 * JSONHelper.ToEasyUiGrid. The methods differ only in the view, the filter columns, the sort field
 * and, for the corporation list, the missing organ scope.
 */
using Model;
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.SessionState;

namespace Libraries
{
    /// <summary>
    /// NC 调取基础资料
    /// </summary>
    public class NCBase : PubInfo
    {
        /// <summary>
        /// Created once per NCBase instance. Every query reads LoginSQLConnStr and LoginOrganComm
        /// from it, so all lists in one instance use the same connection and organ value.
        /// </summary>
        BasePage Bp = new BasePage();

        /// <summary>
        /// Returns whatever string the chosen query method produced. Data must hold at least one
        /// row, because row 0 is read here before the switch and an empty table throws.
        /// </summary>
        public override string Operate(string OpType, DataTable Data)
        {
            string ReturnValue = "";
            EasyUiTree ClassJson = new EasyUiTree();
            DataSet ds = new DataSet();
            DataRow dr = Data.Rows[0];
            StringBuilder Strsql = new StringBuilder();

            switch (OpType)
            {
                case "UFSubjList"://总账科目查询
                    ReturnValue = UFSubjList(Data);
                    break;
                case "UFCashFlowList"://现金流量查询
                    ReturnValue = UFCashFlowList(Data);
                    break;
                case "UFFitemssList"://核算项目查询
                    ReturnValue = UFFitemssList(Data);
                    break;
                case "UFCustList"://客户查询
                    ReturnValue = UFCustList(Data);
                    break;
                case "UFDeptList"://部门查询
                    ReturnValue = UFDeptList(Data);
                    break;
                case "UFBankAccountList"://个人银行账户查询
                    ReturnValue = UFBankAccountList(Data);
                    break;
                case "UFCorpList"://会计主体查询
                    ReturnValue = UFCorpList(Data);
                    break;
                // An unknown OpType is not treated as an error: nothing runs and the empty
                // ReturnValue is returned.
                default:
                    break;
            }

            return ReturnValue;
        }

        /// <summary>
        /// 总账科目查询
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string UFSubjList(DataTable Data)
        {
            // Filters are read only when their column exists, so a caller may send any subset of
            // SubjType, SubjCode and SubjName. A missing column leaves the value empty, and an
            // empty value adds no condition.
            int pageCount; int recordCount;
            DataRow dr = Data.Rows[0];

            string Where_SubjType = "";
            if (Data.Columns.Contains("SubjType"))
            {
                Where_SubjType = dr["SubjType"].ToString();
            }
            string Where_SubjCode = "";
            if (Data.Columns.Contains("SubjCode"))
            {
                Where_SubjCode = dr["SubjCode"].ToString();
            }
            string Where_SubjName = "";
            if (Data.Columns.Contains("SubjName"))
            {
                Where_SubjName = dr["SubjName"].ToString();
            }
            string filter = "";
            // Every list except UFCorpList starts from this scope: CommID 0 and an OrganCode, with
            // NULL read as empty, equal to the login organ value. Each later clause also begins
            // with ' and ', so the pieces simply concatenate in order.
            filter += " and CommID = 0 and isnull(OrganCode,'') = '" + Bp.LoginOrganComm + "' ";
            if (Where_SubjType.ToString() != "")
            {
                // SubjType is an exact match with single quotes doubled, so A'B becomes SubjType =
                // 'A''B'. It is not trimmed, so a value of only spaces still adds a clause.
                filter += " and SubjType = '" + Where_SubjType.ToString().Replace("'", "''") + "' ";
            }
            if (Where_SubjCode.ToString().Trim() != "")
            {
                // Code and name are trimmed and wrapped in % on both sides, so a value such as
                // 1002 matches anywhere in the column. The inner text first goes through
                // AppGlobal.ToWildcard. A value made only of spaces trims to empty and adds
                // nothing.
                filter += " And SubjCode like '%" + AppGlobal.ToWildcard(Where_SubjCode.ToString().Trim()) + "%'";
            }
            if (Where_SubjName.ToString().Trim() != "")
            {
                filter += " And SubjName like '%" + AppGlobal.ToWildcard(Where_SubjName.ToString().Trim()) + "%'";
            }
            // page and rows must be present and numeric; a missing column or a non-numeric value
            // throws. Rows come from view_UFVoucher_AccSubj_Filter with IID as both sort field and
            // key. The counts GetList writes to pageCount and recordCount are not passed on by
            // this method.
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, filter.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "IID", 0, "view_UFVoucher_AccSubj_Filter", "IID");//传递页数和行数，获得返回值
            // The JSON string built here is returned unchanged through Operate.
            var modelList = JSONHelper.ToEasyUiGrid(ds);
            return modelList;
        }

        /// <summary>
        /// 现金流量查询
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string UFCashFlowList(DataTable Data)
        {
            // Same steps as UFSubjList, with no type filter. Only CashFlowCode and CashFlowName
            // can narrow the scoped rows of view_UFVoucher_CashFlow_Filter.
            int pageCount; int recordCount;
            DataRow dr = Data.Rows[0];

            string Where_CashFlowCode = "";
            if (Data.Columns.Contains("CashFlowCode"))
            {
                Where_CashFlowCode = dr["CashFlowCode"].ToString();
            }
            string Where_CashFlowName = "";
            if (Data.Columns.Contains("CashFlowName"))
            {
                Where_CashFlowName = dr["CashFlowName"].ToString();
            }
            string filter = "";
            filter += " and CommID = 0 and isnull(OrganCode,'') = '" + Bp.LoginOrganComm + "' ";
            // Both filters are trimmed substring matches. When both are given they are joined with
            // and, so a row must match both.
            if (Where_CashFlowCode.ToString().Trim() != "")
            {
                filter += " And CashFlowCode like '%" + AppGlobal.ToWildcard(Where_CashFlowCode.ToString().Trim()) + "%'";
            }
            if (Where_CashFlowName.ToString().Trim() != "")
            {
                filter += " And CashFlowName like '%" + AppGlobal.ToWildcard(Where_CashFlowName.ToString().Trim()) + "%'";
            }

            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, filter.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "IID", 0, "view_UFVoucher_CashFlow_Filter", "IID");//传递页数和行数，获得返回值
            var modelList = JSONHelper.ToEasyUiGrid(ds);
            return modelList;
        }

        /// <summary>
        /// 核算项目查询
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string UFFitemssList(DataTable Data)
        {
            // Same steps as UFSubjList, filtering view_UFVoucher_Fitemss_Filter on FitemssCode and
            // FitemssName within the CommID 0 and organ scope.
            int pageCount; int recordCount;
            DataRow dr = Data.Rows[0];

            string Where_FitemssCode = "";
            if (Data.Columns.Contains("FitemssCode"))
            {
                Where_FitemssCode = dr["FitemssCode"].ToString();
            }
            string Where_FitemssName = "";
            if (Data.Columns.Contains("FitemssName"))
            {
                Where_FitemssName = dr["FitemssName"].ToString();
            }
            string filter = "";
            filter += " and CommID = 0 and isnull(OrganCode,'') = '" + Bp.LoginOrganComm + "' ";
            if (Where_FitemssCode.ToString().Trim() != "")
            {
                filter += " And FitemssCode like '%" + AppGlobal.ToWildcard(Where_FitemssCode.ToString().Trim()) + "%'";
            }
            if (Where_FitemssName.ToString().Trim() != "")
            {
                filter += " And FitemssName like '%" + AppGlobal.ToWildcard(Where_FitemssName.ToString().Trim()) + "%'";
            }

            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, filter.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "IID", 0, "view_UFVoucher_Fitemss_Filter", "IID");//传递页数和行数，获得返回值
            var modelList = JSONHelper.ToEasyUiGrid(ds);
            return modelList;
        }

        /// <summary>
        /// 客户查询
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string UFCustList(DataTable Data)
        {
            // Same steps as UFSubjList, filtering view_UFVoucher_Cust_Filter on CustCode and
            // CustName within the CommID 0 and organ scope.
            int pageCount; int recordCount;
            DataRow dr = Data.Rows[0];

            string Where_CustCode = "";
            if (Data.Columns.Contains("CustCode"))
            {
                Where_CustCode = dr["CustCode"].ToString();
            }
            string Where_CustName = "";
            if (Data.Columns.Contains("CustName"))
            {
                Where_CustName = dr["CustName"].ToString();
            }
            string filter = "";
            filter += " and CommID = 0 and isnull(OrganCode,'') = '" + Bp.LoginOrganComm + "' ";
            if (Where_CustCode.ToString().Trim() != "")
            {
                filter += " And CustCode like '%" + AppGlobal.ToWildcard(Where_CustCode.ToString().Trim()) + "%'";
            }
            if (Where_CustName.ToString().Trim() != "")
            {
                filter += " And CustName like '%" + AppGlobal.ToWildcard(Where_CustName.ToString().Trim()) + "%'";
            }

            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, filter.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "IID", 0, "view_UFVoucher_Cust_Filter", "IID");//传递页数和行数，获得返回值
            var modelList = JSONHelper.ToEasyUiGrid(ds);
            return modelList;
        }

        /// <summary>
        /// 部门查询
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string UFDeptList(DataTable Data)
        {
            // Filters on DepCode and DepName like the other lists.
            int pageCount; int recordCount;
            DataRow dr = Data.Rows[0];

            string Where_DepCode = "";
            if (Data.Columns.Contains("DepCode"))
            {
                Where_DepCode = dr["DepCode"].ToString();
            }
            string Where_DepName = "";
            if (Data.Columns.Contains("DepName"))
            {
                Where_DepName = dr["DepName"].ToString();
            }
            string filter = "";
            filter += " and CommID = 0 and isnull(OrganCode,'') = '" + Bp.LoginOrganComm + "' ";
            if (Where_DepCode.ToString().Trim() != "")
            {
                filter += " And DepCode like '%" + AppGlobal.ToWildcard(Where_DepCode.ToString().Trim()) + "%'";
            }
            if (Where_DepName.ToString().Trim() != "")
            {
                filter += " And DepName like '%" + AppGlobal.ToWildcard(Where_DepName.ToString().Trim()) + "%'";
            }

            // Unlike the other lists, the page is ordered by DepCode, while IID is still passed as
            // the key column.
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, filter.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "DepCode", 0, "view_UFVoucher_Dept_Filter", "IID");//传递页数和行数，获得返回值
            var modelList = JSONHelper.ToEasyUiGrid(ds);
            return modelList;
        }

        /// <summary>
        /// 个人银行账户查询
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string UFBankAccountList(DataTable Data)
        {
            // Same steps as UFSubjList, filtering view_UFVoucher_BankAccount_Filter on
            // BankAccountCode and BankAccountName within the CommID 0 and organ scope.
            int pageCount; int recordCount;
            DataRow dr = Data.Rows[0];

            string Where_BankAccountCode = "";
            if (Data.Columns.Contains("BankAccountCode"))
            {
                Where_BankAccountCode = dr["BankAccountCode"].ToString();
            }
            string Where_BankAccountName = "";
            if (Data.Columns.Contains("BankAccountName"))
            {
                Where_BankAccountName = dr["BankAccountName"].ToString();
            }
            string filter = "";
            filter += " and CommID = 0 and isnull(OrganCode,'') = '" + Bp.LoginOrganComm + "' ";
            if (Where_BankAccountCode.ToString().Trim() != "")
            {
                filter += " And BankAccountCode like '%" + AppGlobal.ToWildcard(Where_BankAccountCode.ToString().Trim()) + "%'";
            }
            if (Where_BankAccountName.ToString().Trim() != "")
            {
                filter += " And BankAccountName like '%" + AppGlobal.ToWildcard(Where_BankAccountName.ToString().Trim()) + "%'";
            }

            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, filter.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "IID", 0, "view_UFVoucher_BankAccount_Filter", "IID");//传递页数和行数，获得返回值
            var modelList = JSONHelper.ToEasyUiGrid(ds);
            return modelList;
        }

        /// <summary>
        /// 会计主体查询
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string UFCorpList(DataTable Data)
        {
            // Reads the optional UFCorpCode and UFCorpName filters like the other lists.
            int pageCount; int recordCount;
            DataRow dr = Data.Rows[0];

            string Where_UFCorpCode = "";
            if (Data.Columns.Contains("UFCorpCode"))
            {
                Where_UFCorpCode = dr["UFCorpCode"].ToString();
            }
            string Where_UFCorpName = "";
            if (Data.Columns.Contains("UFCorpName"))
            {
                Where_UFCorpName = dr["UFCorpName"].ToString();
            }
            // No CommID or organ scope is added here. With neither code nor name given, the filter
            // stays empty and GetList pages every row of view_UFVoucher_Corp_Filter.
            string filter = "";
            if (Where_UFCorpCode.ToString().Trim() != "")
            {
                filter += " And UFCorpCode like '%" + AppGlobal.ToWildcard(Where_UFCorpCode.ToString().Trim()) + "%'";
            }
            if (Where_UFCorpName.ToString().Trim() != "")
            {
                filter += " And UFCorpName like '%" + AppGlobal.ToWildcard(Where_UFCorpName.ToString().Trim()) + "%'";
            }

            // Uses UFCorpID for both the sort field and the key column, where the other lists use
            // IID or DepCode.
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, filter.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "UFCorpID", 0, "view_UFVoucher_Corp_Filter", "UFCorpID");//传递页数和行数，获得返回值
            var modelList = JSONHelper.ToEasyUiGrid(ds);
            return modelList;
        }
    }

}

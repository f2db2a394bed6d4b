/*
 * Serves two read-only ledgers through the VelneRo partial class. Two paging methods pass fixed
 * view names and sort keys to GetProcCutPages. One filter method sends a caller-supplied condition
 * string to a stored procedure through DAccess.DataTable and then calls Dispose(). The paging
 * methods do not call Dispose().
 */
using System.Data;
using System.Data.SqlClient;
using KernelDev.DataAccess;
using RuleDataAchieve.HSPR;
using RuleDataAchieve;
using DBComTables;


namespace BusinessRule
{
    //******收费标准台账---规则执行类***
    public partial class VelneRo
    {
        #region  收费标准台账
        /// <summary>
        /// 收费标准台账
        /// </summary>
        public DataTable HSPR_ContractFeesSeach_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            string ptbName = "view_HSPR_ContractFeeSeach_Filter";
            string pfldName = "*";
            string pstrSortstr = "ContID";
            int pOrderType = 1;
            string pstrWhere = "";
            string pMaxfldName = "ContID";
            int IsReCount = 0;
            pstrWhere = " ";
            pstrWhere += SQLEx;
            // Paging runs over the view, sorted and keyed by ContID with pOrderType 1; SQLEx is
            // appended after a single space, as in the other paging methods.
            dt = GetProcCutPages(out Counts, out pageCount, ptbName, pfldName, PageSize, PageNo, pstrSortstr, pOrderType, pstrWhere, pMaxfldName, IsReCount);
            int aa = dt.Rows.Count;
            return dt;
        }

        /// <summary>
        /// 获取收费标准台账—筛选
        /// </summary>
        /// <param name="SQLEx">一般sql筛选参数，如：A=@A</param>
        /// <returns></returns>
        public DataTable HSPR_ContractFeesSeach_Filter(string SQLEx)
        {
            DbParamters pars = new DbParamters();
            pars.CommandText = "Proc_HSPR_ContractFeesSeach_Filter";
            pars.CommandType = CommandType.StoredProcedure;
            // ProcParamters must list the same names, in the same order, as the Add calls that
            // follow; here that is only @SQLEx.
            pars.ProcParamters = "@SQLEx";

            // The condition goes to the procedure as an NVarChar parameter value; this method does
            // not splice it into SQL text.
            pars.Add("SQLEx", SQLEx, SqlDbType.NVarChar);

            DataTable dt = DAccess.DataTable(pars);

            Dispose();
            return dt;
        }
        /// <summary>
        /// 拨款记录台账
        /// </summary>
        public DataTable HSPR_AuditingConFeesDetail_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            string ptbName = "view_HSPR_AuditingConFeesDetail_Filter";
            string pfldName = "*";
            string pstrSortstr = "IID";
            // pOrderType is 0 here, unlike the fee-standard ledger above, with IID as the sort and
            // key column.
            int pOrderType = 0;
            string pstrWhere = "";
            string pMaxfldName = "IID";
            int IsReCount = 0;
            pstrWhere = " ";
            pstrWhere += SQLEx;
            dt = GetProcCutPages(out Counts, out pageCount, ptbName, pfldName, PageSize, PageNo, pstrSortstr, pOrderType, pstrWhere, pMaxfldName, IsReCount);
            return dt;
        }
        #endregion
    }
}

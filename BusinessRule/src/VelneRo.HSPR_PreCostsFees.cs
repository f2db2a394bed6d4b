/*
 * Pages the fee-detail filter view through GetProcCutPages, keyed and ordered by IID. It passes
 * Mode 0 where the detail pagers pass 1, and sends the caller's SQLEx behind a leading space.
 */
using System;
using System.Data;
using KernelDev.DataAccess;


namespace BusinessRule
{
    public partial class VelneRo
    {
        #region 预收款费用明细
        /// <summary>
        /// 分页
        /// </summary>
        public DataTable HSPR_PreCostsFees_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable objData = null;
            string TableName = "view_HSPR_PreCostsFees_Filter";
            string strShowColName = "*";
            string strKeyColName = "IID";
            int Mode = 0;
            string Options = "";
            string strOrderKeyColName = "IID";
            int Type = 0;
            Options = " " + SQLEx;
            // Counts and pageCount are passed in the reverse order of this method's out
            // parameters.
            objData = this.GetProcCutPages(out Counts, out pageCount, TableName, strShowColName, PageSize, PageNo, strKeyColName, Mode, Options, strOrderKeyColName, Type);
            return objData;
        }
        #endregion
    }
}

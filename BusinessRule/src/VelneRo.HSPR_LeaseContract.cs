/*
 * Manages lease contracts: insert with a number taken from the database, update, delete by ContID,
 * filter, paging over a view, and a number lookup. Each call hands an item to
 * RDAHSPRLeaseContract, which produces the DbParamters for the chosen operation, and DAccess runs
 * them. Insert relies on the private lookup so that the number is read before the row is written.
 */
using System;
using DBComTables.TELTEVIA;
using RuleDataAchieve;
using RuleDataAchieve.HSPR;
using System.Data;
using KernelDev.DataAccess;
namespace BusinessRule
{
    public partial class VelneRo
    {
        #region 租约
        /// <summary>
        /// 增加
        /// </summary>
        public long HSPR_LeaseContract_Base_Insert(ref TbHSPRLeaseContract Item)
        {
            // The private lookup is called with an empty filter and makes no Dispose() call, so
            // this object is disposed only once, after the insert has run.
            long contid = m_HSPR_LeaseContract_GetMaxNum(Item.CommID, "");
            // Set before the parameters are built so that the inserted row carries the number.
            // Because Item is passed by ref, the caller also sees the new ContID, which is
            // returned as well.
            Item.ContID = contid;
            RDAHSPRLeaseContract oRDA = new RDAHSPRLeaseContract();
            oRDA.Item = Item;
            DbParamters oPar = oRDA.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(oPar);
            Dispose();
            return contid;
        }
        /// <summary>
        /// 修改
        /// </summary>
        public void HSPR_LeaseContract_Base_Update(ref TbHSPRLeaseContract Item)
        {
            RDAHSPRLeaseContract oRDA = new RDAHSPRLeaseContract();
            oRDA.Item = Item;
            DbParamters oPar = oRDA.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(oPar);
            Dispose();
        }
        /// <summary>
        /// 删除
        /// </summary>
        public void HSPR_LeaseContract_Base_Delete(Int64 ContID)
        {
            RDAHSPRLeaseContract oRDA = new RDAHSPRLeaseContract();
            // Only ContID is set, so the other fields of the fresh item keep their defaults.
            oRDA.Item.ContID = ContID;
            DbParamters oPar = oRDA.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(oPar);
            Dispose();
        }
        /// <summary>
        /// 查询
        /// </summary>
        public DataTable HSPR_LeaseContract_Base_Filter(ref TbHSPRLeaseContract Item)
        {
            RDAHSPRLeaseContract oRDA = new RDAHSPRLeaseContract();
            // Item is passed by ref but is not changed here, and the returned table is left for
            // the caller to dispose.
            oRDA.Item = Item;
            DbParamters oPar = oRDA.SQLParamters(DbParamtersEnum.Filter);
            DataTable dt = DAccess.DataTable(oPar);
            Dispose();
            return dt;
        }
        /// <summary>
        /// 分页
        /// </summary>
        public DataTable HSPR_LeaseContract_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable ds = null;
            string Selname = "view_HSPR_LeaseContract_Filter";
            string Colname = "*";
            string orderfld = "ContID";
            // Nowpage is passed as 1 and PageNo is passed separately; both go to GetProcCutPages
            // unchanged.
            int Nowpage = 1;
            string ByRefSQLWhere = "";
            string maxfld = "ContID";
            int BysetTop = 0;
            ByRefSQLWhere = " ";
            ByRefSQLWhere += SQLEx;

            ds = GetProcCutPages(out Counts, out pageCount, Selname, Colname, PageSize, PageNo, orderfld, Nowpage, ByRefSQLWhere, maxfld, BysetTop);
            return ds;
        }
        /// <summary>
        /// 取得最大单号
        /// </summary>
        private long m_HSPR_LeaseContract_GetMaxNum(int CommID, string strSQL)
        {
            long retable = 0;
            RDAHSPRLeaseContract oRDA = new RDAHSPRLeaseContract();
            oRDA.Item.CommID = CommID;
            oRDA.Item.SQLEx = strSQL;
            DbParamters oPar = oRDA.SQLParamters(DbParamtersEnum.GetMaxNum);
            DataTable dt = DAccess.DataTable(oPar);
            if (dt.Rows.Count > 0)
            {
                try
                {
                    // If the first cell is DBNull or not an integer, the conversion fails and the
                    // catch keeps 0. No rows also gives 0.
                    retable = Convert.ToInt64(dt.Rows[0][0].ToString());
                }
                catch
                {
                }
            }
            dt.Dispose();
            return retable;
        }
        /// <summary>
        /// 取得最大单号
        /// </summary>
        public long HSPR_LeaseContract_GetMaxNum(int CommID, string strSQL)
        {
            // Runs the same query as the private lookup above, plus a Dispose() at the end. Insert
            // uses the private one instead so that it can go on to write the row.
            long retable = 0;
            RDAHSPRLeaseContract oRDA = new RDAHSPRLeaseContract();
            oRDA.Item.CommID = CommID;
            oRDA.Item.SQLEx = strSQL;
            DbParamters oPar = oRDA.SQLParamters(DbParamtersEnum.GetMaxNum);
            DataTable dt = DAccess.DataTable(oPar);
            if (dt.Rows.Count > 0)
            {
                try
                {
                    retable = Convert.ToInt64(dt.Rows[0][0].ToString());
                }
                catch
                {
                }
            }
            dt.Dispose();
            Dispose();
            return retable;
        }
        #endregion
    }
}

/*
 * Manages lease deduction settings through RDAHSPRLeaseDeductSetting: insert, update, delete by a
 * string DeductSetID, filter, and a paged listing from a filter view. Each method sets the
 * helper's item, asks it for the DbParamters of one operation, and runs them on DAccess.
 */
using DBComTables.TELTEVIA;
using RuleDataAchieve;
using RuleDataAchieve.HSPR;
using System.Data;
using KernelDev.DataAccess;
namespace BusinessRule
{
    public partial class VelneRo
    {

        #region 租约减免
        /// <summary>
        /// 增加
        /// </summary>
        public void HSPR_LeaseDeductSetting_Base_Insert(ref TbHSPRLeaseDeductSetting Item)
        {

            // No identifier is assigned here, unlike the lease contract insert, so whatever
            // DeductSetID the item holds is sent as is.
            RDAHSPRLeaseDeductSetting oRDA = new RDAHSPRLeaseDeductSetting();
            oRDA.Item = Item;
            DbParamters oPar = oRDA.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(oPar);
            Dispose();
        }
        /// <summary>
        /// 修改
        /// </summary>
        public void HSPR_LeaseDeductSetting_Base_Update(ref TbHSPRLeaseDeductSetting Item)
        {
            RDAHSPRLeaseDeductSetting oRDA = new RDAHSPRLeaseDeductSetting();
            oRDA.Item = Item;
            DbParamters oPar = oRDA.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(oPar);
            Dispose();
        }
        /// <summary>
        /// 删除
        /// </summary>
        public void HSPR_LeaseDeductSetting_Base_Delete(string DeductSetID)
        {
            RDAHSPRLeaseDeductSetting oRDA = new RDAHSPRLeaseDeductSetting();
            // The key is a string, so the delete matches on the DeductSetID text.
            oRDA.Item.DeductSetID = DeductSetID;
            DbParamters oPar = oRDA.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(oPar);
            Dispose();
        }
        /// <summary>
        /// 查询
        /// </summary>
        public DataTable HSPR_LeaseDeductSetting_Base_Filter(ref TbHSPRLeaseDeductSetting Item)
        {
            RDAHSPRLeaseDeductSetting oRDA = new RDAHSPRLeaseDeductSetting();
            oRDA.Item = Item;
            DbParamters oPar = oRDA.SQLParamters(DbParamtersEnum.Filter);
            // The returned table is not disposed here; the caller owns it.
            DataTable dt = DAccess.DataTable(oPar);
            Dispose();
            return dt;
        }
        /// <summary>
        /// 分页
        /// </summary>
        public DataTable HSPR_LeaseDeductSetting_Base_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable ds = null;
            string Selname = "view_HSPR_LeaseDeductSetting_Filter";
            string Colname = "*";
            // DeductSetID is both the sort field and the key field of the view, Nowpage is 1, and
            // SQLEx is appended after a single space.
            string orderfld = "DeductSetID";
            int Nowpage = 1;
            string ByRefSQLWhere = "";
            string maxfld = "DeductSetID";
            int BysetTop = 0;
            ByRefSQLWhere = " ";
            ByRefSQLWhere += SQLEx;

            ds = GetProcCutPages(out Counts, out pageCount, Selname, Colname, PageSize, PageNo, orderfld, Nowpage, ByRefSQLWhere, maxfld, BysetTop);
            return ds;
        }
        #endregion
    }
}

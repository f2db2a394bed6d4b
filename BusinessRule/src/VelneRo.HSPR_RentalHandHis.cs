/*
 * Adds, edits, removes and filters rental handler history rows and pages through their filter
 * view. Insert, Update and Delete run their parameter sets with DAccess.Excute and read nothing
 * back, while Filter uses DAccess.DataTable to return rows. Insert gets HandID from the private
 * GetMaxNum query within Item.CommID. The paging method is named RentalHandHis_CutPage, without
 * the HSPR prefix, and keys its view on RentalID rather than HandID.
 */
using System;
using System.Data;
using DBComTables.TELTEVIA;
using KernelDev.DataAccess;
using RuleDataAchieve;
using RuleDataAchieve.HSPR;

namespace BusinessRule
{
    /// <summary>
    /// 租赁经办人Base业务规则（中文名）。
    /// </summary>
    public partial class VelneRo
    {
        /// <summary>
        /// 租赁经办人（新增）
        /// </summary>
        /// <param name="Item">租赁经办人数据</param>
        public void HSPR_RentalHandHis_Base_Insert(ref TbHSPRRentalHandHis Item)
        {
            //得到租赁经办人最大ID
            long MaxID = HSPR_RentalHandHis_Base_GetMaxNum(Item.CommID, "");
            // The ID is stored in the ref Item, so the caller sees the assigned HandID.
            Item.HandID = MaxID;

            RDAHSPRRentalHandHis Ro = new RDAHSPRRentalHandHis();
            Ro.Item = Item;
            DbParamters DP = Ro.SQLParamters(DbParamtersEnum.Insert);

            // Excute runs the insert without reading a result table.
            DAccess.Excute(DP);

            Dispose();

        }

        /// <summary>
        /// 租赁经办人（修改）
        /// </summary>
        /// <param name="Item">租赁经办人数据</param>
        public void HSPR_RentalHandHis_Base_Update(ref TbHSPRRentalHandHis Item)
        {
            RDAHSPRRentalHandHis Ro = new RDAHSPRRentalHandHis();
            Ro.Item = Item;
            DbParamters DP = Ro.SQLParamters(DbParamtersEnum.Update);

            DAccess.Excute(DP);

            Dispose();

        }

        /// <summary>
        /// 租赁经办人（删除）
        /// </summary>
        /// <param name="HandID">经办人ID</param>
        public void HSPR_RentalHandHis_Base_Delete(long HandID)
        {
            RDAHSPRRentalHandHis Ro = new RDAHSPRRentalHandHis();
            // Only HandID is set, so the Delete set is built from that key alone.
            Ro.Item.HandID = HandID;

            DbParamters DP = Ro.SQLParamters(DbParamtersEnum.Delete);

            DAccess.Excute(DP);

            Dispose();

        }

        /// <summary>
        /// 租赁经办人（过滤）
        /// </summary>
        /// <param name="Item">租赁经办人数据</param>
        public DataTable HSPR_RentalHandHis_Base_Filter(ref TbHSPRRentalHandHis Item)
        {
            RDAHSPRRentalHandHis Ro = new RDAHSPRRentalHandHis();
            Ro.Item = Item;
            DbParamters DP = Ro.SQLParamters(DbParamtersEnum.Filter);
            DataTable retDt = DAccess.DataTable(DP);
            Dispose();
            return retDt;
        }

        /// <summary>
        /// 租赁经办人（获的最大的ID）
        /// </summary>
        /// <param name="CommID">小区ID</param>
        /// <param name="strSQL">条件</param>
        /// <returns></returns>
        private long HSPR_RentalHandHis_Base_GetMaxNum(int CommID, string strSQL)
        {

            long retid = 0;

            RDAHSPRRentalHandHis Ro = new RDAHSPRRentalHandHis();
            Ro.Item.CommID = CommID;
            Ro.Item.SQLEx = strSQL;
            DbParamters DP = Ro.SQLParamters(DbParamtersEnum.GetMaxNum);

            DataTable retDt = DAccess.DataTable(DP);

            if (retDt.Rows.Count > 0)
            {
                try
                {
                    // A first cell of 9 gives "9" and then 9. An empty table or a DBNull cell
                    // leaves retid at 0, which Insert then uses as the HandID.
                    retid = Convert.ToInt64(retDt.Rows[0][0].ToString());
                }
                catch { }
            }

            // The class-level Dispose is not called here; Insert calls it after Excute.
            retDt.Dispose();


            return retid;
        }

        /// <summary>
        /// 实现分页显示
        /// </summary>
        /// <param name="pageCount">总数页</param>
        /// <param name="Counts">总数量</param>
        /// <param name="SQLEx">查询条件</param>
        /// <param name="PageNo">当前页</param>
        /// <param name="PageSize">每页记录数</param>
        /// <returns>返回查询结果DataTable</returns>
        public DataTable RentalHandHis_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable retDt = null;
            // Reads view_HSPR_RentalHandHis_Filter, keyed and ordered by RentalID rather than
            // HandID.
            string vTableName = "view_HSPR_RentalHandHis_Filter";
            string vFields = "*";
            string vPriKey = "RentalID";
            int vOrderID = 1;
            string vCndt = "";
            string vOrder = "RentalID";
            int vShowMethod = 0;
            vCndt = " ";
            // With an empty SQLEx the condition passed on is " ".
            vCndt += SQLEx;

            // Counts receives the first out value and pageCount the second.
            retDt = this.GetProcCutPages(out Counts, out pageCount, vTableName, vFields, PageSize, PageNo, vPriKey, vOrderID, vCndt, vOrder, vShowMethod);

            int Num;
            Num = retDt.Rows.Count;


            return retDt;

        }
    }
}

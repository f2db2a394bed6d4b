/*
 * Creates, edits, removes and filters renovation application headers and pages through their
 * filter view. Insert gets a RenoID from the private GetMaxNum query limited to the community,
 * stores it in the ref item and also returns it. Update, Delete and Filter pass the item or key to
 * RDAHSPRRenoCust and run the resulting DbParamters set through DAccess. Detail rows under a
 * header are handled by the HSPR_RenoCustAdjunct methods, which nothing here calls.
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
    /// 装修申请主表Base业务规则（中文名）。
    /// </summary>
    public partial class VelneRo
    {
        /// <summary>
        /// 装修申请主表（新增）
        /// </summary>
        /// <param name="Item">装修申请主表数据</param>
        public long HSPR_RenoCust_Base_Insert(ref TbHSPRRenoCust Item)
        {
            //得到最大ID
            long MaxID = HSPR_RenoCust_Base_GetMaxNum(Item.CommID, "");
            // The same value goes into the ref Item and the return value, so callers get the new
            // RenoID either way.
            Item.RenoID = MaxID;

            RDAHSPRRenoCust Ro = new RDAHSPRRenoCust();
            Ro.Item = Item;
            DbParamters DP = Ro.SQLParamters(DbParamtersEnum.Insert);

            DataTable retDt = DAccess.DataTable(DP);
            Dispose();
            return MaxID;
        }

        /// <summary>
        /// 装修申请主表（修改）
        /// </summary>
        /// <param name="Item">装修申请主表数据</param>
        public void HSPR_RenoCust_Base_Update(ref TbHSPRRenoCust Item)
        {
            RDAHSPRRenoCust Ro = new RDAHSPRRenoCust();
            Ro.Item = Item;
            DbParamters DP = Ro.SQLParamters(DbParamtersEnum.Update);

            DataTable retDt = DAccess.DataTable(DP);
            Dispose();
        }

        /// <summary>
        /// 装修申请主表（删除）
        /// </summary>
        /// <param name="RenoID">装修编号</param>
        public void HSPR_RenoCust_Base_Delete(long RenoID)
        {
            RDAHSPRRenoCust Ro = new RDAHSPRRenoCust();
            // Only the header's Delete set is run. Detail rows keyed by the same RenoID are
            // removed by HSPR_RenoCustAdjunct_Base_DeleteMain, which this method does not call.
            Ro.Item.RenoID = RenoID;
            DbParamters DP = Ro.SQLParamters(DbParamtersEnum.Delete);

            DataTable retDt = DAccess.DataTable(DP);
            Dispose();
        }

        /// <summary>
        /// 装修申请主表（过滤）
        /// </summary>
        /// <param name="Item">装修申请主表数据</param>
        public DataTable HSPR_RenoCust_Base_Filter(ref TbHSPRRenoCust Item)
        {
            RDAHSPRRenoCust Ro = new RDAHSPRRenoCust();
            Ro.Item = Item;
            DbParamters DP = Ro.SQLParamters(DbParamtersEnum.Filter);
            DataTable retDt = DAccess.DataTable(DP);
            Dispose();
            return retDt;
        }

        /// <summary>
        /// 装修申请主表（获的最大的ID）
        /// </summary>
        /// <param name="CommID">小区ID</param>
        /// <param name="strSQL">条件</param>
        /// <returns></returns>
        private long HSPR_RenoCust_Base_GetMaxNum(int CommID, string strSQL)
        {

            long retid = 0;

            RDAHSPRRenoCust Ro = new RDAHSPRRenoCust();
            Ro.Item.CommID = CommID;
            // The extra condition is empty when called from Insert, so the lookup depends on
            // CommID alone.
            Ro.Item.SQLEx = strSQL;
            DbParamters DP = Ro.SQLParamters(DbParamtersEnum.GetMaxNum);

            DataTable retDt = DAccess.DataTable(DP);

            if (retDt.Rows.Count > 0)
            {
                try
                {
                    // A first cell of 120 gives "120" and then 120. An empty table or a DBNull
                    // cell, whose text is empty, leaves retid at 0.
                    retid = Convert.ToInt64(retDt.Rows[0][0].ToString());
                }
                catch { }
            }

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
        public DataTable HSPR_RenoCust_Base_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable retDt = null;
            // Reads view_HSPR_RenoCust_Filter, ordered by RenoID.
            string vTableName = "view_HSPR_RenoCust_Filter";
            string vFields = "*";
            string vPriKey = "ApplyDate";
            int vOrderID = 1;
            string vCndt = "";
            string vOrder = "RenoID";
            int vShowMethod = 0;
            vCndt = " ";
            // With an empty SQLEx the condition is a single space.
            vCndt += SQLEx;

            // GetProcCutPages returns the total count first and the page count second, through
            // Counts and pageCount respectively.
            retDt = this.GetProcCutPages(out Counts, out pageCount, vTableName, vFields, PageSize, PageNo, vPriKey, vOrderID, vCndt, vOrder, vShowMethod);

            int Num;
            Num = retDt.Rows.Count;


            return retDt;

        }
    }
}

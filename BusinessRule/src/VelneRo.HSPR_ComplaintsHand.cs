/*
 * Adds, edits, removes and filters handler rows attached to complaints, and pages through the
 * Tb_HSPR_ComplaintsHand table. Insert, Update, Delete and Filter each load a TbHSPRComplaintsHand
 * into an RDAHSPRComplaintsHand, get a DbParamters set for one DbParamtersEnum operation and run
 * it through DAccess. Insert first asks the private GetMaxNum query for an ID within Item.CommID
 * and writes it into Item.IID. Paging reads the base table directly through GetProcCutPages.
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
    /// 投诉处理经办人Base业务规则（中文名）。
    /// </summary>
    public partial class VelneRo
    {
        /// <summary>
        /// 投诉处理经办人（新增）
        /// </summary>
        /// <param name="Item">投诉处理经办人数据</param>
        public void HSPR_ComplaintsHand_Base_Insert(ref TbHSPRComplaintsHand Item)
        {
            //得到最大的ID
            long MaxID = HSPR_ComplaintsHand_Base_GetMaxNum(Item.CommID, "");
            // Item is passed by ref, so the caller's variable holds the assigned IID afterwards
            // even though this method returns nothing.
            Item.IID = MaxID;

            RDAHSPRComplaintsHand Ro = new RDAHSPRComplaintsHand();
            Ro.Item = Item;
            DbParamters DP = Ro.SQLParamters(DbParamtersEnum.Insert);

            DataTable retDt = DAccess.DataTable(DP);
            Dispose();
        }

        /// <summary>
        /// 投诉处理经办人（修改）
        /// </summary>
        /// <param name="Item">投诉处理经办人数据</param>
        public void HSPR_ComplaintsHand_Base_Update(ref TbHSPRComplaintsHand Item)
        {
            RDAHSPRComplaintsHand Ro = new RDAHSPRComplaintsHand();
            Ro.Item = Item;
            DbParamters DP = Ro.SQLParamters(DbParamtersEnum.Update);

            DataTable retDt = DAccess.DataTable(DP);
            Dispose();
        }

        /// <summary>
        /// 投诉处理经办人（删除）
        /// </summary>
        /// <param name="IID">ID</param>
        /// <param name="CommID">小区ID</param>
        /// <param name="CompID">投诉ID</param>
        public void HSPR_ComplaintsHand_Base_Delete(long IID, int CommID, long CompID)
        {
            RDAHSPRComplaintsHand Ro = new RDAHSPRComplaintsHand();
            // The Delete set is built from an item holding these three values, IID, CommID and
            // CompID. No other field is set here, so the caller supplies all of them.
            Ro.Item.IID = IID;
            Ro.Item.CommID = CommID;
            Ro.Item.CompID = CompID;

            DbParamters DP = Ro.SQLParamters(DbParamtersEnum.Delete);

            DataTable retDt = DAccess.DataTable(DP);
            Dispose();
        }

        /// <summary>
        /// 投诉处理经办人（过滤）
        /// </summary>
        /// <param name="Item">投诉处理经办人数据</param>
        public DataTable HSPR_ComplaintsHand_Base_Filter(ref TbHSPRComplaintsHand Item)
        {
            RDAHSPRComplaintsHand Ro = new RDAHSPRComplaintsHand();
            Ro.Item = Item;
            DbParamters DP = Ro.SQLParamters(DbParamtersEnum.Filter);
            DataTable retDt = DAccess.DataTable(DP);
            Dispose();
            return retDt;
        }

        /// <summary>
        /// 投诉处理经办人（获的最大的ID）
        /// </summary>
        /// <param name="CommID">小区ID</param>
        /// <param name="strSQL">条件</param>
        /// <returns></returns>
        private long HSPR_ComplaintsHand_Base_GetMaxNum(int CommID, string strSQL)
        {

            long retid = 0;

            RDAHSPRComplaintsHand Ro = new RDAHSPRComplaintsHand();
            Ro.Item.CommID = CommID;
            Ro.Item.SQLEx = strSQL;
            DbParamters DP = Ro.SQLParamters(DbParamtersEnum.GetMaxNum);

            // The lookup is filtered by CommID and by whatever extra condition strSQL holds;
            // Insert passes an empty string.
            DataTable retDt = DAccess.DataTable(DP);

            if (retDt.Rows.Count > 0)
            {
                try
                {
                    // An empty table or an unparsable first cell such as DBNull leaves retid at 0,
                    // and Insert then stores 0 as the IID.
                    retid = Convert.ToInt64(retDt.Rows[0][0].ToString());
                }
                catch { }
            }

            // Only the local DataTable is disposed here; the class-level Dispose runs later in the
            // calling Insert.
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
        public DataTable HSPR_ComplaintsHand_Base_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable retDt = null;
            // This reads the base table rather than a filter view, with IID as both the key and
            // the order column.
            string vTableName = "Tb_HSPR_ComplaintsHand";
            string vFields = "*";
            string vPriKey = "IID";
            int vOrderID = 1;
            string vCndt = "";
            string vOrder = "IID";
            int vShowMethod = 0;
            vCndt = " ";
            // SQLEx is appended after a single space, so an empty SQLEx yields a condition of just
            // " ".
            vCndt += SQLEx;

            // Counts receives the first out value and pageCount the second, the reverse of this
            // method's parameter list.
            retDt = this.GetProcCutPages(out Counts, out pageCount, vTableName, vFields, PageSize, PageNo, vPriKey, vOrderID, vCndt, vOrder, vShowMethod);

            int Num;
            Num = retDt.Rows.Count;


            return retDt;

        }
    }
}

/*
 * Inserts, updates, deletes and filters renovation acceptance records, pages through their view,
 * and reads a sequence number for one renovation. IDs here are int, unlike the long IDs in the
 * header and complaint code. Insert takes IID from the private GetMaxNum query. GetSNum runs the
 * GetSNum operation for a CommID and RenoID pair and returns its first cell. The other operations
 * build an RDAHSPRRenoCustAccept parameter set and run it through DAccess.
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
    /// 装修验收Base业务规则（中文名）。
    /// </summary>
    public partial class VelneRo
    {
        /// <summary>
        /// 装修验收（新增）
        /// </summary>
        /// <param name="Item">装修验收数据</param>
        public void HSPR_RenoCustAccept_Base_Insert(ref TbHSPRRenoCustAccept Item)
        {
            //得到装修验收最大ID
            int MaxID = HSPR_RenoCustAccept_Base_GetMaxNum(Item.CommID, "");
            // The int from GetMaxNum is stored in the ref Item, so the caller sees the assigned
            // IID.
            Item.IID = MaxID;

            RDAHSPRRenoCustAccept Ro = new RDAHSPRRenoCustAccept();
            Ro.Item = Item;
            DbParamters DP = Ro.SQLParamters(DbParamtersEnum.Insert);

            DataTable retDt = DAccess.DataTable(DP);
            Dispose();
        }

        /// <summary>
        /// 装修验收（修改）
        /// </summary>
        /// <param name="Item">装修验收数据</param>
        public void HSPR_RenoCustAccept_Base_Update(ref TbHSPRRenoCustAccept Item)
        {
            RDAHSPRRenoCustAccept Ro = new RDAHSPRRenoCustAccept();
            Ro.Item = Item;
            DbParamters DP = Ro.SQLParamters(DbParamtersEnum.Update);

            DataTable retDt = DAccess.DataTable(DP);
            Dispose();
        }

        /// <summary>
        /// 装修验收（删除）
        /// </summary>
        /// <param name="IID">ID</param>
        public void HSPR_RenoCustAccept_Base_Delete(int IID)
        {
            RDAHSPRRenoCustAccept Ro = new RDAHSPRRenoCustAccept();
            // Deletion is by the int IID alone.
            Ro.Item.IID = IID;
            DbParamters DP = Ro.SQLParamters(DbParamtersEnum.Delete);

            DataTable retDt = DAccess.DataTable(DP);
            Dispose();
        }

        /// <summary>
        /// 装修验收（过滤）
        /// </summary>
        /// <param name="Item">装修验收数据</param>
        public DataTable HSPR_RenoCustAccept_Base_Filter(ref TbHSPRRenoCustAccept Item)
        {
            RDAHSPRRenoCustAccept Ro = new RDAHSPRRenoCustAccept();
            Ro.Item = Item;
            DbParamters DP = Ro.SQLParamters(DbParamtersEnum.Filter);
            DataTable retDt = DAccess.DataTable(DP);
            Dispose();
            return retDt;
        }

        /// <summary>
        /// 装修验收（获的最大的ID）
        /// </summary>
        /// <param name="CommID">小区ID</param>
        /// <param name="strSQL">条件</param>
        /// <returns></returns>
        private int HSPR_RenoCustAccept_Base_GetMaxNum(int CommID, string strSQL)
        {

            int retid = 0;

            RDAHSPRRenoCustAccept Ro = new RDAHSPRRenoCustAccept();
            Ro.Item.CommID = CommID;
            // Insert passes an empty strSQL, so only CommID narrows the lookup.
            Ro.Item.SQLEx = strSQL;
            DbParamters DP = Ro.SQLParamters(DbParamtersEnum.GetMaxNum);

            DataTable retDt = DAccess.DataTable(DP);

            if (retDt.Rows.Count > 0)
            {
                try
                {
                    // Parsed as int: an empty table, a DBNull cell or a value above int.MaxValue
                    // leaves retid at 0.
                    retid = Convert.ToInt32(retDt.Rows[0][0].ToString());
                }
                catch { }
            }

            // The class-level Dispose is left to Insert, which calls it after the insert.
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
        public DataTable HSPR_RenoCustAccept_Base_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable retDt = null;
            // Reads View_HSPR_RenoCustAccept_Filter with IID as key and order column.
            string vTableName = "View_HSPR_RenoCustAccept_Filter";
            string vFields = "*";
            string vPriKey = "IID";
            int vOrderID = 1;
            string vCndt = "";
            string vOrder = "IID";
            int vShowMethod = 0;
            vCndt = " ";
            // The caller's condition is appended after one space; SQLEx "and RenoID=8" becomes "
            // and RenoID=8".
            vCndt += SQLEx;

            // Counts gets the first out value and pageCount the second.
            retDt = this.GetProcCutPages(out Counts, out pageCount, vTableName, vFields, PageSize, PageNo, vPriKey, vOrderID, vCndt, vOrder, vShowMethod);

            int Num;
            Num = retDt.Rows.Count;


            return retDt;

        }

        /// <summary>
        /// 获得验收序号（当前记录数）
        /// </summary>
        /// <param name="CommID">小区ID</param>
        /// <param name="RenoID">装修编码</param>
        /// <returns>返回序号</returns>
        public int HSPR_RenoCustAccept_Base_GetSNum(int CommID, long RenoID)
        {

            // Stays 0 when the GetSNum query returns no rows or a first cell that cannot be parsed
            // as int.
            int retid = 0;

            RDAHSPRRenoCustAccept Ro = new RDAHSPRRenoCustAccept();
            Ro.Item.CommID = CommID;
            // The GetSNum parameter set is built from CommID and RenoID only.
            Ro.Item.RenoID = RenoID;
            DbParamters DP = Ro.SQLParamters(DbParamtersEnum.GetSNum);

            DataTable retDt = DAccess.DataTable(DP);

            if (retDt.Rows.Count > 0)
            {
                try
                {
                    // A first cell of 3 gives "3" and then 3. A DBNull cell parses to nothing and
                    // leaves 0.
                    retid = Convert.ToInt32(retDt.Rows[0][0].ToString());
                }
                catch { }
            }

            retDt.Dispose();

            // This public method disposes the local table and then calls the class-level Dispose
            // itself before returning, unlike the private GetMaxNum methods.
            Dispose();
            return retid;
        }
    }
}

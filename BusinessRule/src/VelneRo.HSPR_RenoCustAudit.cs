/*
 * Inserts, updates, deletes and filters renovation audit records and pages through the
 * Tb_HSPR_RenoCustAudit table. IDs are int. Insert obtains IID from the private GetMaxNum query
 * within Item.CommID and writes it into the ref item before building the insert. Each CRUD method
 * wraps its item or key in an RDAHSPRRenoCustAudit, gets a DbParamters set for one DbParamtersEnum
 * operation and runs it through DAccess, then calls Dispose.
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
    /// 装修审核Base业务规则（中文名）。
    /// </summary>
    public partial class VelneRo
    {
        /// <summary>
        /// 装修审核（新增）
        /// </summary>
        /// <param name="Item">装修审核数据</param>
        public void HSPR_RenoCustAudit_Base_Insert(ref TbHSPRRenoCustAudit Item)
        {
            //得到装修审核下最大ID
            int MaxID = HSPR_RenoCustAudit_Base_GetMaxNum(Item.CommID, "");
            // Because Item is passed by ref, the caller's variable holds the new IID afterwards.
            Item.IID = MaxID;

            RDAHSPRRenoCustAudit Ro = new RDAHSPRRenoCustAudit();
            Ro.Item = Item;
            DbParamters DP = Ro.SQLParamters(DbParamtersEnum.Insert);

            DataTable retDt = DAccess.DataTable(DP);
            Dispose();
        }

        /// <summary>
        /// 装修审核（修改）
        /// </summary>
        /// <param name="Item">装修审核数据</param>
        public void HSPR_RenoCustAudit_Base_Update(ref TbHSPRRenoCustAudit Item)
        {
            RDAHSPRRenoCustAudit Ro = new RDAHSPRRenoCustAudit();
            Ro.Item = Item;
            DbParamters DP = Ro.SQLParamters(DbParamtersEnum.Update);

            DataTable retDt = DAccess.DataTable(DP);
            Dispose();
        }

        /// <summary>
        /// 装修审核（删除）
        /// </summary>
        /// <param name="IID">ID</param>
        public void HSPR_RenoCustAudit_Base_Delete(int IID)
        {
            RDAHSPRRenoCustAudit Ro = new RDAHSPRRenoCustAudit();
            // Only the int IID is set, so deletion is by that single key.
            Ro.Item.IID = IID;
            DbParamters DP = Ro.SQLParamters(DbParamtersEnum.Delete);

            DataTable retDt = DAccess.DataTable(DP);
            Dispose();
        }

        /// <summary>
        /// 装修审核（过滤）
        /// </summary>
        /// <param name="Item">装修审核数据</param>
        public DataTable HSPR_RenoCustAudit_Base_Filter(ref TbHSPRRenoCustAudit Item)
        {
            RDAHSPRRenoCustAudit Ro = new RDAHSPRRenoCustAudit();
            Ro.Item = Item;
            DbParamters DP = Ro.SQLParamters(DbParamtersEnum.Filter);
            DataTable retDt = DAccess.DataTable(DP);
            Dispose();
            return retDt;
        }

        /// <summary>
        /// 装修审核（获的最大的ID）
        /// </summary>
        /// <param name="CommID">小区ID</param>
        /// <param name="strSQL">条件</param>
        /// <returns></returns>
        private int HSPR_RenoCustAudit_Base_GetMaxNum(int CommID, string strSQL)
        {

            int retid = 0;

            RDAHSPRRenoCustAudit Ro = new RDAHSPRRenoCustAudit();
            Ro.Item.CommID = CommID;
            // Insert passes an empty strSQL, leaving CommID as the only filter.
            Ro.Item.SQLEx = strSQL;
            DbParamters DP = Ro.SQLParamters(DbParamtersEnum.GetMaxNum);

            DataTable retDt = DAccess.DataTable(DP);

            if (retDt.Rows.Count > 0)
            {
                try
                {
                    // Parsed as int: 42 gives "42" and then 42. An empty table, a DBNull cell or
                    // an out-of-range value is swallowed by the empty catch and leaves 0.
                    retid = Convert.ToInt32(retDt.Rows[0][0].ToString());
                }
                catch { }
            }

            // The local table is disposed here; Insert calls the class-level Dispose after the
            // insert.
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
        public DataTable HSPR_RenoCustAudit_Base_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable retDt = null;
            // Paging reads the base table rather than a view, keyed and ordered by IID.
            string vTableName = "Tb_HSPR_RenoCustAudit";
            string vFields = "*";
            string vPriKey = "IID";
            int vOrderID = 1;
            string vCndt = "";
            string vOrder = "IID";
            int vShowMethod = 0;
            vCndt = " ";
            // An empty SQLEx leaves the condition as a single space.
            vCndt += SQLEx;

            // GetProcCutPages fills Counts first and pageCount second, and takes PageSize before
            // PageNo.
            retDt = this.GetProcCutPages(out Counts, out pageCount, vTableName, vFields, PageSize, PageNo, vPriKey, vOrderID, vCndt, vOrder, vShowMethod);

            int Num;
            Num = retDt.Rows.Count;


            return retDt;

        }
    }
}

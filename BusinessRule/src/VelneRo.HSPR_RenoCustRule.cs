/*
 * Manages the permitted construction period rows for renovations: insert, update, delete by long
 * IID, filter, and paging over view_HSPR_RenoCustRule_filter. Nothing here generates an ID, and
 * the method names drop the _Base_ segment used in the neighbouring files. Insert sends the item
 * as the caller filled it. Each CRUD method builds an RDAHSPRRenoCustRule DbParamters set and runs
 * it through DAccess, then calls Dispose.
 */
using System.Data;
using DBComTables.TELTEVIA;
using KernelDev.DataAccess;
using RuleDataAchieve;
using RuleDataAchieve.HSPR;

namespace BusinessRule
{
    /// <summary>
    /// 装修允许施工期限Base业务规则（中文名）。
    /// </summary>
    public partial class VelneRo
    {
        /// <summary>
        /// 装修允许施工期限（新增）
        /// </summary>
        /// <param name="Item">装修允许施工期限数据</param>
        public void HSPR_RenoCustRule_Insert(ref TbHSPRRenoCustRule Item)
        {
            // With no ID step, any IID on Item comes from the caller.
            RDAHSPRRenoCustRule Ro = new RDAHSPRRenoCustRule();
            Ro.Item = Item;
            DbParamters DP = Ro.SQLParamters(DbParamtersEnum.Insert);

            DataTable retDt = DAccess.DataTable(DP);
            Dispose();
        }

        /// <summary>
        /// 装修允许施工期限（修改）
        /// </summary>
        /// <param name="Item">装修允许施工期限数据</param>
        public void HSPR_RenoCustRule_Update(ref TbHSPRRenoCustRule Item)
        {
            RDAHSPRRenoCustRule Ro = new RDAHSPRRenoCustRule();
            Ro.Item = Item;
            DbParamters DP = Ro.SQLParamters(DbParamtersEnum.Update);

            DataTable retDt = DAccess.DataTable(DP);
            Dispose();

        }

        /// <summary>
        /// 装修允许施工期限（删除）
        /// </summary>
        /// <param name="IID">ID</param>
        public void HSPR_RenoCustRule_Delete(long IID)
        {
            RDAHSPRRenoCustRule Ro = new RDAHSPRRenoCustRule();
            // Deletion is by the long IID alone.
            Ro.Item.IID = IID;
            DbParamters DP = Ro.SQLParamters(DbParamtersEnum.Delete);

            DataTable retDt = DAccess.DataTable(DP);
            Dispose();
        }

        /// <summary>
        /// 装修允许施工期限（过滤）
        /// </summary>
        /// <param name="Item">装修允许施工期限数据</param>
        public DataTable HSPR_RenoCustRule_Filter(ref TbHSPRRenoCustRule Item)
        {
            RDAHSPRRenoCustRule Ro = new RDAHSPRRenoCustRule();
            Ro.Item = Item;
            // Filter uses whatever fields the caller set on Item and returns the table from
            // DAccess.
            DbParamters DP = Ro.SQLParamters(DbParamtersEnum.Filter);

            DataTable retDt = DAccess.DataTable(DP);
            Dispose();
            return retDt;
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
        public DataTable HSPR_RenoCustRule_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable retDt = null;
            // Reads view_HSPR_RenoCustRule_filter, keyed and ordered by IID.
            string vTableName = "view_HSPR_RenoCustRule_filter";
            string vFields = "*";
            string vPriKey = "IID";
            int vOrderID = 1;
            string vCndt = "";
            string vOrder = "IID";
            int vShowMethod = 0;
            vCndt = " ";
            // The condition is a space followed by SQLEx; "and CommID=2" becomes " and CommID=2".
            vCndt += SQLEx;

            // The out values come back as Counts then pageCount, reversed from this method's
            // parameter order.
            retDt = this.GetProcCutPages(out Counts, out pageCount, vTableName, vFields, PageSize, PageNo, vPriKey, vOrderID, vCndt, vOrder, vShowMethod);

            int Num;
            Num = retDt.Rows.Count;


            return retDt;

        }
    }
}

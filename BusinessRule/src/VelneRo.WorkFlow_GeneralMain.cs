/*
 * Runs the data operations for workflow main records (the main items), keyed on GeneralMainCode.
 * Insert, update, delete, delete-all and filter each hand RDAWorkFlowGeneralMain an item or key
 * and execute the DbParamters it builds for the matching DbParamtersEnum operation through
 * DAccess. Two paging methods read the main-record view and the reminder view through
 * GetProcCutPages. Both page on CutID but sort on a date-type column. Delete, delete-all and
 * filter call Dispose afterwards; insert, update and paging do not.
 */
using System.Data;
using KernelDev.DataAccess;
using RuleDataAchieve;
using RuleDataAchieve.WorkFlow;
using KernelDev;
using DBComTables.WorkFlow;


namespace BusinessRule
{
    /// <summary>
    /// VelneRo
    /// </summary>
    public partial class VelneRo
    {
        #region 插入操作
        /// <summary>
        /// 工作流主颗粒_插入
        /// </summary>
        /// <param name="Item"></param>
        public void WorkFlow_GeneralMain_Base_Insert(ref TbWorkFlowGeneralMain Item)
        {
            RDAWorkFlowGeneralMain Base = new RDAWorkFlowGeneralMain();
            Base.Item = Item;
            // The insert command reflects the item as assigned above.
            DbParamters dbp = Base.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(dbp);
        }
        #endregion

        #region 更新操作
        /// <summary>
        /// 工作流主颗粒_更新
        /// </summary>
        /// <param name="Item"></param>
        public void WorkFlow_GeneralMain_Base_Update(ref TbWorkFlowGeneralMain Item)
        {
            RDAWorkFlowGeneralMain Base = new RDAWorkFlowGeneralMain();
            Base.Item = Item;
            DbParamters dbp = Base.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(dbp);

        }
        #endregion

        #region 删除操作
        /// <summary>
        /// 工作流主颗粒_删除
        /// </summary>
        /// <param name="GeneralMainCode"></param>
        public void WorkFlow_GeneralMain_Base_Delete(string GeneralMainCode)
        {
            RDAWorkFlowGeneralMain Base = new RDAWorkFlowGeneralMain();
            // Only GeneralMainCode is set for delete; the rest of the item is whatever the
            // constructor gave it.
            Base.Item.GeneralMainCode = GeneralMainCode;
            DbParamters dbp = Base.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(dbp);
            Dispose();
        }
        /// <summary>
        /// 工作流主颗粒_删除包含子项
        /// </summary>
        /// <param name="GeneralMainCode"></param>
        public void WorkFlow_GeneralMain_All_Delete(string GeneralMainCode)
        {
            RDAWorkFlowGeneralMain Base = new RDAWorkFlowGeneralMain();
            Base.Item.GeneralMainCode = GeneralMainCode;
            // DeleteAll differs from Delete only in the operation kind passed here; the same
            // single key drives both.
            DbParamters dbp = Base.SQLParamters(DbParamtersEnum.DeleteAll);
            DAccess.Excute(dbp);
            Dispose();
        }
        #endregion

        #region 查询操作
        /// <summary>
        /// 工作流主颗粒_查询
        /// </summary>
        /// <param name="Item"></param>
        /// <returns>DataTable</returns>
        public DataTable WorkFlow_GeneralMain_Base_Filter(ref TbWorkFlowGeneralMain Item)
        {
            RDAWorkFlowGeneralMain Base = new RDAWorkFlowGeneralMain();
            Base.Item = Item;
            DbParamters dbp = Base.SQLParamters(DbParamtersEnum.Filter);
            // The filter result table is returned after Dispose.
            DataTable dt = DAccess.DataTable(dbp);
            Dispose();
            return dt;
        }
        #endregion

        #region 分页查询
        /// <summary>
        /// 工作流主颗粒_分页查询
        /// </summary>
        /// <param name="pageCount">总页数</param>
        /// <param name="Counts">总记录条数</param>
        /// <param name="SQLEx">限定条件语句</param>
        /// <param name="PageNo">查看页码</param>
        /// <param name="PageSize">分页条数</param>
        /// <returns></returns>
        public DataTable WorkFlowGeneralMainCutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dtCutPageData = null;

            #region 单视图或表

            string sViewName = "view_WorkFlow_GeneralMain_Filter";

            #endregion

            #region 分页语句


            string columnNames = "*";
            // Rows are sorted on DrafDate, while CutID is passed separately as the key column.
            string orderName = "DrafDate";//排序字段


            int desc = 1;//desc = 0,升序排列，节约性能
            string strWhere = "";//限定条件
            string keyName = "CutID";

            int keydesc = 0;//是否需要排序字段外，再增加键值排序,条件和上面的一样

            strWhere = " ";
            // SQLEx is appended verbatim after one space; null or empty leaves strWhere as " ".
            strWhere += SQLEx;

            // The argument order is Counts, then pageCount, and PageSize before PageNo.
            dtCutPageData = GetProcCutPages(out Counts, out pageCount, sViewName, columnNames, PageSize, PageNo, orderName, desc, strWhere, keyName, keydesc);
            #endregion
            return dtCutPageData;

        }
        #endregion

        #region 工作流主颗粒批注到期提醒_分页查询
        /// <summary>
        /// 工作流主颗粒批注到期提醒_分页查询
        /// </summary>
        /// <param name="pageCount">总页数</param>
        /// <param name="Counts">总记录条数</param>
        /// <param name="SQLEx">限定条件语句</param>
        /// <param name="PageNo">查看页码</param>
        /// <param name="PageSize">分页条数</param>
        /// <returns></returns>
        public DataTable WorkFlowGeneralMainHastenCutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dtCutPageData = null;

            #region 单视图或表

            string sViewName = "view_WorkFlow_GeneralMainHasten_Filter";

            #endregion

            #region 分页语句


            string columnNames = "*";
            // The reminder listing sorts on ZXBLSJ, with desc set to 1, and keys on CutID.
            string orderName = "ZXBLSJ";//排序字段


            int desc = 1;//desc = 0,升序排列，节约性能
            string strWhere = "";//限定条件
            string keyName = "CutID";

            int keydesc = 0;//是否需要排序字段外，再增加键值排序,条件和上面的一样

            strWhere = " ";
            strWhere += SQLEx;

            // This uses the same argument order as the main listing: Counts before pageCount, and
            // PageSize before PageNo.
            dtCutPageData = GetProcCutPages(out Counts, out pageCount, sViewName, columnNames, PageSize, PageNo, orderName, desc, strWhere, keyName, keydesc);

            #endregion
            return dtCutPageData;

        }
        #endregion

    }
}

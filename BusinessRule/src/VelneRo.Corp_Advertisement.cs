/*
 * Runs the data operations for company advertisement records through RDACorpAdvertisement. Each
 * write or filter call fills that object's Item, or only AdvsID for delete. It then turns the item
 * into a DbParamters for the chosen DbParamtersEnum operation and executes it with DAccess. Paging
 * reads view_Corp_Advertisement_Filter through GetProcCutPages, ordered and keyed on AdvsID. Every
 * method except paging calls Dispose after its command.
 */
using System.Data;
using KernelDev.DataAccess;
using RuleDataAchieve;
using RuleDataAchieve.Corp;
using KernelDev;
using DBComTables.Corp;


namespace BusinessRule
{
    /// <summary>
    /// VelneRo
    /// </summary>
    public partial class VelneRo
    {
        #region 插入操作
        /// <summary>
        /// 企业广告信息_插入
        /// </summary>
        /// <param name="Item"></param>
        public void Corp_Advertisement_Base_Insert(ref TbCorpAdvertisement Item)
        {
            RDACorpAdvertisement Base = new RDACorpAdvertisement();
            Base.Item = Item;
            // The parameter set depends on the operation kind, so the same item yields different
            // commands for Insert and Update.
            DbParamters dbp = Base.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(dbp);
            // Dispose runs only if Excute returns normally; an exception from the command skips
            // it.
            Dispose();
        }
        #endregion

        #region 更新操作
        /// <summary>
        /// 企业广告信息_更新
        /// </summary>
        /// <param name="Item"></param>
        public void Corp_Advertisement_Base_Update(ref TbCorpAdvertisement Item)
        {
            RDACorpAdvertisement Base = new RDACorpAdvertisement();
            Base.Item = Item;
            DbParamters dbp = Base.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(dbp);
            Dispose();
        }
        #endregion

        #region 删除操作
        /// <summary>
        /// 企业广告信息_删除
        /// </summary>
        /// <param name="AdvsID"></param>
        public void Corp_Advertisement_Base_Delete(long AdvsID)
        {
            RDACorpAdvertisement Base = new RDACorpAdvertisement();
            // Delete needs only the key; the other fields keep whatever values the fresh
            // RDACorpAdvertisement gives them.
            Base.Item.AdvsID = AdvsID;
            DbParamters dbp = Base.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(dbp);
            Dispose();
        }
        #endregion

        #region 查询操作
        /// <summary>
        /// 企业广告信息_查询
        /// </summary>
        /// <param name="Item"></param>
        /// <returns>DataTable</returns>
        public DataTable Corp_Advertisement_Base_Filter(ref TbCorpAdvertisement Item)
        {
            RDACorpAdvertisement Base = new RDACorpAdvertisement();
            Base.Item = Item;
            DbParamters dbp = Base.SQLParamters(DbParamtersEnum.Filter);
            // Filter uses the full item as its criteria and returns the resulting table to the
            // caller.
            DataTable dt = DAccess.DataTable(dbp);
            Dispose();
            return dt;
        }
        #endregion

        #region 分页查询
        /// <summary>
        /// 企业广告信息_分页查询
        /// </summary>
        /// <param name="pageCount">总页数</param>
        /// <param name="Counts">总记录条数</param>
        /// <param name="SQLEx">限定条件语句</param>
        /// <param name="PageNo">查看页码</param>
        /// <param name="PageSize">分页条数</param>
        /// <returns></returns>
        public DataTable Corp_Advertisement_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dtCutPageData = null;

            #region 单视图或表

            string sViewName = "view_Corp_Advertisement_Filter";

            #endregion

            #region 分页语句


            string columnNames = "*";
            string orderName = "AdvsID";//排序字段


            // desc is 1 here, not the 0 that the trailing comment ties to ascending order.
            int desc = 1;//desc = 0,升序排列，节约性能
            string strWhere = "";//限定条件
            string keyName = "AdvsID";

            int keydesc = 0;//是否需要排序字段外，再增加键值排序,条件和上面的一样

            strWhere = " ";
            // The caller's condition is added after a single space without any change; null or
            // empty input gives a strWhere of " ".
            strWhere += SQLEx;

            // Counts and pageCount are filled by GetProcCutPages; note that it takes them in the
            // opposite order to this method's out parameters.
            dtCutPageData = GetProcCutPages(out Counts, out pageCount, sViewName, columnNames, PageSize, PageNo, orderName, desc, strWhere, keyName, keydesc);

            #endregion

            int Began = dtCutPageData.Rows.Count;

            return dtCutPageData;
        }
        #endregion
    }
}

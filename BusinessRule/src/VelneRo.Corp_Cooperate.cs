/*
 * Runs the data operations for a company's partner-unit records through RDACorpCooperate, keyed on
 * IID. Insert, update, delete and filter all build a DbParamters of the matching DbParamtersEnum
 * kind and send it through DAccess.DataTable. Only the filter returns the table it gets back.
 * Paging reads the Tb_Corp_Cooperate table directly through GetProcCutPages. All methods but
 * paging call Dispose afterwards.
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
        /// 企业合作单位_插入
        /// </summary>
        /// <param name="Item"></param>
        public void Corp_Cooperate_Insert(ref TbCorpCooperate Item)
        {
            RDACorpCooperate Base = new RDACorpCooperate();
            Base.Item = Item;
            DbParamters dbp = Base.SQLParamters(DbParamtersEnum.Insert);
            // This write runs through DAccess.DataTable rather than Excute, and the resulting
            // table stays local to this method.
            DataTable dt = DAccess.DataTable(dbp);
            Dispose();
        }
        #endregion

        #region 更新操作
        /// <summary>
        /// 企业合作单位_更新
        /// </summary>
        /// <param name="Item"></param>
        public void Corp_Cooperate_Update(ref TbCorpCooperate Item)
        {
            RDACorpCooperate Base = new RDACorpCooperate();
            Base.Item = Item;
            DbParamters dbp = Base.SQLParamters(DbParamtersEnum.Update);
            // Same pattern as insert: the command text comes from Base.SQLParamters for Update and
            // any returned table is kept local.
            DataTable dt = DAccess.DataTable(dbp);
            Dispose();

        }
        #endregion

        #region 删除操作
        /// <summary>
        /// 企业合作单位_删除
        /// </summary>
        /// <param name="IID"></param>
        public void Corp_Cooperate_Delete(long IID)
        {
            RDACorpCooperate Base = new RDACorpCooperate();
            // Only IID is set before building the delete command, so the RDACorpCooperate
            // constructor must already provide an Item.
            Base.Item.IID = IID;
            DbParamters dbp = Base.SQLParamters(DbParamtersEnum.Delete);
            DataTable dt = DAccess.DataTable(dbp);
            Dispose();

        }
        #endregion

        #region 查询操作
        /// <summary>
        /// 企业合作单位_查询
        /// </summary>
        /// <param name="Item"></param>
        /// <returns>DataTable</returns>
        public DataTable Corp_Cooperate_Filter(ref TbCorpCooperate Item)
        {
            RDACorpCooperate Base = new RDACorpCooperate();
            Base.Item = Item;
            DbParamters dbp = Base.SQLParamters(DbParamtersEnum.Filter);
            // The table built from the item's criteria is the method's result; Dispose runs before
            // it is returned.
            DataTable dt = DAccess.DataTable(dbp);
            Dispose();
            return dt;

        }
        #endregion

        #region 分页查询
        /// <summary>
        /// 企业合作单位_分页查询
        /// </summary>
        /// <param name="pageCount">总页数</param>
        /// <param name="Counts">总记录条数</param>
        /// <param name="SQLEx">限定条件语句</param>
        /// <param name="PageNo">查看页码</param>
        /// <param name="PageSize">分页条数</param>
        /// <returns></returns>
        public DataTable Corp_Cooperate_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dtCutPageData = null;

            #region 单视图或表

            // The table itself is paged here, with no filter view in between.
            string sViewName = "Tb_Corp_Cooperate";

            #endregion

            #region 分页语句


            string columnNames = "*";
            string orderName = "IID";//排序字段


            // IID serves as both the sort field and the key, and desc is 0.
            int desc = 0;//desc = 0,升序排列，节约性能
            string strWhere = "";//限定条件
            string keyName = "IID";

            int keydesc = 0;//是否需要排序字段外，再增加键值排序,条件和上面的一样

            strWhere = " ";
            // SQLEx is appended unchanged after one space; null or empty input leaves strWhere as
            // " ".
            strWhere += SQLEx;

            // The argument order for GetProcCutPages is Counts, pageCount, then PageSize before
            // PageNo.
            dtCutPageData = GetProcCutPages(out Counts, out pageCount, sViewName, columnNames, PageSize, PageNo, orderName, desc, strWhere, keyName, keydesc);

            #endregion

            return dtCutPageData;

        }
        #endregion
    }
}

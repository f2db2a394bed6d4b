/*
 * Adds, edits, deletes, filters and pages community activity records (TbHSPRCommunityActivities)
 * as part of the partial VelneRo class. Insert, Update, Delete and Filter each create a fresh
 * RDAHSPRCommunityActivities and give it the entity. They ask it for the DbParamters of one
 * DbParamtersEnum action, run them through DAccess.DataTable and then call this.Dispose. The
 * paging method skips the RDA object and hands fixed view, ordering and key settings plus the
 * caller's condition to GetProcCutPages.
 */
using KernelDev.DataAccess;
using System.Data;
using RuleDataAchieve.Sys;
using RuleDataAchieve;
using DBComTables.Sys;
using DBComTables.TELTEVIA;
using RuleDataAchieve.HSPR;

namespace BusinessRule
{
    /// <summary>
    /// 业务逻辑层类TbHSPRCommunityActivities
    /// </summary>
    public partial class VelneRo
    {
        /// <summary>
        /// 添加_文化建设
        /// </summary>
        /// <param name="Item"></param>
        public void HSPR_CommunityActivities_Insert(ref TbHSPRCommunityActivities Item)
        {
            RDAHSPRCommunityActivities rda = new RDAHSPRCommunityActivities();
            rda.Item = Item;
            // The four RDA-based methods here share this shape and differ only in the
            // DbParamtersEnum value. The command's values come from the fields of Item as the RDA
            // object holds it.
            DbParamters mParamter = rda.SQLParamters(DbParamtersEnum.Insert);
            DataTable dtResult = DAccess.DataTable(mParamter);
            this.Dispose();
        }


        /// <summary>
        /// 编辑_文化建设
        /// </summary>
        /// <param name="Item"></param>
        public void HSPR_CommunityActivities_Update(ref TbHSPRCommunityActivities Item)
        {
            RDAHSPRCommunityActivities rda = new RDAHSPRCommunityActivities();
            rda.Item = Item;
            DbParamters mParamter = rda.SQLParamters(DbParamtersEnum.Update);
            DataTable dtResult = DAccess.DataTable(mParamter);
            this.Dispose();
        }


        /// <summary>
        /// 删除_文化建设
        /// </summary>
        /// <param name="InfoID"></param>
        public void HSPR_CommunityActivities_Delete(string InfoID)
        {
            RDAHSPRCommunityActivities rda = new RDAHSPRCommunityActivities();
            // The key is written into the Item the new RDA object already holds, and it is the
            // only field set for the delete. long.Parse turns "42" into 42 but throws on null,
            // non-numeric or out-of-range text, before any command is built.
            rda.Item.InfoID=long.Parse(InfoID);
            DbParamters mParamter = rda.SQLParamters(DbParamtersEnum.Delete);
            DataTable dtResult = DAccess.DataTable(mParamter);
            this.Dispose();
        }


        /// <summary>
        /// 查询_文化建设
        /// </summary>
        /// <param name="Item"></param>
        /// <returns></returns>
        public DataTable HSPR_CommunityActivities_Filter(ref TbHSPRCommunityActivities Item)
        {
            RDAHSPRCommunityActivities rda = new RDAHSPRCommunityActivities();
            rda.Item = Item;
            DbParamters mParamter = rda.SQLParamters(DbParamtersEnum.Filter);
            DataTable dtResult = DAccess.DataTable(mParamter);
            this.Dispose();
            return dtResult;
        }


        /// <summary>
        /// 分页查询_文化建设
        /// </summary>
        /// <param name="pageCount"></param>
        /// <param name="Counts"></param>
        /// <param name="SQLEx"></param>
        /// <param name="PageNo"></param>
        /// <param name="PageSize"></param>
        /// <returns></returns>
        public DataTable HSPR_CommunityActivities_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable retDataTable = null;
            // The paging settings are fixed: all columns of view_HSPR_CommunityActivities_Filter,
            // ordered by ActDate with orderType 1, keyed by InfoID, with DP 0. Only the condition
            // and the page position come from the caller.
            string tableName = "view_HSPR_CommunityActivities_Filter";
            string strFldName = "*";
            string orderfield = "ActDate";
            int orderType = 1;
            string strWhere = "";
            string key = "InfoID";
            int DP = 0;
            strWhere = " ";
            // The condition is SQLEx placed after a single space, so "and CommID=3" becomes " and
            // CommID=3", and a null or empty SQLEx leaves just " ".
            strWhere += SQLEx;
            // Counts is passed before pageCount, and PageSize before PageNo, the reverse of this
            // method's own parameter order. GetProcCutPages fills both out values.
            retDataTable = this.GetProcCutPages(out Counts, out pageCount, tableName, strFldName, PageSize, PageNo, orderfield, orderType, strWhere, key, DP);
            return retDataTable;
        }

    }
}

/*
 * Inserts, updates, deletes, filters and pages the people taking part in community activities.
 * Insert, Update, Delete and Filter each build a new RDAHSPRCommActivitiesPerson and give it the
 * caller's item or only ActivitiesPersonID. They get DbParamters for one operation, run them
 * through DAccess.DataTable and call Dispose. The paged listing reads Tb_HSPR_CommActivitiesPerson
 * directly through GetProcCutPages and returns the row and page counts through out parameters.
 */
using System.Data;
using KernelDev.DataAccess;
using DBComTables;
using RuleDataAchieve;

namespace BusinessRule
{
    /// <summary>
    /// 活动参与人员信息
    /// </summary>
    public partial class VelneRo
    {
        /// <summary>
        /// 新增活动参与人员信息
        /// </summary>
        /// <param name="Item"></param>
        public void HSPR_CommActivitiesPerson_Insert(ref DBComTables.TELTEVIA.TbHSPRCommActivitiesPerson Item)
        {
            // Item is passed by ref, but this method never assigns to it; Update below differs
            // only in the enum.
            RuleDataAchieve.HSPR.RDAHSPRCommActivitiesPerson Data = new RuleDataAchieve.HSPR.RDAHSPRCommActivitiesPerson();
            Data.Item = Item;
            DbParamters DbParams = Data.SQLParamters(DbParamtersEnum.Insert);
            DataTable DT = DAccess.DataTable(DbParams);
            //---
            Dispose();
        }

        /// <summary>
        /// 修改活动参与人员信息
        /// </summary>
        /// <param name="Item"></param>
        public void HSPR_CommActivitiesPerson_Update(ref DBComTables.TELTEVIA.TbHSPRCommActivitiesPerson Item)
        {
            RuleDataAchieve.HSPR.RDAHSPRCommActivitiesPerson Data = new RuleDataAchieve.HSPR.RDAHSPRCommActivitiesPerson();
            Data.Item = Item;
            DbParamters DbParams = Data.SQLParamters(DbParamtersEnum.Update);
            DataTable DT = DAccess.DataTable(DbParams);
            //---
            Dispose();
        }

        /// <summary>
        /// 删除活动参与人员信息
        /// </summary>
        /// <param name="ActivitiesPersonID"></param>
        public void HSPR_CommActivitiesPerson_Delete(string ActivitiesPersonID)
        {
            RuleDataAchieve.HSPR.RDAHSPRCommActivitiesPerson Data = new RuleDataAchieve.HSPR.RDAHSPRCommActivitiesPerson();
            // Delete sends only ActivitiesPersonID, set on the item the new data object already
            // holds.
            Data.Item.ActivitiesPersonID = ActivitiesPersonID;
            DbParamters DbParams = Data.SQLParamters(DbParamtersEnum.Delete);
            DataTable DT = DAccess.DataTable(DbParams);
            //---
            Dispose();
        }

        /// <summary>
        /// 筛选活动参与人员信息
        /// </summary>
        /// <param name="Item"></param>
        /// <returns></returns>
        public DataTable HSPR_CommActivitiesPerson_Filter(ref DBComTables.TELTEVIA.TbHSPRCommActivitiesPerson Item)
        {
            RuleDataAchieve.HSPR.RDAHSPRCommActivitiesPerson Data = new RuleDataAchieve.HSPR.RDAHSPRCommActivitiesPerson();
            Data.Item = Item;
            DbParamters DbParams = Data.SQLParamters(DbParamtersEnum.Filter);
            // Filter criteria come from the caller's item, and the matching rows are returned
            // after Dispose.
            DataTable DT = DAccess.DataTable(DbParams);
            //---
            Dispose();
            return DT;
        }

        /// <summary>
        /// 分页筛选活动参与人员信息
        /// </summary>
        /// <param name="pageCount"></param>
        /// <param name="Counts"></param>
        /// <param name="SQLEx"></param>
        /// <param name="PageSize"></param>
        /// <param name="PageNo"></param>
        /// <returns></returns>
        public DataTable HSPR_CommActivitiesPerson_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // Rows are ordered by ActivitiesID with hasDesc 1, so they come grouped by activity;
            // ActivitiesID is also the key column given to the helper, not ActivitiesPersonID.
            DataTable DT = null;
            //分页表名
            string strTableName = "Tb_HSPR_CommActivitiesPerson";
            //查询字段
            string strFields = "*";
            //排序字段
            string strSortField = "ActivitiesID";
            //降序
            int hasDesc = 1;
            //过滤条件
            string strWhere = "";
            //分页查询的字段
            string p_vcSearchFields = "ActivitiesID";
            //1:只统计记录集行总数 0:分页查询
            int p_biCountFlag = 0;
            //---
            strWhere = " ";
            // SQLEx follows one leading space; a null or empty SQLEx leaves strWhere as " " with
            // nothing else appended.
            strWhere += SQLEx;
            //---
            DT = GetProcCutPages(out Counts, out pageCount, strTableName, strFields, PageSize, PageNo, strSortField, hasDesc, strWhere, p_vcSearchFields, p_biCountFlag);
            // Counts and pageCount are set by GetProcCutPages, which is passed PageSize before
            // PageNo.
            return DT;
        }
    }
}

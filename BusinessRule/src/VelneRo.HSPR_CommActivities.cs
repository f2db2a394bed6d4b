/*
 * Maps community-activity records and their notification messages to database calls. Each
 * single-record method builds a fresh RDAHSPRCommActivities or RDAHSPRCommActivitiesMessage object
 * and gives it the caller's item or key. It asks that object for the DbParamters of one
 * DbParamtersEnum operation, runs them through DAccess.DataTable, then calls this instance's
 * Dispose. The paged methods instead fix a view name, sort and key column and pass the caller's
 * SQLEx text on to the paging helpers. They return one page of rows, plus the total row and page
 * counts through out parameters.
 */
using System.Data;
using KernelDev.DataAccess;
using DBComTables;
using RuleDataAchieve;

namespace BusinessRule
{
    /// <summary>
    /// 社区活动信息
    /// </summary>
    public partial class VelneRo
    {
        #region 社区活动信息管理
        /// <summary>
        /// 新增社区活动信息
        /// </summary>
        /// <param name="Item"></param>
        public void HSPR_CommActivities_Insert(ref DBComTables.TELTEVIA.TbHSPRCommActivities Item)
        {
            // A new data object is made on every call, so nothing from an earlier operation
            // carries over into the parameters built here.
            RuleDataAchieve.HSPR.RDAHSPRCommActivities Data = new RuleDataAchieve.HSPR.RDAHSPRCommActivities();
            Data.Item = Item;
            // The enum value alone picks the statement: Insert, Update, Delete, Shield, IsRun and
            // Filter differ only here and in which fields of the item are set.
            DbParamters DbParams = Data.SQLParamters(DbParamtersEnum.Insert);
            // Runs the built command; there is no try/finally, so an exception from the data layer
            // propagates and Dispose below is not reached.
            DataTable DT = DAccess.DataTable(DbParams);
            //---
            Dispose();
        }

        /// <summary>
        /// 修改社区活动信息
        /// </summary>
        /// <param name="Item"></param>
        public void HSPR_CommActivities_Update(ref DBComTables.TELTEVIA.TbHSPRCommActivities Item)
        {
            RuleDataAchieve.HSPR.RDAHSPRCommActivities Data = new RuleDataAchieve.HSPR.RDAHSPRCommActivities();
            Data.Item = Item;
            DbParamters DbParams = Data.SQLParamters(DbParamtersEnum.Update);
            DataTable DT = DAccess.DataTable(DbParams);
            //---
            Dispose();
        }

        /// <summary>
        /// 删除社区活动信息
        /// </summary>
        /// <param name="ActivitiesID"></param>
        public void HSPR_CommActivities_Delete(string ActivitiesID)
        {
            RuleDataAchieve.HSPR.RDAHSPRCommActivities Data = new RuleDataAchieve.HSPR.RDAHSPRCommActivities();
            // Only the key is set, on the item the new data object already holds, so Delete relies
            // on that item existing after construction; its other fields keep their starting
            // values.
            Data.Item.ActivitiesID = ActivitiesID;
            DbParamters DbParams = Data.SQLParamters(DbParamtersEnum.Delete);
            DataTable DT = DAccess.DataTable(DbParams);
            //---
            Dispose();
        }

        /// <summary>
        /// 屏蔽社区活动信息
        /// </summary>
        /// <param name="ActivitiesID"></param>
        public void HSPR_CommActivities_Shield(string ActivitiesID)
        {
            RuleDataAchieve.HSPR.RDAHSPRCommActivities Data = new RuleDataAchieve.HSPR.RDAHSPRCommActivities();
            Data.Item.ActivitiesID = ActivitiesID;
            // Shield uses the same key-only item as Delete; only the enum passed here differs.
            DbParamters DbParams = Data.SQLParamters(DbParamtersEnum.Shield);
            DataTable DT = DAccess.DataTable(DbParams);
            //---
            Dispose();
        }

        /// <summary>
        /// 设置社区活动运行状态
        /// </summary>
        /// <param name="ActivitiesID"></param>
        public void HSPR_CommActivities_IsRun(string ActivitiesID)
        {
            RuleDataAchieve.HSPR.RDAHSPRCommActivities Data = new RuleDataAchieve.HSPR.RDAHSPRCommActivities();
            Data.Item.ActivitiesID = ActivitiesID;
            // No target value is passed: only ActivitiesID is sent, so the state that IsRun sets
            // is decided by the statement behind the enum, not by the caller.
            DbParamters DbParams = Data.SQLParamters(DbParamtersEnum.IsRun);
            DataTable DT = DAccess.DataTable(DbParams);
            //---
            Dispose();
        }

        /// <summary>
        /// 筛选社区活动信息
        /// </summary>
        /// <param name="Item"></param>
        /// <returns></returns>
        public DataTable HSPR_CommActivities_Filter(ref DBComTables.TELTEVIA.TbHSPRCommActivities Item)
        {
            RuleDataAchieve.HSPR.RDAHSPRCommActivities Data = new RuleDataAchieve.HSPR.RDAHSPRCommActivities();
            Data.Item = Item;
            DbParamters DbParams = Data.SQLParamters(DbParamtersEnum.Filter);
            // For Filter the caller's item supplies the criteria, and the matching rows come back
            // as the result table.
            DataTable DT = DAccess.DataTable(DbParams);
            //---
            Dispose();
            // The table was fetched before Dispose and is handed back after it.
            return DT;
        }

        /// <summary>
        /// 分页筛选社区活动信息
        /// </summary>
        /// <param name="pageCount"></param>
        /// <param name="Counts"></param>
        /// <param name="SQLEx"></param>
        /// <param name="PageSize"></param>
        /// <param name="PageNo"></param>
        /// <returns></returns>
        public DataTable HSPR_CommActivities_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // Paging setup: rows are sorted by IssueDate with hasDesc 1 (marked descending),
            // ActivitiesID is the key column given to the helper, and p_biCountFlag 0 asks for a
            // page rather than a count only.
            DataTable DT = null;
            //分页表名
            string strTableName = "VIEW_HSPR_CommActivities_Filter";
            //查询字段
            string strFields = "*";
            //排序字段
            string strSortField = "IssueDate";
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
            // SQLEx is appended after a single space without any check, so it must be a ready SQL
            // fragment: e.g. SQLEx "AND ActivitiesID='A1'" gives strWhere " AND
            // ActivitiesID='A1'", while a null or empty SQLEx leaves just " ".
            strWhere += SQLEx;
            //---
            DT = GetProcCutPages(out Counts, out pageCount, strTableName, strFields, PageSize, PageNo, strSortField, hasDesc, strWhere, p_vcSearchFields, p_biCountFlag);
            // The helper is passed PageSize before PageNo, the reverse of this method's own
            // parameter order, and it fills Counts and pageCount; unlike the single-record
            // methods, this one makes no Dispose call.
            return DT;
        }
        #endregion

        #region 微信通应用活动通知信息
        /// <summary>
        /// 活动通知信息分页查询
        /// </summary>
        /// <param name="pageCount"></param>
        /// <param name="Counts"></param>
        /// <param name="SQLEx"></param>
        /// <param name="PageSize"></param>
        /// <param name="PageNo"></param>
        /// <returns></returns>
        public DataTable HSPR_CommActivitiesMessage_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // hasDesc is 0 because the direction is written into strSortField itself: the first
            // key is REPLACE(ReplayID,0,ID) DESC, then MsgDate. REPLACE works on text and turns
            // each '0' character of ReplayID into ID, so a message with ReplayID 0 and ID 42 sorts
            // under '42'. MsgCode is the key column.
            DataTable DT = null;
            //分页表名
            string strTableName = "View_HSPR_CommActivitiesMessageLocal_Filter";
            //查询字段
            string strFields = "*";
            //排序字段
            string strSortField = "REPLACE(ReplayID,0,ID) DESC,MsgDate";
            //降序
            int hasDesc = 0;
            //过滤条件
            string strSQL = "";
            //分页查询的字段
            string p_vcSearchFields = "MsgCode";
            //1:只统计记录集行总数 0:分页查询
            int p_biCountFlag = 0;
            //---
            strSQL = " ";
            // Unlike the other paged lists, this one passes a whole SELECT to GetProcCutPagesPage.
            // The "WHERE 1=1 " prefix lets SQLEx begin with AND: e.g. "AND MsgCode='M1'" yields
            // "... WHERE 1=1 AND MsgCode='M1'", and an empty SQLEx selects the whole view.
            strSQL = "SELECT * FROM View_HSPR_CommActivitiesMessageLocal_Filter WHERE 1=1 " + SQLEx;
            //---
            DT = GetProcCutPagesPage(out Counts, out pageCount, strTableName, strFields, PageSize, PageNo, strSortField, hasDesc, strSQL, p_vcSearchFields, p_biCountFlag);
            return DT;
        }

        /// <summary>
        /// 屏蔽活动通知信息
        /// </summary>
        /// <param name="msgCode"></param>
        public void HSPR_CommActivitiesMessage_Shield(string msgCode)
        {
            // Message operations go through RDAHSPRCommActivitiesMessage keyed by MsgCode; Shield
            // and Delete differ only in the enum value.
            RuleDataAchieve.HSPR.RDAHSPRCommActivitiesMessage Data = new RuleDataAchieve.HSPR.RDAHSPRCommActivitiesMessage();
            Data.Item.MsgCode = msgCode;
            DbParamters DbParams = Data.SQLParamters(DbParamtersEnum.Shield);
            DataTable DT = DAccess.DataTable(DbParams);
            //---
            Dispose();
        }

        /// <summary>
        /// 删除活动通知信息
        /// </summary>
        /// <param name="msgCode"></param>
        public void HSPR_CommActivitiesMessage_Delete(string msgCode)
        {
            RuleDataAchieve.HSPR.RDAHSPRCommActivitiesMessage Data = new RuleDataAchieve.HSPR.RDAHSPRCommActivitiesMessage();
            Data.Item.MsgCode = msgCode;
            DbParamters DbParams = Data.SQLParamters(DbParamtersEnum.Delete);
            DataTable DT = DAccess.DataTable(DbParams);
            //---
            Dispose();
        }
        #endregion
    }
}

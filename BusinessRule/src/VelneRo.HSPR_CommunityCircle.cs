/*
 * Creates, changes, removes, filters and pages community circle records. Every non-paged method
 * follows one sequence: make a new RDAHSPRCommunityCircle, set its item or CircleID, and ask
 * SQLParamters for the DbParamtersEnum operation. It then runs the result through
 * DAccess.DataTable and calls Dispose. Paging goes to GetProcCutPages over Tb_HSPR_CommunityCircle
 * and does not call Dispose.
 */
using System.Data;
using KernelDev.DataAccess;
using DBComTables;
using RuleDataAchieve;

namespace BusinessRule
{
    /// <summary>
    /// 社区圈子信息
    /// </summary>
    public partial class VelneRo
    {
        /// <summary>
        /// 新增社区圈子信息
        /// </summary>
        /// <param name="Item"></param>
        public void HSPR_CommunityCircle_Insert(ref DBComTables.TELTEVIA.TbHSPRCommunityCircle Item)
        {
            // The caller's item is handed to the data object as is; Update below is the same apart
            // from the enum.
            RuleDataAchieve.HSPR.RDAHSPRCommunityCircle Data = new RuleDataAchieve.HSPR.RDAHSPRCommunityCircle();
            Data.Item = Item;
            DbParamters DbParams = Data.SQLParamters(DbParamtersEnum.Insert);
            DataTable DT = DAccess.DataTable(DbParams);
            //---
            Dispose();
        }

        /// <summary>
        /// 修改社区圈子信息
        /// </summary>
        /// <param name="Item"></param>
        public void HSPR_CommunityCircle_Update(ref DBComTables.TELTEVIA.TbHSPRCommunityCircle Item)
        {
            RuleDataAchieve.HSPR.RDAHSPRCommunityCircle Data = new RuleDataAchieve.HSPR.RDAHSPRCommunityCircle();
            Data.Item = Item;
            DbParamters DbParams = Data.SQLParamters(DbParamtersEnum.Update);
            DataTable DT = DAccess.DataTable(DbParams);
            //---
            Dispose();
        }

        /// <summary>
        /// 删除社区圈子信息
        /// </summary>
        /// <param name="CircleID"></param>
        public void HSPR_CommunityCircle_Delete(string CircleID)
        {
            RuleDataAchieve.HSPR.RDAHSPRCommunityCircle Data = new RuleDataAchieve.HSPR.RDAHSPRCommunityCircle();
            // Only CircleID is set for Delete.
            Data.Item.CircleID = CircleID;
            DbParamters DbParams = Data.SQLParamters(DbParamtersEnum.Delete);
            DataTable DT = DAccess.DataTable(DbParams);
            //---
            Dispose();
        }

        /// <summary>
        /// 筛选社区圈子信息
        /// </summary>
        /// <param name="Item"></param>
        /// <returns></returns>
        public DataTable HSPR_CommunityCircle_Filter(ref DBComTables.TELTEVIA.TbHSPRCommunityCircle Item)
        {
            RuleDataAchieve.HSPR.RDAHSPRCommunityCircle Data = new RuleDataAchieve.HSPR.RDAHSPRCommunityCircle();
            Data.Item = Item;
            DbParamters DbParams = Data.SQLParamters(DbParamtersEnum.Filter);
            // Filter returns the matching rows, with the criteria taken from the caller's item.
            DataTable DT = DAccess.DataTable(DbParams);
            //---
            Dispose();
            return DT;
        }

        /// <summary>
        /// 分页筛选社区圈子信息
        /// </summary>
        /// <param name="pageCount"></param>
        /// <param name="Counts"></param>
        /// <param name="SQLEx"></param>
        /// <param name="PageSize"></param>
        /// <param name="PageNo"></param>
        /// <returns></returns>
        public DataTable HSPR_CommunityCircle_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // Rows are ordered by CircleIndex with hasDesc 1, and CircleID is the key column given
            // to the helper.
            DataTable DT = null;
            //分页表名
            string strTableName = "Tb_HSPR_CommunityCircle";
            //查询字段
            string strFields = "*";
            //排序字段
            string strSortField = "CircleIndex";
            //降序
            int hasDesc = 1;
            //过滤条件
            string strWhere = "";
            //分页查询的字段
            string p_vcSearchFields = "CircleID";
            //1:只统计记录集行总数 0:分页查询
            int p_biCountFlag = 0;
            //---
            strWhere = " ";
            // A null or empty SQLEx leaves strWhere as a single space.
            strWhere += SQLEx;
            //---
            DT = GetProcCutPages(out Counts, out pageCount, strTableName, strFields, PageSize, PageNo, strSortField, hasDesc, strWhere, p_vcSearchFields, p_biCountFlag);
            // The helper sets Counts and pageCount, and it takes PageSize before PageNo.
            return DT;
        }
    }
}

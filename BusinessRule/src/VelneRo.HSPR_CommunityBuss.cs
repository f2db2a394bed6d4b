/*
 * Handles community business-circle entries and also offers a lookup of social-scope records. Two
 * Filter overloads share one name and are told apart by parameter type: a TbHSPRCommSocialScope
 * goes to RDAHSPRCommSocialScope, and a TbHSPRCommunityBuss goes to RDAHSPRCommunityBuss. Each
 * single-record method builds a new data object, gets DbParamters for one operation, runs them via
 * DAccess.DataTable and calls Dispose. The paged listing reads Tb_HSPR_CommunityBuss through
 * GetProcCutPages.
 */
using System.Data;
using KernelDev.DataAccess;
using DBComTables;
using RuleDataAchieve;

namespace BusinessRule
{
    /// <summary>
    /// 社区商圈信息
    /// </summary>
    public partial class VelneRo
    {
        /// <summary>
        /// 筛选社区商家类型
        /// </summary>
        /// <param name="Item"></param>
        /// <returns></returns>
        public DataTable HSPR_CommunityBuss_Filter(ref DBComTables.TELTEVIA.TbHSPRCommSocialScope Item)
        {
            // This overload runs the Filter operation of the social-scope data class, so its rows
            // come from whatever that class selects, not from the business table.
            RuleDataAchieve.HSPR.RDAHSPRCommSocialScope Data = new RuleDataAchieve.HSPR.RDAHSPRCommSocialScope();
            Data.Item = Item;
            DbParamters DbParams = Data.SQLParamters(DbParamtersEnum.Filter);
            DataTable DT = DAccess.DataTable(DbParams);
            //---
            Dispose();
            return DT;
        }

        /// <summary>
        /// 新增社区商圈信息
        /// </summary>
        /// <param name="Item"></param>
        public void HSPR_CommunityBuss_Insert(ref DBComTables.TELTEVIA.TbHSPRCommunityBuss Item)
        {
            // Insert and Update pass the caller's whole item; only the enum differs.
            RuleDataAchieve.HSPR.RDAHSPRCommunityBuss Data = new RuleDataAchieve.HSPR.RDAHSPRCommunityBuss();
            Data.Item = Item;
            DbParamters DbParams = Data.SQLParamters(DbParamtersEnum.Insert);
            DataTable DT = DAccess.DataTable(DbParams);
            //---
            Dispose();
        }

        /// <summary>
        /// 修改社区商圈信息
        /// </summary>
        /// <param name="Item"></param>
        public void HSPR_CommunityBuss_Update(ref DBComTables.TELTEVIA.TbHSPRCommunityBuss Item)
        {
            RuleDataAchieve.HSPR.RDAHSPRCommunityBuss Data = new RuleDataAchieve.HSPR.RDAHSPRCommunityBuss();
            Data.Item = Item;
            DbParamters DbParams = Data.SQLParamters(DbParamtersEnum.Update);
            DataTable DT = DAccess.DataTable(DbParams);
            //---
            Dispose();
        }

        /// <summary>
        /// 删除社区商圈信息
        /// </summary>
        /// <param name="CommBussID"></param>
        public void HSPR_CommunityBuss_Delete(string CommBussID)
        {
            RuleDataAchieve.HSPR.RDAHSPRCommunityBuss Data = new RuleDataAchieve.HSPR.RDAHSPRCommunityBuss();
            // Delete sets only CommBussID on the data object's own item.
            Data.Item.CommBussID = CommBussID;
            DbParamters DbParams = Data.SQLParamters(DbParamtersEnum.Delete);
            DataTable DT = DAccess.DataTable(DbParams);
            //---
            Dispose();
        }

        /// <summary>
        /// 筛选社区商圈信息
        /// </summary>
        /// <param name="Item"></param>
        public DataTable HSPR_CommunityBuss_Filter(ref DBComTables.TELTEVIA.TbHSPRCommunityBuss Item)
        {
            // This overload is chosen when the argument is a TbHSPRCommunityBuss, and its rows are
            // returned after Dispose.
            RuleDataAchieve.HSPR.RDAHSPRCommunityBuss Data = new RuleDataAchieve.HSPR.RDAHSPRCommunityBuss();
            Data.Item = Item;
            DbParamters DbParams = Data.SQLParamters(DbParamtersEnum.Filter);
            DataTable DT = DAccess.DataTable(DbParams);
            //---
            Dispose();
            return DT;
        }

        /// <summary>
        /// 分页筛选社区商圈信息
        /// </summary>
        /// <param name="pageCount"></param>
        /// <param name="Counts"></param>
        /// <param name="SQLEx"></param>
        /// <param name="PageSize"></param>
        /// <param name="PageNo"></param>
        /// <returns></returns>
        public DataTable HSPR_CommunityBuss_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // There are two sort columns, BussTypeName then BussIndex, with hasDesc 1, and
            // CommBussID is the key column; how the descending flag applies to a two-column list
            // is up to GetProcCutPages.
            DataTable DT = null;
            //分页表名
            string strTableName = "Tb_HSPR_CommunityBuss";
            //查询字段
            string strFields = "*";
            //排序字段
            string strSortField = "BussTypeName,BussIndex";
            //降序
            int hasDesc = 1;
            //过滤条件
            string strWhere = "";
            //分页查询的字段
            string p_vcSearchFields = "CommBussID";
            //1:只统计记录集行总数 0:分页查询
            int p_biCountFlag = 0;
            //---
            strWhere = " ";
            // SQLEx is appended after one space: e.g. "AND BussTypeName='X'" gives " AND
            // BussTypeName='X'".
            strWhere += SQLEx;
            //---
            DT = GetProcCutPages(out Counts, out pageCount, strTableName, strFields, PageSize, PageNo, strSortField, hasDesc, strWhere, p_vcSearchFields, p_biCountFlag);
            // Counts and pageCount come back from the helper, which receives PageSize before
            // PageNo.
            return DT;
        }
    }
}

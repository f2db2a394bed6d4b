/*
 * Pages, inserts, updates and deletes community social-scope records. The paged query reads
 * View_HSPR_CommSocialScope_Filter through GetProcCutPages. The write methods each build a new
 * RDAHSPRCommSocialScope, take its DbParamters for the chosen operation, run them with
 * DAccess.DataTable and then call Dispose.
 */
using System.Data;
using KernelDev.DataAccess;
using DBComTables;
using RuleDataAchieve;

namespace BusinessRule
{
    /// <summary>
    /// 社区合作模式
    /// </summary>
    public partial class VelneRo
    {
        /// <summary>
        /// 分页筛选社区合作模式
        /// </summary>
        /// <param name="pageCount"></param>
        /// <param name="Counts"></param>
        /// <param name="SQLEx"></param>
        /// <param name="PageSize"></param>
        /// <param name="PageNo"></param>
        /// <returns></returns>
        public DataTable HSPR_CommSocialScope_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // Rows are sorted by CircleID with hasDesc 1, while ScopeCode is the key column, so
            // the sort field and the key differ.
            DataTable DT = null;
            //分页表名
            string strTableName = "View_HSPR_CommSocialScope_Filter";
            //查询字段
            string strFields = "*";
            //排序字段
            string strSortField = "CircleID";
            //降序
            int hasDesc = 1;
            //过滤条件
            string strWhere = "";
            //分页查询的字段
            string p_vcSearchFields = "ScopeCode";
            //1:只统计记录集行总数 0:分页查询
            int p_biCountFlag = 0;
            //---
            strWhere = " ";
            // For example, SQLEx "AND CircleID='C1'" yields " AND CircleID='C1'"; the text is
            // passed on unchanged.
            strWhere += SQLEx;
            //---
            DT = GetProcCutPages(out Counts, out pageCount, strTableName, strFields, PageSize, PageNo, strSortField, hasDesc, strWhere, p_vcSearchFields, p_biCountFlag);
            return DT;
        }

        /// <summary>
        /// 新增社区合作模式
        /// </summary>
        /// <param name="Item"></param>
        public void HSPR_CommSocialScope_Insert(ref DBComTables.TELTEVIA.TbHSPRCommSocialScope Item)
        {
            // Update below differs only in passing DbParamtersEnum.Update; both use the caller's
            // whole item.
            RuleDataAchieve.HSPR.RDAHSPRCommSocialScope Data = new RuleDataAchieve.HSPR.RDAHSPRCommSocialScope();
            Data.Item = Item;
            DbParamters DbParams = Data.SQLParamters(DbParamtersEnum.Insert);
            DataTable DT = DAccess.DataTable(DbParams);
            //---
            Dispose();
        }

        /// <summary>
        /// 社区合作模式更新
        /// </summary>
        /// <param name="Item"></param>
        public void HSPR_CommSocialScope_Update(ref DBComTables.TELTEVIA.TbHSPRCommSocialScope Item)
        {
            RuleDataAchieve.HSPR.RDAHSPRCommSocialScope Data = new RuleDataAchieve.HSPR.RDAHSPRCommSocialScope();
            Data.Item = Item;
            DbParamters DbParams = Data.SQLParamters(DbParamtersEnum.Update);
            DataTable DT = DAccess.DataTable(DbParams);
            //---
            Dispose();
        }

        /// <summary>
        /// 删除社区合作模式
        /// </summary>
        /// <param name="ScopeCode"></param>
        public void HSPR_CommSocialScope_Delete(string ScopeCode)
        {
            RuleDataAchieve.HSPR.RDAHSPRCommSocialScope Data = new RuleDataAchieve.HSPR.RDAHSPRCommSocialScope();
            // Delete is keyed by ScopeCode alone, set on the data object's own item.
            Data.Item.ScopeCode = ScopeCode;
            DbParamters DbParams = Data.SQLParamters(DbParamtersEnum.Delete);
            DataTable DT = DAccess.DataTable(DbParams);
            //---
            Dispose();
        }
    }
}

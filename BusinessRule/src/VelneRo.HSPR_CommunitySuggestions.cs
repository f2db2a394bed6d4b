/*
 * Reads feedback and suggestion records in one of two ways. Filter uses the criteria in a
 * TbHSPRCommunitySuggestions, through RDAHSPRCommunitySuggestions and DAccess.DataTable. The paged
 * listing reads Tb_HSPR_CommunitySuggestions a page at a time through GetProcCutPages.
 */
using System.Data;
using KernelDev.DataAccess;
using DBComTables;
using RuleDataAchieve;

namespace BusinessRule
{
    /// <summary>
    /// 反馈与建议
    /// </summary>
    public partial class VelneRo
    {
        /// <summary>
        /// 反馈与建议筛选
        /// </summary>
        /// <param name="Item"></param>
        /// <returns></returns>
        public DataTable HSPR_CommunitySuggestions_Filter(ref DBComTables.TELTEVIA.TbHSPRCommunitySuggestions Item)
        {
            // Filter builds its parameters from the caller's item, runs them, calls Dispose and
            // returns the rows.
            RuleDataAchieve.HSPR.RDAHSPRCommunitySuggestions Data = new RuleDataAchieve.HSPR.RDAHSPRCommunitySuggestions();
            Data.Item = Item;
            DbParamters DbParams = Data.SQLParamters(DbParamtersEnum.Filter);
            DataTable DT = DAccess.DataTable(DbParams);
            //---
            Dispose();
            return DT;
        }

        /// <summary>
        /// 分页筛选反馈与建议
        /// </summary>
        /// <param name="pageCount"></param>
        /// <param name="Counts"></param>
        /// <param name="SQLEx"></param>
        /// <param name="PageSize"></param>
        /// <param name="PageNo"></param>
        /// <returns></returns>
        public DataTable HSPR_CommunitySuggestions_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // Rows are sorted by IssueDate with hasDesc 1 (marked descending), and SuggestionsID
            // is the key column.
            DataTable DT = null;
            //分页表名
            string strTableName = "Tb_HSPR_CommunitySuggestions";
            //查询字段
            string strFields = "*";
            //排序字段
            string strSortField = "IssueDate";
            //降序
            int hasDesc = 1;
            //过滤条件
            string strWhere = "";
            //分页查询的字段
            string p_vcSearchFields = "SuggestionsID";
            //1:只统计记录集行总数 0:分页查询
            int p_biCountFlag = 0;
            //---
            strWhere = " ";
            // For example, SQLEx "AND SuggestionsID='S1'" gives " AND SuggestionsID='S1'", and the
            // helper then gets PageSize before PageNo.
            strWhere += SQLEx;
            //---
            DT = GetProcCutPages(out Counts, out pageCount, strTableName, strFields, PageSize, PageNo, strSortField, hasDesc, strWhere, p_vcSearchFields, p_biCountFlag);
            return DT;
        }
    }
}

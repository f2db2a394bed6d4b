using System;
using System.Data;

namespace Libraries
{
    /// <summary>
    /// 分页取数：通过分页存储过程 Proc_System_TurnPage 取一页数据。
    /// 返回的 DataSet：表 0 为当前页的行，表 1 为一行 TotalSize（总行数）。
    /// </summary>
    public static class BaseGetData
    {
        /// <summary>
        /// 按条件分页查询视图
        /// </summary>
        /// <param name="ConnStr">连接</param>
        /// <param name="PageCount">总页数</param>
        /// <param name="Counts">总行数</param>
        /// <param name="StrCondition">条件（以 AND 开头）</param>
        /// <param name="PageIndex">页码</param>
        /// <param name="PageSize">每页行数</param>
        /// <param name="defOrder">排序字段</param>
        /// <param name="DefDesc">0 升序 1 降序</param>
        /// <param name="DefTableName">表或视图</param>
        /// <param name="DefIdKey">主键</param>
        public static DataSet GetList(string ConnStr, out int PageCount, out int Counts, string StrCondition, int PageIndex, int PageSize, string defOrder, int DefDesc, string DefTableName, string DefIdKey = "")
        {
            return GetList(ConnStr, out PageCount, out Counts, StrCondition, PageIndex, PageSize, defOrder, DefDesc, DefTableName, DefIdKey, "*");
        }

        /// <summary>
        /// 按条件分页查询视图的指定字段
        /// </summary>
        public static DataSet GetList(string ConnStr, out int PageCount, out int Counts, string StrCondition, int PageIndex, int PageSize, string defOrder, int DefDesc, string DefTableName, string DefIdKey, string FldName)
        {
            string strSQL = "SELECT " + FldName + " FROM " + DefTableName + " WHERE 1=1 " + StrCondition;
            return BusinessRule.ProcCutPages.Run(ConnStr, out PageCount, out Counts, FldName, PageIndex, PageSize, defOrder, DefDesc, strSQL, DefIdKey);
        }

        /// <summary>
        /// 按完整的查询语句分页
        /// </summary>
        /// <param name="ConnStr">连接</param>
        /// <param name="PageCount">总页数</param>
        /// <param name="Counts">总行数</param>
        /// <param name="PageIndex">页码</param>
        /// <param name="PageSize">每页行数</param>
        /// <param name="SortField">排序字段</param>
        /// <param name="Sort">0 升序 1 降序</param>
        /// <param name="StrSQL">完整的 SELECT 语句</param>
        /// <param name="SQLParaKey">主键</param>
        public static DataSet GetDefinitionList(string ConnStr, out int PageCount, out int Counts, int PageIndex, int PageSize, string SortField, int Sort, string StrSQL, string SQLParaKey)
        {
            return BusinessRule.ProcCutPages.Run(ConnStr, out PageCount, out Counts, "*", PageIndex, PageSize, SortField, Sort, StrSQL, SQLParaKey);
        }

        /// <summary>
        /// 按完整的查询语句分页（同 GetDefinitionList）
        /// </summary>
        public static DataSet GetDataList(string ConnStr, out int PageCount, out int Counts, int PageIndex, int PageSize, string SortField, int Sort, string StrSQL, string SQLParaKey)
        {
            return GetDefinitionList(ConnStr, out PageCount, out Counts, PageIndex, PageSize, SortField, Sort, StrSQL, SQLParaKey);
        }

        /// <summary>
        /// 按条件分页查询视图（排序字段可为多个，如 "PreDate,IID"）
        /// </summary>
        public static DataSet GetListPJ(string ConnStr, out int PageCount, out int Counts, string StrCondition, int PageIndex, int PageSize, string SortField, int Sort, string SQLView, string SQLParaKey)
        {
            return GetList(ConnStr, out PageCount, out Counts, StrCondition, PageIndex, PageSize, SortField, Sort, SQLView, SQLParaKey);
        }

        /// <summary>
        /// 内存表分页：取第 PageIndex 页（从 1 起）的行
        /// </summary>
        public static DataTable GetPagedTable(DataTable dt, int PageIndex, int PageSize)
        {
            if (PageIndex == 0 || dt == null) return dt;
            DataTable newdt = dt.Clone();
            int rowbegin = (PageIndex - 1) * PageSize;
            int rowend = Math.Min(PageIndex * PageSize, dt.Rows.Count);
            for (int i = rowbegin; i < rowend; i++)
            {
                newdt.ImportRow(dt.Rows[i]);
            }
            return newdt;
        }
    }
}

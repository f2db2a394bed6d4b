using System;
using System.Data;
using System.Data.SqlClient;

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
            return TurnPage(ConnStr, out PageCount, out Counts, FldName, PageIndex, PageSize, defOrder, DefDesc, strSQL, DefIdKey);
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
            return TurnPage(ConnStr, out PageCount, out Counts, "*", PageIndex, PageSize, SortField, Sort, StrSQL, SQLParaKey);
        }

        /// <summary>
        /// 按完整的查询语句分页（同 GetDefinitionList）
        /// </summary>
        public static DataSet GetDataList(string ConnStr, out int PageCount, out int Counts, int PageIndex, int PageSize, string SortField, int Sort, string StrSQL, string SQLParaKey)
        {
            return TurnPage(ConnStr, out PageCount, out Counts, "*", PageIndex, PageSize, SortField, Sort, StrSQL, SQLParaKey);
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

        private static DataSet TurnPage(string ConnStr, out int PageCount, out int Counts, string FldName, int PageIndex, int PageSize, string SortField, int Sort, string StrSQL, string SQLParaKey)
        {
            SqlParameter[] parameters =
            {
                new SqlParameter("@FldName", SqlDbType.VarChar, 255),
                new SqlParameter("@PageSize", SqlDbType.Int),
                new SqlParameter("@PageIndex", SqlDbType.Int),
                new SqlParameter("@FldSort", SqlDbType.VarChar, 1000),
                new SqlParameter("@Sort", SqlDbType.Int),
                new SqlParameter("@StrCondition", SqlDbType.VarChar, 8000),
                new SqlParameter("@Id", SqlDbType.VarChar, 50),
                new SqlParameter("@PageCount", SqlDbType.Int),
                new SqlParameter("@Counts", SqlDbType.Int)
            };
            parameters[0].Value = FldName;
            parameters[1].Value = PageSize;
            parameters[2].Value = PageIndex;
            parameters[3].Value = SortField;
            parameters[4].Value = Sort;
            parameters[5].Value = StrSQL;
            parameters[6].Value = SQLParaKey;
            parameters[7].Direction = ParameterDirection.Output;
            parameters[8].Direction = ParameterDirection.Output;

            DataSet ds = new DataSet("RetDataSet");
            using (SqlConnection conn = new SqlConnection(ConnStr))
            using (SqlCommand cmd = new SqlCommand("Proc_System_TurnPage", conn))
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandTimeout = 600;
                cmd.Parameters.AddRange(parameters);
                conn.Open();
                new SqlDataAdapter(cmd).Fill(ds);
            }
            PageCount = parameters[7].Value == DBNull.Value || parameters[7].Value == null ? 0 : Convert.ToInt32(parameters[7].Value);
            Counts = parameters[8].Value == DBNull.Value || parameters[8].Value == null ? 0 : Convert.ToInt32(parameters[8].Value);
            if (ds.Tables.Count == 0)
            {
                ds.Tables.Add(new DataTable());
            }
            if (ds.Tables.Count == 1)
            {
                // 过程只回了当前页时，补上总行数表
                DataTable total = new DataTable();
                total.Columns.Add("TotalSize", typeof(int));
                total.Rows.Add(Counts);
                ds.Tables.Add(total);
            }
            return ds;
        }
    }
}

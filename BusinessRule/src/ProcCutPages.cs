/*
 * Fetches one page of rows through the stored procedure Proc_System_TurnPage. The DataAccess
 * overload builds a full SELECT from table, fields and condition unless the condition already is
 * one. It then calls the connection-string overload, which binds nine parameters, fills a DataSet
 * and reads back the page and row counts. The inner overload always returns at least two tables;
 * the outer one returns only the first.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using KernelDev.DataAccess;

namespace BusinessRule
{
    /// <summary>
    /// 分页查询：通过分页存储过程 Proc_System_TurnPage 取一页数据及其页数、行数
    /// </summary>
    public static class ProcCutPages
    {
        /// <summary>
        /// 调用 Proc_System_TurnPage
        /// </summary>
        /// <param name="Counts">总行数</param>
        /// <param name="pageCount">总页数</param>
        /// <param name="TableName">表或视图</param>
        /// <param name="FldName">字段列表</param>
        /// <param name="PageSize">每页行数</param>
        /// <param name="PageNo">页码，从 1 起</param>
        /// <param name="FldSort">排序字段</param>
        /// <param name="Sort">排序方式</param>
        /// <param name="StrCondition">条件（不含 WHERE），或完整的 SELECT 语句</param>
        /// <param name="Id">主键</param>
        public static DataTable Run(DataAccess DAccess, out int Counts, out int pageCount, string TableName, string FldName,
            int PageSize, int PageNo, string FldSort, int Sort, string StrCondition, string Id)
        {
            string strSQL = StrCondition ?? "";
            // A condition that starts with SELECT (ignoring leading spaces and case) is used as it
            // is. Anything else follows WHERE 1=1, so it should begin with AND. For example, table
            // T, fields * and condition " and A=1" give SELECT * FROM T WHERE 1=1  and A=1.
            if (!strSQL.TrimStart().StartsWith("SELECT", StringComparison.OrdinalIgnoreCase))
            {
                strSQL = "SELECT " + FldName + " FROM " + TableName + " WHERE 1=1 " + strSQL;
            }
            // The inner overload takes PageCount before Counts and PageIndex before PageSize, so
            // the arguments are reordered here. TableName is not passed because it is already
            // inside strSQL.
            return Run(DAccess.ConnectionString, out pageCount, out Counts, FldName, PageNo, PageSize, FldSort, Sort, strSQL, Id).Tables[0];
        }

        /// <summary>
        /// 按完整的查询语句调用 Proc_System_TurnPage。
        /// 返回的 DataSet：表 0 为当前页的行，表 1 为一行 TotalSize（总行数）。
        /// </summary>
        /// <param name="ConnStr">连接</param>
        /// <param name="PageCount">总页数</param>
        /// <param name="Counts">总行数</param>
        /// <param name="FldName">字段列表</param>
        /// <param name="PageIndex">页码，从 1 起</param>
        /// <param name="PageSize">每页行数</param>
        /// <param name="SortField">排序字段</param>
        /// <param name="Sort">0 升序 1 降序</param>
        /// <param name="StrSQL">完整的 SELECT 语句</param>
        /// <param name="SQLParaKey">主键</param>
        public static DataSet Run(string ConnStr, out int PageCount, out int Counts, string FldName, int PageIndex, int PageSize, string SortField, int Sort, string StrSQL, string SQLParaKey)
        {
            // The indexes used below, including the two outputs at 7 and 8, depend on this order.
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
            // Output parameters, read back after the fill as the page count and the row count.
            parameters[7].Direction = ParameterDirection.Output;
            parameters[8].Direction = ParameterDirection.Output;

            DataSet ds = new DataSet("RetDataSet");
            using (SqlConnection conn = new SqlConnection(ConnStr))
            using (SqlCommand cmd = new SqlCommand("Proc_System_TurnPage", conn))
            {
                cmd.CommandType = CommandType.StoredProcedure;
                // 600 seconds, ten minutes, instead of SqlCommand's default of 30.
                cmd.CommandTimeout = 600;
                cmd.Parameters.AddRange(parameters);
                conn.Open();
                // Fill runs the procedure and reads all its result sets, after which the output
                // values are available.
                new SqlDataAdapter(cmd).Fill(ds);
            }
            // A null or DBNull output becomes 0.
            PageCount = parameters[7].Value == DBNull.Value || parameters[7].Value == null ? 0 : Convert.ToInt32(parameters[7].Value);
            Counts = parameters[8].Value == DBNull.Value || parameters[8].Value == null ? 0 : Convert.ToInt32(parameters[8].Value);
            // An empty result still gets a table 0, so the outer overload's Tables[0] does not
            // fail.
            if (ds.Tables.Count == 0)
            {
                ds.Tables.Add(new DataTable());
            }
            if (ds.Tables.Count == 1)
            {
                // 过程只回了当前页时，补上总行数表
                DataTable total = new DataTable();
                total.Columns.Add("TotalSize", typeof(int));
                // The single row holds the output row count; for example, 57 when the condition
                // matched 57 rows.
                total.Rows.Add(Counts);
                ds.Tables.Add(total);
            }
            return ds;
        }
    }
}

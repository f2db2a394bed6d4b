/*
 * Builds and runs SQL against one SQL Server table: a query that lists a table's columns with
 * chosen ones first, and an update that writes selected columns of every DataTable row, matched on
 * key columns, inside one transaction.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace Libraries
{
    /// <summary>
    /// 单表批量操作（SQL Server）
    /// </summary>
    public static class BatchOperateSqlServer
    {
        /// <summary>
        /// 取表的列（列名在 Name 列）：先给定的列（按给定顺序），其后其余各列
        /// </summary>
        public static string GetColumnSortSql(string tableName, string[] sortColumns)
        {
            string order = "";
            for (int i = 0; i < sortColumns.Length; i++)
            {
                // Each given column becomes a CASE branch from its name to its position, with
                // single quotes doubled to fit the literal, so {"B","A"} gives WHEN 'B' THEN 0
                // WHEN 'A' THEN 1.
                order += " WHEN '" + sortColumns[i].Replace("'", "''") + "' THEN " + i;
            }
            // Unlisted columns get the ELSE rank, which is the array length, so they come after
            // all given ones and keep column_id order among themselves.
            return "SELECT name AS Name FROM sys.columns WHERE object_id = OBJECT_ID('" + tableName.Replace("'", "''") + "') ORDER BY CASE name" + order + " ELSE " + sortColumns.Length + " END, column_id";
        }

        /// <summary>
        /// 按键列逐行更新表中给定的列
        /// </summary>
        public static int UpdateSingleTable(string connStr, DataTable data, DataTable columns, string tableName, string[] updateColumns, string[] keyColumns)
        {
            string sql = "UPDATE [" + tableName + "] SET " + string.Join(",", updateColumns.Select(c => "[" + c + "]=@" + c))
                + " WHERE " + string.Join(" AND ", keyColumns.Select(c => "[" + c + "]=@" + c));
            int n = 0;
            using (SqlConnection conn = new SqlConnection(connStr))
            {
                conn.Open();
                // Commit runs only after every row has been updated; if one update throws, the
                // transaction is disposed uncommitted and the earlier updates are rolled back.
                using (SqlTransaction tran = conn.BeginTransaction())
                {
                    foreach (DataRow row in data.Rows)
                    {
                        using (SqlCommand cmd = new SqlCommand(sql, conn, tran))
                        {
                            foreach (string c in updateColumns.Concat(keyColumns))
                            {
                                cmd.Parameters.AddWithValue("@" + c, row[c]);
                            }
                            n += cmd.ExecuteNonQuery();
                        }
                    }
                    tran.Commit();
                }
            }
            return n;
        }
    }
}

/*
 * Runs SQL text and stored procedures against the connection string an instance holds. Each call
 * opens its own SqlConnection and command inside using blocks, so nothing stays open between
 * calls. Text commands are set up by PrepareCommand and procedures by BuildProcCommand, and both
 * turn null input values into DBNull. After a run the parameters are cleared from the command, and
 * QueryPage and RunProcedureOutput build on Query and RunProcedure.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace ELBELIA.DBUtility
{
    /// <summary>
    /// 数据访问：在给定连接串上执行SQL语句与存储过程。
    /// </summary>
    public class DbHelperSQLP
    {
        /// <summary>
        /// Null after the parameterless constructor; it has to be set before any call, since every
        /// method opens a connection with it.
        /// </summary>
        public string connectionString;

        public DbHelperSQLP()
        {
        }

        public DbHelperSQLP(string ConnectionString)
        {
            connectionString = ConnectionString;
        }

        /// <summary>执行SQL语句，返回影响的记录数</summary>
        public int ExecuteSql(string SQLString, params SqlParameter[] cmdParms)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            using (SqlCommand cmd = new SqlCommand())
            {
                PrepareCommand(cmd, connection, null, SQLString, cmdParms);
                // The finally also runs on failure; clearing detaches the caller's SqlParameter
                // objects, which can belong to only one command's collection at a time, so they
                // can be reused.
                try { return cmd.ExecuteNonQuery(); }
                finally { cmd.Parameters.Clear(); }
            }
        }

        /// <summary>在一个事务中执行多条SQL语句，返回影响的记录数之和；出错时回滚并抛出</summary>
        public int ExecutrSqlTran(ArrayList SQLStringList)
        {
            // Each element is turned to text with Convert.ToString, so a null element becomes an
            // empty string, which ExecuteSqlTran skips.
            List<string> list = new List<string>();
            foreach (object o in SQLStringList) list.Add(Convert.ToString(o));
            return ExecuteSqlTran(list);
        }

        public int ExecuteSqlTran(List<string> SQLStringList)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();
                using (SqlTransaction tx = connection.BeginTransaction())
                using (SqlCommand cmd = new SqlCommand())
                {
                    cmd.Connection = connection;
                    cmd.Transaction = tx;
                    try
                    {
                        int count = 0;
                        foreach (string sql in SQLStringList)
                        {
                            // Null or blank entries run nothing and add nothing to the count.
                            if (string.IsNullOrWhiteSpace(sql)) continue;
                            cmd.CommandText = sql;
                            // Example: statements changing 2, 0 and 5 rows answer 7.
                            count += cmd.ExecuteNonQuery();
                        }
                        // Commit comes only after all statements ran; any exception before it goes
                        // to the catch.
                        tx.Commit();
                        return count;
                    }
                    catch
                    {
                        // Rollback undoes every statement already run, then the original exception
                        // goes on to the caller.
                        tx.Rollback();
                        throw;
                    }
                }
            }
        }

        /// <summary>执行查询，返回第一行第一列；无结果或为DBNull时返回null</summary>
        public object GetSingle(string SQLString, params SqlParameter[] cmdParms)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            using (SqlCommand cmd = new SqlCommand())
            {
                PrepareCommand(cmd, connection, null, SQLString, cmdParms);
                try
                {
                    object obj = cmd.ExecuteScalar();
                    // ExecuteScalar gives null when no row comes back and DBNull for a NULL value;
                    // both reach the caller as null.
                    return obj == null || obj is DBNull ? null : obj;
                }
                finally { cmd.Parameters.Clear(); }
            }
        }

        /// <summary>执行查询，返回DataSet(表名 ds)</summary>
        public DataSet Query(string SQLString, params SqlParameter[] cmdParms)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            using (SqlCommand cmd = new SqlCommand())
            {
                PrepareCommand(cmd, connection, null, SQLString, cmdParms);
                using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                {
                    DataSet ds = new DataSet();
                    // Each result set becomes a table, the first named "ds" and later ones "ds1",
                    // "ds2", which is how QueryPage's count arrives as table 1.
                    try { da.Fill(ds, "ds"); }
                    finally { cmd.Parameters.Clear(); }
                    return ds;
                }
            }
        }

        /// <summary>
        /// 表或视图的一页：Where 为附加条件(以 AND 开头，值由 cmdParms 传入)，按 Order 排序；
        /// 表 0 为第 PageIndex 页(从 1 起)的行(多一列 RowNum)，表 1 为一行 TotalSize(总行数)
        /// </summary>
        public DataSet QueryPage(string View, string Where, string Order, int PageIndex, int PageSize, params SqlParameter[] cmdParms)
        {
            // The caller's parameters for Where go into a new list so the paging bounds can be
            // added beside them.
            List<SqlParameter> parms = new List<SqlParameter>(cmdParms);
            // Example: PageIndex 3 and PageSize 20 give RowBegin 40 and RowEnd 60, so rows
            // numbered 41 to 60 come back.
            parms.Add(new SqlParameter("@RowBegin", (PageIndex - 1) * PageSize));
            parms.Add(new SqlParameter("@RowEnd", PageIndex * PageSize));
            // Where follows "1=1" directly, so it must be empty or begin with a space and AND; the
            // count query uses the same filter without paging.
            string sql = "SELECT * FROM (SELECT *, ROW_NUMBER() OVER (ORDER BY " + Order + ") AS RowNum FROM " + View + " WHERE 1=1" + Where + ") T"
                + " WHERE RowNum > @RowBegin AND RowNum <= @RowEnd ORDER BY RowNum;"
                + " SELECT COUNT(1) AS TotalSize FROM " + View + " WHERE 1=1" + Where;
            // Both statements run in one batch: table 0 holds the page with its extra RowNum
            // column, and table 1 holds the TotalSize row.
            return Query(sql, parms.ToArray());
        }

        /// <summary>执行存储过程，结果集放入DataSet的表tableName</summary>
        public DataSet RunProcedure(string storedProcName, IDataParameter[] parameters, string tableName)
        {
            // The connection is not opened here; SqlDataAdapter.Fill opens it and closes it again
            // when it found it closed.
            using (SqlConnection connection = new SqlConnection(connectionString))
            using (SqlCommand cmd = BuildProcCommand(connection, storedProcName, parameters))
            using (SqlDataAdapter da = new SqlDataAdapter(cmd))
            {
                DataSet ds = new DataSet();
                try { da.Fill(ds, tableName); }
                finally { cmd.Parameters.Clear(); }
                return ds;
            }
        }

        /// <summary>在给定连接串上执行存储过程，结果集放入DataSet的表tableName</summary>
        public static DataSet RunProcedure(string connectionString, string storedProcName, IDataParameter[] parameters, string tableName)
        {
            return new DbHelperSQLP(connectionString).RunProcedure(storedProcName, parameters, tableName);
        }

        /// <summary>执行存储过程(设备巡检库等返回数据集的过程)，同RunProcedure</summary>
        public DataSet RunProcedureEQ(string storedProcName, IDataParameter[] parameters, string tableName)
        {
            return RunProcedure(storedProcName, parameters, tableName);
        }

        /// <summary>执行存储过程，返回影响的记录数</summary>
        public int RunProcedure(string storedProcName, IDataParameter[] parameters)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            using (SqlCommand cmd = BuildProcCommand(connection, storedProcName, parameters))
            {
                connection.Open();
                try { return cmd.ExecuteNonQuery(); }
                finally { cmd.Parameters.Clear(); }
            }
        }

        /// <summary>执行存储过程，rowsAffected为影响的记录数，返回过程的返回值(RETURN)</summary>
        public int RunProcedure(string storedProcName, IDataParameter[] parameters, out int rowsAffected)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            using (SqlCommand cmd = BuildProcCommand(connection, storedProcName, parameters))
            {
                // The ReturnValue parameter receives the procedure's RETURN value and is added
                // after the caller's parameters.
                SqlParameter ret = new SqlParameter("@ReturnValue", SqlDbType.Int);
                ret.Direction = ParameterDirection.ReturnValue;
                cmd.Parameters.Add(ret);
                connection.Open();
                try
                {
                    rowsAffected = cmd.ExecuteNonQuery();
                    // A procedure without RETURN gives 0 from SQL Server, and null or DBNull also
                    // map to 0 here.
                    return ret.Value == null || ret.Value is DBNull ? 0 : Convert.ToInt32(ret.Value);
                }
                finally { cmd.Parameters.Clear(); }
            }
        }

        /// <summary>执行存储过程，返回第一个输出参数的值(文本)；没有时为空串</summary>
        public string RunProcedureOutput(string storedProcName, IDataParameter[] parameters)
        {
            // The caller's parameter objects keep their output values after the command's
            // collection is cleared, so they are read from the array afterwards.
            RunProcedure(storedProcName, parameters);
            // Only the first Output or InputOutput parameter in array order counts; ReturnValue
            // parameters are not looked at.
            foreach (IDataParameter p in parameters)
            {
                if (p.Direction == ParameterDirection.Output || p.Direction == ParameterDirection.InputOutput)
                    return p.Value == null || p.Value is DBNull ? "" : p.Value.ToString();
            }
            return "";
        }

        /// <summary>
        /// Builds a stored-procedure command on the given connection without opening it; a null
        /// array adds no parameters, and null entries are passed over.
        /// </summary>
        private static SqlCommand BuildProcCommand(SqlConnection connection, string storedProcName, IDataParameter[] parameters)
        {
            SqlCommand cmd = new SqlCommand(storedProcName, connection);
            cmd.CommandType = CommandType.StoredProcedure;
            if (parameters != null)
            {
                foreach (IDataParameter p in parameters)
                {
                    if (p == null) continue;
                    // Sets DBNull.Value on the caller's own object, so the server receives NULL
                    // rather than treating the parameter as not supplied; output-only parameters
                    // are left alone.
                    if ((p.Direction == ParameterDirection.InputOutput || p.Direction == ParameterDirection.Input) && p.Value == null)
                        p.Value = DBNull.Value;
                    cmd.Parameters.Add(p);
                }
            }
            return cmd;
        }

        /// <summary>
        /// Shared setup for text commands: opens the connection if needed, sets text and type, and
        /// adds the parameters with the same null handling as BuildProcCommand.
        /// </summary>
        internal static void PrepareCommand(SqlCommand cmd, SqlConnection conn, SqlTransaction trans, string cmdText, SqlParameter[] cmdParms)
        {
            if (conn.State != ConnectionState.Open) conn.Open();
            cmd.Connection = conn;
            cmd.CommandText = cmdText;
            // The callers in this class pass null, so their commands run outside any transaction.
            if (trans != null) cmd.Transaction = trans;
            cmd.CommandType = CommandType.Text;
            if (cmdParms != null)
            {
                foreach (SqlParameter p in cmdParms)
                {
                    if (p == null) continue;
                    if ((p.Direction == ParameterDirection.InputOutput || p.Direction == ParameterDirection.Input) && p.Value == null)
                        p.Value = DBNull.Value;
                    cmd.Parameters.Add(p);
                }
            }
        }
    }
}

/*
 * Static wrappers that run a query or a stored procedure on the connection held in
 * ConnectionString, creating a new DbHelperSQLP for each call.
 */
using System.Data;
using ELBELIA.DBUtility;

namespace BusinessRule
{
    /// <summary>
    /// 数据库操作：先设 ConnectionString，再查询或执行存储过程（由 DbHelperSQLP 在该连接上执行）
    /// </summary>
    public static class DbHelperSQL
    {
        /// <summary>
        /// Shared process-wide; it starts empty and must be set before the first Query or
        /// RunProcedure.
        /// </summary>
        public static string ConnectionString = "";

        /// <summary>
        /// 执行查询语句，返回DataSet
        /// </summary>
        public static DataSet Query(string SQLString)
        {
            return new DbHelperSQLP(ConnectionString).Query(SQLString);
        }

        /// <summary>
        /// 执行存储过程，返回DataSet
        /// </summary>
        public static DataSet RunProcedure(string storedProcName, IDataParameter[] parameters, string tableName)
        {
            return new DbHelperSQLP(ConnectionString).RunProcedure(storedProcName, parameters, tableName);
        }
    }
}

using System.Data;
using System.Data.SqlClient;

namespace BusinessRule
{
    /// <summary>
    /// 数据库操作：先设 ConnectionString，再查询或执行存储过程
    /// </summary>
    public static class DbHelperSQL
    {
        public static string ConnectionString = "";

        /// <summary>
        /// 执行查询语句，返回DataSet
        /// </summary>
        public static DataSet Query(string SQLString)
        {
            using (SqlConnection connection = new SqlConnection(ConnectionString))
            {
                DataSet ds = new DataSet();
                SqlDataAdapter command = new SqlDataAdapter(SQLString, connection);
                command.Fill(ds, "ds");
                return ds;
            }
        }

        /// <summary>
        /// 执行存储过程，返回DataSet
        /// </summary>
        public static DataSet RunProcedure(string storedProcName, IDataParameter[] parameters, string tableName)
        {
            using (SqlConnection connection = new SqlConnection(ConnectionString))
            {
                DataSet dataSet = new DataSet();
                SqlDataAdapter sqlDA = new SqlDataAdapter();
                sqlDA.SelectCommand = new SqlCommand(storedProcName, connection);
                sqlDA.SelectCommand.CommandType = CommandType.StoredProcedure;
                foreach (IDataParameter parameter in parameters)
                {
                    sqlDA.SelectCommand.Parameters.Add(parameter);
                }
                sqlDA.Fill(dataSet, tableName);
                sqlDA.SelectCommand.Parameters.Clear();
                return dataSet;
            }
        }
    }
}

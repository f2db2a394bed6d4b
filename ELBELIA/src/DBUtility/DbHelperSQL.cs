/*
 * Gives static access to DbHelperSQLP on one shared connection string: each call builds a fresh
 * DbHelperSQLP from ConnectionString and passes its arguments through unchanged.
 */
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;

namespace ELBELIA.DBUtility
{
    /// <summary>
    /// 数据访问(静态)：在ConnectionString上执行；ConnectionString默认读配置 appSettings SQLContionString，调用方可改设。
    /// </summary>
    public static class DbHelperSQL
    {
        /// <summary>
        /// Read from appSettings when the type is first used, and null if the key is absent;
        /// assigning it redirects every later call, since Helper reads it anew each time.
        /// </summary>
        public static string ConnectionString = ConfigurationManager.AppSettings["SQLContionString"];

        private static DbHelperSQLP Helper
        {
            // A new instance per call, so calls share nothing but the string itself.
            get { return new DbHelperSQLP(ConnectionString); }
        }

        public static int ExecuteSql(string SQLString, params SqlParameter[] cmdParms)
        {
            return Helper.ExecuteSql(SQLString, cmdParms);
        }

        /// <summary>
        /// Runs the statements in one transaction; no parameters can be passed on this path.
        /// </summary>
        public static int ExecuteSqlTran(List<string> SQLStringList)
        {
            return Helper.ExecuteSqlTran(SQLStringList);
        }

        public static object GetSingle(string SQLString, params SqlParameter[] cmdParms)
        {
            return Helper.GetSingle(SQLString, cmdParms);
        }

        public static DataSet Query(string SQLString, params SqlParameter[] cmdParms)
        {
            return Helper.Query(SQLString, cmdParms);
        }

        public static DataSet RunProcedure(string storedProcName, IDataParameter[] parameters, string tableName)
        {
            return Helper.RunProcedure(storedProcName, parameters, tableName);
        }

        public static int RunProcedure(string storedProcName, IDataParameter[] parameters)
        {
            return Helper.RunProcedure(storedProcName, parameters);
        }

        public static int RunProcedure(string storedProcName, IDataParameter[] parameters, out int rowsAffected)
        {
            return Helper.RunProcedure(storedProcName, parameters, out rowsAffected);
        }
    }
}

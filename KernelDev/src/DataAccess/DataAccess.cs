/*
 * Runs a stored procedure or SQL text described by a DbParamters set, with a new SqlConnection for
 * each execution. PrepareCall copies the chosen parameters into a new command held in mCommand.
 * The Register methods then add or replace parameters on that command, so they belong between
 * PrepareCall and execution. After DataTable() or ExecuteNonQuery(), the Get methods read output
 * values from the same command until the next PrepareCall replaces it.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace KernelDev.DataAccess
{
    /// <summary>
    /// 数据访问：按参数集执行存储过程(或SQL文本)。PrepareCall准备命令，RegisterOutParameter/RegisterInOutParameter
    /// 登记输出参数，DataTable()/ExecuteNonQuery()执行，之后GetInt64/GetInt32/GetString/GetDecimal读回输出参数。
    /// </summary>
    public class DataAccess : IDisposable
    {
        private readonly string mConnStr;
        private SqlCommand mCommand;

        public DataAccess(string connStr)
        {
            mConnStr = connStr;
        }

        public string ConnectionString
        {
            get { return mConnStr; }
        }

        public void PrepareCall(DbParamters paramters)
        {
            // Each parameter is copied because a SqlParameter may sit in only one command's
            // collection; copying keeps the set reusable for later calls.
            SqlCommand cmd = new SqlCommand(paramters.CommandText);
            cmd.CommandType = paramters.CommandType;
            foreach (SqlParameter p in paramters.GetSendParameters())
                cmd.Parameters.Add(Copy(p));
            mCommand = cmd;
        }

        public void RegisterOutParameter(string name, SqlDbType type)
        {
            RegisterOutParameter(name, type, 0);
        }

        public void RegisterOutParameter(string name, SqlDbType type, int size)
        {
            // An input of the same name sent by PrepareCall is dropped first, so the name becomes
            // a pure output with the new type.
            SqlParameter p = Replace(name, type, size);
            p.Direction = ParameterDirection.Output;
        }

        public void RegisterInOutParameter(string name, object value, SqlDbType type)
        {
            RegisterInOutParameter(name, value, type, 0);
        }

        public void RegisterInOutParameter(string name, object value, SqlDbType type, int size)
        {
            SqlParameter p = Replace(name, type, size);
            p.Direction = ParameterDirection.InputOutput;
            // The value is sent as well, through ToDbValue, so null goes as DBNull.
            p.Value = DbParamters.ToDbValue(value, type);
        }

        public DataTable DataTable(DbParamters paramters)
        {
            PrepareCall(paramters);
            return DataTable();
        }

        public DataTable DataTable()
        {
            DataTable dt = new DataTable();
            using (SqlConnection cn = new SqlConnection(mConnStr))
            {
                // Fill opens and closes the connection itself; the command is detached afterwards
                // so it does not keep the disposed connection.
                mCommand.Connection = cn;
                using (SqlDataAdapter da = new SqlDataAdapter(mCommand))
                    da.Fill(dt);
                mCommand.Connection = null;
            }
            return dt;
        }

        public int Excute(DbParamters paramters)
        {
            PrepareCall(paramters);
            return ExecuteNonQuery();
        }

        public int ExecuteNonQuery()
        {
            using (SqlConnection cn = new SqlConnection(mConnStr))
            {
                // ExecuteNonQuery needs an open connection, unlike Fill; its count is -1 when the
                // procedure sets NOCOUNT ON.
                cn.Open();
                mCommand.Connection = cn;
                int n = mCommand.ExecuteNonQuery();
                mCommand.Connection = null;
                return n;
            }
        }

        public long GetInt64(string name)
        {
            object v = OutValue(name);
            // NULL or DBNull outputs read as 0, and as "" in GetString; an unregistered name
            // throws from OutValue.
            return v == null ? 0 : Convert.ToInt64(v);
        }

        public int GetInt32(string name)
        {
            object v = OutValue(name);
            return v == null ? 0 : Convert.ToInt32(v);
        }

        public decimal GetDecimal(string name)
        {
            object v = OutValue(name);
            return v == null ? 0 : Convert.ToDecimal(v);
        }

        public string GetString(string name)
        {
            object v = OutValue(name);
            return v == null ? "" : Convert.ToString(v);
        }

        public void Dispose()
        {
            if (mCommand != null) mCommand.Dispose();
            mCommand = null;
        }

        private object OutValue(string name)
        {
            string n = DbParamters.FullName(name);
            // Names get the '@' prefix first, so "Id" and "@Id" read the same parameter. A read
            // before PrepareCall or after Dispose throws the same ArgumentException.
            if (mCommand == null || !mCommand.Parameters.Contains(n))
                throw new ArgumentException("没有登记的参数: " + n);
            object v = mCommand.Parameters[n].Value;
            return v == null || v is DBNull ? null : v;
        }

        private SqlParameter Replace(string name, SqlDbType type, int size)
        {
            string n = DbParamters.FullName(name);
            if (mCommand.Parameters.Contains(n)) mCommand.Parameters.RemoveAt(n);
            // Text and binary outputs need a size, so a missing one becomes 4000: NVarChar with
            // size 0 gives NVarChar(4000), while Int with size 0 stays unsized.
            if (size <= 0 && IsText(type)) size = 4000;
            SqlParameter p = size > 0 ? new SqlParameter(n, type, size) : new SqlParameter(n, type);
            mCommand.Parameters.Add(p);
            return p;
        }

        private static bool IsText(SqlDbType type)
        {
            return type == SqlDbType.NVarChar || type == SqlDbType.VarChar || type == SqlDbType.NChar
                || type == SqlDbType.Char || type == SqlDbType.VarBinary || type == SqlDbType.Binary;
        }

        private static SqlParameter Copy(SqlParameter p)
        {
            SqlParameter c = new SqlParameter(p.ParameterName, p.SqlDbType);
            if (p.Size > 0) c.Size = p.Size;
            c.Direction = p.Direction;
            c.Value = p.Value;
            return c;
        }
    }
}

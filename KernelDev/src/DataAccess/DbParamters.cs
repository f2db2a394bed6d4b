/*
 * Collects named SqlParameters, together with the command text and type, for DataAccess. Names get
 * an '@' prefix, and the first parameter added under a name wins, compared without case. When
 * ProcParamters is set, it picks which collected parameters are sent and in what order, so one set
 * can hold more values than a procedure takes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace KernelDev.DataAccess
{
    /// <summary>
    /// 参数集：存储过程(或SQL文本)名称、类型、参数值；ProcParamters("@A,@B")指明调用时送出哪些已添加的参数。
    /// </summary>
    [Serializable]
    public class DbParamters
    {
        /// <summary>
        /// With ProcParamters null, parameters are sent in this insertion order.
        /// </summary>
        private readonly List<SqlParameter> mParams = new List<SqlParameter>();

        public string CommandText { get; set; }

        public CommandType CommandType { get; set; } = CommandType.StoredProcedure;

        public string ProcParamters { get; set; }

        /// <summary>参数类型按值推断</summary>
        public void Add(string name, object value)
        {
            Put(new SqlParameter(FullName(name), value ?? DBNull.Value));
        }

        /// <summary>字符串参数，size为长度</summary>
        public void Add(string name, object value, int size)
        {
            // Always NVarChar with the given size, and ToDbValue is not applied, so an empty
            // string stays empty.
            SqlParameter p = new SqlParameter(FullName(name), SqlDbType.NVarChar, size);
            p.Value = value ?? DBNull.Value;
            Put(p);
        }

        public void Add(string name, object value, SqlDbType type)
        {
            SqlParameter p = new SqlParameter(FullName(name), type);
            p.Value = ToDbValue(value, type);
            Put(p);
        }

        public void Add(string name, object value, SqlDbType type, int size)
        {
            SqlParameter p = new SqlParameter(FullName(name), type, size);
            p.Value = ToDbValue(value, type);
            Put(p);
        }

        /// <summary>清空已添加的参数</summary>
        public void Clear()
        {
            mParams.Clear();
        }

        /// <summary>ProcParamters所列的参数(按其顺序)；ProcParamters为null时为全部已添加的参数</summary>
        public List<SqlParameter> GetSendParameters()
        {
            List<SqlParameter> list = new List<SqlParameter>();
            if (ProcParamters == null)
            {
                list.AddRange(mParams);
                return list;
            }
            // Unknown names are skipped and repeats are sent once: "@B,,A,@b" with A and B added
            // sends B then A, since "@b" finds B again.
            foreach (string n in ProcParamters.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                SqlParameter p = Find(n);
                if (p != null && !list.Contains(p)) list.Add(p);
            }
            return list;
        }

        public SqlParameter Find(string name)
        {
            string n = FullName(name);
            return mParams.Find(x => string.Equals(x.ParameterName, n, StringComparison.OrdinalIgnoreCase));
        }

        // 同名参数以先添加者为准(分支中先设的值优先于随后的公共参数)
        private void Put(SqlParameter p)
        {
            if (Find(p.ParameterName) == null) mParams.Add(p);
        }

        internal static string FullName(string name)
        {
            name = (name ?? "").Trim();
            // " Id " becomes "@Id", "@Id" is kept, and null gives "@".
            return name.StartsWith("@") ? name : "@" + name;
        }

        internal static object ToDbValue(object value, SqlDbType type)
        {
            if (value == null) return DBNull.Value;
            // For non-text types an empty string becomes DBNull, so a blank field sent as Int or
            // DateTime goes as NULL rather than failing conversion; text types keep the empty
            // string.
            if (value is string s && s.Length == 0)
            {
                switch (type)
                {
                    case SqlDbType.Char: case SqlDbType.NChar: case SqlDbType.VarChar: case SqlDbType.NVarChar:
                    case SqlDbType.Text: case SqlDbType.NText: case SqlDbType.Xml:
                        return s;
                    default:
                        return DBNull.Value;
                }
            }
            // uniqueidentifier 参数的值以文本给出时转为 Guid
            if (type == SqlDbType.UniqueIdentifier && value is string g) return new Guid(g);
            // Other values pass through for SqlParameter to convert at execution.
            return value;
        }
    }
}

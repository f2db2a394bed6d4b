/*
 * Small helpers for handler classes that build SQL text, check function permissions against
 * Tb_Sys_FunctionPope through the session's LoginSQLConnStr, and shape empty paged results; they
 * share no state and can be called in any order.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace Libraries
{
    /// <summary>
    /// 处理类共用函数：查询条件拼接、功能权限、空表格
    /// </summary>
    public static class BaseFun
    {
        /// <summary>
        /// 由请求行拼查询条件。Conditions 每行 { 字段, 类型 }：
        /// string/like 模糊；string=/=/stringNotNull 等于；stringIn 逗号分隔的 IN；int/Int/num= 数值等于；
        /// mindate/maxdate/datetime&gt;=/datetime&lt;=/mindateYMD/maxdateYMD 日期区间，minint/maxint 数值区间
        /// （区间字段名去掉 Start/End 即为列名，如 StartSendTime、EndSendTime -&gt; SendTime）。
        /// 行中没有该字段或值为空时跳过。
        /// </summary>
        public static string ConvertSearchSql(DataRow Row, string[,] Conditions)
        {
            return Common.SystemBase.UtilsSqlHelper.GetSearchSql(Row, Conditions);
        }

        /// <summary>
        /// 统计语句转为 Proc_Job_Begin 的 @ExecuteSQL 内容：单引号换成占位符 *9*，作业执行前再换回；
        /// 语句本身含 *9* 时无法原样换回，抛出 ArgumentException
        /// </summary>
        public static string ToJobSql(string Sql)
        {
            // This is a round-trip check. A string with quotes but no *9* maps back to itself.
            // "a*9*b" stays "a*9*b" after the first Replace but becomes "a'b" after the second, so
            // it is rejected.
            if (Sql.Replace("'", "*9*").Replace("*9*", "'") != Sql)
            {
                throw new ArgumentException("统计参数包含无法传递的字符");
            }
            return Sql.Replace("'", "*9*");
        }

        /// <summary>
        /// 角色（逗号分隔，可带引号）是否有某功能的操作权：返回 "true"/"false"
        /// </summary>
        public static string CheckIsCanOperate(string Roles, string FunCode)
        {
            // Quotes are dropped, so a list such as 'R1','R2' becomes R1,R2 before matching.
            string roles = (Roles ?? "").Replace("'", "");
            // Wrapping both sides in commas matches whole role codes only: ",R1," is found in
            // ",R1,R2," but not in ",R10,".
            using (SqlConnection conn = new SqlConnection(new BasePage().LoginSQLConnStr))
            using (SqlCommand cmd = new SqlCommand("SELECT COUNT(1) FROM Tb_Sys_FunctionPope WHERE FunCode=@FunCode AND CHARINDEX(','+RoleCode+',', ','+@Roles+',')>0", conn))
            {
                cmd.Parameters.AddWithValue("@FunCode", FunCode ?? "");
                cmd.Parameters.AddWithValue("@Roles", roles);
                conn.Open();
                object o = cmd.ExecuteScalar();
                return o != null && o != DBNull.Value && Convert.ToInt32(o) > 0 ? "true" : "false";
            }
        }

        /// <summary>
        /// 没有数据时的表格：表 0 为模型各属性的空列，表 1 为 TotalSize=0
        /// </summary>
        public static void GetEasyUiDs<T>(T Model, ref DataSet Ds)
        {
            // The two tables are appended, so they sit at index 0 and 1 only when Ds starts null
            // or empty.
            if (Ds == null) Ds = new DataSet();
            DataTable dt = new DataTable();
            foreach (var p in typeof(T).GetProperties())
            {
                // Columns take the property names with the default string type, whatever the
                // property types are.
                dt.Columns.Add(p.Name);
            }
            DataTable total = new DataTable();
            total.Columns.Add("TotalSize", typeof(int));
            total.Rows.Add(0);
            Ds.Tables.Add(dt);
            Ds.Tables.Add(total);
        }
    }
}

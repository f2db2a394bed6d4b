/*
 * Sends a request to the handler class in the Libraries assembly named by ClassName. A PubInfo
 * subclass gets Operate with OpType and the whole table; any other class gets its public method
 * named OpType, called with the first row.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace Libraries
{
    public class PubContext
    {
        public static string Operate(string ClassName, string OpType, System.Data.DataTable Attribute)
        {
            // An unknown class name makes CreateInstance return null, and the fallback path then
            // throws at handler.GetType().
            object handler = System.Reflection.Assembly.Load("Libraries").CreateInstance("Libraries" + "." + ClassName);
            PubInfo pub = handler as PubInfo;
            // 非 PubInfo 的处理类（BaseClass）：操作即其以请求那一行为参数的公共方法
            if (pub == null) return Convert.ToString(handler.GetType().GetMethod(OpType, new[] { typeof(DataRow) }).Invoke(handler, new object[] { Attribute.Rows[0] }));
            string str = pub.Operate(OpType, Attribute);
            return str;
        }
    }
}

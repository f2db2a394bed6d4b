using System;
using System.Data;
using System.Data.SqlClient;

namespace Libraries
{
    public class PubContext
    {
        public static string Operate(string ClassName, string OpType, System.Data.DataTable Attribute)
        {
            PubInfo pub = (PubInfo)System.Reflection.Assembly.Load("Libraries").CreateInstance("Libraries" + "." + ClassName);
            string str = pub.Operate(OpType, Attribute);
            return str;
        }
    }
}

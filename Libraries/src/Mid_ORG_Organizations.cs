/*
 * Handles list, add and delete requests for organisations in the middle database and returns
 * status text or grid JSON. Operate sets the connection string and reads FNumber before branching,
 * and List depends on that. Unlike the other handlers, List here searches by name only, even when
 * FNumber is supplied.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using Common;
using BusinessRule;

namespace Libraries
{
    public class Mid_ORG_Organizations : PubInfo
    {
        private BasePage Bp = new BasePage();//实例化页面访问服务器
        private string ContionString = "";

        /// <summary>
        /// 根据不同功能选项得到相应的json字符串
        /// </summary>
        /// <param name="OpType">功能选项</param>
        /// <param name="Data">作为条件的json数据</param>
        /// <returns></returns>
        public override string Operate(string OpType, DataTable Data)
        {
            string rval = "";//json返回值
            DataSet ds = new DataSet();
            // An empty Data table throws here.
            DataRow dr = Data.Rows[0];//条件行
            StringBuilder sb = new StringBuilder();

            ContionString = Bp.LoginSQLK3MidConnStr;

            string Num = "";
            if (Data.Columns.Contains("FNumber") == true) { Num = dr["FNumber"].ToString(); }

            switch (OpType)
            {
                case "List":  //主列表
                    rval = List(Data);
                    break;
                case "delete":
                    // Refuses an empty or absent FNumber. Exceptions from the delete are not
                    // caught.
                    if (Num != "")
                    {
                        new VelneRo(ContionString).Mid_ORG_Organizations_Delete(Num);
                        rval = "true|删除成功";
                    }
                    else { rval = "false|没有要删除的数据!"; }
                    break;
                case "add":
                    try
                    {
                        string Name = ""; if (Data.Columns.Contains("FName") == true) { Name = dr["FName"].ToString(); }

                        new VelneRo(ContionString).Mid_ORG_Organizations_Insert(Num, Name);
                        rval = "true";
                    }
                    catch { rval = "false"; }
                    break;
            }
            return rval;
        }

        //获得列表
        private string List(DataTable Data)
        {
            int page1 = 0;
            int totalrows = 0;
            DataRow dr = Data.Rows[0];

            string Name = "";
            if (Data.Columns.Contains("FName") == true) { Name = dr["FName"].ToString(); }

            string str = " ";
            // Quotes are doubled and the name is wrapped in % signs for a contains match. A blank
            // name leaves the filter empty, so every row is eligible.
            if (Name.ToString().Trim() != "") { str = str + " And FName like '%" + AppGlobal.ToWildcard(Name.ToString().Trim().Replace("'", "''")) + "%'"; }
            // Throws if page or rows is missing or not an integer.
            DataSet ds = BaseGetData.GetList(ContionString, out page1, out totalrows, str.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "FNumber", 0, "view_Mid_ORG_Organizations_Filter", "FNumber");
            string rval = JSONHelper.ToEasyUiGrid(ds);
            return rval;
        }
    }
}

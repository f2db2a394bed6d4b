/*
 * Handles list, add and delete requests for bank accounts in the middle database, keyed by
 * FNumber, and returns status text or grid JSON. Operate sets the connection string and reads
 * FNumber before it branches, and List relies on that assignment. Add collects five fields, and
 * each one falls back to an empty string when its column is absent. An unrecognised OpType returns
 * an empty string.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using Common;
using BusinessRule;

namespace Libraries
{
    public class Mid_CN_BankAcnt : PubInfo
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
            // Throws when Data has no rows, whatever the OpType.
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
                    // An empty or absent FNumber is refused. The delete call is outside any try
                    // block, so a failure throws to the caller instead of returning false.
                    if (Num != "")
                    {
                        new VelneRo(ContionString).Mid_CN_BankAcnt_Delete(Num);
                        rval = "true|删除成功";
                    }
                    else { rval = "false|没有要删除的数据!"; }
                    break;
                case "add":
                    try
                    {
                        string Name = ""; if (Data.Columns.Contains("FName") == true) { Name = dr["FName"].ToString(); }
                        // Absent columns give empty strings rather than errors, so an insert can
                        // be attempted with empty organisation or bank values.
                        string CreateOrgId = ""; if (Data.Columns.Contains("FCreateOrgId") == true) { CreateOrgId = dr["FCreateOrgId"].ToString(); }
                        string UseOrgId = ""; if (Data.Columns.Contains("FUseOrgId") == true) { UseOrgId = dr["FUseOrgId"].ToString(); }
                        string BankID = ""; if (Data.Columns.Contains("FBankID") == true) { BankID = dr["FBankID"].ToString(); }

                        new VelneRo(ContionString).Mid_CN_BankAcnt_Insert(Num, Name, CreateOrgId, UseOrgId, BankID);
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

            string Num = "";
            if (Data.Columns.Contains("FNumber") == true) { Num = dr["FNumber"].ToString(); }

            string Name = "";
            if (Data.Columns.Contains("FName") == true) { Name = dr["FName"].ToString(); }

            string str = " ";
            // The number and name conditions combine with And. A value that is empty after
            // trimming adds no condition, so with neither value the filter stays a single space.
            if (Num.ToString().Trim() != "") { str = str + " And FNumber like '%" + AppGlobal.ToWildcard(Num.ToString().Trim().Replace("'", "''")) + "%'"; }
            if (Name.ToString().Trim() != "") { str = str + " And FName like '%" + AppGlobal.ToWildcard(Name.ToString().Trim().Replace("'", "''")) + "%'"; }
            // The condition row must have page and rows columns holding integer text, or the
            // conversion throws.
            DataSet ds = BaseGetData.GetList(ContionString, out page1, out totalrows, str.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "FNumber", 0, "view_Mid_CN_BankAcnt_Filter", "FNumber");
            string rval = JSONHelper.ToEasyUiGrid(ds);
            return rval;
        }
    }
}

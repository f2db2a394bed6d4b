/*
 * Serves list, add, delete and init requests for expense items in the middle database, turning one
 * condition row into a reply string. Operate first sets the connection string and reads FNumber,
 * then branches on OpType. List depends on ContionString having been set by Operate, so it is only
 * valid when reached from there. Replies are "true|message", "false|message", a bare "true" or
 * "false", or grid JSON from List. Any unrecognised OpType returns an empty string.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using Common;
using BusinessRule;
using DBComTables.Charges;

namespace Libraries
{
    public class Mid_BD_Expense : PubInfo
    {
        private BasePage Bp = new BasePage();//实例化页面访问服务器
        /// <summary>
        /// Stays empty until Operate assigns it; every database call below uses the value set at
        /// the start of the current Operate call.
        /// </summary>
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
            // Data must hold at least one row, or this throws before any OpType is examined.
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
                    // A missing FNumber column and an empty FNumber both take the failure branch.
                    // The delete has no try block, so a database error propagates instead of
                    // becoming "false".
                    if (Num != "")
                    {
                        new VelneRo(ContionString).Mid_BD_Expense_Delete(Num);
                        rval = "true|删除成功";
                    }
                    else { rval = "false|没有要删除的数据!"; }
                    break;
                case "add":
                    try
                    {
                        string Name = ""; if (Data.Columns.Contains("FName") == true) { Name = dr["FName"].ToString(); }

                        new VelneRo(ContionString).Mid_BD_Expense_Insert(Num, Name);
                        rval = "true";
                    }
                    catch { rval = "false"; }
                    break;
                case "init":
                    TbHSPRCorpCostItem HCorpCostParam = new TbHSPRCorpCostItem();
                    // Keeps source rows whose IsDelete is null or 0.
                    HCorpCostParam.SQLEx = " and isnull(IsDelete,0) = 0 ";
                    // Reads from the LoginSQLConnStr database, while the inserts below write
                    // through ContionString, so init copies rows from one connection to the other.
                    DataTable HCorpCostData = new VelneRo(Bp.LoginSQLConnStr).HSPR_CorpCostItem_Base_Filter(ref HCorpCostParam);
                    if (HCorpCostData.Rows.Count > 0) {
                        foreach (DataRow HCorpCost in HCorpCostData.Rows) {
                            string tFNumber = HCorpCost["CorpCostID"].ToString();
                            string tFName = HCorpCost["CostName"].ToString();
                            // Inserts one row per source row, mapping CorpCostID to number and
                            // CostName to name. With no source rows nothing is inserted, yet
                            // success is still reported.
                            new VelneRo(ContionString).Mid_BD_Expense_Insert(tFNumber,tFName);
                        }
                    }
                    HCorpCostData.Dispose();
                    rval = "true|初始化成功";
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
            // Single quotes are doubled before ToWildcard, and the result is placed between %
            // signs for a contains match. For example, O'Neil is passed to ToWildcard as O''Neil.
            if (Num.ToString().Trim() != "") { str = str + " And FNumber like '%" + AppGlobal.ToWildcard(Num.ToString().Trim().Replace("'", "''")) + "%'"; }
            if (Name.ToString().Trim() != "") { str = str + " And FName like '%" + AppGlobal.ToWildcard(Name.ToString().Trim().Replace("'", "''")) + "%'"; }
            // The condition row must carry page and rows values that convert to integers, or
            // Convert.ToInt32 throws.
            DataSet ds = BaseGetData.GetList(ContionString, out page1, out totalrows, str.ToString(), Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "FNumber", 0, "view_Mid_BD_Expense_Filter", "FNumber");
            string rval = JSONHelper.ToEasyUiGrid(ds);
            return rval;
        }
    }
}

/*
 * Builds the calendar event list for Bp.LoginUserCode. Search loads the user's Tb_Sys_UserCalendar
 * rows in one page and writes them as a hand-built JSON array of objects with id, title, start,
 * end and allDay.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using BusinessRule;
using Common;
using DBComTables.Sys;
using Model;
namespace Libraries
{
    /// <summary>
    /// 接口文档：Libraries.Calendar日历
    /// </summary>
    public class OACalendar : PubInfo
    {
        BasePage Bp = new BasePage();

        #region 基础方法
        /// <summary>
        ///功能描述：按不同操作类型返回对应的操作结果
        /// </summary>
        /// <param name="OpType"></param>
        /// <param name="Data"></param>
        /// <returns></returns>
        public override string Operate(string OpType, DataTable Data)
        {
            string Str = "";
            DataRow Row = Data.Rows[0];//当前行记录
            DataSet ds = new DataSet();
            switch (OpType)
            {
                case "Search":
                    Str = Search(Data);
                    break;
            }
            return Str;
        }
        #endregion

        #region 辅助方法
        private string Search(DataTable Data)
        {
            DataRow Row = Data.Rows[0];//当前行记录
            int PageCount;
            int Counts;
            string strview = " AND UserCode='" + Bp.LoginUserCode.ToString().Replace("'", "''") + "'";
            
            // Page 1 with size 99999 fetches the rows in one request; rows beyond that count are
            // not returned.
            DataTable dt = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, strview, 1, 99999, "UserCalendarCode", 0, "Tb_Sys_UserCalendar", "UserCalendarCode").Tables[0];
            string Str = "[";
            foreach (DataRow dtrow in dt.Rows)
            {
                string strIsRemind = "false";
                // allDay is taken from IsRemind: only the text "1" gives true, and any other value
                // gives false.
                if (dtrow["IsRemind"].ToString() == "1") strIsRemind = "true";
                // Only Title passes through FilterJsonComplete2; the code and the times are
                // written as their plain ToString text.
                Str += "{\"id\":\"" + dtrow["UserCalendarCode"].ToString() + "\",\"title\": \"" + JSONHelper.FilterJsonComplete2(dtrow["Title"].ToString()) + "\",\"start\":\"" + dtrow["StartTime"].ToString() + "\",\"end\":\"" + dtrow["EndTime"].ToString() + "\",\"allDay\": " + strIsRemind + "},";
            }
            // Each object ends with a comma, so the last comma is cut before closing the array.
            // With no rows the result is "[]".
            if (Str != "[")
            {
                Str = Str.Substring(0, Str.Length - 1) + "]";
            }
            else
            {
                Str += "]";
            }
            return Str;
        }
        #endregion
    }
}

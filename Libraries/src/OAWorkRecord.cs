/*
 * Routes work-log requests by operation name to private handlers that read the first row of the
 * incoming table and return a text reply. The two query handlers fetch rows from a table or view
 * in one large page, turn each row into a calendar event object and join them into a JSON array
 * string. The save and delete handlers keep the list of users allowed to view the logged-in user's
 * records, and SearchUser checks that list before showing another user's entries. Database calls
 * use the logged-in connection string from the shared BasePage.
 */
using System;
using System.Data;
using BusinessRule;
using DBComTables;
using DBComTables.OAPublicWork;
using Model;

namespace Libraries
{
    /// <summary>
    /// 工作日志
    /// </summary>
    public class OAWorkRecord : PubInfo
    {
        /// <summary>
        /// Supplies the logged-in user code and the connection string used by the handlers.
        /// </summary>
        BasePage Bp = new BasePage();


        /// <summary>
        /// 操作
        /// </summary>
        /// <param name="OpType"></param>
        /// <param name="Data">接收的数据</param>
        /// <returns></returns>
        public override string Operate(string OpType, DataTable Data)
        {
            string ans = "";          //返回的JSON数据
            // An empty input table throws here, before any operation runs.
            DataRow Row = Data.Rows[0];  //传入数据集的首行
                                         /*数据集DataSet，存储流程数据*/
            DataSet mDs = new DataSet();
            switch (OpType)
            {
                case "Search": ans = Search(Data); break;//查询信息
                case "SearchUser": ans = SearchUser(Data); break;//查询信息
                case "SaveNoticeUser": ans = SaveNoticeUser(Data); break;//保存特殊访问的人员
                case "DelNoticeUser": ans = DelNoticeUser(Data); break;//删除特殊访问的人员
                // Unknown operation names fall through and return an empty string.
                default: break;
            }

            return ans;
        }


        /// <summary>
        /// 查询用户信息
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string SearchUser(DataTable Data)
        {
            DataRow Row = Data.Rows[0];  //传入数据集的首行
            //他人的工作日志与外出只给其访问名单（SaveNoticeUser：MyUserCode 为本人，ToUserCode 为可访问的人员）中的人员查看
            if (Row["UserCode"].ToString() != Bp.LoginUserCode)
            {
                TbOAPublicWorkWorkRecordNoticeUser NoticeUser = new TbOAPublicWorkWorkRecordNoticeUser();
                // Doubling single quotes keeps the values inside the SQL string literals.
                NoticeUser.SQLEx = " AND MyUserCode='" + Row["UserCode"].ToString().Replace("'", "''") + "' AND ToUserCode='" + Bp.LoginUserCode.Replace("'", "''") + "'";
                if (new TWOAWorkFlow(Bp.LoginSQLConnStr).OAPublicWork_WorkRecordNoticeUser_Filter(ref NoticeUser).Rows.Count == 0)
                    return "[]";
            }
            int pageCount;
            int recordCount;
            string Fields;
            string Filter;
            Fields = "InfoId";
            Filter = "";
            Filter += @" AND UserCode='" + Row["UserCode"].ToString().Replace("'", "''") + "'";
            //获取一个表
            DataTable dv = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, Filter, 1, 99999, Fields, 1, "Tb_OAPublicWork_WorkRecord", "InfoId").Tables[0];

            string ans = "[";//返回值
            foreach (DataRow dr in dv.Rows)
            {
                string IsAllDay = "false";
                // Ex1 equal to "1" marks an all-day entry; Ex2 is added to the title as hours, so
                // NowRecord "Meeting" with Ex2 "3" gives "Meeting(工时：3)".
                if (dr["Ex1"].ToString() == "1")
                    IsAllDay = "true";
                // Type "1" tags work-log events so the client can tell them apart from outings.
                ans += @"{""id"":""" + dr["InfoId"].ToString() + @""",""title"": """ + JSONHelper.FilterJsonComplete2(dr["NowRecord"].ToString() + "(工时：" + AppGlobal.StrToInt(dr["Ex2"].ToString()).ToString() + ")") + @""",""start"":""" + dr["WriteDate"].ToString() + @""",""allDay"": " + IsAllDay + @",""Type"":""1""},";

            }

            Fields = "InfoId";
            Filter = "";
            Filter += @" AND UserCode='" + Row["UserCode"].ToString().Replace("'", "''") + "'";
            DataSet Ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, Filter.ToString(), 1, 9999, Fields, 1, "view_OAPublicWork_PeopleOutWork_Filter", "InfoId");
            // Outing rows are appended only when the view returns a table; each is always all-day
            // and tagged Type "2".
            if (Ds.Tables.Count > 0)
            {
                dv = Ds.Tables[0];

                foreach (DataRow dr in dv.Rows)
                {
                    string IsAllDay = "false";
                    IsAllDay = "true";
                    ans += @"{""id"":""" + dr["InfoId"].ToString() + @""",""title"": """ + JSONHelper.FilterJsonComplete2(dr["OutThing"].ToString()) + @""",""start"":""" + dr["OutDate"].ToString() + @""",""allDay"": " + IsAllDay + @",""Type"":""2""},";
                }
            }
            // Drops the trailing comma after the last object; with no rows the result stays "[]".
            if (ans != "[")
                ans = ans.Substring(0, ans.Length - 1);
            ans += "]";
            return ans;
        }



        /// <summary>
        /// 删除特殊访问人员
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string DelNoticeUser(DataTable Data)
        {
            DataRow Row = Data.Rows[0];  //传入数据集的首行
            // Clears every access entry owned by the logged-in user, not just selected viewers.
            new TWOAWorkFlow(Bp.LoginSQLConnStr).OAPublicWork_WorkRecordNoticeUser_Delete(Bp.LoginUserCode.ToString());
            return "true";
        }
        /// <summary>
        /// 保存特殊访问的人员
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string SaveNoticeUser(DataTable Data)
        {
            DataRow Row = Data.Rows[0];  //传入数据集的首行
            // Old entries are deleted first, so the saved list replaces the previous one instead
            // of adding to it.
            new TWOAWorkFlow(Bp.LoginSQLConnStr).OAPublicWork_WorkRecordNoticeUser_Delete(Bp.LoginUserCode.ToString());

            // OperatorTxt holds comma-separated user codes; each piece becomes one row, including
            // any empty piece left by a trailing comma.
            string[] arr = Row["OperatorTxt"].ToString().Split(',');
            foreach (string item in arr)
            {
                TbOAPublicWorkWorkRecordNoticeUser Mode = new TbOAPublicWorkWorkRecordNoticeUser();
                Mode.MyUserCode = Bp.LoginUserCode.ToString();
                Mode.ToUserCode = item.ToString();
                new TWOAWorkFlow(Bp.LoginSQLConnStr).OAPublicWork_WorkRecordNoticeUser_Insert(ref Mode);
            }

            return "true";
        }
        /// <summary>
        /// 查询信息
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string Search(DataTable Data)
        {
            DataRow Row = Data.Rows[0];  //传入数据集的首行
            int pageCount;
            int recordCount;
            string Fields;
            string Filter;
            Fields = "InfoId";
            Filter = "";
            // Lists only the logged-in user's own records, so no access check is made.
            Filter += @" AND UserCode='" + Bp.LoginUserCode.ToString() + "'";
            //获取一个表
            DataTable dv = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, Filter, 1, 99999, Fields, 1, "view_OAPublicWork_WorkRecord_Filter", "InfoId").Tables[0];

            string ans = "[";//返回值
            foreach (DataRow dr in dv.Rows)
            {
                string IsAllDay = "false";
                if (dr["Ex1"].ToString() == "1")
                    IsAllDay = "true";
                // Same event shape as SearchUser's work-log entries, but without the Type tag.
                ans += @"{""id"":""" + dr["InfoId"].ToString() + @""",""title"": """ + JSONHelper.FilterJsonComplete2(dr["NowRecord"].ToString() + "(工时：" + AppGlobal.StrToInt(dr["Ex2"].ToString()).ToString() + ")") + @""",""start"":""" + dr["WriteDate"].ToString() + @""",""allDay"": " + IsAllDay + @"},";

            }
            if (ans != "[")
                ans = ans.Substring(0, ans.Length - 1);
            ans += "]";
            return ans;
        }
    }
}

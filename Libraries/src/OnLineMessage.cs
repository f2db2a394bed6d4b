/*
 * Manages internal messages between users, reading every input from the first row of the table
 * passed in. Send writes one message row per recipient code. Delete removes a single message by
 * its MessageCode. The three search branches share one set of filter definitions, turned into a
 * condition by BaseFun.ConvertSearchSql. MySearch narrows it to messages received by the login
 * user and MySendSearch to messages sent by them. Every search returns a page from the message
 * view, newest SendTime first, as EasyUI grid JSON.
 */
using System;
using System.Collections.Generic;
using System.Data;
using BusinessRule;
using Model;
using TypeRule;

namespace Libraries
{
    /// <summary>
    /// 在线消息
    /// </summary>
    public class OnLineMessage : PubInfo
    {
        BasePage Bp = new BasePage();
        public override string Operate(string OpType, DataTable Data)
        {
            string Result = "";

            DataSet DS = new DataSet();
            int recordCount, pageCount;
            DataRow Dr = Data.Rows[0];

            DBComTables.Common.TbCommonCommonInfo TbChannel = new DBComTables.Common.TbCommonCommonInfo();
            if (OpType == "add" || OpType == "update")
            {

                TbChannel = BaseModel<DBComTables.Common.TbCommonCommonInfo>.ToModel(Dr);

            }
            
            switch (OpType)
            {
                case "add":

                    // The add and update branches leave Result empty, so the caller receives "".
                    break;
                case "update":
                    


                    break;
                case "delete":
                    //删除
                    new VelneRo(Bp.LoginSQLConnStr).Sys_Message_Base_Delete(Dr["MessageCode"].ToString());
                    Result = "true";


                    break;
                case "search":
                    // Each pair gives a request column and a kind: "mindate" and "maxdate" for the
                    // send-time range, "string" for the text fields. ConvertSearchSql turns these
                    // pairs into the condition text.
                    string[,] List = { { "StartSendTime", "mindate" }, { "EndSendTime", "maxdate" }, { "SendManName", "string" }, { "UserName", "string" }, { "MsgState", "string" }, { "MsgTitle", "string" } };
                    string sql = BaseFun.ConvertSearchSql(Dr, List); 
                    DS = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, sql.ToString(), Convert.ToInt32(Dr["page"]), Convert.ToInt32(Dr["rows"].ToString())
                              , "SendTime",1, "view_Sys_Message_Filter", "MessageCode");
                    Result = JSONHelper.ToEasyUiGrid(DS);
                    break;

                case "MySearch":
                    //查询本人消息
                    Result = MySearch(Data);
                    break;
                case "MySendSearch":
                    //查询本人发送消息
                    Result = MySendSearch(Data);

                    break;
                case "Send":
                    //发送消息
                    Result = Send(Data);
                    break;
                    
            }
            return Result;
        }
        /// <summary>
        /// 发送消息
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string Send(DataTable Data)
        {
            DataRow Dr = Data.Rows[0];
            //取表
            DBComTables.Sys.TbSysMessage TbUM = new DBComTables.Sys.TbSysMessage();
            TbUM.MsgTitle = Dr["MsgTitle"].ToString();
            TbUM.Content = Dr["SendContent"].ToString();
            TbUM.SendTime = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            TbUM.MsgState = 1;
            TbUM.MsgType = 1;
            TbUM.SendMan = Bp.LoginUserCode;
            string tmpUserCode = Dr["SendManCode"].ToString();
            // Splits the comma-separated recipient codes, e.g. "u1,u2" gives two inserts. An empty
            // value or a trailing comma yields an entry with an empty user code, which is still
            // inserted.
            string[] ListUserCode = tmpUserCode.Split(',');
            foreach (string sta in ListUserCode)
            {
                // One model object is reused for every recipient. A fresh GUID is set on each pass
                // so that every inserted row gets its own MessageCode.
                string tmpKey = Guid.NewGuid().ToString();
                TbUM.MessageCode = tmpKey;
                TbUM.UserCode = sta;

                new VelneRo(Bp.LoginSQLConnStr).Sys_Message_Base_Insert(ref TbUM);

            }


            
            
               
            // Returns "true" without inspecting the inserts. A failing insert throws instead.
            return "true";
        }
        /// <summary>
        /// 回复消息
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string Reply(DataTable Data)
        {
            DataRow Dr = Data.Rows[0];
            //取表
            DBComTables.Sys.TbSysMessage TbUM = new DBComTables.Sys.TbSysMessage();
            TbUM.MsgTitle = Dr["MsgTitle"].ToString();
            TbUM.Content = Dr["SendContent"].ToString();
            TbUM.SendTime = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            TbUM.MsgState = 1;
            TbUM.MsgType = 1;
            TbUM.SendMan = Bp.LoginUserCode;
            string tmpKey = Guid.NewGuid().ToString();
            TbUM.MessageCode = tmpKey;
            TbUM.UserCode = Dr["SendUserCode"].ToString();
            new VelneRo(Bp.LoginSQLConnStr).Sys_Message_Base_Insert(ref TbUM);
            return "true";
        }

        private string MySendSearch(DataTable Data)
        {
            DataRow Dr = Data.Rows[0];
            string res = "";
            string[,] List = { { "StartSendTime", "mindate" }, { "EndSendTime", "maxdate" }, { "SendManName", "string" }, { "UserName", "string" }, { "MsgState", "string" }, { "MsgTitle", "string" } };
            string sql = BaseFun.ConvertSearchSql(Dr, List);
            // Limits results to messages whose SendMan is the login user.
            sql += " AND SendMan='" + AppGlobal.ChkStr(Bp.LoginUserCode.ToString()) + "'";
            int pageCount;
            int recordCount;
            DataSet DS = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, sql.ToString(), Convert.ToInt32(Dr["page"]), Convert.ToInt32(Dr["rows"].ToString())
                                                              , "SendTime",1, "view_Sys_Message_Filter", "MessageCode");
            res = JSONHelper.ToEasyUiGrid(DS);

            return res;
        }
        private string MySearch(DataTable Data)
        {
            DataRow Dr = Data.Rows[0];
            string res = "";
            string[,] List = { { "StartSendTime", "mindate" }, { "EndSendTime", "maxdate" }, { "SendManName", "string" }, { "UserName", "string" }, { "MsgState", "string" }, { "MsgTitle", "string" } };
            string sql = BaseFun.ConvertSearchSql(Dr, List);
            // Limits results to messages whose recipient UserCode is the login user.
            sql += " AND UserCode='" + AppGlobal.ChkStr(Bp.LoginUserCode.ToString()) + "'";
            int pageCount;
            int recordCount;
             DataSet DS =  BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, sql.ToString(), Convert.ToInt32(Dr["page"]), Convert.ToInt32(Dr["rows"].ToString())
                                                              , "SendTime",1, "view_Sys_Message_Filter", "MessageCode");
             res = JSONHelper.ToEasyUiGrid(DS);
            
            return res;
        }
    }
}

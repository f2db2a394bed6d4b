/*
 * Builds stored-procedure call descriptions for message-center records. The caller sets Item and
 * asks SQLParamters for a command type; the switch chooses the procedure and its parameter names,
 * then every message field is added. Besides the usual insert, update, delete and filter,
 * DeleteSend and DeleteRead each call their own procedure with only the message key.
 * GetFilterFields turns MessageCode and SQLEx into the filter condition.
 */
using KernelDev.DataAccess;
using System;
using System.Text;

namespace RuleDataAchieve.Sys
{
    /// <summary>
    /// 数据访问层：消息中心
    /// </summary>
    public class RDASysMessage
    {
         // 数据集对象。
        private DBComTables.Sys.TbSysMessage mItem;

        /// <summary>
        /// 数据访问层：消息中心构造函数
        /// </summary>
        public RDASysMessage()
        {
            // Gives Item a starting record so SQLParamters can read its fields right away.
            Item = new DBComTables.Sys.TbSysMessage();
        }

        /// <summary>
        /// 获取或设置数据集对象
        /// </summary>
        public DBComTables.Sys.TbSysMessage Item
        {
            get { return mItem; }
            set { mItem = value; }
        }

        /// <summary>
        /// Each call builds a fresh DbParamters. There is no UpdateState branch here, and any type
        /// not listed returns only the field parameters.
        /// </summary>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            DbParamters rValue = new DbParamters();
            string strWhere = "";

            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    rValue.CommandText = "Proc_Sys_Message_Insert";
                    rValue.CommandType = System.Data.CommandType.StoredProcedure;
                    // Insert lists @URL but not @SendTime. Update lists @SendTime but not @URL.
                    rValue.ProcParamters = "@MessageCode,@UserCode,@MsgTitle,@Content,@MsgType,@SendMan,@MsgState,@URL,@HaveSendUsers";
                    break;

                case DbParamtersEnum.Update:
                    rValue.CommandText = "Proc_Sys_Message_Update";
                    rValue.CommandType = System.Data.CommandType.StoredProcedure;
                    rValue.ProcParamters = "@MessageCode,@UserCode,@MsgTitle,@Content,@SendTime,@MsgType,@SendMan,@MsgState,@HaveSendUsers";
                    break;

                case DbParamtersEnum.Delete:
                    rValue.CommandText = "Proc_Sys_Message_Delete";
                    rValue.CommandType = System.Data.CommandType.StoredProcedure;
                    rValue.ProcParamters = "@MessageCode";
                    break;

                case DbParamtersEnum.Filter:
                    rValue.CommandText = "Proc_Sys_Message_Filter";
                    rValue.CommandType = System.Data.CommandType.StoredProcedure;
                    rValue.ProcParamters = "@SQLEx";
                    strWhere = GetFilterFields();
                    rValue.Add("SQLEx", strWhere, 1000);
                    break;
                // DeleteSend and DeleteRead take the same single key and differ only in the
                // procedure they name.
                case DbParamtersEnum.DeleteSend:
                    rValue.CommandText = "Proc_Sys_Message_DeleteSend";
                    rValue.CommandType = System.Data.CommandType.StoredProcedure;
                    rValue.ProcParamters = "@MessageCode";
                    break;
                case DbParamtersEnum.DeleteRead:
                    rValue.CommandText = "Proc_Sys_Message_DeleteRead";
                    rValue.CommandType = System.Data.CommandType.StoredProcedure;
                    rValue.ProcParamters = "@MessageCode";
                    break;
            }

            // MessageCode is sent as UniqueIdentifier. Title, sender and user codes have fixed
            // lengths, while Content, URL and HaveSendUsers go as NText.
            rValue.Add("MessageCode", Item.MessageCode, System.Data.SqlDbType.UniqueIdentifier );
            rValue.Add("UserCode", Item.UserCode, 20);
            rValue.Add("MsgTitle", Item.MsgTitle, 200);
            rValue.Add("Content", Item.Content, System.Data.SqlDbType.NText);
            rValue.Add("SendTime", Item.SendTime, System.Data.SqlDbType.DateTime);
            rValue.Add("MsgType", Item.MsgType, System.Data.SqlDbType.SmallInt);
            rValue.Add("SendMan", Item.SendMan, 20);
            rValue.Add("MsgState", Item.MsgState, System.Data.SqlDbType.SmallInt);
            rValue.Add("URL", Item.URL, System.Data.SqlDbType.NText);
            rValue.Add("HaveSendUsers", Item.HaveSendUsers, System.Data.SqlDbType.NText);

            return rValue;
        }

        /// <summary>
        /// 获取过滤字段
        /// </summary>
        /// <returns>返回过滤字段</returns>
        private string GetFilterFields()
        {
            StringBuilder sbSQL = new StringBuilder("");
            // A non-null MessageCode becomes a quoted equality such as " And MessageCode='…'".
            // Quotes are doubled so they cannot end the literal. SQLEx is appended after this
            // condition.
            if (mItem.MessageCode != null)
            {
                sbSQL.Append(" And MessageCode='" + mItem.MessageCode.ToString().Replace("'", "''") + "'");
            }
            if (mItem.SQLEx != null)
            {
                sbSQL.Append(mItem.SQLEx.ToString());
            }

            return sbSQL.ToString();
        }
    }
}

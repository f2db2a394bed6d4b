/*
 * Builds the stored-procedure call for one company leave-word record, keyed by InfoID. The record
 * covers the poster's contact fields, a read flag, the message content and a reply. A caller sets
 * Item and calls SQLParamters. The command type selects the procedure and its parameter-name list,
 * and all twelve fields are then added as parameters. For Filter, GetFilterFields turns InfoID and
 * the record's SQLEx text into a condition string passed as one extra parameter.
 */
using System;
using System.Data;
using System.Text;
using KernelDev.DataAccess;
using TbCorpLeaveWord = DBComTables.Corp.TbCorpLeaveWord;
namespace RuleDataAchieve.Corp
{
    /// <summary>
    /// Tb_Corp_LeaveWord,公司留言表数据访问管理类。
    /// </summary>
    public class RDACorpLeaveWord
    {
        #region Public Property
        /// <summary>
        /// Backing field for Item. GetFilterFields reads it directly, so it must not be null.
        /// </summary>
        private TbCorpLeaveWord mItem;
        public RDACorpLeaveWord()
        {
            // Gives SQLParamters an empty record until a caller assigns Item.
            this.Item = new TbCorpLeaveWord();
        }
        public TbCorpLeaveWord Item
        {
            get { return mItem; }
            set { mItem = value; }
        }
        #endregion  增加属性
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            DbParamters dbParamters = new DbParamters();
            string SQLEx = "";
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    dbParamters.CommandText = "Proc_Corp_LeaveWord_Insert";
                    dbParamters.CommandType = CommandType.StoredProcedure;
                    // Insert and Update share the same twelve names, with @InfoID first in both.
                    dbParamters.ProcParamters = "@InfoID,@CorpSID,@Heading,@LeaveDate,@InfoSource,@LUserCorp,@LUserName,@LUserTel,@LUserEmail,@IsLook,@InfoContent,@LeaveBack";
                    break;
                case DbParamtersEnum.Update:
                    dbParamters.CommandText = "Proc_Corp_LeaveWord_Update";
                    dbParamters.CommandType = CommandType.StoredProcedure;
                    dbParamters.ProcParamters = "@InfoID,@CorpSID,@Heading,@LeaveDate,@InfoSource,@LUserCorp,@LUserName,@LUserTel,@LUserEmail,@IsLook,@InfoContent,@LeaveBack";
                    break;
                case DbParamtersEnum.Delete:
                    dbParamters.CommandText = "Proc_Corp_LeaveWord_Delete";
                    dbParamters.CommandType = CommandType.StoredProcedure;
                    dbParamters.ProcParamters = "@InfoID";
                    break;
                case DbParamtersEnum.Filter:
                    dbParamters.CommandText = "Proc_Corp_LeaveWord_Filter";
                    dbParamters.CommandType = CommandType.StoredProcedure;
                    dbParamters.ProcParamters = "@SQLEx";
                    SQLEx = GetFilterFields();
                    // Added before the twelve field parameters, with 1000 passed in place of a
                    // SqlDbType.
                    dbParamters.Add("SQLEx", SQLEx, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
            }
            // All twelve fields are added for every command type. InfoID and CorpSID are both
            // passed as BigInt.
            dbParamters.Add("InfoID", Item.InfoID, SqlDbType.BigInt);
            dbParamters.Add("CorpSID", Item.CorpSID, SqlDbType.BigInt);
            dbParamters.Add("Heading", Item.Heading, 50);
            dbParamters.Add("LeaveDate", Item.LeaveDate, SqlDbType.DateTime);
            dbParamters.Add("InfoSource", Item.InfoSource, 20);
            dbParamters.Add("LUserCorp", Item.LUserCorp, 50);
            dbParamters.Add("LUserName", Item.LUserName, 50);
            dbParamters.Add("LUserTel", Item.LUserTel, 20);
            dbParamters.Add("LUserEmail", Item.LUserEmail, 50);
            // IsLook is the only SmallInt parameter. InfoContent and LeaveBack are both NText.
            dbParamters.Add("IsLook", Item.IsLook, SqlDbType.SmallInt);
            dbParamters.Add("InfoContent", Item.InfoContent, SqlDbType.NText);
            dbParamters.Add("LeaveBack", Item.LeaveBack, SqlDbType.NText);
            return dbParamters;

        }
        ///<summary>
        ///过滤字段
        ///</summary>
        private string GetFilterFields()
        {
            StringBuilder SQLEx = new StringBuilder("");
            if (mItem.InfoID != 0)
            {
                // The column is qualified with the table name Tb_Corp_LeaveWord, unlike the
                // unqualified id conditions elsewhere. For example, InfoID 8 gives " And
                // Tb_Corp_LeaveWord.InfoID='8'".
                SQLEx.Append(" And Tb_Corp_LeaveWord.InfoID='" + mItem.InfoID.ToString() + "'");
            }
            if (mItem.SQLEx != null)
            {
                // The caller's text is appended after any id condition, with no separator added.
                SQLEx.Append(mItem.SQLEx.ToString());
            }
            return SQLEx.ToString();
        }
    }
}

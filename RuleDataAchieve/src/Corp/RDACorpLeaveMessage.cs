/*
 * Builds the stored-procedure call for one company leave-message record, keyed by IID, using the
 * Proc_Site_Message procedures. A caller sets Item and calls SQLParamters with a command type. The
 * switch picks the procedure and its parameter-name list, and the four fields IID, CorpID, MessAge
 * and SendDate are then added as parameters. Filter also passes a condition string built by
 * GetFilterFields.
 */
using System;
using System.Data;
using System.Text;
using KernelDev.DataAccess;
using TbCorpLeaveMessage = DBComTables.Corp.TbCorpLeaveMessage;
namespace RuleDataAchieve.Corp
{
    /// <summary>
    /// Tb_Corp_LeaveMessage,企业留言数据访问管理类。
    /// </summary>
    public class RDACorpLeaveMessage
    {
        #region Public Property
        /// <summary>
        /// Backing field for Item, read directly by GetFilterFields, so it must be non-null.
        /// </summary>
        private TbCorpLeaveMessage mItem;
        public RDACorpLeaveMessage()
        {
            // An empty record, so SQLParamters can be called before Item is assigned.
            this.Item = new TbCorpLeaveMessage();
        }
        public TbCorpLeaveMessage Item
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
                    dbParamters.CommandText = "Proc_Site_Message_Insert";
                    dbParamters.CommandType = CommandType.StoredProcedure;
                    // Insert names three parameters without @IID. Update adds @IID at the front.
                    dbParamters.ProcParamters = "@CorpID,@MessAge,@SendDate";
                    break;
                case DbParamtersEnum.Update:
                    dbParamters.CommandText = "Proc_Site_Message_Update";
                    dbParamters.CommandType = CommandType.StoredProcedure;
                    dbParamters.ProcParamters = "@IID,@CorpID,@MessAge,@SendDate";
                    break;
                case DbParamtersEnum.Delete:
                    dbParamters.CommandText = "Proc_Site_Message_Delete";
                    dbParamters.CommandType = CommandType.StoredProcedure;
                    dbParamters.ProcParamters = "@IID";
                    break;
                case DbParamtersEnum.Filter:
                    dbParamters.CommandText = "Proc_Site_Message_Filter";
                    dbParamters.CommandType = CommandType.StoredProcedure;
                    dbParamters.ProcParamters = "@SQLEx";
                    SQLEx = GetFilterFields();
                    // Added before the four field parameters, with 1000 passed in place of a
                    // SqlDbType.
                    dbParamters.Add("SQLEx", SQLEx, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
            }
            // All four fields are added for every command type. Delete's name list holds only
            // @IID.
            dbParamters.Add("IID", Item.IID, SqlDbType.BigInt);
            dbParamters.Add("CorpID", Item.CorpID, SqlDbType.Int);
            // MessAge is passed with 200, and it is the only text field in this record.
            dbParamters.Add("MessAge", Item.MessAge, 200);
            dbParamters.Add("SendDate", Item.SendDate, SqlDbType.DateTime);
            return dbParamters;

        }
        ///<summary>
        ///过滤字段
        ///</summary>
        private string GetFilterFields()
        {
            StringBuilder SQLEx = new StringBuilder("");
            // A non-zero IID adds a quoted equality. For example, IID 5 gives " And IID='5'".
            if (mItem.IID != 0)
            {
                SQLEx.Append(" And IID='" + mItem.IID.ToString() + "'");
            }
            if (mItem.SQLEx != null)
            {
                // The caller's text follows directly after any id condition.
                SQLEx.Append(mItem.SQLEx.ToString());
            }
            return SQLEx.ToString();
        }
    }
}

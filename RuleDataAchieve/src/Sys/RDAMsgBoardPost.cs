/*
 * Builds the stored-procedure call description for message-board post rows. A caller fills Item
 * with a TbMsgBoardPost and calls SQLParamters with an operation kind. It gets back a DbParamters
 * carrying the procedure name, its ordered parameter-name list and all eighteen fields of Item.
 * Only the Filter kind adds an SQLEx text, which GetFilterFields builds from the same Item. Item
 * must hold the intended values before each call, and every call builds a new DbParamters.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using KernelDev.DataAccess;
using DBComTables.Sys;

namespace RuleDataAchieve.Sys
{
    /// <summary>
    /// 留言板内容表 RDAMsgBoardPost
    /// </summary>
    public class RDAMsgBoardPost
    {
        /// <summary>
        /// Backing store for Item. GetFilterFields reads it directly, so the last object assigned
        /// through Item supplies both the values and the filter.
        /// </summary>
        private TbMsgBoardPost mItem;
        /// <summary>
        /// constructor
        /// </summary>
        public RDAMsgBoardPost()
        {
            // Starts with an empty TbMsgBoardPost so Item is not null on a new instance. Assigning
            // null later makes SQLParamters throw a NullReferenceException on the field reads.
            Item = new TbMsgBoardPost();
        }
        /// <summary>
        /// TbMsgBoardPost
        /// </summary>
        public DBComTables.Sys.TbMsgBoardPost Item
        {
            set { mItem = value; }
            get { return (mItem); }
        }
        /// <summary>
        /// SQL parameters
        /// </summary>
        public KernelDev.DataAccess.DbParamters SQLParamters(DbParamtersEnum Type)
        {
            System.Text.StringBuilder mSQlBuilder = new System.Text.StringBuilder("");
            KernelDev.DataAccess.DbParamters mParamters = new KernelDev.DataAccess.DbParamters();
            string GetFilter = "";
            // Type decides only the procedure name, the command type and the ProcParamters list.
            // There is no GetMaxNum case, so that kind is handled like any unmatched value.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    mParamters.CommandText = "Proc_Msg_BoardPost_Insert";
                    mParamters.CommandType = CommandType.StoredProcedure;
                    // The insert and update lists name all eighteen fields, in the same order as
                    // the Add calls after the switch.
                    mParamters.ProcParamters = "@PostID,@CorpID,@CommID,@ParentID,@PostType,@Subject,@Content,@PostCustID,@PostUserCode,@PostDate,@ReadCustID,@ReadUserCode,@ReadDate,@IPAddress,@TotalViews,@IsRead,@IsAuditing,@IsPublic";
                    break;
                case DbParamtersEnum.Update:
                    mParamters.CommandText = "Proc_Msg_BoardPost_Update";
                    mParamters.CommandType = CommandType.StoredProcedure;
                    mParamters.ProcParamters = "@PostID,@CorpID,@CommID,@ParentID,@PostType,@Subject,@Content,@PostCustID,@PostUserCode,@PostDate,@ReadCustID,@ReadUserCode,@ReadDate,@IPAddress,@TotalViews,@IsRead,@IsAuditing,@IsPublic";
                    break;
                case DbParamtersEnum.Delete:
                    mParamters.CommandText = "Proc_Msg_BoardPost_Delete";
                    mParamters.CommandType = CommandType.StoredProcedure;
                    // Delete names only @PostID, yet all eighteen field values are still added
                    // below.
                    mParamters.ProcParamters = "@PostID";
                    break;
                case DbParamtersEnum.Filter:
                    mParamters.CommandText = "Proc_Msg_BoardPost_Filter";
                    mParamters.CommandType = CommandType.StoredProcedure;
                    mParamters.ProcParamters = "@SQLEx";
                    // Example: PostID 100 and SQLEx " And CommID=9" give GetFilter " And
                    // PostID='100' And CommID=9".
                    GetFilter = GetFilterFields();
                    mParamters.Add("SQLEx", GetFilter, 1000);
                    break;
                // UpdateState sets no procedure name or command type. Only the field values below
                // are added.
                case DbParamtersEnum.UpdateState:
                    break;
            }
            // Every field is added in every case. PostID, ParentID and the two customer ids go in
            // as BigInt, CorpID, CommID and TotalViews as Int, and the type and Is flags as
            // SmallInt.
            mParamters.Add("PostID", Item.PostID, System.Data.SqlDbType.BigInt);
            mParamters.Add("CorpID", Item.CorpID, System.Data.SqlDbType.Int);
            mParamters.Add("CommID", Item.CommID, System.Data.SqlDbType.Int);
            // ParentID is typed BigInt like PostID, so it can hold another post's id.
            mParamters.Add("ParentID", Item.ParentID, System.Data.SqlDbType.BigInt);
            mParamters.Add("PostType", Item.PostType, System.Data.SqlDbType.SmallInt);
            mParamters.Add("Subject", Item.Subject, 200);
            mParamters.Add("Content", Item.Content, 600);
            mParamters.Add("PostCustID", Item.PostCustID, System.Data.SqlDbType.BigInt);
            // PostUserCode is added with length 50, while ReadUserCode below is added with 20. A
            // value that fits one may not fit the other.
            mParamters.Add("PostUserCode", Item.PostUserCode, 50);
            mParamters.Add("PostDate", Item.PostDate, System.Data.SqlDbType.DateTime);
            mParamters.Add("ReadCustID", Item.ReadCustID, System.Data.SqlDbType.BigInt);
            mParamters.Add("ReadUserCode", Item.ReadUserCode, 20);
            mParamters.Add("ReadDate", Item.ReadDate, System.Data.SqlDbType.DateTime);
            mParamters.Add("IPAddress", Item.IPAddress, 20);
            mParamters.Add("TotalViews", Item.TotalViews, System.Data.SqlDbType.Int);
            mParamters.Add("IsRead", Item.IsRead, System.Data.SqlDbType.SmallInt);
            mParamters.Add("IsAuditing", Item.IsAuditing, System.Data.SqlDbType.SmallInt);
            mParamters.Add("IsPublic", Item.IsPublic, System.Data.SqlDbType.SmallInt);
            return (mParamters);
        }
        /// <summary>
        /// SQL 语句的组合  过滤条件 PostID
        /// </summary>
        private string GetFilterFields()
        {
            System.Text.StringBuilder mSQlBuilder = new System.Text.StringBuilder("");
            // A PostID of 0 adds no ID condition. A non-zero ID is quoted, as in " And
            // PostID='100'".
            if (mItem.PostID != 0)
            {
                mSQlBuilder.Append(" And PostID='" + mItem.PostID.ToString() + "'");
            }
            // SQLEx is appended unchanged after the ID condition. With PostID 0 and SQLEx null the
            // method returns an empty string.
            if (mItem.SQLEx != null)
            {
                mSQlBuilder.Append(mItem.SQLEx.ToString());
            }
            return (mSQlBuilder.ToString());
        }
    }
}

/*
 * Builds the stored-procedure call description for message-board hint rows. A caller puts a
 * TbMsgBoardHint in Item and calls SQLParamters with an operation kind. It gets back a DbParamters
 * holding the procedure name, its ordered parameter-name list and all fourteen fields of Item.
 * Only the Filter kind adds an SQLEx text, which GetFilterFields derives from the same Item. Item
 * must be filled before each call, and each call returns a fresh DbParamters.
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
    /// 留言板提示表 RDAMsgBoardHint
    /// </summary>
    public class RDAMsgBoardHint
    {
        /// <summary>
        /// Backing store for Item. GetFilterFields reads it directly, so the object last assigned
        /// through Item drives both the values and the filter.
        /// </summary>
        private TbMsgBoardHint mItem;
        /// <summary>
        /// constructor
        /// </summary>
        public RDAMsgBoardHint()
        {
            // An empty TbMsgBoardHint is assigned up front so Item is not null on a new instance.
            // Assigning null later makes SQLParamters throw a NullReferenceException on the field
            // reads.
            Item = new TbMsgBoardHint();
        }
        /// <summary>
        /// TbMsgBoardHint
        /// </summary>
        public DBComTables.Sys.TbMsgBoardHint Item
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
            // Type chooses only the procedure name, the command type and the ProcParamters list.
            // There is no GetMaxNum case, so that kind is handled like any unmatched value.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    mParamters.CommandText = "Proc_Msg_BoardHint_Insert";
                    mParamters.CommandType = CommandType.StoredProcedure;
                    mParamters.ProcParamters = "@HintID,@CommID,@HintType,@HintObj,@Subject,@Content,@PostDate,@HintYear,@HintMonth,@HintDay,@HintHour,@HintMinute,@IsUsed,@RunDate";
                    break;
                case DbParamtersEnum.Update:
                    mParamters.CommandText = "Proc_Msg_BoardHint_Update";
                    mParamters.CommandType = CommandType.StoredProcedure;
                    mParamters.ProcParamters = "@HintID,@CommID,@HintType,@HintObj,@Subject,@Content,@PostDate,@HintYear,@HintMonth,@HintDay,@HintHour,@HintMinute,@IsUsed,@RunDate";
                    break;
                case DbParamtersEnum.Delete:
                    mParamters.CommandText = "Proc_Msg_BoardHint_Delete";
                    mParamters.CommandType = CommandType.StoredProcedure;
                    // Delete names only @HintID, but all fourteen field values are still added
                    // below.
                    mParamters.ProcParamters = "@HintID";
                    break;
                case DbParamtersEnum.Filter:
                    mParamters.CommandText = "Proc_Msg_BoardHint_Filter";
                    mParamters.CommandType = CommandType.StoredProcedure;
                    mParamters.ProcParamters = "@SQLEx";
                    // Example: HintID 40 and SQLEx " And CommID=9" give GetFilter " And
                    // HintID='40' And CommID=9".
                    GetFilter = GetFilterFields();
                    mParamters.Add("SQLEx", GetFilter, 1000);
                    break;
                // UpdateState sets no procedure name or command type. The field values below are
                // added regardless.
                case DbParamtersEnum.UpdateState:
                    break;
            }
            // HintID goes in as BigInt, CommID and the year-to-minute parts as Int, and the type,
            // object and IsUsed flags as SmallInt. The two dates go in as DateTime, and Subject
            // and Content with numeric lengths.
            mParamters.Add("HintID", Item.HintID, System.Data.SqlDbType.BigInt);
            mParamters.Add("CommID", Item.CommID, System.Data.SqlDbType.Int);
            mParamters.Add("HintType", Item.HintType, System.Data.SqlDbType.SmallInt);
            mParamters.Add("HintObj", Item.HintObj, System.Data.SqlDbType.SmallInt);
            mParamters.Add("Subject", Item.Subject, 200);
            mParamters.Add("Content", Item.Content, 600);
            mParamters.Add("PostDate", Item.PostDate, System.Data.SqlDbType.DateTime);
            // The schedule is passed as five separate integers, HintYear through HintMinute,
            // rather than as one date. PostDate and RunDate are the only DateTime values.
            mParamters.Add("HintYear", Item.HintYear, System.Data.SqlDbType.Int);
            mParamters.Add("HintMonth", Item.HintMonth, System.Data.SqlDbType.Int);
            mParamters.Add("HintDay", Item.HintDay, System.Data.SqlDbType.Int);
            mParamters.Add("HintHour", Item.HintHour, System.Data.SqlDbType.Int);
            mParamters.Add("HintMinute", Item.HintMinute, System.Data.SqlDbType.Int);
            mParamters.Add("IsUsed", Item.IsUsed, System.Data.SqlDbType.SmallInt);
            mParamters.Add("RunDate", Item.RunDate, System.Data.SqlDbType.DateTime);
            return (mParamters);
        }
        /// <summary>
        /// SQL 语句的组合  过滤条件 HintID
        /// </summary>
        private string GetFilterFields()
        {
            System.Text.StringBuilder mSQlBuilder = new System.Text.StringBuilder("");
            // A HintID of 0 adds no ID condition. A non-zero ID is quoted, as in " And
            // HintID='40'".
            if (mItem.HintID != 0)
            {
                mSQlBuilder.Append(" And HintID='" + mItem.HintID.ToString() + "'");
            }
            // SQLEx is appended unchanged after the ID condition. Both absent yields an empty
            // string.
            if (mItem.SQLEx != null)
            {
                mSQlBuilder.Append(mItem.SQLEx.ToString());
            }
            return (mSQlBuilder.ToString());
        }
    }
}

/*
 * Maps the duty-arrangement record in Item onto the Proc_HSPR_WatchArrangements_* stored
 * procedures. SQLParamters sets the procedure and parameter-name list for the chosen operation,
 * then adds all nine fields of Item regardless of operation. Filter and GetMaxNum also add SQLEx,
 * built by GetFilterFields from Item.WatchID and Item.SQLEx. The result depends only on Item's
 * values when SQLParamters is called.
 */
using System;
using System.Linq;
using System.Text;
using KernelDev.DataAccess;
using System.Data;
using System.Data.SqlClient;

namespace RuleDataAchieve.HSPR
{
    /// <summary>
    /// 物业人员安排
    /// </summary>
    public class RDAHSPRWatchArrangements
    {
        /// <summary>
        /// 数据库元素属性
        /// </summary>
        private DBComTables.TELTEVIA.TbHSPRWatchArrangements mItem;
        /// <summary>
        /// 数据库元素属性
        /// </summary>
        public RDAHSPRWatchArrangements()
        {
            // Starting with an empty record keeps Item non-null on a new instance.
            this.Item = new DBComTables.TELTEVIA.TbHSPRWatchArrangements();
        }
        #region --- 自动生成函数 ---
        /// <summary>
        /// 数据库元素属性
        /// </summary>
        public DBComTables.TELTEVIA.TbHSPRWatchArrangements Item
        {
            get { return mItem; }
            // Assigning a record changes what later calls send; null makes SQLParamters throw
            // NullReferenceException when reading Item.
            set { mItem = value; }
        }
        /// <summary>
        /// 返回数据库执行语句
        /// </summary>
        /// <param name="Type">类型的枚举数(插入,修改,删除,仅过滤)</param>
        /// <returns>数据库监护句柄</returns>
        public KernelDev.DataAccess.DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder strMsg = new StringBuilder("");
            KernelDev.DataAccess.DbParamters mDbParamters = new DbParamters();
            string mSQLEx;
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    {
                        mDbParamters.CommandText = "Proc_HSPR_WatchArrangements_Insert";
                        mDbParamters.CommandType = CommandType.StoredProcedure;
                        mDbParamters.ProcParamters = "@WatchID,@CommID,@TypeID,@WatchDate,@WatchStartTime,@WatchEndTime,@WatchSNum,@WatchMemo,@IsDelete";
                        break;
                    }
                case DbParamtersEnum.Update:
                    {
                        mDbParamters.CommandText = "Proc_HSPR_WatchArrangements_Update";
                        mDbParamters.CommandType = CommandType.StoredProcedure;
                        mDbParamters.ProcParamters = "@WatchID,@CommID,@TypeID,@WatchDate,@WatchStartTime,@WatchEndTime,@WatchSNum,@WatchMemo,@IsDelete";
                        break;
                    }
                case DbParamtersEnum.Delete:
                    {
                        mDbParamters.CommandText = "Proc_HSPR_WatchArrangements_Delete";
                        mDbParamters.CommandType = CommandType.StoredProcedure;
                        // Delete names only @WatchID; the other fields are still added after the
                        // switch.
                        mDbParamters.ProcParamters = "@WatchID";
                        break;
                    }
                case DbParamtersEnum.Filter:
                    {
                        mDbParamters.CommandText = "Proc_HSPR_WatchArrangements_Filter";
                        mDbParamters.CommandType = CommandType.StoredProcedure;
                        mDbParamters.ProcParamters = "@SQLEx";
                        // Built from the current Item and added ahead of the field parameters.
                        mSQLEx = GetFilterFields();
                        mDbParamters.Add("SQLEx", mSQLEx, 1000);
                        break;
                    }
                case DbParamtersEnum.GetMaxNum:
                    {
                        // GetMaxNum calls the GetMaxID procedure with the Filter condition plus
                        // @CommID.
                        mDbParamters.CommandText = "Proc_HSPR_WatchArrangements_GetMaxID";
                        mDbParamters.CommandType = CommandType.StoredProcedure;
                        mDbParamters.ProcParamters = "@CommID,@SQLEx";
                        mSQLEx = GetFilterFields();
                        mDbParamters.Add("SQLEx", mSQLEx, 1000);
                        break;
                    }
                case DbParamtersEnum.UpdateState:
                    {
                        break;
                    }
            }
            // Every operation adds these nine fields in order. WatchDate goes as DateTime,
            // WatchSNum as Int and IsDelete as SmallInt, while WatchStartTime and WatchEndTime
            // take the number 10 as their third argument.
            mDbParamters.Add("WatchID", this.Item.WatchID, SqlDbType.BigInt);
            mDbParamters.Add("CommID", this.Item.CommID, SqlDbType.Int);
            mDbParamters.Add("TypeID", this.Item.TypeID, SqlDbType.BigInt);
            mDbParamters.Add("WatchDate", this.Item.WatchDate, SqlDbType.DateTime);
            mDbParamters.Add("WatchStartTime", this.Item.WatchStartTime, 10);
            mDbParamters.Add("WatchEndTime", this.Item.WatchEndTime, 10);
            mDbParamters.Add("WatchSNum", this.Item.WatchSNum, SqlDbType.Int);
            mDbParamters.Add("WatchMemo", this.Item.WatchMemo, 200);
            mDbParamters.Add("IsDelete", this.Item.IsDelete, SqlDbType.SmallInt);
            return mDbParamters;
        }
        /// <summary>
        /// 过滤用SQL语句
        /// </summary>
        /// <returns></returns>
        private string GetFilterFields()
        {
            StringBuilder strMsg = new StringBuilder("");
            // A zero WatchID adds no key condition. WatchID 45 with SQLEx " And CommID=1" gives "
            // And WatchID='45' And CommID=1", and zero with a null SQLEx gives an empty string.
            if (this.mItem.WatchID != 0)
            {
                strMsg.Append(" And WatchID='" + this.mItem.WatchID.ToString() + "'");
            }
            if (this.mItem.SQLEx != null)
            {
                // SQLEx is appended verbatim, so it must supply its own leading connective.
                strMsg.Append(this.mItem.SQLEx.ToString());
            }
            return strMsg.ToString();
        }
        #endregion
    }
}

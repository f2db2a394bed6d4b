/*
 * Converts one user calendar entry, with title, place, start and end time, notes and a reminder
 * setting, into stored-procedure parameters. The caller fills Item, then calls SQLParamters with
 * an operation type. That method picks the procedure and its @-name list, then adds every field.
 * For Filter, GetFilterFields turns UserCalendarCode and SQLEx into the condition passed as SQLEx.
 */
using RuleDataAchieve.Sys;
using System;
using KernelDev.DataAccess;
using System.Text;

namespace RuleDataAchieve.Sys
{
    /// <summary>
    ///数据表规则实现
    /// </summary>
    public class RDASysUserCalendar
    {
        /// <summary>
        /// Field behind Item. GetFilterFields reads it directly.
        /// </summary>
        private DBComTables.Sys.TbSysUserCalendar mItem;


        public RDASysUserCalendar()
        {
            // Supplies an empty record so both methods can read fields before the caller assigns
            // its own.
            Item = new DBComTables.Sys.TbSysUserCalendar();
        }


        //类属性
        public DBComTables.Sys.TbSysUserCalendar Item
        {
            get { return mItem; }
            set { mItem = value; }
        }
        #region "数据库操作参数"
        public KernelDev.DataAccess.DbParamters SQLParamters(RuleDataAchieve.DbParamtersEnum Type)
        {
            StringBuilder bql = new StringBuilder("");
            KernelDev.DataAccess.DbParamters sqlPara = new DbParamters();
            string strTemp = "";

            //根据参数类型确定执行存储过程
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    sqlPara.CommandText = "Proc_Sys_UserCalendar_Insert";
                    sqlPara.CommandType = System.Data.CommandType.StoredProcedure;
                    // Insert and Update share this list, in the same order as the Add calls below.
                    sqlPara.ProcParamters = "@UserCalendarCode,@UserCode,@Title,@Place,@StartTime,@EndTime,@Scratchpad,@IsRemind,@RemindHours";

                    break;

                case DbParamtersEnum.Update:
                    sqlPara.CommandText = "Proc_Sys_UserCalendar_Update";
                    sqlPara.CommandType = System.Data.CommandType.StoredProcedure;
                    sqlPara.ProcParamters = "@UserCalendarCode,@UserCode,@Title,@Place,@StartTime,@EndTime,@Scratchpad,@IsRemind,@RemindHours";

                    break;

                case DbParamtersEnum.Delete:
                    sqlPara.CommandText = "Proc_Sys_UserCalendar_Delete";
                    sqlPara.CommandType = System.Data.CommandType.StoredProcedure;
                    // Delete names only the key, @UserCalendarCode, though every field is still
                    // added below.
                    sqlPara.ProcParamters = "@UserCalendarCode";

                    break;

                case DbParamtersEnum.Filter:
                    sqlPara.CommandText = "Proc_Sys_UserCalendar_Filter";
                    sqlPara.CommandType = System.Data.CommandType.StoredProcedure;
                    sqlPara.ProcParamters = "@SQLEx";

                    // The condition comes from the current Item and is added ahead of the shared
                    // parameters.
                    strTemp = GetFilterFields();
                    sqlPara.Add("SQLEx", strTemp, 1000);

                    break;
                // No procedure is chosen for UpdateState, so the result carries only the field
                // parameters.
                case DbParamtersEnum.UpdateState:

                    break;
            }

            // The key goes as UniqueIdentifier rather than with a numeric argument, unlike the
            // string keys of the other Sys record types.
            sqlPara.Add("UserCalendarCode", Item.UserCalendarCode, System.Data.SqlDbType.UniqueIdentifier);
            sqlPara.Add("UserCode", Item.UserCode, 20);
            sqlPara.Add("Title", Item.Title, 200);
            sqlPara.Add("Place", Item.Place, 200);
            sqlPara.Add("StartTime", Item.StartTime, System.Data.SqlDbType.DateTime);
            sqlPara.Add("EndTime", Item.EndTime, System.Data.SqlDbType.DateTime);
            // Scratchpad goes as NText, IsRemind as SmallInt, and RemindHours as Decimal, so it
            // can hold fractional hours.
            sqlPara.Add("Scratchpad", Item.Scratchpad, System.Data.SqlDbType.NText);
            sqlPara.Add("IsRemind", Item.IsRemind, System.Data.SqlDbType.SmallInt);
            sqlPara.Add("RemindHours", Item.RemindHours, System.Data.SqlDbType.Decimal);

            return sqlPara;
        }
        #endregion
        #region "方法"
        /// <summary>
        /// Doubles single quotes in the key's text and wraps it in quotes, then appends SQLEx
        /// unchanged. For example, a key text of "k'1" gives " And UserCalendarCode='k''1'". With
        /// no key and a null SQLEx, the result is "".
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder bql = new StringBuilder("");

            //根据对象的各字段值组成SQL

            if (mItem.UserCalendarCode != null)
            {
                bql.Append(" And UserCalendarCode='" + mItem.UserCalendarCode.ToString().Replace("'", "''") + "'");
            }

            if (mItem.SQLEx != null)
            {
                bql.Append(mItem.SQLEx.ToString());
            }

            //返回条件语句
            return bql.ToString();
        }
        #endregion
    }
}

/*
 * Builds stored-procedure call descriptions for online-user session records. The caller fills
 * Item, and SQLParamters picks a procedure from the command type, then adds every session field.
 * Two extra commands, UpdateActiveTime and UpdateRefreshTime, update only the timestamp columns of
 * one session by OnlineCode. For Filter, GetFilterFields builds the condition from OnlineCode and
 * SQLEx.
 */
using KernelDev.DataAccess;
using System;
using System.Text;

namespace RuleDataAchieve.Sys
{
    /// <summary>
    /// 数据访问层：在线用户
    /// </summary>
    public class RDASysOnline
    {
        // 数据集对象。
        private DBComTables.Sys.TbSysOnline mItem;

        /// <summary>
        /// 数据访问层：在线用户类构造函数
        /// </summary>
        public RDASysOnline()
        {
            // A starting record keeps Item non-null for SQLParamters.
            Item = new DBComTables.Sys.TbSysOnline();
        }

        /// <summary>
        /// 获取或设置数据集对象
        /// </summary>
        public DBComTables.Sys.TbSysOnline Item
        {
            get { return mItem; }
            set { mItem = value; }
        }

        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            DbParamters rValue = new DbParamters();
            string strWhere = "";

            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    rValue.CommandText = "Proc_Sys_Online_Insert";
                    rValue.CommandType = System.Data.CommandType.StoredProcedure;
                    // Insert and Update share the full list, including @OnlineCode, so the caller
                    // supplies the session key on insert.
                    rValue.ProcParamters = "@OnlineCode,@UserCode,@UserName,@DepCode,@DepName,@RefreshTime,@ActiveTime,@ClientIP,@ActForIP,@CommID";
                    break;

                case DbParamtersEnum.Update:
                    rValue.CommandText = "Proc_Sys_Online_Update";
                    rValue.CommandType = System.Data.CommandType.StoredProcedure;
                    rValue.ProcParamters = "@OnlineCode,@UserCode,@UserName,@DepCode,@DepName,@RefreshTime,@ActiveTime,@ClientIP,@ActForIP,@CommID";
                    break;

                case DbParamtersEnum.Delete:
                    rValue.CommandText = "Proc_Sys_Online_Delete";
                    rValue.CommandType = System.Data.CommandType.StoredProcedure;
                    rValue.ProcParamters = "@OnlineCode";
                    break;

                case DbParamtersEnum.Filter:
                    rValue.CommandText = "Proc_Sys_Online_Filter";
                    rValue.CommandType = System.Data.CommandType.StoredProcedure;
                    rValue.ProcParamters = "@SQLEx";
                    strWhere = GetFilterFields();
                    rValue.Add("SQLEx", strWhere, 1000);
                    break;
                // UpdateActiveTime sends both timestamps with the key. UpdateRefreshTime, below,
                // sends only RefreshTime, leaving ActiveTime out of that procedure's names.
                case DbParamtersEnum.UpdateActiveTime:
                    rValue.CommandText = "Proc_Sys_Online_UpdateActiveTime";
                    rValue.CommandType = System.Data.CommandType.StoredProcedure;
                    rValue.ProcParamters = "@OnlineCode,@RefreshTime,@ActiveTime";
                    break;
                case DbParamtersEnum.UpdateRefreshTime:
                    rValue.CommandText = "Proc_Sys_Online_UpdateRefreshTime";
                    rValue.CommandType = System.Data.CommandType.StoredProcedure;
                    rValue.ProcParamters = "@OnlineCode,@RefreshTime";
                    break;
            }

            // All session fields are added for every command. OnlineCode goes as UniqueIdentifier,
            // and the two IP fields are limited to a length of 30.
            rValue.Add("OnlineCode", Item.OnlineCode, System.Data.SqlDbType.UniqueIdentifier);
            rValue.Add("UserCode", Item.UserCode, 20);
            rValue.Add("UserName", Item.UserName, 50);
            rValue.Add("DepCode", Item.DepCode, 20);
            rValue.Add("DepName", Item.DepName, 50);
            rValue.Add("RefreshTime", Item.RefreshTime, System.Data.SqlDbType.DateTime);
            rValue.Add("ActiveTime", Item.ActiveTime, System.Data.SqlDbType.DateTime);
            rValue.Add("ClientIP", Item.ClientIP, 30);
            rValue.Add("ActForIP", Item.ActForIP, 30);
            rValue.Add("CommID", Item.CommID, System.Data.SqlDbType.Int);

            return rValue;
        }

        /// <summary>
        /// 获取过滤字段
        /// </summary>
        /// <returns>返回过滤字段</returns>
        private string GetFilterFields()
        {
            StringBuilder sbSQL = new StringBuilder("");
            // A non-null OnlineCode becomes a quoted equality, with any single quotes doubled
            // first. SQLEx is appended after it, so a caller can pass further " And ..."
            // conditions.
            if (mItem.OnlineCode != null)
            {
                sbSQL.Append(" And OnlineCode='" + mItem.OnlineCode.ToString().Replace("'", "''") + "'");
            }
            if (mItem.SQLEx != null)
            {
                sbSQL.Append(mItem.SQLEx.ToString());
            }

            return sbSQL.ToString();
        }
    }
}

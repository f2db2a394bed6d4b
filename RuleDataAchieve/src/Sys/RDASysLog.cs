/*
 * Builds stored-procedure call descriptions for operation-log records. The caller sets Item, and
 * SQLParamters picks the procedure and parameter names from the command type, then adds every log
 * field plus the begin and end values. DeleteDate works on a range given by those two values,
 * scoped by corp, branch and community IDs, while Delete works on a single LogCode. For Filter,
 * GetFilterFields joins a LogCode match with the caller's SQLEx.
 */
using KernelDev.DataAccess;
using System;
using System.Text;

namespace RuleDataAchieve.Sys
{
    /// <summary>
    /// 数据访问层：日志
    /// </summary>
    public class RDASysLog
    {
        // 数据集对象。
        private DBComTables.Sys.TbSysLog mItem;

        /// <summary>
        /// 日志类构造函数
        /// </summary>
        public RDASysLog()
        {
            // A fresh empty record keeps Item non-null for the field reads in SQLParamters.
            Item = new DBComTables.Sys.TbSysLog();
        }

        /// <summary>
        /// 获取或设置数据集对象
        /// </summary>
        public DBComTables.Sys.TbSysLog Item
        {
            get { return mItem; }
            set { mItem = value; }
        }

        /// <summary>
        /// 功能：根据指令类型获取对应的存档指令和参数
        /// </summary>
        /// <param name="Type">指令的类型</param>
        /// <returns>返回对应的数据存储的指令和参数</returns>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            DbParamters rValue = new DbParamters();
            string strWhere = "";

            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    rValue.CommandText = "Proc_Sys_Log_Insert";
                    rValue.CommandType = System.Data.CommandType.StoredProcedure;
                    // Insert and Update share one list that includes @LogCode, so the caller
                    // supplies the code on insert too.
                    rValue.ProcParamters = "@LogCode,@CorpID,@BranchID,@CommID,@ManagerCode,@LocationIP,@LogTime,@PNodeName,@OperateName,@OperateURL,@Memo";
                    break;

                case DbParamtersEnum.Update:
                    rValue.CommandText = "Proc_Sys_Log_Update";
                    rValue.CommandType = System.Data.CommandType.StoredProcedure;
                    rValue.ProcParamters = "@LogCode,@CorpID,@BranchID,@CommID,@ManagerCode,@LocationIP,@LogTime,@PNodeName,@OperateName,@OperateURL,@Memo";
                    break;

                case DbParamtersEnum.Delete:
                    rValue.CommandText = "Proc_Sys_Log_Delete";
                    rValue.CommandType = System.Data.CommandType.StoredProcedure;
                    rValue.ProcParamters = "@LogCode";
                    break;
                // DeleteDate is the only command that names @begin and @end. They are added below
                // with a length of 20 rather than as DateTime parameters.
                case DbParamtersEnum.DeleteDate:
                    rValue.CommandText = "Proc_Sys_Log_DeleteDate";
                    rValue.CommandType = System.Data.CommandType.StoredProcedure;
                    rValue.ProcParamters = "@CorpID,@BranchID,@CommID,@begin,@end";
                    break;
                case DbParamtersEnum.Filter:
                    rValue.CommandText = "Proc_Sys_Log_Filter";
                    rValue.CommandType = System.Data.CommandType.StoredProcedure;
                    rValue.ProcParamters = "@SQLEx";
                    strWhere = GetFilterFields();
                    rValue.Add("SQLEx", strWhere, 1000);
                    break;

                case DbParamtersEnum.UpdateState:
                    break;
            }

            // Every command gets the full parameter set, including begin and end. OperateURL and
            // Memo go as NText, so their length is not capped.
            rValue.Add("LogCode", Item.LogCode, System.Data.SqlDbType.BigInt);
            rValue.Add("CorpID", Item.CorpID, System.Data.SqlDbType.Int);
            rValue.Add("BranchID", Item.BranchID, System.Data.SqlDbType.Int);
            rValue.Add("CommID", Item.CommID, System.Data.SqlDbType.Int);
            rValue.Add("ManagerCode", Item.ManagerCode, 20);
            rValue.Add("LocationIP", Item.LocationIP, 50);
            rValue.Add("LogTime", Item.LogTime, System.Data.SqlDbType.DateTime);
            rValue.Add("PNodeName", Item.PNodeName, 50);
            rValue.Add("OperateName", Item.OperateName, 50);
            rValue.Add("OperateURL", Item.OperateURL, System.Data.SqlDbType.NText);
            rValue.Add("Memo", Item.Memo, System.Data.SqlDbType.NText);
            rValue.Add("begin", Item.begin, 20);
            rValue.Add("end", Item.end, 20);
            return rValue;
        }

        /// <summary>
        /// 获取过滤字段
        /// </summary>
        /// <returns>返回过滤字段</returns>
        private string GetFilterFields()
        {
            StringBuilder sbSQL = new StringBuilder("");
            // A nonzero LogCode is written in quotes even though it is sent elsewhere as BigInt,
            // for example 1001 gives " And LogCode='1001'". Zero adds no condition.
            if (mItem.LogCode != 0)
            {
                sbSQL.Append(" And LogCode='" + mItem.LogCode.ToString() + "'");
            }
            if (mItem.SQLEx != null)
            {
                sbSQL.Append(mItem.SQLEx.ToString());
            }

            return sbSQL.ToString();
        }
    }
}

/*
 * Prepares stored-procedure parameters for one SMS limit record, which pairs a CommID and
 * OrganCode with a StartDate–EndDate range and Counts. The caller sets Item, then calls
 * SQLParamters with an operation type. The method selects the matching procedure and @-name list,
 * and then adds all six fields as parameters. For Filter, GetFilterFields builds the SQLEx
 * condition from IID and any extra SQLEx text.
 */
using RuleDataAchieve.Sms;
using System;
using System.Text;
using System.Data.SqlClient;
using System.Data;
using KernelDev.DataAccess;

namespace RuleDataAchieve.Sms
{
    /// <summary>
    ///数据表规则实现
    /// </summary>
    public class RDASmsLimit
    {
        /// <summary>
        /// Read directly by GetFilterFields and through Item by SQLParamters.
        /// </summary>
        private DBComTables.Sms.TbSmsLimit mItem;


        public RDASmsLimit()
        {
            // Gives an empty record so neither method meets a null Item unless a caller assigns
            // one.
            Item = new DBComTables.Sms.TbSmsLimit();
        }


        //类属性
        public DBComTables.Sms.TbSmsLimit Item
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
                    sqlPara.CommandText = "Proc_Sms_Limit_Insert";
                    sqlPara.CommandType = System.Data.CommandType.StoredProcedure;
                    // Same list for Insert and Update, matching the Add order after the switch.
                    sqlPara.ProcParamters = "@IID,@OrganCode,@CommID,@StartDate,@EndDate,@Counts";

                    break;

                case DbParamtersEnum.Update:
                    sqlPara.CommandText = "Proc_Sms_Limit_Update";
                    sqlPara.CommandType = System.Data.CommandType.StoredProcedure;
                    sqlPara.ProcParamters = "@IID,@OrganCode,@CommID,@StartDate,@EndDate,@Counts";

                    break;

                case DbParamtersEnum.Delete:
                    sqlPara.CommandText = "Proc_Sms_Limit_Delete";
                    sqlPara.CommandType = System.Data.CommandType.StoredProcedure;
                    sqlPara.ProcParamters = "@IID";

                    break;

                // SQLEx is added here, before the shared parameters, from the condition
                // GetFilterFields derives.
                case DbParamtersEnum.Filter:
                    sqlPara.CommandText = "Proc_Sms_Limit_Filter";
                    sqlPara.CommandType = System.Data.CommandType.StoredProcedure;
                    sqlPara.ProcParamters = "@SQLEx";

                    strTemp = GetFilterFields();
                    sqlPara.Add("SQLEx", strTemp, 1000);

                    break;
                // UpdateState assigns no procedure, so only the shared field parameters end up in
                // the result.
                case DbParamtersEnum.UpdateState:

                    break;
            }

            sqlPara.Add("IID", Item.IID, System.Data.SqlDbType.BigInt);
            sqlPara.Add("OrganCode", Item.OrganCode, 20);
            sqlPara.Add("CommID", Item.CommID, System.Data.SqlDbType.Int);
            // StartDate and EndDate are passed as DateTime, and Counts as Int.
            sqlPara.Add("StartDate", Item.StartDate, System.Data.SqlDbType.DateTime);
            sqlPara.Add("EndDate", Item.EndDate, System.Data.SqlDbType.DateTime);
            sqlPara.Add("Counts", Item.Counts, System.Data.SqlDbType.Int);
            return sqlPara;
        }
        #endregion
        #region "方法"
        /// <summary>
        /// Unlike the other SMS record types, this one quotes the IID value. IID 42 gives " And
        /// IID='42'", and any SQLEx text follows unchanged. IID 0 with a null SQLEx yields "".
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder bql = new StringBuilder("");

            //根据对象的各字段值组成SQL

            if (mItem.IID != 0)
            {
                bql.Append(" And IID='" + mItem.IID.ToString() + "'");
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

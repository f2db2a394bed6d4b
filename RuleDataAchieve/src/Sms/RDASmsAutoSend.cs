/*
 * Turns one automatic-SMS record into the parameters for a stored-procedure call. A caller fills
 * the record exposed through Item and then calls SQLParamters with an operation type. That method
 * picks the procedure name and its @-name list for the operation, then adds one parameter per
 * record field, whatever the operation. For Filter, GetFilterFields first turns the record's IID
 * and SQLEx into condition text, which travels as the SQLEx parameter.
 */
using RuleDataAchieve.Sms;
using System;
using KernelDev.DataAccess;
using System.Text;

namespace RuleDataAchieve.Sms
{
    /// <summary>
    ///数据表规则实现
    /// </summary>
    public class RDASmsAutoSend
    {
        /// <summary>
        /// Backing field for Item. GetFilterFields reads it directly, so it sees the same record
        /// that SQLParamters reads.
        /// </summary>
        private DBComTables.Sms.TbSmsAutoSend mItem;


        public RDASmsAutoSend()
        {
            // Starts with an empty record so both methods can read fields at once. Setting Item to
            // null afterwards makes either method throw NullReferenceException.
            Item = new DBComTables.Sms.TbSmsAutoSend();
        }


        //类属性
        public DBComTables.Sms.TbSmsAutoSend Item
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
                    sqlPara.CommandText = "Proc_Sms_AutoSend_Insert";
                    sqlPara.CommandType = System.Data.CommandType.StoredProcedure;
                    // Insert and Update share one name list, in the same order as the Add calls
                    // after the switch.
                    sqlPara.ProcParamters = "@IID,@OrganCode,@SmsType,@nHour,@nMinute,@Content,@IsUsed,@CommID,@UserCode";

                    break;

                case DbParamtersEnum.Update:
                    sqlPara.CommandText = "Proc_Sms_AutoSend_Update";
                    sqlPara.CommandType = System.Data.CommandType.StoredProcedure;
                    sqlPara.ProcParamters = "@IID,@OrganCode,@SmsType,@nHour,@nMinute,@Content,@IsUsed,@CommID,@UserCode";

                    break;

                case DbParamtersEnum.Delete:
                    sqlPara.CommandText = "Proc_Sms_AutoSend_Delete";
                    sqlPara.CommandType = System.Data.CommandType.StoredProcedure;
                    sqlPara.ProcParamters = "@IID";

                    break;

                // The filter text is built from the current record and added as SQLEx before the
                // shared field parameters.
                case DbParamtersEnum.Filter:
                    sqlPara.CommandText = "Proc_Sms_AutoSend_Filter";
                    sqlPara.CommandType = System.Data.CommandType.StoredProcedure;
                    sqlPara.ProcParamters = "@SQLEx";

                    strTemp = GetFilterFields();
                    sqlPara.Add("SQLEx", strTemp, 1000);

                    break;
                // UpdateState sets no procedure name or command type. The result then holds only
                // the field parameters added below.
                case DbParamtersEnum.UpdateState:

                    break;
            }

            // These Add calls run for every operation, including Delete and Filter, whose lists
            // name only @IID or @SQLEx.
            sqlPara.Add("IID", Item.IID, System.Data.SqlDbType.BigInt);
            sqlPara.Add("OrganCode", Item.OrganCode, 20);
            sqlPara.Add("SmsType", Item.SmsType, 20);
            sqlPara.Add("nHour", Item.nHour, System.Data.SqlDbType.Int);
            sqlPara.Add("nMinute", Item.nMinute, System.Data.SqlDbType.Int);
            sqlPara.Add("Content", Item.Content, 500);
            sqlPara.Add("IsUsed", Item.IsUsed, System.Data.SqlDbType.SmallInt);
            sqlPara.Add("CommID", Item.CommID, System.Data.SqlDbType.Int);
            sqlPara.Add("UserCode", Item.UserCode, 20);
            return sqlPara;
        }
        #endregion
        #region "方法"

        /// <summary>
        /// Gives " And IID=&lt;n&gt;" when IID is nonzero, then appends SQLEx unchanged. For
        /// example, IID 42 with SQLEx " And IsUsed=1" gives " And IID=42 And IsUsed=1". IID 0 with
        /// a null SQLEx gives "".
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder bql = new StringBuilder("");

            //根据对象的各字段值组成SQL

            if (mItem.IID != 0)
            {
                bql.Append(" And IID=" + mItem.IID.ToString() + "");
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

/*
 * Builds stored-procedure parameters for one SMS information record held in Item. SQLParamters
 * chooses the Insert, Update, Delete or Filter procedure and its @-name list by operation type. It
 * then adds every record field as a parameter. For Filter, GetFilterFields supplies an And-joined
 * condition string, built from IID and SQLEx, as the extra SQLEx parameter.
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
    public class RDASmsInfo
    {
        /// <summary>
        /// Shared record: SQLParamters reads it through Item, and GetFilterFields reads it
        /// directly.
        /// </summary>
        private DBComTables.Sms.TbSmsInfo mItem;


        public RDASmsInfo()
        {
            // A fresh empty record, so field reads work before a caller assigns its own.
            Item = new DBComTables.Sms.TbSmsInfo();
        }


        //类属性
        public DBComTables.Sms.TbSmsInfo Item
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
                    sqlPara.CommandText = "Proc_Sms_Info_Insert";
                    sqlPara.CommandType = System.Data.CommandType.StoredProcedure;
                    // The Insert and Update lists are identical and follow the order of the Add
                    // calls below.
                    sqlPara.ProcParamters = "@IID,@OrganCode,@CommID,@InfoType,@InfoTitle,@InfoContent";

                    break;

                case DbParamtersEnum.Update:
                    sqlPara.CommandText = "Proc_Sms_Info_Update";
                    sqlPara.CommandType = System.Data.CommandType.StoredProcedure;
                    sqlPara.ProcParamters = "@IID,@OrganCode,@CommID,@InfoType,@InfoTitle,@InfoContent";

                    break;

                case DbParamtersEnum.Delete:
                    sqlPara.CommandText = "Proc_Sms_Info_Delete";
                    sqlPara.CommandType = System.Data.CommandType.StoredProcedure;
                    sqlPara.ProcParamters = "@IID";

                    break;

                // Filter adds its SQLEx value first, ahead of the common field parameters.
                case DbParamtersEnum.Filter:
                    sqlPara.CommandText = "Proc_Sms_Info_Filter";
                    sqlPara.CommandType = System.Data.CommandType.StoredProcedure;
                    sqlPara.ProcParamters = "@SQLEx";

                    strTemp = GetFilterFields();
                    sqlPara.Add("SQLEx", strTemp, 1000);

                    break;
                // This case leaves CommandText and CommandType unset, so only the field parameters
                // come back.
                case DbParamtersEnum.UpdateState:

                    break;
            }

            // Added for every operation type. InfoTitle and InfoContent get the largest numeric
            // arguments, 200 and 2000.
            sqlPara.Add("IID", Item.IID, System.Data.SqlDbType.BigInt);
            sqlPara.Add("OrganCode", Item.OrganCode, 20);
            sqlPara.Add("CommID", Item.CommID, System.Data.SqlDbType.Int);
            sqlPara.Add("InfoType", Item.InfoType, 20);
            sqlPara.Add("InfoTitle", Item.InfoTitle, 200);
            sqlPara.Add("InfoContent", Item.InfoContent, 2000);

            return sqlPara;
        }
        #endregion
        #region "方法"
        /// <summary>
        /// Appends " And IID=&lt;n&gt;" for a nonzero IID, then SQLEx as given. With IID 0 and
        /// SQLEx " And InfoType='A'", the result is just that SQLEx text.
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

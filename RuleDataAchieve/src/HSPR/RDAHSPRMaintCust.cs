/*
 * Builds the DbParamters for the Proc_HSPR_MaintCust_* stored procedures from the repair record
 * held in Item. SQLParamters picks a procedure and its parameter-name list by operation, then adds
 * every field of Item as a parameter, so the record's current values travel with each call.
 * Filter, GetMaxNum and ListFilter share GetFilterFields, which combines Item.MainID and
 * Item.SQLEx into one condition text passed as SQLEx. These three differ only in the procedure
 * called and, for GetMaxNum, the extra @CommID name. Delete and SubmitClose both list @MainID
 * alone.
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
    /// 客户报修报事
    /// </summary>
    public class RDAHSPRMaintCust
    {
        /// <summary>
        /// 数据库元素属性
        /// </summary>
        private DBComTables.TELTEVIA.TbHSPRMaintCust mItem;
        /// <summary>
        /// 数据库元素属性
        /// </summary>
        public RDAHSPRMaintCust()
        {
            // Starting with an empty record keeps Item non-null, so building parameters on a new
            // instance cannot fail on a null Item.
            this.Item = new DBComTables.TELTEVIA.TbHSPRMaintCust();
        }
        #region --- 自动生成函数 ---
        /// <summary>
        /// 数据库元素属性
        /// </summary>
        public DBComTables.TELTEVIA.TbHSPRMaintCust Item
        {
            get { return mItem; }
            // Assigning a record here changes what every later SQLParamters call sends; assigning
            // null makes that call throw NullReferenceException on its first read of Item.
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
            // This switch has no UpdateState case. UpdateState, or any other value not listed,
            // leaves CommandText and ProcParamters unset but still gets all field parameters.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    {
                        mDbParamters.CommandText = "Proc_HSPR_MaintCust_Insert";
                        mDbParamters.CommandType = CommandType.StoredProcedure;
                        mDbParamters.ProcParamters = "@MainID,@MaintCustSign,@RoomID,@CustID,@CommID,@MaintType,@RepairDate,@InfoSource,@MobilePhone,@MainContent,@AppoRepDate,@AdmiMan,@AdmiDate,@DispMan,@DispDate,@MainMan,@MainStartDate,@MainEndDate,@CustComments,@ReplyMan,@ReplyDate,@SatisState,@WorkHour,@ManualFee,@MaterialFee,@IsRework,@IsSubmit,@IsReply,@IsHandling,,@IsMediation";
                        break;
                    }
                case DbParamtersEnum.Update:
                    {
                        mDbParamters.CommandText = "Proc_HSPR_MaintCust_Update";
                        mDbParamters.CommandType = CommandType.StoredProcedure;
                        mDbParamters.ProcParamters = "@MainID,@MaintCustSign,@RoomID,@CustID,@CommID,@MaintType,@RepairDate,@InfoSource,@MobilePhone,@MainContent,@AppoRepDate,@AdmiMan,@AdmiDate,@DispMan,@DispDate,@MainMan,@MainStartDate,@MainEndDate,@CustComments,@ReplyMan,@ReplyDate,@SatisState,@WorkHour,@ManualFee,@MaterialFee,@IsRework,@IsSubmit,@IsReply,@IsHandling,@IsMediation";
                        break;
                    }
                case DbParamtersEnum.Delete:
                    {
                        mDbParamters.CommandText = "Proc_HSPR_MaintCust_Delete";
                        mDbParamters.CommandType = CommandType.StoredProcedure;
                        // Delete lists only @MainID; the other fields are still added below,
                        // outside this name list.
                        mDbParamters.ProcParamters = "@MainID";
                        break;
                    }
                case DbParamtersEnum.Filter:
                    {
                        mDbParamters.CommandText = "Proc_HSPR_MaintCust_Filter";
                        mDbParamters.CommandType = CommandType.StoredProcedure;
                        mDbParamters.ProcParamters = "@SQLEx";
                        // The condition reflects Item as it is now, and SQLEx is added ahead of
                        // the field parameters.
                        mSQLEx = GetFilterFields();
                        mDbParamters.Add("SQLEx", mSQLEx, 1000);
                        break;
                    }
                case DbParamtersEnum.GetMaxNum:
                    {
                        // GetMaxNum sends the same condition as Filter, with @CommID also in the
                        // name list.
                        mDbParamters.CommandText = "Proc_HSPR_MaintCust_GetMaxNum";
                        mDbParamters.CommandType = CommandType.StoredProcedure;
                        mDbParamters.ProcParamters = "@CommID,@SQLEx";
                        mSQLEx = GetFilterFields();
                        mDbParamters.Add("SQLEx", mSQLEx, 1000);
                        break;
                    }
                case DbParamtersEnum.ListFilter:
                    {
                        // ListFilter builds the same condition text as Filter but calls the
                        // Top_Filter procedure instead.
                        mDbParamters.CommandText = "Proc_HSPR_MaintCust_Top_Filter";
                        mDbParamters.CommandType = CommandType.StoredProcedure;
                        mDbParamters.ProcParamters = "@SQLEx";
                        mSQLEx = GetFilterFields();
                        mDbParamters.Add("SQLEx", mSQLEx, 1000);
                        break;
                    }
                case DbParamtersEnum.SubmitClose:
                    {
                        // SubmitClose calls the Submit procedure with only @MainID named, so
                        // Item.MainID picks the record acted on.
                        mDbParamters.CommandText = "Proc_HSPR_MaintCust_Submit";
                        mDbParamters.CommandType = CommandType.StoredProcedure;
                        mDbParamters.ProcParamters = "@MainID";
                        break;
                    }
            }
            // All operations reach this block, and every field from MainID to IsMediation is added
            // in this order. The third argument is an SqlDbType for some fields and a number for
            // the others.
            mDbParamters.Add("MainID", this.Item.MainID, SqlDbType.BigInt);
            mDbParamters.Add("MaintCustSign", this.Item.MaintCustSign, 30);
            mDbParamters.Add("RoomID", this.Item.RoomID, SqlDbType.BigInt);
            mDbParamters.Add("CustID", this.Item.CustID, SqlDbType.BigInt);
            mDbParamters.Add("CommID", this.Item.CommID, SqlDbType.Int);
            mDbParamters.Add("MaintType", this.Item.MaintType, 20);
            mDbParamters.Add("RepairDate", this.Item.RepairDate, SqlDbType.DateTime);
            mDbParamters.Add("InfoSource", this.Item.InfoSource, 20);
            mDbParamters.Add("MobilePhone", this.Item.MobilePhone, 20);
            mDbParamters.Add("MainContent", this.Item.MainContent, 400);
            mDbParamters.Add("AppoRepDate", this.Item.AppoRepDate, SqlDbType.DateTime);
            mDbParamters.Add("AdmiMan", this.Item.AdmiMan, 20);
            mDbParamters.Add("AdmiDate", this.Item.AdmiDate, SqlDbType.DateTime);
            mDbParamters.Add("DispMan", this.Item.DispMan, 20);
            mDbParamters.Add("DispDate", this.Item.DispDate, SqlDbType.DateTime);
            mDbParamters.Add("MainMan", this.Item.MainMan, 40);
            mDbParamters.Add("MainStartDate", this.Item.MainStartDate, SqlDbType.DateTime);
            mDbParamters.Add("MainEndDate", this.Item.MainEndDate, SqlDbType.DateTime);
            mDbParamters.Add("CustComments", this.Item.CustComments, 50);
            mDbParamters.Add("ReplyMan", this.Item.ReplyMan, 30);
            mDbParamters.Add("ReplyDate", this.Item.ReplyDate, SqlDbType.DateTime);
            mDbParamters.Add("SatisState", this.Item.SatisState, 30);
            // WorkHour, ManualFee and MaterialFee go as Decimal and IsSubmit as SmallInt.
            // IsRework, IsReply and IsHandling take a numeric third argument, as MaintType does.
            mDbParamters.Add("WorkHour", this.Item.WorkHour, SqlDbType.Decimal);
            mDbParamters.Add("ManualFee", this.Item.ManualFee, SqlDbType.Decimal);
            mDbParamters.Add("MaterialFee", this.Item.MaterialFee, SqlDbType.Decimal);
            mDbParamters.Add("IsRework", this.Item.IsRework, 20);
            mDbParamters.Add("IsSubmit", this.Item.IsSubmit, SqlDbType.SmallInt);
            mDbParamters.Add("IsReply", this.Item.IsReply, 20);
            mDbParamters.Add("IsHandling", this.Item.IsHandling, 20);
            mDbParamters.Add("IsMediation", this.Item.IsMediation, 50);
            return mDbParamters;
        }
        /// <summary>
        /// 过滤用SQL语句
        /// </summary>
        /// <returns></returns>
        private string GetFilterFields()
        {
            StringBuilder strMsg = new StringBuilder("");
            // A zero MainID adds no key condition. MainID 1024 with SQLEx " And CommID=7" yields "
            // And MainID='1024' And CommID=7", and zero with a null SQLEx yields an empty string.
            if (this.mItem.MainID != 0)
            {
                strMsg.Append(" And MainID='" + this.mItem.MainID.ToString() + "'");
            }
            if (this.mItem.SQLEx != null)
            {
                // SQLEx is appended unchanged after the key condition, so it needs its own leading
                // connective.
                strMsg.Append(this.mItem.SQLEx.ToString());
            }
            return strMsg.ToString();
        }
        #endregion
    }
}

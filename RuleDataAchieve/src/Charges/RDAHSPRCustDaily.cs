/*
 * Builds the stored-procedure call description for customer daily records from the Item object.
 * SQLParamters handles seven operations. GetMaxNum sends the community and a filter, DeleteMain is
 * keyed by CommID and UserCode, and DeleteAll is keyed by CommID alone. Every operation then
 * receives the same fifteen fields of Item as typed parameters. Filter and GetMaxNum first add a
 * SQLEx condition that GetFilterFields builds from DailyID and Item.SQLEx.
 */
using System;
using System.Text;
using System.Data;
using KernelDev.DataAccess;

namespace RuleDataAchieve.Charges
{
    /// <summary>
    /// RDAHSPRCustDaily 的摘要说明
    /// </summary>
    public class RDAHSPRCustDaily
    {
        /// <summary>
        /// Backing store for Item, read directly by GetFilterFields.
        /// </summary>
        DBComTables.Charges.TbHSPRCustDaily mItem;

        public RDAHSPRCustDaily()
        {
            // Keeps Item non-null until a caller assigns null, so SQLParamters works on a fresh
            // instance using default field values.
            Item = new DBComTables.Charges.TbHSPRCustDaily();
        }

        /// <summary>
        /// Holds the caller's object by reference; later edits to it are seen by the next
        /// SQLParamters call, and a null value makes that call throw.
        /// </summary>
        public DBComTables.Charges.TbHSPRCustDaily Item
        {
            set { mItem = value; }
            get { return mItem; }
        }

        public KernelDev.DataAccess.DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder SQLBuilder = new StringBuilder("");
            KernelDev.DataAccess.DbParamters DBParam = new KernelDev.DataAccess.DbParamters();
            string Filter = "";
            // Type values not listed fall to the default branch, which sets no command but still
            // gets all the field parameters below.
            switch (Type)
            {
                case DbParamtersEnum.Insert://存储过程  Proc_HSPR_CustDaily_Insert
                    DBParam.CommandText = "Proc_HSPR_CustDaily_Insert";
                    DBParam.CommandType = CommandType.StoredProcedure;
                    DBParam.ProcParamters = "@DailyID,@CommID,@SearchUserCode,@StartDate,@EndDate,@DailyType,@CustID,@RoomID,@ReceID,@ChargeAmount,@AccountWay,@ChargeMode,@UserCode,@CustTypeID,@ChargeTypeID";
                    break;
                case DbParamtersEnum.Update://存储过程  Proc_HSPR_CustDaily_Update
                    DBParam.CommandText = "Proc_HSPR_CustDaily_Update";
                    DBParam.CommandType = CommandType.StoredProcedure;
                    DBParam.ProcParamters = "@DailyID,@CommID,@SearchUserCode,@StartDate,@EndDate,@DailyType,@CustID,@RoomID,@ReceID,@ChargeAmount,@AccountWay,@ChargeMode,@UserCode,@CustTypeID,@ChargeTypeID";
                    break;
                case DbParamtersEnum.Delete://存储过程  Proc_HSPR_CustDaily_Delete
                    DBParam.CommandText = "Proc_HSPR_CustDaily_Delete";
                    DBParam.CommandType = CommandType.StoredProcedure;
                    DBParam.ProcParamters = "@DailyID";
                    break;
                case DbParamtersEnum.Filter://存储过程  Proc_HSPR_CustDaily_Filter
                    DBParam.CommandText = "Proc_HSPR_CustDaily_Filter";
                    DBParam.CommandType = CommandType.StoredProcedure;
                    DBParam.ProcParamters = "@SQLEx";
                    // Filter and GetMaxNum build the same condition text from the current Item.
                    Filter = GetFilterFields();
                    DBParam.Add("SQLEx", Filter, 1000);
                    break;
                case DbParamtersEnum.GetMaxNum://Proc_HSPR_CustDaily_GetMaxNum
                    DBParam.CommandText = "Proc_HSPR_CustDaily_GetMaxNum";
                    DBParam.CommandType = CommandType.StoredProcedure;
                    // GetMaxNum names CommID and SQLEx. CommID comes from the field parameters
                    // added after the switch, and SQLEx comes from the line below.
                    DBParam.ProcParamters = "@CommID,@SQLEx";
                    Filter = GetFilterFields();
                    DBParam.Add("SQLEx", Filter, 1000);
                    break;
                case DbParamtersEnum.DeleteMain://Proc_HSPR_CustDaily_DeleteMain
                    DBParam.CommandText = "Proc_HSPR_CustDaily_DeleteMain";
                    DBParam.CommandType = CommandType.StoredProcedure;
                    // DeleteMain is narrowed by community and user code rather than by DailyID.
                    DBParam.ProcParamters = "@CommID,@UserCode";
                    break;
                case DbParamtersEnum.DeleteAll://Proc_HSPR_CustDaily_DeleteAll
                    DBParam.CommandText = "Proc_HSPR_CustDaily_DeleteAll";
                    DBParam.CommandType = CommandType.StoredProcedure;
                    // DeleteAll names only CommID.
                    DBParam.ProcParamters = "@CommID";
                    break;
                default:
                    break;
            }
            // Added for every operation, so even single-key deletes carry all fifteen values.
            DBParam.Add("DailyID", Item.DailyID, SqlDbType.BigInt);
            DBParam.Add("CommID", Item.CommID, SqlDbType.Int);
            DBParam.Add("SearchUserCode", Item.SearchUserCode, 20);
            // StartDate and EndDate are passed as DateTime parameters; nothing here checks that
            // one precedes the other.
            DBParam.Add("StartDate", Item.StartDate, SqlDbType.DateTime);
            DBParam.Add("EndDate", Item.EndDate, SqlDbType.DateTime);
            DBParam.Add("DailyType", Item.DailyType, SqlDbType.SmallInt);
            DBParam.Add("CustID", Item.CustID, SqlDbType.BigInt);
            DBParam.Add("RoomID", Item.RoomID, SqlDbType.BigInt);
            DBParam.Add("ReceID", Item.ReceID, SqlDbType.BigInt);
            DBParam.Add("ChargeAmount", Item.ChargeAmount, SqlDbType.Decimal);
            DBParam.Add("AccountWay", Item.AccountWay, SqlDbType.SmallInt);
            DBParam.Add("ChargeMode", Item.ChargeMode, 20);
            DBParam.Add("UserCode", Item.UserCode, 20);
            DBParam.Add("CustTypeID", Item.CustTypeID, SqlDbType.BigInt);
            DBParam.Add("ChargeTypeID", Item.ChargeTypeID, SqlDbType.BigInt);

            return DBParam;
        }

        /// <summary>
        /// 过滤条件
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder Filter = new StringBuilder("");
            // DailyID 0 means no key condition; 42 yields " And DailyID='42'", with the number
            // written inside quotes.
            if (mItem.DailyID != 0)
            {
                Filter.Append(" And DailyID='" + mItem.DailyID.ToString() + "'");
            }

            // Appended verbatim after the key condition; a null SQLEx adds nothing, and with both
            // absent the result is empty.
            if (mItem.SQLEx != null)
            {
                Filter.Append(mItem.SQLEx.ToString());
            }

            return Filter.ToString();
        }
    }
}

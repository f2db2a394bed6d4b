/*
 * Builds the stored-procedure call description for the HSPR_CustomerLive table, which holds
 * occupancy, charging, area and bank-account columns for a room and customer pair. A caller fills
 * Item and calls SQLParamters with an operation kind. The switch chooses the procedure and its
 * parameter-name list. The three filter kinds attach the same where-fragment from GetFilterFields.
 * The common block then adds all 36 columns whatever the kind, so each procedure's list picks from
 * one full set of values.
 */
using System;
using System.Text;
using KernelDev.DataAccess;
using System.Data;
using DBComTables.House;
namespace RuleDataAchieve.House
{
    /// <summary>
    /// HSPR_CustomerLive
    /// </summary>
    public class RDAHSPRCustomerLive
    {
        /// <summary>
        /// Read through Item by SQLParamters and directly by GetFilterFields, so both always see
        /// the same row. A null assigned through Item makes either method throw
        /// NullReferenceException.
        /// </summary>
        private TbHSPRCustomerLive mItem;
        public RDAHSPRCustomerLive()
        {
            // A fresh row has LiveID 0, so a filter built before any assignment carries no key
            // test.
            Item = new TbHSPRCustomerLive();
        }
        public TbHSPRCustomerLive Item
        {
            get { return mItem; }
            set { mItem = value; }
        }
        /// <summary>
        /// 返回 CommandText,CommandType, ProcParamters对象实例
        /// </summary>
        /// <param name="Type">参数类型</param>
        /// <returns></returns>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder SBSQLEx = new StringBuilder("");
            DbParamters DP = new DbParamters();
            string SQLEx = "";
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    DP.CommandText = "Proc_HSPR_CustomerLive_Insert";
                    DP.CommandType = CommandType.StoredProcedure;
                    // Lists all 36 columns in the same order as the common block below. Update
                    // uses the identical list, so a new column goes into both strings and the
                    // block.
                    DP.ProcParamters = "@LiveID,@RoomID,@CustID,@LiveType,@SubmitTime,@FittingTime,@StayTime,@StayType,@ChargingTime,@ChargeCause,@ChargeTime,@ContractSign,@PurchaseArea,@PropertyArea,@RightsSign,@PropertyUses,@StartDate,@EndDate,@ReletDate,@IsActive,@IsDelLive,@IsDebts,@IsSale,@BankName,@BankIDs,@BankAccount,@BankAgreement,@BankCode,@BankNo,@BankProvince,@BankCity,@BankInfo,@BankPaperName,@BankPaperCode,@BankMobilePhone,@BankCustCode";
                    break;
                case DbParamtersEnum.Update:
                    DP.CommandText = "Proc_HSPR_CustomerLive_Update";
                    DP.CommandType = CommandType.StoredProcedure;
                    DP.ProcParamters = "@LiveID,@RoomID,@CustID,@LiveType,@SubmitTime,@FittingTime,@StayTime,@StayType,@ChargingTime,@ChargeCause,@ChargeTime,@ContractSign,@PurchaseArea,@PropertyArea,@RightsSign,@PropertyUses,@StartDate,@EndDate,@ReletDate,@IsActive,@IsDelLive,@IsDebts,@IsSale,@BankName,@BankIDs,@BankAccount,@BankAgreement,@BankCode,@BankNo,@BankProvince,@BankCity,@BankInfo,@BankPaperName,@BankPaperCode,@BankMobilePhone,@BankCustCode";
                    break;
                case DbParamtersEnum.Delete:
                    DP.CommandText = "Proc_HSPR_CustomerLive_Delete";
                    DP.CommandType = CommandType.StoredProcedure;
                    // Removes one occupancy record by its own key.
                    DP.ProcParamters = "@LiveID";
                    break;
                case DbParamtersEnum.DeleteMain:
                    DP.CommandText = "Proc_HSPR_CustomerLive_DeleteMain";
                    DP.CommandType = CommandType.StoredProcedure;
                    // Keyed on CustID instead of LiveID, so this kind acts on the customer, which
                    // can cover several occupancy rows.
                    DP.ProcParamters = "@CustID";
                    break;
                case DbParamtersEnum.Filter:
                    DP.CommandText = "Proc_HSPR_CustomerLive_Filter";
                    DP.CommandType = CommandType.StoredProcedure;
                    DP.ProcParamters = "@SQLEx";
                    SQLEx = GetFilterFields();
                    // The 1000 passed here matches the other filter kinds, which all take only
                    // @SQLEx.
                    DP.Add("SQLEx", SQLEx, 1000);
                    break;
                case DbParamtersEnum.HisFilter:
                    DP.CommandText = "Proc_HSPR_CustomerLive_HisFilter";
                    DP.CommandType = CommandType.StoredProcedure;
                    DP.ProcParamters = "@SQLEx";
                    // Same fragment as Filter; only the procedure name differs.
                    SQLEx = GetFilterFields();
                    DP.Add("SQLEx", SQLEx, 1000);
                    break;
                case DbParamtersEnum.AllFilter:
                    DP.CommandText = "Proc_HSPR_CustomerLive_AllFilter";
                    DP.CommandType = CommandType.StoredProcedure;
                    DP.ProcParamters = "@SQLEx";
                    // Same fragment again, sent to the AllFilter procedure.
                    SQLEx = GetFilterFields();
                    DP.Add("SQLEx", SQLEx, 1000);
                    break;
                // An unknown kind returns a result without CommandText but still carrying every
                // column.
                default:
                    break;
            }
            #region *非复合查询*
            // Ids are BigInt, the Is* flags are SmallInt, times and dates are DateTime, and the
            // two areas are Decimal. Text columns pass a number (20, 30 or 50) in place of a
            // SqlDbType.
            DP.Add("LiveID", Item.LiveID, SqlDbType.BigInt);
            DP.Add("RoomID", Item.RoomID, SqlDbType.BigInt);
            DP.Add("CustID", Item.CustID, SqlDbType.BigInt);
            DP.Add("LiveType", Item.LiveType, SqlDbType.SmallInt);
            DP.Add("SubmitTime", Item.SubmitTime, SqlDbType.DateTime);
            DP.Add("FittingTime", Item.FittingTime, SqlDbType.DateTime);
            DP.Add("StayTime", Item.StayTime, SqlDbType.DateTime);
            DP.Add("StayType", Item.StayType, 20);
            DP.Add("ChargingTime", Item.ChargingTime, SqlDbType.DateTime);
            DP.Add("ChargeCause", Item.ChargeCause, 50);
            DP.Add("ChargeTime", Item.ChargeTime, SqlDbType.DateTime);
            DP.Add("ContractSign", Item.ContractSign, 20);
            DP.Add("PurchaseArea", Item.PurchaseArea, SqlDbType.Decimal);
            DP.Add("PropertyArea", Item.PropertyArea, SqlDbType.Decimal);
            DP.Add("RightsSign", Item.RightsSign, 20);
            DP.Add("PropertyUses", Item.PropertyUses, 20);
            DP.Add("StartDate", Item.StartDate, SqlDbType.DateTime);
            DP.Add("EndDate", Item.EndDate, SqlDbType.DateTime);
            DP.Add("ReletDate", Item.ReletDate, SqlDbType.DateTime);
            DP.Add("IsActive", Item.IsActive, SqlDbType.SmallInt);
            DP.Add("IsDelLive", Item.IsDelLive, SqlDbType.SmallInt);
            DP.Add("IsDebts", Item.IsDebts, SqlDbType.SmallInt);
            DP.Add("IsSale", Item.IsSale, SqlDbType.SmallInt);
            DP.Add("BankName", Item.BankName, 20);
            DP.Add("BankIDs", Item.BankIDs, 50);
            DP.Add("BankAccount", Item.BankAccount, 30);
            DP.Add("BankAgreement", Item.BankAgreement, 50);
            DP.Add("BankCode", Item.BankCode, 20);
            DP.Add("BankNo", Item.BankNo, 20);
            DP.Add("BankProvince", Item.BankProvince, 50);
            DP.Add("BankCity", Item.BankCity, 50);
            DP.Add("BankInfo", Item.BankInfo, 50);
            DP.Add("BankPaperName", Item.BankPaperName, 50);
            DP.Add("BankPaperCode", Item.BankPaperCode, 50);
            DP.Add("BankMobilePhone", Item.BankMobilePhone, 50);
            DP.Add("BankCustCode", Item.BankCustCode, 50);
            #endregion

            return DP;
        }

        /// <summary>
        /// 为Filter过程构造查询关键字
        /// </summary>
        /// <returns></returns>
        private string GetFilterFields()
        {

            StringBuilder SBSQLEx = new StringBuilder("");
            // Quotes the key. For example, LiveID 9 and Item.SQLEx " And RoomID=4" give " And
            // LiveID='9' And RoomID=4".
            if (mItem.LiveID != 0)
            {
                SBSQLEx.Append(" And LiveID='" + mItem.LiveID + "'");
            }
            if (mItem.SQLEx != null)
            {
                // A null Item.SQLEx adds nothing. With LiveID also 0, the result is the empty
                // string.
                SBSQLEx.Append(mItem.SQLEx);
            }
            return SBSQLEx.ToString();
        }
    }
}

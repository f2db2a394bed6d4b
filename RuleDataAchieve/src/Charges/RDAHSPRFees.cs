/*
 * Builds stored-procedure call descriptions for fee records from the Item object. SQLParamters
 * maps each operation to its procedure: plain Insert, Update and Delete; four read variants
 * (Filter, FloorFilter, SearchFilter, HandFilter) that each take one SQLEx condition; GetMaxNum;
 * and a lease-contract insert whose name list adds LeaseContractSetID. After the switch, the same
 * 38 fields of Item are added as parameters whatever the operation. The SQLEx text comes from
 * GetFilterFields, which combines FeesID and Item.SQLEx and is rebuilt on each call.
 */
using System;
using System.Text;
using System.Data;
using KernelDev.DataAccess;

namespace RuleDataAchieve.Charges
{
    /// <summary>
    /// RDAHSPRFees 的摘要说明
    /// </summary>
    public class RDAHSPRFees
    {
        /// <summary>
        /// Backing store for Item; GetFilterFields reads it directly.
        /// </summary>
        DBComTables.Charges.TbHSPRFees mItem;

        /// <summary>
        /// Starts with an empty fee record so the builder can run before a caller supplies one.
        /// </summary>
        public RDAHSPRFees()
        {
            Item = new DBComTables.Charges.TbHSPRFees();
        }

        /// <summary>
        /// Holds the caller's object by reference, so later edits are seen by the next SQLParamters
        /// call; null makes that call throw when fields are read.
        /// </summary>
        public DBComTables.Charges.TbHSPRFees Item
        {
            set { mItem = value; }
            get { return mItem; }
        }

        /// <summary>
        /// Returns a new collection per call. A Type not listed leaves the command unset but still
        /// carries all 38 field parameters.
        /// </summary>
        public KernelDev.DataAccess.DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder SQLBuilder = new StringBuilder("");
            KernelDev.DataAccess.DbParamters DBParam = new KernelDev.DataAccess.DbParamters();
            string Filter = "";
            switch (Type)
            {
                case DbParamtersEnum.Insert://存储过程  Proc_HSPR_Fees_Insert
                    DBParam.CommandText = "Proc_HSPR_Fees_Insert";
                    DBParam.CommandType = CommandType.StoredProcedure;
                    // Insert and Update name the same 36 parameters; OwnerFeesID and
                    // LeaseContractSetID are added below but are not in these lists.
                    DBParam.ProcParamters = "@FeesID,@CommID,@CostID,@CustID,@RoomID,@FeesDueDate,@FeesStateDate,@FeesEndDate,@DueAmount,"
                           + "@DebtsAmount,@WaivAmount,@PrecAmount,@PaidAmount,@RefundAmount,@IsAudit,@FeesMemo,@AccountFlag,@IsBank,"
                        + "@IsCharge,@CorpStanID,@StanID,@AccountsDueDate,@HandID,@MeterSign,@CalcAmount,@CalcAmount2,"
                        + "@IncidentID,@LeaseContID,@ContID,@PMeterID,@StanMemo,@UserCode,@OrderCode,@IsPast,@AssumeCustID,@ContSetID";
                    break;
                case DbParamtersEnum.Update://存储过程  Proc_HSPR_Fees_Update
                    DBParam.CommandText = "Proc_HSPR_Fees_Update";
                    DBParam.CommandType = CommandType.StoredProcedure;
                    DBParam.ProcParamters = "@FeesID,@CommID,@CostID,@CustID,@RoomID,@FeesDueDate,@FeesStateDate,@FeesEndDate,@DueAmount,"
                         + "@DebtsAmount,@WaivAmount,@PrecAmount,@PaidAmount,@RefundAmount,@IsAudit,@FeesMemo,@AccountFlag,@IsBank,"
                        + "@IsCharge,@CorpStanID,@StanID,@AccountsDueDate,@HandID,@MeterSign,@CalcAmount,@CalcAmount2,"
                        + "@IncidentID,@LeaseContID,@ContID,@PMeterID,@StanMemo,@UserCode,@OrderCode,@IsPast,@AssumeCustID,@ContSetID";
                    break;
                case DbParamtersEnum.Delete://存储过程  Proc_HSPR_Fees_Delete
                    DBParam.CommandText = "Proc_HSPR_Fees_Delete";
                    DBParam.CommandType = CommandType.StoredProcedure;
                    // Delete names only FeesID.
                    DBParam.ProcParamters = "@FeesID";
                    break;
                case DbParamtersEnum.Filter://存储过程  Proc_HSPR_Fees_Filter
                    DBParam.CommandText = "Proc_HSPR_Fees_Filter";
                    DBParam.CommandType = CommandType.StoredProcedure;
                    DBParam.ProcParamters = "@SQLEx";
                    // The four read variants differ only in procedure name, and each gets the same
                    // condition text built from the current Item.
                    Filter = GetFilterFields();
                    DBParam.Add("SQLEx", Filter, 1000);
                    break;
                case DbParamtersEnum.FloorFilter://存储过程  Proc_HSPR_Fees_ToFilter
                    // FloorFilter goes to the ToFilter procedure with the same single SQLEx
                    // parameter.
                    DBParam.CommandText = "Proc_HSPR_Fees_ToFilter";
                    DBParam.CommandType = CommandType.StoredProcedure;
                    DBParam.ProcParamters = "@SQLEx";
                    Filter = GetFilterFields();
                    DBParam.Add("SQLEx", Filter, 1000);
                    break;
                case DbParamtersEnum.SearchFilter://存储过程  Proc_HSPR_Fees_SearchFilter
                    DBParam.CommandText = "Proc_HSPR_Fees_SearchFilter";
                    DBParam.CommandType = CommandType.StoredProcedure;
                    DBParam.ProcParamters = "@SQLEx";
                    Filter = GetFilterFields();
                    DBParam.Add("SQLEx", Filter, 1000);
                    break;
                case DbParamtersEnum.HandFilter://存储过程  Proc_HSPR_HandFees_Filter
                    // HandFilter uses the HandFees procedure but the same fee-based condition
                    // text.
                    DBParam.CommandText = "Proc_HSPR_HandFees_Filter";
                    DBParam.CommandType = CommandType.StoredProcedure;
                    DBParam.ProcParamters = "@SQLEx";
                    Filter = GetFilterFields();
                    DBParam.Add("SQLEx", Filter, 1000);
                    break;
                case DbParamtersEnum.GetMaxNum://存储过程  Proc_HSPR_Fees_GetMaxNum
                    DBParam.CommandText = "Proc_HSPR_Fees_GetMaxNum";
                    DBParam.CommandType = CommandType.StoredProcedure;
                    // GetMaxNum also names CommID, which is supplied by the field parameters after
                    // the switch.
                    DBParam.ProcParamters = "@CommID,@SQLEx";
                    Filter = GetFilterFields();
                    DBParam.Add("SQLEx", Filter, 1000);
                    break;
                case DbParamtersEnum.LeaseContractFeesInsert://Proc_Tb_Lease_Fees_Insert
                    DBParam.CommandText = "Proc_Tb_Lease_Fees_Insert";
                    DBParam.CommandType = CommandType.StoredProcedure;
                    // Uses the same 36 names as Insert, plus LeaseContractSetID at the end, for 37
                    // in all.
                    DBParam.ProcParamters = "@FeesID,@CommID,@CostID,@CustID,@RoomID,@FeesDueDate,@FeesStateDate,@FeesEndDate,@DueAmount,"
                          + "@DebtsAmount,@WaivAmount,@PrecAmount,@PaidAmount,@RefundAmount,@IsAudit,@FeesMemo,@AccountFlag,@IsBank,"
                       + "@IsCharge,@CorpStanID,@StanID,@AccountsDueDate,@HandID,@MeterSign,@CalcAmount,@CalcAmount2,"
                       + "@IncidentID,@LeaseContID,@ContID,@PMeterID,@StanMemo,@UserCode,@OrderCode,@IsPast,@AssumeCustID,@ContSetID"
                       + ",@LeaseContractSetID";
                    break;

            }
            // Runs for every operation, so all 38 values, OwnerFeesID included, are always in the
            // collection.
            DBParam.Add("FeesID", Item.FeesID, SqlDbType.BigInt);
            DBParam.Add("CommID", Item.CommID, SqlDbType.Int);
            DBParam.Add("CostID", Item.CostID, SqlDbType.BigInt);
            DBParam.Add("CustID", Item.CustID, SqlDbType.BigInt);
            DBParam.Add("RoomID", Item.RoomID, SqlDbType.BigInt);
            DBParam.Add("FeesDueDate", Item.FeesDueDate, SqlDbType.DateTime);
            DBParam.Add("FeesStateDate", Item.FeesStateDate, SqlDbType.DateTime);
            DBParam.Add("FeesEndDate", Item.FeesEndDate, SqlDbType.DateTime);
            // The six amounts from DueAmount to RefundAmount are sent as decimals; nothing here
            // checks how they relate to each other.
            DBParam.Add("DueAmount", Item.DueAmount, SqlDbType.Decimal);
            DBParam.Add("DebtsAmount", Item.DebtsAmount, SqlDbType.Decimal);
            DBParam.Add("WaivAmount", Item.WaivAmount, SqlDbType.Decimal);
            DBParam.Add("PrecAmount", Item.PrecAmount, SqlDbType.Decimal);
            DBParam.Add("PaidAmount", Item.PaidAmount, SqlDbType.Decimal);
            DBParam.Add("RefundAmount", Item.RefundAmount, SqlDbType.Decimal);
            DBParam.Add("IsAudit", Item.IsAudit, SqlDbType.SmallInt);
            // FeesMemo, MeterSign, StanMemo, UserCode and OrderCode are strings added with sizes
            // 30, 20, 200, 20 and 50.
            DBParam.Add("FeesMemo", Item.FeesMemo, 30);
            DBParam.Add("AccountFlag", Item.AccountFlag, SqlDbType.Int);
            DBParam.Add("IsBank", Item.IsBank, SqlDbType.SmallInt);
            DBParam.Add("IsCharge", Item.IsCharge, SqlDbType.SmallInt);
            DBParam.Add("CorpStanID", Item.CorpStanID, SqlDbType.BigInt);
            DBParam.Add("StanID", Item.StanID, SqlDbType.BigInt);
            DBParam.Add("OwnerFeesID", Item.OwnerFeesID, SqlDbType.BigInt);
            DBParam.Add("AccountsDueDate", Item.AccountsDueDate, SqlDbType.DateTime);
            DBParam.Add("HandID", Item.HandID, SqlDbType.BigInt);
            DBParam.Add("MeterSign", Item.MeterSign, 20);
            DBParam.Add("CalcAmount", Item.CalcAmount, SqlDbType.Decimal);
            DBParam.Add("CalcAmount2", Item.CalcAmount2, SqlDbType.Decimal);
            DBParam.Add("IncidentID", Item.IncidentID, SqlDbType.BigInt);
            DBParam.Add("LeaseContID", Item.LeaseContID, SqlDbType.BigInt);
            DBParam.Add("ContID", Item.ContID, SqlDbType.BigInt);
            DBParam.Add("PMeterID", Item.PMeterID, SqlDbType.BigInt);
            DBParam.Add("StanMemo", Item.StanMemo, 200);
            DBParam.Add("UserCode", Item.UserCode, 20);
            DBParam.Add("OrderCode", Item.OrderCode, 50);
            DBParam.Add("IsPast", Item.IsPast, SqlDbType.SmallInt);
            DBParam.Add("AssumeCustID", Item.AssumeCustID, SqlDbType.BigInt);
            DBParam.Add("ContSetID", Item.ContSetID, SqlDbType.BigInt);
            // LeaseContractSetID is added as a string of size 50, not as a BigInt like the other
            // ID fields.
            DBParam.Add("LeaseContractSetID", Item.LeaseContractSetID, 50);
            return DBParam;
        }

        /// <summary>
        /// 过滤条件
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder Filter = new StringBuilder("");
            // FeesID 0 means no key condition; 7 yields " And FeesID= 7 ", with a trailing space
            // before whatever SQLEx adds.
            if (mItem.FeesID != 0)
            {
                Filter.Append(" And FeesID= " + mItem.FeesID.ToString() + " ");
            }

            // A null SQLEx adds nothing; otherwise its text follows the key condition directly.
            if (mItem.SQLEx != null)
            {
                Filter.Append(mItem.SQLEx.ToString());
            }


            // Empty when FeesID is 0 and SQLEx is null; the empty text is still added as SQLEx.
            return Filter.ToString();
        }
    }

}

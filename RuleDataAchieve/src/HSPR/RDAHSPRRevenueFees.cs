/*
 * Builds the stored-procedure call for one revenue fee record held in Item, keyed by RvFeesID.
 * SQLParamters maps the requested operation to a procedure name and a comma-separated
 * parameter-name list, then adds all twenty fields of Item as parameters whatever the operation.
 * For Filter it also adds a SQLEx fragment from GetFilterFields, made from RvFeesID and the
 * record's own SQLEx value. Item must be filled before SQLParamters is called.
 */
using System;
using System.Text;
using System.Data.SqlClient;
using KernelDev.DataAccess;
using DBComTables.TELTEVIA;
using System.Data;

namespace RuleDataAchieve.HSPR
{
    public class RDAHSPRRevenueFees
    {

        private TbHSPRRevenueFees mItem;
        /// <summary>
        /// The constructor sets Item to an empty record so both methods can read fields before a
        /// caller assigns one.
        /// </summary>
        public RDAHSPRRevenueFees()
        {
            Item = new TbHSPRRevenueFees();
        }

        /// <summary>
        /// Whatever record Item holds when SQLParamters runs supplies every bound value.
        /// </summary>
        public TbHSPRRevenueFees Item
        {
            set
            {
                mItem = value;
            }

            get
            {
                return mItem;
            }
        }

        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder SQLStr = new StringBuilder("");
            DbParamters Paramters = new DbParamters();
            string Sqlex = "";
            switch (Type)
            {
                // Insert and Update share one list, both starting with @RvFeesID, so the key is
                // supplied by the caller on insert as well as update.
                case DbParamtersEnum.Insert:
                    Paramters.CommandText = "Proc_HSPR_RevenueFees_Insert";
                    Paramters.CommandType = System.Data.CommandType.StoredProcedure;
                  Paramters.ProcParamters = "@RvFeesID,@CommID,@CostID,@RoomID,@FeesDueDate,@FeesStateDate,@FeesEndDate,@DueAmount,@DebtsAmount,@IsAudit,@FeesMemo,@AccountFlag,@CorpStanID,@StanID,@OwnerFeesID,@AccountsDueDate,@CalcAmount,@CalcAmount2,@ContID,@StanMemo";
                    break;
                case DbParamtersEnum.Update:
                    Paramters.CommandText = "Proc_HSPR_RevenueFees_Update";
                    Paramters.CommandType = System.Data.CommandType.StoredProcedure;
                  Paramters.ProcParamters =  "@RvFeesID,@CommID,@CostID,@RoomID,@FeesDueDate,@FeesStateDate,@FeesEndDate,@DueAmount,@DebtsAmount,@IsAudit,@FeesMemo,@AccountFlag,@CorpStanID,@StanID,@OwnerFeesID,@AccountsDueDate,@CalcAmount,@CalcAmount2,@ContID,@StanMemo";
                    break;
                // Delete is keyed by @RvFeesID alone.
                case DbParamtersEnum.Delete:
                    Paramters.CommandText = "Proc_HSPR_RevenueFees_Delete";
                    Paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    Paramters.ProcParamters = "@RvFeesID";
                    break;
                // Filter is the only case here that adds SQLEx, sized 1000; RvFeesID 30 with no
                // SQLEx gives " And RvFeesID='30'", and RvFeesID 0 with no SQLEx gives an empty
                // string.
                case DbParamtersEnum.Filter:
                    Paramters.CommandText = "Proc_HSPR_RevenueFees_Filter";
                    Paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    Paramters.ProcParamters = "@SQLEx";
                    Sqlex = GetFilterFields();
                    Paramters.Add("SQLEx",Sqlex, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;

            }
             // The fields are added after the switch, so every operation carries all twenty; the
             // list set above marks which ones the chosen procedure takes.
             Paramters.Add("RvFeesID", Item.RvFeesID, System.Data.SqlDbType.BigInt);
            Paramters.Add("CommID", Item.CommID, System.Data.SqlDbType.Int);
            Paramters.Add("CostID", Item.CostID, System.Data.SqlDbType.BigInt);
            Paramters.Add("RoomID", Item.RoomID, System.Data.SqlDbType.BigInt);
            Paramters.Add("FeesDueDate", Item.FeesDueDate, System.Data.SqlDbType.DateTime);
            Paramters.Add("FeesStateDate", Item.FeesStateDate, System.Data.SqlDbType.DateTime);
            Paramters.Add("FeesEndDate", Item.FeesEndDate, System.Data.SqlDbType.DateTime);
            Paramters.Add("DueAmount", Item.DueAmount, System.Data.SqlDbType.Decimal);
            Paramters.Add("DebtsAmount", Item.DebtsAmount, System.Data.SqlDbType.Decimal);
            Paramters.Add("IsAudit", Item.IsAudit, System.Data.SqlDbType.SmallInt);
            // FeesMemo gets a numeric third argument of 255 and StanMemo one of 200, rather than a
            // SqlDbType.
            Paramters.Add("FeesMemo", Item.FeesMemo, 255);
            Paramters.Add("AccountFlag", Item.AccountFlag, System.Data.SqlDbType.Int);
            Paramters.Add("CorpStanID", Item.CorpStanID, System.Data.SqlDbType.BigInt);
            Paramters.Add("StanID", Item.StanID, System.Data.SqlDbType.BigInt);
            // OwnerFeesID and ContID are bound as BigInt; AccountFlag is Int.
            Paramters.Add("OwnerFeesID", Item.OwnerFeesID, System.Data.SqlDbType.BigInt);
            Paramters.Add("AccountsDueDate", Item.AccountsDueDate, System.Data.SqlDbType.DateTime);
            Paramters.Add("CalcAmount", Item.CalcAmount, System.Data.SqlDbType.Decimal);
            Paramters.Add("CalcAmount2", Item.CalcAmount2, System.Data.SqlDbType.Decimal);
            Paramters.Add("ContID", Item.ContID, System.Data.SqlDbType.BigInt);
            Paramters.Add("StanMemo", Item.StanMemo, 200);
            return Paramters;
        }

        /// <summary>
        /// RvFeesID adds a condition only when non-zero, and SQLEx text is appended after it
        /// unchanged, so SQLEx must start with its own " And " to join.
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder Build = new StringBuilder("");
            if (mItem.RvFeesID != 0)
                Build.Append(" And RvFeesID='" + mItem.RvFeesID + "'") ;
            if (mItem.SQLEx != null)
                Build.Append(mItem.SQLEx.ToString());


            return Build.ToString();
        }
    }
}

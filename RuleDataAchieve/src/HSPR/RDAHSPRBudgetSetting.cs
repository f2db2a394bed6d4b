/*
 * Builds the stored-procedure call for one budget setting row held in Item, keyed by IID.
 * SQLParamters chooses the procedure name and comma-separated parameter-name list for the
 * requested operation, then adds all thirteen fields of Item as parameters in every case. For
 * Filter it also adds a SQLEx fragment built by GetFilterFields from IID and the record's own
 * SQLEx value. Item must be filled before SQLParamters is called.
 */
using System;
using System.Text;
using System.Data.SqlClient;
using KernelDev.DataAccess;
using DBComTables.TELTEVIA;
using System.Data;

namespace RuleDataAchieve.HSPR
{
    public class RDAHSPRBudgetSetting
    {

        private TbHSPRBudgetSetting mItem;
        /// <summary>
        /// Item starts as an empty record so both methods can read its fields before a caller
        /// replaces it.
        /// </summary>
        public RDAHSPRBudgetSetting()
        {
            Item = new TbHSPRBudgetSetting();
        }

        /// <summary>
        /// SQLParamters binds the fields of whatever record Item holds at call time.
        /// </summary>
        public TbHSPRBudgetSetting Item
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
                // Insert leaves out @IID and Update leads with it; the twelve remaining names
                // follow the same order as the Add calls, from @CommID to @IsDelete.
                case DbParamtersEnum.Insert:
                    Paramters.CommandText = "Proc_HSPR_BudgetSetting_Insert";
                    Paramters.CommandType = System.Data.CommandType.StoredProcedure;
                  Paramters.ProcParamters = "@CommID,@RoomID,@CostID,@DueDate,@BeginDate,@EndDate,@Price,@Area,@IncreType,@IncreRate,@IncrePeriod,@IsDelete";
                    break;
                case DbParamtersEnum.Update:
                    Paramters.CommandText = "Proc_HSPR_BudgetSetting_Update";
                    Paramters.CommandType = System.Data.CommandType.StoredProcedure;
                  Paramters.ProcParamters =  "@IID,@CommID,@RoomID,@CostID,@DueDate,@BeginDate,@EndDate,@Price,@Area,@IncreType,@IncreRate,@IncrePeriod,@IsDelete";
                    break;
                // Delete is keyed by @IID alone.
                case DbParamtersEnum.Delete:
                    Paramters.CommandText = "Proc_HSPR_BudgetSetting_Delete";
                    Paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    Paramters.ProcParamters = "@IID";
                    break;
                // Filter alone adds SQLEx, sized 1000; IID 9 with no SQLEx gives " And IID='9'",
                // and IID 0 with no SQLEx gives an empty string.
                case DbParamtersEnum.Filter:
                    Paramters.CommandText = "Proc_HSPR_BudgetSetting_Filter";
                    Paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    Paramters.ProcParamters = "@SQLEx";
                    Sqlex = GetFilterFields();
                    Paramters.Add("SQLEx",Sqlex, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;

            }
             // These adds run for every operation; the list chosen above names the parameters each
             // procedure uses.
             Paramters.Add("IID", Item.IID, System.Data.SqlDbType.BigInt);
            Paramters.Add("CommID", Item.CommID, System.Data.SqlDbType.Int);
            Paramters.Add("RoomID", Item.RoomID, System.Data.SqlDbType.BigInt);
            Paramters.Add("CostID", Item.CostID, System.Data.SqlDbType.BigInt);
            Paramters.Add("DueDate", Item.DueDate, System.Data.SqlDbType.DateTime);
            Paramters.Add("BeginDate", Item.BeginDate, System.Data.SqlDbType.DateTime);
            Paramters.Add("EndDate", Item.EndDate, System.Data.SqlDbType.DateTime);
            // Price, Area and IncreRate are bound as Decimal, IncreType and IsDelete as SmallInt,
            // and IncrePeriod as Int.
            Paramters.Add("Price", Item.Price, System.Data.SqlDbType.Decimal);
            Paramters.Add("Area", Item.Area, System.Data.SqlDbType.Decimal);
            Paramters.Add("IncreType", Item.IncreType, System.Data.SqlDbType.SmallInt);
            Paramters.Add("IncreRate", Item.IncreRate, System.Data.SqlDbType.Decimal);
            Paramters.Add("IncrePeriod", Item.IncrePeriod, System.Data.SqlDbType.Int);
            Paramters.Add("IsDelete", Item.IsDelete, System.Data.SqlDbType.SmallInt);
            return Paramters;
        }

        /// <summary>
        /// IID contributes a condition only when non-zero, and SQLEx text is appended after it
        /// unchanged, so SQLEx must start with its own " And " to join.
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder Build = new StringBuilder("");
            if (mItem.IID != 0)
                Build.Append(" And IID='" + mItem.IID + "'") ;
            if (mItem.SQLEx != null)
                Build.Append(mItem.SQLEx.ToString());

            return Build.ToString();
        }
    }
}

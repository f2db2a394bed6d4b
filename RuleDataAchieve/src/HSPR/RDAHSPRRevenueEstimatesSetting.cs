/*
 * Builds the stored-procedure call for one revenue estimate setting row held in Item, keyed by
 * IID. SQLParamters maps the requested operation to a procedure name and a comma-separated
 * parameter-name list, then adds all thirteen fields of Item as parameters whatever the operation.
 * For Filter it also adds a SQLEx fragment from GetFilterFields, combining IID with the record's
 * own SQLEx value. Item must be filled before SQLParamters is called.
 */
using System;
using System.Text;
using System.Data.SqlClient;
using KernelDev.DataAccess;
using DBComTables.TELTEVIA;
using System.Data;

namespace RuleDataAchieve.HSPR
{
    public class RDAHSPRRevenueEstimatesSetting
    {

        private TbHSPRRevenueEstimatesSetting mItem;
        /// <summary>
        /// Starting Item as an empty record lets both methods read fields before any record is
        /// assigned.
        /// </summary>
        public RDAHSPRRevenueEstimatesSetting()
        {
            Item = new TbHSPRRevenueEstimatesSetting();
        }

        /// <summary>
        /// SQLParamters reads the fields of the record Item holds at call time.
        /// </summary>
        public TbHSPRRevenueEstimatesSetting Item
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
                // Insert omits @IID and Update leads with it; the twelve other names run in the
                // Add order below, from @CommID to @CalcArea.
                case DbParamtersEnum.Insert:
                    Paramters.CommandText = "Proc_HSPR_RevenueEstimatesSetting_Insert";
                    Paramters.CommandType = System.Data.CommandType.StoredProcedure;
                  Paramters.ProcParamters = "@CommID,@RoomID,@StanID,@CostID,@FeesEndDate,@SetBeginDate,@SetEndDate,@ChargeCycle,@CalcBeginDate,@IsDelete,@ChangeDate,@CalcArea";
                    break;
                case DbParamtersEnum.Update:
                    Paramters.CommandText = "Proc_HSPR_RevenueEstimatesSetting_Update";
                    Paramters.CommandType = System.Data.CommandType.StoredProcedure;
                  Paramters.ProcParamters =  "@IID,@CommID,@RoomID,@StanID,@CostID,@FeesEndDate,@SetBeginDate,@SetEndDate,@ChargeCycle,@CalcBeginDate,@IsDelete,@ChangeDate,@CalcArea";
                    break;
                // Delete's list holds only the @IID key.
                case DbParamtersEnum.Delete:
                    Paramters.CommandText = "Proc_HSPR_RevenueEstimatesSetting_Delete";
                    Paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    Paramters.ProcParamters = "@IID";
                    break;
                // Filter alone adds SQLEx, sized 1000; IID 12 plus SQLEx " And IsDelete=0" gives "
                // And IID='12' And IsDelete=0".
                case DbParamtersEnum.Filter:
                    Paramters.CommandText = "Proc_HSPR_RevenueEstimatesSetting_Filter";
                    Paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    Paramters.ProcParamters = "@SQLEx";
                    Sqlex = GetFilterFields();
                    Paramters.Add("SQLEx",Sqlex, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;

            }
             // Every field is added for every operation; the list chosen above names the
             // parameters each procedure uses.
             Paramters.Add("IID", Item.IID, System.Data.SqlDbType.BigInt);
            // CommID is bound as BigInt in this class, while IID, RoomID, StanID and CostID are
            // BigInt as well.
            Paramters.Add("CommID", Item.CommID, System.Data.SqlDbType.BigInt);
            Paramters.Add("RoomID", Item.RoomID, System.Data.SqlDbType.BigInt);
            Paramters.Add("StanID", Item.StanID, System.Data.SqlDbType.BigInt);
            Paramters.Add("CostID", Item.CostID, System.Data.SqlDbType.BigInt);
            Paramters.Add("FeesEndDate", Item.FeesEndDate, System.Data.SqlDbType.DateTime);
            Paramters.Add("SetBeginDate", Item.SetBeginDate, System.Data.SqlDbType.DateTime);
            Paramters.Add("SetEndDate", Item.SetEndDate, System.Data.SqlDbType.DateTime);
            Paramters.Add("ChargeCycle", Item.ChargeCycle, System.Data.SqlDbType.Int);
            // CalcBeginDate and ChangeDate are DateTime, IsDelete is SmallInt and CalcArea is
            // Decimal, matching their positions in the Insert and Update lists.
            Paramters.Add("CalcBeginDate", Item.CalcBeginDate, System.Data.SqlDbType.DateTime);
            Paramters.Add("IsDelete", Item.IsDelete, System.Data.SqlDbType.SmallInt);
            Paramters.Add("ChangeDate", Item.ChangeDate, System.Data.SqlDbType.DateTime);
            Paramters.Add("CalcArea", Item.CalcArea, System.Data.SqlDbType.Decimal);
            return Paramters;
        }

        /// <summary>
        /// Returns an empty string when IID is 0 and SQLEx is null; the SQLEx text follows the IID
        /// condition unchanged and must supply its own leading " And ".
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

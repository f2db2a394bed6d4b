/*
 * Builds a KernelDev DbParamters object that sends the lease contract charge setting held in Item
 * to the Proc_HSPR_LeaseContractSetting Insert, Update, Delete or Filter procedure. The setting
 * ties a contract, customer, room and cost to a price, quantity, increase rule, date range, rent
 * waiver and late-payment terms. A caller fills Item, then calls SQLParamters with a
 * DbParamtersEnum value. The switch picks the procedure and its listed names, and all twenty-one
 * columns are added afterwards in every case. Filter also calls GetFilterFields to turn SetID and
 * SQLEx into the SQLEx text.
 */
using System;
using System.Linq;
using System.Text;
using DBComTables.TELTEVIA;
using KernelDev;
using KernelDev.DataAccess;
using System.Data;
namespace RuleDataAchieve.HSPR
{
    public class RDAHSPRLeaseContractSetting
    {
        /// <summary>
        /// Backing field read by GetFilterFields directly and by SQLParamters through Item.
        /// </summary>
        private TbHSPRLeaseContractSetting mItem;

        public RDAHSPRLeaseContractSetting()
        {
            // Item is non-null from construction. Assigning null later makes both methods throw
            // NullReferenceException.
            Item = new TbHSPRLeaseContractSetting();
        }

        public TbHSPRLeaseContractSetting Item
        {
            get { return mItem; }
            set { mItem = value; }
        }

        public KernelDev.DataAccess.DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder sSQLEx = new StringBuilder("");
            DbParamters dbParamters = new DbParamters();
            string fSQLEx = "";

            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    dbParamters.CommandText = "Proc_HSPR_LeaseContractSetting_Insert";
                    dbParamters.CommandType = CommandType.StoredProcedure;
                    // Insert and Update both list the same twenty-one names, one for each column
                    // added after the switch, in the same order.
                    dbParamters.ProcParamters = "@SetID,@ContID,@CommID,@CustID,@RoomID,@CostID,@ContPrice,@ContNum,@IncreType,@IncreRate,@IncrePeriod,@BeginDate,@EndDate,@DueDate,@CalcType,@IsWaiv,@WaivBeginDate,@WaivEndDate,@DelinRates,@DelinDelay,@ContPeriod";
                    break;
                case DbParamtersEnum.Update:
                    dbParamters.CommandText = "Proc_HSPR_LeaseContractSetting_Update";
                    dbParamters.CommandType = CommandType.StoredProcedure;
                    dbParamters.ProcParamters = "@SetID,@ContID,@CommID,@CustID,@RoomID,@CostID,@ContPrice,@ContNum,@IncreType,@IncreRate,@IncrePeriod,@BeginDate,@EndDate,@DueDate,@CalcType,@IsWaiv,@WaivBeginDate,@WaivEndDate,@DelinRates,@DelinDelay,@ContPeriod";
                    break;
                case DbParamtersEnum.Delete:
                    dbParamters.CommandText = "Proc_HSPR_LeaseContractSetting_Delete";
                    dbParamters.CommandType = CommandType.StoredProcedure;
                    // Delete is keyed by SetID alone.
                    dbParamters.ProcParamters = "@SetID";
                    break;
                case DbParamtersEnum.Filter:
                    dbParamters.CommandText = "Proc_HSPR_LeaseContractSetting_Filter";
                    dbParamters.CommandType = CommandType.StoredProcedure;
                    dbParamters.ProcParamters = "@SQLEx";
                    // Uses the current Item, so SetID or SQLEx must be set before asking for
                    // Filter.
                    fSQLEx = GetFilterFields();
                    // SQLEx is added ahead of the columns and is the first parameter in the Filter
                    // case.
                    dbParamters.Add("SQLEx", fSQLEx, 1000);
                    break;
                case DbParamtersEnum.UpdateState:

                    break;
                default:
                    break;
            }

            // Runs for every Type. The returned object always carries all twenty-one columns,
            // whichever subset ProcParamters names.
            dbParamters.Add("SetID", Item.SetID, SqlDbType.BigInt); //  设置标识 
            dbParamters.Add("ContID", Item.ContID, SqlDbType.BigInt); //  合同标识 
            dbParamters.Add("CommID", Item.CommID, SqlDbType.Int); //  公司ID 
            dbParamters.Add("CustID", Item.CustID, SqlDbType.BigInt); //  客户编号 
            dbParamters.Add("RoomID", Item.RoomID, SqlDbType.BigInt); //  房屋编号 
            dbParamters.Add("CostID", Item.CostID, SqlDbType.BigInt); //  费用编号 
            // Price and quantity are both passed as Decimal.
            dbParamters.Add("ContPrice", Item.ContPrice, SqlDbType.Decimal); //  合同单价 
            dbParamters.Add("ContNum", Item.ContNum, SqlDbType.Decimal); //  合同数量 
            // The increase settings go as SmallInt type, Decimal rate and Int period.
            dbParamters.Add("IncreType", Item.IncreType, SqlDbType.SmallInt); //  增减幅度类型 
            dbParamters.Add("IncreRate", Item.IncreRate, SqlDbType.Decimal); //  增减幅度 
            dbParamters.Add("IncrePeriod", Item.IncrePeriod, SqlDbType.Int); //  增减期限 
            // BeginDate, EndDate and DueDate are three distinct DateTime columns.
            dbParamters.Add("BeginDate", Item.BeginDate, SqlDbType.DateTime); //  起租日期 
            dbParamters.Add("EndDate", Item.EndDate, SqlDbType.DateTime); //  合同结束日期 
            dbParamters.Add("DueDate", Item.DueDate, SqlDbType.DateTime); //  截至日期/费用结束日期 
            dbParamters.Add("CalcType", Item.CalcType, SqlDbType.SmallInt); //  计算方式 
            // IsWaiv is a SmallInt flag, sent alongside its own waiver start and end dates.
            dbParamters.Add("IsWaiv", Item.IsWaiv, SqlDbType.SmallInt); //  是否免租 
            dbParamters.Add("WaivBeginDate", Item.WaivBeginDate, SqlDbType.DateTime); //  免租期始 
            dbParamters.Add("WaivEndDate", Item.WaivEndDate, SqlDbType.DateTime); //  免租期止 
            // The late-payment rate is Decimal and the delay is an Int day count.
            dbParamters.Add("DelinRates", Item.DelinRates, SqlDbType.Decimal); //  滞纳比例 
            dbParamters.Add("DelinDelay", Item.DelinDelay, SqlDbType.Int); //  滞纳缓期天数 
            dbParamters.Add("ContPeriod", Item.ContPeriod, SqlDbType.Int); //  合同期限月份 
            return dbParamters;
        }

        /// <summary>
        /// Returns a SetID clause followed by SQLEx. If SetID is 0 and SQLEx is null, the result is
        /// an empty string.
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder strWhere = new StringBuilder("");
            // A SetID of 0 counts as "no ID" and adds no clause.
            if (mItem.SetID  != 0)
            {
                // Unlike the sibling builders, the number is not quoted: SetID 7 gives " And
                // SetID=7 ". The trailing space separates it from SQLEx appended next.
                strWhere.Append(" And SetID=" + mItem.SetID.ToString()+" ");
            }
            if (mItem.SQLEx != null)
            {
                // Appended verbatim after the SetID clause.
                strWhere.Append(mItem.SQLEx.ToString());
            }
            return strWhere.ToString();
        }
     
    }
}

/*
 * Produces the stored-procedure call description for one row in Item that links OrganCode, CommID
 * and cost IDs to subject and cash-flow codes, auxiliary settings and flags. SQLParamters chooses
 * a procedure and @-name list for the operation, then adds all twenty-eight Item fields whatever
 * the operation. Filter also sends SQLEx from GetFilterFields and the IsComm value from Item, and
 * DeleteMain works on OrganCode alone.
 */
using KernelDev.DataAccess;
using System;
using System.Text;
using DBComTables.UFVoucher;

namespace RuleDataAchieve.UFVoucher
{
    /// <summary>
    /// 账务对应设置
    /// </summary>
    public class RDAUFVoucherOutSet
    {
        /// <summary>
        /// Backing field for Item, read directly by GetFilterFields; it must not be null when
        /// SQLParamters runs.
        /// </summary>
        private TbUFVoucherOutSet mItem;
        public RDAUFVoucherOutSet()
        {
            // An empty row lets both methods run before a caller assigns Item.
            Item = new TbUFVoucherOutSet();
        }
        public TbUFVoucherOutSet Item
        {
            get { return mItem; }
            set { mItem = value; }
        }

        #region 返回相应的操作存储过程参数
        /// <summary>
        /// 返回相应的操作存储过程参数
        /// </summary>
        /// <param name="Type"></param>
        /// <returns></returns>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder sbField = new StringBuilder("");
            DbParamters myParamters = new DbParamters();
            string szFilterFields = "";
            // Each case sets only the procedure name, the command type and its @-names;
            // UpdateState and unlisted values set no procedure, though field values are still
            // added below.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    myParamters.CommandText = "Proc_UFVoucher_OutSet_Insert";
                    myParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    // Insert and Update share one 27-name list. IsComm is not in it, but it is
                    // added below and used by Filter.
                    myParamters.ProcParamters = "@IID,@OrganCode,@CommID,@VouchSetType,@CorpCostID,@CostCode,@CostID,@SubjCode,@CashFlowCode,@ChargeMode,@PaymentMethod,@Auxiliary1,@Auxiliary2,@Auxiliary3,@Auxiliary4,@Auxiliary5,@IsAuxCust,@IsAuxRoom,@IsAuxPeriod,@IsAuxDetail,@ServiceChargeRate,@RateSubjCode,@AuxYear,@AuxTax,@AuxCostType,@AuxCostType3,@IsAuxBuild";
                    break;
                case DbParamtersEnum.Update:
                    myParamters.CommandText = "Proc_UFVoucher_OutSet_Update";
                    myParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    myParamters.ProcParamters = "@IID,@OrganCode,@CommID,@VouchSetType,@CorpCostID,@CostCode,@CostID,@SubjCode,@CashFlowCode,@ChargeMode,@PaymentMethod,@Auxiliary1,@Auxiliary2,@Auxiliary3,@Auxiliary4,@Auxiliary5,@IsAuxCust,@IsAuxRoom,@IsAuxPeriod,@IsAuxDetail,@ServiceChargeRate,@RateSubjCode,@AuxYear,@AuxTax,@AuxCostType,@AuxCostType3,@IsAuxBuild";
                    break;
                case DbParamtersEnum.Delete:
                    myParamters.CommandText = "Proc_UFVoucher_OutSet_Delete";
                    myParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    myParamters.ProcParamters = "@IID";
                    break;
                // DeleteMain names only @OrganCode, so it uses Item.OrganCode rather than an IID.
                case DbParamtersEnum.DeleteMain:
                    myParamters.CommandText = "Proc_UFVoucher_OutSet_DeleteMain";
                    myParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    myParamters.ProcParamters = "@OrganCode";
                    break;
                case DbParamtersEnum.Filter:
                    myParamters.CommandText = "Proc_UFVoucher_OutSet_Filter";
                    myParamters.CommandType = System.Data.CommandType.StoredProcedure;
                    // Filter takes @IsComm alongside @SQLEx. IsComm comes from Item, not from
                    // GetFilterFields, so Item.IsComm has to be set before filtering.
                    myParamters.ProcParamters = "@SQLEx,@IsComm";
                    szFilterFields = GetFilterFields();
                    myParamters.Add("SQLEx", szFilterFields, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
                default:
                    break;
            }

            // All 28 fields are added for every Type. The Add order does not follow the name list
            // above: CashFlowCode and PaymentMethod come after the Auxiliary fields here. Compare
            // the two lists by name when editing either.
            myParamters.Add("IID", Item.IID, System.Data.SqlDbType.BigInt);
            myParamters.Add("OrganCode", Item.OrganCode, 20);
            myParamters.Add("CommID", Item.CommID, System.Data.SqlDbType.Int);
            myParamters.Add("VouchSetType", Item.VouchSetType, System.Data.SqlDbType.SmallInt);
            myParamters.Add("CorpCostID", Item.CorpCostID, System.Data.SqlDbType.BigInt);
            myParamters.Add("CostCode", Item.CostCode, 40);
            myParamters.Add("CostID", Item.CostID, System.Data.SqlDbType.BigInt);
            myParamters.Add("SubjCode", Item.SubjCode, 50);
            myParamters.Add("ChargeMode", Item.ChargeMode, 50);
            myParamters.Add("Auxiliary1", Item.Auxiliary1, 100);
            myParamters.Add("Auxiliary2", Item.Auxiliary2, 100);
            myParamters.Add("Auxiliary3", Item.Auxiliary3, 100);
            myParamters.Add("Auxiliary4", Item.Auxiliary4, 100);
            myParamters.Add("Auxiliary5", Item.Auxiliary5, 100);
            myParamters.Add("CashFlowCode", Item.CashFlowCode, 20);
            myParamters.Add("PaymentMethod", Item.PaymentMethod, 50);
            // The IsAux flags, IsComm and IsAuxBuild are all SmallInt values.
            myParamters.Add("IsAuxCust", Item.IsAuxCust, System.Data.SqlDbType.SmallInt);
            myParamters.Add("IsAuxRoom", Item.IsAuxRoom, System.Data.SqlDbType.SmallInt);
            myParamters.Add("IsAuxPeriod", Item.IsAuxPeriod, System.Data.SqlDbType.SmallInt);
            myParamters.Add("IsAuxDetail", Item.IsAuxDetail, System.Data.SqlDbType.SmallInt);
            myParamters.Add("IsComm", Item.IsComm, System.Data.SqlDbType.SmallInt);
            // ServiceChargeRate is the only Decimal value; RateSubjCode and the Aux text fields
            // pass an integer instead of a type.
            myParamters.Add("ServiceChargeRate", Item.ServiceChargeRate, System.Data.SqlDbType.Decimal);
            myParamters.Add("RateSubjCode", Item.RateSubjCode, 50);
            myParamters.Add("AuxYear", Item.AuxYear, 100);
            myParamters.Add("AuxTax", Item.AuxTax, 100);
            myParamters.Add("AuxCostType", Item.AuxCostType, 100);
            myParamters.Add("AuxCostType3", Item.AuxCostType3, 100);
            myParamters.Add("IsAuxBuild", Item.IsAuxBuild, System.Data.SqlDbType.SmallInt);
            return myParamters;
        }

        /// <summary>
        /// 得到查询字段
        /// </summary>
        /// <returns></returns>
        private string GetFilterFields()
        {
            StringBuilder filterStrBuilder = new StringBuilder("");
            // An IID of zero adds no clause. Otherwise the ID is unquoted, so 4 gives " And
            // IID=4".
            if (mItem.IID != 0)
            {
                filterStrBuilder.Append(" And IID=" + mItem.IID.ToString());
            }
            // The caller's fragment follows the IID clause, so IID 4 plus " And CommID=2" gives "
            // And IID=4 And CommID=2"; with neither set the result is an empty string.
            if (mItem.SQLEx != null)
            {
                filterStrBuilder.Append(mItem.SQLEx.ToString());
            }
            return filterStrBuilder.ToString();
        }
        #endregion
    }
}

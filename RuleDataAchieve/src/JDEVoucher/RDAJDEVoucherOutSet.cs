/*
 * Wraps one outbound-interface setting record (TbJDEVoucherOutSet) and builds a call description
 * for the Proc_JDEVoucher_OutSet_* stored procedures. The caller fills Item and calls SQLParamters
 * with a DbParamtersEnum. The switch picks the procedure and its parameter-name list, and then
 * twenty-six record fields are added as parameters for every type. Besides Delete by IID there is
 * DeleteMain keyed by OrganCode. Filter takes both SQLEx and IsComm, and GetFilterFields builds
 * the SQLEx text from a nonzero IID plus Item.SQLEx.
 */
using System;
using System.Linq;
using System.Text;

namespace RuleDataAchieve.JDEVoucher
{
    /// <summary>
    /// 【对外接口设置】（前置设置） 
    /// </summary>
    public class RDAJDEVoucherOutSet
    {
        /// <summary>
        /// Read directly by GetFilterFields, so Item must hold a record before SQLParamters is
        /// called.
        /// </summary>
        private DBComTables.JDEVoucher.TbJDEVoucherOutSet mItem;

        /// <summary>
        /// 对象初始化
        /// </summary>
        public RDAJDEVoucherOutSet()
        {
            Item = new DBComTables.JDEVoucher.TbJDEVoucherOutSet();
        }

        /// <summary>
        /// 【对外接口设置】（前置设置） 
        /// </summary>
        public DBComTables.JDEVoucher.TbJDEVoucherOutSet Item
        {
            get
            {
                return mItem;
            }
            set
            {
                mItem = value;
            }
        }

        /// <summary>
        /// 获取对应Sql命令 
        /// </summary>
        /// <param name="Type">取Sql命令类型</param>
        public KernelDev.DataAccess.DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder SQLString = new StringBuilder("");
            KernelDev.DataAccess.DbParamters DbParams = new KernelDev.DataAccess.DbParamters();
            string FilterFields = "";

            // Type selects only the command and name list. The field parameters after the switch
            // are added in every case.
            switch (Type)
            {
                case DbParamtersEnum.Insert:

                    DbParams.CommandText = "Proc_JDEVoucher_OutSet_Insert";
                    DbParams.CommandType = System.Data.CommandType.StoredProcedure;
                    // Insert and Update list the same twenty-five names in the same order. IsComm
                    // is not among them, though it is added below.
                    DbParams.ProcParamters = "@IID,@OrganCode,@CommID,@VouchSetType,@CorpCostID,@CostCode,@CostID," +
                                                            "@SubjCode,@CashFlowCode,@ChargeMode,@PaymentMethod,@TaxRate,@CostPropType,@CostPropSign,@CostSplitSign,@CostLateFeeSign,@Auxiliary1," +
                                                            "@Auxiliary2,@Auxiliary3,@Auxiliary4,@Auxiliary5,@IsAuxCust,@IsAuxRoom,@IsAuxPeriod,@IsAuxDetail";

                    break;

                case DbParamtersEnum.Update:

                    DbParams.CommandText = "Proc_JDEVoucher_OutSet_Update";
                    DbParams.CommandType = System.Data.CommandType.StoredProcedure;
                    DbParams.ProcParamters = "@IID,@OrganCode,@CommID,@VouchSetType,@CorpCostID,@CostCode,@CostID," +
                                                            "@SubjCode,@CashFlowCode,@ChargeMode,@PaymentMethod,@TaxRate,@CostPropType,@CostPropSign,@CostSplitSign,@CostLateFeeSign,@Auxiliary1," +
                                                            "@Auxiliary2,@Auxiliary3,@Auxiliary4,@Auxiliary5,@IsAuxCust,@IsAuxRoom,@IsAuxPeriod,@IsAuxDetail";
                    break;

                case DbParamtersEnum.Delete:

                    DbParams.CommandText = "Proc_JDEVoucher_OutSet_Delete";
                    DbParams.CommandType = System.Data.CommandType.StoredProcedure;
                    // Delete keys on IID alone.
                    DbParams.ProcParamters = "@IID";

                    break;

                case DbParamtersEnum.DeleteMain:

                    // DeleteMain names only OrganCode, so the caller sets Item.OrganCode for it.
                    DbParams.CommandText = "Proc_JDEVoucher_OutSet_DeleteMain";
                    DbParams.CommandType = System.Data.CommandType.StoredProcedure;
                    DbParams.ProcParamters = "@OrganCode";

                    break;

                case DbParamtersEnum.Filter:

                    DbParams.CommandText = "Proc_JDEVoucher_OutSet_Filter";
                    DbParams.CommandType = System.Data.CommandType.StoredProcedure;
                    // Filter names IsComm as well as SQLEx. IsComm comes from Item and is added
                    // with the other fields below.
                    DbParams.ProcParamters = "@SQLEx,@IsComm";

                    FilterFields = GetFilterFields();
                    DbParams.Add("SQLEx", FilterFields, 1000);

                    break;

                case DbParamtersEnum.UpdateState:

                    // UpdateState sets no command, so the result carries only the field
                    // parameters.
                    break;
            }

            // IID and the cost IDs are added as BigInt, CommID as Int, and the flag fields as
            // SmallInt. Text fields are added with a number: 20, 40, 50 or 100.
            DbParams.Add("IID", Item.IID, System.Data.SqlDbType.BigInt);
            DbParams.Add("OrganCode", Item.OrganCode, 20);
            DbParams.Add("CommID", Item.CommID, System.Data.SqlDbType.Int);
            DbParams.Add("VouchSetType", Item.VouchSetType, System.Data.SqlDbType.SmallInt);
            DbParams.Add("CorpCostID", Item.CorpCostID, System.Data.SqlDbType.BigInt);
            DbParams.Add("CostCode", Item.CostCode, 40);
            DbParams.Add("CostID", Item.CostID, System.Data.SqlDbType.BigInt);
            DbParams.Add("SubjCode", Item.SubjCode, 50);
            DbParams.Add("ChargeMode", Item.ChargeMode, 50);
            DbParams.Add("PaymentMethod", Item.PaymentMethod, 50);
            DbParams.Add("TaxRate", Item.TaxRate, 50);
            DbParams.Add("CostPropType", Item.CostPropType, 50);
            DbParams.Add("CostPropSign", Item.CostPropSign, 50);
            DbParams.Add("CostSplitSign", Item.CostSplitSign, 50);
            DbParams.Add("CostLateFeeSign", Item.CostLateFeeSign, 50);
            DbParams.Add("Auxiliary1", Item.Auxiliary1, 100);
            DbParams.Add("Auxiliary2", Item.Auxiliary2, 100);
            DbParams.Add("Auxiliary3", Item.Auxiliary3, 100);
            DbParams.Add("Auxiliary4", Item.Auxiliary4, 100);
            DbParams.Add("Auxiliary5", Item.Auxiliary5, 100);
            // CashFlowCode is added here, after Auxiliary5, though the Insert and Update lists
            // name it right after SubjCode.
            DbParams.Add("CashFlowCode", Item.CashFlowCode, 20);
            DbParams.Add("IsAuxCust", Item.IsAuxCust, System.Data.SqlDbType.SmallInt);
            DbParams.Add("IsAuxRoom", Item.IsAuxRoom, System.Data.SqlDbType.SmallInt);
            DbParams.Add("IsAuxPeriod", Item.IsAuxPeriod, System.Data.SqlDbType.SmallInt);
            DbParams.Add("IsAuxDetail", Item.IsAuxDetail, System.Data.SqlDbType.SmallInt);
            // IsComm is added for every type but named only in the Filter list.
            DbParams.Add("IsComm", Item.IsComm, System.Data.SqlDbType.SmallInt);


            return DbParams;
        }

        /// <summary>
        /// 获取过滤条件 
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder SQLString = new StringBuilder("");

            // An IID of 0 adds no clause. For example, IID 15 gives " And IID=15", with no quotes
            // because IID is numeric.
            if (mItem.IID != 0)
            {
                SQLString.Append(" And IID=" + mItem.IID.ToString());
            }

            // Appended directly after any IID clause, so SQLEx must start with its own " And ".
            // With IID 0 and SQLEx null the result is empty.
            if (mItem.SQLEx != null)
            {
                SQLString.Append(mItem.SQLEx.ToString());
            }

            return SQLString.ToString();
        }
    }
}

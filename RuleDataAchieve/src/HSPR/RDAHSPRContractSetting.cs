/*
 * Turns one contract charge setting record into a stored-procedure call description. SQLParamters
 * chooses the procedure name and @-name template for Insert, Update, Delete or Filter. It then
 * adds all eighteen record fields as typed parameters, whatever the operation. Filter also passes
 * SQLEx text from GetFilterFields, built from the SetID key and the record's own SQLEx. The caller
 * fills the record first, because it is read during the call.
 */
using System;
using System.Text;
using KernelDev.DataAccess;
using System.Data;

namespace RuleDataAchieve.HSPR
{
    public class RDAHSPRContractSetting
    {
        private DBComTables.TELTEVIA.TbHSPRContractSetting mItem;
        public RDAHSPRContractSetting()
        {
            Item = new DBComTables.TELTEVIA.TbHSPRContractSetting();
        }

        public DBComTables.TELTEVIA.TbHSPRContractSetting Item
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


        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder vStr = new StringBuilder("");
            DbParamters vRes = new DbParamters();
            string vFilter = "";
            switch (Type)
            {
                case DbParamtersEnum.Insert:

                    vRes.CommandText = "Proc_HSPR_ContractSetting_Insert";
                    vRes.CommandType = CommandType.StoredProcedure;
                    #region 参数模版
                    // Insert and Update share this eighteen-name template. It covers the price,
                    // quantity, increase type, rate and period, and the begin, end and due dates,
                    // each matched by an entry added below.
                    vRes.ProcParamters = "@SetID,@ContID,@CommID,@CustID,@RoomID,@CostID,@ContPrice,@ContNum,@IncreType,@IncreRate,@IncrePeriod,@BeginDate,@EndDate,@DueDate,@CalcType,@StandCommName,@StandCommID,@ChargeType";
                    #endregion
                    break;
                case DbParamtersEnum.Update:

                    vRes.CommandText = "Proc_HSPR_ContractSetting_Update";
                    vRes.CommandType = CommandType.StoredProcedure;
                    #region 参数模版
                    vRes.ProcParamters = "@SetID,@ContID,@CommID,@CustID,@RoomID,@CostID,@ContPrice,@ContNum,@IncreType,@IncreRate,@IncrePeriod,@BeginDate,@EndDate,@DueDate,@CalcType,@StandCommName,@StandCommID,@ChargeType";
                    #endregion
                    break;
                case DbParamtersEnum.Delete:

                    vRes.CommandText = "Proc_HSPR_ContractSetting_Delete";
                    vRes.CommandType = CommandType.StoredProcedure;
                    #region 参数模版
                    // Delete names only the SetID key, yet every field is still added after the
                    // switch.
                    vRes.ProcParamters = "@SetID";
                    #endregion
                    break;

                case DbParamtersEnum.Filter:
                    vRes.CommandText = "Proc_HSPR_ContractSetting_Filter";
                    vRes.CommandType = CommandType.StoredProcedure;
                    #region 参数模版
                    vRes.ProcParamters = "@SQLEx";
                    vFilter = GetFilterFields();
                    vRes.Add("SQLEx", vFilter, 1000);
                    #endregion
                    break; case DbParamtersEnum.UpdateState:

                    break;
            }

            #region Item model
            // Added for every Type. StandCommID and ChargeType are added as text with 100 as their
            // number, not as numeric types, and StandCommName gets 500.
            vRes.Add("SetID", mItem.SetID, SqlDbType.BigInt);
            vRes.Add("ContID", mItem.ContID, SqlDbType.BigInt);
            vRes.Add("CommID", mItem.CommID, SqlDbType.Int);
            vRes.Add("CustID", mItem.CustID, SqlDbType.BigInt);
            vRes.Add("RoomID", mItem.RoomID, SqlDbType.BigInt);
            vRes.Add("CostID", mItem.CostID, SqlDbType.BigInt);
            vRes.Add("ContPrice", mItem.ContPrice, SqlDbType.Decimal);
            vRes.Add("ContNum", mItem.ContNum, SqlDbType.Decimal);
            vRes.Add("IncreType", mItem.IncreType, SqlDbType.SmallInt);
            vRes.Add("IncreRate", mItem.IncreRate, SqlDbType.Decimal);
            vRes.Add("IncrePeriod", mItem.IncrePeriod, SqlDbType.Int);
            vRes.Add("BeginDate", mItem.BeginDate, SqlDbType.DateTime);
            vRes.Add("EndDate", mItem.EndDate, SqlDbType.DateTime);
            vRes.Add("DueDate", mItem.DueDate, SqlDbType.DateTime);
            vRes.Add("CalcType", mItem.CalcType, SqlDbType.SmallInt);
            vRes.Add("StandCommName", mItem.StandCommName, 500);
            vRes.Add("StandCommID", mItem.StandCommID, 100);
            vRes.Add("ChargeType", mItem.ChargeType, 100);


            #endregion


            return vRes;
        }
        /// <summary>
        /// Example: SetID 8 with SQLEx null gives " And SetID= 8 ". SetID 0 leaves out the key
        /// condition, so only the record's SQLEx, or an empty string, remains.
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder vStr = new StringBuilder("");
            if (mItem.SetID != 0)
            {
                // Unlike the other record types, the key number here is written without quotes,
                // with a space on each side.
                vStr.Append(" And SetID= " + mItem.SetID.ToString() + " ");
            }
            if (mItem.SQLEx != null)
            {
                vStr.Append(mItem.SQLEx.ToString());
            }
            return vStr.ToString();
        }
    }
}

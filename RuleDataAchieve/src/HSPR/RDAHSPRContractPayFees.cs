/*
 * Turns one contract payment fee record into a stored-procedure call description. SQLParamters
 * picks the procedure name and @-name template for Insert, Update, Delete, Filter or GetMaxNum. It
 * then adds all twenty record fields as typed parameters for every operation. Unlike the other
 * record types here, GetFilterFields writes no key condition. The SQLEx text passed to Filter and
 * GetMaxNum is just the record's own SQLEx, or an empty string.
 */
using System;
using System.Text;
using KernelDev.DataAccess;
using System.Data;

namespace RuleDataAchieve.HSPR
{
    public class RDAHSPRContractPayFees
    {
        private DBComTables.TELTEVIA.TbHSPRContractPayFees mItem;
        public RDAHSPRContractPayFees()
        {
            Item = new DBComTables.TELTEVIA.TbHSPRContractPayFees();
        }

        public DBComTables.TELTEVIA.TbHSPRContractPayFees Item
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

                    vRes.CommandText = "Proc_HSPR_ContractPayFees_Insert";
                    vRes.CommandType = CommandType.StoredProcedure;
                    #region 参数模版
                    // Insert and Update share this twenty-name template. Each name matches one
                    // entry added from the record below, in the same order.
                    vRes.ProcParamters = "@FeesID,@CommID,@CostID,@CustID,@RoomID,@FeesDueDate,@FeesStateDate,@FeesEndDate,@DueAmount,@DebtsAmount,@PayAmount,@IsCharge,@AccountsDueDate,@AccountFlag,@ContID,@PayMode,@PayDueDate,@PayBillsSign,@UnitBillsSign,@FeesMemo";
                    #endregion
                    break;
                case DbParamtersEnum.Update:

                    vRes.CommandText = "Proc_HSPR_ContractPayFees_Update";
                    vRes.CommandType = CommandType.StoredProcedure;
                    #region 参数模版
                    vRes.ProcParamters = "@FeesID,@CommID,@CostID,@CustID,@RoomID,@FeesDueDate,@FeesStateDate,@FeesEndDate,@DueAmount,@DebtsAmount,@PayAmount,@IsCharge,@AccountsDueDate,@AccountFlag,@ContID,@PayMode,@PayDueDate,@PayBillsSign,@UnitBillsSign,@FeesMemo";
                    #endregion
                    break;
                case DbParamtersEnum.Delete:

                    vRes.CommandText = "Proc_HSPR_ContractPayFees_Delete";
                    vRes.CommandType = CommandType.StoredProcedure;
                    #region 参数模版
                    // The key is FeesID. The other nineteen fields are still added after the
                    // switch.
                    vRes.ProcParamters = "@FeesID";
                    #endregion
                    break;

                case DbParamtersEnum.Filter:
                    vRes.CommandText = "Proc_HSPR_ContractPayFees_Filter";
                    vRes.CommandType = CommandType.StoredProcedure;
                    #region 参数模版
                    vRes.ProcParamters = "@SQLEx";
                    vFilter = GetFilterFields();
                    vRes.Add("SQLEx", vFilter, 1000);
                    #endregion
                    break;
                case DbParamtersEnum.GetMaxNum:
                    vRes.CommandText = "Proc_HSPR_ContractPayFees_GetMaxNum";
                    vRes.CommandType = CommandType.StoredProcedure;
                    #region 参数模版
                    // Takes CommID from the record block below. The SQLEx text comes from
                    // GetFilterFields, which here uses only the record's SQLEx.
                    vRes.ProcParamters = "@CommID,@SQLEx";
                    vFilter = GetFilterFields();
                    vRes.Add("SQLEx", vFilter, 1000);
                    #endregion
                    break;
                case DbParamtersEnum.UpdateState:

                    break;
            }

            #region Item model
            // Added for every Type. IDs use BigInt except CommID, which uses Int, and amounts use
            // Decimal. The text fields get a number instead of a type: 20 for PayMode, 50 for both
            // bill signs and 255 for FeesMemo.
            vRes.Add("FeesID", mItem.FeesID, SqlDbType.BigInt);
            vRes.Add("CommID", mItem.CommID, SqlDbType.Int);
            vRes.Add("CostID", mItem.CostID, SqlDbType.BigInt);
            vRes.Add("CustID", mItem.CustID, SqlDbType.BigInt);
            vRes.Add("RoomID", mItem.RoomID, SqlDbType.BigInt);
            vRes.Add("FeesDueDate", mItem.FeesDueDate, SqlDbType.DateTime);
            vRes.Add("FeesStateDate", mItem.FeesStateDate, SqlDbType.DateTime);
            vRes.Add("FeesEndDate", mItem.FeesEndDate, SqlDbType.DateTime);
            vRes.Add("DueAmount", mItem.DueAmount, SqlDbType.Decimal);
            vRes.Add("DebtsAmount", mItem.DebtsAmount, SqlDbType.Decimal);
            vRes.Add("PayAmount", mItem.PayAmount, SqlDbType.Decimal);
            vRes.Add("IsCharge", mItem.IsCharge, SqlDbType.SmallInt);
            vRes.Add("AccountsDueDate", mItem.AccountsDueDate, SqlDbType.DateTime);
            vRes.Add("AccountFlag", mItem.AccountFlag, SqlDbType.Int);
            vRes.Add("ContID", mItem.ContID, SqlDbType.BigInt);
            vRes.Add("PayMode", mItem.PayMode, 20);
            vRes.Add("PayDueDate", mItem.PayDueDate, SqlDbType.DateTime);
            vRes.Add("PayBillsSign", mItem.PayBillsSign, 50);
            vRes.Add("UnitBillsSign", mItem.UnitBillsSign, 50);
            vRes.Add("FeesMemo", mItem.FeesMemo, 255);


            #endregion


            return vRes;
        }
        /// <summary>
        /// FeesID is never turned into a condition here, so a filter on it has to be written into
        /// SQLEx by the caller. Example: SQLEx " And ContID=4" is passed as " And ContID=4", and a
        /// null SQLEx gives an empty string.
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder vStr = new StringBuilder("");
            if (mItem.SQLEx != null)
            {
                vStr.Append(mItem.SQLEx.ToString());
            }
            return vStr.ToString();
        }
    }
}

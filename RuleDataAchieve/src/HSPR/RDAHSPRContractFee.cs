/*
 * Turns one contract fee record into a stored-procedure call description. SQLParamters selects the
 * procedure name and @-name template for Insert, Update, Delete, Filter or GetMaxNum, then adds
 * all nine record fields as typed parameters for every operation. Filter and GetMaxNum also pass
 * SQLEx text that GetFilterFields builds from the IID key and the record's own SQLEx. The caller
 * sets the record's fields before calling, because they are read during the call.
 */
using System;
using System.Text;
using KernelDev.DataAccess;
using System.Data;

namespace RuleDataAchieve.HSPR
{
    public class RDAHSPRContractFee
    {
        private DBComTables.TELTEVIA.TbHSPRContractFee mItem;
        public RDAHSPRContractFee()
        {
            Item = new DBComTables.TELTEVIA.TbHSPRContractFee();
        }

        public DBComTables.TELTEVIA.TbHSPRContractFee Item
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

                    vRes.CommandText = "Proc_HSPR_ContractFee_Insert";
                    vRes.CommandType = CommandType.StoredProcedure;
                    #region 参数模版
                    // Insert and Update share this nine-name template, which includes ContID and
                    // CostID alongside the fee period dates, DueAmount, FeesMemo and IsAccount.
                    vRes.ProcParamters = "@IID,@CommID,@ContID,@CostID,@FeesStateDate,@FeesEndDate,@DueAmount,@FeesMemo,@IsAccount";
                    #endregion
                    break;
                case DbParamtersEnum.Update:

                    vRes.CommandText = "Proc_HSPR_ContractFee_Update";
                    vRes.CommandType = CommandType.StoredProcedure;
                    #region 参数模版
                    vRes.ProcParamters = "@IID,@CommID,@ContID,@CostID,@FeesStateDate,@FeesEndDate,@DueAmount,@FeesMemo,@IsAccount";
                    #endregion
                    break;
                case DbParamtersEnum.Delete:

                    vRes.CommandText = "Proc_HSPR_ContractFee_Delete";
                    vRes.CommandType = CommandType.StoredProcedure;
                    #region 参数模版
                    vRes.ProcParamters = "@IID";
                    #endregion
                    break;

                case DbParamtersEnum.Filter:
                    vRes.CommandText = "Proc_HSPR_ContractFee_Filter";
                    vRes.CommandType = CommandType.StoredProcedure;
                    #region 参数模版
                    vRes.ProcParamters = "@SQLEx";
                    vFilter = GetFilterFields();
                    vRes.Add("SQLEx", vFilter, 1000);
                    #endregion
                    break;
                case DbParamtersEnum.GetMaxNum:
                    vRes.CommandText = "Proc_HSPR_ContractFee_GetMaxNum";
                    vRes.CommandType = CommandType.StoredProcedure;
                    #region 参数模版
                    // GetMaxNum names CommID, which comes from the record block below, plus the
                    // same filter text as Filter. Both are passed with 1000 as the number for
                    // SQLEx.
                    vRes.ProcParamters = "@CommID,@SQLEx";
                    vFilter = GetFilterFields();
                    vRes.Add("SQLEx", vFilter, 1000);
                    #endregion
                    break;
                case DbParamtersEnum.UpdateState:

                    break;
            }

            #region Item model
            // Runs for every Type. The dates use DateTime and the amounts use Decimal, while
            // FeesMemo is text added with 30 as its number.
            vRes.Add("IID", mItem.IID, SqlDbType.BigInt);
            vRes.Add("CommID", mItem.CommID, SqlDbType.Int);
            vRes.Add("ContID", mItem.ContID, SqlDbType.BigInt);
            vRes.Add("CostID", mItem.CostID, SqlDbType.BigInt);
            vRes.Add("FeesStateDate", mItem.FeesStateDate, SqlDbType.DateTime);
            vRes.Add("FeesEndDate", mItem.FeesEndDate, SqlDbType.DateTime);
            vRes.Add("DueAmount", mItem.DueAmount, SqlDbType.Decimal);
            vRes.Add("FeesMemo", mItem.FeesMemo, 30);
            vRes.Add("IsAccount", mItem.IsAccount, SqlDbType.SmallInt);


            #endregion


            return vRes;
        }
        /// <summary>
        /// Example: IID 5 with SQLEx " And ContID=9" gives " And IID='5' And ContID=9". IID 0 with
        /// SQLEx null gives an empty string.
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder vStr = new StringBuilder("");
            if (mItem.IID != 0)
            {
                vStr.Append(" And IID='" + mItem.IID.ToString() + "'");
            }
            if (mItem.SQLEx != null)
            {
                vStr.Append(mItem.SQLEx.ToString());
            }
            return vStr.ToString();
        }
    }
}

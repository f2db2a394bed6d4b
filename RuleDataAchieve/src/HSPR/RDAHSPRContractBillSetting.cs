/*
 * Turns one contract bill setting record, which has just IID and BillFlag, into a stored-procedure
 * call description. SQLParamters picks the procedure and @-name template for the operation. It
 * then adds both fields as typed parameters for every operation. Filter passes filter text built
 * by GetFilterFields from IID and the record's SQLEx. InsUpdate has its own procedure but the same
 * two-name template as Insert and Update.
 */
using System;
using System.Text;
using KernelDev.DataAccess;
using System.Data;

namespace RuleDataAchieve.HSPR
{
    public class RDAHSPRContractBillSetting
    {
        private DBComTables.TELTEVIA.TbHSPRContractBillSetting mItem;
        public RDAHSPRContractBillSetting()
        {
            Item = new DBComTables.TELTEVIA.TbHSPRContractBillSetting();
        }

        public DBComTables.TELTEVIA.TbHSPRContractBillSetting Item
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

                    vRes.CommandText = "Proc_HSPR_ContractBillSetting_Insert";
                    vRes.CommandType = CommandType.StoredProcedure;
                    #region 参数模版
                    // Two names only: the IID key and the BillFlag value, both added from the
                    // record after the switch.
                    vRes.ProcParamters = "@IID,@BillFlag";
                    #endregion
                    break;
                case DbParamtersEnum.Update:

                    vRes.CommandText = "Proc_HSPR_ContractBillSetting_Update";
                    vRes.CommandType = CommandType.StoredProcedure;
                    #region 参数模版
                    vRes.ProcParamters = "@IID,@BillFlag";
                    #endregion
                    break;
                case DbParamtersEnum.Delete:

                    vRes.CommandText = "Proc_HSPR_ContractBillSetting_Delete";
                    vRes.CommandType = CommandType.StoredProcedure;
                    #region 参数模版
                    vRes.ProcParamters = "@IID";
                    #endregion
                    break;

                case DbParamtersEnum.Filter:
                    vRes.CommandText = "Proc_HSPR_ContractBillSetting_Filter";
                    vRes.CommandType = CommandType.StoredProcedure;
                    #region 参数模版
                    vRes.ProcParamters = "@SQLEx";
                    vFilter = GetFilterFields();
                    vRes.Add("SQLEx", vFilter, 1000);
                    #endregion
                    break;
                // This is the only record type here with an InsUpdate case. It calls its own
                // procedure with the same @IID,@BillFlag template as Insert and Update.
                case DbParamtersEnum.InsUpdate:
                    vRes.CommandText = "Proc_HSPR_ContractBillSetting_InsUpdate";
                    vRes.CommandType = CommandType.StoredProcedure;
                    #region 参数模版
                    vRes.ProcParamters = "@IID,@BillFlag";
                    #endregion
                    break; 
                case DbParamtersEnum.UpdateState:

                    break;
            }

            #region Item model
            // Added for every operation, including Filter and Delete, so both values come from
            // whatever the record holds at call time.
            vRes.Add("IID", mItem.IID, SqlDbType.BigInt);
            vRes.Add("BillFlag", mItem.BillFlag, SqlDbType.SmallInt);
            #endregion


            return vRes;
        }
        /// <summary>
        /// Example: IID 12 with SQLEx null gives " And IID='12'". IID 0 with SQLEx " And
        /// BillFlag=1" gives " And BillFlag=1", because zero leaves out the key condition.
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

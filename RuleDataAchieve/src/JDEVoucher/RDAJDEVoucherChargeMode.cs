/*
 * Builds the stored-procedure call for a TbJDEVoucherChargeMode row, covering insert, update,
 * delete by IID and a filtered query. SQLParamters chooses the procedure and its ProcParamters
 * name list from the DbParamtersEnum value. It then adds the four item fields for every operation.
 * For Filter, GetFilterFields combines IID and SQLEx into the SQLEx condition string. Unlike the
 * other JDE voucher builders here, there is no DeleteMain case.
 */
using System;
using System.Data;
using System.Text;
using DBComTables.JDEVoucher;
using KernelDev.DataAccess;


namespace RuleDataAchieve.JDEVoucher
{
    /// <summary>
    /// 数据库访问类
    /// </summary>
    public class RDAJDEVoucherChargeMode
    {
        //数据层项
        private TbJDEVoucherChargeMode mItem;
        /// <summary>
        /// Creates a fresh TbJDEVoucherChargeMode so SQLParamters always has an item to read.
        /// </summary>
        public RDAJDEVoucherChargeMode()
        {
            Item = new TbJDEVoucherChargeMode();
        }

        /// <summary>
        /// 数据项
        /// </summary>
        public TbJDEVoucherChargeMode Item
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

        #region Parma
        /// <summary>
        /// 参数映射
        /// </summary>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder mSQLStr = new StringBuilder("");
            DbParamters mDbParamters = new DbParamters();
            string mSQlEx = "";
            // Insert and Update share one four-name list and Delete names only @IID. DeleteMain
            // has no case, so it behaves like UpdateState: no command settings, just the field
            // parameters.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    mDbParamters.CommandText = "Proc_JDEVoucher_ChargeMode_Insert";
                    mDbParamters.CommandType = CommandType.StoredProcedure;
                    mDbParamters.ProcParamters = "@IID,@OrganCode,@ChargeModeCode,@ChargeModeName";
                    break;
                case DbParamtersEnum.Update:
                    mDbParamters.CommandText = "Proc_JDEVoucher_ChargeMode_Update";
                    mDbParamters.CommandType = CommandType.StoredProcedure;
                    mDbParamters.ProcParamters = "@IID,@OrganCode,@ChargeModeCode,@ChargeModeName";
                    break;
                case DbParamtersEnum.Delete:
                    mDbParamters.CommandText = "Proc_JDEVoucher_ChargeMode_Delete";
                    mDbParamters.CommandType = CommandType.StoredProcedure;
                    mDbParamters.ProcParamters = "@IID";
                    break;
                // The condition string is computed from the current item and added ahead of the
                // field parameters.
                case DbParamtersEnum.Filter:
                    mDbParamters.CommandText = "Proc_JDEVoucher_ChargeMode_Filter";
                    mDbParamters.CommandType = CommandType.StoredProcedure;
                    mDbParamters.ProcParamters = "@SQLEx";
                    mSQlEx = GetFilterFields();
                    mDbParamters.Add("SQLEx", mSQlEx, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
            }
            // These four are added whatever Type was given, so Delete and Filter carry them too.
            mDbParamters.Add("IID", mItem.IID, SqlDbType.BigInt);
            mDbParamters.Add("OrganCode", mItem.OrganCode, 20);
            mDbParamters.Add("ChargeModeCode", mItem.ChargeModeCode, 50);
            mDbParamters.Add("ChargeModeName", mItem.ChargeModeName, 50);
            return mDbParamters;
        }

        /// <summary>
        /// 数据过滤
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder mSQLStr = new StringBuilder("");
            // An IID of 0 adds nothing. IID 9 gives " And IID= 9 " with a trailing space before
            // any SQLEx text.
            if (mItem.IID != 0)
            {
                mSQLStr.Append(" And IID= " + mItem.IID.ToString() + " ");
            }
            // SQLEx goes in unchanged. With IID 0 and SQLEx null, the result is an empty string.
            if (mItem.SQLEx != null)
            {
                mSQLStr.Append(mItem.SQLEx.ToString());
            }
            return mSQLStr.ToString();
        }
        #endregion
    }
}

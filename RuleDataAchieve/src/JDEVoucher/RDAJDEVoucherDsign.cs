/*
 * Builds the stored-procedure call for a TbJDEVoucherDsign row: insert, update, delete by IID,
 * delete by OrganCode and CommID, or a filtered query. SQLParamters sets the procedure name and
 * ProcParamters name list for the chosen DbParamtersEnum value. It then adds the five item fields
 * (IID, OrganCode, DsignSeq, DsignName, CommID) in every case. For Filter, GetFilterFields builds
 * the SQLEx condition from IID and SQLEx. Both methods read Item directly, so it must be filled
 * first.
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
    public class RDAJDEVoucherDsign
    {
        //数据层项
        private TbJDEVoucherDsign mItem;
        /// <summary>
        /// Starts with a fresh TbJDEVoucherDsign so SQLParamters always has an item to read.
        /// </summary>
        public RDAJDEVoucherDsign()
        {
            Item = new TbJDEVoucherDsign();
        }

        /// <summary>
        /// 数据项
        /// </summary>
        public TbJDEVoucherDsign Item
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
            // Insert and Update share one five-name list, Delete needs only @IID, and DeleteMain
            // names @OrganCode and @CommID.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    mDbParamters.CommandText = "Proc_JDEVoucher_Dsign_Insert";
                    mDbParamters.CommandType = CommandType.StoredProcedure;
                    mDbParamters.ProcParamters = "@IID,@OrganCode,@DsignSeq,@DsignName,@CommID";
                    break;
                case DbParamtersEnum.Update:
                    mDbParamters.CommandText = "Proc_JDEVoucher_Dsign_Update";
                    mDbParamters.CommandType = CommandType.StoredProcedure;
                    mDbParamters.ProcParamters = "@IID,@OrganCode,@DsignSeq,@DsignName,@CommID";
                    break;
                case DbParamtersEnum.Delete:
                    mDbParamters.CommandText = "Proc_JDEVoucher_Dsign_Delete";
                    mDbParamters.CommandType = CommandType.StoredProcedure;
                    mDbParamters.ProcParamters = "@IID";
                    break;
                case DbParamtersEnum.DeleteMain:
                    mDbParamters.CommandText = "Proc_JDEVoucher_Dsign_DeleteMain";
                    mDbParamters.CommandType = CommandType.StoredProcedure;
                    mDbParamters.ProcParamters = "@OrganCode,@CommID";
                    break;
                // The filter condition is added first, then the field parameters below follow as
                // for every other Type.
                case DbParamtersEnum.Filter:
                    mDbParamters.CommandText = "Proc_JDEVoucher_Dsign_Filter";
                    mDbParamters.CommandType = CommandType.StoredProcedure;
                    mDbParamters.ProcParamters = "@SQLEx";
                    mSQlEx = GetFilterFields();
                    mDbParamters.Add("SQLEx", mSQlEx, 1000);
                    break;
                // UpdateState, and any value without a case, adds only the field parameters and
                // sets no procedure.
                case DbParamtersEnum.UpdateState:
                    break;
            }
            // Added for every Type, even when the procedure's name list names fewer fields.
            mDbParamters.Add("IID", mItem.IID, SqlDbType.BigInt);
            mDbParamters.Add("OrganCode", mItem.OrganCode, 20);
            mDbParamters.Add("DsignSeq", mItem.DsignSeq, 10);
            mDbParamters.Add("DsignName", mItem.DsignName, 20);
            mDbParamters.Add("CommID", mItem.CommID, SqlDbType.Int);
            return mDbParamters;
        }

        /// <summary>
        /// 数据过滤
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder mSQLStr = new StringBuilder("");
            // IID 0 adds no condition. IID 42 gives " And IID=42" without a trailing space, so
            // SQLEx must begin with its own space to stay separated.
            if (mItem.IID != 0)
            {
                mSQLStr.Append(" And IID=" + mItem.IID.ToString());
            }
            // SQLEx is appended as given. When IID is 0 and SQLEx is null, the filter is an empty
            // string.
            if (mItem.SQLEx != null)
            {
                mSQLStr.Append(mItem.SQLEx.ToString());
            }
            return mSQLStr.ToString();
        }
        #endregion
    }
}

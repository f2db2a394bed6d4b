/*
 * Builds the stored-procedure call for a TbJDEVoucherAccount row: insert, update, delete by IID,
 * delete by OrganCode and CommID, or a filtered query. SQLParamters picks the procedure and its
 * ProcParamters name list from the DbParamtersEnum value. It then adds the six item fields (IID,
 * OrganCode, CompanyCode, CompanyName, CommID, JDECorpID) for every operation. For Filter,
 * GetFilterFields first turns IID and SQLEx into a single " And ..." condition string. Item must
 * hold the wanted values before SQLParamters runs, because both methods read it directly.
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
    public class RDAJDEVoucherAccount
    {
        //数据层项
        private TbJDEVoucherAccount mItem;
        /// <summary>
        /// Starts with a fresh TbJDEVoucherAccount, so the builders have an item before any caller
        /// assigns one.
        /// </summary>
        public RDAJDEVoucherAccount()
        {
            Item = new TbJDEVoucherAccount();
        }

        /// <summary>
        /// 数据项
        /// </summary>
        public TbJDEVoucherAccount Item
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
            // Insert and Update take the same six names, Delete takes only @IID, and DeleteMain
            // takes @OrganCode and @CommID.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    mDbParamters.CommandText = "Proc_JDEVoucher_Account_Insert";
                    mDbParamters.CommandType = CommandType.StoredProcedure;
                    mDbParamters.ProcParamters = "@IID,@OrganCode,@CompanyCode,@CompanyName,@CommID,@JDECorpID";
                    break;
                case DbParamtersEnum.Update:
                    mDbParamters.CommandText = "Proc_JDEVoucher_Account_Update";
                    mDbParamters.CommandType = CommandType.StoredProcedure;
                    mDbParamters.ProcParamters = "@IID,@OrganCode,@CompanyCode,@CompanyName,@CommID,@JDECorpID";
                    break;
                case DbParamtersEnum.Delete:
                    mDbParamters.CommandText = "Proc_JDEVoucher_Account_Delete";
                    mDbParamters.CommandType = CommandType.StoredProcedure;
                    mDbParamters.ProcParamters = "@IID";
                    break;
                case DbParamtersEnum.DeleteMain:
                    mDbParamters.CommandText = "Proc_JDEVoucher_Account_DeleteMain";
                    mDbParamters.CommandType = CommandType.StoredProcedure;
                    mDbParamters.ProcParamters = "@OrganCode,@CommID";
                    break;
                // The filter condition is built and added before the field parameters, and
                // Filter's name list holds only @SQLEx.
                case DbParamtersEnum.Filter:
                    mDbParamters.CommandText = "Proc_JDEVoucher_Account_Filter";
                    mDbParamters.CommandType = CommandType.StoredProcedure;
                    mDbParamters.ProcParamters = "@SQLEx";
                    mSQlEx = GetFilterFields();
                    mDbParamters.Add("SQLEx", mSQlEx, 1000);
                    break;
                // UpdateState, and any unlisted value, leaves the command settings as a new
                // DbParamters holds them and adds only the field parameters.
                case DbParamtersEnum.UpdateState:
                    break;
            }
            // Added for every Type, including Delete and Filter, whose name lists are shorter than
            // this set.
            mDbParamters.Add("IID", mItem.IID, SqlDbType.BigInt);
            mDbParamters.Add("OrganCode", mItem.OrganCode, 20);
            mDbParamters.Add("CompanyCode", mItem.CompanyCode, 20);
            mDbParamters.Add("CompanyName", mItem.CompanyName, 100);
            mDbParamters.Add("CommID", mItem.CommID, SqlDbType.Int);
            mDbParamters.Add("JDECorpID", mItem.JDECorpID, 20);
            return mDbParamters;
        }

        /// <summary>
        /// 数据过滤
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder mSQLStr = new StringBuilder("");
            // IID 0 means no IID condition. IID 42 gives " And IID= 42 " with a trailing space, so
            // an SQLEx such as "And CommID=7" still stays separated.
            if (mItem.IID != 0)
            {
                mSQLStr.Append(" And IID= " + mItem.IID.ToString() + " ");
            }
            // SQLEx is appended as given after the IID part. When IID is 0 and SQLEx is null, the
            // filter is an empty string.
            if (mItem.SQLEx != null)
            {
                mSQLStr.Append(mItem.SQLEx.ToString());
            }
            return mSQLStr.ToString();
        }
        #endregion
    }
}

/*
 * Builds the stored-procedure call for a TbJDEVoucherCorp row, keyed by the string JDECorpID
 * rather than a numeric IID. SQLParamters picks the insert, update, delete or filter procedure and
 * its ProcParamters name list. It then adds the six corp fields for every operation. For Filter,
 * GetFilterFields quotes JDECorpID into a condition and appends SQLEx. There is no DeleteMain
 * case.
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
    public class RDAJDEVoucherCorp
    {
        //数据层项
        private TbJDEVoucherCorp mItem;
        /// <summary>
        /// Gives a new instance a fresh TbJDEVoucherCorp so the builders can run before Item is
        /// assigned.
        /// </summary>
        public RDAJDEVoucherCorp()
        {
            Item = new TbJDEVoucherCorp();
        }

        /// <summary>
        /// 数据项
        /// </summary>
        public TbJDEVoucherCorp Item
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
            // Insert and Update pass all six corp fields, and Delete passes only @JDECorpID.
            // DeleteMain and UpdateState set no command settings.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    mDbParamters.CommandText = "Proc_JDEVoucher_Corp_Insert";
                    mDbParamters.CommandType = CommandType.StoredProcedure;
                    mDbParamters.ProcParamters = "@JDECorpID,@JDECorpCode,@JDECorpName,@JDECorpPID,@IsDirty,@UpTimes";
                    break;
                case DbParamtersEnum.Update:
                    mDbParamters.CommandText = "Proc_JDEVoucher_Corp_Update";
                    mDbParamters.CommandType = CommandType.StoredProcedure;
                    mDbParamters.ProcParamters = "@JDECorpID,@JDECorpCode,@JDECorpName,@JDECorpPID,@IsDirty,@UpTimes";
                    break;
                case DbParamtersEnum.Delete:
                    mDbParamters.CommandText = "Proc_JDEVoucher_Corp_Delete";
                    mDbParamters.CommandType = CommandType.StoredProcedure;
                    mDbParamters.ProcParamters = "@JDECorpID";
                    break;
                // Filter sends the built condition as its single listed parameter, added before
                // the field parameters.
                case DbParamtersEnum.Filter:
                    mDbParamters.CommandText = "Proc_JDEVoucher_Corp_Filter";
                    mDbParamters.CommandType = CommandType.StoredProcedure;
                    mDbParamters.ProcParamters = "@SQLEx";
                    mSQlEx = GetFilterFields();
                    mDbParamters.Add("SQLEx", mSQlEx, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
            }
            // JDECorpID and JDECorpPID are both added with 20 as the third argument, the same form
            // as the other string fields here.
            mDbParamters.Add("JDECorpID", mItem.JDECorpID, 20);
            mDbParamters.Add("JDECorpCode", mItem.JDECorpCode, 30);
            mDbParamters.Add("JDECorpName", mItem.JDECorpName, 50);
            mDbParamters.Add("JDECorpPID", mItem.JDECorpPID, 20);
            mDbParamters.Add("IsDirty", mItem.IsDirty, SqlDbType.SmallInt);
            mDbParamters.Add("UpTimes", mItem.UpTimes, SqlDbType.DateTime);
            return mDbParamters;
        }

        /// <summary>
        /// 数据过滤
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder mSQLStr = new StringBuilder("");
            // An empty JDECorpID adds no condition. Any other value is wrapped in single quotes
            // after each quote inside it is doubled, so ab'c becomes " And JDECorpID= 'ab''c' ".
            if (mItem.JDECorpID != "")
            {
                mSQLStr.Append(" And JDECorpID= '" + mItem.JDECorpID.ToString().Replace("'", "''") + "' ");
            }
            // SQLEx is appended unchanged after the corp condition and is not quote-doubled like
            // JDECorpID.
            if (mItem.SQLEx != null)
            {
                mSQLStr.Append(mItem.SQLEx.ToString());
            }
            return mSQLStr.ToString();
        }
        #endregion
    }
}

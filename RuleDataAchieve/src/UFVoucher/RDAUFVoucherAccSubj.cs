/*
 * Builds the stored-procedure call for one account-subject row held in Item. SQLParamters picks a
 * procedure name and its declared parameter list from the requested operation. It then adds a
 * parameter for every field of Item, whatever the operation. For Filter it first asks
 * GetFilterFields for a condition fragment and passes it as SQLEx. Field values are read when
 * SQLParamters runs, so callers fill in or replace Item before calling it.
 */
using KernelDev.DataAccess;
using System;
using System.Data;
using System.Linq;
using System.Text;

namespace RuleDataAchieve.UFVoucher
{
    public class RDAUFVoucherAccSubj
    {
        /// <summary>
        /// Backing store for Item. GetFilterFields reads this field directly while SQLParamters
        /// goes through the property, so both read the same object.
        /// </summary>
        private DBComTables.UFVoucher.TbUFVoucherAccSubj mItem;
        /// <summary>
        /// Starts with a fresh table object so SQLParamters and GetFilterFields can read fields
        /// before any caller assigns Item.
        /// </summary>
        public RDAUFVoucherAccSubj()
        {
            Item = new DBComTables.UFVoucher.TbUFVoucherAccSubj();
        }
        /// <summary>
        /// Item must not be null when SQLParamters runs, because every field parameter is read from
        /// it.
        /// </summary>
        public DBComTables.UFVoucher.TbUFVoucherAccSubj Item
        {
            set
            {
                mItem = value;
            }
            get
            {
                return mItem;
            }
        }

        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder SQL = new StringBuilder("");
            DbParamters Parms = new DbParamters();
            string strFilterFields = "";

            #region 参数拼接
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    Parms.CommandText = "Proc_UFVoucher_AccSubj_Insert";
                    Parms.CommandType = CommandType.StoredProcedure;
                    Parms.ProcParamters = "@IID,@OrganCode,@SubjType,@SubjCode,@SubjName,@DispName,@BalanOrient,@SubjLev,@CommID,@SubjectTypeID,@SubjectID,@IsDirty,@UpTimes,@UFCorpID";
                    break;
                case DbParamtersEnum.Update:
                    Parms.CommandText = "Proc_UFVoucher_AccSubj_Update";
                    Parms.CommandType = CommandType.StoredProcedure;
                    Parms.ProcParamters = "@IID,@OrganCode,@SubjType,@SubjCode,@SubjName,@DispName,@BalanOrient,@SubjLev,@CommID,@SubjectTypeID,@SubjectID,@IsDirty,@UpTimes,@UFCorpID";
                    break;
                case DbParamtersEnum.Delete:
                    Parms.CommandText = "Proc_UFVoucher_AccSubj_Delete";
                    Parms.CommandType = CommandType.StoredProcedure;
                    Parms.ProcParamters = "@IID";
                    break;
                // DeleteMain acts on the whole set keyed by OrganCode and CommID rather than on a
                // single IID.
                case DbParamtersEnum.DeleteMain:
                    Parms.CommandText = "Proc_UFVoucher_AccSubj_DeleteMain";
                    Parms.CommandType = CommandType.StoredProcedure;
                    Parms.ProcParamters = "@OrganCode,@CommID";
                    break;
                case DbParamtersEnum.Filter:
                    Parms.CommandText = "Proc_UFVoucher_AccSubj_Filter";
                    Parms.CommandType = CommandType.StoredProcedure;
                    Parms.ProcParamters = "@SQLEx";
                    // Filter is the only case that adds a parameter inside the switch, so SQLEx
                    // sits ahead of the field parameters in the collection.
                    strFilterFields = GetFilterFields();
                    Parms.Add("SQLEx", strFilterFields, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
            }
            // These adds run after the switch for every Type. String columns are passed with an
            // integer argument, and numeric and date columns with an explicit SqlDbType.
            Parms.Add("IID", Item.IID, SqlDbType.BigInt);
            Parms.Add("OrganCode", Item.OrganCode, 20);
            Parms.Add("SubjType", Item.SubjType, 20);
            Parms.Add("SubjCode", Item.SubjCode, 50);
            Parms.Add("SubjName", Item.SubjName, 50);
            Parms.Add("DispName", Item.DispName, 200);
            Parms.Add("BalanOrient", Item.BalanOrient, SqlDbType.SmallInt);
            Parms.Add("SubjLev", Item.SubjLev, SqlDbType.SmallInt);
            Parms.Add("CommID", Item.CommID, SqlDbType.Int);
            Parms.Add("SubjectTypeID", Item.SubjectTypeID, 30);
            Parms.Add("SubjectID", Item.SubjectID, 30);
            Parms.Add("IsDirty", Item.IsDirty, SqlDbType.SmallInt);
            Parms.Add("UpTimes", Item.UpTimes, SqlDbType.DateTime);
            Parms.Add("UFCorpID", Item.UFCorpID, 20);
            #endregion

            return Parms;
        }

        /// <summary>
        /// Each condition starts with " And", so conditions join by plain concatenation. With IID 0
        /// and SQLEx null the result is an empty string.
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder strFilterFields = new StringBuilder("");

            // IID 0 means no key condition. For example, IID 42 with SQLEx " And CommID=7" gives "
            // And IID=42 And CommID=7".
            if (mItem.IID != 0)
            {
                strFilterFields.Append(" And IID=" + mItem.IID.ToString());
            }

            // SQLEx is appended exactly as given, after the IID condition.
            if (mItem.SQLEx != null)
            {
                strFilterFields.Append(mItem.SQLEx.ToString());
            }

            return strFilterFields.ToString();

        }

    }
}

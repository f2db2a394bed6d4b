/*
 * Builds the stored-procedure call for a TbManagementSupplier row, keyed by the string
 * SupplierCode. SQLParamters sets the insert, update, delete or filter procedure and its
 * ProcParamters name list. It then adds all twenty-one supplier fields, from identity and
 * registration numbers to address, contact details and the IsDelete flag, for every operation. For
 * Filter, GetFilterFields turns SupplierCode and SQLEx into the SQLEx condition string. There is
 * no DeleteMain case.
 */
using System;
using System.Data;
using System.Text;
using DBComTables.Management;
using KernelDev.DataAccess;

namespace RuleDataAchieve.Management
{
    /// <summary>
    /// 数据库访问类
    /// </summary>
    public class RDAManagementSupplier
    {
        //数据层项
        private TbManagementSupplier mItem;

        /// <summary>
        /// Gives a new instance a fresh TbManagementSupplier so the builders can run before Item is
        /// assigned.
        /// </summary>
        public RDAManagementSupplier()
        {
            Item = new TbManagementSupplier();
        }

        /// <summary>
        /// 数据
        /// </summary>
        public TbManagementSupplier Item
        {
            get { return mItem; }
            // SQLParamters and GetFilterFields read mItem at call time, so assign the supplier
            // before building parameters.
            set { mItem = value; }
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
            // Insert and Update share the twenty-one-name list, and Delete names only
            // @SupplierCode. DeleteMain and UpdateState set no procedure.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    mDbParamters.CommandText = "Proc_Management_Supplier_Insert";
                    mDbParamters.CommandType = CommandType.StoredProcedure;
                    mDbParamters.ProcParamters = "@SupplierCode,@OrganCode,@CommID,@RefDate,@BussType,@BussName,@LegalPerson,@LegalPaperCode,@LicenseNum,@OrganizationCode,@RegNumber,@Province,@City,@Street,@Addr,@ZipCode,@ContactPerson,@ContactPhone,@MainBusiness,@Memo,@IsDelete";
                    break;
                case DbParamtersEnum.Update:
                    mDbParamters.CommandText = "Proc_Management_Supplier_Update";
                    mDbParamters.CommandType = CommandType.StoredProcedure;
                    mDbParamters.ProcParamters = "@SupplierCode,@OrganCode,@CommID,@RefDate,@BussType,@BussName,@LegalPerson,@LegalPaperCode,@LicenseNum,@OrganizationCode,@RegNumber,@Province,@City,@Street,@Addr,@ZipCode,@ContactPerson,@ContactPhone,@MainBusiness,@Memo,@IsDelete";
                    break;
                case DbParamtersEnum.Delete:
                    mDbParamters.CommandText = "Proc_Management_Supplier_Delete";
                    mDbParamters.CommandType = CommandType.StoredProcedure;
                    mDbParamters.ProcParamters = "@SupplierCode";
                    break;
                // Filter passes only the composed condition by name, added before the supplier
                // fields.
                case DbParamtersEnum.Filter:
                    mDbParamters.CommandText = "Proc_Management_Supplier_Filter";
                    mDbParamters.CommandType = CommandType.StoredProcedure;
                    mDbParamters.ProcParamters = "@SQLEx";
                    mSQlEx = GetFilterFields();
                    mDbParamters.Add("SQLEx", mSQlEx, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
            }
            // All twenty-one fields are added for every Type, in the same order as the insert and
            // update list.
            mDbParamters.Add("SupplierCode", mItem.SupplierCode, 36);
            mDbParamters.Add("OrganCode", mItem.OrganCode, 36);
            mDbParamters.Add("CommID", mItem.CommID, 36);
            // RefDate is added with the numeric form, 36, rather than a SqlDbType, like the code
            // and name fields around it.
            mDbParamters.Add("RefDate", mItem.RefDate, 36);
            mDbParamters.Add("BussType", mItem.BussType, 10);
            mDbParamters.Add("BussName", mItem.BussName, 36);
            mDbParamters.Add("LegalPerson", mItem.LegalPerson, 36);
            mDbParamters.Add("LegalPaperCode", mItem.LegalPaperCode, 36);
            mDbParamters.Add("LicenseNum", mItem.LicenseNum, 36);
            mDbParamters.Add("OrganizationCode", mItem.OrganizationCode, 36);
            mDbParamters.Add("RegNumber", mItem.RegNumber, 36);
            mDbParamters.Add("Province", mItem.Province, 36);
            mDbParamters.Add("City", mItem.City, 36);
            mDbParamters.Add("Street", mItem.Street, 36);
            // Addr takes 299, and MainBusiness and Memo take 3999. The other text fields use 36,
            // or 10 for BussType.
            mDbParamters.Add("Addr", mItem.Addr, 299);
            mDbParamters.Add("ZipCode", mItem.ZipCode, 36);
            mDbParamters.Add("ContactPerson", mItem.ContactPerson, 36);
            mDbParamters.Add("ContactPhone", mItem.ContactPhone, 36);
            mDbParamters.Add("MainBusiness", mItem.MainBusiness, 3999);
            mDbParamters.Add("Memo", mItem.Memo, 3999);
            // IsDelete is the only Int parameter, and it goes through Insert and Update. Delete
            // itself passes only @SupplierCode.
            mDbParamters.Add("IsDelete", mItem.IsDelete, SqlDbType.Int);
            return mDbParamters;
        }

        /// <summary>
        /// 数据过滤
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder mSQLStr = new StringBuilder("");
            // Any non-null SupplierCode, empty included, adds " And SupplierCode='...'" with inner
            // quotes doubled, so ab'c becomes 'ab''c'.
            if (mItem.SupplierCode != null)
            {
                mSQLStr.Append(" And SupplierCode='" + mItem.SupplierCode.ToString().Replace("'", "''") + "'");
            }
            // SQLEx is appended unchanged after the supplier condition. With both null, the result
            // is an empty string.
            if (mItem.SQLEx != null)
            {
                mSQLStr.Append(mItem.SQLEx.ToString());
            }
            return mSQLStr.ToString();
        }

        #endregion Parma
    }
}

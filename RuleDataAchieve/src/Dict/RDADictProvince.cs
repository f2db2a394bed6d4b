/*
 * Builds the stored-procedure call description for province dictionary rows. A caller sets Item to
 * a TbDictProvince and calls SQLParamters with an operation kind. It gets back a DbParamters
 * holding the procedure name, its ordered parameter-name list and Item's ProvinceID and
 * ProvinceName. The Filter and GetMaxNum kinds also pass an SQLEx text, which GetFilterFields
 * builds from the same Item. Item must therefore be filled before each call, and each call returns
 * a new DbParamters.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using KernelDev.DataAccess;
using DBComTables.Dict;

namespace RuleDataAchieve.Dict
{
    /// <summary>
    /// RDADictProvince
    /// </summary>
    public class RDADictProvince
    {
        /// <summary>
        /// Backing store for Item. GetFilterFields reads it directly, so the last object assigned
        /// through Item supplies both the values and the filter text.
        /// </summary>
        private TbDictProvince mItem;
        /// <summary>
        /// constructor
        /// </summary>
        public RDADictProvince()
        {
            // Starts with an empty TbDictProvince so the instance is usable at once. Assigning
            // null later makes SQLParamters throw a NullReferenceException on the field reads.
            Item = new TbDictProvince();
        }
        /// <summary>
        /// TbDictProvince
        /// </summary>
        public DBComTables.Dict.TbDictProvince Item
        {
            set { mItem = value; }
            get { return (mItem); }
        }
        /// <summary>
        /// SQL parameters
        /// </summary>
        public KernelDev.DataAccess.DbParamters SQLParamters(DbParamtersEnum Type)
        {
            System.Text.StringBuilder mSQlBuilder = new System.Text.StringBuilder("");
            KernelDev.DataAccess.DbParamters mParamters = new KernelDev.DataAccess.DbParamters();
            string GetFilter = "";
            // Type picks only the procedure name, the command type and the ProcParamters list.
            // Both field values are added after the switch in every case.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    mParamters.CommandText = "Proc_Dict_Province_Insert";
                    mParamters.CommandType = CommandType.StoredProcedure;
                    mParamters.ProcParamters = "@ProvinceID,@ProvinceName";
                    break;
                case DbParamtersEnum.Update:
                    mParamters.CommandText = "Proc_Dict_Province_Update";
                    mParamters.CommandType = CommandType.StoredProcedure;
                    mParamters.ProcParamters = "@ProvinceID,@ProvinceName";
                    break;
                case DbParamtersEnum.Delete:
                    mParamters.CommandText = "Proc_Dict_Province_Delete";
                    mParamters.CommandType = CommandType.StoredProcedure;
                    // Delete names only @ProvinceID, but ProvinceName is still added below.
                    mParamters.ProcParamters = "@ProvinceID";
                    break;
                case DbParamtersEnum.Filter:
                    mParamters.CommandText = "Proc_Dict_Province_Filter";
                    mParamters.CommandType = CommandType.StoredProcedure;
                    mParamters.ProcParamters = "@SQLEx";
                    // Example: ProvinceID 3 with SQLEx null gives GetFilter " And ProvinceID='3'".
                    GetFilter = GetFilterFields();
                    mParamters.Add("SQLEx", GetFilter, 1000);
                    break;
                case DbParamtersEnum.GetMaxNum:
                    mParamters.CommandText = "Proc_Dict_Province_GetMaxNum";
                    mParamters.CommandType = CommandType.StoredProcedure;
                    // Unlike the city version, GetMaxNum here names only @SQLEx, so any narrowing
                    // has to be carried in the filter text.
                    mParamters.ProcParamters = "@SQLEx";
                    GetFilter = GetFilterFields();
                    mParamters.Add("SQLEx", GetFilter, 1000);
                    break;
                // UpdateState, like any unmatched value, leaves the procedure name and command
                // type unset. Only the field values below are added.
                case DbParamtersEnum.UpdateState:
                    break;
            }
            // Parameter names are added without the @ prefix that ProcParamters uses. ProvinceName
            // is added with a numeric length, and ProvinceID with SqlDbType.Int.
            mParamters.Add("ProvinceID", Item.ProvinceID, System.Data.SqlDbType.Int);
            mParamters.Add("ProvinceName", Item.ProvinceName, 30);
            return (mParamters);
        }
        /// <summary>
        /// SQL 语句的组合  过滤条件 ProvinceID
        /// </summary>
        private string GetFilterFields()
        {
            System.Text.StringBuilder mSQlBuilder = new System.Text.StringBuilder("");
            // A ProvinceID of 0 means no ID condition. A non-zero ID is quoted, as in " And
            // ProvinceID='3'".
            if (mItem.ProvinceID != 0)
            {
                mSQlBuilder.Append(" And ProvinceID='" + mItem.ProvinceID.ToString() + "'");
            }
            // SQLEx is appended unchanged after the ID condition. If both are absent, the result
            // is an empty string.
            if (mItem.SQLEx != null)
            {
                mSQlBuilder.Append(mItem.SQLEx.ToString());
            }
            return (mSQlBuilder.ToString());
        }
    }
}

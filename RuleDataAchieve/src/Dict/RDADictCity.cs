/*
 * Builds the stored-procedure call description for city dictionary rows. A caller fills Item with
 * a TbDictCity, calls SQLParamters with an operation kind, and gets back a DbParamters. That
 * object carries the procedure name, its ordered parameter-name list and the values of CityID,
 * ProvinceID and CityName from Item. For the Filter and GetMaxNum kinds, GetFilterFields also
 * turns Item into an SQLEx text. Item must therefore hold the wanted values before each call, and
 * every call builds a fresh DbParamters.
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
    /// RDADictCity
    /// </summary>
    public class RDADictCity
    {
        /// <summary>
        /// Backing store for Item. GetFilterFields reads it directly, so the object last assigned
        /// through Item is the one both the field values and the filter text come from.
        /// </summary>
        private TbDictCity mItem;
        /// <summary>
        /// constructor
        /// </summary>
        public RDADictCity()
        {
            // Starts with an empty TbDictCity so a fresh instance can be used at once. If null is
            // assigned later, SQLParamters throws a NullReferenceException when it reads the
            // fields.
            Item = new TbDictCity();
        }
        /// <summary>
        /// TbDictCity
        /// </summary>
        public DBComTables.Dict.TbDictCity Item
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
            // Only the procedure name, the command type and the ProcParamters name list depend on
            // Type. The field values are added after the switch, whichever case ran.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    mParamters.CommandText = "Proc_Dict_City_Insert";
                    mParamters.CommandType = CommandType.StoredProcedure;
                    mParamters.ProcParamters = "@CityID,@ProvinceID,@CityName";
                    break;
                case DbParamtersEnum.Update:
                    mParamters.CommandText = "Proc_Dict_City_Update";
                    mParamters.CommandType = CommandType.StoredProcedure;
                    mParamters.ProcParamters = "@CityID,@ProvinceID,@CityName";
                    break;
                case DbParamtersEnum.Delete:
                    mParamters.CommandText = "Proc_Dict_City_Delete";
                    mParamters.CommandType = CommandType.StoredProcedure;
                    // Delete names only @CityID, yet ProvinceID and CityName are still added
                    // below.
                    mParamters.ProcParamters = "@CityID";
                    break;
                case DbParamtersEnum.Filter:
                    mParamters.CommandText = "Proc_Dict_City_Filter";
                    mParamters.CommandType = CommandType.StoredProcedure;
                    mParamters.ProcParamters = "@SQLEx";
                    // Example: with CityID 5 and SQLEx " And ProvinceID=2", GetFilter becomes "
                    // And CityID='5' And ProvinceID=2".
                    GetFilter = GetFilterFields();
                    mParamters.Add("SQLEx", GetFilter, 1000);
                    break;
                case DbParamtersEnum.GetMaxNum:
                    mParamters.CommandText = "Proc_Dict_City_GetMaxNum";
                    mParamters.CommandType = CommandType.StoredProcedure;
                    // GetMaxNum names @ProvinceID ahead of @SQLEx. The province value comes from
                    // the Add after the switch, not from the filter text.
                    mParamters.ProcParamters = "@ProvinceID,@SQLEx";
                    GetFilter = GetFilterFields();
                    mParamters.Add("SQLEx", GetFilter, 1000);
                    break;
                // UpdateState, like any value the switch does not match, sets no procedure name or
                // command type. Only the field parameters below are added.
                case DbParamtersEnum.UpdateState:
                    break;
            }
            // Integer fields go in with a SqlDbType, and the name goes in with a numeric length.
            // The names here carry no @ prefix, unlike the ProcParamters list.
            mParamters.Add("CityID", Item.CityID, System.Data.SqlDbType.Int);
            mParamters.Add("ProvinceID", Item.ProvinceID, System.Data.SqlDbType.Int);
            mParamters.Add("CityName", Item.CityName, 30);
            return (mParamters);
        }
        /// <summary>
        /// SQL 语句的组合  过滤条件 CityID
        /// </summary>
        private string GetFilterFields()
        {
            System.Text.StringBuilder mSQlBuilder = new System.Text.StringBuilder("");
            // A CityID of 0 adds no ID condition. Otherwise the ID is written inside quotes, as in
            // " And CityID='5'".
            if (mItem.CityID != 0)
            {
                mSQlBuilder.Append(" And CityID='" + mItem.CityID.ToString() + "'");
            }
            // SQLEx is appended exactly as given, after the ID condition. With CityID 0 and SQLEx
            // null the method returns an empty string.
            if (mItem.SQLEx != null)
            {
                mSQlBuilder.Append(mItem.SQLEx.ToString());
            }
            return (mSQlBuilder.ToString());
        }
    }
}

/*
 * Builds a DbParamters object for one stored-procedure call on the spare-parts entity held in
 * Item. SQLParamters maps the DbParamtersEnum value to a procedure name and a parameter-name list.
 * For Filter and GetMaxNum it adds an SQLEx condition from GetFilterFields, then adds the four
 * entity fields for every operation. Item must hold the values to send before SQLParamters is
 * called.
 */
using KernelDev.DataAccess;
using System;
using System.Linq;
using System.Text;
using DBComTables.Equipment;

namespace RuleDataAchieve.Equipment
{
    /// <summary>
    /// 企业备品备件
    /// </summary>
	public class RDAEquipmentCorpAccessories
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public RDAEquipmentCorpAccessories()
        {
            // Provides an empty entity so SQLParamters works on a new instance without Item being
            // set.
            Item = new TbEquipmentCorpAccessories();
        }

        private TbEquipmentCorpAccessories mItem;
        /// <summary>
        /// 企业备品备件
        /// </summary>
        public TbEquipmentCorpAccessories Item
        {
            get { return mItem; }
            set { mItem = value; }
        }

        /// <summary>
        ///  SQL DbParamters扩展方法
        /// </summary>
        /// <param name="Type">SQL扩展方法类型</param>
        /// <returns>SQL扩展方法</returns>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder sb = new StringBuilder("");
            DbParamters paramters = new DbParamters();
            string strSQLEx = "";
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    paramters.CommandText = "Proc_Equipment_CorpAccessories_Insert";
                    paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    // Insert and Update pass the same four names; Delete passes only the
                    // AccessoriesID key.
                    paramters.ProcParamters = "@AccessoriesID,@AccessoriesName,@AccessoriesMemo,@IsDelete";
                    break;
                case DbParamtersEnum.Update:
                    paramters.CommandText = "Proc_Equipment_CorpAccessories_Update";
                    paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    paramters.ProcParamters = "@AccessoriesID,@AccessoriesName,@AccessoriesMemo,@IsDelete";
                    break;
                case DbParamtersEnum.Delete:
                    paramters.CommandText = "Proc_Equipment_CorpAccessories_Delete";
                    paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    paramters.ProcParamters = "@AccessoriesID";
                    break;
                case DbParamtersEnum.Filter:
                    paramters.CommandText = "Proc_Equipment_CorpAccessories_Filter";
                    paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    paramters.ProcParamters = "@SQLEx";
                    strSQLEx = GetFilterFields();
                    paramters.Add("SQLEx", strSQLEx, 1000);
                    break;
                // GetMaxNum lists only @SQLEx here and reuses the Filter text built from the same
                // entity.
                case DbParamtersEnum.GetMaxNum:
                    paramters.CommandText = "Proc_Equipment_CorpAccessories_GetMaxNum";
                    paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    paramters.ProcParamters = "@SQLEx";
                    strSQLEx = GetFilterFields();
                    paramters.Add("SQLEx", strSQLEx, 1000);
                    break;
                // UpdateState, and any value without a case, leaves the command text unset and
                // adds only the field parameters.
                case DbParamtersEnum.UpdateState:
                    break;
                default:
                    break;
            }
            // Runs for every operation, so these fields always follow any SQLEx parameter already
            // added.
            paramters.Add("AccessoriesID", Item.AccessoriesID, System.Data.SqlDbType.BigInt);
            paramters.Add("AccessoriesName", Item.AccessoriesName, 50);
            paramters.Add("AccessoriesMemo", Item.AccessoriesMemo, 200);
            paramters.Add("IsDelete", Item.IsDelete, System.Data.SqlDbType.SmallInt);
            return paramters;
        }
        /// <summary>
        /// 获取查询条件
        /// </summary>
        /// <returns>查询条件</returns>
        private string GetFilterFields()
        {
            StringBuilder sb = new StringBuilder("");
            // An AccessoriesID of 0 adds no key condition; an ID of 8 gives " And
            // AccessoriesID='8'".
            if (mItem.AccessoriesID != 0)
            {
                sb.Append(" And AccessoriesID='" + mItem.AccessoriesID.ToString() + "'");
            }
            //标识号

            if (mItem.SQLEx != null)
            {
                // SQLEx is appended verbatim after the key condition, so a non-empty value must
                // start with its own " And".
                sb.Append(mItem.SQLEx.ToString());
            }
            return sb.ToString();
        }
    }
}

/*
 * Builds a DbParamters object for one stored-procedure call on the check-item entity in Item.
 * SQLParamters picks the procedure and parameter-name list from the DbParamtersEnum value. For
 * Filter and GetMaxNum it adds an SQLEx condition from GetFilterFields, then adds all four entity
 * fields whatever the operation. Item must be filled before the call.
 */
using KernelDev.DataAccess;
using System;
using System.Linq;
using System.Text;
using DBComTables.Equipment;

namespace RuleDataAchieve.Equipment
{
    /// <summary>
    /// 企业检查项目
    /// </summary>
	public class RDAEquipmentCorpCheckItems
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public RDAEquipmentCorpCheckItems()
        {
            // Supplies an empty entity so a fresh instance can build parameters without Item being
            // assigned.
            Item = new TbEquipmentCorpCheckItems();
        }

        private TbEquipmentCorpCheckItems mItem;
        /// <summary>
        /// 企业检查项目
        /// </summary>
        public TbEquipmentCorpCheckItems Item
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
                    paramters.CommandText = "Proc_Equipment_CorpCheckItems_Insert";
                    paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    // Insert and Update share one parameter list; Delete sends the CheckID key
                    // alone.
                    paramters.ProcParamters = "@CheckID,@CheckItemName,@CheckItemMemo,@IsDelete";
                    break;
                case DbParamtersEnum.Update:
                    paramters.CommandText = "Proc_Equipment_CorpCheckItems_Update";
                    paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    paramters.ProcParamters = "@CheckID,@CheckItemName,@CheckItemMemo,@IsDelete";
                    break;
                case DbParamtersEnum.Delete:
                    paramters.CommandText = "Proc_Equipment_CorpCheckItems_Delete";
                    paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    paramters.ProcParamters = "@CheckID";
                    break;
                case DbParamtersEnum.Filter:
                    paramters.CommandText = "Proc_Equipment_CorpCheckItems_Filter";
                    paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    paramters.ProcParamters = "@SQLEx";
                    strSQLEx = GetFilterFields();
                    paramters.Add("SQLEx", strSQLEx, 1000);
                    break;
                // GetMaxNum builds the same filter text as Filter and lists only @SQLEx.
                case DbParamtersEnum.GetMaxNum:
                    paramters.CommandText = "Proc_Equipment_CorpCheckItems_GetMaxNum";
                    paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    paramters.ProcParamters = "@SQLEx";
                    strSQLEx = GetFilterFields();
                    paramters.Add("SQLEx", strSQLEx, 1000);
                    break;
                // UpdateState, and any value without a case, sets no command text; only the fields
                // below are added.
                case DbParamtersEnum.UpdateState:
                    break;
                default:
                    break;
            }
            // Every case ends up here, so the four fields are always added after any SQLEx
            // parameter.
            paramters.Add("CheckID", Item.CheckID, System.Data.SqlDbType.BigInt);
            paramters.Add("CheckItemName", Item.CheckItemName, 50);
            paramters.Add("CheckItemMemo", Item.CheckItemMemo, 200);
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
            // A CheckID of 0 means no key condition; a CheckID of 3 gives " And CheckID='3'".
            if (mItem.CheckID != 0)
            {
                sb.Append(" And CheckID='" + mItem.CheckID.ToString() + "'");
            }
            //标识号

            if (mItem.SQLEx != null)
            {
                // SQLEx follows the key condition unchanged, so a non-empty value needs its own
                // leading " And".
                sb.Append(mItem.SQLEx.ToString());
            }
            return sb.ToString();
        }
    }
}

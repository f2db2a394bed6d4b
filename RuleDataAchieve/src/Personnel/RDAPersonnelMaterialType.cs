/*
 * Builds stored-procedure parameters for a material-category record held in Item, keyed by the
 * bigint MaterialTypeID. SQLParamters picks the insert, update, delete or filter procedure. It
 * then adds the five category fields from Item for every operation. The filter case gets its
 * condition from GetFilterFields, which joins a MaterialTypeID clause and SQLEx, and passes it as
 * SQLEx.
 */
using System;
using System.Data;
using System.Text;
using DBComTables.Personnel;
using KernelDev.DataAccess;

namespace RuleDataAchieve.Personnel
{
    /// <summary>
    /// 规则类：物品种类信息
    /// </summary>
    public class RDAPersonnelMaterialType
    {
        /// <summary>
        /// Shared record read both by SQLParamters, through Item, and by GetFilterFields.
        /// </summary>
        private TbPersonnelMaterialType mItem;
        /// <summary>
        /// 构造函数
        /// </summary>
        public RDAPersonnelMaterialType()
        {
            // A blank record is present from construction; setting Item to null later causes a
            // throw on the first field read.
            Item = new TbPersonnelMaterialType();
        }

        /// <summary>
        /// 获取或设置 TbPersonnelMaterialType项
        /// </summary>
        public TbPersonnelMaterialType Item
        {
            get { return mItem; }
            set { mItem = value; }
        }

        /// <summary>
        /// 获取数据库参数
        /// </summary>
        /// <param name="Type">类型</param>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            DbParamters Paramters = new DbParamters();
            string Fields = "";
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    Paramters.CommandText = "Proc_Personnel_MaterialType_Insert";
                    Paramters.CommandType = CommandType.StoredProcedure;
                    // Insert and Update name five parameters; Delete passes MaterialTypeID only.
                    Paramters.ProcParamters = "@MaterialTypeID,@OrganCode,@MaterialTypeName,@MaterialTypeNo,@Memo";
                    break;
                case DbParamtersEnum.Update:
                    Paramters.CommandText = "Proc_Personnel_MaterialType_Update";
                    Paramters.CommandType = CommandType.StoredProcedure;
                    Paramters.ProcParamters = "@MaterialTypeID,@OrganCode,@MaterialTypeName,@MaterialTypeNo,@Memo";
                    break;
                case DbParamtersEnum.Delete:
                    Paramters.CommandText = "Proc_Personnel_MaterialType_Delete";
                    Paramters.CommandType = CommandType.StoredProcedure;
                    Paramters.ProcParamters = "@MaterialTypeID";
                    break;
                case DbParamtersEnum.Filter:
                    Paramters.CommandText = "Proc_Personnel_MaterialType_Filter";
                    Paramters.CommandType = CommandType.StoredProcedure;
                    Paramters.ProcParamters = "@SQLEx";
                    // Uses Item as it is at this call.
                    Fields = GetFilterFields();
                    Paramters.Add("SQLEx", Fields, 1000);
                    break;
                // UpdateState and other values set no procedure.
                case DbParamtersEnum.UpdateState:
                    break;
                default:
                    break;
            }
            // The Add order differs from the ProcParamters order above; each value is still added
            // under its own name.
            Paramters.Add("MaterialTypeID", Item.MaterialTypeID, SqlDbType.BigInt);
            Paramters.Add("MaterialTypeName", Item.MaterialTypeName, 40);
            // Memo is sent as ntext.
            Paramters.Add("Memo", Item.Memo, SqlDbType.NText);
            Paramters.Add("OrganCode", Item.OrganCode, 20);
            Paramters.Add("MaterialTypeNo", Item.MaterialTypeNo, 20);

            return Paramters;
        }

        /// <summary>
        /// 获取筛选字段信息
        /// </summary>
        /// <returns>SQL表达式</returns>
        private string GetFilterFields()
        {
            StringBuilder SQLString = new StringBuilder("");
            // A MaterialTypeID of zero writes no key clause.
            if (mItem.MaterialTypeID != 0)
            {
                // The number is quoted: MaterialTypeID 5 gives " And MaterialTypeID='5'".
                SQLString.Append(" And MaterialTypeID='" + mItem.MaterialTypeID + "'");
            }
            if (mItem.SQLEx != null)
            {
                // SQLEx is appended after it unchanged.
                SQLString.Append(mItem.SQLEx.ToString());
            }
            // Returns an empty string when MaterialTypeID is 0 and SQLEx is null.
            return SQLString.ToString();
        }
    }
}

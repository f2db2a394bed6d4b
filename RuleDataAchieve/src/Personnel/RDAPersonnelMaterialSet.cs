/*
 * Prepares stored-procedure parameters for a material definition held in Item, keyed by the
 * MaterialID uniqueidentifier and also carrying an IID. SQLParamters sets the insert, update,
 * delete or filter procedure. It then always adds nine fields: code, name, type id, memo, price
 * and year among them. A filter call first builds a condition from MaterialID and SQLEx through
 * GetFilterFields, and sends it as SQLEx.
 */
using System;
using System.Data;
using System.Text;
using DBComTables.Personnel;
using KernelDev.DataAccess;

namespace RuleDataAchieve.Personnel
{
    /// <summary>
    /// 规则类：物品种类
    /// </summary>
    public class RDAPersonnelMaterialSet
    {
        /// <summary>
        /// Record shared by the Item property and GetFilterFields.
        /// </summary>
        private TbPersonnelMaterialSet mItem;
        /// <summary>
        /// 构造函数
        /// </summary>
        public RDAPersonnelMaterialSet()
        {
            // A blank record is created up front; assigning null later makes the field reads in
            // SQLParamters throw.
            Item = new TbPersonnelMaterialSet();
        }

        /// <summary>
        /// 获取或设置 TbPersonnelMaterialSet项
        /// </summary>
        public TbPersonnelMaterialSet Item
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
                    Paramters.CommandText = "Proc_Personnel_MaterialSet_Insert";
                    Paramters.CommandType = CommandType.StoredProcedure;
                    // Insert and Update list nine names, with @MaterialID first.
                    Paramters.ProcParamters = "@MaterialID,@IID,@OrganCode,@MaterialCode,@MaterialName,@MaterialTypeID,@Memo,@Price,@MaterialYear";
                    break;
                case DbParamtersEnum.Update:
                    Paramters.CommandText = "Proc_Personnel_MaterialSet_Update";
                    Paramters.CommandType = CommandType.StoredProcedure;
                    Paramters.ProcParamters = "@MaterialID,@IID,@OrganCode,@MaterialCode,@MaterialName,@MaterialTypeID,@Memo,@Price,@MaterialYear";
                    break;
                case DbParamtersEnum.Delete:
                    Paramters.CommandText = "Proc_Personnel_MaterialSet_Delete";
                    Paramters.CommandType = CommandType.StoredProcedure;
                    // Delete is keyed on MaterialID, not IID.
                    Paramters.ProcParamters = "@MaterialID";
                    break;
                case DbParamtersEnum.Filter:
                    Paramters.CommandText = "Proc_Personnel_MaterialSet_Filter";
                    Paramters.CommandType = CommandType.StoredProcedure;
                    Paramters.ProcParamters = "@SQLEx";
                    // Computed from the current Item, so MaterialID and SQLEx must be set
                    // beforehand.
                    Fields = GetFilterFields();
                    Paramters.Add("SQLEx", Fields, 1000);
                    break;
                // UpdateState and unknown values only gather the field parameters.
                case DbParamtersEnum.UpdateState:
                    break;
                default:
                    break;
            }
            // Runs for every operation.
            Paramters.Add("MaterialID", Item.MaterialID, SqlDbType.UniqueIdentifier);
            Paramters.Add("IID", Item.IID, SqlDbType.BigInt);
            Paramters.Add("OrganCode", Item.OrganCode, 20);
            Paramters.Add("MaterialCode", Item.MaterialCode, 20);
            Paramters.Add("MaterialName", Item.MaterialName, 40);
            // MaterialTypeID and MaterialYear both go out as bigint.
            Paramters.Add("MaterialTypeID", Item.MaterialTypeID, SqlDbType.BigInt);
            // Memo is sent as ntext and Price as decimal.
            Paramters.Add("Memo", Item.Memo, SqlDbType.NText);
            Paramters.Add("Price", Item.Price, SqlDbType.Decimal);
            Paramters.Add("MaterialYear", Item.MaterialYear, SqlDbType.BigInt);
            return Paramters;
        }

        /// <summary>
        /// 获取筛选字段信息
        /// </summary>
        /// <returns>SQL表达式</returns>
        private string GetFilterFields()
        {
            StringBuilder SQLString = new StringBuilder("");
            // The key clause is written only when MaterialID is not null.
            if (mItem.MaterialID != null)
            {
                // The identifier's string form is quoted, and the clause begins with " And " so
                // that SQLEx can follow directly.
                SQLString.Append(" And MaterialID='" + mItem.MaterialID + "'");
            }
            if (mItem.SQLEx != null)
            {
                // SQLEx is appended as it stands.
                SQLString.Append(mItem.SQLEx.ToString());
            }
            // Returns an empty string when neither part applies.
            return SQLString.ToString();
        }
    }
}

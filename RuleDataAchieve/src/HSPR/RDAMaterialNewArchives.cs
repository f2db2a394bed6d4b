/*
 * Turns one material-archive record into the stored-procedure call for a chosen operation. The
 * caller fills Item and calls SQLParamters with an operation kind. The switch picks the procedure
 * name and its parameter-name list, and then every field of Item is added as a parameter. Filter
 * and GetMaxNum share the condition string from GetFilterFields, which combines Item's AhvID with
 * its SQLEx text.
 */
using System;
using System.Data;
using KernelDev.DataAccess;
using DBComTables.TELTEVIA;

namespace RuleDataAchieve.HSPR
{
    /// <summary>
    /// 物料档案规则处理类
    /// </summary>
    public class RDAMaterialNewArchives
    {
        /// <summary>
        /// Backing store for Item. GetFilterFields reads it directly and SQLParamters reads it
        /// through Item.
        /// </summary>
        private TbMaterialNewArchives mItem;
        /// <summary>
        /// Starts with a new entity, so Item is non-null until a caller assigns null.
        /// </summary>
        public RDAMaterialNewArchives()
        {
            this.Item = new TbMaterialNewArchives();
        }
        public TbMaterialNewArchives Item
        {
            get
            {
                return this.mItem;
            }
            set
            {
                this.mItem = value;
            }
        }

        /// <summary>
        /// Builds a new parameter set from the current Item on each call. Item must not be null,
        /// since every path reads its fields.
        /// </summary>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            System.Text.StringBuilder SQLEx = new System.Text.StringBuilder("");
            DbParamters dbParamters = new DbParamters();
            string SQLWheres = "";
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    dbParamters.CommandText = "Proc_Material_NewArchives_Insert";
                    dbParamters.CommandType = CommandType.StoredProcedure;
                    // Insert and Update name the same parameters, including AhvID. The AhvID on
                    // Item is therefore sent on insert as well as used to locate the row on
                    // update.
                    dbParamters.ProcParamters = "@AhvID,@CommID,@TypeID,@MaterialSign,@MaterialName,@Model,@Unitage,@Supplier,@Memo,@IsDelete";
                    break;
                case DbParamtersEnum.Update:
                    dbParamters.CommandText = "Proc_Material_NewArchives_Update";
                    dbParamters.CommandType = CommandType.StoredProcedure;
                    dbParamters.ProcParamters = "@AhvID,@CommID,@TypeID,@MaterialSign,@MaterialName,@Model,@Unitage,@Supplier,@Memo,@IsDelete";
                    break;
                case DbParamtersEnum.Delete:
                    dbParamters.CommandText = "Proc_Material_NewArchives_Delete";
                    dbParamters.CommandType = CommandType.StoredProcedure;
                    dbParamters.ProcParamters = "@AhvID";
                    break;
                case DbParamtersEnum.Filter:
                    dbParamters.CommandText = "Proc_Material_NewArchives_Filter";
                    dbParamters.CommandType = CommandType.StoredProcedure;
                    dbParamters.ProcParamters = "@SQLEx";
                    // The condition goes in ahead of the field values, so SQLEx is first in the
                    // set.
                    SQLWheres = GetFilterFields();
                    dbParamters.Add("SQLEx", SQLWheres, 1000);
                    break;
                // GetMaxNum sends the same GetFilterFields condition as Filter, so a key or SQLEx
                // set on Item narrows the max lookup too. CommID is listed as well.
                case DbParamtersEnum.GetMaxNum:
                    dbParamters.CommandText = "Proc_HSPR_MaterialNewArchives_GetMaxAhvID";
                    dbParamters.CommandType = CommandType.StoredProcedure;
                    dbParamters.ProcParamters = "@CommID,@SQLEx";
                    SQLWheres = GetFilterFields();
                    dbParamters.Add("SQLEx", SQLWheres, 1000);
                    break;
                // UpdateState and unlisted values leave the command text unset, and only the field
                // parameters below are returned.
                case DbParamtersEnum.UpdateState:
                    break;
                default:
                    break;
            }
            // Every field is added whatever the operation, and ProcParamters names the subset the
            // procedure uses. String fields pass a number as the third argument (200 for Memo);
            // others pass an SqlDbType.
            dbParamters.Add("AhvID", Item.AhvID, SqlDbType.BigInt);
            dbParamters.Add("CommID", Item.CommID, SqlDbType.Int);
            dbParamters.Add("TypeID", Item.TypeID, SqlDbType.BigInt);
            dbParamters.Add("MaterialSign", Item.MaterialSign, 50);
            dbParamters.Add("MaterialName", Item.MaterialName, 50);
            dbParamters.Add("Model", Item.Model, 50);
            dbParamters.Add("Unitage", Item.Unitage, 50);
            dbParamters.Add("Supplier", Item.Supplier, 50);
            dbParamters.Add("Memo", Item.Memo, 200);
            dbParamters.Add("IsDelete", Item.IsDelete, SqlDbType.SmallInt);
            return dbParamters;
        }

        /// <summary>
        /// Returns " And"-prefixed conditions meant to follow an existing condition. With AhvID 40
        /// and SQLEx " And TypeID=3" the result is " And AhvID='40' And TypeID=3". With AhvID 0 and
        /// SQLEx null it is empty.
        /// </summary>
        private string GetFilterFields()
        {
            System.Text.StringBuilder SQLEx = new System.Text.StringBuilder("");
            // An AhvID of zero means no key filter.
            if (mItem.AhvID != 0)
            {
                SQLEx.Append(" And AhvID='" + mItem.AhvID.ToString() + "'");
            }
            // Item's SQLEx text is appended unchanged, after the key condition.
            if (mItem.SQLEx != null)
            {
                SQLEx.Append(mItem.SQLEx.ToString());
            }
            return SQLEx.ToString();
        }
    }
}

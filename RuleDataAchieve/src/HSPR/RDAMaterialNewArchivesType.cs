/*
 * Turns one material-archive type record into the stored-procedure call for a chosen operation,
 * and can also find the children of a node in a type tree. Types form a tree through TypeCode: a
 * child's code is its parent's code followed by four more characters. SQLParamters picks the
 * procedure and parameter-name list for the operation, builds a condition string where one is
 * needed, and then adds every field of Item. Filter and GetMaxNum take their condition from
 * GetFilterFields, while GetTreeNodeMaxChildNum builds its own from TypeCode.
 */
using System;
using System.Data;
using KernelDev.DataAccess;
using DBComTables.TELTEVIA;

namespace RuleDataAchieve.HSPR
{
    /// <summary>
    /// 物料档案类型
    /// </summary>
    public class RDAMaterialNewArchivesType
    {
        /// <summary>
        /// Backing store for Item. GetFilterFields reads it directly and SQLParamters reads it
        /// through Item.
        /// </summary>
        private TbMaterialNewArchivesType mItem;
        /// <summary>
        /// Starts with a new entity, so Item is not null unless a caller assigns null.
        /// </summary>
        public RDAMaterialNewArchivesType()
        {
            this.Item = new TbMaterialNewArchivesType();
        }
        public TbMaterialNewArchivesType Item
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
        /// Builds a fresh parameter set from the current Item on each call. Item must be non-null,
        /// since its fields are read before the switch.
        /// </summary>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            System.Text.StringBuilder SQLEx = new System.Text.StringBuilder("");
            System.Text.StringBuilder sbTemp = new System.Text.StringBuilder("");
            DbParamters dbParamters = new DbParamters();
            string SQLWheres = "";
            // Length of the code for a direct child of Item's TypeCode. It is set only in the tree
            // branch.
            int sintTypeCode = 0;
            int iTypeCodeLen = 0;
            // A null TypeCode counts as length 0, so the tree query below looks for codes of
            // exactly four characters.
            if (Item.TypeCode == null)
                iTypeCodeLen = 0;
            else
                iTypeCodeLen = Item.TypeCode.Length;
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    dbParamters.CommandText = "Proc_Material_NewArchivesType_Insert";
                    dbParamters.CommandType = CommandType.StoredProcedure;
                    dbParamters.ProcParamters = "@TypeID,@CommID,@TypeName,@IsTreeRoot,@TypeCode";
                    break;
                case DbParamtersEnum.Update:
                    dbParamters.CommandText = "Proc_Material_NewArchivesType_Update";
                    dbParamters.CommandType = CommandType.StoredProcedure;
                    dbParamters.ProcParamters = "@TypeID,@CommID,@TypeName,@IsTreeRoot,@TypeCode";
                    break;
                case DbParamtersEnum.Delete:
                    dbParamters.CommandText = "Proc_Material_NewArchivesType_Delete";
                    dbParamters.CommandType = CommandType.StoredProcedure;
                    dbParamters.ProcParamters = "@TypeID";
                    break;
                case DbParamtersEnum.Filter:
                    dbParamters.CommandText = "Proc_Material_NewArchivesType_Filter";
                    dbParamters.CommandType = CommandType.StoredProcedure;
                    dbParamters.ProcParamters = "@SQLEx";
                    // The condition is added ahead of the field values, so SQLEx comes first.
                    SQLWheres = GetFilterFields();
                    dbParamters.Add("SQLEx", SQLWheres, 1000);
                    break;
                case DbParamtersEnum.GetMaxNum:
                    dbParamters.CommandText = "Proc_Material_NewArchivesType_GetMaxTypeID";
                    dbParamters.CommandType = CommandType.StoredProcedure;
                    dbParamters.ProcParamters = "@CommID,@SQLEx";
                    // GetMaxNum uses the same key and SQLEx condition as Filter, with CommID also
                    // listed.
                    SQLWheres = GetFilterFields();
                    dbParamters.Add("SQLEx", SQLWheres, 1000);
                    break;
                // Matches codes that begin with Item's TypeCode and are exactly four characters
                // longer, which are its direct children. For TypeCode "0101" (length 4) the
                // condition is " And (SUBSTRING(TypeCode,1,4) = '0101') AND (LEN(TypeCode) = 8)".
                // Single quotes in TypeCode are doubled so they stay inside the quoted literal.
                case DbParamtersEnum.GetTreeNodeMaxChildNum:
                    dbParamters.CommandText = "Proc_HSPR_MaterialNewArchivesType_GetMaxChildNum";
                    dbParamters.CommandType = CommandType.StoredProcedure;
                    dbParamters.ProcParamters = "@SQLEx";
                    sintTypeCode = iTypeCodeLen + 4;
                    SQLWheres = " And (SUBSTRING(TypeCode,1," + iTypeCodeLen.ToString() + ") = '" + (Item.TypeCode ?? "").Replace("'", "''") + "') AND (LEN(TypeCode) = " + sintTypeCode.ToString() + ")";
                    sbTemp.Append(SQLWheres);
                    dbParamters.Add("SQLEx", sbTemp.ToString(), 1000);
                    break;
                default:
                    break;
            }
            // Every field is added whatever the operation, and ProcParamters names the ones the
            // procedure takes. String fields pass a number as the third argument (50 for
            // TypeName); others pass an SqlDbType.
            dbParamters.Add("TypeID", Item.TypeID, SqlDbType.BigInt);
            dbParamters.Add("CommID", Item.CommID, SqlDbType.Int);
            dbParamters.Add("TypeName", Item.TypeName, 50);
            dbParamters.Add("IsTreeRoot", Item.IsTreeRoot, SqlDbType.SmallInt);
            dbParamters.Add("TypeCode", Item.TypeCode, 20);
            dbParamters.Add("IsDelete", Item.IsDelete, SqlDbType.SmallInt);
            return dbParamters;
        }

        /// <summary>
        /// Returns " And"-prefixed conditions, not a full WHERE clause. With TypeID 9 and SQLEx "
        /// And IsTreeRoot=1" the result is " And TypeID='9' And IsTreeRoot=1". With TypeID 0 and
        /// SQLEx null it is empty.
        /// </summary>
        private string GetFilterFields()
        {
            System.Text.StringBuilder SQLEx = new System.Text.StringBuilder("");
            // A TypeID of zero means no key filter is added.
            if (mItem.TypeID != 0)
            {
                SQLEx.Append(" And TypeID='" + mItem.TypeID.ToString() + "'");
            }
            if (mItem.SQLEx != null)
            {
                SQLEx.Append(mItem.SQLEx.ToString());
            }
            return SQLEx.ToString();
        }
    }
}

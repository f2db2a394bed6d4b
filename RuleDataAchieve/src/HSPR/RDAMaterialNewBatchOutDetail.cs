/*
 * Turns one stock-out batch detail line into the stored-procedure call for a chosen operation. The
 * caller fills Item and calls SQLParamters with an operation kind. The switch picks the procedure
 * and its parameter-name list, and then every field of Item is added. Filter sends a condition
 * string that GetFilterFields builds from IID and Item's SQLEx text.
 */
using System;
using System.Data;
using KernelDev.DataAccess;
using DBComTables.TELTEVIA;

namespace RuleDataAchieve.HSPR
{
    /// <summary>
    /// 物料出库(批次明细表)
    /// </summary>
    public class RDAMaterialNewBatchOutDetail
    {
        /// <summary>
        /// Backing store for Item. GetFilterFields reads it directly and SQLParamters reads it
        /// through Item.
        /// </summary>
        private TbMaterialNewBatchOutDetail mItem;
        /// <summary>
        /// Starts with a new entity, so Item is not null unless a caller assigns null.
        /// </summary>
        public RDAMaterialNewBatchOutDetail()
        {
            this.Item = new TbMaterialNewBatchOutDetail();
        }
        public TbMaterialNewBatchOutDetail Item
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
        /// because every path reads its fields.
        /// </summary>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            System.Text.StringBuilder SQLEx = new System.Text.StringBuilder("");
            DbParamters dbParamters = new DbParamters();
            string SQLWheres = "";
            switch (Type)
            {
                // Insert lists BatchInIID, OutDate and OutTypeCode alongside the amounts but no
                // IID. Update and Delete locate the line by IID.
                case DbParamtersEnum.Insert:
                    dbParamters.CommandText = "Proc_Material_NewBatchOutDetail_Insert";
                    dbParamters.CommandType = CommandType.StoredProcedure;
                    dbParamters.ProcParamters = "@CommID,@BatchOutID,@AhvID,@BatchInIID,@InAmount,@InUnitPrice,,@OutDate,@OutTypeCode,@IsDelete";
                    break;
                case DbParamtersEnum.Update:
                    dbParamters.CommandText = "Proc_Material_NewBatchOutDetail_Update";
                    dbParamters.CommandType = CommandType.StoredProcedure;
                    // Update names only the key, the batch and the two amounts, so the other
                    // fields on Item are not among its listed parameters.
                    dbParamters.ProcParamters = "@IID,@BatchOutID,@InAmount,@InUnitPrice";
                    break;
                case DbParamtersEnum.Delete:
                    dbParamters.CommandText = "Proc_Material_NewBatchOutDetail_Delete";
                    dbParamters.CommandType = CommandType.StoredProcedure;
                    dbParamters.ProcParamters = "@IID";
                    break;
                case DbParamtersEnum.Filter:
                    dbParamters.CommandText = "Proc_Material_NewBatchOutDetail_Filter";
                    dbParamters.CommandType = CommandType.StoredProcedure;
                    dbParamters.ProcParamters = "@SQLEx";
                    // The condition precedes the field values in the set.
                    SQLWheres = GetFilterFields();
                    dbParamters.Add("SQLEx", SQLWheres, 1000);
                    break;
                default:
                    break;
            }
            // Every field is added whatever the operation, and ProcParamters picks the ones the
            // procedure names. OutTypeCode passes a number (50) as the third argument; the others
            // pass an SqlDbType.
            dbParamters.Add("IID", Item.IID, SqlDbType.BigInt);
            dbParamters.Add("CommID", Item.CommID, SqlDbType.Int);
            dbParamters.Add("BatchOutID", Item.BatchOutID, SqlDbType.BigInt);
            dbParamters.Add("AhvID", Item.AhvID, SqlDbType.BigInt);
            dbParamters.Add("BatchInIID", Item.BatchInIID, SqlDbType.BigInt);
            dbParamters.Add("InAmount", Item.InAmount, SqlDbType.Decimal);
            dbParamters.Add("InUnitPrice", Item.InUnitPrice, SqlDbType.Decimal);
            dbParamters.Add("OutDate", Item.OutDate, SqlDbType.DateTime);
            dbParamters.Add("OutTypeCode", Item.OutTypeCode, 50);
            dbParamters.Add("IsDelete", Item.IsDelete, SqlDbType.Int);
            return dbParamters;
        }

        /// <summary>
        /// Returns " And"-prefixed conditions. With IID 31 and SQLEx " And BatchOutID=6" the result
        /// is " And IID='31' And BatchOutID=6". With IID 0 and SQLEx null it is empty.
        /// </summary>
        private string GetFilterFields()
        {
            System.Text.StringBuilder SQLEx = new System.Text.StringBuilder("");
            if (mItem.IID != 0)
            {
                // The IID column is left unqualified here, unlike the table-qualified key in the
                // stock-in detail filter.
                SQLEx.Append(" And IID='" + mItem.IID.ToString() + "'");
            }
            if (mItem.SQLEx != null)
            {
                // Item's SQLEx text is appended unchanged, after the key condition.
                SQLEx.Append(mItem.SQLEx.ToString());
            }
            return SQLEx.ToString();
        }
    }
}

/*
 * Turns one stock-in batch detail line into the stored-procedure call for a chosen operation. The
 * caller fills Item and calls SQLParamters with an operation kind. The switch picks the procedure
 * and the parameter names it lists, and then every field of Item is added. Filter sends a
 * condition string that GetFilterFields builds from IID and Item's SQLEx text.
 */
using System;
using System.Data;
using KernelDev.DataAccess;
using DBComTables.TELTEVIA;

namespace RuleDataAchieve.HSPR
{
    /// <summary>
    /// 物料入库(批次明细表)
    /// </summary>
    public class RDAMaterialNewBatchInDetail
    {
        /// <summary>
        /// Backing store for Item. GetFilterFields reads it directly and SQLParamters reads it
        /// through Item.
        /// </summary>
        private TbMaterialNewBatchInDetail mItem;
        /// <summary>
        /// Starts with a new entity, so Item is not null until a caller assigns null.
        /// </summary>
        public RDAMaterialNewBatchInDetail()
        {
            this.Item = new TbMaterialNewBatchInDetail();
        }
        public TbMaterialNewBatchInDetail Item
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
        /// Builds a fresh parameter set from the current Item on each call. Item must be non-null.
        /// </summary>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            System.Text.StringBuilder SQLEx = new System.Text.StringBuilder("");
            DbParamters dbParamters = new DbParamters();
            string SQLWheres = "";
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    dbParamters.CommandText = "Proc_Material_NewBatchInDetail_Insert";
                    dbParamters.CommandType = CommandType.StoredProcedure;
                    // Insert lists no IID, while Update and Delete locate the line by IID.
                    dbParamters.ProcParamters = "@CommID,@BatchID,@AhvID,@InAmount,@InUnitPrice,@IsDelete";
                    break;
                case DbParamtersEnum.Update:
                    dbParamters.CommandText = "Proc_Material_NewBatchInDetail_Update";
                    dbParamters.CommandType = CommandType.StoredProcedure;
                    // Update names only the key, the batch and the two amounts, so the other
                    // fields on Item are not among its listed parameters.
                    dbParamters.ProcParamters = "@IID,@BatchID,@InAmount,@InUnitPrice";
                    break;
                case DbParamtersEnum.Delete:
                    dbParamters.CommandText = "Proc_Material_NewBatchInDetail_Delete";
                    dbParamters.CommandType = CommandType.StoredProcedure;
                    dbParamters.ProcParamters = "@IID";
                    break;
                case DbParamtersEnum.Filter:
                    dbParamters.CommandText = "Proc_Material_NewBatchInDetail_Filter";
                    dbParamters.CommandType = CommandType.StoredProcedure;
                    dbParamters.ProcParamters = "@SQLEx";
                    // The condition goes in before the field values.
                    SQLWheres = GetFilterFields();
                    dbParamters.Add("SQLEx", SQLWheres, 1000);
                    break;
                default:
                    break;
            }
            // Every field is added whatever the operation, and ProcParamters picks the ones the
            // procedure names. All fields here pass an SqlDbType.
            dbParamters.Add("IID", Item.IID, SqlDbType.BigInt);
            dbParamters.Add("CommID", Item.CommID, SqlDbType.Int);
            dbParamters.Add("BatchID", Item.BatchID, SqlDbType.BigInt);
            dbParamters.Add("AhvID", Item.AhvID, SqlDbType.BigInt);
            dbParamters.Add("InAmount", Item.InAmount, SqlDbType.Decimal);
            dbParamters.Add("InUnitPrice", Item.InUnitPrice, SqlDbType.Decimal);
            dbParamters.Add("IsDelete", Item.IsDelete, SqlDbType.SmallInt);
            return dbParamters;
        }

        /// <summary>
        /// Returns " And"-prefixed conditions. With IID 88 and SQLEx " And BatchID=15" the result
        /// is " And Tb_Material_NewBatchInDetail.IID='88' And BatchID=15". With IID 0 and SQLEx
        /// null it is empty.
        /// </summary>
        private string GetFilterFields()
        {
            System.Text.StringBuilder SQLEx = new System.Text.StringBuilder("");
            if (mItem.IID != 0)
            {
                // The column is qualified with its table name, so it resolves to this table even
                // when the query joins another table that has an IID column.
                SQLEx.Append(" And Tb_Material_NewBatchInDetail.IID='" + mItem.IID.ToString() + "'");
            }
            if (mItem.SQLEx != null)
            {
                SQLEx.Append(mItem.SQLEx.ToString());
            }
            return SQLEx.ToString();
        }
    }
}

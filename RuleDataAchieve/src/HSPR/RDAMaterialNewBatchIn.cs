/*
 * Turns one stock-in batch header into the stored-procedure call for a chosen operation. The
 * caller fills Item and calls SQLParamters with an operation kind. The switch picks the procedure
 * name and its parameter-name list, and then every field of Item is added. There are two max
 * lookups: GetMaxNumComm takes only CommID, while GetMaxNum also sends the condition that
 * GetFilterFields builds from BatchID and Item's SQLEx text.
 */
using System;
using System.Data;
using KernelDev.DataAccess;
using DBComTables.TELTEVIA;

namespace RuleDataAchieve.HSPR
{
    /// <summary>
    /// 物料入库(批次表)
    /// </summary>
    public class RDAMaterialNewBatchIn
    {
        /// <summary>
        /// Backing store for Item. GetFilterFields reads it directly and SQLParamters reads it
        /// through Item.
        /// </summary>
        private TbMaterialNewBatchIn mItem;
        /// <summary>
        /// Starts with a new entity, so Item is non-null until a caller assigns null.
        /// </summary>
        public RDAMaterialNewBatchIn()
        {
            this.Item = new TbMaterialNewBatchIn();
        }
        public TbMaterialNewBatchIn Item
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
        /// Builds a new parameter set from the current Item on every call. Item must not be null,
        /// because every path reads its fields.
        /// </summary>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            System.Text.StringBuilder SQLEx = new System.Text.StringBuilder("");
            DbParamters dbParamters = new DbParamters();
            string SQLWheres = "";
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    dbParamters.CommandText = "Proc_Material_NewBatchIn_Insert";
                    dbParamters.CommandType = CommandType.StoredProcedure;
                    // Insert and Update list the same parameters, including BatchID, so the
                    // BatchID on Item goes with the insert too.
                    dbParamters.ProcParamters = "@BatchID,@CommID,@InBatchCode,@InDep,@InMan,@InDate,@DoMan,@AuditingMan,@InZD,@AmountSum,@InTotal,@IsDelete";
                    break;
                case DbParamtersEnum.Update:
                    dbParamters.CommandText = "Proc_Material_NewBatchIn_Update";
                    dbParamters.CommandType = CommandType.StoredProcedure;
                    dbParamters.ProcParamters = "@BatchID,@CommID,@InBatchCode,@InDep,@InMan,@InDate,@DoMan,@AuditingMan,@InZD,@AmountSum,@InTotal,@IsDelete";
                    break;
                case DbParamtersEnum.Delete:
                    dbParamters.CommandText = "Proc_Material_NewBatchIn_Delete";
                    dbParamters.CommandType = CommandType.StoredProcedure;
                    dbParamters.ProcParamters = "@BatchID";
                    break;
                case DbParamtersEnum.Filter:
                    dbParamters.CommandText = "Proc_Material_NewBatchIn_Filter";
                    dbParamters.CommandType = CommandType.StoredProcedure;
                    dbParamters.ProcParamters = "@SQLEx";
                    // The condition precedes the field values in the set.
                    SQLWheres = GetFilterFields();
                    dbParamters.Add("SQLEx", SQLWheres, 1000);
                    break;
                // Lists only CommID and adds no condition string, so Item's BatchID and SQLEx have
                // no effect on this lookup.
                case DbParamtersEnum.GetMaxNumComm:
                    dbParamters.CommandText = "Proc_Material_NewBatchIn_GetMaxBatchCode";
                    dbParamters.CommandType = CommandType.StoredProcedure;
                    dbParamters.ProcParamters = "@CommID";
                    break;
                // Unlike GetMaxNumComm, this lookup sends the GetFilterFields condition, so a key
                // or SQLEx on Item narrows it.
                case DbParamtersEnum.GetMaxNum:
                    dbParamters.CommandText = "Proc_Material_NewBatchIn_GetMaxBatchID";
                    dbParamters.CommandType = CommandType.StoredProcedure;
                    dbParamters.ProcParamters = "@CommID,@SQLEx";
                    SQLWheres = GetFilterFields();
                    dbParamters.Add("SQLEx", SQLWheres, 1000);
                    break;
                default:
                    break;
            }
            // Every field is added for every operation, and ProcParamters names the ones the
            // chosen procedure takes. String fields pass a number as the third argument (50 for
            // InBatchCode); others pass an SqlDbType.
            dbParamters.Add("BatchID", Item.BatchID, SqlDbType.BigInt);
            dbParamters.Add("CommID", Item.CommID, SqlDbType.Int);
            dbParamters.Add("InBatchCode", Item.InBatchCode, 50);
            dbParamters.Add("InDep", Item.InDep, 50);
            dbParamters.Add("InMan", Item.InMan, 50);
            dbParamters.Add("InDate", Item.InDate, SqlDbType.DateTime);
            dbParamters.Add("DoMan", Item.DoMan, 50);
            dbParamters.Add("AuditingMan", Item.AuditingMan, 50);
            dbParamters.Add("InZD", Item.InZD, 50);
            dbParamters.Add("AmountSum", Item.AmountSum, SqlDbType.Decimal);
            dbParamters.Add("InTotal", Item.InTotal, SqlDbType.Decimal);
            dbParamters.Add("IsDelete", Item.IsDelete, SqlDbType.SmallInt);
            return dbParamters;
        }

        /// <summary>
        /// Returns " And"-prefixed conditions. With BatchID 15 and SQLEx " And CommID=4" the result
        /// is " And Tb_Material_NewBatchIn.BatchID='15' And CommID=4". With BatchID 0 and SQLEx
        /// null it is empty.
        /// </summary>
        private string GetFilterFields()
        {
            System.Text.StringBuilder SQLEx = new System.Text.StringBuilder("");
            if (mItem.BatchID != 0)
            {
                // The column is qualified with its table name, so it resolves to that table even
                // if the procedure's query joins another table that has a BatchID column.
                SQLEx.Append(" And Tb_Material_NewBatchIn.BatchID='" + mItem.BatchID.ToString() + "'");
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

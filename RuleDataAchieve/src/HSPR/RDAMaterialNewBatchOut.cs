/*
 * Turns one stock-out batch header into the stored-procedure call for a chosen operation. The
 * caller fills Item and calls SQLParamters with an operation kind. The switch sets the procedure
 * name and its parameter-name list, and then every field of Item is added. GetMaxNumComm looks up
 * by CommID alone, while Filter and GetMaxNum send the condition that GetFilterFields builds from
 * BatchOutID and Item's SQLEx text.
 */
using System;
using System.Data;
using KernelDev.DataAccess;
using DBComTables.TELTEVIA;

namespace RuleDataAchieve.HSPR
{
    /// <summary>
    /// 物料出库(批次表)
    /// </summary>
    public class RDAMaterialNewBatchOut
    {
        /// <summary>
        /// Backing store for Item. GetFilterFields reads it directly and SQLParamters reads it
        /// through Item.
        /// </summary>
        private TbMaterialNewBatchOut mItem;
        /// <summary>
        /// Starts with a new entity, so Item is non-null until a caller assigns null.
        /// </summary>
        public RDAMaterialNewBatchOut()
        {
            this.Item = new TbMaterialNewBatchOut();
        }
        public TbMaterialNewBatchOut Item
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
                    dbParamters.CommandText = "Proc_Material_NewBatchOut_Insert";
                    dbParamters.CommandType = CommandType.StoredProcedure;
                    // Insert lists BatchOutID along with the other fields, so whatever BatchOutID
                    // Item holds is sent on insert.
                    dbParamters.ProcParamters = "@BatchOutID,@CommID,@OutBatchCode,@OutDep,@OutMan,@OutDate,@DoMan,@AuditingMan,@OutZD,@AmountSum,@InTotal,@IsDelete,@OutUse";
                    break;
                case DbParamtersEnum.Update:
                    dbParamters.CommandText = "Proc_Material_NewBatchOut_Update";
                    dbParamters.CommandType = CommandType.StoredProcedure;
                    // Update lists the same fields as Insert except IsDelete.
                    dbParamters.ProcParamters = "@BatchOutID,@CommID,@OutBatchCode,@OutDep,@OutMan,@OutDate,@DoMan,@AuditingMan,@OutZD,@AmountSum,@InTotal,@OutUse";
                    break;
                case DbParamtersEnum.Delete:
                    dbParamters.CommandText = "Proc_Material_NewBatchOut_Delete";
                    dbParamters.CommandType = CommandType.StoredProcedure;
                    dbParamters.ProcParamters = "@BatchOutID";
                    break;
                case DbParamtersEnum.Filter:
                    dbParamters.CommandText = "Proc_Material_NewBatchOut_Filter";
                    dbParamters.CommandType = CommandType.StoredProcedure;
                    dbParamters.ProcParamters = "@SQLEx";
                    // The condition is added ahead of the field values.
                    SQLWheres = GetFilterFields();
                    dbParamters.Add("SQLEx", SQLWheres, 1000);
                    break;
                // Sends only CommID with no condition string, so Item's key and SQLEx do not
                // affect this lookup.
                case DbParamtersEnum.GetMaxNumComm:
                    dbParamters.CommandText = "Proc_Material_NewBatchOut_GetMaxOutBatchCode";
                    dbParamters.CommandType = CommandType.StoredProcedure;
                    dbParamters.ProcParamters = "@CommID";
                    break;
                // Sends the GetFilterFields condition together with CommID, so a key or SQLEx on
                // Item narrows the max lookup.
                case DbParamtersEnum.GetMaxNum:
                    dbParamters.CommandText = "Proc_Material_NewBatchOut_GetMaxBatchOutID";
                    dbParamters.CommandType = CommandType.StoredProcedure;
                    dbParamters.ProcParamters = "@CommID,@SQLEx";
                    SQLWheres = GetFilterFields();
                    dbParamters.Add("SQLEx", SQLWheres, 1000);
                    break;
                default:
                    break;
            }
            // Every field is added for every operation, and ProcParamters names the ones the
            // procedure takes. String fields pass a number as the third argument (200 for OutUse);
            // others pass an SqlDbType.
            dbParamters.Add("BatchOutID", Item.BatchOutID, SqlDbType.BigInt);
            dbParamters.Add("CommID", Item.CommID, SqlDbType.Int);
            dbParamters.Add("OutBatchCode", Item.OutBatchCode, 50);
            dbParamters.Add("OutDep", Item.OutDep, 50);
            dbParamters.Add("OutMan", Item.OutMan, 50);
            dbParamters.Add("OutDate", Item.OutDate, SqlDbType.DateTime);
            dbParamters.Add("DoMan", Item.DoMan, 50);
            dbParamters.Add("AuditingMan", Item.AuditingMan, 50);
            dbParamters.Add("OutZD", Item.OutZD, 50);
            dbParamters.Add("AmountSum", Item.AmountSum, SqlDbType.Decimal);
            dbParamters.Add("InTotal", Item.InTotal, SqlDbType.Decimal);
            dbParamters.Add("IsDelete", Item.IsDelete, SqlDbType.SmallInt);
            dbParamters.Add("OutUse", Item.OutUse, 200);
            return dbParamters;
        }

        /// <summary>
        /// Returns " And"-prefixed conditions, not a complete WHERE clause. With BatchOutID 6 and
        /// SQLEx " And CommID=4" the result is " And BatchOutID='6' And CommID=4". With BatchOutID
        /// 0 and SQLEx null it is empty.
        /// </summary>
        private string GetFilterFields()
        {
            System.Text.StringBuilder SQLEx = new System.Text.StringBuilder("");
            // A BatchOutID of zero means no key condition is added.
            if (mItem.BatchOutID != 0)
            {
                SQLEx.Append(" And BatchOutID='" + mItem.BatchOutID.ToString() + "'");
            }
            if (mItem.SQLEx != null)
            {
                SQLEx.Append(mItem.SQLEx.ToString());
            }
            return SQLEx.ToString();
        }
    }
}

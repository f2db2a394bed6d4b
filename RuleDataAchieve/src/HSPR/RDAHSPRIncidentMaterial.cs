/*
 * Turns one incident-material record into the stored-procedure call for a chosen operation. The
 * caller fills Item and then calls SQLParamters with an operation kind. The switch picks the
 * procedure name and the parameter names that procedure lists, and then every field of Item is
 * added as a parameter whatever the operation. For filtering, GetFilterFields merges Item's key
 * and its SQLEx text into one condition string, which is sent as the SQLEx parameter.
 */
using System;
using System.Data;
using KernelDev.DataAccess;
using DBComTables.TELTEVIA;

namespace RuleDataAchieve.HSPR
{
    /// <summary>
    /// Incident物料字典规则处理类
    /// </summary>
    public class RDAHSPRIncidentMaterial
    {
        /// <summary>
        /// Backing store for Item. GetFilterFields reads it directly and SQLParamters reads it
        /// through Item, so both work on the same record.
        /// </summary>
        private TbHSPRIncidentMaterial mItem;
        /// <summary>
        /// Starts with a fresh entity, so Item is not null until a caller assigns null.
        /// </summary>
        public RDAHSPRIncidentMaterial()
        {
            this.Item = new TbHSPRIncidentMaterial();
        }
        public TbHSPRIncidentMaterial Item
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
                    dbParamters.CommandText = "Proc_HSPR_IncidentMaterial_Insert";
                    dbParamters.CommandType = CommandType.StoredProcedure;
                    dbParamters.ProcParamters = "@CommID,@IncidentID,@MaterialName,@MaterialModel,@Unitage,@Price,@Volume,@Amount,@MaterialType,@IsDelete";
                    break;
                case DbParamtersEnum.Update:
                    dbParamters.CommandText = "Proc_HSPR_IncidentMaterial_Update";
                    dbParamters.CommandType = CommandType.StoredProcedure;
                    dbParamters.ProcParamters = "@IID,@CommID,@IncidentID,@MaterialName,@MaterialModel,@Unitage,@Price,@Volume,@Amount,@MaterialType,@IsDelete";
                    break;
                case DbParamtersEnum.Delete:
                    dbParamters.CommandText = "Proc_HSPR_IncidentMaterial_Delete";
                    dbParamters.CommandType = CommandType.StoredProcedure;
                    dbParamters.ProcParamters = "@IID";
                    break;
                case DbParamtersEnum.Filter:
                    dbParamters.CommandText = "Proc_HSPR_IncidentMaterial_Filter";
                    dbParamters.CommandType = CommandType.StoredProcedure;
                    dbParamters.ProcParamters = "@SQLEx";
                    // The filter condition is added before the field values, so SQLEx is the first
                    // parameter in the set.
                    SQLWheres = GetFilterFields();
                    dbParamters.Add("SQLEx", SQLWheres, 1000);
                    break;
                // UpdateState and any unlisted value set no command text. The result then holds
                // only the field parameters added below.
                case DbParamtersEnum.UpdateState:
                    break;
                default:
                    break;
            }
            // Every field is added for every operation, and ProcParamters above names the ones the
            // chosen procedure takes. String fields pass a number as the third argument (30 for
            // MaterialName), while numeric fields pass an SqlDbType.
            dbParamters.Add("IID", Item.IID, SqlDbType.BigInt);
            dbParamters.Add("CommID", Item.CommID, SqlDbType.Int);
            dbParamters.Add("IncidentID", Item.IncidentID, SqlDbType.BigInt);
            dbParamters.Add("MaterialName", Item.MaterialName, 30);
            dbParamters.Add("MaterialModel", Item.MaterialModel, 20);
            dbParamters.Add("Unitage", Item.Unitage, 10);
            dbParamters.Add("Price", Item.Price, SqlDbType.Decimal);
            dbParamters.Add("Volume", Item.Volume, SqlDbType.Decimal);
            dbParamters.Add("Amount", Item.Amount, SqlDbType.Decimal);
            dbParamters.Add("MaterialType", Item.MaterialType, SqlDbType.SmallInt);
            dbParamters.Add("IsDelete", Item.IsDelete, SqlDbType.SmallInt);
            return dbParamters;
        }

        /// <summary>
        /// Returns a chain of conditions that each start with " And", not a full WHERE clause. With
        /// IID 12 and SQLEx " And CommID=3" the result is " And IID='12' And CommID=3". With IID 0
        /// and SQLEx null it is an empty string.
        /// </summary>
        private string GetFilterFields()
        {
            System.Text.StringBuilder SQLEx = new System.Text.StringBuilder("");
            // An IID of zero counts as no key, so no IID condition is added.
            if (mItem.IID != 0)
            {
                SQLEx.Append(" And IID='" + mItem.IID.ToString() + "'");
            }
            // Item's SQLEx text is appended exactly as given, after the key condition.
            if (mItem.SQLEx != null)
            {
                SQLEx.Append(mItem.SQLEx.ToString());
            }
            return SQLEx.ToString();
        }
    }
}

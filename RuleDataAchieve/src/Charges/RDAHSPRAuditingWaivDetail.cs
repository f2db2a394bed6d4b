/*
 * Builds the stored-procedure call for one waiver-audit detail row held in Item. SQLParamters
 * picks the procedure name and its declared parameter list from the requested operation, then
 * attaches every field of Item as a typed parameter. For a Filter request it first asks
 * GetFilterFields for a condition string assembled from Item.IID and Item.SQLEx. Callers fill or
 * replace Item before calling SQLParamters, because all values are read from Item at that moment.
 */
using System;
using System.Data;
using System.Text;
using KernelDev;
using KernelDev.DataAccess;
using DBComTables;
using DBComTables.Charges;


/// <summary>
/// 收款单-优惠应收明细表
/// </summary>
namespace RuleDataAchieve.Charges
{
    /// <summary>
    /// One instance wraps one row object. To handle another row, assign a new Item or change its
    /// fields before the next SQLParamters call.
    /// </summary>
    public class RDAHSPRAuditingWaivDetail
    {
        #region Private Field...
        private TbHSPRAuditingWaivDetail mItem;
        #endregion Private Field...
        public RDAHSPRAuditingWaivDetail()
        {
            // Starts with an empty row so SQLParamters and GetFilterFields can read Item without a
            // null check. If null is later assigned through the setter, both throw
            // NullReferenceException on their first Item or mItem access.
            Item = new TbHSPRAuditingWaivDetail();
        }
        #region Atrribute...
        public TbHSPRAuditingWaivDetail Item
        {
            get
            {
                return mItem;
            }
            set
            {
                mItem = value;
            }
        }
        #endregion Atrribute...
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder sbSQL = new StringBuilder("");
            DbParamters dbpSQL = new DbParamters();
            string SQLEx = "";
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    dbpSQL.CommandText = "Proc_HSPR_AuditingWaivDetail_Insert";
                    dbpSQL.CommandType = CommandType.StoredProcedure;
                    // Insert and Update declare the same fourteen names, in the same order as the
                    // Add calls after the switch. The two cases differ only in procedure name.
                    dbpSQL.ProcParamters = "@IID,@AuditID,@CommID,@CostID,@CustID," +
                        "@RoomID,@FeesDueDate,@DebtsAmount,@OldWaivAmount,@NewWaivAmount," +
                        "@OffsetAmount,@FeesID,@WaivID,@TakeWise";
                    break;
                case DbParamtersEnum.Update:
                    dbpSQL.CommandText = "Proc_HSPR_AuditingWaivDetail_Update";
                    dbpSQL.CommandType = CommandType.StoredProcedure;
                    dbpSQL.ProcParamters = "@IID,@AuditID,@CommID,@CostID,@CustID," +
                        "@RoomID,@FeesDueDate,@DebtsAmount,@OldWaivAmount,@NewWaivAmount," +
                        "@OffsetAmount,@FeesID,@WaivID,@TakeWise";
                    break;
                case DbParamtersEnum.Delete:
                    dbpSQL.CommandText = "Proc_HSPR_AuditingWaivDetail_Delete";
                    dbpSQL.CommandType = CommandType.StoredProcedure;
                    // Delete declares only @IID, yet the shared code after the switch still
                    // attaches all fourteen field parameters.
                    dbpSQL.ProcParamters = "@IID";
                    break;
                case DbParamtersEnum.Filter:
                    dbpSQL.CommandText = "Proc_HSPR_AuditingWaivDetail_Filter";
                    dbpSQL.CommandType = CommandType.StoredProcedure;
                    dbpSQL.ProcParamters = "@SQLEx";
                    // The condition text comes from the current Item, so set Item.IID and
                    // Item.SQLEx before asking for Filter.
                    SQLEx = GetFilterFields();
                    // On the Filter path this parameter is added before the field parameters, so
                    // it is the first entry in dbpSQL.
                    dbpSQL.Add("SQLEx", SQLEx, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
            }
            // These additions run after the switch for every Type. Identifiers use BigInt except
            // CommID, which uses Int. The amount fields use Decimal, FeesDueDate uses DateTime and
            // TakeWise uses SmallInt.
            dbpSQL.Add("IID", Item.IID, SqlDbType.BigInt);
            dbpSQL.Add("AuditID", Item.AuditID, SqlDbType.BigInt);
            dbpSQL.Add("CommID", Item.CommID, SqlDbType.Int);
            dbpSQL.Add("CostID", Item.CostID, SqlDbType.BigInt);
            dbpSQL.Add("CustID", Item.CustID, SqlDbType.BigInt);
            dbpSQL.Add("RoomID", Item.RoomID, SqlDbType.BigInt);
            dbpSQL.Add("FeesDueDate",Item.FeesDueDate, SqlDbType.DateTime);
            dbpSQL.Add("DebtsAmount", Item.DebtsAmount, SqlDbType.Decimal);
            dbpSQL.Add("OldWaivAmount", Item.OldWaivAmount, SqlDbType.Decimal);
            dbpSQL.Add("NewWaivAmount", Item.NewWaivAmount, SqlDbType.Decimal);
            dbpSQL.Add("OffsetAmount", Item.OffsetAmount, SqlDbType.Decimal);
            dbpSQL.Add("FeesID", Item.FeesID, SqlDbType.BigInt);
            dbpSQL.Add("WaivID", Item.WaivID, SqlDbType.BigInt);
            dbpSQL.Add("TakeWise", Item.TakeWise, SqlDbType.SmallInt);
            return dbpSQL;
        }
        /// <summary>
        /// Example: IID 42 with SQLEx " And CommID=7" gives " And IID='42' And CommID=7". IID 0
        /// with SQLEx null gives an empty string.
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder sbSQL = new StringBuilder("");
            // Zero means no id was given, so a freshly constructed Item adds no IID condition.
            if (mItem.IID != 0)
            {
                // The id is written inside single quotes here, so IID 42 becomes " And IID='42'".
                sbSQL.Append(" And IID='" + mItem.IID.ToString() + "'");
            }
            if (mItem.SQLEx != null)
            {
                // SQLEx is appended unchanged after any IID fragment, so it needs its own leading
                // " And" to follow that fragment as another condition.
                sbSQL.Append(mItem.SQLEx.ToString());
            }
            return sbSQL.ToString();
        }
    }
}

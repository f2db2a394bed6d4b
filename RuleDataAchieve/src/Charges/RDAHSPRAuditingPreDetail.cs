/*
 * Describes the stored-procedure call for a detail line of a prepayment audit, keyed by IID and
 * tied to a parent audit through AuditID. SQLParamters sets the command by operation type and then
 * adds fourteen field values from Item, including four Decimal amounts. Filter sends a SQLEx
 * condition that GetFilterFields builds from the parent AuditID rather than from IID, so it
 * returns the detail lines of one audit.
 */
using DBComTables.Charges;
using KernelDev.DataAccess;
using System;
using System.Data;
using System.Text;
namespace RuleDataAchieve.Charges
{
    /// <summary>
    /// 预交待审核管理明细
    /// </summary>
    public class RDAHSPRAuditingPreDetail
    {
        /// <summary>
        /// Row shared by SQLParamters and GetFilterFields.
        /// </summary>
        private TbHSPRAuditingPreDetail mItem;
        /// <summary>
        /// Creates an empty detail row for Item.
        /// </summary>
        public RDAHSPRAuditingPreDetail()
        {
            Item = new TbHSPRAuditingPreDetail();
        }
        public TbHSPRAuditingPreDetail Item
        {
            get { return mItem; }
            set { mItem = value; }
        }
        /// <summary>
        /// Supports Insert, Update, Delete and Filter. There is no GetMaxNum or DeleteMain case
        /// here.
        /// </summary>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder SQLEx = new StringBuilder("");
            DbParamters Paras = new DbParamters();
            string mFilters = "";
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    Paras.CommandText = ("Proc_HSPR_AuditingPreDetail_Insert");
                    Paras.CommandType = CommandType.StoredProcedure;
                    // The list covers amounts (DebtsAmount, OldPrecAmount, NewPrecAmount,
                    // OffsetAmount) and links to fee and prepayment rows through FeesID and
                    // PrecID. Update uses the same list.
                    Paras.ProcParamters = "@IID,@AuditID,@CommID,@CostID,@CustID,@RoomID,@FeesDueDate,@DebtsAmount,@OldPrecAmount,@NewPrecAmount,@OffsetAmount,@FeesID,@PrecID,@TakeWise";
                    break;
                case DbParamtersEnum.Update:
                    Paras.CommandText = ("Proc_HSPR_AuditingPreDetail_Update");
                    Paras.CommandType = CommandType.StoredProcedure;
                    Paras.ProcParamters = "@IID,@AuditID,@CommID,@CostID,@CustID,@RoomID,@FeesDueDate,@DebtsAmount,@OldPrecAmount,@NewPrecAmount,@OffsetAmount,@FeesID,@PrecID,@TakeWise";
                    break;
                case DbParamtersEnum.Delete:
                    Paras.CommandText = ("Proc_HSPR_AuditingPreDetail_Delete");
                    Paras.CommandType = CommandType.StoredProcedure;
                    // Delete goes by the detail key IID, not by AuditID.
                    Paras.ProcParamters = "@IID";
                    break;
                case DbParamtersEnum.Filter:
                    Paras.CommandText = ("Proc_HSPR_AuditingPreDetail_Filter");
                    Paras.CommandType = CommandType.StoredProcedure;
                    Paras.ProcParamters = ("@SQLEx");
                    mFilters = GetFilterFields();
                    Paras.Add("SQLEx", mFilters, 1000);
                    break;
                // UpdateState sets no command text or name list here, so only the field values
                // below are added.
                case DbParamtersEnum.UpdateState:
                    break;

            }
            // Added for every Type. The amounts use SqlDbType.Decimal, and the ids use BigInt.
            Paras.Add("IID", Item.IID, SqlDbType.BigInt);
            Paras.Add("AuditID", Item.AuditID, SqlDbType.BigInt);
            Paras.Add("CommID", Item.CommID, SqlDbType.Int);
            Paras.Add("CostID", Item.CostID, SqlDbType.BigInt);
            Paras.Add("CustID", Item.CustID, SqlDbType.BigInt);
            Paras.Add("RoomID", Item.RoomID, SqlDbType.BigInt);
            Paras.Add("FeesDueDate", Item.FeesDueDate, SqlDbType.DateTime);
            Paras.Add("DebtsAmount", Item.DebtsAmount, SqlDbType.Decimal);
            Paras.Add("OldPrecAmount", Item.OldPrecAmount, SqlDbType.Decimal);
            Paras.Add("NewPrecAmount", Item.NewPrecAmount, SqlDbType.Decimal);
            Paras.Add("OffsetAmount", Item.OffsetAmount, SqlDbType.Decimal);
            Paras.Add("FeesID", Item.FeesID, SqlDbType.BigInt);
            Paras.Add("PrecID", Item.PrecID, SqlDbType.BigInt);
            Paras.Add("TakeWise", Item.TakeWise, SqlDbType.SmallInt);
            return Paras;
        }
        /// <summary>
        /// Filters by the parent AuditID. For AuditID 3 and SQLEx " And RoomID=10", it gives " And
        /// AuditID='3' And RoomID=10".
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder SQLEx = new StringBuilder("");
            // AuditID 0 produces no parent clause, so without SQLEx the condition is empty.
            if (mItem.AuditID != 0)
            {
                SQLEx.Append(" And AuditID='" + mItem.AuditID.ToString() + "'");

            }
            // Extra caller text follows the AuditID clause unchanged.
            if (mItem.SQLEx != null)
            {
                SQLEx.Append(mItem.SQLEx.ToString());
            }
            return SQLEx.ToString();
        }


    }
}

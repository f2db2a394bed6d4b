/*
 * Constructs the stored-procedure call for a fee waiver audit record. It has the same twelve-field
 * layout as the prepayment audit, with waiver fields in place of the prepayment ones. A caller
 * sets Item, then calls SQLParamters with an operation type. The switch names the procedure and
 * parameter list, and the tail adds every field value from Item. Filter and GetMaxNum carry a
 * SQLEx condition from GetFilterFields, made from a nonzero AuditID and Item's extra SQLEx text.
 */
using DBComTables.Charges;
using KernelDev.DataAccess;
using System;
using System.Data;
using System.Text;
namespace RuleDataAchieve.Charges
{
    /// <summary>
    /// 减免审核
    /// </summary>
    public class RDAHSPRAuditingWaiv
    {
        /// <summary>
        /// Waiver audit row used by SQLParamters and GetFilterFields.
        /// </summary>
        private TbHSPRAuditingWaiv mItem;
        /// <summary>
        /// Fills Item with a new empty row at construction.
        /// </summary>
        public RDAHSPRAuditingWaiv()
        {
            Item = new TbHSPRAuditingWaiv();
        }
        public TbHSPRAuditingWaiv Item
        {
            get { return mItem; }
            set { mItem = value; }
        }
        /// <summary>
        /// The switch fixes the command for the chosen Type, and the Add block after it supplies
        /// all twelve field values for every Type.
        /// </summary>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder SQLEx = new StringBuilder("");
            DbParamters Paras = new DbParamters();
            string mFilters = "";
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    Paras.CommandText = ("Proc_HSPR_AuditingWaiv_Insert");
                    Paras.CommandType = CommandType.StoredProcedure;
                    // WaivUserCode, WaivDate and WaivRange sit where the prepayment audit has its
                    // Pre fields. Update shares this list.
                    Paras.ProcParamters = "@AuditID,@CommID,@AuditType,@WaivUserCode,@WaivDate,@WaivRange,@CreYear,@CreMonth,@CostID,@AuditUserCode,@AuditDate,@IsAuditing";
                    break;
                case DbParamtersEnum.Update:
                    Paras.CommandText = ("Proc_HSPR_AuditingWaiv_Update");
                    Paras.CommandType = CommandType.StoredProcedure;
                    Paras.ProcParamters = "@AuditID,@CommID,@AuditType,@WaivUserCode,@WaivDate,@WaivRange,@CreYear,@CreMonth,@CostID,@AuditUserCode,@AuditDate,@IsAuditing";
                    break;
                case DbParamtersEnum.Delete:
                    Paras.CommandText = ("Proc_HSPR_AuditingWaiv_Delete");
                    Paras.CommandType = CommandType.StoredProcedure;
                    // Deletes the single row identified by AuditID.
                    Paras.ProcParamters = "@AuditID";
                    break;
                case DbParamtersEnum.Filter:
                    Paras.CommandText = ("Proc_HSPR_AuditingWaiv_Filter");
                    Paras.CommandType = CommandType.StoredProcedure;
                    Paras.ProcParamters = ("@SQLEx");
                    mFilters = GetFilterFields();
                    Paras.Add("SQLEx", mFilters, 1000);
                     break;
                case DbParamtersEnum.GetMaxNum:
                    Paras.CommandText = ("Proc_HSPR_AuditingWaiv_GetMaxNum");
                    Paras.CommandType = CommandType.StoredProcedure;
                    // CommID limits GetMaxNum, together with the filter text.
                    Paras.ProcParamters = ("@CommID,@SQLEx");
                    mFilters = GetFilterFields();
                    Paras.Add("SQLEx", mFilters, 1000);
                    break;
                case DbParamtersEnum.DeleteMain:
                    Paras.CommandText = ("Proc_HSPR_AuditingWaiv_DelHis");
                    Paras.CommandType = CommandType.StoredProcedure;
                    // DelHis is given CommID as its only named parameter.
                    Paras.ProcParamters = ("@CommID");
                    break;

            }
            // Always appended. WaivRange is added with a length of 50, and the user codes with 20.
            Paras.Add("AuditID", Item.AuditID, SqlDbType.BigInt);
            Paras.Add("CommID", Item.CommID, SqlDbType.Int);
            Paras.Add("AuditType", Item.AuditType, SqlDbType.SmallInt);
            Paras.Add("WaivUserCode", Item.WaivUserCode, 20);
            Paras.Add("WaivDate", Item.WaivDate, SqlDbType.DateTime);
            Paras.Add("WaivRange", Item.WaivRange, 50);
            Paras.Add("CreYear", Item.CreYear, SqlDbType.Int);
            Paras.Add("CreMonth", Item.CreMonth, SqlDbType.Int);
            Paras.Add("CostID", Item.CostID, SqlDbType.BigInt);
            Paras.Add("AuditUserCode", Item.AuditUserCode, 20);
            Paras.Add("AuditDate", Item.AuditDate, SqlDbType.DateTime);
            Paras.Add("IsAuditing", Item.IsAuditing, SqlDbType.SmallInt);
            return Paras;
        }
        /// <summary>
        /// With AuditID 21 and SQLEx " And AuditType=1", the result is " And AuditID='21' And
        /// AuditType=1". With AuditID 0 and SQLEx null, the result is an empty condition.
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder SQLEx = new StringBuilder("");
            // No AuditID clause is written when AuditID is zero.
            if (mItem.AuditID != 0)
            {
                SQLEx.Append(" And AuditID='" + mItem.AuditID.ToString() + "'");

            }
            // Caller-supplied text is appended unchanged after the key clause.
            if (mItem.SQLEx != null)
            {
                SQLEx.Append(mItem.SQLEx.ToString());
            }
            return SQLEx.ToString();
        }


    }
}

/*
 * Produces the stored-procedure call for one detail row of registration-fee entry. The caller sets
 * Item and passes an operation type to SQLParamters. The switch picks the procedure and its named
 * parameter list, then all ten field values of Item are added for every type. Filter and GetMaxNum
 * also send a SQLEx condition built by GetFilterFields from AuditID and Item's own SQLEx text.
 */
using DBComTables.Charges;
using KernelDev.DataAccess;
using System;
using System.Data;
using System.Text;
namespace RuleDataAchieve.Charges
{
    /// <summary>
    /// 登记费录入明细
    /// </summary>
    public class RDAHSPRAuditingInputPreCosts
    {
        /// <summary>
        /// Row whose values become parameters. It is shared by SQLParamters, through Item, and by
        /// GetFilterFields.
        /// </summary>
        private TbHSPRAuditingInputPreCosts mItem;
        /// <summary>
        /// Gives Item an empty row at construction, so a new instance can build parameters without
        /// a prior assignment.
        /// </summary>
        public RDAHSPRAuditingInputPreCosts()
        {
            Item = new TbHSPRAuditingInputPreCosts();
        }
        public TbHSPRAuditingInputPreCosts Item
        {
            get { return mItem; }
            set { mItem = value; }
        }
        /// <summary>
        /// Chooses the procedure by Type and then attaches every field value. Which values a
        /// procedure receives is governed by the ProcParamters string set in each case.
        /// </summary>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder SQLEx = new StringBuilder("");
            DbParamters Paras = new DbParamters();
            string mFilters = "";
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    Paras.CommandText = ("Proc_HSPR_AuditingInputPreCosts_Insert");
                    Paras.CommandType = CommandType.StoredProcedure;
                    // Carries dPrecDate where the fee settlement row uses fee start and end dates.
                    // Insert and Update share this ten-name list.
                    Paras.ProcParamters = "@AuditID,@CommID,@BCreUserCode,@BCreDate,@dPrecDate,@CostID,@AuditUserCode,@AuditDate,@IsAuditing,@CreateType";
                    break;
                case DbParamtersEnum.Update:
                    Paras.CommandText = ("Proc_HSPR_AuditingInputPreCosts_Update");
                    Paras.CommandType = CommandType.StoredProcedure;
                    Paras.ProcParamters = "@AuditID,@CommID,@BCreUserCode,@BCreDate,@dPrecDate,@CostID,@AuditUserCode,@AuditDate,@IsAuditing,@CreateType";
                    break;
                case DbParamtersEnum.Delete:
                    Paras.CommandText = ("Proc_HSPR_AuditingInputPreCosts_Delete");
                    Paras.CommandType = CommandType.StoredProcedure;
                    // Delete keys on AuditID alone.
                    Paras.ProcParamters = "@AuditID";
                    break;
                case DbParamtersEnum.Filter:
                    Paras.CommandText = ("Proc_HSPR_AuditingInputPreCosts_Filter");
                    Paras.CommandType = CommandType.StoredProcedure;
                    Paras.ProcParamters = ("@SQLEx");
                    mFilters = GetFilterFields();
                    Paras.Add("SQLEx", mFilters, 1000);
                     break;
                case DbParamtersEnum.GetMaxNum:
                    Paras.CommandText = ("Proc_HSPR_AuditingInputPreCosts_GetMaxNum");
                    Paras.CommandType = CommandType.StoredProcedure;
                    // GetMaxNum passes CommID together with the condition string, while Filter
                    // passes the condition only.
                    Paras.ProcParamters = ("@CommID,@SQLEx");
                    mFilters = GetFilterFields();
                    Paras.Add("SQLEx", mFilters, 1000);
                    break;
                case DbParamtersEnum.DeleteMain:
                    // DelHis procedure called with CommID as its single named parameter.
                    Paras.CommandText = ("Proc_HSPR_AuditingInputPreCosts_DelHis");
                    Paras.CommandType = CommandType.StoredProcedure;
                    Paras.ProcParamters = ("@CommID");
                    break;

            }
            // Added regardless of Type. User codes take a length of 20, and dates use DateTime.
            Paras.Add("AuditID", Item.AuditID, SqlDbType.BigInt);
            Paras.Add("CommID", Item.CommID, SqlDbType.Int);
            Paras.Add("BCreUserCode", Item.BCreUserCode, 20);
            Paras.Add("BCreDate", Item.BCreDate, SqlDbType.DateTime);
            Paras.Add("CostID", Item.CostID, SqlDbType.BigInt);
            Paras.Add("AuditUserCode", Item.AuditUserCode, 20);
            Paras.Add("AuditDate", Item.AuditDate, SqlDbType.DateTime);
            Paras.Add("IsAuditing", Item.IsAuditing, SqlDbType.SmallInt);
            Paras.Add("dPrecDate", Item.dPrecDate, SqlDbType.DateTime);
            Paras.Add("CreateType", Item.CreateType, SqlDbType.SmallInt);
            return Paras;
        }
        /// <summary>
        /// Returns an empty string when AuditID is 0 and SQLEx is null. For AuditID 7 with SQLEx "
        /// And IsAuditing=1", it returns " And AuditID='7' And IsAuditing=1".
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder SQLEx = new StringBuilder("");
            // Zero AuditID skips the key clause, so only the caller's text filters.
            if (mItem.AuditID != 0)
            {
                SQLEx.Append(" And AuditID='" + mItem.AuditID.ToString() + "'");

            }
            // Appended after the key clause, exactly as the caller supplied it.
            if (mItem.SQLEx != null)
            {
                SQLEx.Append(mItem.SQLEx.ToString());
            }
            return SQLEx.ToString();
        }


    }
}

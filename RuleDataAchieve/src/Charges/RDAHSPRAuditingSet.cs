/*
 * Creates the stored-procedure call for the per-community audit settings row, keyed by SetID. The
 * row holds a set of IsAuditing flags. SQLParamters picks the command by operation type, then adds
 * SetID, CommID and every flag from Item as SmallInt parameters. Filter and GetMaxNum also send a
 * SQLEx condition, built by GetFilterFields from a nonzero SetID plus Item's own SQLEx text. Item
 * must be filled before SQLParamters is called, because its current values are read at that
 * moment.
 */
using DBComTables.Charges;
using KernelDev.DataAccess;
using System;
using System.Data;
using System.Text;
namespace RuleDataAchieve.Charges
{
    /// <summary>
    /// 审核设置
    /// </summary>
    public class RDAHSPRAuditingSet
    {
        /// <summary>
        /// Settings row read by both SQLParamters and GetFilterFields.
        /// </summary>
        private TbHSPRAuditingSet mItem;
        /// <summary>
        /// Starts Item as an empty settings row, so all flags begin at their defaults.
        /// </summary>
        public RDAHSPRAuditingSet()
        {
            Item = new TbHSPRAuditingSet();
        }
        public TbHSPRAuditingSet Item
        {
            get { return mItem; }
            set { mItem = value; }
        }
        /// <summary>
        /// Returns the command for Type together with all twenty-four field parameters. Type
        /// changes only the procedure name and its name list.
        /// </summary>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder SQLEx = new StringBuilder("");
            DbParamters Paras = new DbParamters();
            string mFilters = "";
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    Paras.CommandText = ("Proc_HSPR_AuditingSet_Insert");
                    Paras.CommandType = CommandType.StoredProcedure;
                    // Twenty-four names: SetID, CommID, IsAuditing1 through IsAuditing21, and
                    // IsAuditing24. There are no IsAuditing22 or IsAuditing23 entries, either here
                    // or in the Add calls below. Update uses an identical string, so a new flag
                    // has to be added in both strings and in the Add block.
                    Paras.ProcParamters = "@SetID,@CommID,@IsAuditing1,@IsAuditing2,@IsAuditing3,@IsAuditing4,@IsAuditing5,@IsAuditing6,@IsAuditing7,@IsAuditing8,@IsAuditing9,@IsAuditing10,@IsAuditing11,@IsAuditing12,@IsAuditing13,@IsAuditing14,@IsAuditing15,@IsAuditing16,@IsAuditing17,@IsAuditing18,@IsAuditing19,@IsAuditing20,@IsAuditing21,@IsAuditing24";
                    break;
                case DbParamtersEnum.Update:
                    Paras.CommandText = ("Proc_HSPR_AuditingSet_Update");
                    Paras.CommandType = CommandType.StoredProcedure;
                    Paras.ProcParamters = "@SetID,@CommID,@IsAuditing1,@IsAuditing2,@IsAuditing3,@IsAuditing4,@IsAuditing5,@IsAuditing6,@IsAuditing7,@IsAuditing8,@IsAuditing9,@IsAuditing10,@IsAuditing11,@IsAuditing12,@IsAuditing13,@IsAuditing14,@IsAuditing15,@IsAuditing16,@IsAuditing17,@IsAuditing18,@IsAuditing19,@IsAuditing20,@IsAuditing21,@IsAuditing24";
                    break;
                case DbParamtersEnum.Delete:
                    Paras.CommandText = ("Proc_HSPR_AuditingSet_Delete");
                    Paras.CommandType = CommandType.StoredProcedure;
                    // Delete removes one settings row by SetID.
                    Paras.ProcParamters = "@SetID";
                    break;
                case DbParamtersEnum.Filter:
                    Paras.CommandText = ("Proc_HSPR_AuditingSet_Filter");
                    Paras.CommandType = CommandType.StoredProcedure;
                    Paras.ProcParamters = ("@SQLEx");
                    mFilters = GetFilterFields();
                    Paras.Add("SQLEx", mFilters, 1000);
                     break;
                case DbParamtersEnum.GetMaxNum:
                    Paras.CommandText = ("Proc_HSPR_AuditingSet_GetMaxNum");
                    Paras.CommandType = CommandType.StoredProcedure;
                    // GetMaxNum sends CommID along with the condition text.
                    Paras.ProcParamters = ("@CommID,@SQLEx");
                    mFilters = GetFilterFields();
                    Paras.Add("SQLEx", mFilters, 1000);
                    break;
                // UpdateState assigns no command here, leaving only the field values added after
                // the switch.
                case DbParamtersEnum.UpdateState:
                    break;

            }
            // Executed for every Type. Each flag is added as SmallInt in the same order as the
            // name list.
            Paras.Add("SetID", Item.SetID, SqlDbType.BigInt);
            Paras.Add("CommID", Item.CommID, SqlDbType.Int);
            Paras.Add("IsAuditing1", Item.IsAuditing1, SqlDbType.SmallInt);
            Paras.Add("IsAuditing2", Item.IsAuditing2, SqlDbType.SmallInt);
            Paras.Add("IsAuditing3", Item.IsAuditing3, SqlDbType.SmallInt);
            Paras.Add("IsAuditing4", Item.IsAuditing4, SqlDbType.SmallInt);
            Paras.Add("IsAuditing5", Item.IsAuditing5, SqlDbType.SmallInt);
            Paras.Add("IsAuditing6", Item.IsAuditing6, SqlDbType.SmallInt);
            Paras.Add("IsAuditing7", Item.IsAuditing7, SqlDbType.SmallInt);
            Paras.Add("IsAuditing8", Item.IsAuditing8, SqlDbType.SmallInt);
            Paras.Add("IsAuditing9", Item.IsAuditing9, SqlDbType.SmallInt);
            Paras.Add("IsAuditing10", Item.IsAuditing10, SqlDbType.SmallInt);
            Paras.Add("IsAuditing11", Item.IsAuditing11, SqlDbType.SmallInt);
            Paras.Add("IsAuditing12", Item.IsAuditing12, SqlDbType.SmallInt);
            Paras.Add("IsAuditing13", Item.IsAuditing13, SqlDbType.SmallInt);
            Paras.Add("IsAuditing14", Item.IsAuditing14, SqlDbType.SmallInt);
            Paras.Add("IsAuditing15", Item.IsAuditing15, SqlDbType.SmallInt);
            Paras.Add("IsAuditing16", Item.IsAuditing16, SqlDbType.SmallInt);
            Paras.Add("IsAuditing17", Item.IsAuditing17, SqlDbType.SmallInt);
            Paras.Add("IsAuditing18", Item.IsAuditing18, SqlDbType.SmallInt);
            Paras.Add("IsAuditing19", Item.IsAuditing19, SqlDbType.SmallInt);
            Paras.Add("IsAuditing20", Item.IsAuditing20, SqlDbType.SmallInt);
            Paras.Add("IsAuditing21", Item.IsAuditing21, SqlDbType.SmallInt);
            Paras.Add("IsAuditing24", Item.IsAuditing24, SqlDbType.SmallInt);
            return Paras;
        }
        /// <summary>
        /// Keys on SetID rather than AuditID. For SetID 9 with SQLEx null, the result is " And
        /// SetID='9'". For SetID 0 with SQLEx " And CommID=2", the result is " And CommID=2".
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder SQLEx = new StringBuilder("");
            // A SetID of zero contributes no clause.
            if (mItem.SetID != 0)
            {
                SQLEx.Append(" And SetID='" + mItem.SetID.ToString() + "'");

            }
            // Item's SQLEx is appended as given, after any SetID clause.
            if (mItem.SQLEx != null)
            {
                SQLEx.Append(mItem.SQLEx.ToString());
            }
            return SQLEx.ToString();
        }


    }
}

/*
 * Produces the stored-procedure call for a community's automatic fee generation settings.
 * SQLParamters chooses the procedure by operation type and then adds all six fields of Item as
 * parameters. Filter sends a SQLEx condition that GetFilterFields builds from a nonzero SetID and
 * Item's SQLEx text.
 */
using DBComTables.Charges;
using KernelDev.DataAccess;
using System;
using System.Data;
using System.Text;
namespace RuleDataAchieve.Charges
{
    /// <summary>
    /// 自动生成费用设置
    /// </summary>
    public class RDAHSPRAutoFeeSet
    {
        /// <summary>
        /// Settings row read by SQLParamters and GetFilterFields.
        /// </summary>
        private TbHSPRAutoFeeSet mItem;
        /// <summary>
        /// Gives Item an empty settings row to start from.
        /// </summary>
        public RDAHSPRAutoFeeSet()
        {
            Item = new TbHSPRAutoFeeSet();
        }
        public TbHSPRAutoFeeSet Item
        {
            get { return mItem; }
            set { mItem = value; }
        }
        /// <summary>
        /// Handles Insert, Update, Delete and Filter, with no GetMaxNum case. Every Type still gets
        /// the six field parameters.
        /// </summary>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder SQLEx = new StringBuilder("");
            DbParamters Paras = new DbParamters();
            string mFilters = "";
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    Paras.CommandText = ("Proc_HSPR_AutoFeeSet_Insert");
                    Paras.CommandType = CommandType.StoredProcedure;
                    Paras.ProcParamters = "@SetID,@CommID,@IsAutoFee,@AutoDay,@IsThisMonth,@IsAutoOffset";
                    break;
                case DbParamtersEnum.Update:
                    Paras.CommandText = ("Proc_HSPR_AutoFeeSet_Update");
                    Paras.CommandType = CommandType.StoredProcedure;
                    Paras.ProcParamters = "@SetID,@CommID,@IsAutoFee,@AutoDay,@IsThisMonth,@IsAutoOffset";
                    break;
                case DbParamtersEnum.Delete:
                    Paras.CommandText = ("Proc_HSPR_AutoFeeSet_Delete");
                    Paras.CommandType = CommandType.StoredProcedure;
                    // Delete is keyed by CommID, not SetID, so it targets a community's settings.
                    Paras.ProcParamters = "@CommID";
                    break;
                case DbParamtersEnum.Filter:
                    Paras.CommandText = ("Proc_HSPR_AutoFeeSet_Filter");
                    Paras.CommandType = CommandType.StoredProcedure;
                    Paras.ProcParamters = ("@SQLEx");
                    mFilters = GetFilterFields();
                    Paras.Add("SQLEx", mFilters, 1000);
                    break;
                // UpdateState sets no command here, and only the field values follow.
                case DbParamtersEnum.UpdateState:
                    break;

            }
            // Added for every Type. AutoDay and the three flags are SmallInt.
            Paras.Add("SetID", Item.SetID, SqlDbType.BigInt);
            Paras.Add("CommID", Item.CommID, SqlDbType.Int);
            Paras.Add("IsAutoFee", Item.IsAutoFee, SqlDbType.SmallInt);
            Paras.Add("AutoDay", Item.AutoDay, SqlDbType.SmallInt);
            Paras.Add("IsThisMonth", Item.IsThisMonth, SqlDbType.SmallInt);
            Paras.Add("IsAutoOffset", Item.IsAutoOffset, SqlDbType.SmallInt);
            return Paras;
        }
        /// <summary>
        /// Keys on SetID. For SetID 4 with SQLEx null, the result is " And SetID='4'". With SetID 0
        /// and SQLEx null, the result is empty.
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder SQLEx = new StringBuilder("");
            // Zero SetID adds nothing.
            if (mItem.SetID != 0)
            {
                SQLEx.Append(" And SetID='" + mItem.SetID.ToString() + "'");

            }
            // Appends Item's SQLEx after any SetID clause, unchanged.
            if (mItem.SQLEx != null)
            {
                SQLEx.Append(mItem.SQLEx.ToString());
            }
            return SQLEx.ToString();
        }


    }
}

/*
 * Builds the stored-procedure call description for HSPR_CustomerMemo, a memo row keyed by
 * customer. SQLParamters picks the procedure for insert, update, delete or filter, with a
 * where-fragment from GetFilterFields for filters. It then adds CustID, CommID and MemoContent for
 * every kind. Item holds the row both methods read.
 */
using System;
using System.Text;
using KernelDev.DataAccess;
using System.Data;
using DBComTables.House;
namespace RuleDataAchieve.House
{
    /// <summary>
    /// HSPR_CustomerMemo
    /// </summary>
    public class RDAHSPRCustomerMemo
    {
        /// <summary>
        /// Same object that SQLParamters reads through Item. Assigning null through Item makes both
        /// methods throw NullReferenceException.
        /// </summary>
        private TbHSPRCustomerMemo mItem;
        public RDAHSPRCustomerMemo()
        {
            Item = new TbHSPRCustomerMemo();
        }
        public TbHSPRCustomerMemo Item
        {
            get { return mItem; }
            set { mItem = value; }
        }
        /// <summary>
        /// 返回 CommandText,CommandType, ProcParamters对象实例
        /// </summary>
        /// <param name="Type">参数类型</param>
        /// <returns></returns>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder SBSQLEx = new StringBuilder("");
            DbParamters DP = new DbParamters();
            string SQLEx = "";
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    DP.CommandText = "Proc_HSPR_CustomerMemo_Insert";
                    DP.CommandType = CommandType.StoredProcedure;
                    // CommID is added below but named in no list here, so only CustID and
                    // MemoContent are listed for insert and update.
                    DP.ProcParamters = "@CustID,@MemoContent";
                    break;
                case DbParamtersEnum.Update:
                    DP.CommandText = "Proc_HSPR_CustomerMemo_Update";
                    DP.CommandType = CommandType.StoredProcedure;
                    DP.ProcParamters = "@CustID,@MemoContent";
                    break;
                case DbParamtersEnum.Delete:
                    DP.CommandText = "Proc_HSPR_CustomerMemo_Delete";
                    DP.CommandType = CommandType.StoredProcedure;
                    // Delete is keyed on CustID, so it targets the memo by customer.
                    DP.ProcParamters = "@CustID";
                    break;
                case DbParamtersEnum.Filter:
                    DP.CommandText = "Proc_HSPR_CustomerMemo_Filter";
                    DP.CommandType = CommandType.StoredProcedure;
                    DP.ProcParamters = "@SQLEx";
                    SQLEx = GetFilterFields();
                    DP.Add("SQLEx", SQLEx, 1000);
                    break;

                default:
                    break;
            }
            #region *非复合查询*
            // Added for every kind. MemoContent is NText, not a sized text column.
            DP.Add("CustID", Item.CustID, SqlDbType.BigInt);
            DP.Add("CommID", Item.CommID, SqlDbType.Int);
            DP.Add("MemoContent", Item.MemoContent, SqlDbType.NText);
            #endregion

            return DP;
        }

        /// <summary>
        /// 为Filter过程构造查询关键字
        /// </summary>
        /// <returns></returns>
        private string GetFilterFields()
        {

            StringBuilder SBSQLEx = new StringBuilder("");
            // Unlike the other filters, the key is not quoted. For example, CustID 12 with
            // Item.SQLEx null gives " And CustID=12".
            if (mItem.CustID != 0)
            {
                SBSQLEx.Append(" And CustID=" + mItem.CustID + "");
            }
            if (mItem.SQLEx != null)
            {
                // Extra conditions follow the key test, so they need a leading " And" to join it.
                SBSQLEx.Append(mItem.SQLEx);
            }
            return SBSQLEx.ToString();
        }
    }
}

/*
 * Builds stored-procedure call descriptions for prepaid balance records keyed by PrecID.
 * SQLParamters switches on the operation kind to set the procedure and parameter list. Filter,
 * Account and GetMaxNum all build a condition string with GetFilterFields, which reads the same
 * Item. All ten columns of Item are then added as typed parameters whatever the kind, so the
 * values the chosen list names must be set on Item before the call.
 */
using System;
using System.Text;
using System.Data;
using DBComTables;
using KernelDev.DataAccess;
using DBComTables.Charges;

namespace RuleDataAchieve.Charges
{
    /// <summary>
    /// 预存记录
    /// </summary>
    public class RDAHSPRPreCosts
    {
        /// <summary>
        /// Backing store for Item, read directly by GetFilterFields and through the property by
        /// SQLParamters.
        /// </summary>
        private TbHSPRPreCosts mItem;

        /// <summary>
        /// Gives Item a default object so both methods can run before a caller assigns one. A later
        /// null makes them throw on the first column read.
        /// </summary>
        public RDAHSPRPreCosts()
        {
            Item = new TbHSPRPreCosts();
        }

        /// <summary>
        /// 预存记录
        /// </summary>
        public TbHSPRPreCosts Item
        {
            get { return mItem; }
            set { mItem = value; }
        }

        #region 处理 DbParamters
        /// <summary>
        /// 获取参数
        /// </summary>
        /// <param name="Type"></param>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder sbSqlEx = new StringBuilder("");
            DbParamters oInputParamters = new DbParamters();
            string sFramSQL = "";

            switch (Type)
            {
                case DbParamtersEnum.Insert:		//添加记录
                    oInputParamters.CommandText = "Proc_HSPR_PreCosts_Insert";
                    oInputParamters.CommandType = CommandType.StoredProcedure;
                    // Insert and Update share one ten-name list, matching the order of the Add
                    // calls below.
                    oInputParamters.ProcParamters = "@PrecID,@CommID,@CustID,@RoomID,@CostID,@PrecAmount,@PrecEncrypt,@IsPrec,@PrecMemo,@BillsSign";
                    break;
                case DbParamtersEnum.Update:		//修改记录
                    oInputParamters.CommandText = "Proc_HSPR_PreCosts_Update";
                    oInputParamters.CommandType = CommandType.StoredProcedure;
                    oInputParamters.ProcParamters = "@PrecID,@CommID,@CustID,@RoomID,@CostID,@PrecAmount,@PrecEncrypt,@IsPrec,@PrecMemo,@BillsSign";
                    break;
                case DbParamtersEnum.Delete:		//删除记录
                    oInputParamters.CommandText = "Proc_HSPR_PreCosts_Delete";
                    oInputParamters.CommandType = CommandType.StoredProcedure;
                    // Delete names only PrecID, so only that value of Item is named for this kind.
                    oInputParamters.ProcParamters = "@PrecID";
                    break;
                case DbParamtersEnum.Filter:		//过滤记录
                    oInputParamters.CommandText = "Proc_HSPR_PreCosts_Filter";
                    oInputParamters.CommandType = CommandType.StoredProcedure;
                    oInputParamters.ProcParamters = "@SQLEx";
                    sFramSQL = GetFilterFields();
                    oInputParamters.Add("SQLEx", sFramSQL, 1000);
                    break;
                case DbParamtersEnum.Account:		//过滤记录
                    oInputParamters.CommandText = "Proc_HSPR_PreCosts_Account_Filter";
                    oInputParamters.CommandType = CommandType.StoredProcedure;
                    // Account's list names CommID, CustID and RoomID. The SQLEx parameter is still
                    // built and added, but it is not one of the names in this list.
                    oInputParamters.ProcParamters = "@CommID,@CustID,@RoomID";
                    sFramSQL = GetFilterFields();
                    oInputParamters.Add("SQLEx", sFramSQL, 1000);
                    break;
                case DbParamtersEnum.GetMaxNum:		//获取最大编号
                    oInputParamters.CommandText = "Proc_HSPR_PreCosts_GetMaxNum";
                    oInputParamters.CommandType = CommandType.StoredProcedure;
                    // GetMaxNum names CommID plus the filter text. For example, CommID 7 and
                    // PrecID 0 with SQLEx null give CommID 7 and an empty SQLEx.
                    oInputParamters.ProcParamters = "@CommID,@SQLEx";
                    sFramSQL = GetFilterFields();
                    oInputParamters.Add("SQLEx", sFramSQL, 1000);
                    break;
                // UpdateState, DeleteAll and Submit each set nothing. The returned object then has
                // no command text, type or list, only the column parameters below.
                case DbParamtersEnum.UpdateState:		//更新记录状态
                    break;
                case DbParamtersEnum.DeleteAll:		//删除全部记录
                    break;
                case DbParamtersEnum.Submit:
                    break;
            }

            // These are added for every kind. A new column must be added here and named in the
            // Insert and Update lists to be written.
            oInputParamters.Add("PrecID", Item.PrecID, SqlDbType.BigInt);
            oInputParamters.Add("CommID", Item.CommID, SqlDbType.Int);
            oInputParamters.Add("CustID", Item.CustID, SqlDbType.BigInt);
            oInputParamters.Add("RoomID", Item.RoomID, SqlDbType.BigInt);
            oInputParamters.Add("CostID", Item.CostID, SqlDbType.BigInt);
            oInputParamters.Add("PrecAmount", Item.PrecAmount, SqlDbType.Decimal);
            // PrecEncrypt, PrecMemo and BillsSign use the overload that takes a number (30 or 20)
            // in place of a SqlDbType.
            oInputParamters.Add("PrecEncrypt", Item.PrecEncrypt, 30);
            oInputParamters.Add("IsPrec", Item.IsPrec, SqlDbType.SmallInt);
            oInputParamters.Add("PrecMemo", Item.PrecMemo, 30);
            oInputParamters.Add("BillsSign", Item.BillsSign, 20);
            return oInputParamters;
        }

        /// <summary>
        /// 设置过滤字段
        /// </summary>
        /// <returns></returns>
        private string GetFilterFields()
        {
            Int64 lID = 0;

            StringBuilder sbSqlEx = new StringBuilder("");
            // A PrecID of 0 adds no key condition. PrecID 88 with SQLEx " And CustID=5" yields "
            // And PrecID='88' And CustID=5".
            if (mItem.PrecID != lID)
            {
                sbSqlEx.Append(" And PrecID='" + mItem.PrecID.ToString() + "'");
            }

            // The caller's text is appended with no separator, so it must start with its own space
            // and connector.
            if (mItem.SQLEx != null) sbSqlEx.Append(mItem.SQLEx.ToString());

            return sbSqlEx.ToString();
        }
        #endregion
    }
}

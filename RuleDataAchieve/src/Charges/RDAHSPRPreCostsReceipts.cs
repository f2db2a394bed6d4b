/*
 * Builds the stored-procedure call for a receipt record keyed by ReceID, holding customer and room
 * ids, an amount, print count, bill date, payment and bank details, and bill type. The caller sets
 * Item, then calls SQLParamters with an operation kind. The switch selects the procedure and the
 * names it takes. Filter and GetMaxNum also send an SQLEx fragment that GetFilterFields builds
 * from Item. UpdatePW calls the print-count procedure with ReceID and PrintUserCode. After the
 * switch, all 22 fields of Item are added as parameters for every operation, so Item must be
 * non-null.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using DBComTables.Charges;
using KernelDev.DataAccess;

namespace RuleDataAchieve.Charges
{
    public class RDAHSPRPreCostsReceipts
    {
        /// <summary>
        /// Backing field that Item wraps and GetFilterFields reads.
        /// </summary>
        private TbHSPRPreCostsReceipts mItem;

        /// <summary>
        /// 表数据层类构造函数
        /// </summary>
        public RDAHSPRPreCostsReceipts()
        {
            // An empty entity lets SQLParamters run before a caller assigns Item.
            Item = new TbHSPRPreCostsReceipts();
        }

        /// <summary>
        /// 表实体
        /// </summary>
        public TbHSPRPreCostsReceipts Item
        {
            set { mItem = value; }
            get { return mItem; }
        }

        #region 生成sql参数
        /// <summary>
        /// 生成sql参数
        /// </summary>
        /// <param name="Type">（枚举）修改类型</param>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder SQLString = new StringBuilder("");
            DbParamters sqlParam = new DbParamters();
            string strFilterFields = "";

            switch (Type)
            {
                // Each case is wrapped in its own braces. The break after each block still ends
                // that case.
                case DbParamtersEnum.Insert:
                    {
                        sqlParam.CommandText = "Proc_HSPR_PreCostsReceipts_Insert";
                        sqlParam.CommandType = CommandType.StoredProcedure;
                        // Insert and Update share the same 21 names, which are every added field
                        // except PrintUserCode.
                        sqlParam.ProcParamters = "@ReceID,@CommID,@CustID,@RoomID,@BillsSign,@PrecAmount,@PrintTimes,@BillsDate,@UserCode,@ChargeMode,@AccountWay,@ReceMemo,@IsDelete,@UseRepID,@InvoiceBill,@InvoiceUnit,@RemitterUnit,@BankName,@BankAccount,@ChequeBill,@BillTypeID";
                    } break;
                case DbParamtersEnum.Update:
                    {
                        sqlParam.CommandText = "Proc_HSPR_PreCostsReceipts_Update";
                        sqlParam.CommandType = CommandType.StoredProcedure;
                        sqlParam.ProcParamters = "@ReceID,@CommID,@CustID,@RoomID,@BillsSign,@PrecAmount,@PrintTimes,@BillsDate,@UserCode,@ChargeMode,@AccountWay,@ReceMemo,@IsDelete,@UseRepID,@InvoiceBill,@InvoiceUnit,@RemitterUnit,@BankName,@BankAccount,@ChequeBill,@BillTypeID";
                    } break;
                case DbParamtersEnum.Delete:
                    {
                        sqlParam.CommandText = "Proc_HSPR_PreCostsReceipts_Delete";
                        sqlParam.CommandType = CommandType.StoredProcedure;
                        // Delete takes only the key ReceID.
                        sqlParam.ProcParamters = "@ReceID";
                    } break;
                case DbParamtersEnum.Filter:
                    {
                        sqlParam.CommandText = "Proc_HSPR_PreCostsReceipts_Filter";
                        sqlParam.CommandType = CommandType.StoredProcedure;
                        sqlParam.ProcParamters = "@SQLEx";
                        strFilterFields = GetFilterFields();
                        sqlParam.Add("SQLEx", strFilterFields, 1000);
                    } break;
                case DbParamtersEnum.GetMaxNum:
                    {
                        sqlParam.CommandText = "Proc_HSPR_PreCostsReceipts_GetMaxNum";
                        sqlParam.CommandType = CommandType.StoredProcedure;
                        // GetMaxNum names CommID next to the fragment, so the CommID on Item is
                        // passed along.
                        sqlParam.ProcParamters = "@CommID,@SQLEx";
                        strFilterFields = GetFilterFields();
                        sqlParam.Add("SQLEx", strFilterFields, 1000);
                    } break;
                case DbParamtersEnum.UpdatePW:
                    {
                        // This case goes to the UpdatePrintTimes procedure and names only ReceID
                        // and PrintUserCode. It is the only case that lists PrintUserCode.
                        sqlParam.CommandText = "Proc_HSPR_PreCostsReceipts_UpdatePrintTimes";
                        sqlParam.CommandType = CommandType.StoredProcedure;
                        sqlParam.ProcParamters = "@ReceID,@PrintUserCode";
                    } break;
            }
            // This block runs for every operation, so each procedure receives values straight from
            // Item.
            sqlParam.Add("ReceID", Item.ReceID, SqlDbType.BigInt);
            sqlParam.Add("CommID", Item.CommID, SqlDbType.Int);
            sqlParam.Add("CustID", Item.CustID, SqlDbType.BigInt);
            sqlParam.Add("RoomID", Item.RoomID, SqlDbType.BigInt);
            sqlParam.Add("BillsSign", Item.BillsSign, 20);
            sqlParam.Add("PrecAmount", Item.PrecAmount, SqlDbType.Decimal);
            sqlParam.Add("PrintTimes", Item.PrintTimes, SqlDbType.Int);
            sqlParam.Add("BillsDate", Item.BillsDate, SqlDbType.DateTime);
            sqlParam.Add("UserCode", Item.UserCode, 20);
            sqlParam.Add("ChargeMode", Item.ChargeMode, 20);
            sqlParam.Add("AccountWay", Item.AccountWay, SqlDbType.SmallInt);
            // The number after each text field varies by field: 500 for ReceMemo, 100 for the unit
            // names, and 20 or 30 for codes and bank fields.
            sqlParam.Add("ReceMemo", Item.ReceMemo, 500);
            sqlParam.Add("IsDelete", Item.IsDelete, SqlDbType.SmallInt);
            sqlParam.Add("UseRepID", Item.UseRepID, SqlDbType.BigInt);
            sqlParam.Add("InvoiceBill", Item.InvoiceBill, 20);
            sqlParam.Add("InvoiceUnit", Item.InvoiceUnit, 100);
            sqlParam.Add("RemitterUnit", Item.RemitterUnit, 100);
            sqlParam.Add("BankName", Item.BankName, 50);
            sqlParam.Add("BankAccount", Item.BankAccount, 30);
            sqlParam.Add("ChequeBill", Item.ChequeBill, 30);
            // PrintUserCode is added for every call, although only UpdatePW names it.
            sqlParam.Add("PrintUserCode", Item.PrintUserCode, 20);
            sqlParam.Add("BillTypeID", Item.BillTypeID, SqlDbType.BigInt);
            return sqlParam;
        }

        #region 获取主Filter查询语句中的FilterField部分
        private string GetFilterFields()
        {
            StringBuilder SQLString = new StringBuilder("");
            // A ReceID of 0 adds nothing. ReceID 9 gives " And ReceID=9", unquoted and with no
            // trailing space, and any SQLEx text follows directly.
            if (mItem.ReceID != 0)
            { SQLString.Append(" And ReceID=" + mItem.ReceID.ToString()); };
            if (mItem.SQLEx != null) { SQLString.Append(mItem.SQLEx.ToString()); }
            return SQLString.ToString();
        }
        #endregion
        #endregion
    }

}

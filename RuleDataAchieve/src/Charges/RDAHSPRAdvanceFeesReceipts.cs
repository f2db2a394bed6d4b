/*
 * Prepares the stored-procedure call for one advance-fees receipt record, which is held in Item.
 * SQLParamters turns the requested operation into a procedure name and a comma-separated
 * parameter-name list. It then adds every field of Item as a named, typed parameter, so the caller
 * fills Item before calling. For Filter and GetMaxNum it first adds a condition string that
 * GetFilterFields builds from ReceID and Item.SQLEx. The class executes nothing itself; it only
 * returns the parameter set for other code to run.
 */
using System;
using System.Linq;
using System.Text;
using DBComTables.Charges;
using KernelDev.DataAccess;
using System.Data;
using System.Data.SqlClient;

namespace RuleDataAchieve.Charges
{
    public class RDAHSPRAdvanceFeesReceipts
    {
        /// <summary>
        /// Backing store for Item. The constructor fills it, so SQLParamters and GetFilterFields
        /// can read fields even if no record was ever assigned.
        /// </summary>
        private TbHSPRAdvanceFeesReceipts mItem;

        public RDAHSPRAdvanceFeesReceipts()
        {
            // Starts from an empty record, so a caller can set fields one at a time through Item
            // and leave the rest at their defaults.
            Item = new TbHSPRAdvanceFeesReceipts();
        }

        public TbHSPRAdvanceFeesReceipts Item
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
        //填充参数
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder sb = new StringBuilder("");
            // A new DbParamters is built on every call, so two calls never share parameters. The
            // switch decides only which procedure runs and which names it lists; the block after
            // the switch adds the record fields the same way for every operation.
            DbParamters mPorc = new DbParamters();
            string SQLEx = "";
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    mPorc.CommandText = "Proc_HSPR_AdvanceFeesReceipts_Insert";
                    mPorc.CommandType = CommandType.StoredProcedure;
                    // Insert and Update use the same name list. A field added to one of these
                    // strings should be added to the other, or the two procedures will receive
                    // different columns.
                    mPorc.ProcParamters = "@ReceID,@CommID,@CustID,@RoomID,@BillsSign,@PrintTimes,@BillsDate,@UserCode,@ChargeMode,@AccountWay,@ReceMemo,@PerSurplus,@SurplusAmount,@PrecAmount,@PaidAmount,@IsDelete,@UseRepID,@InvoiceBill,@InvoiceUnit,@RemitterUnit,@BankName,@BankAccount,@ChequeBill,@RenderType,@RenderCustID,@RenderCustName,@BillTypeID";
                    break;
                case DbParamtersEnum.Update:
                    mPorc.CommandText = "Proc_HSPR_AdvanceFeesReceipts_Update";
                    mPorc.CommandType = CommandType.StoredProcedure;
                    mPorc.ProcParamters = "@ReceID,@CommID,@CustID,@RoomID,@BillsSign,@PrintTimes,@BillsDate,@UserCode,@ChargeMode,@AccountWay,@ReceMemo,@PerSurplus,@SurplusAmount,@PrecAmount,@PaidAmount,@IsDelete,@UseRepID,@InvoiceBill,@InvoiceUnit,@RemitterUnit,@BankName,@BankAccount,@ChequeBill,@RenderType,@RenderCustID,@RenderCustName,@BillTypeID";
                    break;
                case DbParamtersEnum.Delete:
                    mPorc.CommandText = "Proc_HSPR_AdvanceFeesReceipts_Delete";
                    mPorc.CommandType = CommandType.StoredProcedure;
                    // Delete names only @ReceID, so the row is picked by its ID alone, even though
                    // all the other fields are still added below.
                    mPorc.ProcParamters = "@ReceID";
                    break;
                case DbParamtersEnum.Filter:
                    mPorc.CommandText = "Proc_HSPR_AdvanceFeesReceipts_Filter";
                    mPorc.CommandType = CommandType.StoredProcedure;
                    mPorc.ProcParamters = "@SQLEx";
                    // For Filter, ReceID is not sent as its own named value. It is folded into the
                    // condition text by GetFilterFields, and that text is added here before any
                    // field parameter.
                    SQLEx = GetFilterFields();
                    mPorc.Add("SQLEx", SQLEx, 1000);
                    break;
                case DbParamtersEnum.GetMaxNum:
                    mPorc.CommandText = "Proc_HSPR_AdvanceFeesReceipts_GetMaxNum";
                    mPorc.CommandType = CommandType.StoredProcedure;
                    // GetMaxNum reuses the same condition text as Filter and also names @CommID.
                    mPorc.ProcParamters = "@CommID,@SQLEx";
                    SQLEx = GetFilterFields();
                    mPorc.Add("SQLEx", SQLEx, 1000);
                    break;
                // UpdateState, and any value with no case of its own, set no procedure name or
                // name list. Those properties stay as the new DbParamters left them, while the
                // field parameters are still added.
                case DbParamtersEnum.UpdateState:
                    break;
                default:
                    break;
            }
            // These adds run for every operation, Delete and Filter included. What differs between
            // operations is only the name list set in the switch.
            mPorc.Add("ReceID", Item.ReceID, System.Data.SqlDbType.BigInt); //实收交易ID
            mPorc.Add("CommID", Item.CommID, System.Data.SqlDbType.Int); //项目ID
            mPorc.Add("CustID", Item.CustID, System.Data.SqlDbType.BigInt); //客户ID
            mPorc.Add("RoomID", Item.RoomID, System.Data.SqlDbType.BigInt); //房间ID
            // For string fields the third argument is a number, while typed fields pass a
            // SqlDbType.
            mPorc.Add("BillsSign", Item.BillsSign, 20); //单据号
            mPorc.Add("PrintTimes", Item.PrintTimes, System.Data.SqlDbType.Int); //打印次数
            mPorc.Add("BillsDate", Item.BillsDate, System.Data.SqlDbType.DateTime); //开票日期
            mPorc.Add("UserCode", Item.UserCode, 20); //用户代码
            mPorc.Add("ChargeMode", Item.ChargeMode, 20); //收费方式
            mPorc.Add("AccountWay", Item.AccountWay, System.Data.SqlDbType.SmallInt); //入账方式：驻场1,POS机2
            mPorc.Add("ReceMemo", Item.ReceMemo, 500); //注释
            mPorc.Add("PerSurplus", Item.PerSurplus, System.Data.SqlDbType.Decimal); //预存款金额
            mPorc.Add("SurplusAmount", Item.SurplusAmount, System.Data.SqlDbType.Decimal); //预存款金额
            mPorc.Add("PrecAmount", Item.PrecAmount, System.Data.SqlDbType.Decimal); //预存款金额
            mPorc.Add("PaidAmount", Item.PaidAmount, System.Data.SqlDbType.Decimal); //合计金额
            mPorc.Add("IsDelete", Item.IsDelete, System.Data.SqlDbType.SmallInt); //是否已删除 1已删除0未删除
            mPorc.Add("UseRepID", Item.UseRepID, System.Data.SqlDbType.BigInt); //实缴ID
            mPorc.Add("InvoiceBill", Item.InvoiceBill, 20); //发票号
            mPorc.Add("InvoiceUnit", Item.InvoiceUnit, 100); //开票单位
            mPorc.Add("RemitterUnit", Item.RemitterUnit, 100); //汇款单位
            mPorc.Add("BankName", Item.BankName, 50); //银行名称
            mPorc.Add("BankAccount", Item.BankAccount, 30); //银行账号
            mPorc.Add("ChequeBill", Item.ChequeBill, 30); //支票号
            mPorc.Add("RenderType", Item.RenderType, System.Data.SqlDbType.SmallInt); //租金收款类型:全额1,欠多0
            mPorc.Add("RenderCustID", Item.RenderCustID, System.Data.SqlDbType.BigInt); //租金客户ID
            mPorc.Add("RenderCustName", Item.RenderCustName, 50); //客户名称
            mPorc.Add("IsRefer", Item.IsRefer, System.Data.SqlDbType.SmallInt);
            mPorc.Add("ReferReason", Item.ReferReason, 200);
            mPorc.Add("ReferUserCode", Item.ReferUserCode, 20);
            mPorc.Add("ReferDate", Item.ReferDate, System.Data.SqlDbType.DateTime);
            mPorc.Add("AuditUserCode", Item.AuditUserCode, 20);
            mPorc.Add("AuditDate", Item.AuditDate, System.Data.SqlDbType.DateTime);
            mPorc.Add("BillTypeID", Item.BillTypeID, System.Data.SqlDbType.BigInt); //发票类型ID
            return mPorc;
        }
        //生成查询字段
        private string GetFilterFields()
        {
            // Every clause this method produces begins with " And ", so the result is meant to
            // follow an existing condition rather than stand alone.
            StringBuilder sb = new StringBuilder("");
            // A ReceID of zero adds no ID clause. A nonzero value becomes a quoted equality; for
            // example, ReceID 42 gives " And ReceID='42'".
            if (mItem.ReceID != 0)
            {
                sb.Append(" And ReceID='" + mItem.ReceID.ToString() + "'");
            }
            // SQLEx is appended as it is, with no separator added. ReceID 42 with SQLEx " And
            // CommID=7" gives " And ReceID='42' And CommID=7".
            if (mItem.SQLEx != null)
            {
                sb.Append(mItem.SQLEx.ToString());
            }
            // Returns an empty string when ReceID is zero and SQLEx is null.
            return sb.ToString();
        }
    }
}

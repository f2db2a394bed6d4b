/*
 * Builds stored-procedure calls for one deposit refund record, taking every value from Item.
 * SQLParamters picks the procedure and its ordered name list by operation, then adds a typed
 * parameter for each field of Item. Insert records what can be refunded, while Update records the
 * refund itself: amounts paid back, who drew the money and when. For Filter and GetMaxNum,
 * GetFilterFields supplies @SQLEx from a quoted RefundID clause and Item.SQLEx.
 */
using DBComTables;
using DBComTables.Charges;
using KernelDev.DataAccess;
using System.Data;
using System.Data.SqlClient;

namespace RuleDataAchieve.Charges
{
    /// <summary>
    /// 房屋押金表属性和方法
    /// </summary>
    public class RDAHSPRRefundFees
    {
        /// <summary>
        /// Backing field for Item; GetFilterFields reads it directly.
        /// </summary>
        private TbHSPRRefundFees mItem = null;

        /// <summary>
        /// 房屋押金表数据对象
        /// </summary>
        public RDAHSPRRefundFees()
        {    //定义实体
            // Creates an empty entity so parameters can be built at once; a null Item makes
            // SQLParamters throw NullReferenceException.
            Item = new TbHSPRRefundFees();
        }

        /// <summary>
        /// 表实体
        /// </summary>
        public TbHSPRRefundFees Item
        {    //属性实体
            get { return this.mItem; }
            set { this.mItem = value; }
        }

        /// <summary>
        /// 房屋押金表接口
        /// </summary>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            System.Text.StringBuilder StrWhere = new System.Text.StringBuilder("");
            DbParamters Parameters = new DbParamters();
            string SQLEx = "";
            // Only the procedure name, name list and filter text depend on Type; the field
            // parameters after the switch are added for every Type.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    Parameters.CommandText = "Proc_HSPR_RefundFees_Insert";
                    Parameters.CommandType = CommandType.StoredProcedure;
                    // The Insert list has no @RefundID, and it carries the refundable amounts
                    // (CanRefundAmount, CanRefundLateFeeAmount, CanRefundPrecAmount), the withheld
                    // amount and the submitter's code and time.
                    Parameters.ProcParamters = "@CommID,@CostID,@CustID,@RoomID,@FeesID,@RecdID,@CanRefundAmount,@IsRefund,@IsDelete,@SubUserCode,@SubDatatime,@RefundMemo,@IsAudit,@CanRefundLateFeeAmount,@CanRefundPrecAmount,@WithholdAmount,@BillTypeID,@OffsetIID,@BatchCode";
                    break;

                case DbParamtersEnum.Update:
                    Parameters.CommandText = "Proc_HSPR_RefundFees_Update";
                    Parameters.CommandType = CommandType.StoredProcedure;
                    // The Update list is keyed by @RefundID and carries the refund outcome
                    // instead: amounts refunded, bill number, who drew the money, handled and
                    // accepted it, print count and refund mode.
                    Parameters.ProcParamters = "@RefundID,@RefundAmount,@RefundDate,@RefundBillSNum,@DrawMoneyMan,@DrawIdentityCard,@DrawDate ,@HandleMan ,@AcceptMan ,@UserCode,@PrintTimes ,@IsRefund,@RefundMode,@RefundLateFeeAmount,@RefundPrecAmount,@Memo,@BillTypeID";
                    break;

                case DbParamtersEnum.Delete:
                    Parameters.CommandText = "Proc_HSPR_RefundFees_Delete";
                    Parameters.CommandType = CommandType.StoredProcedure;
                    // Delete and DeleteSend both name only @RefundID but call different
                    // procedures, so the Type chosen decides which one runs on the same id.
                    Parameters.ProcParamters = "@RefundID";
                    break;

                case DbParamtersEnum.DeleteSend:
                    Parameters.CommandText = "Proc_HSPR_RefundFees_IsRefund_Delete";
                    Parameters.CommandType = CommandType.StoredProcedure;
                    Parameters.ProcParamters = "@RefundID";
                    break;

                case DbParamtersEnum.Filter:
                    Parameters.CommandText = "Proc_HSPR_RefundFees_Filter";
                    Parameters.CommandType = CommandType.StoredProcedure;
                    Parameters.ProcParamters = "@SQLEx";
                    // With RefundID 0 and SQLEx null the filter is an empty string.
                    SQLEx = GetFilterFields();
                    // SQLEx here uses 3999 as its third argument, where the other three files use
                    // 1000.
                    Parameters.Add("SQLEx", SQLEx, 3999);
                    break;

                case DbParamtersEnum.GetMaxNum:
                    Parameters.CommandText = "Proc_HSPR_RefundFees_GetMaxNum";
                    Parameters.CommandType = CommandType.StoredProcedure;
                    // This call names @CommID before @SQLEx, so Item.CommID has to be set along
                    // with the filter fields.
                    Parameters.ProcParamters = "@CommID,@SQLEx";
                    SQLEx = GetFilterFields();
                    Parameters.Add("SQLEx", SQLEx, 3999);
                    break;
            }
            // Every field is added whatever the Type, so one call fills both the Insert and the
            // Update names from the same Item.
            Parameters.Add("RefundID", Item.RefundID, SqlDbType.BigInt);
            Parameters.Add("CommID", Item.CommID, SqlDbType.Int);
            Parameters.Add("CostID", Item.CostID, SqlDbType.BigInt);
            Parameters.Add("CustID", Item.CustID, SqlDbType.BigInt);
            Parameters.Add("RoomID", Item.RoomID, SqlDbType.BigInt);
            Parameters.Add("FeesID", Item.FeesID, SqlDbType.BigInt);
            Parameters.Add("RecdID", Item.RecdID, SqlDbType.BigInt);
            // Refund amounts and their CanRefund counterparts further down are sent as Decimal;
            // the strings pass a number rather than a SqlDbType as their third argument.
            Parameters.Add("RefundAmount", Item.RefundAmount, SqlDbType.Decimal);
            Parameters.Add("RefundDate", Item.RefundDate, SqlDbType.DateTime);
            // RefundMemo (30) and Memo (200) are separate fields: Insert lists RefundMemo and
            // Update lists Memo.
            Parameters.Add("RefundMemo", Item.RefundMemo, 30);
            Parameters.Add("RefundBillSNum", Item.RefundBillSNum, 50);
            Parameters.Add("DrawMoneyMan", Item.DrawMoneyMan, 50);
            Parameters.Add("DrawIdentityCard", Item.DrawIdentityCard, 50);
            Parameters.Add("DrawDate", Item.DrawDate, SqlDbType.DateTime);
            Parameters.Add("HandleMan", Item.HandleMan, 50);
            Parameters.Add("AcceptMan", Item.AcceptMan, 50);
            Parameters.Add("UserCode", Item.UserCode, 20);
            Parameters.Add("IsAudit", Item.IsAudit, SqlDbType.SmallInt);
            Parameters.Add("IsDelete", Item.IsDelete, SqlDbType.SmallInt);
            Parameters.Add("PrintTimes", Item.PrintTimes, SqlDbType.Int);
            Parameters.Add("AuditUserCode", Item.AuditUserCode, 20);
            Parameters.Add("AuditDate", Item.AuditDate, SqlDbType.DateTime);
            // IsRefund is the one flag that appears in both the Insert and the Update lists.
            Parameters.Add("CanRefundAmount", Item.CanRefundAmount, SqlDbType.Decimal);
            Parameters.Add("IsRefund", Item.IsRefund, SqlDbType.SmallInt);
            Parameters.Add("SubUserCode", Item.SubUserCode, 20);
            Parameters.Add("SubDatatime", Item.SubDatatime, SqlDbType.DateTime);
            Parameters.Add("RefundMode", Item.RefundMode, 20);
            Parameters.Add("RefundLateFeeAmount", Item.RefundLateFeeAmount, SqlDbType.Decimal);
            Parameters.Add("CanRefundLateFeeAmount", Item.CanRefundLateFeeAmount, SqlDbType.Decimal);
            Parameters.Add("CanRefundPrecAmount", Item.CanRefundPrecAmount, SqlDbType.Decimal);
            Parameters.Add("RefundPrecAmount", Item.RefundPrecAmount, SqlDbType.Decimal);
            Parameters.Add("WithholdAmount", Item.WithholdAmount, SqlDbType.Decimal);
            Parameters.Add("Memo", Item.Memo, 200);
            Parameters.Add("BillTypeID", Item.BillTypeID, SqlDbType.BigInt);
            Parameters.Add("OffsetIID", Item.OffsetIID, SqlDbType.BigInt);
            // BatchCode and OffsetIID are named only in the Insert list.
            Parameters.Add("BatchCode", Item.BatchCode, 40);
            return Parameters;
        }

        /// <summary>
        /// 获取动态表达式
        /// </summary>
        private string GetFilterFields()
        {
            // Builds the condition from an optional id clause followed by SQLEx, each piece
            // bringing its own leading " And".
            System.Text.StringBuilder StrWhere = new System.Text.StringBuilder("");
            if (mItem.RefundID != 0)
            {
                // The id is quoted: RefundID 15 gives " And RefundID='15'"; RefundID 0 adds
                // nothing.
                StrWhere.Append(" And RefundID='" + mItem.RefundID + "'");
            }
            // Null is skipped; any other value is appended as its ToString text, unchanged.
            if (mItem.SQLEx != null)
            {
                StrWhere.Append(mItem.SQLEx.ToString());
            }
            return StrWhere.ToString();
        }
    }
}

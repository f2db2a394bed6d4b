/*
 * Builds the stored-procedure call for a TbManagementOrder row, keyed by the string OrderCode.
 * SQLParamters chooses insert, update, delete or filter and sets that procedure's ProcParamters
 * name list. It then adds all thirty-seven order fields as parameters for every operation. Those
 * fields cover the order itself, the money amounts, and the assign, deal, visit and exit steps.
 * For Filter, GetFilterFields quotes OrderCode into a table-qualified condition and appends SQLEx.
 * There is no DeleteMain case.
 */
using System;
using System.Data;
using System.Text;
using DBComTables.Management;
using KernelDev.DataAccess;

namespace RuleDataAchieve.Management
{
    /// <summary>
    /// 数据库访问类
    /// </summary>
    public class RDAManagementOrder
    {
        //数据层项
        private TbManagementOrder mItem;

        /// <summary>
        /// Gives a new instance a fresh TbManagementOrder so the builders have an item before one
        /// is assigned.
        /// </summary>
        public RDAManagementOrder()
        {
            Item = new TbManagementOrder();
        }

        /// <summary>
        /// 数据
        /// </summary>
        public TbManagementOrder Item
        {
            get { return mItem; }
            // Both builders read mItem when called, so set Item to the order to save, delete or
            // filter before calling SQLParamters.
            set { mItem = value; }
        }

        #region Parma

        /// <summary>
        /// 参数映射
        /// </summary>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder mSQLStr = new StringBuilder("");
            DbParamters mDbParamters = new DbParamters();
            string mSQlEx = "";
            // Insert and Update share the full thirty-seven-name list and Delete names only
            // @OrderCode. DeleteMain, like UpdateState, sets no procedure.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    mDbParamters.CommandText = "Proc_Management_Order_Insert";
                    mDbParamters.CommandType = CommandType.StoredProcedure;
                    mDbParamters.ProcParamters = "@OrderCode,@CommID,@ServiceCode,@OrderNum,@CustID,@RoomID,@OrderDate,@OrderMethod,@Contact,@ContactTel,@StartDate,@EndDate,@OrderCount,@OrderAmount,@TotalAmount,@IsPay,@Memo,@IsAssign,@AssignName,@AssignDate,@IsDeal,@DealName,@DealDate,@DeliveryCount,@IsVisit,@VisitName,@VisitDate,@Evaluation,@CustOpinion,@IsExit,@ExitName,@ExitDate,@ExitReason,@DealMemo,@StanName,@StanFormulaName,@StanAmount";
                    break;
                case DbParamtersEnum.Update:
                    mDbParamters.CommandText = "Proc_Management_Order_Update";
                    mDbParamters.CommandType = CommandType.StoredProcedure;
                    mDbParamters.ProcParamters = "@OrderCode,@CommID,@ServiceCode,@OrderNum,@CustID,@RoomID,@OrderDate,@OrderMethod,@Contact,@ContactTel,@StartDate,@EndDate,@OrderCount,@OrderAmount,@TotalAmount,@IsPay,@Memo,@IsAssign,@AssignName,@AssignDate,@IsDeal,@DealName,@DealDate,@DeliveryCount,@IsVisit,@VisitName,@VisitDate,@Evaluation,@CustOpinion,@IsExit,@ExitName,@ExitDate,@ExitReason,@DealMemo,@StanName,@StanFormulaName,@StanAmount";
                    break;
                case DbParamtersEnum.Delete:
                    mDbParamters.CommandText = "Proc_Management_Order_Delete";
                    mDbParamters.CommandType = CommandType.StoredProcedure;
                    mDbParamters.ProcParamters = "@OrderCode";
                    break;
                // Filter's only listed parameter is the composed condition, added ahead of the
                // order fields.
                case DbParamtersEnum.Filter:
                    mDbParamters.CommandText = "Proc_Management_Order_Filter";
                    mDbParamters.CommandType = CommandType.StoredProcedure;
                    mDbParamters.ProcParamters = "@SQLEx";
                    mSQlEx = GetFilterFields();
                    mDbParamters.Add("SQLEx", mSQlEx, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
            }
            // All thirty-seven fields follow for every Type, in the same order as the insert and
            // update name list.
            mDbParamters.Add("OrderCode", mItem.OrderCode, 36);
            mDbParamters.Add("CommID", mItem.CommID, 36);
            mDbParamters.Add("ServiceCode", mItem.ServiceCode, 36);
            mDbParamters.Add("OrderNum", mItem.OrderNum, 36);
            // CustID and RoomID are passed as BigInt. The three date fields of the order itself
            // are DateTime.
            mDbParamters.Add("CustID", mItem.CustID, SqlDbType.BigInt);
            mDbParamters.Add("RoomID", mItem.RoomID, SqlDbType.BigInt);
            mDbParamters.Add("OrderDate", mItem.OrderDate, SqlDbType.DateTime);
            mDbParamters.Add("OrderMethod", mItem.OrderMethod, 36);
            mDbParamters.Add("Contact", mItem.Contact, 36);
            mDbParamters.Add("ContactTel", mItem.ContactTel, 36);
            mDbParamters.Add("StartDate", mItem.StartDate, SqlDbType.DateTime);
            mDbParamters.Add("EndDate", mItem.EndDate, SqlDbType.DateTime);
            mDbParamters.Add("OrderCount", mItem.OrderCount, SqlDbType.Int);
            // OrderAmount, TotalAmount and StanAmount are the three Decimal parameters. OrderCount
            // and DeliveryCount are the Int ones.
            mDbParamters.Add("OrderAmount", mItem.OrderAmount, SqlDbType.Decimal);
            mDbParamters.Add("TotalAmount", mItem.TotalAmount, SqlDbType.Decimal);
            mDbParamters.Add("IsPay", mItem.IsPay, 10);
            mDbParamters.Add("Memo", mItem.Memo, 3999);
            // The assign, deal, visit and exit steps are each a flag, a name and a DateTime.
            // Delivery count, evaluation and opinion sit between them, matching the name list
            // order.
            mDbParamters.Add("IsAssign", mItem.IsAssign, 36);
            mDbParamters.Add("AssignName", mItem.AssignName, 36);
            mDbParamters.Add("AssignDate", mItem.AssignDate, SqlDbType.DateTime);
            mDbParamters.Add("IsDeal", mItem.IsDeal, 36);
            mDbParamters.Add("DealName", mItem.DealName, 36);
            mDbParamters.Add("DealDate", mItem.DealDate, SqlDbType.DateTime);
            mDbParamters.Add("DeliveryCount", mItem.DeliveryCount, SqlDbType.Int);
            mDbParamters.Add("IsVisit", mItem.IsVisit, 10);
            mDbParamters.Add("VisitName", mItem.VisitName, 36);
            mDbParamters.Add("VisitDate", mItem.VisitDate, SqlDbType.DateTime);
            mDbParamters.Add("Evaluation", mItem.Evaluation, 3999);
            mDbParamters.Add("CustOpinion", mItem.CustOpinion, 3999);
            mDbParamters.Add("IsExit", mItem.IsExit, 10);
            mDbParamters.Add("ExitName", mItem.ExitName, 36);
            mDbParamters.Add("ExitDate", mItem.ExitDate, SqlDbType.DateTime);
            mDbParamters.Add("ExitReason", mItem.ExitReason, 3999);
            mDbParamters.Add("DealMemo", mItem.DealMemo, 3999);
            mDbParamters.Add("StanName", mItem.StanName, 3999);
            mDbParamters.Add("StanFormulaName", mItem.StanFormulaName, 3999);
            mDbParamters.Add("StanAmount", mItem.StanAmount, SqlDbType.Decimal);
            return mDbParamters;
        }

        /// <summary>
        /// 数据过滤
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder mSQLStr = new StringBuilder("");
            // Any non-null OrderCode, empty included, adds a condition qualified by
            // Tb_Management_Order. Inner quotes are doubled, so ab'c gives " And
            // Tb_Management_Order.OrderCode='ab''c'".
            if (mItem.OrderCode != null)
            {
                mSQLStr.Append(" And Tb_Management_Order.OrderCode='" + mItem.OrderCode.ToString().Replace("'", "''") + "'");
            }
            // SQLEx follows the OrderCode condition unchanged. It needs its own leading space
            // because the condition above ends at the closing quote.
            if (mItem.SQLEx != null)
            {
                mSQLStr.Append(mItem.SQLEx.ToString());
            }
            return mSQLStr.ToString();
        }

        #endregion Parma
    }
}

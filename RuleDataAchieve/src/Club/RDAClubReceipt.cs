/*
 * Turns one TbClubReceipt header entity into a DbParamters description of a Proc_Club_Receipt
 * stored-procedure call, keyed by ReceiptID. The entity carries warehouse, supplier, amount, user,
 * check and department fields, twenty-five in all. SQLParamters picks the procedure name and the
 * list of names it takes by operation, then adds every field whatever the operation. For Filter,
 * GetFilterFields first turns the key and any extra SQLEx text into an " And ..." condition, which
 * is passed as SQLEx. Item is the only state both methods read, so it must hold the wanted values
 * before SQLParamters is called.
 */
using System;
using System.Data;
using System.Text;
using KernelDev.DataAccess;
using DBComTables.Club;

namespace RuleDataAchieve.Club
{
    /// <summary>
    /// 消费品单据主表规则数据访
    /// </summary>
    public class RDAClubReceipt
    {
        private DBComTables.Club.TbClubReceipt mItem;


        public RDAClubReceipt()
        {
            // Gives Item a fresh entity, so SQLParamters can be called before the caller assigns
            // one.
            Item = new DBComTables.Club.TbClubReceipt();
        }

        public DBComTables.Club.TbClubReceipt Item
        {
            get { return mItem; }
            set { mItem = value; }
        }

        /// <summary>
        /// 功能描述：取得实体类说明  
        /// 输入参数
        ///     Type：参数类型(Insert插入/Update更新/Delete删除/Filter访问数据集合/UpdateState更新数据状态)
        /// 返回值：
        ///		KernelDev.DBParamters  业务参数项目(参数对象数组包括了存储过程名称及参数值)
        /// </summary>

        public KernelDev.DataAccess.DbParamters SQLParamters(RuleDataAchieve.DbParamtersEnum Type)
        {




            System.Text.StringBuilder mMsg = new System.Text.StringBuilder("");
            KernelDev.DataAccess.DbParamters mParamters = new KernelDev.DataAccess.DbParamters();

            string filterfields = "";
            // Insert and Update share one list of twenty-five names, while Delete names only
            // @ReceiptID. UpdateState, and any enum value without a case, leaves CommandText
            // unset.
            switch (Type)
            {
                case RuleDataAchieve.DbParamtersEnum.Insert:
                    mParamters.CommandText = "Proc_Club_Receipt_Insert";
                    mParamters.CommandType = CommandType.StoredProcedure;
                    mParamters.ProcParamters = "@ReceiptID,@OrganCode,@CommID,@WarehouseID,@ReceiptDate,@ReceiptSign,@ReceiptType,@PayAbleAmount,@PaidAmount,@ReceAbleAmount,@ReceAmount,@HandledUserCode,@ReceiptMemo,@SupplierID,@RegDate,@UserCode,@IsDelete,@IsCheck,@TreasuryType,@Mark,@OutWarehouseID,@CheckUserCode,@IsOrgan,@DepCode,@MaterialUser";
                    break;
                case RuleDataAchieve.DbParamtersEnum.Update:
                    mParamters.CommandText = "Proc_Club_Receipt_Update";
                    mParamters.CommandType = CommandType.StoredProcedure;
                    mParamters.ProcParamters = "@ReceiptID,@OrganCode,@CommID,@WarehouseID,@ReceiptDate,@ReceiptSign,@ReceiptType,@PayAbleAmount,@PaidAmount,@ReceAbleAmount,@ReceAmount,@HandledUserCode,@ReceiptMemo,@SupplierID,@RegDate,@UserCode,@IsDelete,@IsCheck,@TreasuryType,@Mark,@OutWarehouseID,@CheckUserCode,@IsOrgan,@DepCode,@MaterialUser";
                    break;
                case RuleDataAchieve.DbParamtersEnum.Delete:
                    mParamters.CommandText = "Proc_Club_Receipt_Delete";
                    mParamters.CommandType = CommandType.StoredProcedure;
                    mParamters.ProcParamters = "@ReceiptID";
                    break;
                case RuleDataAchieve.DbParamtersEnum.Filter:
                    mParamters.CommandText = "Proc_Club_Receipt_Filter";
                    mParamters.CommandType = CommandType.StoredProcedure;
                    mParamters.ProcParamters = "@SQLEx";
                    // SQLEx is added before the field parameters, so it is the first parameter in
                    // the returned object.
                    filterfields = GetFilterFields();
                    mParamters.Add("SQLEx", filterfields, 1000);
                    break;
                case RuleDataAchieve.DbParamtersEnum.UpdateState:
                    break;
            }
            // Each name in the Insert and Update list has a matching Add below, in the same order.
            // A new column means adding it in both places. All twenty-five are added for every
            // Type, including Delete and Filter.
            mParamters.Add("ReceiptID", Item.ReceiptID, SqlDbType.BigInt);
            mParamters.Add("OrganCode", Item.OrganCode, 20);
            mParamters.Add("CommID", Item.CommID, SqlDbType.Int);
            mParamters.Add("WarehouseID", Item.WarehouseID, SqlDbType.BigInt);
            mParamters.Add("ReceiptDate", Item.ReceiptDate, SqlDbType.DateTime);
            mParamters.Add("ReceiptSign", Item.ReceiptSign, 20);
            mParamters.Add("ReceiptType", Item.ReceiptType, SqlDbType.SmallInt);
            // The four money fields (payable, paid, receivable and received) are passed as
            // Decimal.
            mParamters.Add("PayAbleAmount", Item.PayAbleAmount, SqlDbType.Decimal);
            mParamters.Add("PaidAmount", Item.PaidAmount, SqlDbType.Decimal);
            mParamters.Add("ReceAbleAmount", Item.ReceAbleAmount, SqlDbType.Decimal);
            mParamters.Add("ReceAmount", Item.ReceAmount, SqlDbType.Decimal);
            mParamters.Add("HandledUserCode", Item.HandledUserCode, 20);
            mParamters.Add("ReceiptMemo", Item.ReceiptMemo, 500);
            mParamters.Add("SupplierID", Item.SupplierID, SqlDbType.Int);
            mParamters.Add("RegDate", Item.RegDate, SqlDbType.DateTime);
            mParamters.Add("UserCode", Item.UserCode, 20);
            mParamters.Add("IsDelete", Item.IsDelete, SqlDbType.SmallInt);
            mParamters.Add("IsCheck", Item.IsCheck, SqlDbType.Int);
            mParamters.Add("TreasuryType", Item.TreasuryType, SqlDbType.Int);
            mParamters.Add("Mark", Item.Mark, 500);
            mParamters.Add("OutWarehouseID", Item.OutWarehouseID, SqlDbType.BigInt);
            mParamters.Add("CheckUserCode", Item.CheckUserCode, 20);
            mParamters.Add("IsOrgan", Item.IsOrgan, SqlDbType.Int);
            mParamters.Add("DepCode", Item.DepCode, 50);
            mParamters.Add("MaterialUser", Item.MaterialUser, 50);



            return mParamters;
        }



        /// <summary>
        /// 功能描述：取得实体类过滤条件串说明  (一般本方法都一样时候使用)
        /// </summary>
        private string GetFilterFields()
        {
            System.Text.StringBuilder mMsg = new System.Text.StringBuilder("");


            // A ReceiptID of 0 is treated as unset and adds no condition. A nonzero key is written
            // quoted, so 3001 gives " And ReceiptID='3001'".
            if (mItem.ReceiptID != 0)
            {
                mMsg.Append(" And ReceiptID='" + mItem.ReceiptID.ToString() + "'");
            }

            // SQLEx is appended verbatim with no separator, so it needs its own leading " And".
            // ReceiptID 0 with SQLEx null returns "".
            if (mItem.SQLEx != null) { mMsg.Append(mItem.SQLEx.ToString()); }

            return mMsg.ToString();
        }


    }
}

/*
 * Turns one TbClubReceiptDetail entity, a single line carrying its ReceiptID, MerchID, price,
 * quantity and amount, into a DbParamters description of a Proc_Club_ReceiptDetail
 * stored-procedure call. SQLParamters selects the procedure and its parameter-name list by
 * operation, then adds all sixteen line fields. For Filter, it first builds an " And ..."
 * condition in GetFilterFields from RecordID and any extra SQLEx text. Item is the only state, and
 * both methods read it.
 */
using System;
using System.Data;
using System.Text;
using KernelDev.DataAccess;
using DBComTables.Club;

namespace RuleDataAchieve.Club
{
    /// <summary>
    /// 消费品单据明细表规则数据访问
    /// </summary>
    public class RDAClubReceiptDetail
    {
        private DBComTables.Club.TbClubReceiptDetail mItem;


        public RDAClubReceiptDetail()
        {
            // Gives Item a fresh entity, so SQLParamters can be called before the caller assigns
            // one.
            Item = new DBComTables.Club.TbClubReceiptDetail();
        }

        public DBComTables.Club.TbClubReceiptDetail Item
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
            // Insert's list holds sixteen names. Update's is the same list without @AskRecordID,
            // so it has fifteen. Delete names only @RecordID. UpdateState leaves CommandText
            // unset.
            switch (Type)
            {
                case RuleDataAchieve.DbParamtersEnum.Insert:
                    mParamters.CommandText = "Proc_Club_ReceiptDetail_Insert";
                    mParamters.CommandType = CommandType.StoredProcedure;
                    mParamters.ProcParamters = "@RecordID,@ReceiptID,@MerchID,@Price,@Quantity,@Amount,@Mark,@IsHelpSale,@GetMethod,@IsHelpSaleValue,@AskRecordID,@PurposeCode,@UseDepCode,@UseName,@SavePlace,@IsAsset";
                    break;
                case RuleDataAchieve.DbParamtersEnum.Update:
                    mParamters.CommandText = "Proc_Club_ReceiptDetail_Update";
                    mParamters.CommandType = CommandType.StoredProcedure;
                    mParamters.ProcParamters = "@RecordID,@ReceiptID,@MerchID,@Price,@Quantity,@Amount,@Mark,@IsHelpSale,@GetMethod,@IsHelpSaleValue,@PurposeCode,@UseDepCode,@UseName,@SavePlace,@IsAsset";
                    break;
                case RuleDataAchieve.DbParamtersEnum.Delete:
                    mParamters.CommandText = "Proc_Club_ReceiptDetail_Delete";
                    mParamters.CommandType = CommandType.StoredProcedure;
                    mParamters.ProcParamters = "@RecordID";
                    break;
                case RuleDataAchieve.DbParamtersEnum.Filter:
                    mParamters.CommandText = "Proc_Club_ReceiptDetail_Filter";
                    mParamters.CommandType = CommandType.StoredProcedure;
                    mParamters.ProcParamters = "@SQLEx";
                    // SQLEx is added before the field parameters, so it comes first in the
                    // returned object.
                    filterfields = GetFilterFields();
                    mParamters.Add("SQLEx", filterfields, 1000);
                    break;
                case RuleDataAchieve.DbParamtersEnum.UpdateState:
                    break;
            }
            // All sixteen fields are added for every Type. AskRecordID is among them even for
            // Update, whose list leaves it out.
            mParamters.Add("RecordID", Item.RecordID, SqlDbType.Int);
            mParamters.Add("ReceiptID", Item.ReceiptID, SqlDbType.BigInt);
            mParamters.Add("MerchID", Item.MerchID, SqlDbType.BigInt);
            // Price, Quantity, Amount and IsHelpSaleValue are all passed as Decimal, so quantities
            // may be fractional at this layer.
            mParamters.Add("Price", Item.Price, SqlDbType.Decimal);
            mParamters.Add("Quantity", Item.Quantity, SqlDbType.Decimal);
            mParamters.Add("Amount", Item.Amount, SqlDbType.Decimal);
            mParamters.Add("Mark", Item.Mark, 500);
            mParamters.Add("IsHelpSale", Item.IsHelpSale, SqlDbType.Int);
            mParamters.Add("GetMethod", Item.GetMethod, SqlDbType.Int);
            mParamters.Add("IsHelpSaleValue", Item.IsHelpSaleValue, SqlDbType.Decimal);
            mParamters.Add("AskRecordID", Item.AskRecordID, SqlDbType.Int);
            mParamters.Add("PurposeCode", Item.PurposeCode, 20);
            mParamters.Add("UseDepCode", Item.UseDepCode, 50);
            mParamters.Add("UseName", Item.UseName, 50);
            mParamters.Add("SavePlace", Item.SavePlace, 50);
            mParamters.Add("IsAsset", Item.IsAsset, 50);



            return mParamters;
        }



        /// <summary>
        /// 功能描述：取得实体类过滤条件串说明  (一般本方法都一样时候使用)
        /// </summary>
        private string GetFilterFields()
        {
            System.Text.StringBuilder mMsg = new System.Text.StringBuilder("");


            // A RecordID of 0 is treated as unset. A nonzero key goes in quoted, so 88 gives " And
            // RecordID='88'".
            if (mItem.RecordID != 0)
            {
                mMsg.Append(" And RecordID='" + mItem.RecordID.ToString() + "'");
            }

            // SQLEx is appended verbatim after the key condition, with no separator. RecordID 0
            // with SQLEx null yields an empty string.
            if (mItem.SQLEx != null) { mMsg.Append(mItem.SQLEx.ToString()); }

            return mMsg.ToString();
        }


    }
}

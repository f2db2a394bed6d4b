/*
 * Turns one TbClubMerchCardDiscount entity into a DbParamters object that describes a call to one
 * of the Proc_Club_MerchCardDiscount stored procedures. A caller fills or replaces Item, then
 * calls SQLParamters with the wanted operation. The switch picks the procedure name and the list
 * of parameter names it takes, and every entity field is then added as a parameter whatever the
 * operation. For Filter, GetFilterFields first builds an " And ..." condition string from the same
 * Item, which is added as SQLEx. Item is the only state both methods read, so the caller must set
 * its fields before calling SQLParamters.
 */
using System;
using System.Data;
using System.Text;
using KernelDev.DataAccess;
using DBComTables.Club;

namespace RuleDataAchieve.Club
{
    /// <summary>
    /// 消费品卡类打折规则
    /// </summary>
    public class RDAClubMerchCardDiscount
    {
        private DBComTables.Club.TbClubMerchCardDiscount mItem;


        public RDAClubMerchCardDiscount()
        {
            // Gives Item a fresh entity, so SQLParamters can be called before the caller assigns
            // one of its own.
            Item = new DBComTables.Club.TbClubMerchCardDiscount();
        }

        public DBComTables.Club.TbClubMerchCardDiscount Item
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
            // Only the procedure name, the command type and the comma-separated names in
            // ProcParamters differ between cases. Insert and Update share the same twelve names.
            // Delete takes the key together with the deleting user and the reason. UpdateState,
            // and any enum value without a case, sets no CommandText, so the returned object then
            // names no procedure.
            switch (Type)
            {
                case RuleDataAchieve.DbParamtersEnum.Insert:
                    mParamters.CommandText = "Proc_Club_MerchCardDiscount_Insert";
                    mParamters.CommandType = CommandType.StoredProcedure;
                    mParamters.ProcParamters = "@IID,@OrganCode,@MerchTypeCode,@CorpStanID,@DiscountRate,@SingleAmount,@BasicPeriod,@RenewalsPeriod,@PeriodUnit,@UseTimes,@StartUseDate,@EndUseDate";
                    break;
                case RuleDataAchieve.DbParamtersEnum.Update:
                    mParamters.CommandText = "Proc_Club_MerchCardDiscount_Update";
                    mParamters.CommandType = CommandType.StoredProcedure;
                    mParamters.ProcParamters = "@IID,@OrganCode,@MerchTypeCode,@CorpStanID,@DiscountRate,@SingleAmount,@BasicPeriod,@RenewalsPeriod,@PeriodUnit,@UseTimes,@StartUseDate,@EndUseDate";
                    break;
                case RuleDataAchieve.DbParamtersEnum.Delete:
                    mParamters.CommandText = "Proc_Club_MerchCardDiscount_Delete";
                    mParamters.CommandType = CommandType.StoredProcedure;
                    mParamters.ProcParamters = "@IID,@DelUserCode,@DelReason";
                    break;
                case RuleDataAchieve.DbParamtersEnum.Filter:
                    mParamters.CommandText = "Proc_Club_MerchCardDiscount_Filter";
                    mParamters.CommandType = CommandType.StoredProcedure;
                    mParamters.ProcParamters = "@SQLEx";
                    // The filter text is built and added here, before the field parameters below,
                    // so SQLEx comes first among the added parameters.
                    filterfields = GetFilterFields();
                    mParamters.Add("SQLEx", filterfields, 1000);
                    break;
                case RuleDataAchieve.DbParamtersEnum.UpdateState:
                    break;
            }


            // All sixteen entity fields are added for every Type, including DelDate and IsDelete,
            // which appear in no ProcParamters list. Text fields go in with a numeric third
            // argument and the others with an SqlDbType.
            mParamters.Add("IID", Item.IID, SqlDbType.BigInt);
            mParamters.Add("OrganCode", Item.OrganCode, 20);
            mParamters.Add("MerchTypeCode", Item.MerchTypeCode, 30);
            mParamters.Add("CorpStanID", Item.CorpStanID, SqlDbType.BigInt);
            mParamters.Add("DiscountRate", Item.DiscountRate, SqlDbType.Decimal);
            mParamters.Add("SingleAmount", Item.SingleAmount, SqlDbType.Decimal);
            mParamters.Add("BasicPeriod", Item.BasicPeriod, SqlDbType.Int);
            mParamters.Add("RenewalsPeriod", Item.RenewalsPeriod, SqlDbType.Int);
            mParamters.Add("PeriodUnit", Item.PeriodUnit, SqlDbType.SmallInt);
            mParamters.Add("UseTimes", Item.UseTimes, SqlDbType.Int);
            mParamters.Add("StartUseDate", Item.StartUseDate, SqlDbType.DateTime);
            mParamters.Add("EndUseDate", Item.EndUseDate, SqlDbType.DateTime);
            mParamters.Add("DelDate", Item.DelDate, SqlDbType.DateTime);
            mParamters.Add("DelUserCode", Item.DelUserCode, 20);
            mParamters.Add("DelReason", Item.DelReason, 100);
            mParamters.Add("IsDelete", Item.IsDelete, SqlDbType.SmallInt);



            return mParamters;
        }



        /// <summary>
        /// 功能描述：取得实体类过滤条件串说明  (一般本方法都一样时候使用)
        /// </summary>
        private string GetFilterFields()
        {
            System.Text.StringBuilder mMsg = new System.Text.StringBuilder("");


            // An IID of 0 is treated as unset and adds no condition. Otherwise the key is written
            // into the text unquoted, with a space on each side.
            if (mItem.IID != 0)
            {
                mMsg.Append(" And IID=" + mItem.IID.ToString() + " ");
            }

            // The caller's own SQLEx text is appended verbatim with no separator, so it needs its
            // own leading " And" to combine. For example, IID 15 with SQLEx " And OrganCode='01'"
            // gives " And IID=15  And OrganCode='01'". IID 0 with SQLEx null gives an empty
            // string.
            if (mItem.SQLEx != null) { mMsg.Append(mItem.SQLEx.ToString()); }

            return mMsg.ToString();
        }


    }
}

/*
 * Turns one TbClubPurchasePlan entity into a DbParamters description of a Proc_Club_PurchasePlan
 * stored-procedure call, keyed by InfoId. SQLParamters chooses the procedure name and
 * parameter-name list by operation and then adds all twelve plan fields. For Filter, it first
 * builds a condition through GetFilterFields, which writes the key with its table name and in
 * quotes, followed by any extra SQLEx text. Item is the only state both methods read, and the
 * caller fills it before calling SQLParamters.
 */
using System;
using System.Data;
using System.Text;
using KernelDev.DataAccess;
using DBComTables.Club;

namespace RuleDataAchieve.Club
{
    /// <summary>
    /// 消费品采购计划表规则数据访问
    /// </summary>
    public class RDAClubPurchasePlan
    {
        private DBComTables.Club.TbClubPurchasePlan mItem;


        public RDAClubPurchasePlan()
        {
            // Gives Item a fresh entity, so SQLParamters can be called before the caller assigns
            // one.
            Item = new DBComTables.Club.TbClubPurchasePlan();
        }

        public DBComTables.Club.TbClubPurchasePlan Item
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
            // Insert and Update share one list of twelve names, while Delete names only @InfoId.
            // UpdateState sets no CommandText, so the returned object then names no procedure.
            switch (Type)
            {
                case RuleDataAchieve.DbParamtersEnum.Insert:
                    mParamters.CommandText = "Proc_Club_PurchasePlan_Insert";
                    mParamters.CommandType = CommandType.StoredProcedure;
                    mParamters.ProcParamters = "@InfoId,@OrganCode,@PlanNum,@PlanName,@PlanDate,@PlanUser,@PurchaseReceiptNum,@CheckUser,@IsCheck,@Memo,@RegDate,@Amount";
                    break;
                case RuleDataAchieve.DbParamtersEnum.Update:
                    mParamters.CommandText = "Proc_Club_PurchasePlan_Update";
                    mParamters.CommandType = CommandType.StoredProcedure;
                    mParamters.ProcParamters = "@InfoId,@OrganCode,@PlanNum,@PlanName,@PlanDate,@PlanUser,@PurchaseReceiptNum,@CheckUser,@IsCheck,@Memo,@RegDate,@Amount";
                    break;
                case RuleDataAchieve.DbParamtersEnum.Delete:
                    mParamters.CommandText = "Proc_Club_PurchasePlan_Delete";
                    mParamters.CommandType = CommandType.StoredProcedure;
                    mParamters.ProcParamters = "@InfoId";
                    break;
                case RuleDataAchieve.DbParamtersEnum.Filter:
                    mParamters.CommandText = "Proc_Club_PurchasePlan_Filter";
                    mParamters.CommandType = CommandType.StoredProcedure;
                    mParamters.ProcParamters = "@SQLEx";
                    // SQLEx is added here, ahead of the field parameters below, so it comes first
                    // in the returned object.
                    filterfields = GetFilterFields();
                    mParamters.Add("SQLEx", filterfields, 1000);
                    break;
                case RuleDataAchieve.DbParamtersEnum.UpdateState:
                    break;
            }
            // All twelve fields are added for every Type. The Delete object therefore also carries
            // the plan's names, dates and users, though its list names only @InfoId.
            mParamters.Add("InfoId", Item.InfoId, SqlDbType.Int);
            mParamters.Add("@OrganCode", Item.OrganCode, 50);
            mParamters.Add("PlanNum", Item.PlanNum, 50);
            mParamters.Add("PlanName", Item.PlanName, 50);
            mParamters.Add("PlanDate", Item.PlanDate, SqlDbType.DateTime);
            mParamters.Add("PlanUser", Item.PlanUser, 50);
            mParamters.Add("PurchaseReceiptNum", Item.PurchaseReceiptNum, 3999);
            mParamters.Add("CheckUser", Item.CheckUser, 50);
            mParamters.Add("IsCheck", Item.IsCheck, SqlDbType.Int);
            mParamters.Add("Memo", Item.Memo, 50);
            mParamters.Add("RegDate", Item.RegDate, 36);
            mParamters.Add("Amount", Item.Amount, 50);



            return mParamters;
        }



        /// <summary>
        /// 功能描述：取得实体类过滤条件串说明  (一般本方法都一样时候使用)
        /// </summary>
        private string GetFilterFields()
        {
            System.Text.StringBuilder mMsg = new System.Text.StringBuilder("");


            // An InfoId of 0 is treated as unset. Otherwise the column is prefixed with its table
            // name and the value is quoted, so InfoId 12 gives " And
            // Tb_Club_PurchasePlan.InfoId='12'".
            if (mItem.InfoId != 0)
            {
                mMsg.Append(" And Tb_Club_PurchasePlan.InfoId='" + mItem.InfoId.ToString() + "'");
            }

            // SQLEx is appended verbatim after the key condition with no separator, so it must
            // bring its own leading " And". With InfoId 0 and SQLEx null, the result is an empty
            // string.
            if (mItem.SQLEx != null) { mMsg.Append(mItem.SQLEx.ToString()); }

            return mMsg.ToString();
        }


    }
}

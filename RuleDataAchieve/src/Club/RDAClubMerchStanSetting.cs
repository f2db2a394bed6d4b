/*
 * Turns one TbClubMerchStanSetting entity into a DbParamters description of a
 * Proc_Club_MerchStanSetting stored-procedure call. SQLParamters picks the procedure and its
 * parameter-name list by operation, then adds all seven entity fields. For Filter, it first asks
 * GetFilterFields for an " And ..." condition built from the same Item and adds it as SQLEx. Item,
 * set by the caller beforehand, is the only state both methods read.
 */
using System;
using System.Data;
using System.Text;
using KernelDev.DataAccess;
using DBComTables.Club;

namespace RuleDataAchieve.Club
{
    /// <summary>
    /// 消费品在服务机构标准执行费用表
    /// </summary>
    public class RDAClubMerchStanSetting
    {
        private DBComTables.Club.TbClubMerchStanSetting mItem;


        public RDAClubMerchStanSetting()
        {
            // Gives Item a fresh entity, so SQLParamters can be called before the caller assigns
            // one.
            Item = new DBComTables.Club.TbClubMerchStanSetting();
        }

        public DBComTables.Club.TbClubMerchStanSetting Item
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
            // Insert and Update share one list of seven names, @IsDelete among them, while Delete
            // names only @IID. UpdateState sets nothing here and leaves CommandText unset.
            switch (Type)
            {
                case RuleDataAchieve.DbParamtersEnum.Insert:
                    mParamters.CommandText = "Proc_Club_MerchStanSetting_Insert";
                    mParamters.CommandType = CommandType.StoredProcedure;
                    mParamters.ProcParamters = "@IID,@CommID,@MerchID,@StanID,@CostID,@ChangeDate,@IsDelete";
                    break;
                case RuleDataAchieve.DbParamtersEnum.Update:
                    mParamters.CommandText = "Proc_Club_MerchStanSetting_Update";
                    mParamters.CommandType = CommandType.StoredProcedure;
                    mParamters.ProcParamters = "@IID,@CommID,@MerchID,@StanID,@CostID,@ChangeDate,@IsDelete";
                    break;
                case RuleDataAchieve.DbParamtersEnum.Delete:
                    mParamters.CommandText = "Proc_Club_MerchStanSetting_Delete";
                    mParamters.CommandType = CommandType.StoredProcedure;
                    mParamters.ProcParamters = "@IID";
                    break;
                case RuleDataAchieve.DbParamtersEnum.Filter:
                    mParamters.CommandText = "Proc_Club_MerchStanSetting_Filter";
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
            // All seven fields are added for every Type. The Delete object therefore also carries
            // CommID, MerchID and the rest, though its list names only @IID.
            mParamters.Add("IID", Item.IID, SqlDbType.BigInt);
            mParamters.Add("CommID", Item.CommID, SqlDbType.BigInt);
            mParamters.Add("MerchID", Item.MerchID, SqlDbType.BigInt);
            mParamters.Add("StanID", Item.StanID, SqlDbType.BigInt);
            mParamters.Add("CostID", Item.CostID, SqlDbType.BigInt);
            mParamters.Add("ChangeDate", Item.ChangeDate, SqlDbType.DateTime);
            mParamters.Add("IsDelete", Item.IsDelete, SqlDbType.SmallInt);



            return mParamters;
        }



        /// <summary>
        /// 功能描述：取得实体类过滤条件串说明  (一般本方法都一样时候使用)
        /// </summary>
        private string GetFilterFields()
        {
            System.Text.StringBuilder mMsg = new System.Text.StringBuilder("");


            // An IID of 0 counts as unset and adds no key condition. A nonzero key goes in
            // unquoted, with a space on each side.
            if (mItem.IID != 0)
            {
                mMsg.Append(" And IID=" + mItem.IID.ToString() + " ");
            }

            // SQLEx is appended verbatim after the key condition. For example, IID 7 with SQLEx
            // null yields " And IID=7 ", and IID 0 with SQLEx null yields "".
            if (mItem.SQLEx != null) { mMsg.Append(mItem.SQLEx.ToString()); }

            return mMsg.ToString();
        }


    }
}

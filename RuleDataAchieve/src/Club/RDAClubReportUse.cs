/*
 * Turns one TbClubReportUse entity, which ties a report's RepID and RepCode to a CommID, into a
 * DbParamters description of a Proc_Club_ReportUse stored-procedure call. SQLParamters picks the
 * procedure and parameter-name list by operation, including a DeleteMain case, then adds all five
 * fields. For Filter, it first builds an " And ..." condition in GetFilterFields from UseRepID and
 * any extra SQLEx text. Item is the only state both methods read.
 */
using System;
using System.Data;
using System.Text;
using KernelDev.DataAccess;
using DBComTables.Club;

namespace RuleDataAchieve.Club
{
    /// <summary>
    /// 消费品报表引用明细表
    /// </summary>
    public class RDAClubReportUse
    {
        private DBComTables.Club.TbClubReportUse mItem;


        public RDAClubReportUse()
        {
            // Gives Item a fresh entity, so SQLParamters can be called before the caller assigns
            // one.
            Item = new DBComTables.Club.TbClubReportUse();
        }

        public DBComTables.Club.TbClubReportUse Item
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
            // Insert and Update share four names, and Delete takes only @UseRepID. DeleteMain is
            // the one case whose list leaves out the row key and names @RepID and @CommID instead.
            // UpdateState leaves CommandText unset.
            switch (Type)
            {
                case RuleDataAchieve.DbParamtersEnum.Insert:
                    mParamters.CommandText = "Proc_Club_ReportUse_Insert";
                    mParamters.CommandType = CommandType.StoredProcedure;
                    mParamters.ProcParamters = "@UseRepID,@RepID,@RepCode,@CommID";
                    break;
                case RuleDataAchieve.DbParamtersEnum.Update:
                    mParamters.CommandText = "Proc_Club_ReportUse_Update";
                    mParamters.CommandType = CommandType.StoredProcedure;
                    mParamters.ProcParamters = "@UseRepID,@RepID,@RepCode,@CommID";
                    break;
                case RuleDataAchieve.DbParamtersEnum.Delete:
                    mParamters.CommandText = "Proc_Club_ReportUse_Delete";
                    mParamters.CommandType = CommandType.StoredProcedure;
                    mParamters.ProcParamters = "@UseRepID";
                    break;
                case RuleDataAchieve.DbParamtersEnum.Filter:
                    mParamters.CommandText = "Proc_Club_ReportUse_Filter";
                    mParamters.CommandType = CommandType.StoredProcedure;
                    mParamters.ProcParamters = "@SQLEx";
                    filterfields = GetFilterFields();
                    // SQLEx is added before the field parameters, so it comes first in the
                    // returned object.
                    mParamters.Add("SQLEx", filterfields, 1000);
                    break;
                case RuleDataAchieve.DbParamtersEnum.DeleteMain:
                    mParamters.CommandText = "Proc_Club_ReportUse_DeleteMain";
                    mParamters.CommandType = CommandType.StoredProcedure;
                    mParamters.ProcParamters = "@RepID,@CommID";
                    break;
                case RuleDataAchieve.DbParamtersEnum.UpdateState:
                    break;
            }
            // All five fields are added for every Type. IsDelete is in none of the lists, and
            // RepCode goes in as a UniqueIdentifier.
            mParamters.Add("UseRepID", Item.UseRepID, SqlDbType.BigInt);
            mParamters.Add("RepID", Item.RepID, SqlDbType.BigInt);
            mParamters.Add("RepCode", Item.RepCode, SqlDbType.UniqueIdentifier);
            mParamters.Add("CommID", Item.CommID, SqlDbType.Int);
            mParamters.Add("IsDelete", Item.IsDelete, SqlDbType.SmallInt);



            return mParamters;
        }



        /// <summary>
        /// 功能描述：取得实体类过滤条件串说明  (一般本方法都一样时候使用)
        /// </summary>
        private string GetFilterFields()
        {
            System.Text.StringBuilder mMsg = new System.Text.StringBuilder("");


            // A UseRepID of 0 adds no condition. A nonzero key goes in unquoted with no trailing
            // space, so 9 gives " And UseRepID=9".
            if (mItem.UseRepID != 0)
            {
                mMsg.Append(" And UseRepID=" + mItem.UseRepID.ToString());
            }

            // SQLEx is appended right after the key with no separator, so it needs its own leading
            // space and " And". UseRepID 0 with SQLEx null returns "".
            if (mItem.SQLEx != null) { mMsg.Append(mItem.SQLEx.ToString()); }

            return mMsg.ToString();
        }


    }
}

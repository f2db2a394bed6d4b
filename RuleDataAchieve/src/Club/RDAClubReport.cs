/*
 * Turns one TbClubReport entity into a DbParamters description of a Proc_Club_Report
 * stored-procedure call, keyed by RepID with a RepCode passed as a UniqueIdentifier. SQLParamters
 * picks the procedure name and parameter-name list by operation, then adds all nine report fields.
 * For Filter, it first builds an " And ..." condition in GetFilterFields from RepID and any extra
 * SQLEx text. Item is the only state both methods read, so it must be filled before SQLParamters
 * runs.
 */
using System;
using System.Data;
using System.Text;
using KernelDev.DataAccess;
using DBComTables.Club;

namespace RuleDataAchieve.Club
{
    /// <summary>
    /// 消费品报表设置表规则数据访问
    /// </summary>
    public class RDAClubReport
    {
        private DBComTables.Club.TbClubReport mItem;


        public RDAClubReport()
        {
            // Gives Item a fresh entity, so SQLParamters can be called before the caller assigns
            // one.
            Item = new DBComTables.Club.TbClubReport();
        }

        public DBComTables.Club.TbClubReport Item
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
            // The Insert and Update lists match, except that Update adds @IsNewVer. Delete names
            // only @RepID. UpdateState leaves CommandText unset.
            switch (Type)
            {
                case RuleDataAchieve.DbParamtersEnum.Insert:
                    mParamters.CommandText = "Proc_Club_Report_Insert";
                    mParamters.CommandType = CommandType.StoredProcedure;
                    mParamters.ProcParamters = "@RepID,@RepCode,@RepType,@RepName,@RepEtCell,@RepVersion,@RepFileName";
                    break;
                case RuleDataAchieve.DbParamtersEnum.Update:
                    mParamters.CommandText = "Proc_Club_Report_Update";
                    mParamters.CommandType = CommandType.StoredProcedure;
                    mParamters.ProcParamters = "@RepID,@RepCode,@RepType,@RepName,@RepEtCell,@RepVersion,@RepFileName,@IsNewVer";
                    break;
                case RuleDataAchieve.DbParamtersEnum.Delete:
                    mParamters.CommandText = "Proc_Club_Report_Delete";
                    mParamters.CommandType = CommandType.StoredProcedure;
                    mParamters.ProcParamters = "@RepID";
                    break;
                case RuleDataAchieve.DbParamtersEnum.Filter:
                    mParamters.CommandText = "Proc_Club_Report_Filter";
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
            // All nine fields are added for every Type. IsDelete appears in none of the
            // ProcParamters lists, and IsNewVer appears only in Update's.
            mParamters.Add("RepID", Item.RepID, SqlDbType.BigInt);
            mParamters.Add("RepCode", Item.RepCode, SqlDbType.UniqueIdentifier);
            mParamters.Add("RepType", Item.RepType, 50);
            mParamters.Add("RepName", Item.RepName, 50);
            mParamters.Add("RepEtCell", Item.RepEtCell, 50);
            mParamters.Add("RepVersion", Item.RepVersion, 20);
            mParamters.Add("RepFileName", Item.RepFileName, 200);
            mParamters.Add("IsDelete", Item.IsDelete, SqlDbType.SmallInt);
            mParamters.Add("IsNewVer", Item.IsNewVer, SqlDbType.SmallInt);



            return mParamters;
        }



        /// <summary>
        /// 功能描述：取得实体类过滤条件串说明  (一般本方法都一样时候使用)
        /// </summary>
        private string GetFilterFields()
        {
            System.Text.StringBuilder mMsg = new System.Text.StringBuilder("");


            // A RepID of 0 adds no condition. Otherwise the key goes in unquoted and with no
            // trailing space, so 5 gives " And RepID=5".
            if (mItem.RepID != 0)
            {
                mMsg.Append(" And RepID=" + mItem.RepID.ToString());
            }

            // SQLEx is appended right after the key with no separator, so it must start with a
            // space. For example, " And RepType='x'" gives " And RepID=5 And RepType='x'".
            if (mItem.SQLEx != null) { mMsg.Append(mItem.SQLEx.ToString()); }

            return mMsg.ToString();
        }


    }
}

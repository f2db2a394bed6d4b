/*
 * Builds the stored procedure call descriptions for complaint handling records. Item holds one
 * record; SQLParamters picks the procedure and its parameter name list by request type and then
 * adds every Item field to the result. Filter and max number requests also carry an SQLEx text
 * built from the same Item by GetFilterFields, so Item must be filled before the call.
 */
using DBComTables.TELTEVIA;
using KernelDev.DataAccess;
using System;
using System.Linq;
using System.Text;
using System.Data;

namespace RuleDataAchieve.HSPR
{
    /// <summary>
    /// 数据访问组件：投诉处理方式表
    /// </summary>
    public class RDAHSPRComplaintsHand
    {

        /// <summary>
        /// Record read by SQLParamters and GetFilterFields; it must not be null when either runs.
        /// </summary>
        private TbHSPRComplaintsHand mItem;
        /// <summary>
        /// 数据访问组件：投诉处理方式表
        /// </summary>
        public RDAHSPRComplaintsHand()
        {
            // A new empty record, so Item holds a record from construction on.
            this.Item = new TbHSPRComplaintsHand();
        }
        public TbHSPRComplaintsHand Item
        {
            set
            {
                mItem = value;
            }
            get
            {
                return mItem;
            }
        }

        /// <summary>
        /// 得到SQL存储过程的参数
        /// </summary>
        /// <param name="Type">类别</param>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder sb = new StringBuilder("");
            DbParamters dp = new DbParamters();
            string SQLEx = "";
            switch (Type)
            {
                case DbParamtersEnum.Insert: //实例化插入过程
                    // Insert and update name all eight fields, in the order they are added after
                    // the switch.
                    dp.CommandText = "Proc_HSPR_ComplaintsHand_Insert";
                    dp.CommandType = CommandType.StoredProcedure;
                    dp.ProcParamters = "@IID,@CommID,@CompID,@HandDep,@HandMan,@HandDate,@HandViews,@Memo";
                    break;
                case DbParamtersEnum.Update: //实例化更新过程
                    dp.CommandText = "Proc_HSPR_ComplaintsHand_Update";
                    dp.CommandType = CommandType.StoredProcedure;
                    dp.ProcParamters = "@IID,@CommID,@CompID,@HandDep,@HandMan,@HandDate,@HandViews,@Memo";
                    break;
                case DbParamtersEnum.Delete: //实例化删除过程
                    dp.CommandText = "Proc_HSPR_ComplaintsHand_Delete";
                    dp.CommandType = CommandType.StoredProcedure;
                    // Delete names three keys, not only @IID, so CommID and CompID must also be
                    // set on Item for a delete.
                    dp.ProcParamters = "@IID,@CommID,@CompID";
                    break;
                case DbParamtersEnum.Filter: //实例化过虑
                    dp.CommandText = "Proc_HSPR_ComplaintsHand_Filter";
                    dp.CommandType = CommandType.StoredProcedure;
                    dp.ProcParamters = "@SQLEx";
                    // The filter text is built from Item.IID and Item.SQLEx and added before the
                    // record fields.
                    SQLEx = this.GetFilterFields();
                    dp.Add("SQLEx", SQLEx, 1000);
                    break;
                case DbParamtersEnum.GetMaxNum:
                    dp.CommandText = "Proc_HSPR_ComplaintsHand_GetMaxNum";
                    dp.CommandType = CommandType.StoredProcedure;
                    dp.ProcParamters = "@CommID,@SQLEx";
                    // Needs @CommID as well, which is filled from Item after the switch.
                    SQLEx = this.GetFilterFields();
                    dp.Add("SQLEx", SQLEx, 1000);
                    break;
                case DbParamtersEnum.UpdateState: //实例化状态更新过程

                    break;
            }
            // Added for every request type; the name list set in the switch marks which values a
            // request uses.
            dp.Add("IID", Item.IID, SqlDbType.BigInt);
            dp.Add("CommID", Item.CommID, SqlDbType.Int);
            dp.Add("CompID", Item.CompID, SqlDbType.BigInt);
            dp.Add("HandDep", Item.HandDep, 20);
            dp.Add("HandMan", Item.HandMan, 20);
            dp.Add("HandDate", Item.HandDate, SqlDbType.DateTime);
            dp.Add("HandViews", Item.HandViews, 100);
            dp.Add("Memo", Item.Memo, 100);
            return dp;
        }
        /// <summary>
        /// 获取过虑字段
        /// </summary>
        /// <returns>过虑字段</returns>
        private string GetFilterFields()
        {
            StringBuilder sb = new StringBuilder("");
            // An IID of 0 adds no IID clause. Example: IID 8 and SQLEx null give " And IID='8'";
            // IID 0 and SQLEx " And CompID=5" give " And CompID=5".
            if (mItem.IID != 0)
                sb.Append(" And IID='" + mItem.IID.ToString() + "'");
            if (mItem.SQLEx != null)
                sb.Append(mItem.SQLEx.ToString());
            return sb.ToString();
        }

    }
}

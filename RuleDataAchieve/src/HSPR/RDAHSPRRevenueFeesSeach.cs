/*
 * Builds stored-procedure calls for a fee statistics record held in Item, which carries cost,
 * room, year and month fields, covering insert, update, delete and filter. SQLParamters sets the
 * procedure and parameter names for the operation, then adds all eleven fields of Item; Filter
 * also adds the condition text from GetFilterFields. Insert names seven parameters and Update
 * eleven, while all eleven values are attached in both cases.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;

namespace RuleDataAchieve.HSPR
{
    /// <summary>
    /// 收费费用查询统计表 RDA
    /// </summary>
    public class RDAHSPRRevenueFeesSeach
    {
        /// <summary>
        /// Record read by both methods at call time; fill it through Item before building a call.
        /// </summary>
        private DBComTables.TELTEVIA.TbHSPRRevenueFeesSeach mItem;
        
        /// <summary>
        /// 构造函数
        /// </summary>
        public RDAHSPRRevenueFeesSeach()
        {
            Item = new DBComTables.TELTEVIA.TbHSPRRevenueFeesSeach();
        }
        
        /// <summary>
        /// 数据对象
        /// </summary>
        /// <value>The item.</value>
        public DBComTables.TELTEVIA.TbHSPRRevenueFeesSeach Item
        {
            get { return mItem; }
            set { mItem = value; }
        }
        
        /// <summary>
        /// 根据操作类型形成操作参数
        /// </summary>
        /// <param name="Type">操作类型</param>
        /// <returns></returns>
        public KernelDev.DataAccess.DbParamters SQLParamters(DbParamtersEnum Type)
        {
            System.Text.StringBuilder sb = new StringBuilder("");
            KernelDev.DataAccess.DbParamters rdbPara = new KernelDev.DataAccess.DbParamters();
            string strFilterFields = "";
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    rdbPara.CommandText = "Proc_HSPR_RevenueFeesSeach_Insert";
                    rdbPara.CommandType = System.Data.CommandType.StoredProcedure;
                    // Insert names seven parameters, leaving out IID, BudgetAmount, DueAmount and
                    // ExceptionMemo.
                    rdbPara.ProcParamters = "@CommID,@CostID,@RoomID,@FeesYear,@FeesMonth,@UserCode,@IsStatistics";
                    break;
                case DbParamtersEnum.Update:
                    rdbPara.CommandText = "Proc_HSPR_RevenueFeesSeach_Update";
                    rdbPara.CommandType = System.Data.CommandType.StoredProcedure;
                    // Update lists all eleven, with IID first as the key.
                    rdbPara.ProcParamters = "@IID,@CommID,@CostID,@RoomID,@FeesYear,@FeesMonth,@BudgetAmount,@DueAmount,@UserCode,@IsStatistics,@ExceptionMemo";
                    break;
                case DbParamtersEnum.Delete:
                    rdbPara.CommandText = "Proc_HSPR_RevenueFeesSeach_Delete";
                    rdbPara.CommandType = System.Data.CommandType.StoredProcedure;
                    rdbPara.ProcParamters = "@IID";
                    break;
                case DbParamtersEnum.Filter:
                    rdbPara.CommandText = "Proc_HSPR_RevenueFeesSeach_Filter";
                    rdbPara.CommandType = System.Data.CommandType.StoredProcedure;
                    rdbPara.ProcParamters = "@SQLEx";
                    strFilterFields = this.GetFilterFields();
                    // The filter text goes in ahead of the eleven field values.
                    rdbPara.Add("SQLEx", strFilterFields, 1000);
                    break;
                case DbParamtersEnum.UpdateState:

                    break;
            }

            // IID, CostID and RoomID are BigInt, CommID, FeesYear and FeesMonth Int, the two
            // amounts Decimal and IsStatistics SmallInt.
            rdbPara.Add("IID", Item.IID, SqlDbType.BigInt);
            rdbPara.Add("CommID", Item.CommID, SqlDbType.Int);
            rdbPara.Add("CostID", Item.CostID, SqlDbType.BigInt);
            rdbPara.Add("RoomID", Item.RoomID, SqlDbType.BigInt);
            rdbPara.Add("FeesYear", Item.FeesYear, SqlDbType.Int);
            rdbPara.Add("FeesMonth", Item.FeesMonth, SqlDbType.Int);
            rdbPara.Add("BudgetAmount", Item.BudgetAmount, SqlDbType.Decimal);
            rdbPara.Add("DueAmount", Item.DueAmount, SqlDbType.Decimal);
            rdbPara.Add("UserCode", Item.UserCode, 20);
            rdbPara.Add("IsStatistics", Item.IsStatistics, SqlDbType.SmallInt);
            rdbPara.Add("ExceptionMemo", Item.ExceptionMemo, 200);
            return rdbPara;
        }

        /// <summary>
        /// 获得过滤条件
        /// </summary>
        /// <returns>过滤条件的SQL</returns>
        private string GetFilterFields()
        {
            System.Text.StringBuilder sb = new StringBuilder("");
            // An IID of 0 adds nothing; IID 31 gives " And Tb_HSPR_RevenueFeesSeach.IID='31'",
            // qualified by table name.
            if (mItem.IID != 0)
            {
                sb.Append(" And Tb_HSPR_RevenueFeesSeach.IID='" + mItem.IID.ToString() + "'");
            }
            // SQLEx is appended after the key clause as written, so it needs its own leading "
            // And".
            if (mItem.SQLEx != null)
            {
                sb.Append(mItem.SQLEx.ToString());
            }
            // Empty when IID is 0 and SQLEx is null.
            return sb.ToString();
        }


    }
}

/*
 * Builds the stored-procedure call description for filtering HSPR_CustomerMeterStatistics rows.
 * SQLParamters handles only the filter kind, passing a where-fragment that GetFilterFields builds
 * from the row in Item.
 */
using System;
using System.Text;
using KernelDev.DataAccess;
using System.Data;
using DBComTables.House;
namespace RuleDataAchieve.House
{
    /// <summary>
    /// HSPR_CustomerMeterStatistics
    /// </summary>
    public class RDAHSPRCustomerMeterStatistics
    {
        /// <summary>
        /// Read only by GetFilterFields. A null assigned through Item makes a Filter request throw
        /// NullReferenceException.
        /// </summary>
        private TbHSPRCustomerMeterStatistics mItem;
        public RDAHSPRCustomerMeterStatistics()
        {
            Item = new TbHSPRCustomerMeterStatistics();
        }
        public TbHSPRCustomerMeterStatistics Item
        {
            get { return mItem; }
            set { mItem = value; }
        }
        /// <summary>
        /// 返回 CommandText,CommandType, ProcParamters对象实例
        /// </summary>
        /// <param name="Type">参数类型</param>
        /// <returns></returns>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder SBSQLEx = new StringBuilder("");
            DbParamters DP = new DbParamters();
            string SQLEx = "";
            switch (Type)
            {

                // Filter is the only handled kind.
                case DbParamtersEnum.Filter:
                    DP.CommandText = "Proc_HSPR_CustomerMeterStatistics_Filter";
                    DP.CommandType = CommandType.StoredProcedure;
                    DP.ProcParamters = "@SQLEx";
                    SQLEx = GetFilterFields();
                    DP.Add("SQLEx", SQLEx, 1000);
                    break;

                default:
                    // Every other kind returns a result with nothing set, because no column block
                    // follows the switch.
                    break;
            }

            return DP;
        }

        /// <summary>
        /// 为Filter过程构造查询关键字
        /// </summary>
        /// <returns></returns>
        private string GetFilterFields()
        {

            StringBuilder SBSQLEx = new StringBuilder("");
            // For example, StatID 4 with Item.SQLEx " And MeterID=2" gives " And StatID='4' And
            // MeterID=2". StatID 0 with a null SQLEx gives "".
            if (mItem.StatID != 0)
            {
                SBSQLEx.Append(" And StatID='" + mItem.StatID + "'");
            }
            if (mItem.SQLEx != null)
            {
                SBSQLEx.Append(mItem.SQLEx);
            }
            return SBSQLEx.ToString();
        }
    }
}

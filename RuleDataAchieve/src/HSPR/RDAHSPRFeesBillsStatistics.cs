/*
 * Builds the parameter set for querying fee-bill statistics held in Item. For Filter,
 * GetFilterFields combines a StatID condition with Item.SQLEx into the @SQLEx value. The statistic
 * columns are then added from Item for every kind.
 */
using System;
using System.Text;
using System.Data.SqlClient;
using System.Data;

using KernelDev;
using KernelDev.DataAccess;

using DBComTables;
using DBComTables.TELTEVIA;

namespace RuleDataAchieve.HSPR //系统名称空间
{
    /// <summary>
    /// 类名：RDAHSPRFeesBillsStatistics
    /// 描述：费用清单统计[HSPR.TbHSPRFeesBillsStatistics]的数据规则层
    /// 时间：2015/11/26 15:08:33
    /// </summary>
    public class RDAHSPRFeesBillsStatistics
    {

        #region ========变量属性========

        /// <summary>
        /// Used by both Item and GetFilterFields. The constructor fills it, so it starts non-null.
        /// </summary>
        private TbHSPRFeesBillsStatistics mItem;
        public RDAHSPRFeesBillsStatistics()
        {
            Item = new TbHSPRFeesBillsStatistics();
        }

        /// <summary>
        /// 定义数据表对象
        /// </summary>
        public TbHSPRFeesBillsStatistics Item
        {
            get { return mItem; }
            set { mItem = value; }
        }
        #endregion

        #region ========加载多个实体类========

        #region ========构造查询条件========

        /// <summary>
        /// 构造装载实体对象的存储过程参数（集）
        /// </summary>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {

            StringBuilder builder = new StringBuilder("");

            DbParamters parameters = new DbParamters();
            string whereSQL = "";
            // Only Filter sets a command. Other kinds, UpdateState included, return only the
            // column parameters.
            switch (Type)
            {
                case DbParamtersEnum.Filter:
                    parameters.CommandText = "Proc_HSPR_FeesBillsStatistics_Filter";
                    parameters.CommandType = CommandType.StoredProcedure;
                    parameters.ProcParamters = "@SQLEx";
                    whereSQL = GetFilterFields();
                    parameters.Add("SQLEx", whereSQL, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
            }
            // Added for every kind although the Filter list names only @SQLEx. UserCode passes 20
            // where the others pass an SqlDbType.
            parameters.Add("StatID", Item.StatID, SqlDbType.BigInt);
            parameters.Add("CommID", Item.CommID, SqlDbType.Int);
            parameters.Add("UserCode", Item.UserCode, 20);
            parameters.Add("CostID", Item.CostID, SqlDbType.BigInt);
            parameters.Add("StatStartDate", Item.StatStartDate, SqlDbType.DateTime);
            parameters.Add("StatEndDate", Item.StatEndDate, SqlDbType.DateTime);
            parameters.Add("StatType", Item.StatType, SqlDbType.SmallInt);
            parameters.Add("ChargeAmount", Item.ChargeAmount, SqlDbType.Decimal);
            return parameters;
        }


        /// <summary>
        /// 获取查询条件
        /// </summary>
        private string GetFilterFields()
        {
            // The result starts empty; with StatID 0 and a null SQLEx, the filter is an empty
            // string.
            StringBuilder where = new StringBuilder("");

            // Any non-zero StatID, negative included, adds a condition. StatID 7 with SQLEx " And
            // StatType=1" gives " And StatID='7' And StatType=1".
            if (mItem.StatID != 0)
            {
                where.Append(" And StatID='" + mItem.StatID.ToString() + "'");
            }
            // SQLEx is appended unchanged after the StatID piece.
            if (mItem.SQLEx != null)
            {
                where.Append(mItem.SQLEx.ToString());
            }
            return where.ToString();
        }

        #endregion
        #endregion
    }
}

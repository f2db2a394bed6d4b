/*
 * Builds the parameter set for querying lease fee collection statistics held in Item. The Filter
 * branch passes @SQLEx, made by GetFilterFields from Item's StatID and SQLEx. Each statistic
 * column of Item, per cost item, is then added whatever the kind.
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
    /// 类名：RDAHSPRFeesIntegrateStatist
    /// 描述：租赁费用收款情况统计表[HSPR.TbHSPRFeesIntegrateStatist]的数据规则层
    /// 时间：2015/10/26 9:13:05
    /// </summary>
    public class RDAHSPRFeesIntegrateStatist
    {

        #region ========变量属性========

        /// <summary>
        /// Backing field read by Item and GetFilterFields. The constructor assigns a new entity, so
        /// it is not null unless set so.
        /// </summary>
        private TbHSPRFeesIntegrateStatist mItem;
        public RDAHSPRFeesIntegrateStatist()
        {
            Item = new TbHSPRFeesIntegrateStatist();
        }

        /// <summary>
        /// 定义数据表对象
        /// </summary>
        public TbHSPRFeesIntegrateStatist Item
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
            // Filter alone names a procedure. UpdateState and any kind without a case give only
            // the column parameters.
            switch (Type)
            {
                case DbParamtersEnum.Filter:
                    parameters.CommandText = "Proc_HSPR_FeesIntegrateStatist_Filter";
                    parameters.CommandType = CommandType.StoredProcedure;
                    parameters.ProcParamters = "@SQLEx";
                    whereSQL = GetFilterFields();
                    parameters.Add("SQLEx", whereSQL, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
            }
            // These columns are added regardless of Type, though Filter names only @SQLEx.
            // CostName and UserCode pass 50 and 20 in place of an SqlDbType.
            parameters.Add("StatID", Item.StatID, SqlDbType.BigInt);
            parameters.Add("CommID", Item.CommID, SqlDbType.Int);
            parameters.Add("CostID", Item.CostID, SqlDbType.BigInt);
            parameters.Add("CostName", Item.CostName, 50);
            parameters.Add("UserCode", Item.UserCode, 20);
            parameters.Add("FeesDueDate", Item.FeesDueDate, SqlDbType.DateTime);
            parameters.Add("DueAmount", Item.DueAmount, SqlDbType.Decimal);
            parameters.Add("DebtsAmount", Item.DebtsAmount, SqlDbType.Decimal);
            parameters.Add("WaivAmount", Item.WaivAmount, SqlDbType.Decimal);
            parameters.Add("PrecAmount", Item.PrecAmount, SqlDbType.Decimal);
            parameters.Add("PaidAmount", Item.PaidAmount, SqlDbType.Decimal);
            parameters.Add("RefundAmount", Item.RefundAmount, SqlDbType.Decimal);
            return parameters;
        }


        /// <summary>
        /// 获取查询条件
        /// </summary>
        private string GetFilterFields()
        {
            // Pieces start with " And " so they chain; with nothing to add the result is an empty
            // string.
            StringBuilder where = new StringBuilder("");

            // A non-zero StatID, including a negative one, adds a condition. StatID 15 alone gives
            // " And StatID='15'".
            if (mItem.StatID != 0)
            {
                where.Append(" And StatID='" + mItem.StatID.ToString() + "'");
            }
            // Item.SQLEx follows the StatID piece as given.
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

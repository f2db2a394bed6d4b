/*
 * Builds the parameter set for querying per-period rent payment statistics held in Item.
 * SQLParamters names a stored procedure only for Filter, passing @SQLEx built by GetFilterFields
 * from Item.SQLEx. It then adds each statistic column of Item regardless of kind, so the list
 * alone limits what the call names.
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
    /// 类名：RDAHSPRCorpFeesPaidStatist
    /// 描述：租金缴纳情况统计表（按本期）[HSPR.TbHSPRCorpFeesPaidStatist]的数据规则层
    /// 时间：2015/10/29 14:43:37
    /// </summary>
    public class RDAHSPRCorpFeesPaidStatist
    {

        #region ========变量属性========

        /// <summary>
        /// Shared by Item and GetFilterFields. The constructor fills it with a new entity, so Item
        /// starts non-null.
        /// </summary>
        private TbHSPRCorpFeesPaidStatist mItem;
        public RDAHSPRCorpFeesPaidStatist()
        {
            Item = new TbHSPRCorpFeesPaidStatist();
        }

        /// <summary>
        /// 定义数据表对象
        /// </summary>
        public TbHSPRCorpFeesPaidStatist Item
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
            // Only Filter sets the command and its one-name list. UpdateState and any kind without
            // a case return the column parameters with no command text set.
            switch (Type)
            {
                case DbParamtersEnum.Filter:
                    parameters.CommandText = "Proc_HSPR_Corp_FeesPaidStatist_Filter";
                    parameters.CommandType = CommandType.StoredProcedure;
                    parameters.ProcParamters = "@SQLEx";
                    whereSQL = GetFilterFields();
                    // Built before the columns are added, from the Item the caller filled
                    // beforehand.
                    parameters.Add("SQLEx", whereSQL, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
            }
            // These seventeen columns are added for every kind, even though the Filter list names
            // only @SQLEx. The two text columns pass 50 and 20 where the rest pass an SqlDbType.
            parameters.Add("StatID", Item.StatID, SqlDbType.BigInt);
            parameters.Add("CommID", Item.CommID, SqlDbType.Int);
            parameters.Add("CommName", Item.CommName, 50);
            parameters.Add("UserCode", Item.UserCode, 20);
            // The amounts from here on all go in as SqlDbType.Decimal.
            parameters.Add("CurDueAmount", Item.CurDueAmount, SqlDbType.Decimal);
            parameters.Add("EndCurPaidAmount", Item.EndCurPaidAmount, SqlDbType.Decimal);
            parameters.Add("EndCurOffsetAmount", Item.EndCurOffsetAmount, SqlDbType.Decimal);
            parameters.Add("EndCurWaivAmount", Item.EndCurWaivAmount, SqlDbType.Decimal);
            parameters.Add("EndCurDebtsAmount", Item.EndCurDebtsAmount, SqlDbType.Decimal);
            parameters.Add("EndCurRefundAmount", Item.EndCurRefundAmount, SqlDbType.Decimal);
            parameters.Add("PrecCurAmount", Item.PrecCurAmount, SqlDbType.Decimal);
            parameters.Add("PaidCurAmount", Item.PaidCurAmount, SqlDbType.Decimal);
            parameters.Add("WaivCurAmount", Item.WaivCurAmount, SqlDbType.Decimal);
            parameters.Add("RefundCurAmount", Item.RefundCurAmount, SqlDbType.Decimal);
            parameters.Add("OffsetCurAmount", Item.OffsetCurAmount, SqlDbType.Decimal);
            parameters.Add("DebtsCurAmount", Item.DebtsCurAmount, SqlDbType.Decimal);
            parameters.Add("DelAmount", Item.DelAmount, SqlDbType.Decimal);
            return parameters;
        }


        /// <summary>
        /// 获取查询条件
        /// </summary>
        private string GetFilterFields()
        {
            // An empty builder means a null SQLEx produces an empty string rather than null.
            StringBuilder where = new StringBuilder("");

            // The filter is exactly Item.SQLEx's text; no other column contributes a condition.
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

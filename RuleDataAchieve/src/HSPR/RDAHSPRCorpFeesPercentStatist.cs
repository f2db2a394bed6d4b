/*
 * Builds the parameter set for querying monthly rent-completion statistics held in Item.
 * SQLParamters sets a procedure only for Filter, whose list is just @SQLEx, produced by
 * GetFilterFields from Item.SQLEx. After the switch, each statistic column of Item is added
 * whatever the kind. This includes the rate columns FeesRate and FeesBackRate.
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
    /// 类名：RDAHSPRCorpFeesPercentStatist
    /// 描述：租金完成进度月统计表[HSPR.TbHSPRCorpFeesPercentStatist]的数据规则层
    /// 时间：2015/10/29 14:43:37
    /// </summary>
    public class RDAHSPRCorpFeesPercentStatist
    {

        #region ========变量属性========

        /// <summary>
        /// Backing field used by Item and by GetFilterFields. The constructor assigns a fresh
        /// entity, so it is not null until a caller sets null.
        /// </summary>
        private TbHSPRCorpFeesPercentStatist mItem;
        public RDAHSPRCorpFeesPercentStatist()
        {
            Item = new TbHSPRCorpFeesPercentStatist();
        }

        /// <summary>
        /// 定义数据表对象
        /// </summary>
        public TbHSPRCorpFeesPercentStatist Item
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
            // Filter alone names a procedure. For UpdateState or any unlisted kind, the set
            // carries only the column parameters and no command text.
            switch (Type)
            {
                case DbParamtersEnum.Filter:
                    parameters.CommandText = "Proc_HSPR_Corp_FeesPercentStatist_Filter";
                    parameters.CommandType = CommandType.StoredProcedure;
                    parameters.ProcParamters = "@SQLEx";
                    whereSQL = GetFilterFields();
                    // The filter string is computed from Item before any column parameter is
                    // added.
                    parameters.Add("SQLEx", whereSQL, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
            }
            // All twenty-eight columns are added regardless of Type, though the Filter list names
            // only @SQLEx. CommName and UserCode pass 50 and 20 instead of an SqlDbType.
            parameters.Add("StatID", Item.StatID, SqlDbType.BigInt);
            parameters.Add("CommID", Item.CommID, SqlDbType.Int);
            parameters.Add("CommName", Item.CommName, 50);
            parameters.Add("UserCode", Item.UserCode, 20);
            // Each amount, total and rate from here to the end is added as SqlDbType.Decimal.
            parameters.Add("BefDebts", Item.BefDebts, SqlDbType.Decimal);
            parameters.Add("DueAmount", Item.DueAmount, SqlDbType.Decimal);
            parameters.Add("CurPaidBefAmount", Item.CurPaidBefAmount, SqlDbType.Decimal);
            parameters.Add("CurOffsetBefAmount", Item.CurOffsetBefAmount, SqlDbType.Decimal);
            parameters.Add("CurWaivBefAmount", Item.CurWaivBefAmount, SqlDbType.Decimal);
            parameters.Add("CurPaidCurAmount", Item.CurPaidCurAmount, SqlDbType.Decimal);
            parameters.Add("CurOffsetCurAmount", Item.CurOffsetCurAmount, SqlDbType.Decimal);
            parameters.Add("CurWaivCurAmount", Item.CurWaivCurAmount, SqlDbType.Decimal);
            parameters.Add("CurPaidAfterAmount", Item.CurPaidAfterAmount, SqlDbType.Decimal);
            parameters.Add("EndCurPaidAmount", Item.EndCurPaidAmount, SqlDbType.Decimal);
            parameters.Add("EndCurOffsetAmount", Item.EndCurOffsetAmount, SqlDbType.Decimal);
            parameters.Add("EndCurWaivAmount", Item.EndCurWaivAmount, SqlDbType.Decimal);
            parameters.Add("EndCurDebtsAmount", Item.EndCurDebtsAmount, SqlDbType.Decimal);
            parameters.Add("EndCurRefundAmount", Item.EndCurRefundAmount, SqlDbType.Decimal);
            parameters.Add("PreCAmount", Item.PreCAmount, SqlDbType.Decimal);
            parameters.Add("BefDebtsTotal", Item.BefDebtsTotal, SqlDbType.Decimal);
            parameters.Add("DueAmountTotal", Item.DueAmountTotal, SqlDbType.Decimal);
            parameters.Add("PaidAmountTotal", Item.PaidAmountTotal, SqlDbType.Decimal);
            parameters.Add("OffsetAmountTotal", Item.OffsetAmountTotal, SqlDbType.Decimal);
            parameters.Add("WaivAmountTotal", Item.WaivAmountTotal, SqlDbType.Decimal);
            parameters.Add("DebtsAmountTotal", Item.DebtsAmountTotal, SqlDbType.Decimal);
            parameters.Add("DelAmount", Item.DelAmount, SqlDbType.Decimal);
            parameters.Add("FeesRate", Item.FeesRate, SqlDbType.Decimal);
            parameters.Add("FeesBackRate", Item.FeesBackRate, SqlDbType.Decimal);
            return parameters;
        }


        /// <summary>
        /// 获取查询条件
        /// </summary>
        private string GetFilterFields()
        {
            // Starting from an empty builder, a null SQLEx gives an empty filter string.
            StringBuilder where = new StringBuilder("");

            // Item.SQLEx supplies the whole condition text; no column adds one.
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

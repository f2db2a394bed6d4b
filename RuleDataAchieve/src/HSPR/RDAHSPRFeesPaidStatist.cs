/*
 * Builds the stored-procedure call that reads rows of Tb_HSPR_FeesPaidStatist for the record held
 * in Item. Filter is the only operation given a procedure. SQLParamters adds a condition from
 * GetFilterFields and then passes the record's ID, period, cost and amount fields as typed
 * parameters.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using KernelDev.DataAccess;
using DBComTables;
using DBComTables.TELTEVIA;

namespace RuleDataAchieve.HSPR
{
    /// <summary>
    /// 表 Tb_HSPR_FeesPaidStatist 的数据访问规则层  
    /// </summary>
    public class RDAHSPRFeesPaidStatist
    {
        public RDAHSPRFeesPaidStatist()
        {
            Item = new TbHSPRFeesPaidStatist();
        }

        private TbHSPRFeesPaidStatist mItem;
        public TbHSPRFeesPaidStatist Item
        {
            set { mItem = value; }
            get { return mItem; }
        }

        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder sbSQLParam = new StringBuilder("");
            DbParamters dbParams = new DbParamters();
            string sqlWhereEx = "";

            // Insert, Update, Delete and UpdateState fall straight out of the switch. For them the
            // returned object carries only the record fields added below, and this method sets no
            // command text.
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    break;
                case DbParamtersEnum.Update:
                    break;
                case DbParamtersEnum.Delete:
                    break;
                // The SQLEx parameter, size 1000, is added here ahead of the record fields, and it
                // is the only name the procedure's list holds.
                case DbParamtersEnum.Filter:
                    dbParams.CommandText = "Proc_HSPR_FeesPaidStatist_Filter";
                    dbParams.CommandType = CommandType.StoredProcedure;
                    dbParams.ProcParamters = "@SQLEx";
                    sqlWhereEx = GetFilterFields();
                    dbParams.Add("SQLEx", sqlWhereEx, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
            }

            // StatID and CostID go as BigInt, CommID as Int, UserCode as a size-20 string, the
            // start and end dates as DateTime, StatType as SmallInt, and the amount columns that
            // follow as Decimal.
            dbParams.Add("StatID", Item.StatID, SqlDbType.BigInt);
            dbParams.Add("CommID", Item.CommID, SqlDbType.Int);
            dbParams.Add("UserCode", Item.UserCode, 20);
            dbParams.Add("CostID", Item.CostID, SqlDbType.BigInt);
            dbParams.Add("StatStartDate", Item.StatStartDate, SqlDbType.DateTime);
            dbParams.Add("StatEndDate", Item.StatEndDate, SqlDbType.DateTime);
            dbParams.Add("StatType", Item.StatType, SqlDbType.SmallInt);
            dbParams.Add("CurDueAmount", Item.CurDueAmount, SqlDbType.Decimal);
            dbParams.Add("BoforePaidCurAmount", Item.BoforePaidCurAmount, SqlDbType.Decimal);
            dbParams.Add("CurPaidBoforeAmount", Item.CurPaidBoforeAmount, SqlDbType.Decimal);
            dbParams.Add("CurPaidCurAmount", Item.CurPaidCurAmount, SqlDbType.Decimal);
            dbParams.Add("CurPaidAfterAmount", Item.CurPaidAfterAmount, SqlDbType.Decimal);
            dbParams.Add("CurPaidTotalAmount", Item.CurPaidTotalAmount, SqlDbType.Decimal);
            dbParams.Add("AfterPaidCurAmount", Item.AfterPaidCurAmount, SqlDbType.Decimal);
            dbParams.Add("AfterPaidBeforeAmount", Item.AfterPaidBeforeAmount, SqlDbType.Decimal);
            dbParams.Add("DebtsCurAmount", Item.DebtsCurAmount, SqlDbType.Decimal);
            dbParams.Add("DebtsBoforeAmount", Item.DebtsBoforeAmount, SqlDbType.Decimal);
            dbParams.Add("PrecCurAmount", Item.PrecCurAmount, SqlDbType.Decimal);
            dbParams.Add("WaivCurAmount", Item.WaivCurAmount, SqlDbType.Decimal);
            dbParams.Add("RefundCurAmount", Item.RefundCurAmount, SqlDbType.Decimal);
            dbParams.Add("OffsetCurAmount", Item.OffsetCurAmount, SqlDbType.Decimal);

            return dbParams;
        }

        private string GetFilterFields()
        {
            StringBuilder sbSQLParam = new StringBuilder("");
            // A StatID of zero adds nothing, and StatID 7 gives " And StatID='7'". A non-null
            // SQLEx follows it verbatim, so with both present the string is the StatID condition
            // followed by SQLEx.
            if (mItem.StatID != 0)
            {
                sbSQLParam.Append(" And StatID='" + mItem.StatID.ToString() + "'");
            }
            if (mItem.SQLEx != null)
            {
                sbSQLParam.Append(mItem.SQLEx.ToString());
            }
            return sbSQLParam.ToString();
        }
    }
}

/*
 * Builds the stored-procedure call description for HSPR_CustomerMeterResult, a reading of one
 * meter: dates, start and end degrees, usage, price and amount. SQLParamters chooses the procedure
 * for the requested kind and its parameter-name list. Filter and SearchFilter share one
 * where-fragment from GetFilterFields. All 17 result columns are then added for every kind. Item
 * holds the row that both methods read.
 */
using System;
using System.Text;
using KernelDev.DataAccess;
using System.Data;
using DBComTables.House;
namespace RuleDataAchieve.House
{
    /// <summary>
    /// HSPR_CustomerMeterResult
    /// </summary>
    public class RDAHSPRCustomerMeterResult
    {
        /// <summary>
        /// Same object that SQLParamters reads through Item. A null assigned there makes both
        /// methods throw NullReferenceException.
        /// </summary>
        private TbHSPRCustomerMeterResult mItem;
        public RDAHSPRCustomerMeterResult()
        {
            Item = new TbHSPRCustomerMeterResult();
        }
        public TbHSPRCustomerMeterResult Item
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
                case DbParamtersEnum.Insert:
                    DP.CommandText = "Proc_HSPR_CustomerMeterResult_Insert";
                    DP.CommandType = CommandType.StoredProcedure;
                    // Update uses this identical 17-name list, which follows the order of the
                    // common block.
                    DP.ProcParamters = "@RestID,@MeterID,@ListDate,@LastListDate,@StartDegree,@EndDegree,@Ratio,@Dosage,@Price,@Amount,@IsAudit,@ExtraDosage,@OldStartDegree,@OldEndDegree,@MeterStyle,@UserCode,@OwnerCustID";
                    break;
                case DbParamtersEnum.Update:
                    DP.CommandText = "Proc_HSPR_CustomerMeterResult_Update";
                    DP.CommandType = CommandType.StoredProcedure;
                    DP.ProcParamters = "@RestID,@MeterID,@ListDate,@LastListDate,@StartDegree,@EndDegree,@Ratio,@Dosage,@Price,@Amount,@IsAudit,@ExtraDosage,@OldStartDegree,@OldEndDegree,@MeterStyle,@UserCode,@OwnerCustID";
                    break;
                case DbParamtersEnum.Delete:
                    DP.CommandText = "Proc_HSPR_CustomerMeterResult_Delete";
                    DP.CommandType = CommandType.StoredProcedure;
                    // Deletes by meter, reading date and UserCode rather than by RestID, so it can
                    // match a reading row without knowing its own key.
                    DP.ProcParamters = "@MeterID,@ListDate,@UserCode";
                    break;
                case DbParamtersEnum.Filter:
                    DP.CommandText = "Proc_HSPR_CustomerMeterResult_Filter";
                    DP.CommandType = CommandType.StoredProcedure;
                    DP.ProcParamters = "@SQLEx";
                    SQLEx = GetFilterFields();
                    // SQLEx is added only for the two filter kinds, which list nothing else.
                    DP.Add("SQLEx", SQLEx, 1000);
                    break;
                case DbParamtersEnum.SearchFilter:
                    DP.CommandText = "Proc_HSPR_CustomerMeterResult_SearchFilter";
                    DP.CommandType = CommandType.StoredProcedure;
                    DP.ProcParamters = "@SQLEx";
                    SQLEx = GetFilterFields();
                    // Same fragment as Filter; only the procedure name differs.
                    DP.Add("SQLEx", SQLEx, 1000);
                    break;

                // An unlisted kind returns a result with no CommandText, but it still holds every
                // column.
                default:
                    break;
            }
            #region *非复合查询*
            // Degrees, ratio, dosage, price and amounts are Decimal, IsAudit and MeterStyle are
            // SmallInt, and only UserCode passes a number (20) in place of a SqlDbType.
            DP.Add("RestID", Item.RestID, SqlDbType.BigInt);
            DP.Add("MeterID", Item.MeterID, SqlDbType.BigInt);
            DP.Add("ListDate", Item.ListDate, SqlDbType.DateTime);
            DP.Add("LastListDate", Item.LastListDate, SqlDbType.DateTime);
            DP.Add("StartDegree", Item.StartDegree, SqlDbType.Decimal);
            DP.Add("EndDegree", Item.EndDegree, SqlDbType.Decimal);
            DP.Add("Ratio", Item.Ratio, SqlDbType.Decimal);
            DP.Add("Dosage", Item.Dosage, SqlDbType.Decimal);
            DP.Add("Price", Item.Price, SqlDbType.Decimal);
            DP.Add("Amount", Item.Amount, SqlDbType.Decimal);
            DP.Add("IsAudit", Item.IsAudit, SqlDbType.SmallInt);
            DP.Add("ExtraDosage", Item.ExtraDosage, SqlDbType.Decimal);
            DP.Add("OldStartDegree", Item.OldStartDegree, SqlDbType.Decimal);
            DP.Add("OldEndDegree", Item.OldEndDegree, SqlDbType.Decimal);
            DP.Add("MeterStyle", Item.MeterStyle, SqlDbType.SmallInt);
            DP.Add("UserCode", Item.UserCode, 20);
            DP.Add("OwnerCustID", Item.OwnerCustID, SqlDbType.BigInt);
            #endregion

            return DP;
        }

        /// <summary>
        /// 为Filter过程构造查询关键字
        /// </summary>
        /// <returns></returns>
        private string GetFilterFields()
        {

            StringBuilder SBSQLEx = new StringBuilder("");
            // The key is quoted and skipped when 0. For example, RestID 3 with Item.SQLEx " And
            // MeterID=8" gives " And RestID='3' And MeterID=8".
            if (mItem.RestID != 0)
            {
                SBSQLEx.Append(" And RestID='" + mItem.RestID + "'");
            }
            if (mItem.SQLEx != null)
            {
                // A null Item.SQLEx adds nothing, so with RestID 0 the fragment is "".
                SBSQLEx.Append(mItem.SQLEx);
            }
            return SBSQLEx.ToString();
        }
    }
}

/*
 * Prepares stored-procedure calls for one row of a refund statistics record held in Item.
 * SQLParamters chooses the procedure and parameter names for insert, update, delete, filter or
 * fetching a maximum ID, then adds all twenty-five fields of Item as typed parameters. Filter and
 * the maximum-ID case both first add a condition string from GetFilterFields, which reads
 * StatisticsID and SQLEx. Delete is keyed on CommID and UserCode rather than on StatisticsID. Item
 * must be filled before SQLParamters runs, since both methods read it at call time.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;

namespace RuleDataAchieve.HSPR
{
    /// <summary>
    /// 退补费统计表 RDA
    /// </summary>
    public class RDAHSPRRefundCollectReport
    {
        /// <summary>
        /// Record read by both methods when they run; replacing it through Item changes every value
        /// the next call sends.
        /// </summary>
        private DBComTables.TELTEVIA.TbHSPRRefundCollectReport mItem;
        
        /// <summary>
        /// 构造函数
        /// </summary>
        public RDAHSPRRefundCollectReport()
        {
            Item = new DBComTables.TELTEVIA.TbHSPRRefundCollectReport();
        }
        
        /// <summary>
        /// 数据对象
        /// </summary>
        /// <value>The item.</value>
        public DBComTables.TELTEVIA.TbHSPRRefundCollectReport Item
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
                    rdbPara.CommandText = "Proc_HSPR_RefundCollectReport_Insert";
                    rdbPara.CommandType = System.Data.CommandType.StoredProcedure;
                    // Insert and Update list all twenty-five names in the order they are added
                    // below, StatisticsID included.
                    rdbPara.ProcParamters = "@StatisticsID,@CommID,@CostCode,@CostID,@BeginDate,@EndDate,@UserCode,@BeforeDueAmount,@BeforeChargeAmount,@BeforePreAmount,@BeforeOffsetPreAmount,@BeforeWaivAmount,@BeforeRefundAmount,@BeforePreRefundAmount,@BeforeNoRefundAmount,@ThisDueAmount,@ThisChargeAmount,@ThisPreAmount,@ThisOffsetPreAmount,@ThisWaivAmount,@ThisAllChargeAmount,@ThisRefundAmount,@ThisPreRefundAmount,@AfterAmount,@IsDelete";
                    break;
                case DbParamtersEnum.Update:
                    rdbPara.CommandText = "Proc_HSPR_RefundCollectReport_Update";
                    rdbPara.CommandType = System.Data.CommandType.StoredProcedure;
                    rdbPara.ProcParamters = "@StatisticsID,@CommID,@CostCode,@CostID,@BeginDate,@EndDate,@UserCode,@BeforeDueAmount,@BeforeChargeAmount,@BeforePreAmount,@BeforeOffsetPreAmount,@BeforeWaivAmount,@BeforeRefundAmount,@BeforePreRefundAmount,@BeforeNoRefundAmount,@ThisDueAmount,@ThisChargeAmount,@ThisPreAmount,@ThisOffsetPreAmount,@ThisWaivAmount,@ThisAllChargeAmount,@ThisRefundAmount,@ThisPreRefundAmount,@AfterAmount,@IsDelete";
                    break;
                case DbParamtersEnum.Delete:
                    rdbPara.CommandText = "Proc_HSPR_RefundCollectReport_Delete";
                    rdbPara.CommandType = System.Data.CommandType.StoredProcedure;
                    // Delete lists @CommID and @UserCode, not the StatisticsID key; all
                    // twenty-five values are still added after the switch.
                    rdbPara.ProcParamters = "@CommID,@UserCode";
                    break;
                case DbParamtersEnum.Filter:
                    rdbPara.CommandText = "Proc_HSPR_RefundCollectReport_Filter";
                    rdbPara.CommandType = System.Data.CommandType.StoredProcedure;
                    rdbPara.ProcParamters = "@SQLEx";
                    strFilterFields = this.GetFilterFields();
                    // The filter text is added before the field values, with 1000 as the third
                    // argument.
                    rdbPara.Add("SQLEx", strFilterFields, 1000);
                    break;
                case DbParamtersEnum.GetMaxNum:
                    // GetMaxNum calls the _GetMaxID procedure with @CommID and @SQLEx, so it
                    // receives the same filter string as Filter together with CommID.
                    rdbPara.CommandText = "Proc_HSPR_RefundCollectReport_GetMaxID";
                    rdbPara.CommandType = System.Data.CommandType.StoredProcedure;
                    rdbPara.ProcParamters = "@CommID,@SQLEx";
                    // GetFilterFields runs again here and reads the same StatisticsID and SQLEx,
                    // so a nonzero StatisticsID also lands in this condition.
                    strFilterFields = this.GetFilterFields();
                    rdbPara.Add("SQLEx", strFilterFields, 1000);
                    break;
                case DbParamtersEnum.UpdateState:

                    break;
            }

            // StatisticsID and CostID are BigInt, CommID Int and the two dates DateTime, while
            // CostCode and UserCode use the numeric overload with 50.
            rdbPara.Add("StatisticsID", Item.StatisticsID, SqlDbType.BigInt);
            rdbPara.Add("CommID", Item.CommID, SqlDbType.Int);
            rdbPara.Add("CostCode", Item.CostCode, 50);
            rdbPara.Add("CostID", Item.CostID, SqlDbType.BigInt);
            rdbPara.Add("BeginDate", Item.BeginDate, SqlDbType.DateTime);
            rdbPara.Add("EndDate", Item.EndDate, SqlDbType.DateTime);
            rdbPara.Add("UserCode", Item.UserCode, 50);
            // The eight Before amounts, the eight This amounts and AfterAmount all go as Decimal;
            // the Before group has NoRefundAmount where the This group has AllChargeAmount, so the
            // two groups do not pair one for one.
            rdbPara.Add("BeforeDueAmount", Item.BeforeDueAmount, SqlDbType.Decimal);
            rdbPara.Add("BeforeChargeAmount", Item.BeforeChargeAmount, SqlDbType.Decimal);
            rdbPara.Add("BeforePreAmount", Item.BeforePreAmount, SqlDbType.Decimal);
            rdbPara.Add("BeforeOffsetPreAmount", Item.BeforeOffsetPreAmount, SqlDbType.Decimal);
            rdbPara.Add("BeforeWaivAmount", Item.BeforeWaivAmount, SqlDbType.Decimal);
            rdbPara.Add("BeforeRefundAmount", Item.BeforeRefundAmount, SqlDbType.Decimal);
            rdbPara.Add("BeforePreRefundAmount", Item.BeforePreRefundAmount, SqlDbType.Decimal);
            rdbPara.Add("BeforeNoRefundAmount", Item.BeforeNoRefundAmount, SqlDbType.Decimal);
            rdbPara.Add("ThisDueAmount", Item.ThisDueAmount, SqlDbType.Decimal);
            rdbPara.Add("ThisChargeAmount", Item.ThisChargeAmount, SqlDbType.Decimal);
            rdbPara.Add("ThisPreAmount", Item.ThisPreAmount, SqlDbType.Decimal);
            rdbPara.Add("ThisOffsetPreAmount", Item.ThisOffsetPreAmount, SqlDbType.Decimal);
            rdbPara.Add("ThisWaivAmount", Item.ThisWaivAmount, SqlDbType.Decimal);
            rdbPara.Add("ThisAllChargeAmount", Item.ThisAllChargeAmount, SqlDbType.Decimal);
            rdbPara.Add("ThisRefundAmount", Item.ThisRefundAmount, SqlDbType.Decimal);
            rdbPara.Add("ThisPreRefundAmount", Item.ThisPreRefundAmount, SqlDbType.Decimal);
            rdbPara.Add("AfterAmount", Item.AfterAmount, SqlDbType.Decimal);
            // IsDelete is sent as SmallInt, the only field of that type here.
            rdbPara.Add("IsDelete", Item.IsDelete, SqlDbType.SmallInt);
            return rdbPara;
        }

        /// <summary>
        /// 获得过滤条件
        /// </summary>
        /// <returns>过滤条件的SQL</returns>
        private string GetFilterFields()
        {
            System.Text.StringBuilder sb = new StringBuilder("");
            // A StatisticsID of 0 adds nothing; StatisticsID 120 gives " And StatisticsID='120'".
            if (mItem.StatisticsID != 0)
            {
                sb.Append(" And StatisticsID='" + mItem.StatisticsID.ToString() + "'");
            }
            // SQLEx follows the key clause as given.
            if (mItem.SQLEx != null)
            {
                sb.Append(mItem.SQLEx.ToString());
            }
            // Returns an empty string when StatisticsID is 0 and SQLEx is null, for both Filter
            // and GetMaxNum.
            return sb.ToString();
        }


    }
}

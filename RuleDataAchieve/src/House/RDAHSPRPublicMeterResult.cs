/*
 * Turns one public-meter reading or settlement record into a parameter set for its stored
 * procedures. SQLParamters picks the procedure and its parameter-name list by operation type. For
 * Filter, it first adds SQLEx, which GetFilterFields builds from RestID and the record's SQLEx
 * text. All sixteen column values are then added whichever case ran.
 */
using System.Text;
using KernelDev.DataAccess;
using System.Data;
using DBComTables.House;


namespace RuleDataAchieve.House
{
    /// <summary>
    /// 房屋公共表计结算。
    /// </summary>
    public class RDAHSPRPublicMeterResult
    {
        /// <summary>
        /// The reading record whose values fill every parameter.
        /// </summary>
        private TbHSPRPublicMeterResult mItem;

        /// <summary>
        /// 初始化房屋公共表计结算。
        /// </summary>
        public RDAHSPRPublicMeterResult()
        {
            // An empty record is created so that SQLParamters works straight after construction.
            this.Item = new TbHSPRPublicMeterResult();
        }
        /// <summary>
        /// 房屋公共表计结算。
        /// </summary>
        public TbHSPRPublicMeterResult Item
        {
            get { return this.mItem; }
            // A null assigned here makes SQLParamters and GetFilterFields throw when they read the
            // record.
            set { this.mItem = value; }
		}
		

		/// <param name="Type">数据存储方式。</param>
		public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder SQL = new StringBuilder("");
            DbParamters dpm = new DbParamters();
            string Fields = "";
            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    dpm.CommandText = "Proc_HSPR_PublicMeterResult_Insert";
                    dpm.CommandType = CommandType.StoredProcedure;
                    // Insert and Update share one sixteen-name list, matching the sixteen column
                    // parameters added after the switch.
                    dpm.ProcParamters = "@RestID,@MeterID,@ListDate,@LastListDate,@StartDegree,@EndDegree,@Ratio,@Dosage,@Price,@Amount,@IsAudit,@ExtraDosage,@OldStartDegree,@OldEndDegree,@MeterStyle,@UserCode";
                    break;
                case DbParamtersEnum.Update:
                    dpm.CommandText = "Proc_HSPR_PublicMeterResult_Update";
                    dpm.CommandType = CommandType.StoredProcedure;
                    dpm.ProcParamters = "@RestID,@MeterID,@ListDate,@LastListDate,@StartDegree,@EndDegree,@Ratio,@Dosage,@Price,@Amount,@IsAudit,@ExtraDosage,@OldStartDegree,@OldEndDegree,@MeterStyle,@UserCode";
                    break;
                case DbParamtersEnum.Delete:
                    dpm.CommandText = "Proc_HSPR_PublicMeterResult_Delete";
                    dpm.CommandType = CommandType.StoredProcedure;
                    // Delete is keyed by the pair @MeterID and @ListDate rather than by @RestID,
                    // so both must be set on the record.
                    dpm.ProcParamters = "@MeterID,@ListDate";
                    break;
                case DbParamtersEnum.Filter:
                    dpm.CommandText = "Proc_HSPR_PublicMeterResult_Filter";
                    dpm.CommandType = CommandType.StoredProcedure;
                    dpm.ProcParamters = "@SQLEx";
                    Fields = GetFilterFields();
                    // SQLEx is added before the column parameters.
                    dpm.Add("SQLEx", Fields, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
            }
            // These are added for every Type, including Filter.
            dpm.Add("RestID", this.Item.RestID, SqlDbType.BigInt);
            dpm.Add("MeterID", this.Item.MeterID, SqlDbType.BigInt);
            dpm.Add("ListDate", this.Item.ListDate, SqlDbType.DateTime);
            dpm.Add("LastListDate", this.Item.LastListDate, SqlDbType.DateTime);
            dpm.Add("StartDegree", this.Item.StartDegree, SqlDbType.Decimal);
            dpm.Add("EndDegree", this.Item.EndDegree, SqlDbType.Decimal);
            dpm.Add("Ratio", this.Item.Ratio, SqlDbType.Decimal);
            dpm.Add("Dosage", this.Item.Dosage, SqlDbType.Decimal);
            dpm.Add("Price", this.Item.Price, SqlDbType.Decimal);
            dpm.Add("Amount", this.Item.Amount, SqlDbType.Decimal);
            dpm.Add("IsAudit", this.Item.IsAudit, SqlDbType.SmallInt);
            dpm.Add("ExtraDosage", this.Item.ExtraDosage, SqlDbType.Decimal);
            dpm.Add("OldStartDegree", this.Item.OldStartDegree, SqlDbType.Decimal);
            dpm.Add("OldEndDegree", this.Item.OldEndDegree, SqlDbType.Decimal);
            dpm.Add("MeterStyle", this.Item.MeterStyle, SqlDbType.SmallInt);
            // UserCode is the only text column here, and it passes the number 20 instead of a
            // SqlDbType.
            dpm.Add("UserCode", this.Item.UserCode, 20);
            return dpm;
        }
        /// <summary>
        /// 获取过滤字段。
        /// </summary>
        /// <returns>过滤字段。</returns>
        private string GetFilterFields()
        {
            StringBuilder SQL = new StringBuilder("");
            // A RestID of 0 is treated as unset and adds no condition.
            if (this.mItem.RestID !=0)
            {
                // Unlike the sibling classes, the id is not quoted and is followed by a trailing
                // space. For example, RestID 7 gives " And RestID=7 ".
                SQL.Append(" And RestID=" + this.mItem.RestID.ToString() + " ");
            }
            if (this.mItem.SQLEx != null)
            {
                // The record's SQLEx follows unchanged. With RestID 7 and SQLEx "And IsAudit=1",
                // the result is " And RestID=7 And IsAudit=1".
                SQL.Append(this.mItem.SQLEx.ToString());
            }
            return SQL.ToString();
        }
    }
}

/*
 * Turns one public-meter record into a parameter set for the public-meter stored procedures.
 * SQLParamters selects the procedure and its parameter-name list by operation type. Filter and
 * GetMaxNum also add an SQLEx condition built by GetFilterFields from MeterID and the record's
 * SQLEx text. GetSNum names CommID and MeterType. All fourteen column values are added after the
 * switch whichever case ran.
 */
using System.Text;
using KernelDev.DataAccess;
using System.Data;
using DBComTables.House;


namespace RuleDataAchieve.House
{
    /// <summary>
    /// 房屋公共表计。
    /// </summary>
    public class RDAHSPRPublicMeter
    {
        /// <summary>
        /// The meter record read by SQLParamters and GetFilterFields.
        /// </summary>
        private TbHSPRPublicMeter mItem;

        /// <summary>
        /// 初始化房屋公共表计。
        /// </summary>
        public RDAHSPRPublicMeter()
        {
            // An empty record is created so that SQLParamters can run straight away.
            this.Item = new TbHSPRPublicMeter();
        }
        /// <summary>
        /// 房屋公共表计。
        /// </summary>
        public TbHSPRPublicMeter Item
        {
            get { return this.mItem; }
            // A null here makes both methods throw, because they read the record without a check.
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
                    dpm.CommandText = "Proc_HSPR_PublicMeter_Insert";
                    dpm.CommandType = CommandType.StoredProcedure;
                    // Insert and Update share one fourteen-name list, matching the fourteen column
                    // parameters added after the switch.
                    dpm.ProcParamters = "@MeterID,@CommID,@MeterSign,@MeterName,@IsReverse,@InitAmount,@MeterType,@StanID,@Ratio,@Location,@PoolType,@CustSigns,@IsDelete,@MeterSNum";
                    break;
                case DbParamtersEnum.Update:
                    dpm.CommandText = "Proc_HSPR_PublicMeter_Update";
                    dpm.CommandType = CommandType.StoredProcedure;
                    dpm.ProcParamters = "@MeterID,@CommID,@MeterSign,@MeterName,@IsReverse,@InitAmount,@MeterType,@StanID,@Ratio,@Location,@PoolType,@CustSigns,@IsDelete,@MeterSNum";
                    break;
                case DbParamtersEnum.Delete:
                    dpm.CommandText = "Proc_HSPR_PublicMeter_Delete";
                    dpm.CommandType = CommandType.StoredProcedure;
                    // Delete is keyed by @MeterID alone.
                    dpm.ProcParamters = "@MeterID";
                    break;
                case DbParamtersEnum.Filter:
                    dpm.CommandText = "Proc_HSPR_PublicMeter_Filter";
                    dpm.CommandType = CommandType.StoredProcedure;
                    dpm.ProcParamters = "@SQLEx";
                    Fields = GetFilterFields();
                    // SQLEx is added ahead of the column parameters. Filter and GetMaxNum both use
                    // the text from GetFilterFields.
                    dpm.Add("SQLEx", Fields, 1000);
                    break;
                case DbParamtersEnum.GetMaxNum:
                    dpm.CommandText = "Proc_HSPR_PublicMeter_GetMaxNum";
                    dpm.CommandType = CommandType.StoredProcedure;
                    dpm.ProcParamters = "@CommID,@SQLEx";
                    Fields = GetFilterFields();
                    dpm.Add("SQLEx", Fields, 1000);
                    break;
                // GetSNum names only CommID and MeterType. Both values come from the record, so
                // they must be set before the call.
                case DbParamtersEnum.GetSNum:
                    dpm.CommandText = "Proc_HSPR_PublicMeter_GetSNum";
                    dpm.CommandType = CommandType.StoredProcedure;
                    dpm.ProcParamters = "@CommID,@MeterType";
                    break;
            }
            // These are added for every Type. Types with no case, such as UpdateState here, still
            // get these parameters, with no procedure set by this method.
            dpm.Add("MeterID", this.Item.MeterID, SqlDbType.BigInt);
            dpm.Add("CommID", this.Item.CommID, SqlDbType.Int);
            dpm.Add("MeterSign", this.Item.MeterSign, 10);
            dpm.Add("MeterName", this.Item.MeterName, 200);
            dpm.Add("IsReverse", this.Item.IsReverse, SqlDbType.SmallInt);
            dpm.Add("InitAmount", this.Item.InitAmount, SqlDbType.Decimal);
            dpm.Add("MeterType", this.Item.MeterType, SqlDbType.SmallInt);
            dpm.Add("StanID", this.Item.StanID, SqlDbType.BigInt);
            dpm.Add("Ratio", this.Item.Ratio, SqlDbType.Decimal);
            dpm.Add("Location", this.Item.Location, 50);
            dpm.Add("PoolType", this.Item.PoolType, SqlDbType.SmallInt);
            dpm.Add("CustSigns", this.Item.CustSigns, 100);
            dpm.Add("IsDelete", this.Item.IsDelete, SqlDbType.SmallInt);
            dpm.Add("MeterSNum", this.Item.MeterSNum, SqlDbType.Int);
            return dpm;
        }
        /// <summary>
        /// 获取过滤字段。
        /// </summary>
        /// <returns>过滤字段。</returns>
        private string GetFilterFields()
        {
            StringBuilder SQL = new StringBuilder("");
            // A MeterID of 0 adds no condition.
            if (this.mItem.MeterID !=0)
            {
                // MeterID 101 gives " And MeterID='101'".
                SQL.Append(" And MeterID='" + this.mItem.MeterID.ToString() + "'");
            }
            if (this.mItem.SQLEx != null)
            {
                // The record's SQLEx is appended unchanged after any MeterID condition.
                SQL.Append(this.mItem.SQLEx.ToString());
            }
            return SQL.ToString();
        }
    }
}

/*
 * Turns one inspection-detail record into a parameter set for its stored procedures. SQLParamters
 * chooses the procedure and its parameter-name list from the operation type, then adds the five
 * column values from Item. For Filter, it first adds SQLEx, built by GetFilterFields from IID and
 * the record's own SQLEx text.
 */
using System.Text;
using KernelDev.DataAccess;
using System.Data;
using DBComTables.House;


namespace RuleDataAchieve.House
{
    /// <summary>
    /// 住房发证整改表(计划检查发证整改)。
    /// </summary>
    public class RDAHSPRHousingInspDetail
    {
        /// <summary>
        /// The detail record read by both methods.
        /// </summary>
        private TbHSPRHousingInspDetail mItem;

        /// <summary>
        /// 初始化住房发证整改表(计划检查发证整改)。
        /// </summary>
        public RDAHSPRHousingInspDetail()
        {
            // An empty record is created so that SQLParamters works right after construction.
            this.Item = new TbHSPRHousingInspDetail();
        }
        /// <summary>
        /// 住房发证整改表(计划检查发证整改)。
        /// </summary>
        public TbHSPRHousingInspDetail Item
        {
            get { return this.mItem; }
            // Both methods read the record without a null check, so a null here makes them throw.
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
                    dpm.CommandText = "Proc_HSPR_HousingInspDetail_Insert";
                    dpm.CommandType = CommandType.StoredProcedure;
                    // Insert and Update share one five-name list, matching the five parameters
                    // added after the switch.
                    dpm.ProcParamters = "@IID,@InspID,@ProjID,@RectContent,@Memo";
                    break;
                case DbParamtersEnum.Update:
                    dpm.CommandText = "Proc_HSPR_HousingInspDetail_Update";
                    dpm.CommandType = CommandType.StoredProcedure;
                    dpm.ProcParamters = "@IID,@InspID,@ProjID,@RectContent,@Memo";
                    break;
                case DbParamtersEnum.Delete:
                    dpm.CommandText = "Proc_HSPR_HousingInspDetail_Delete";
                    dpm.CommandType = CommandType.StoredProcedure;
                    // Delete is keyed by @IID alone.
                    dpm.ProcParamters = "@IID";
                    break;
                case DbParamtersEnum.Filter:
                    dpm.CommandText = "Proc_HSPR_HousingInspDetail_Filter";
                    dpm.CommandType = CommandType.StoredProcedure;
                    dpm.ProcParamters = "@SQLEx";
                    Fields = GetFilterFields();
                    dpm.Add("SQLEx", Fields, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
            }
            // These are added after the switch for every Type, including Filter.
            dpm.Add("IID", this.Item.IID, SqlDbType.BigInt);
            dpm.Add("InspID", this.Item.InspID, SqlDbType.BigInt);
            dpm.Add("ProjID", this.Item.ProjID, SqlDbType.BigInt);
            dpm.Add("RectContent", this.Item.RectContent, 200);
            dpm.Add("Memo", this.Item.Memo, 100);
            return dpm;
        }
        /// <summary>
        /// 获取过滤字段。
        /// </summary>
        /// <returns>过滤字段。</returns>
        private string GetFilterFields()
        {
            StringBuilder SQL = new StringBuilder("");
            // An IID of 0 is treated as unset.
            if (this.mItem.IID !=0)
            {
                // IID 15 gives " And IID='15'".
                SQL.Append(" And IID='" + this.mItem.IID.ToString() + "'");
            }
            if (this.mItem.SQLEx != null)
            {
                // The record's SQLEx follows the IID condition unchanged.
                SQL.Append(this.mItem.SQLEx.ToString());
            }
            return SQL.ToString();
        }
    }
}

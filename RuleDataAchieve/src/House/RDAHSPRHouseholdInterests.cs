/*
 * Turns one household-interests record into a parameter set for its stored procedures.
 * SQLParamters picks the procedure and its parameter-name list from the operation type, then adds
 * the four column values from Item. For Filter, it first adds SQLEx, which GetFilterFields builds
 * from IID and the record's SQLEx text.
 */
using System.Text;
using KernelDev.DataAccess;
using System.Data;
using DBComTables.House;


namespace RuleDataAchieve.House
{
    /// <summary>
    /// 户主利益关系人。
    /// </summary>
    public class RDAHSPRHouseholdInterests
    {
        /// <summary>
        /// The record whose values fill every parameter.
        /// </summary>
        private TbHSPRHouseholdInterests mItem;

        /// <summary>
        /// 初始化户主利益关系人。
        /// </summary>
        public RDAHSPRHouseholdInterests()
        {
            // An empty record is created so that SQLParamters can run at once.
            this.Item = new TbHSPRHouseholdInterests();
        }
        /// <summary>
        /// 户主利益关系人。
        /// </summary>
        public TbHSPRHouseholdInterests Item
        {
            get { return this.mItem; }
            // A null here makes SQLParamters and GetFilterFields throw when they read the record.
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
                    dpm.CommandText = "Proc_HSPR_HouseholdInterests_Insert";
                    dpm.CommandType = CommandType.StoredProcedure;
                    // Insert lists no @IID, while Update starts with it.
                    dpm.ProcParamters = "@CommID,@HouseholdID,@HouseholdInterests";
                    break;
                case DbParamtersEnum.Update:
                    dpm.CommandText = "Proc_HSPR_HouseholdInterests_Update";
                    dpm.CommandType = CommandType.StoredProcedure;
                    dpm.ProcParamters = "@IID,@CommID,@HouseholdID,@HouseholdInterests";
                    break;
                case DbParamtersEnum.Delete:
                    dpm.CommandText = "Proc_HSPR_HouseholdInterests_Delete";
                    dpm.CommandType = CommandType.StoredProcedure;
                    // Delete names @HouseholdID rather than @IID.
                    dpm.ProcParamters = "@HouseholdID";
                    break;
                case DbParamtersEnum.Filter:
                    dpm.CommandText = "Proc_HSPR_HouseholdInterests_Filter";
                    dpm.CommandType = CommandType.StoredProcedure;
                    dpm.ProcParamters = "@SQLEx";
                    Fields = GetFilterFields();
                    dpm.Add("SQLEx", Fields, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
            }
            // These four parameters are added after the switch for every Type.
            dpm.Add("IID", this.Item.IID, SqlDbType.BigInt);
            dpm.Add("CommID", this.Item.CommID, SqlDbType.BigInt);
            dpm.Add("HouseholdID", this.Item.HouseholdID, SqlDbType.BigInt);
            dpm.Add("HouseholdInterests", this.Item.HouseholdInterests, 50);
            return dpm;
        }
        /// <summary>
        /// 获取过滤字段。
        /// </summary>
        /// <returns>过滤字段。</returns>
        private string GetFilterFields()
        {
            StringBuilder SQL = new StringBuilder("");
            // An IID of 0 is taken as unset and adds no condition.
            if (this.mItem.IID !=0)
            {
                // IID 8 gives " And IID='8'".
                SQL.Append(" And IID='" + this.mItem.IID.ToString() + "'");
            }
            if (this.mItem.SQLEx != null)
            {
                // The caller's SQLEx text is appended unchanged after any IID condition.
                SQL.Append(this.mItem.SQLEx.ToString());
            }
            return SQL.ToString();
        }
    }
}

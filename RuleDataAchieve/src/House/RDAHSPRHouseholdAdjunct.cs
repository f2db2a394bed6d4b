/*
 * Turns one household attachment record into a parameter set for the attachment stored procedures.
 * SQLParamters picks the procedure and its parameter-name list from the requested operation, then
 * adds all six column values. For Filter, it first adds an SQLEx condition built by
 * GetFilterFields from AdjunctCode and the record's own SQLEx text. DeleteMain names only HoldID,
 * which matches the procedure's name for removing attachments by household.
 */
using System.Text;
using KernelDev.DataAccess;
using System.Data;
using DBComTables.House;


namespace RuleDataAchieve.House
{
    /// <summary>
    /// 户籍户附件集。
    /// </summary>
    public class RDAHSPRHouseholdAdjunct
    {
        /// <summary>
        /// The attachment record read by SQLParamters and GetFilterFields.
        /// </summary>
        private TbHSPRHouseholdAdjunct mItem;
        /// <summary>
        /// 初始化户籍户附件集。
        /// </summary>
        public RDAHSPRHouseholdAdjunct()
        {
            // An empty record is created so that SQLParamters works straight after construction.
            this.Item = new TbHSPRHouseholdAdjunct();
        }
        /// <summary>
        /// 户籍户附件集。
        /// </summary>
        public TbHSPRHouseholdAdjunct Item
        {
            get { return this.mItem; }
            // A null assigned here makes SQLParamters and GetFilterFields throw, because they read
            // the record without a check.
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
                    dpm.CommandText = "Proc_HSPR_HouseholdAdjunct_Insert";
                    dpm.CommandType = CommandType.StoredProcedure;
                    dpm.ProcParamters = "@AdjunctCode,@HoldID,@AdjunctName,@FilPath,@FileExName,@FileSize";
                    break;
                case DbParamtersEnum.Update:
                    dpm.CommandText = "Proc_HSPR_HouseholdAdjunct_Update";
                    dpm.CommandType = CommandType.StoredProcedure;
                    dpm.ProcParamters = "@AdjunctCode,@HoldID,@AdjunctName,@FilPath,@FileExName,@FileSize";
                    break;
                case DbParamtersEnum.Delete:
                    dpm.CommandText = "Proc_HSPR_HouseholdAdjunct_Delete";
                    dpm.CommandType = CommandType.StoredProcedure;
                    // A single attachment is deleted by AdjunctCode alone.
                    dpm.ProcParamters = "@AdjunctCode";
                    break;
                case DbParamtersEnum.Filter:
                    dpm.CommandText = "Proc_HSPR_HouseholdAdjunct_Filter";
                    dpm.CommandType = CommandType.StoredProcedure;
                    dpm.ProcParamters = "@SQLEx";
                    Fields = GetFilterFields();
                    dpm.Add("SQLEx", Fields, 1000);
                    break;
                case DbParamtersEnum.DeleteMain:
                    dpm.CommandText = "Proc_HSPR_HouseholdAdjunct_DeleteMain";
                    dpm.CommandType = CommandType.StoredProcedure;
                    // DeleteMain names only @HoldID, so it acts on the household id rather than on
                    // one AdjunctCode.
                    dpm.ProcParamters = "@HoldID";
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
            }
            // These parameters are added after the switch for every Type, including Filter and
            // DeleteMain.
            dpm.Add("AdjunctCode", this.Item.AdjunctCode, 20);
            dpm.Add("HoldID", this.Item.HoldID, SqlDbType.BigInt);
            dpm.Add("AdjunctName", this.Item.AdjunctName, 100);
            dpm.Add("FilPath", this.Item.FilPath, 300);
            dpm.Add("FileExName", this.Item.FileExName, 10);
            dpm.Add("FileSize", this.Item.FileSize,SqlDbType.Decimal);
            return dpm;
        }
        /// <summary>
        /// 获取过滤字段。
        /// </summary>
        /// <returns>过滤字段。</returns>
        private string GetFilterFields()
        {
            StringBuilder SQL = new StringBuilder("");
            // Unlike the numeric keys in the sibling classes, the text key is tested for null
            // rather than for 0.
            if (this.mItem.AdjunctCode != null)
            {
                // Each single quote is doubled so the value stays inside the quoted literal. For
                // example, AdjunctCode ab'c gives " And AdjunctCode='ab''c'".
                SQL.Append(" And AdjunctCode='" + this.mItem.AdjunctCode.ToString().Replace("'", "''") + "'");
            }
            if (this.mItem.SQLEx != null)
            {
                // SQLEx follows the key condition unchanged, so with both set the string is the
                // AdjunctCode condition followed by the SQLEx text.
                SQL.Append(this.mItem.SQLEx.ToString());
            }
            return SQL.ToString();
        }
    }
}

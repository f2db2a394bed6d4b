/*
 * Turns one inspection-item record into a parameter set for its stored procedures. SQLParamters
 * picks the procedure and its parameter-name list from the operation type. For Filter and
 * GetMaxNum, it adds an SQLEx condition that GetFilterFields builds from ProjID and the record's
 * SQLEx text. The five column values are then added whichever case ran.
 */
using System.Text;
using KernelDev.DataAccess;
using System.Data;
using DBComTables.House;


namespace RuleDataAchieve.House
{
    /// <summary>
    /// 住房发证检查项目设置。
    /// </summary>
    public class RDAHSPRHousingProj
    {
        /// <summary>
        /// The inspection-item record whose values fill every parameter.
        /// </summary>
        private TbHSPRHousingProj mItem;

        /// <summary>
        /// 初始化住房发证检查项目设置。
        /// </summary>
        public RDAHSPRHousingProj()
        {
            // An empty record is created so that SQLParamters can be called at once.
            this.Item = new TbHSPRHousingProj();
        }
        /// <summary>
        /// 住房发证检查项目设置。
        /// </summary>
        public TbHSPRHousingProj Item
        {
            get { return this.mItem; }
            // A null assigned here makes SQLParamters and GetFilterFields throw.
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
                    dpm.CommandText = "Proc_HSPR_HousingProj_Insert";
                    dpm.CommandType = CommandType.StoredProcedure;
                    // Insert and Update share one five-name list, matching the column parameters
                    // added after the switch.
                    dpm.ProcParamters = "@ProjID,@CommID,@HS_Projects,@HS_Standards,@Memo";
                    break;
                case DbParamtersEnum.Update:
                    dpm.CommandText = "Proc_HSPR_HousingProj_Update";
                    dpm.CommandType = CommandType.StoredProcedure;
                    dpm.ProcParamters = "@ProjID,@CommID,@HS_Projects,@HS_Standards,@Memo";
                    break;
                case DbParamtersEnum.Delete:
                    dpm.CommandText = "Proc_HSPR_HousingProj_Delete";
                    dpm.CommandType = CommandType.StoredProcedure;
                    // Delete is keyed by @ProjID alone.
                    dpm.ProcParamters = "@ProjID";
                    break;
                case DbParamtersEnum.Filter:
                    dpm.CommandText = "Proc_HSPR_HousingProj_Filter";
                    dpm.CommandType = CommandType.StoredProcedure;
                    dpm.ProcParamters = "@SQLEx";
                    Fields = GetFilterFields();
                    // SQLEx is added before the column parameters, using the same filter text as
                    // GetMaxNum.
                    dpm.Add("SQLEx", Fields, 1000);
                    break;
                case DbParamtersEnum.GetMaxNum:
                    dpm.CommandText = "Proc_HSPR_HousingProj_GetMaxNum";
                    dpm.CommandType = CommandType.StoredProcedure;
                    // GetMaxNum names @CommID, which comes from the record's CommID, alongside the
                    // filter text.
                    dpm.ProcParamters = "@CommID,@SQLEx";
                    Fields = GetFilterFields();
                    dpm.Add("SQLEx", Fields, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
            }
            // Added for every Type, after SQLEx where SQLEx applies.
            dpm.Add("ProjID", this.Item.ProjID, SqlDbType.BigInt);
            dpm.Add("CommID", this.Item.CommID, SqlDbType.Int);
            dpm.Add("HS_Projects", this.Item.HS_Projects, 100);
            dpm.Add("HS_Standards", this.Item.HS_Standards, 100);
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
            // A ProjID of 0 adds no condition.
            if (this.mItem.ProjID !=0)
            {
                // ProjID 3 gives " And ProjID='3'".
                SQL.Append(" And ProjID='" + this.mItem.ProjID.ToString() + "'");
            }
            if (this.mItem.SQLEx != null)
            {
                // SQLEx is appended unchanged. With ProjID 3 and SQLEx " And CommID=1", the result
                // is " And ProjID='3' And CommID=1".
                SQL.Append(this.mItem.SQLEx.ToString());
            }
            return SQL.ToString();
        }
    }
}

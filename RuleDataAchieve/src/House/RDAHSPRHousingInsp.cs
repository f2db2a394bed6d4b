/*
 * Turns one housing-inspection record into a parameter set for the inspection stored procedures.
 * The caller sets Item and calls SQLParamters. The switch picks the procedure and its
 * parameter-name list, and Filter and GetMaxNum also add an SQLEx condition from GetFilterFields.
 * All eleven column values are then added whichever case ran.
 */
using System.Text;
using KernelDev.DataAccess;
using System.Data;
using DBComTables.House;


namespace RuleDataAchieve.House
{
    /// <summary>
    /// 住房发证(计划发证)。
    /// </summary>
    public class RDAHSPRHousingInsp
    {
        /// <summary>
        /// The inspection record that SQLParamters and GetFilterFields read.
        /// </summary>
        private TbHSPRHousingInsp mItem;

        /// <summary>
        /// 初始化住房发证(计划发证)。
        /// </summary>
        public RDAHSPRHousingInsp()
        {
            // Setting a new empty record here lets SQLParamters be called without assigning Item
            // first.
            this.Item = new TbHSPRHousingInsp();
        }
        /// <summary>
        /// 住房发证(计划发证)。
        /// </summary>
        public TbHSPRHousingInsp Item
        {
            get { return this.mItem; }
            // Both methods read the record without a null check, so a null assigned here makes
            // them throw.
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
                    dpm.CommandText = "Proc_HSPR_HousingInsp_Insert";
                    dpm.CommandType = CommandType.StoredProcedure;
                    // Insert and Update share one list of eleven names, matching the eleven column
                    // parameters added after the switch.
                    dpm.ProcParamters = "@InspID,@CommID,@CustID,@RoomID,@InspDate,@InspRepr,@AccoRepr,@Memo,@Rectification,@Processing,@RectificationState";
                    break;
                case DbParamtersEnum.Update:
                    dpm.CommandText = "Proc_HSPR_HousingInsp_Update";
                    dpm.CommandType = CommandType.StoredProcedure;
                    dpm.ProcParamters = "@InspID,@CommID,@CustID,@RoomID,@InspDate,@InspRepr,@AccoRepr,@Memo,@Rectification,@Processing,@RectificationState";
                    break;
                case DbParamtersEnum.Delete:
                    dpm.CommandText = "Proc_HSPR_HousingInsp_Delete";
                    dpm.CommandType = CommandType.StoredProcedure;
                    // Delete is keyed by @InspID alone.
                    dpm.ProcParamters = "@InspID";
                    break;
                case DbParamtersEnum.Filter:
                    dpm.CommandText = "Proc_HSPR_HousingInsp_Filter";
                    dpm.CommandType = CommandType.StoredProcedure;
                    dpm.ProcParamters = "@SQLEx";
                    // Filter and GetMaxNum add the same SQLEx text before the column parameters.
                    // GetMaxNum also names @CommID, which is taken from the record.
                    Fields = GetFilterFields();
                    dpm.Add("SQLEx", Fields, 1000);
                    break;
                case DbParamtersEnum.GetMaxNum:
                    dpm.CommandText = "Proc_HSPR_HousingInsp_GetMaxNum";
                    dpm.CommandType = CommandType.StoredProcedure;
                    dpm.ProcParamters = "@CommID,@SQLEx";
                    Fields = GetFilterFields();
                    dpm.Add("SQLEx", Fields, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
            }
            // These are added for every Type, after SQLEx where SQLEx applies.
            dpm.Add("InspID", this.Item.InspID, SqlDbType.BigInt);
            dpm.Add("CommID", this.Item.CommID, SqlDbType.Int);
            dpm.Add("CustID", this.Item.CustID, SqlDbType.BigInt);
            dpm.Add("RoomID", this.Item.RoomID, SqlDbType.BigInt);
            dpm.Add("InspDate", this.Item.InspDate, SqlDbType.DateTime);
            dpm.Add("InspRepr", this.Item.InspRepr, 30);
            dpm.Add("AccoRepr", this.Item.AccoRepr, 30);
            // These four text columns pass SqlDbType.NVarChar with no number, while InspRepr and
            // AccoRepr above pass 30.
            dpm.Add("Memo", this.Item.Memo, SqlDbType.NVarChar);
            dpm.Add("Rectification", this.Item.Rectification, SqlDbType.NVarChar);
            dpm.Add("Processing", this.Item.Processing, SqlDbType.NVarChar);
            dpm.Add("RectificationState", this.Item.RectificationState, SqlDbType.NVarChar);
            return dpm;
        }
        /// <summary>
        /// 获取过滤字段。
        /// </summary>
        /// <returns>过滤字段。</returns>
        private string GetFilterFields()
        {
            StringBuilder SQL = new StringBuilder("");
            // An InspID of 0 adds no condition.
            if (this.mItem.InspID !=0)
            {
                // InspID 42 gives " And InspID='42'".
                SQL.Append(" And InspID='" + this.mItem.InspID.ToString() + "'");
            }
            if (this.mItem.SQLEx != null)
            {
                // SQLEx is appended as-is. A null SQLEx with InspID 0 gives an empty string.
                SQL.Append(this.mItem.SQLEx.ToString());
            }
            return SQL.ToString();
        }
    }
}

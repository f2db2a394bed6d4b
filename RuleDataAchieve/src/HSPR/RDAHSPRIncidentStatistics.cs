/*
 * Builds the stored-procedure call for the incident-handling statistics table from the record in
 * Item. The switch selects the procedure and names its parameters. Insert names only CommID and
 * TypeCode. Update names the counts and percentages. Delete is keyed by CommID. Filter and
 * FloorFilter both send an SQLEx condition from GetFilterFields, differing only in the procedure
 * they call. After the switch every field is added, each count and percentage as Decimal.
 */
using System;
using System.Linq;
using System.Text;
using KernelDev.DataAccess;
using System.Data;

namespace RuleDataAchieve.HSPR
{
    /// <summary>
    /// 事项处理统计表数据库访问类
    /// </summary>
    public class RDAHSPRIncidentStatistics
    {
        /// <summary>
        /// Shared record. SQLParamters reads it through Item and GetFilterFields reads it directly.
        /// </summary>
        private DBComTables.TELTEVIA.TbHSPRIncidentStatistics mItem;
        public RDAHSPRIncidentStatistics()
        {
            // An empty record is created so field reads work before a caller sets Item. Assigning
            // null makes them throw.
            this.Item = new DBComTables.TELTEVIA.TbHSPRIncidentStatistics();
        }

        public DBComTables.TELTEVIA.TbHSPRIncidentStatistics Item
        {
            get { return mItem; }
            set { mItem = value; }
        }
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder Sql = new StringBuilder("");
            DbParamters param = new DbParamters();
            string select;

            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    param.CommandText = "Proc_HSPR_IncidentStatistics_Insert";
                    param.CommandType = CommandType.StoredProcedure;
                    // Insert names only the two key columns. The counts and percentages are listed
                    // only for Update.
                    param.ProcParamters = "@CommID,@TypeCode";
                    break;
                case DbParamtersEnum.Update:
                    param.CommandText = "Proc_HSPR_IncidentStatistics_Update";
                    param.CommandType = CommandType.StoredProcedure;
                    param.ProcParamters = "@CommID,@TypeCode,@CoordinationHappenNum,@CoordinationFinishNum,@CoordinationPercentage,@DispatchingHappenNum,@DispatchingFinishNum,@DispatchingPercentage,@RegularNum,@OverdueNum,@RegularPercentage,@OverduePercentage";
                    break;
                case DbParamtersEnum.Delete:
                    param.CommandText = "Proc_HSPR_IncidentStatistics_Delete";
                    param.CommandType = CommandType.StoredProcedure;
                    // Delete is keyed by CommID, not by IID.
                    param.ProcParamters = "@CommID";
                    break;
                case DbParamtersEnum.Filter:
                    param.CommandText = "Proc_HSPR_IncidentStatistics_Filter";
                    param.CommandType = CommandType.StoredProcedure;
                    param.ProcParamters = "@SQLEx";
                    select = this.GetFilterFields();
                    param.Add("SQLEx", select, 1000);
                    break;
                // FloorFilter builds the same SQLEx as Filter but calls the FilterEx procedure.
                case DbParamtersEnum.FloorFilter:
                    param.CommandText = "Proc_HSPR_IncidentStatistics_FilterEx";
                    param.CommandType = CommandType.StoredProcedure;
                    param.ProcParamters = "@SQLEx";
                    select = this.GetFilterFields();
                    param.Add("SQLEx", select, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    // UpdateState, and values not handled here, set no CommandText but still
                    // return the fields below.
                    break;
                default:
                    break;
            }
         
            // IID appears in no ProcParamters list. It affects queries only through the condition
            // GetFilterFields builds from it.
            param.Add("IID", this.Item.IID, SqlDbType.BigInt);
            param.Add("CommID", this.Item.CommID, SqlDbType.Int);
            // TypeCode is typed NVarChar with no length argument, unlike the string fields in the
            // other files.
            param.Add("TypeCode", this.Item.TypeCode, SqlDbType.NVarChar);
            param.Add("CoordinationHappenNum", this.Item.CoordinationHappenNum, SqlDbType.Decimal);
            param.Add("CoordinationFinishNum", this.Item.CoordinationFinishNum, SqlDbType.Decimal);
            param.Add("CoordinationPercentage", this.Item.CoordinationPercentage, SqlDbType.Decimal);
            param.Add("DispatchingHappenNum", this.Item.DispatchingHappenNum, SqlDbType.Decimal);
            param.Add("DispatchingFinishNum", this.Item.DispatchingFinishNum, SqlDbType.Decimal);
            param.Add("DispatchingPercentage", this.Item.DispatchingPercentage, SqlDbType.Decimal);
            param.Add("RegularNum", this.Item.RegularNum, SqlDbType.Decimal);
            param.Add("OverdueNum", this.Item.OverdueNum, SqlDbType.Decimal);
            param.Add("RegularPercentage", this.Item.RegularPercentage, SqlDbType.Decimal);
            param.Add("OverduePercentage", this.Item.OverduePercentage, SqlDbType.Decimal);
            return param;
        }
        /// <summary>
        /// 组合查询条件
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder strFields = new StringBuilder("");
    
      
			// Zero skips the ID condition. Example: IID 3 with SQLEx null gives " And IID='3'".
			if(mItem.IID!=0)
			{
				strFields.Append(@" And IID='"+ mItem.IID.ToString() + @"'"); 
			}

            if (mItem.SQLEx != null)
            {
                strFields.Append(mItem.SQLEx.ToString());
            }
            return strFields.ToString();
        }
    }
}

/*
 * Builds the stored-procedure call for the incident type table from the record in Item.
 * SQLParamters picks the procedure and its parameter-name list by operation. Insert names 26
 * fields. Update names 15 and is keyed by TypeID. Filter and GetMaxNum both take a condition built
 * by GetFilterFields, and GetMaxNum also sends Item.CommID. After the switch, all 27 record fields
 * are added for every operation.
 */
using System;
using System.Linq;
using System.Text;
using KernelDev.DataAccess;
using System.Data;

namespace RuleDataAchieve.HSPR
{
    /// <summary>
    /// 事件类型表数据库访问类
    /// </summary>
    public class RDAHSPRIncidentType
    {
        /// <summary>
        /// Shared record. SQLParamters reads it through Item and GetFilterFields reads it directly.
        /// </summary>
        private DBComTables.TELTEVIA.TbHSPRIncidentType mItem;
        public RDAHSPRIncidentType()
        {
            // Starts as an empty record so the methods can read fields before a caller sets Item.
            // Null assigned later makes those reads throw.
            this.Item = new DBComTables.TELTEVIA.TbHSPRIncidentType();
        }

        public DBComTables.TELTEVIA.TbHSPRIncidentType Item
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
                    param.CommandText = "Proc_HSPR_IncidentType_Insert";
                    param.CommandType = CommandType.StoredProcedure;
                    // Insert names every field except TypeID.
                    param.ProcParamters = "@CorpTypeID,@CommID,@TypeCode,@TypeName,@DealLimit,@ReserveHint,@TypeMemo,@IsTreeRoot," +
                        "@IncidentPlace,@DealLimit2,@ClassID,@RatedWorkHour,@KPIRatio,@IsEnabled,@DispLimit,@ReplyLimit,@Duty," +
                        "@ComWarrantyTime,@IndustryWarrantyTime,@ComRepairTime,@IndustryRepairTime,@IsBigClass,@OrderLimit,@CloseLimit,@BelongProfessional,@ReturnPerformance";
                    break;
                case DbParamtersEnum.Update:
                    param.CommandText = "Proc_HSPR_IncidentType_Update";
                    param.CommandType = CommandType.StoredProcedure;
                    // Update names TypeID plus 14 editable fields. It leaves out CorpTypeID,
                    // CommID, TypeCode, IsEnabled, Duty, the four warranty and repair times,
                    // IsBigClass, BelongProfessional and ReturnPerformance.
                    param.ProcParamters = "@TypeID,@TypeName,@DealLimit,@ReserveHint,@TypeMemo,@IsTreeRoot,@IncidentPlace,@DealLimit2,@ClassID," +
                        "@RatedWorkHour,@KPIRatio,@DispLimit,@ReplyLimit,@OrderLimit,@CloseLimit";
                    break;
                case DbParamtersEnum.Delete:
                    param.CommandText = "Proc_HSPR_IncidentType_Delete";
                    param.CommandType = CommandType.StoredProcedure;
                    param.ProcParamters = "@TypeID";
                    break;
                case DbParamtersEnum.Filter:
                    param.CommandText = "Proc_HSPR_IncidentType_Filter";
                    param.CommandType = CommandType.StoredProcedure;
                    param.ProcParamters = "@SQLEx";
                    select = this.GetFilterFields();
                    param.Add("SQLEx", select, 1000);
                    break;
                // GetMaxNum lists @CommID and @SQLEx. The SQLEx fragment is built the same way as
                // for Filter.
                case DbParamtersEnum.GetMaxNum:
                    param.CommandText = "Proc_HSPR_IncidentType_GetMaxID";
                    param.CommandType = CommandType.StoredProcedure;
                    param.ProcParamters = "@CommID,@SQLEx";
                    select = this.GetFilterFields();
                    param.Add("SQLEx", select, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;
                default:
                    break;
            }
         
            // Added for every operation, including UpdateState and unknown values, for which
            // CommandText stays unset.
            param.Add("TypeID", this.Item.TypeID, SqlDbType.BigInt);
            param.Add("CorpTypeID", this.Item.CorpTypeID, SqlDbType.BigInt);
            param.Add("CommID", this.Item.CommID, SqlDbType.Int);
            param.Add("TypeCode", this.Item.TypeCode, 40);
            param.Add("TypeName", this.Item.TypeName, 30);
            param.Add("DealLimit", this.Item.DealLimit, SqlDbType.Int);
            param.Add("ReserveHint", this.Item.ReserveHint, SqlDbType.Int);
            param.Add("TypeMemo", this.Item.TypeMemo, 200);
            param.Add("IsTreeRoot", this.Item.IsTreeRoot, SqlDbType.SmallInt);
            param.Add("IncidentPlace", this.Item.IncidentPlace, 20);
            param.Add("DealLimit2", this.Item.DealLimit2, SqlDbType.Int);
            param.Add("ClassID", this.Item.ClassID, SqlDbType.Int);
            // RatedWorkHour, KPIRatio, DispLimit and ReplyLimit are sent as Decimal. The other
            // limits and times are sent as Int.
            param.Add("RatedWorkHour", this.Item.RatedWorkHour, SqlDbType.Decimal);
            param.Add("KPIRatio", this.Item.KPIRatio, SqlDbType.Decimal);
            param.Add("IsEnabled", this.Item.IsEnabled, SqlDbType.Int);
            param.Add("DispLimit", this.Item.DispLimit, SqlDbType.Decimal);
            param.Add("ReplyLimit", this.Item.ReplyLimit, SqlDbType.Decimal);
            param.Add("Duty", this.Item.Duty,50);
            param.Add("ComWarrantyTime", this.Item.ComWarrantyTime,SqlDbType.Int);
            param.Add("IndustryWarrantyTime", this.Item.IndustryWarrantyTime, SqlDbType.Int);
            param.Add("ComRepairTime", this.Item.ComRepairTime, SqlDbType.Int);
            param.Add("IndustryRepairTime", this.Item.IndustryRepairTime, SqlDbType.Int);
            param.Add("IsBigClass", this.Item.IsBigClass, SqlDbType.Int);
            param.Add("OrderLimit", this.Item.OrderLimit, SqlDbType.Int);
            param.Add("CloseLimit", this.Item.CloseLimit, SqlDbType.Int);
            // BelongProfessional and ReturnPerformance use the two-argument Add, with no type or
            // length given.
            param.Add("BelongProfessional", this.Item.BelongProfessional);
            param.Add("ReturnPerformance", this.Item.ReturnPerformance);
            return param;
        }
        /// <summary>
        /// 组合查询条件
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder strFields = new StringBuilder("");
    
      
			// Zero skips the ID condition. Example: TypeID 15 with SQLEx " And CommID=1" gives "
			// And TypeID='15' And CommID=1".
			if(mItem.TypeID!=0)
			{
				strFields.Append(@" And TypeID='"+ mItem.TypeID.ToString() + @"'"); 
			}

            if (mItem.SQLEx != null)
            {
                strFields.Append(mItem.SQLEx.ToString());
            }
            return strFields.ToString();
        }
    }
}

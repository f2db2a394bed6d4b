/*
 * Wraps one reason record (TbIncidentReason) and builds a call description for the
 * Proc_Incident_Reason_* stored procedures. The caller fills Item, then SQLParamters picks the
 * procedure and its parameter-name list by DbParamtersEnum and adds all fifteen record fields for
 * every type. For Filter, GetFilterFields builds the SQLEx text. That text is an " And
 * ReasonCode='...'" clause when ReasonCode is set, followed by Item.SQLEx.
 */
using System;
using System.Linq;
using System.Text;

namespace RuleDataAchieve.Incident
{
    /// <summary>
    /// 原因表 
    /// </summary>
    public class RDAIncidentReason
    {
        /// <summary>
        /// Read directly by GetFilterFields, so it must hold a record before SQLParamters is
        /// called.
        /// </summary>
        private DBComTables.Incident.TbIncidentReason mItem;

        /// <summary>
        /// 对象初始化
        /// </summary>
        public RDAIncidentReason()
        {
            Item = new DBComTables.Incident.TbIncidentReason();
        }

        /// <summary>
        /// 原因表 
        /// </summary>
        public DBComTables.Incident.TbIncidentReason Item
        {
            get
            {
                return mItem;
            }
            set
            {
                mItem = value;
            }
        }

        /// <summary>
        /// 获取对应Sql命令 
        /// </summary>
        /// <param name="Type">取Sql命令类型</param>
        public KernelDev.DataAccess.DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder SQLString = new StringBuilder("");
            KernelDev.DataAccess.DbParamters DbParams = new KernelDev.DataAccess.DbParamters();
            string FilterFields = "";

            // Only the procedure and name list depend on Type. All field parameters are added
            // after the switch.
            switch (Type)
            {
                case DbParamtersEnum.Insert:

                    DbParams.CommandText = "Proc_Incident_Reason_Insert";
                    DbParams.CommandType = System.Data.CommandType.StoredProcedure;
                    // Insert and Update list the same fifteen names in the same order as the Add
                    // calls below.
                    DbParams.ProcParamters = "@ReasonCode,@ReasonSortCode,@Sort,@InfoContent,@Scope,@IsComplaint,@IsFastDeal,@IsOralAssign,@DealHours,@CompanyWarrantyPeriod,@IndustryWarrantyPeriod,@CompanyRepairPeriod,@IndustryRepairPeriod,@Memo,@IsDelete";

                    break;

                case DbParamtersEnum.Update:

                    DbParams.CommandText = "Proc_Incident_Reason_Update";
                    DbParams.CommandType = System.Data.CommandType.StoredProcedure;
                    DbParams.ProcParamters = "@ReasonCode,@ReasonSortCode,@Sort,@InfoContent,@Scope,@IsComplaint,@IsFastDeal,@IsOralAssign,@DealHours,@CompanyWarrantyPeriod,@IndustryWarrantyPeriod,@CompanyRepairPeriod,@IndustryRepairPeriod,@Memo,@IsDelete";

                    break;

                case DbParamtersEnum.Delete:

                    DbParams.CommandText = "Proc_Incident_Reason_Delete";
                    DbParams.CommandType = System.Data.CommandType.StoredProcedure;
                    // Delete names only ReasonCode, but every field is still added as a parameter.
                    DbParams.ProcParamters = "@ReasonCode";

                    break;

                case DbParamtersEnum.Filter:

                    DbParams.CommandText = "Proc_Incident_Reason_Filter";
                    DbParams.CommandType = System.Data.CommandType.StoredProcedure;
                    DbParams.ProcParamters = "@SQLEx";

                    // ReasonCode set on Item narrows the filter even without SQLEx.
                    FilterFields = GetFilterFields();
                    DbParams.Add("SQLEx", FilterFields, 1000);

                    break;

                case DbParamtersEnum.UpdateState:

                    // UpdateState sets no command, so the result holds only the field parameters.
                    break;
            }

            // Text fields are added with a number: 36 for ReasonCode, 3999 for long text, 20 for
            // Scope and 10 for the three Is flags. Sort, DealHours, the four period fields and
            // IsDelete go as SqlDbType.Int.
            DbParams.Add("ReasonCode", Item.ReasonCode, 36);
            DbParams.Add("ReasonSortCode", Item.ReasonSortCode, 3999);
            DbParams.Add("Sort", Item.Sort, System.Data.SqlDbType.Int);
            DbParams.Add("InfoContent", Item.InfoContent, 3999);
            DbParams.Add("Scope", Item.Scope, 20);
            DbParams.Add("IsComplaint", Item.IsComplaint, 10);
            DbParams.Add("IsFastDeal", Item.IsFastDeal, 10);
            DbParams.Add("IsOralAssign", Item.IsOralAssign, 10);
            DbParams.Add("DealHours", Item.DealHours, System.Data.SqlDbType.Int);
            DbParams.Add("CompanyWarrantyPeriod", Item.CompanyWarrantyPeriod, System.Data.SqlDbType.Int);
            DbParams.Add("IndustryWarrantyPeriod", Item.IndustryWarrantyPeriod, System.Data.SqlDbType.Int);
            DbParams.Add("CompanyRepairPeriod", Item.CompanyRepairPeriod, System.Data.SqlDbType.Int);
            DbParams.Add("IndustryRepairPeriod", Item.IndustryRepairPeriod, System.Data.SqlDbType.Int);
            DbParams.Add("Memo", Item.Memo, 3999);
            DbParams.Add("IsDelete", Item.IsDelete, System.Data.SqlDbType.Int);


            return DbParams;
        }

        /// <summary>
        /// 获取过滤条件 
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder SQLString = new StringBuilder("");

            // Single quotes are doubled before the value is placed between quotes. For example,
            // ReasonCode A'B gives " And ReasonCode='A''B'".
            if (mItem.ReasonCode != null)
            {
                SQLString.Append(" And ReasonCode='" + mItem.ReasonCode.ToString().Replace("'", "''") + "'");
            }

            // SQLEx is appended after the ReasonCode clause with nothing between them, so it must
            // carry its own leading " And ". If both are null the result is empty.
            if (mItem.SQLEx != null)
            {
                SQLString.Append(mItem.SQLEx.ToString());
            }

            return SQLString.ToString();
        }
    }
}

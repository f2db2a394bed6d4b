/*
 * Builds a KernelDev DbParamters object that sends the lease renewal record held in Item to the
 * Proc_HSPR_LeaseContractRenewal Insert, Update, Delete or Filter procedure. A caller fills Item
 * and calls SQLParamters with a DbParamtersEnum value. The switch picks the procedure and its
 * listed names, and then all thirteen columns are added whatever the value. Filter also calls
 * GetFilterFields, which reads RenewalID and SQLEx from the same Item to build the SQLEx text.
 */
using System;
using System.Linq;
using System.Text;
using DBComTables.TELTEVIA;
using KernelDev;
using KernelDev.DataAccess;
using System.Data;
namespace RuleDataAchieve.HSPR
{
    public class RDAHSPRLeaseContractRenewal
    {
        /// <summary>
        /// Shared state: SQLParamters reads it through Item and GetFilterFields reads it directly.
        /// </summary>
        private TbHSPRLeaseContractRenewal mItem;

        public RDAHSPRLeaseContractRenewal()
        {
            // An empty entity keeps Item usable straight after construction. Assigning null would
            // make both methods throw.
            Item = new TbHSPRLeaseContractRenewal();
        }

        public TbHSPRLeaseContractRenewal Item
        {
            get { return mItem; }
            set { mItem = value; }
        }

        public KernelDev.DataAccess.DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder sSQLEx = new StringBuilder("");
            DbParamters dbParamters = new DbParamters();
            string fSQLEx = "";

            switch (Type)
            {
                case DbParamtersEnum.Insert:
                    dbParamters.CommandText = "Proc_HSPR_LeaseContractRenewal_Insert";
                    dbParamters.CommandType = CommandType.StoredProcedure;
                    // Insert and Update list the same thirteen names, matching the thirteen
                    // columns added after the switch.
                    dbParamters.ProcParamters = "@RenewalID,@CommID,@CustID,@ContID,@RenewalDate,@ReletDate,@IsFee,@RenewalDetail,@AuditPer,@ManagePer,@Memo,@IsDelete,@IsAudit";
                    break;
                case DbParamtersEnum.Update:
                    dbParamters.CommandText = "Proc_HSPR_LeaseContractRenewal_Update";
                    dbParamters.CommandType = CommandType.StoredProcedure;
                    dbParamters.ProcParamters = "@RenewalID,@CommID,@CustID,@ContID,@RenewalDate,@ReletDate,@IsFee,@RenewalDetail,@AuditPer,@ManagePer,@Memo,@IsDelete,@IsAudit";
                    break;
                case DbParamtersEnum.Delete:
                    dbParamters.CommandText = "Proc_HSPR_LeaseContractRenewal_Delete";
                    dbParamters.CommandType = CommandType.StoredProcedure;
                    // Delete is keyed by RenewalID alone.
                    dbParamters.ProcParamters = "@RenewalID";
                    break;
                case DbParamtersEnum.Filter:
                    dbParamters.CommandText = "Proc_HSPR_LeaseContractRenewal_Filter";
                    dbParamters.CommandType = CommandType.StoredProcedure;
                    dbParamters.ProcParamters = "@SQLEx";
                    // Reads the current Item, so filter values must be in place before this call.
                    fSQLEx = GetFilterFields();
                    // SQLEx enters the collection before any column parameter.
                    dbParamters.Add("SQLEx", fSQLEx, 1000);
                    break;
                case DbParamtersEnum.UpdateState:

                    break;
                default:
                    break;
            }


            // Added for every Type after the switch, so the collection always holds every column,
            // even where ProcParamters lists only one name.
            dbParamters.Add("RenewalID", Item.RenewalID, SqlDbType.BigInt); //  续租标识 
            dbParamters.Add("CommID", Item.CommID, SqlDbType.Int); //  公司标识 
            dbParamters.Add("CustID", Item.CustID, SqlDbType.BigInt); //  客户标识 
            dbParamters.Add("ContID", Item.ContID, SqlDbType.BigInt); //  合同标识 
            // RenewalDate and ReletDate are two separate DateTime columns and are passed
            // separately.
            dbParamters.Add("RenewalDate", Item.RenewalDate, SqlDbType.DateTime); //  续租日期 
            dbParamters.Add("ReletDate", Item.ReletDate, SqlDbType.DateTime); //  续租日期 
            dbParamters.Add("IsFee", Item.IsFee, SqlDbType.SmallInt); //  是否产生费用 
            dbParamters.Add("RenewalDetail", Item.RenewalDetail, 500); //  续租清单数据JSON序列化 
            dbParamters.Add("AuditPer", Item.AuditPer, 50); //  审核人 
            dbParamters.Add("ManagePer", Item.ManagePer, 50); //  管理人 
            dbParamters.Add("Memo", Item.Memo, 500); //  备注 
            dbParamters.Add("IsDelete", Item.IsDelete, SqlDbType.SmallInt); //  删除标识 
            dbParamters.Add("IsAudit", Item.IsAudit, SqlDbType.SmallInt); //  审核标识 
            return dbParamters;
        }

        /// <summary>
        /// Returns a RenewalID clause and then SQLEx. If RenewalID is 0 and SQLEx is null, the
        /// result is an empty string.
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder strWhere = new StringBuilder("");
            // A RenewalID of 0 means no ID condition is added.
            if (mItem.RenewalID != 0)
            {
                // RenewalID 9 gives " And RenewalID='9'", with the number in quotes.
                strWhere.Append(" And RenewalID='" + mItem.RenewalID.ToString() + "'");
            }
            if (mItem.SQLEx != null)
            {
                // Appended verbatim directly after the ID clause, with no separator added.
                strWhere.Append(mItem.SQLEx.ToString());
            }
            return strWhere.ToString();
        }
     
    }
}

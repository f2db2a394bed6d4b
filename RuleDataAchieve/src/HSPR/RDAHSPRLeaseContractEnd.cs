/*
 * Builds a KernelDev DbParamters object that carries the lease contract termination record in Item
 * to the Proc_HSPR_LeaseContractEnd Insert, Update, Delete or Filter procedure. The caller sets
 * Item first, then asks SQLParamters for a DbParamtersEnum value. The switch fixes the procedure
 * name and the names it lists, and the thirteen columns are then added in every case. For Filter,
 * GetFilterFields turns EndID and SQLEx from the same Item into the SQLEx text.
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
    public class RDAHSPRLeaseContractEnd
    {
        /// <summary>
        /// Read by GetFilterFields directly and by SQLParamters through Item.
        /// </summary>
        private TbHSPRLeaseContractEnd mItem;

        public RDAHSPRLeaseContractEnd()
        {
            // Keeps Item non-null from construction. Setting it to null afterwards makes both
            // methods throw.
            Item = new TbHSPRLeaseContractEnd();
        }

        public TbHSPRLeaseContractEnd Item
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
                    dbParamters.CommandText = "Proc_HSPR_LeaseContractEnd_Insert";
                    dbParamters.CommandType = CommandType.StoredProcedure;
                    // Insert and Update here list the same thirteen names, @IsDelete included, one
                    // for each column added after the switch.
                    dbParamters.ProcParamters = "@EndID,@CommID,@CustID,@ContID,@EndData,@IsFee,@EndContent,@EndDetail,@AuditPer,@ManagePer,@Memo,@IsDelete,@IsAudit";
                    break;
                case DbParamtersEnum.Update:
                    dbParamters.CommandText = "Proc_HSPR_LeaseContractEnd_Update";
                    dbParamters.CommandType = CommandType.StoredProcedure;
                    dbParamters.ProcParamters = "@EndID,@CommID,@CustID,@ContID,@EndData,@IsFee,@EndContent,@EndDetail,@AuditPer,@ManagePer,@Memo,@IsDelete,@IsAudit";
                    break;
                case DbParamtersEnum.Delete:
                    dbParamters.CommandText = "Proc_HSPR_LeaseContractEnd_Delete";
                    dbParamters.CommandType = CommandType.StoredProcedure;
                    // Delete is keyed by EndID alone.
                    dbParamters.ProcParamters = "@EndID";
                    break;
                case DbParamtersEnum.Filter:
                    dbParamters.CommandText = "Proc_HSPR_LeaseContractEnd_Filter";
                    dbParamters.CommandType = CommandType.StoredProcedure;
                    dbParamters.ProcParamters = "@SQLEx";
                    // Built from the current Item, so filter values must already be set on Item.
                    fSQLEx = GetFilterFields();
                    // Added before the columns, so SQLEx is first in the Filter collection.
                    dbParamters.Add("SQLEx", fSQLEx, 1000);
                    break;
                case DbParamtersEnum.UpdateState:

                    break;
                default:
                    break;
            }
            // This block runs for every Type, including values whose case sets no command. The
            // returned object always carries all thirteen columns whatever ProcParamters names.
            dbParamters.Add("EndID", Item.EndID, SqlDbType.BigInt); //  终止标识 
            dbParamters.Add("CommID", Item.CommID, SqlDbType.BigInt); //  公司标识 
            dbParamters.Add("CustID", Item.CustID, SqlDbType.BigInt); //  客户标识 
            dbParamters.Add("ContID", Item.ContID, SqlDbType.BigInt); //  合同标识 
            dbParamters.Add("EndData", Item.EndData, SqlDbType.DateTime); //  终止日期 
            dbParamters.Add("IsFee", Item.IsFee, SqlDbType.SmallInt); //  是否产生费用 
            dbParamters.Add("EndContent", Item.EndContent, 500); //  终止内容 
            dbParamters.Add("EndDetail", Item.EndDetail, 500); //  终止清单JSON序列化 
            dbParamters.Add("AuditPer", Item.AuditPer, 50); //  审核人 
            dbParamters.Add("ManagePer", Item.ManagePer, 50); //  经办人 
            dbParamters.Add("Memo", Item.Memo, 500); //  备注 
            dbParamters.Add("IsDelete", Item.IsDelete, SqlDbType.SmallInt); //  删除标识 
            dbParamters.Add("IsAudit", Item.IsAudit, SqlDbType.SmallInt); //  审核标识 
            return dbParamters;
        }

        /// <summary>
        /// Returns an EndID clause followed by SQLEx. If EndID is 0 and SQLEx is null, the result
        /// is an empty string.
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder strWhere = new StringBuilder("");
            // 0 is treated as "no EndID", so no clause is written for it.
            if (mItem.EndID != 0)
            {
                // EndID 15 gives " And EndID='15'". The numeric value is placed inside quotes.
                strWhere.Append(" And EndID='" + mItem.EndID.ToString() + "'");
            }
            if (mItem.SQLEx != null)
            {
                // Appended verbatim with no separator after the EndID clause.
                strWhere.Append(mItem.SQLEx.ToString());
            }
            return strWhere.ToString();
        }
     
    }
}

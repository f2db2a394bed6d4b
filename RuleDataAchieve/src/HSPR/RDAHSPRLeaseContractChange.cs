/*
 * Builds a KernelDev DbParamters object that sends the lease contract change record held in Item
 * to the Proc_HSPR_LeaseContractChange Insert, Update, Delete or Filter procedure. A caller fills
 * Item and calls SQLParamters with a DbParamtersEnum value. The switch sets the procedure name and
 * parameter list, and then all thirteen columns of Item are added for every value. Filter also
 * calls GetFilterFields, which reads the same Item and turns ChangeID and SQLEx into the text
 * passed as SQLEx.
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
    public class RDAHSPRLeaseContractChange
    {
        /// <summary>
        /// Shared by both methods. SQLParamters reaches it through Item and GetFilterFields reads
        /// it directly.
        /// </summary>
        private TbHSPRLeaseContractChange mItem;

        public RDAHSPRLeaseContractChange()
        {
            // A fresh entity means Item is never null until a caller assigns null, which would
            // make both methods throw.
            Item = new TbHSPRLeaseContractChange();
        }

        public TbHSPRLeaseContractChange Item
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
                    dbParamters.CommandText = "Proc_HSPR_LeaseContractChange_Insert";
                    dbParamters.CommandType = CommandType.StoredProcedure;
                    // Insert lists twelve names. Update below lists thirteen, adding @IsDelete,
                    // although the column block after the switch adds all thirteen in both cases.
                    dbParamters.ProcParamters = "@ChangeID,@CommID,@ContID,@CustID,@ChangeDate,@ChangeContent,@IsFee,@ChangeDetail,@AuditPer,@ManagePer,@Memo,@IsAudit";
                    break;
                case DbParamtersEnum.Update:
                    dbParamters.CommandText = "Proc_HSPR_LeaseContractChange_Update";
                    dbParamters.CommandType = CommandType.StoredProcedure;
                    dbParamters.ProcParamters = "@ChangeID,@CommID,@ContID,@CustID,@ChangeDate,@ChangeContent,@IsFee,@ChangeDetail,@AuditPer,@ManagePer,@Memo,@IsDelete,@IsAudit";
                    break;
                case DbParamtersEnum.Delete:
                    dbParamters.CommandText = "Proc_HSPR_LeaseContractChange_Delete";
                    dbParamters.CommandType = CommandType.StoredProcedure;
                    // Delete is keyed by ChangeID alone.
                    dbParamters.ProcParamters = "@ChangeID";
                    break;
                case DbParamtersEnum.Filter:
                    dbParamters.CommandText = "Proc_HSPR_LeaseContractChange_Filter";
                    dbParamters.CommandType = CommandType.StoredProcedure;
                    dbParamters.ProcParamters = "@SQLEx";
                    // The filter text is built from the current Item, so Item must be set before
                    // calling SQLParamters with Filter.
                    fSQLEx = GetFilterFields();
                    // SQLEx is added before the columns, making it the first parameter in the
                    // Filter case.
                    dbParamters.Add("SQLEx", fSQLEx, 1000);
                    break;
                case DbParamtersEnum.UpdateState:

                    break;
                default:
                    break;
            }


            // These run after the switch for every Type, so the collection always carries every
            // column of Item, even when ProcParamters lists fewer.
            dbParamters.Add("ChangeID", Item.ChangeID, SqlDbType.BigInt); //  变更标识 
            dbParamters.Add("CommID", Item.CommID, SqlDbType.Int); //  公司标识 
            dbParamters.Add("ContID", Item.ContID, SqlDbType.BigInt); //  合同标识 
            dbParamters.Add("CustID", Item.CustID, SqlDbType.BigInt); //  客户标识 
            dbParamters.Add("ChangeDate", Item.ChangeDate, SqlDbType.DateTime); //  变更日期 
            dbParamters.Add("ChangeContent", Item.ChangeContent, 500); //  变更合同条款 
            dbParamters.Add("IsFee", Item.IsFee, SqlDbType.SmallInt); //  是否产生费用 
            dbParamters.Add("ChangeDetail", Item.ChangeDetail, 500); //  合同变更清单数据序列化JSON 
            dbParamters.Add("AuditPer", Item.AuditPer, 50); //  审核人 
            dbParamters.Add("ManagePer", Item.ManagePer, 50); //  管理人 
            dbParamters.Add("Memo", Item.Memo, 500); //  备注 
            dbParamters.Add("IsDelete", Item.IsDelete, 500); //  删除标识 
            dbParamters.Add("IsAudit", Item.IsAudit, SqlDbType.SmallInt); //  审核标识 

            return dbParamters;
        }

        /// <summary>
        /// Returns an ID clause, SQLEx, both, or an empty string when ChangeID is 0 and SQLEx is
        /// null.
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder strWhere = new StringBuilder("");
            // A ChangeID of 0 counts as "no ID", so it adds no condition.
            if (mItem.ChangeID != 0)
            {
                // ChangeID 42 gives " And ChangeID='42'". The number is written inside quotes.
                strWhere.Append(" And ChangeID='" + mItem.ChangeID.ToString() + "'");
            }
            if (mItem.SQLEx != null)
            {
                // Appended exactly as given, directly after the ID clause with no separator.
                strWhere.Append(mItem.SQLEx.ToString());
            }
            return strWhere.ToString();
        }
     
    }
}

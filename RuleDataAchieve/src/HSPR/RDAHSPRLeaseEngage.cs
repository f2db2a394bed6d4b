/*
 * Builds a KernelDev DbParamters object that sends the lease engagement record held in Item to the
 * Proc_HSPR_LeaseEngage Insert, Update, Delete or Filter procedure. The record holds fee and
 * account due dates, a fee period, an amount and a note for one contract and customer. A caller
 * fills Item and calls SQLParamters with a DbParamtersEnum value. The switch picks the procedure
 * and its listed names, and all eleven columns are added afterwards in every case. Filter also
 * calls GetFilterFields to turn EngageID and SQLEx into the SQLEx text.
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
    public class RDAHSPRLeaseEngage
    {
        /// <summary>
        /// Backing field read directly by GetFilterFields and through Item by SQLParamters.
        /// </summary>
        private TbHSPRLeaseEngage mItem;

        public RDAHSPRLeaseEngage()
        {
            // Item is non-null after construction. Assigning null makes both methods throw.
            Item = new TbHSPRLeaseEngage();
        }

        public TbHSPRLeaseEngage Item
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
                    dbParamters.CommandText = "Proc_HSPR_LeaseEngage_Insert";
                    dbParamters.CommandType = CommandType.StoredProcedure;
                    // Insert lists ten names and leaves out @EngageID, while Update and Delete
                    // both name it. The EngageID parameter is still added below for every Type.
                    dbParamters.ProcParamters = "@CommID,@UserCode,@ContID,@CustID,@FeesDueDate,@AccountsDueDate,@FeesStateDate,@FeesEndDate,@EngageAmount,@EngageMemo";
                    break;
                case DbParamtersEnum.Update:
                    dbParamters.CommandText = "Proc_HSPR_LeaseEngage_Update";
                    dbParamters.CommandType = CommandType.StoredProcedure;
                    dbParamters.ProcParamters = "@EngageID,@CommID,@UserCode,@ContID,@CustID,@FeesDueDate,@AccountsDueDate,@FeesStateDate,@FeesEndDate,@EngageAmount,@EngageMemo";
                    break;
                case DbParamtersEnum.Delete:
                    dbParamters.CommandText = "Proc_HSPR_LeaseEngage_Delete";
                    dbParamters.CommandType = CommandType.StoredProcedure;
                    // Delete is keyed by EngageID alone.
                    dbParamters.ProcParamters = "@EngageID";
                    break;
                case DbParamtersEnum.Filter:
                    dbParamters.CommandText = "Proc_HSPR_LeaseEngage_Filter";
                    dbParamters.CommandType = CommandType.StoredProcedure;
                    dbParamters.ProcParamters = "@SQLEx";
                    // Uses the current Item, so EngageID or SQLEx must be set first.
                    fSQLEx = GetFilterFields();
                    // SQLEx is placed ahead of the column parameters.
                    dbParamters.Add("SQLEx", fSQLEx, 1000);
                    break;
                case DbParamtersEnum.UpdateState:

                    break;
                default:
                    break;
            }


            // Runs for every Type, so all eleven columns are always present whatever ProcParamters
            // lists.
            dbParamters.Add("EngageID", Item.EngageID, SqlDbType.BigInt); //  约定ID 
            dbParamters.Add("CommID", Item.CommID, SqlDbType.Int); //  公司编号 
            dbParamters.Add("UserCode", Item.UserCode, 20); //  用户编号 
            dbParamters.Add("ContID", Item.ContID, SqlDbType.BigInt); //  合同表编号 
            dbParamters.Add("CustID", Item.CustID, SqlDbType.BigInt); //  客户ID 
            // The four fee and account dates are separate DateTime columns.
            dbParamters.Add("FeesDueDate", Item.FeesDueDate, SqlDbType.DateTime); //  费用截至日期 
            dbParamters.Add("AccountsDueDate", Item.AccountsDueDate, SqlDbType.DateTime); //  到帐截至日期 
            dbParamters.Add("FeesStateDate", Item.FeesStateDate, SqlDbType.DateTime); //  费用起始日期 
            dbParamters.Add("FeesEndDate", Item.FeesEndDate, SqlDbType.DateTime); //  费用结束日期 
            dbParamters.Add("EngageAmount", Item.EngageAmount, SqlDbType.Decimal); //  口头约定金额 
            dbParamters.Add("EngageMemo", Item.EngageMemo, 100); //  备注信息 
            return dbParamters;
        }

        /// <summary>
        /// Returns an EngageID clause followed by SQLEx. If EngageID is 0 and SQLEx is null, the
        /// result is an empty string.
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder strWhere = new StringBuilder("");
            // An EngageID of 0 means no ID condition.
            if (mItem.EngageID != 0)
            {
                // EngageID 21 gives " And EngageID='21'", with the number in quotes.
                strWhere.Append(" And EngageID='" + mItem.EngageID.ToString() + "'");
            }
            if (mItem.SQLEx != null)
            {
                // Appended verbatim with no separator.
                strWhere.Append(mItem.SQLEx.ToString());
            }
            return strWhere.ToString();
        }
     
    }
}

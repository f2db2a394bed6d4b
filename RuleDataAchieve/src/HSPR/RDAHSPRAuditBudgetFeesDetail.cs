/*
 * Builds the stored-procedure call for one audit budget fee detail record held in Item.
 * SQLParamters picks the procedure name and a comma-separated parameter-name list from the
 * requested operation. It then adds a parameter for every field of Item whatever the operation, so
 * Item must be filled before the call. For Filter it also asks GetFilterFields for a condition
 * fragment built from IID and the record's SQLEx value, and adds it as SQLEx.
 */
using System;
using System.Text;
using System.Data.SqlClient;
using KernelDev.DataAccess;
using DBComTables.TELTEVIA;
using System.Data;

namespace RuleDataAchieve.HSPR
{
    public class RDAHSPRAuditBudgetFeesDetail
    {

        private TbHSPRAuditBudgetFeesDetail mItem;
        /// <summary>
        /// The constructor starts Item as an empty record, so SQLParamters and GetFilterFields have
        /// fields to read even before a caller assigns one.
        /// </summary>
        public RDAHSPRAuditBudgetFeesDetail()
        {
            Item = new TbHSPRAuditBudgetFeesDetail();
        }

        /// <summary>
        /// SQLParamters and GetFilterFields read the record's fields when they run, so whatever
        /// Item holds at that moment is what gets bound.
        /// </summary>
        public TbHSPRAuditBudgetFeesDetail Item
        {
            set
            {
                mItem = value;
            }

            get
            {
                return mItem;
            }
        }

        /// <summary>
        /// The same Item feeds every operation, so only the procedure name, the name list and the
        /// optional SQLEx parameter change with Type.
        /// </summary>
        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder SQLStr = new StringBuilder("");
            DbParamters Paramters = new DbParamters();
            string Sqlex = "";
            switch (Type)
            {
                // Insert leaves @IID out of its list while Update starts with it; both name the
                // ten data fields in the same order as the Add calls below.
                case DbParamtersEnum.Insert:
                    Paramters.CommandText = "Proc_HSPR_AuditBudgetFeesDetail_Insert";
                    Paramters.CommandType = System.Data.CommandType.StoredProcedure;
                  Paramters.ProcParamters = "@AuditID,@CommID,@RoomID,@CostID,@FeesDueDate,@FeesStateDate,@FeesEndDate,@DueAmount,@AccountsDueDate,@FeesMemo";
                    break;
                case DbParamtersEnum.Update:
                    Paramters.CommandText = "Proc_HSPR_AuditBudgetFeesDetail_Update";
                    Paramters.CommandType = System.Data.CommandType.StoredProcedure;
                  Paramters.ProcParamters =  "@IID,@AuditID,@CommID,@RoomID,@CostID,@FeesDueDate,@FeesStateDate,@FeesEndDate,@DueAmount,@AccountsDueDate,@FeesMemo";
                    break;
                // Delete's list holds only @IID, the row key.
                case DbParamtersEnum.Delete:
                    Paramters.CommandText = "Proc_HSPR_AuditBudgetFeesDetail_Delete";
                    Paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    Paramters.ProcParamters = "@IID";
                    break;
                case DbParamtersEnum.Filter:
                    Paramters.CommandText = "Proc_HSPR_AuditBudgetFeesDetail_Filter";
                    Paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    Paramters.ProcParamters = "@SQLEx";
                    // Filter is the only case in this class that adds SQLEx, sized 1000 and placed
                    // ahead of the field parameters; for IID 42 and SQLEx " And CommID=5" the
                    // value is " And IID='42' And CommID=5".
                    Sqlex = GetFilterFields();
                    Paramters.Add("SQLEx",Sqlex, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;

            }
             // Every field is added in every case, Delete and Filter included; the ProcParamters
             // string set above names the ones meant for the chosen procedure.
             Paramters.Add("IID", Item.IID, System.Data.SqlDbType.BigInt);
            Paramters.Add("AuditID", Item.AuditID, System.Data.SqlDbType.BigInt);
            Paramters.Add("CommID", Item.CommID, System.Data.SqlDbType.Int);
            Paramters.Add("RoomID", Item.RoomID, System.Data.SqlDbType.BigInt);
            Paramters.Add("CostID", Item.CostID, System.Data.SqlDbType.BigInt);
            Paramters.Add("FeesDueDate", Item.FeesDueDate, System.Data.SqlDbType.DateTime);
            Paramters.Add("FeesStateDate", Item.FeesStateDate, System.Data.SqlDbType.DateTime);
            Paramters.Add("FeesEndDate", Item.FeesEndDate, System.Data.SqlDbType.DateTime);
            Paramters.Add("DueAmount", Item.DueAmount, System.Data.SqlDbType.Decimal);
            Paramters.Add("AccountsDueDate", Item.AccountsDueDate, System.Data.SqlDbType.DateTime);
            // FeesMemo gets a numeric third argument of 50 instead of a SqlDbType.
            Paramters.Add("FeesMemo", Item.FeesMemo, 50);
            return Paramters;
        }

        /// <summary>
        /// Returns an empty string when IID is 0 and SQLEx is null; otherwise the IID condition
        /// comes first and SQLEx is appended as is, so SQLEx has to bring its own leading " And "
        /// to join.
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder Build = new StringBuilder("");
            // An IID of 0 counts as no key, so an unset record filters on SQLEx alone.
            if (mItem.IID != 0)
                Build.Append(" And IID='" + mItem.IID + "'") ;
            if (mItem.SQLEx != null)
                Build.Append(mItem.SQLEx.ToString());


            return Build.ToString();
        }
    }
}

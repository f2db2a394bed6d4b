/*
 * Builds the stored-procedure call for one audited revenue fee detail row held in Item, keyed by
 * IID. SQLParamters turns the requested operation into a procedure name and a comma-separated
 * parameter-name list, then adds all nineteen fields of Item as parameters whatever the operation.
 * For Filter it also adds a SQLEx fragment from GetFilterFields, which joins a table-qualified IID
 * condition with the record's own SQLEx value. Item must be filled before SQLParamters is called.
 */
using System;
using System.Text;
using System.Data.SqlClient;
using KernelDev.DataAccess;
using DBComTables.TELTEVIA;
using System.Data;

namespace RuleDataAchieve.HSPR
{
    public class RDAHSPRAuditingRevenueFeesDetail
    {

        private TbHSPRAuditingRevenueFeesDetail mItem;
        /// <summary>
        /// The constructor sets Item to an empty record so field reads in both methods have
        /// something to act on.
        /// </summary>
        public RDAHSPRAuditingRevenueFeesDetail()
        {
            Item = new TbHSPRAuditingRevenueFeesDetail();
        }

        /// <summary>
        /// Whatever record Item holds when SQLParamters runs is the one bound.
        /// </summary>
        public TbHSPRAuditingRevenueFeesDetail Item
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

        public DbParamters SQLParamters(DbParamtersEnum Type)
        {
            StringBuilder SQLStr = new StringBuilder("");
            DbParamters Paramters = new DbParamters();
            string Sqlex = "";
            switch (Type)
            {
                // Insert omits @IID while Update leads with it; the other eighteen names match the
                // Add order below, from @AuditID to @StanMemo.
                case DbParamtersEnum.Insert:
                    Paramters.CommandText = "Proc_HSPR_AuditingRevenueFeesDetail_Insert";
                    Paramters.CommandType = System.Data.CommandType.StoredProcedure;
                  Paramters.ProcParamters = "@AuditID,@CommID,@CostID,@RoomID,@FeesDueDate,@FeesStateDate,@FeesEndDate,@DueAmount,@StanFormula,@CalcAmount,@CalcStan,@OldDueAmount,@TakeWise,@CorpStanID,@StanID,@ChargeCycle,@AccountsDueDate,@StanMemo";
                    break;
                case DbParamtersEnum.Update:
                    Paramters.CommandText = "Proc_HSPR_AuditingRevenueFeesDetail_Update";
                    Paramters.CommandType = System.Data.CommandType.StoredProcedure;
                  Paramters.ProcParamters =  "@IID,@AuditID,@CommID,@CostID,@RoomID,@FeesDueDate,@FeesStateDate,@FeesEndDate,@DueAmount,@StanFormula,@CalcAmount,@CalcStan,@OldDueAmount,@TakeWise,@CorpStanID,@StanID,@ChargeCycle,@AccountsDueDate,@StanMemo";
                    break;
                // Delete's list holds only the @IID key.
                case DbParamtersEnum.Delete:
                    Paramters.CommandText = "Proc_HSPR_AuditingRevenueFeesDetail_Delete";
                    Paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    Paramters.ProcParamters = "@IID";
                    break;
                // Filter is the only case in this class with a SQLEx parameter, sized 1000; IID 15
                // plus SQLEx " And RoomID=3" gives " And
                // Tb_HSPR_AuditingRevenueFeesDetail.IID='15' And RoomID=3".
                case DbParamtersEnum.Filter:
                    Paramters.CommandText = "Proc_HSPR_AuditingRevenueFeesDetail_Filter";
                    Paramters.CommandType = System.Data.CommandType.StoredProcedure;
                    Paramters.ProcParamters = "@SQLEx";
                    Sqlex = GetFilterFields();
                    Paramters.Add("SQLEx",Sqlex, 1000);
                    break;
                case DbParamtersEnum.UpdateState:
                    break;

            }
             // All fields are added in every case; the name list chosen above marks which ones the
             // selected procedure takes.
             Paramters.Add("IID", Item.IID, System.Data.SqlDbType.BigInt);
            Paramters.Add("AuditID", Item.AuditID, System.Data.SqlDbType.BigInt);
            Paramters.Add("CommID", Item.CommID, System.Data.SqlDbType.Int);
            Paramters.Add("CostID", Item.CostID, System.Data.SqlDbType.BigInt);
            Paramters.Add("RoomID", Item.RoomID, System.Data.SqlDbType.BigInt);
            Paramters.Add("FeesDueDate", Item.FeesDueDate, System.Data.SqlDbType.DateTime);
            Paramters.Add("FeesStateDate", Item.FeesStateDate, System.Data.SqlDbType.DateTime);
            Paramters.Add("FeesEndDate", Item.FeesEndDate, System.Data.SqlDbType.DateTime);
            Paramters.Add("DueAmount", Item.DueAmount, System.Data.SqlDbType.Decimal);
            // StanFormula, CalcAmount and CalcStan get numeric third arguments (20, 50, 50) rather
            // than a SqlDbType, as StanMemo does with 200 further down.
            Paramters.Add("StanFormula", Item.StanFormula, 20);
            Paramters.Add("CalcAmount", Item.CalcAmount, 50);
            Paramters.Add("CalcStan", Item.CalcStan, 50);
            Paramters.Add("OldDueAmount", Item.OldDueAmount, System.Data.SqlDbType.Decimal);
            Paramters.Add("TakeWise", Item.TakeWise, System.Data.SqlDbType.SmallInt);
            Paramters.Add("CorpStanID", Item.CorpStanID, System.Data.SqlDbType.BigInt);
            Paramters.Add("StanID", Item.StanID, System.Data.SqlDbType.BigInt);
            Paramters.Add("ChargeCycle", Item.ChargeCycle, System.Data.SqlDbType.Int);
            Paramters.Add("AccountsDueDate", Item.AccountsDueDate, System.Data.SqlDbType.DateTime);
            Paramters.Add("StanMemo", Item.StanMemo, 200);
            return Paramters;
        }

        /// <summary>
        /// Yields an empty string when IID is 0 and SQLEx is null; SQLEx follows the IID condition
        /// unchanged and must bring its own leading " And ".
        /// </summary>
        private string GetFilterFields()
        {
            StringBuilder Build = new StringBuilder("");
            // The column is qualified with the table name, which keeps the condition unambiguous
            // if the procedure's query reaches other tables that also have an IID column; IID 0
            // counts as no key and adds nothing.
            if (mItem.IID != 0)
                Build.Append(" And Tb_HSPR_AuditingRevenueFeesDetail.IID='" + mItem.IID + "'") ;
            if (mItem.SQLEx != null)
                Build.Append(mItem.SQLEx.ToString());

            return Build.ToString();
        }
    }
}

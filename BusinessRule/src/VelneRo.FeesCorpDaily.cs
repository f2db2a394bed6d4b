/*
 * Runs the stored procedures behind a multi-project daily receipts report, with one thin wrapper
 * per procedure. Each method builds a fresh DbParamters, names a Proc_ stored procedure, registers
 * its parameters, hands it to DAccess and then calls Dispose on this instance. The five Insert
 * wrappers take the same six arguments, with all projects packed into the one CommIDs string. The
 * delete, the update and the three filter reads take only SearchUserCode. The code sets no order
 * among these calls, so the caller decides the sequence. The statistics writer alone works on a
 * single int CommID and a decimal amount.
 */
using System;
using System.Data;
using KernelDev.DataAccess;

namespace BusinessRule
{
    /// <summary>
    /// 多项目收款日报(FeesCorpDaily)：同 HSPR_FeesDailyRece_* 的单项目过程，按项目串 CommIDs
    /// </summary>
    public partial class VelneRo
    {
        /// <summary>
        /// Sends only SearchUserCode, which gets the number 20 where other parameters name a
        /// SqlDbType; the Excute result is not kept, so the caller gets nothing back.
        /// </summary>
        public void HSPR_FeesCorpDailyRece_DeleteMain(string SearchUserCode)
        {
            DbParamters DbParam = new DbParamters();
            DbParam.CommandText = "Proc_HSPR_FeesCorpDailyRece_DeleteMain";
            DbParam.CommandType = CommandType.StoredProcedure;
            // The names in ProcParamters are kept in step with the Add calls below, one name per
            // Add and in the same order, so a new parameter has to be added in both places.
            DbParam.ProcParamters = "@SearchUserCode";
            DbParam.Add("SearchUserCode", SearchUserCode, 20);
            DAccess.Excute(DbParam);
            // Dispose runs straight after Excute with no try/finally, so if Excute throws, this
            // call is skipped; every method in the file ends the same way.
            this.Dispose();
        }

        /// <summary>
        /// Passes the whole multi-project selection as the single CommIDs string, added with 4000;
        /// a longer list is not split or checked here.
        /// </summary>
        public void HSPR_FeesCorpDailyRece_PaidInsert(string CommIDs, string SearchUserCode, string ChargeMode, string StartDate, string EndDate, string FlagKeyAll)
        {
            DbParamters DbParam = new DbParamters();
            DbParam.CommandText = "Proc_HSPR_FeesCorpDailyRece_PaidInsert";
            DbParam.CommandType = CommandType.StoredProcedure;
            DbParam.ProcParamters = "@CommIDs,@SearchUserCode,@ChargeMode,@StartDate,@EndDate,@FlagKeyAll";
            DbParam.Add("CommIDs", CommIDs, 4000);
            DbParam.Add("SearchUserCode", SearchUserCode, 20);
            DbParam.Add("ChargeMode", ChargeMode, 1000);
            // StartDate and EndDate stay strings in C# but are tagged SqlDbType.DateTime, so this
            // method does no date parsing or range check and hands whatever text the caller
            // supplies to Add unchanged.
            DbParam.Add("StartDate", StartDate, SqlDbType.DateTime);
            DbParam.Add("EndDate", EndDate, SqlDbType.DateTime);
            // FlagKeyAll is a string added with 20 and passed on unchanged; this method gives it
            // no meaning of its own.
            DbParam.Add("FlagKeyAll", FlagKeyAll, 20);
            DAccess.Excute(DbParam);
            this.Dispose();
        }

        /// <summary>
        /// Identical to PaidInsert apart from the procedure name; the five Insert wrappers share
        /// one argument list, so changing it in one leaves the others out of line unless all five
        /// are edited.
        /// </summary>
        public void HSPR_FeesCorpDailyRece_AdvancePaidInsert(string CommIDs, string SearchUserCode, string ChargeMode, string StartDate, string EndDate, string FlagKeyAll)
        {
            DbParamters DbParam = new DbParamters();
            DbParam.CommandText = "Proc_HSPR_FeesCorpDailyRece_AdvancePaidInsert";
            DbParam.CommandType = CommandType.StoredProcedure;
            DbParam.ProcParamters = "@CommIDs,@SearchUserCode,@ChargeMode,@StartDate,@EndDate,@FlagKeyAll";
            DbParam.Add("CommIDs", CommIDs, 4000);
            DbParam.Add("SearchUserCode", SearchUserCode, 20);
            DbParam.Add("ChargeMode", ChargeMode, 1000);
            DbParam.Add("StartDate", StartDate, SqlDbType.DateTime);
            DbParam.Add("EndDate", EndDate, SqlDbType.DateTime);
            DbParam.Add("FlagKeyAll", FlagKeyAll, 20);
            DAccess.Excute(DbParam);
            this.Dispose();
        }

        /// <summary>
        /// Differs from PaidInsert only in CommandText.
        /// </summary>
        public void HSPR_FeesCorpDailyRece_PrecInsert(string CommIDs, string SearchUserCode, string ChargeMode, string StartDate, string EndDate, string FlagKeyAll)
        {
            DbParamters DbParam = new DbParamters();
            DbParam.CommandText = "Proc_HSPR_FeesCorpDailyRece_PrecInsert";
            DbParam.CommandType = CommandType.StoredProcedure;
            DbParam.ProcParamters = "@CommIDs,@SearchUserCode,@ChargeMode,@StartDate,@EndDate,@FlagKeyAll";
            DbParam.Add("CommIDs", CommIDs, 4000);
            DbParam.Add("SearchUserCode", SearchUserCode, 20);
            DbParam.Add("ChargeMode", ChargeMode, 1000);
            DbParam.Add("StartDate", StartDate, SqlDbType.DateTime);
            DbParam.Add("EndDate", EndDate, SqlDbType.DateTime);
            DbParam.Add("FlagKeyAll", FlagKeyAll, 20);
            DAccess.Excute(DbParam);
            this.Dispose();
        }

        /// <summary>
        /// Same shape as PaidInsert; only the procedure name changes.
        /// </summary>
        public void HSPR_FeesCorpDailyRece_RefundPrecInsert(string CommIDs, string SearchUserCode, string ChargeMode, string StartDate, string EndDate, string FlagKeyAll)
        {
            DbParamters DbParam = new DbParamters();
            DbParam.CommandText = "Proc_HSPR_FeesCorpDailyRece_RefundPrecInsert";
            DbParam.CommandType = CommandType.StoredProcedure;
            DbParam.ProcParamters = "@CommIDs,@SearchUserCode,@ChargeMode,@StartDate,@EndDate,@FlagKeyAll";
            DbParam.Add("CommIDs", CommIDs, 4000);
            DbParam.Add("SearchUserCode", SearchUserCode, 20);
            DbParam.Add("ChargeMode", ChargeMode, 1000);
            DbParam.Add("StartDate", StartDate, SqlDbType.DateTime);
            DbParam.Add("EndDate", EndDate, SqlDbType.DateTime);
            DbParam.Add("FlagKeyAll", FlagKeyAll, 20);
            DAccess.Excute(DbParam);
            this.Dispose();
        }

        /// <summary>
        /// Differs from PaidInsert only in CommandText.
        /// </summary>
        public void HSPR_FeesCorpDailyRece_RefundInsert(string CommIDs, string SearchUserCode, string ChargeMode, string StartDate, string EndDate, string FlagKeyAll)
        {
            DbParamters DbParam = new DbParamters();
            DbParam.CommandText = "Proc_HSPR_FeesCorpDailyRece_RefundInsert";
            DbParam.CommandType = CommandType.StoredProcedure;
            DbParam.ProcParamters = "@CommIDs,@SearchUserCode,@ChargeMode,@StartDate,@EndDate,@FlagKeyAll";
            DbParam.Add("CommIDs", CommIDs, 4000);
            DbParam.Add("SearchUserCode", SearchUserCode, 20);
            DbParam.Add("ChargeMode", ChargeMode, 1000);
            DbParam.Add("StartDate", StartDate, SqlDbType.DateTime);
            DbParam.Add("EndDate", EndDate, SqlDbType.DateTime);
            DbParam.Add("FlagKeyAll", FlagKeyAll, 20);
            DAccess.Excute(DbParam);
            this.Dispose();
        }

        /// <summary>
        /// Takes only SearchUserCode, like DeleteMain; neither returns a result to the caller.
        /// </summary>
        public void HSPR_FeesCorpDailyRece_Update(string SearchUserCode)
        {
            DbParamters DbParam = new DbParamters();
            DbParam.CommandText = "Proc_HSPR_FeesCorpDailyRece_Update";
            DbParam.CommandType = CommandType.StoredProcedure;
            DbParam.ProcParamters = "@SearchUserCode";
            DbParam.Add("SearchUserCode", SearchUserCode, 20);
            DAccess.Excute(DbParam);
            this.Dispose();
        }

        /// <summary>
        /// Returns the DataTable produced by DAccess.DataTable; it is held in DT so that Dispose
        /// can run before the return.
        /// </summary>
        public DataTable HSPR_FeesCorpDailyStatist_ReceFilterChargeMode(string SearchUserCode)
        {
            DbParamters DbParam = new DbParamters();
            DbParam.CommandText = "Proc_HSPR_FeesCorpDailyStatist_ReceFilterChargeMode";
            DbParam.CommandType = CommandType.StoredProcedure;
            DbParam.ProcParamters = "@SearchUserCode";
            DbParam.Add("SearchUserCode", SearchUserCode, 20);
            DataTable DT = DAccess.DataTable(DbParam);
            this.Dispose();
            return DT;
        }

        /// <summary>
        /// Same as ReceFilterChargeMode apart from the procedure called; all three filter reads
        /// take SearchUserCode alone.
        /// </summary>
        public DataTable HSPR_FeesCorpDailyStatist_ReceFilterModePaid(string SearchUserCode)
        {
            DbParamters DbParam = new DbParamters();
            DbParam.CommandText = "Proc_HSPR_FeesCorpDailyStatist_ReceFilterModePaid";
            DbParam.CommandType = CommandType.StoredProcedure;
            DbParam.ProcParamters = "@SearchUserCode";
            DbParam.Add("SearchUserCode", SearchUserCode, 20);
            DataTable DT = DAccess.DataTable(DbParam);
            this.Dispose();
            return DT;
        }

        public DataTable HSPR_FeesCorpDailyStatist_ReceFilterModePrec(string SearchUserCode)
        {
            DbParamters DbParam = new DbParamters();
            DbParam.CommandText = "Proc_HSPR_FeesCorpDailyStatist_ReceFilterModePrec";
            DbParam.CommandType = CommandType.StoredProcedure;
            DbParam.ProcParamters = "@SearchUserCode";
            DbParam.Add("SearchUserCode", SearchUserCode, 20);
            DataTable DT = DAccess.DataTable(DbParam);
            this.Dispose();
            return DT;
        }

        /// <summary>
        /// Works on one project at a time. CommID is an int here rather than the CommIDs string the
        /// Insert wrappers use, and ChargeAmount is sent as SqlDbType.Decimal, so a value such as
        /// 1250.50m keeps its fraction.
        /// </summary>
        public void HSPR_FeesCorpDailyStatist_InsUpdate(int CommID, string SearchUserCode, string StartDate, string EndDate, string ChargeMode, decimal ChargeAmount)
        {
            DbParamters DbParam = new DbParamters();
            DbParam.CommandText = "Proc_HSPR_FeesCorpDailyStatist_InsUpdate";
            DbParam.CommandType = CommandType.StoredProcedure;
            DbParam.ProcParamters = "@CommID,@SearchUserCode,@StartDate,@EndDate,@ChargeMode,@ChargeAmount";
            DbParam.Add("CommID", CommID, SqlDbType.Int);
            DbParam.Add("SearchUserCode", SearchUserCode, 20);
            DbParam.Add("StartDate", StartDate, SqlDbType.DateTime);
            DbParam.Add("EndDate", EndDate, SqlDbType.DateTime);
            // ChargeMode is added with 20 here, against 1000 in the five Insert wrappers.
            DbParam.Add("ChargeMode", ChargeMode, 20);
            DbParam.Add("ChargeAmount", ChargeAmount, SqlDbType.Decimal);
            DAccess.Excute(DbParam);
            this.Dispose();
        }

    }
}

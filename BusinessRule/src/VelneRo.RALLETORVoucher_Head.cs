/*
 * Wraps database stored procedures for voucher configuration, voucher heads with their entries and
 * journals, and customer send records, each as one method of the partial class VelneRo. Each
 * method that talks to the database builds a fresh DbParamters with the procedure name, an
 * @-prefixed name list and typed values, hands it to DAccess, then calls this.Dispose() before
 * returning. Writes go through DAccess.Excute and plain reads through
 * DAccess.DataTable(DBParamters). Calls that return an output value follow a fixed order:
 * PrepareCall, RegisterOutParameter, a parameterless DataTable(), then GetString or GetInt64. The
 * two-step overloads only forward to their fuller versions and add default values.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using KernelDev;
using KernelDev.DataAccess;
using RuleDataAchieve;

namespace BusinessRule
{
	public partial class VelneRo
	{
        /// <summary>
        /// Sends ConfigID to the account-subject delete procedure as a BigInt. Nothing is returned,
        /// so the caller cannot tell from here whether any row matched.
        /// </summary>
        public void RALLETORVoucher_ConfigAccSubj_Delete (
            long ConfigID 
            )
        {
            // A new parameter set is built on every call, so values from one procedure call are
            // never carried into the next.
            DbParamters DBParamters = new DbParamters();
            DBParamters.CommandText = "Proc_RALLETORVoucher_ConfigAccSubj_Delete";
            DBParamters.CommandType = CommandType.StoredProcedure;
            // This comma-separated list names the same parameters, in the same order, as the Add
            // calls below. Every method in this class keeps the two in step, so a parameter added
            // or removed must change both.
            DBParamters.ProcParamters = "@ConfigID";
            DBParamters.Add("ConfigID", ConfigID, SqlDbType.BigInt);
            DAccess.Excute(DBParamters);
            // Dispose runs only after the data call returns. If the call throws, the method leaves
            // before reaching it.
            this.Dispose();
        }

        /// <summary>
        /// Writes one account-subject configuration row from 21 values. Each value maps one-to-one
        /// onto a procedure parameter of the same name, in declaration order.
        /// </summary>
        public void RALLETORVoucher_ConfigAccSubj_Insert (
            string OrganCode, 
            int CommID, 
            int SubjectSetType, 
            long CorpCostID, 
            string AccSubjCode, 
            decimal TaxRate, 
            string TaxAccSubjCode, 
            string CashFlowCode, 
            string CashFlow2Code, 
            string FitemssCode, 
            string UFCustCode, 
            string UFDepCode, 
            string UFCorpCode, 
            string CurrentItemCode, 
            string FundPropertyCode, 
            string PropertyIncomeCode, 
            string RollProjetCode, 
            string TaxRateTypeCode, 
            string RealtyProjectCode, 
            string HouseTypeCode, 
            string SupplierCode 
            )
        {
            DbParamters DBParamters = new DbParamters();
            DBParamters.CommandText = "Proc_RALLETORVoucher_ConfigAccSubj_Insert";
            DBParamters.CommandType = CommandType.StoredProcedure;
            DBParamters.ProcParamters = "@OrganCode,@CommID,@SubjectSetType,@CorpCostID,@AccSubjCode,@TaxRate,@TaxAccSubjCode,@CashFlowCode,@CashFlow2Code,@FitemssCode,@UFCustCode,@UFDepCode,@UFCorpCode,@CurrentItemCode,@FundPropertyCode,@PropertyIncomeCode,@RollProjetCode,@TaxRateTypeCode,@RealtyProjectCode,@HouseTypeCode,@SupplierCode";
            // Add takes a number as its third argument for text values, which is the declared
            // length (20 here, 50 for most codes). For non-text values it takes a SqlDbType
            // instead.
            DBParamters.Add("OrganCode", OrganCode, 20);
            DBParamters.Add("CommID", CommID, SqlDbType.Int);
            // SubjectSetType is an int in C# but is sent as SmallInt, so it must fit in the range
            // -32768 to 32767.
            DBParamters.Add("SubjectSetType", SubjectSetType, SqlDbType.SmallInt);
            DBParamters.Add("CorpCostID", CorpCostID, SqlDbType.BigInt);
            DBParamters.Add("AccSubjCode", AccSubjCode, 50);
            // TaxRate is sent as Decimal with no precision or scale set here, so how digits are
            // kept is decided further down.
            DBParamters.Add("TaxRate", TaxRate, SqlDbType.Decimal);
            DBParamters.Add("TaxAccSubjCode", TaxAccSubjCode, 50);
            DBParamters.Add("CashFlowCode", CashFlowCode, 50);
            DBParamters.Add("CashFlow2Code", CashFlow2Code, 50);
            DBParamters.Add("FitemssCode", FitemssCode, 50);
            DBParamters.Add("UFCustCode", UFCustCode, 50);
            DBParamters.Add("UFDepCode", UFDepCode, 50);
            DBParamters.Add("UFCorpCode", UFCorpCode, 50);
            DBParamters.Add("CurrentItemCode", CurrentItemCode, 50);
            DBParamters.Add("FundPropertyCode", FundPropertyCode, 50);
            DBParamters.Add("PropertyIncomeCode", PropertyIncomeCode, 50);
            DBParamters.Add("RollProjetCode", RollProjetCode, 50);
            DBParamters.Add("TaxRateTypeCode", TaxRateTypeCode, 50);
            DBParamters.Add("RealtyProjectCode", RealtyProjectCode, 50);
            DBParamters.Add("HouseTypeCode", HouseTypeCode, 50);
            DBParamters.Add("SupplierCode", SupplierCode, 50);
            DAccess.Excute(DBParamters);
            this.Dispose();
        }

        /// <summary>
        /// Returns rows from the account-subject filter procedure. The caller supplies the filter
        /// text as SQLEx, and it goes to the procedure unchanged.
        /// </summary>
        public DataTable RALLETORVoucher_ConfigAccSubj_Filter (
            string SQLEx 
            )
        {
            DbParamters DBParamters = new DbParamters();
            DBParamters.CommandText = "Proc_RALLETORVoucher_ConfigAccSubj_Filter";
            DBParamters.CommandType = CommandType.StoredProcedure;
            DBParamters.ProcParamters = "@SQLEx";
            // The filter text is declared with length 1000. The same length is used by every
            // *_Filter method in this class.
            DBParamters.Add("SQLEx", SQLEx, 1000);
            // The one-step DataTable(DBParamters) form both runs the procedure and returns the
            // result set. No output parameter is read here.
            DataTable dtResult = DAccess.DataTable(DBParamters);
            // Dispose runs before the return. The returned DataTable is an in-memory copy, so
            // callers can still read it afterwards.
            this.Dispose();

            return dtResult;
        }

        /// <summary>
        /// Same shape as the account-subject delete: a single BigInt ConfigID goes to the
        /// charge-mode delete procedure.
        /// </summary>
        public void RALLETORVoucher_ConfigChargeMode_Delete (
            long ConfigID 
            )
        {
            DbParamters DBParamters = new DbParamters();
            DBParamters.CommandText = "Proc_RALLETORVoucher_ConfigChargeMode_Delete";
            DBParamters.CommandType = CommandType.StoredProcedure;
            DBParamters.ProcParamters = "@ConfigID";
            DBParamters.Add("ConfigID", ConfigID, SqlDbType.BigInt);
            DAccess.Excute(DBParamters);
            this.Dispose();
        }

        /// <summary>
        /// Inserts a charge-mode configuration row. ChargeMode and ChargeModeCode are both sent as
        /// 50-length text alongside the account, tax, bank and cash codes.
        /// </summary>
        public void RALLETORVoucher_ConfigChargeMode_Insert (
            string OrganCode, 
            int CommID, 
            string ChargeMode, 
            string ChargeModeCode, 
            string AccSubjCode, 
            decimal TaxRate, 
            string TaxAccSubjCode, 
            string BankAccountCode, 
            string CashAccountCode, 
            string UFCorpCode, 
            string CashFlowCode, 
            string SupplierCode, 
            string TaxFitemssCode, 
            string UFCustCode, 
            string PayMethodCode 
            )
        {
            DbParamters DBParamters = new DbParamters();
            DBParamters.CommandText = "Proc_RALLETORVoucher_ConfigChargeMode_Insert";
            DBParamters.CommandType = CommandType.StoredProcedure;
            DBParamters.ProcParamters = "@OrganCode,@CommID,@ChargeMode,@ChargeModeCode,@AccSubjCode,@TaxRate,@TaxAccSubjCode,@BankAccountCode,@CashAccountCode,@UFCorpCode,@CashFlowCode,@SupplierCode,@TaxFitemssCode,@UFCustCode,@PayMethodCode";
            DBParamters.Add("OrganCode", OrganCode, 20);
            DBParamters.Add("CommID", CommID, SqlDbType.Int);
            DBParamters.Add("ChargeMode", ChargeMode, 50);
            DBParamters.Add("ChargeModeCode", ChargeModeCode, 50);
            DBParamters.Add("AccSubjCode", AccSubjCode, 50);
            // As in the account-subject insert, TaxRate goes out as Decimal without an explicit
            // precision.
            DBParamters.Add("TaxRate", TaxRate, SqlDbType.Decimal);
            DBParamters.Add("TaxAccSubjCode", TaxAccSubjCode, 50);
            DBParamters.Add("BankAccountCode", BankAccountCode, 50);
            DBParamters.Add("CashAccountCode", CashAccountCode, 50);
            DBParamters.Add("UFCorpCode", UFCorpCode, 50);
            DBParamters.Add("CashFlowCode", CashFlowCode, 50);
            DBParamters.Add("SupplierCode", SupplierCode, 50);
            DBParamters.Add("TaxFitemssCode", TaxFitemssCode, 50);
            DBParamters.Add("UFCustCode", UFCustCode, 50);
            DBParamters.Add("PayMethodCode", PayMethodCode, 50);
            DAccess.Excute(DBParamters);
            this.Dispose();
        }

        /// <summary>
        /// Filters charge-mode configuration rows with caller-supplied SQLEx text, following the
        /// same pattern as the other *_Filter methods.
        /// </summary>
        public DataTable RALLETORVoucher_ConfigChargeMode_Filter (
            string SQLEx 
            )
        {
            DbParamters DBParamters = new DbParamters();
            DBParamters.CommandText = "Proc_RALLETORVoucher_ConfigChargeMode_Filter";
            DBParamters.CommandType = CommandType.StoredProcedure;
            DBParamters.ProcParamters = "@SQLEx";
            DBParamters.Add("SQLEx", SQLEx, 1000);
            DataTable dtResult = DAccess.DataTable(DBParamters);
            this.Dispose();

            return dtResult;
        }

        /// <summary>
        /// Unlike the *_Filter methods, this read takes only a CommID sent as Int. It has no filter
        /// text and no OrganCode.
        /// </summary>
        public DataTable RALLETORVoucher_ConfigChargeMode_InitFilter (
            int CommID 
            )
        {
            DbParamters DBParamters = new DbParamters();
            DBParamters.CommandText = "Proc_RALLETORVoucher_ConfigChargeMode_InitFilter";
            DBParamters.CommandType = CommandType.StoredProcedure;
            DBParamters.ProcParamters = "@CommID";
            DBParamters.Add("CommID", CommID, SqlDbType.Int);
            DataTable dtResult = DAccess.DataTable(DBParamters);
            this.Dispose();

            return dtResult;
        }

        /// <summary>
        /// Calls the customer-config init procedure for one OrganCode and CommID pair. No value
        /// comes back to the caller.
        /// </summary>
        public void RALLETORVoucher_ConfigCust_Init (
            string OrganCode, 
            int CommID 
            )
        {
            DbParamters DBParamters = new DbParamters();
            DBParamters.CommandText = "Proc_RALLETORVoucher_ConfigCust_Init";
            DBParamters.CommandType = CommandType.StoredProcedure;
            DBParamters.ProcParamters = "@OrganCode,@CommID";
            DBParamters.Add("OrganCode", OrganCode, 20);
            DBParamters.Add("CommID", CommID, SqlDbType.Int);
            DAccess.Excute(DBParamters);
            this.Dispose();
        }

        /// <summary>
        /// Deletes a customer configuration by its BigInt ConfigID.
        /// </summary>
        public void RALLETORVoucher_ConfigCust_Delete (
            long ConfigID 
            )
        {
            DbParamters DBParamters = new DbParamters();
            DBParamters.CommandText = "Proc_RALLETORVoucher_ConfigCust_Delete";
            DBParamters.CommandType = CommandType.StoredProcedure;
            DBParamters.ProcParamters = "@ConfigID";
            DBParamters.Add("ConfigID", ConfigID, SqlDbType.BigInt);
            DAccess.Excute(DBParamters);
            this.Dispose();
        }

        /// <summary>
        /// Short overload that forwards to the 18-argument version. It fills the twelve trailing
        /// fields (AreaclCode through MobilePhone1) with empty strings, not null, so those
        /// parameters are sent as empty text.
        /// </summary>
        public void RALLETORVoucher_ConfigCust_Insert (
            string OrganCode, 
            int CommID, 
            long CustID, 
            string UFCustCode, 
            string CustTypeCode, 
            string UFCorpCode 
            )
        {
            // The argument order here must match the longer overload's parameter order exactly,
            // because all twelve trailing values are plain strings and a shift would not be caught
            // by the compiler.
            RALLETORVoucher_ConfigCust_Insert(OrganCode, CommID, CustID, UFCustCode, CustTypeCode, UFCorpCode, "", "", "", "", "", "", "", "", "", "", "", "");
        }


        /// <summary>
        /// Full customer-config insert with 18 values. The first six match the short overload, and
        /// the rest carry extra customer details.
        /// </summary>
        public void RALLETORVoucher_ConfigCust_Insert (
            string OrganCode, 
            int CommID, 
            long CustID, 
            string UFCustCode, 
            string CustTypeCode, 
            string UFCorpCode, 
            string AreaclCode, 
            string UFCorp1Code, 
            string CustProp, 
            string CustType, 
            string OrgCode, 
            string TaxPayerID, 
            string LegalBody, 
            string ConAddr, 
            string Phone1, 
            string Fax1, 
            string LinkMan1, 
            string MobilePhone1 
            )
        {
            DbParamters DBParamters = new DbParamters();
            DBParamters.CommandText = "Proc_RALLETORVoucher_ConfigCust_Insert";
            DBParamters.CommandType = CommandType.StoredProcedure;
            DBParamters.ProcParamters = "@OrganCode,@CommID,@CustID,@UFCustCode,@CustTypeCode,@UFCorpCode,@AreaclCode,@UFCorp1Code,@CustProp,@CustType,@OrgCode,@TaxPayerID,@LegalBody,@ConAddr,@Phone1,@Fax1,@LinkMan1,@MobilePhone1";
            // OrganCode is 20 long as everywhere else, while the IDs and codes below are 50 long.
            DBParamters.Add("OrganCode", OrganCode, 20);
            DBParamters.Add("CommID", CommID, SqlDbType.Int);
            DBParamters.Add("CustID", CustID, SqlDbType.BigInt);
            DBParamters.Add("UFCustCode", UFCustCode, 50);
            DBParamters.Add("CustTypeCode", CustTypeCode, 50);
            DBParamters.Add("UFCorpCode", UFCorpCode, 50);
            DBParamters.Add("AreaclCode", AreaclCode, 50);
            DBParamters.Add("UFCorp1Code", UFCorp1Code, 50);
            DBParamters.Add("CustProp", CustProp, 50);
            DBParamters.Add("CustType", CustType, 50);
            DBParamters.Add("OrgCode", OrgCode, 50);
            DBParamters.Add("TaxPayerID", TaxPayerID, 50);
            DBParamters.Add("LegalBody", LegalBody, 50);
            // The address, phone, fax, contact and mobile fields are declared 100 long, double the
            // 50 used for the code fields above.
            DBParamters.Add("ConAddr", ConAddr, 100);
            DBParamters.Add("Phone1", Phone1, 100);
            DBParamters.Add("Fax1", Fax1, 100);
            DBParamters.Add("LinkMan1", LinkMan1, 100);
            DBParamters.Add("MobilePhone1", MobilePhone1, 100);
            DAccess.Excute(DBParamters);
            this.Dispose();
        }

        /// <summary>
        /// Filters customer configuration rows with caller-supplied SQLEx text.
        /// </summary>
        public DataTable RALLETORVoucher_ConfigCust_Filter (
            string SQLEx 
            )
        {
            DbParamters DBParamters = new DbParamters();
            DBParamters.CommandText = "Proc_RALLETORVoucher_ConfigCust_Filter";
            DBParamters.CommandType = CommandType.StoredProcedure;
            DBParamters.ProcParamters = "@SQLEx";
            DBParamters.Add("SQLEx", SQLEx, 1000);
            DataTable dtResult = DAccess.DataTable(DBParamters);
            this.Dispose();

            return dtResult;
        }

        /// <summary>
        /// Deletes a bank-account configuration row by its BigInt ConfigID.
        /// </summary>
        public void RALLETORVoucher_ConfigBankAccount_Delete (
            long ConfigID 
            )
        {
            DbParamters DBParamters = new DbParamters();
            DBParamters.CommandText = "Proc_RALLETORVoucher_ConfigBankAccount_Delete";
            DBParamters.CommandType = CommandType.StoredProcedure;
            DBParamters.ProcParamters = "@ConfigID";
            DBParamters.Add("ConfigID", ConfigID, SqlDbType.BigInt);
            DAccess.Excute(DBParamters);
            this.Dispose();
        }

        /// <summary>
        /// Stores a BankAccount with its BankAccountCode for one OrganCode and CommID. Both values
        /// are 50-length text.
        /// </summary>
        public void RALLETORVoucher_ConfigBankAccount_Insert (
            string OrganCode, 
            int CommID, 
            string BankAccount, 
            string BankAccountCode 
            )
        {
            DbParamters DBParamters = new DbParamters();
            DBParamters.CommandText = "Proc_RALLETORVoucher_ConfigBankAccount_Insert";
            DBParamters.CommandType = CommandType.StoredProcedure;
            DBParamters.ProcParamters = "@OrganCode,@CommID,@BankAccount,@BankAccountCode";
            DBParamters.Add("OrganCode", OrganCode, 20);
            DBParamters.Add("CommID", CommID, SqlDbType.Int);
            DBParamters.Add("BankAccount", BankAccount, 50);
            DBParamters.Add("BankAccountCode", BankAccountCode, 50);
            DAccess.Excute(DBParamters);
            this.Dispose();
        }

        /// <summary>
        /// Filters bank-account configuration rows with caller-supplied SQLEx text.
        /// </summary>
        public DataTable RALLETORVoucher_ConfigBankAccount_Filter (
            string SQLEx 
            )
        {
            DbParamters DBParamters = new DbParamters();
            DBParamters.CommandText = "Proc_RALLETORVoucher_ConfigBankAccount_Filter";
            DBParamters.CommandType = CommandType.StoredProcedure;
            DBParamters.ProcParamters = "@SQLEx";
            DBParamters.Add("SQLEx", SQLEx, 1000);
            DataTable dtResult = DAccess.DataTable(DBParamters);
            this.Dispose();

            return dtResult;
        }

        /// <summary>
        /// Convenience overload that passes VID = 0 to the full check. The meaning of 0 on the
        /// procedure side is not set here.
        /// </summary>
        public string RALLETORVoucher_Head_CheckRepeat(
            string OrganCode, 
            int CommID, 
            int PushSetType, 
            string BeginDate, 
            string EndDate, 
            string PushType )
        {
            return RALLETORVoucher_Head_CheckRepeat(OrganCode, CommID, PushSetType, BeginDate, EndDate, PushType, 0);
        }

        public string RALLETORVoucher_Head_CheckRepeat(
            string OrganCode, 
            int CommID, 
            int PushSetType, 
            string BeginDate, 
            string EndDate, 
            string PushType, 
            long VID )
        {
            // Starts as an empty string but is always overwritten by GetString below before it is
            // returned.
            string RetString = "";
            DbParamters DBParamters = new DbParamters();
            DBParamters.CommandText = "Proc_RALLETORVoucher_Head_CheckRepeat";
            DBParamters.CommandType = CommandType.StoredProcedure;
            DBParamters.ProcParamters = "@OrganCode,@CommID,@PushSetType,@BeginDate,@EndDate,@PushType,@VID";
            DBParamters.Add("OrganCode", OrganCode, 20);
            DBParamters.Add("CommID", CommID, SqlDbType.Int);
            DBParamters.Add("PushSetType", PushSetType, SqlDbType.SmallInt);
            // BeginDate and EndDate are strings sent under SqlDbType.DateTime, so they must be
            // text that converts to a date.
            DBParamters.Add("BeginDate", BeginDate, SqlDbType.DateTime);
            DBParamters.Add("EndDate", EndDate, SqlDbType.DateTime);
            DBParamters.Add("PushType", PushType, 20);
            DBParamters.Add("VID", VID, SqlDbType.BigInt);
            // PrepareCall takes the parameter set instead of executing it at once. This is what
            // lets the output parameter be added before the call runs.
            DAccess.PrepareCall(DBParamters);
            // The output is registered as "@Msg" with the @ prefix, as nvarchar up to 2000
            // characters. It must be registered after PrepareCall and before DataTable() or there
            // is nothing to read back.
            DAccess.RegisterOutParameter("@Msg", SqlDbType.NVarChar, 2000);
            // The parameterless DataTable() runs the prepared call. The message is then read from
            // DAccess, not from this table.
            DataTable dtResult = DAccess.DataTable();
            // Reads the output back by name without the @ prefix. This is the reverse of the
            // registration two lines up.
            RetString = DAccess.GetString("Msg");
            this.Dispose();

            return RetString;
        }

        public long RALLETORVoucher_Head_BatchInsUpdateDue(
            string OrganCode, 
            int CommID, 
            string PushUserCode, 
            string BeginDate, 
            string EndDate, 
            string SelCostType, 
            string PushType, 
            string AssisDate 
            )
        {
            // Holds a long despite its name. It is set from the @VID output before the return.
            long RetString = 0;
            DbParamters DBParamters = new DbParamters();
            DBParamters.CommandText = "Proc_RALLETORVoucher_Head_BatchInsUpdateDue";
            DBParamters.CommandType = CommandType.StoredProcedure;
            DBParamters.ProcParamters = "@OrganCode,@CommID,@PushUserCode,@BeginDate,@EndDate,@SelCostType,@PushType,@AssisDate";
            DBParamters.Add("OrganCode", OrganCode, 20);
            DBParamters.Add("CommID", CommID, SqlDbType.Int);
            DBParamters.Add("PushUserCode", PushUserCode, 20);
            DBParamters.Add("BeginDate", BeginDate, SqlDbType.DateTime);
            DBParamters.Add("EndDate", EndDate, SqlDbType.DateTime);
            DBParamters.Add("SelCostType", SelCostType, 50);
            DBParamters.Add("PushType", PushType, 20);
            // AssisDate is also a string sent as DateTime, like BeginDate and EndDate.
            DBParamters.Add("AssisDate", AssisDate, SqlDbType.DateTime);
            // Uses the same four-step output sequence as the check-repeat method, with @VID in
            // place of @Msg.
            DAccess.PrepareCall(DBParamters);
            // BigInt is a fixed-size type, so the size argument 0 is passed only to satisfy the
            // call shape.
            DAccess.RegisterOutParameter("@VID", SqlDbType.BigInt, 0);
            DataTable dtResult = DAccess.DataTable();
            // GetInt64 reads "VID" after the call has run. The returned value is what callers pass
            // on to the VID-keyed methods below.
            RetString = DAccess.GetInt64("VID");
            this.Dispose();

            return RetString;
        }

        public long RALLETORVoucher_Head_InsUpdateDue(
            string OrganCode, 
            int CommID, 
            string PushUserCode, 
            string BeginDate, 
            string EndDate, 
            string CostIDs, 
            string PushType, 
            string AssisDate 
            )
        {
            long RetString = 0;
            DbParamters DBParamters = new DbParamters();
            DBParamters.CommandText = "Proc_RALLETORVoucher_Head_InsUpdateDue";
            DBParamters.CommandType = CommandType.StoredProcedure;
            DBParamters.ProcParamters = "@OrganCode,@CommID,@PushUserCode,@BeginDate,@EndDate,@CostIDs,@PushType,@AssisDate";
            DBParamters.Add("OrganCode", OrganCode, 20);
            DBParamters.Add("CommID", CommID, SqlDbType.Int);
            DBParamters.Add("PushUserCode", PushUserCode, 20);
            DBParamters.Add("BeginDate", BeginDate, SqlDbType.DateTime);
            DBParamters.Add("EndDate", EndDate, SqlDbType.DateTime);
            // CostIDs is one text value holding all the IDs. How it is split is left to the
            // procedure, and it is declared 4000 long.
            DBParamters.Add("CostIDs", CostIDs, 4000);
            DBParamters.Add("PushType", PushType, 20);
            DBParamters.Add("AssisDate", AssisDate, SqlDbType.DateTime);
            DAccess.PrepareCall(DBParamters);
            DAccess.RegisterOutParameter("@VID", SqlDbType.BigInt, 0);
            DataTable dtResult = DAccess.DataTable();
            RetString = DAccess.GetInt64("VID");
            this.Dispose();

            return RetString;
        }

        public long RALLETORVoucher_Head_InsUpdateCharge(
            string OrganCode, 
            int CommID, 
            string PushUserCode, 
            string BeginDate, 
            string EndDate, 
            string CostIDs, 
            string ChargeModes, 
            string PushType, 
            string AssisDate 
            )
        {
            long RetString = 0;
            DbParamters DBParamters = new DbParamters();
            DBParamters.CommandText = "Proc_RALLETORVoucher_Head_InsUpdateCharge";
            DBParamters.CommandType = CommandType.StoredProcedure;
            DBParamters.ProcParamters = "@OrganCode,@CommID,@PushUserCode,@BeginDate,@EndDate,@CostIDs,@ChargeModes,@PushType,@AssisDate";
            DBParamters.Add("OrganCode", OrganCode, 20);
            DBParamters.Add("CommID", CommID, SqlDbType.Int);
            DBParamters.Add("PushUserCode", PushUserCode, 20);
            DBParamters.Add("BeginDate", BeginDate, SqlDbType.DateTime);
            DBParamters.Add("EndDate", EndDate, SqlDbType.DateTime);
            DBParamters.Add("CostIDs", CostIDs, 4000);
            // ChargeModes, like CostIDs, is one text value of up to 4000 characters.
            DBParamters.Add("ChargeModes", ChargeModes, 4000);
            DBParamters.Add("PushType", PushType, 20);
            DBParamters.Add("AssisDate", AssisDate, SqlDbType.DateTime);
            DAccess.PrepareCall(DBParamters);
            DAccess.RegisterOutParameter("@VID", SqlDbType.BigInt, 0);
            DataTable dtResult = DAccess.DataTable();
            RetString = DAccess.GetInt64("VID");
            this.Dispose();

            return RetString;
        }

        public long RALLETORVoucher_Head_InsUpdateJournal(
            string OrganCode, 
            int CommID, 
            string PushUserCode, 
            string BeginDate, 
            string EndDate, 
            string CostIDs, 
            string ChargeModes, 
            string AssisDate 
            )
        {
            long RetString = 0;
            DbParamters DBParamters = new DbParamters();
            DBParamters.CommandText = "Proc_RALLETORVoucher_Head_InsUpdateJournal";
            DBParamters.CommandType = CommandType.StoredProcedure;
            DBParamters.ProcParamters = "@OrganCode,@CommID,@PushUserCode,@BeginDate,@EndDate,@CostIDs,@ChargeModes,@AssisDate";
            DBParamters.Add("OrganCode", OrganCode, 20);
            DBParamters.Add("CommID", CommID, SqlDbType.Int);
            DBParamters.Add("PushUserCode", PushUserCode, 20);
            DBParamters.Add("BeginDate", BeginDate, SqlDbType.DateTime);
            DBParamters.Add("EndDate", EndDate, SqlDbType.DateTime);
            DBParamters.Add("CostIDs", CostIDs, 4000);
            DBParamters.Add("ChargeModes", ChargeModes, 4000);
            DBParamters.Add("AssisDate", AssisDate, SqlDbType.DateTime);
            DAccess.PrepareCall(DBParamters);
            DAccess.RegisterOutParameter("@VID", SqlDbType.BigInt, 0);
            DataTable dtResult = DAccess.DataTable();
            RetString = DAccess.GetInt64("VID");
            this.Dispose();

            return RetString;
        }

        /// <summary>
        /// Stores VouContent against an existing VID. The content is sent as NText, which does not
        /// take the length limit used for the other text parameters.
        /// </summary>
        public void RALLETORVoucher_Head_UpdateVouContent (
            long VID, 
            string VouContent 
            )
        {
            DbParamters DBParamters = new DbParamters();
            DBParamters.CommandText = "Proc_RALLETORVoucher_Head_UpdateVouContent";
            DBParamters.CommandType = CommandType.StoredProcedure;
            DBParamters.ProcParamters = "@VID,@VouContent";
            DBParamters.Add("VID", VID, SqlDbType.BigInt);
            DBParamters.Add("VouContent", VouContent, SqlDbType.NText);
            DAccess.Excute(DBParamters);
            this.Dispose();
        }

        /// <summary>
        /// Filters voucher heads with caller-supplied SQLEx text.
        /// </summary>
        public DataTable RALLETORVoucher_Head_Filter (
            string SQLEx 
            )
        {
            DbParamters DBParamters = new DbParamters();
            DBParamters.CommandText = "Proc_RALLETORVoucher_Head_Filter";
            DBParamters.CommandType = CommandType.StoredProcedure;
            DBParamters.ProcParamters = "@SQLEx";
            DBParamters.Add("SQLEx", SQLEx, 1000);
            DataTable dtResult = DAccess.DataTable(DBParamters);
            this.Dispose();

            return dtResult;
        }

        /// <summary>
        /// Filters voucher entry rows with SQLEx text, through its own procedure and not the head
        /// filter.
        /// </summary>
        public DataTable RALLETORVoucher_Entry_Filter (
            string SQLEx 
            )
        {
            DbParamters DBParamters = new DbParamters();
            DBParamters.CommandText = "Proc_RALLETORVoucher_Entry_Filter";
            DBParamters.CommandType = CommandType.StoredProcedure;
            DBParamters.ProcParamters = "@SQLEx";
            DBParamters.Add("SQLEx", SQLEx, 1000);
            DataTable dtResult = DAccess.DataTable(DBParamters);
            this.Dispose();

            return dtResult;
        }

        /// <summary>
        /// Filters voucher journal rows with SQLEx text.
        /// </summary>
        public DataTable RALLETORVoucher_Journal_Filter (
            string SQLEx 
            )
        {
            DbParamters DBParamters = new DbParamters();
            DBParamters.CommandText = "Proc_RALLETORVoucher_Journal_Filter";
            DBParamters.CommandType = CommandType.StoredProcedure;
            DBParamters.ProcParamters = "@SQLEx";
            DBParamters.Add("SQLEx", SQLEx, 1000);
            DataTable dtResult = DAccess.DataTable(DBParamters);
            this.Dispose();

            return dtResult;
        }

        /// <summary>
        /// Sends VID, a BillDate string typed as DateTime, and VouContent as NText to the refer
        /// procedure. No value is returned.
        /// </summary>
        public void RALLETORVoucher_Head_Refer (
            long VID, 
            string BillDate, 
            string VouContent 
            )
        {
            DbParamters DBParamters = new DbParamters();
            DBParamters.CommandText = "Proc_RALLETORVoucher_Head_Refer";
            DBParamters.CommandType = CommandType.StoredProcedure;
            DBParamters.ProcParamters = "@VID,@BillDate,@VouContent";
            DBParamters.Add("VID", VID, SqlDbType.BigInt);
            DBParamters.Add("BillDate", BillDate, SqlDbType.DateTime);
            DBParamters.Add("VouContent", VouContent, SqlDbType.NText);
            DAccess.Excute(DBParamters);
            this.Dispose();
        }

        /// <summary>
        /// Calls the head delete procedure for one BigInt VID.
        /// </summary>
        public void RALLETORVoucher_Head_Delete (
            long VID 
            )
        {
            DbParamters DBParamters = new DbParamters();
            DBParamters.CommandText = "Proc_RALLETORVoucher_Head_Delete";
            DBParamters.CommandType = CommandType.StoredProcedure;
            DBParamters.ProcParamters = "@VID";
            DBParamters.Add("VID", VID, SqlDbType.BigInt);
            DAccess.Excute(DBParamters);
            this.Dispose();
        }

        /// <summary>
        /// Calls a separate DelRefer procedure for a VID. It is distinct from the plain head delete
        /// above and takes the same single parameter.
        /// </summary>
        public void RALLETORVoucher_Head_DelRefer (
            long VID 
            )
        {
            DbParamters DBParamters = new DbParamters();
            DBParamters.CommandText = "Proc_RALLETORVoucher_Head_DelRefer";
            DBParamters.CommandType = CommandType.StoredProcedure;
            DBParamters.ProcParamters = "@VID";
            DBParamters.Add("VID", VID, SqlDbType.BigInt);
            DAccess.Excute(DBParamters);
            this.Dispose();
        }

        /// <summary>
        /// Filters customer send records with caller-supplied SQLEx text.
        /// </summary>
        public DataTable RALLETORVoucher_SendCust_Filter (
            string SQLEx 
            )
        {
            DbParamters DBParamters = new DbParamters();
            DBParamters.CommandText = "Proc_RALLETORVoucher_SendCust_Filter";
            DBParamters.CommandType = CommandType.StoredProcedure;
            DBParamters.ProcParamters = "@SQLEx";
            DBParamters.Add("SQLEx", SQLEx, 1000);
            DataTable dtResult = DAccess.DataTable(DBParamters);
            this.Dispose();

            return dtResult;
        }

        /// <summary>
        /// Calls the synch-update procedure for one customer configuration, keyed by its BigInt
        /// ConfigID.
        /// </summary>
        public void RALLETORVoucher_ConfigCust_UpdateSynch (
            long ConfigID 
            )
        {
            DbParamters DBParamters = new DbParamters();
            DBParamters.CommandText = "Proc_RALLETORVoucher_ConfigCust_UpdateSynch";
            DBParamters.CommandType = CommandType.StoredProcedure;
            DBParamters.ProcParamters = "@ConfigID";
            DBParamters.Add("ConfigID", ConfigID, SqlDbType.BigInt);
            DAccess.Excute(DBParamters);
            this.Dispose();
        }

        /// <summary>
        /// Sends the names UFCustName, CustTypeName and UFCorpName at up to 1000 characters each,
        /// together with a 50-length SynchCode, for one OrganCode and CommID.
        /// </summary>
        public void RALLETORVoucher_SendCust_UpdateSynch (
            string OrganCode, 
            int CommID, 
            string SynchCode, 
            string UFCustName, 
            string CustTypeName, 
            string UFCorpName 
            )
        {
            DbParamters DBParamters = new DbParamters();
            DBParamters.CommandText = "Proc_RALLETORVoucher_SendCust_UpdateSynch";
            DBParamters.CommandType = CommandType.StoredProcedure;
            DBParamters.ProcParamters = "@OrganCode,@CommID,@SynchCode,@UFCustName,@CustTypeName,@UFCorpName";
            DBParamters.Add("OrganCode", OrganCode, 20);
            DBParamters.Add("CommID", CommID, SqlDbType.Int);
            DBParamters.Add("SynchCode", SynchCode, 50);
            DBParamters.Add("UFCustName", UFCustName, 1000);
            DBParamters.Add("CustTypeName", CustTypeName, 1000);
            DBParamters.Add("UFCorpName", UFCorpName, 1000);
            DAccess.Excute(DBParamters);
            this.Dispose();
        }

        /// <summary>
        /// Inserts a send record for a user and SynchCode. The full customer content is sent as
        /// NText, so it has no declared length here.
        /// </summary>
        public void RALLETORVoucher_SendCust_Insert (
            string OrganCode, 
            int CommID, 
            string UserCode, 
            string SynchCode, 
            string CustContent 
            )
        {
            DbParamters DBParamters = new DbParamters();
            DBParamters.CommandText = "Proc_RALLETORVoucher_SendCust_Insert";
            DBParamters.CommandType = CommandType.StoredProcedure;
            DBParamters.ProcParamters = "@OrganCode,@CommID,@UserCode,@SynchCode,@CustContent";
            DBParamters.Add("OrganCode", OrganCode, 20);
            DBParamters.Add("CommID", CommID, SqlDbType.Int);
            DBParamters.Add("UserCode", UserCode, 20);
            DBParamters.Add("SynchCode", SynchCode, 50);
            DBParamters.Add("CustContent", CustContent, SqlDbType.NText);
            DAccess.Excute(DBParamters);
            this.Dispose();
        }

        /// <summary>
        /// Refers one send record by its BigInt SendID, with a BillDate string typed as DateTime
        /// and the CustContent as NText.
        /// </summary>
        public void RALLETORVoucher_SendCust_Refer (
            long SendID, 
            string BillDate, 
            string CustContent 
            )
        {
            DbParamters DBParamters = new DbParamters();
            DBParamters.CommandText = "Proc_RALLETORVoucher_SendCust_Refer";
            DBParamters.CommandType = CommandType.StoredProcedure;
            DBParamters.ProcParamters = "@SendID,@BillDate,@CustContent";
            DBParamters.Add("SendID", SendID, SqlDbType.BigInt);
            DBParamters.Add("BillDate", BillDate, SqlDbType.DateTime);
            DBParamters.Add("CustContent", CustContent, SqlDbType.NText);
            DAccess.Excute(DBParamters);
            this.Dispose();
        }

        /// <summary>
        /// The all-records form of refer: it sends only OrganCode, CommID and UserCode, with no
        /// SendID.
        /// </summary>
        public void RALLETORVoucher_SendCust_ReferAll(
            string OrganCode, 
            int CommID, 
            string UserCode )
        {
            DbParamters DBParamters = new DbParamters();
            DBParamters.CommandText = "Proc_RALLETORVoucher_SendCust_ReferAll";
            DBParamters.CommandType = CommandType.StoredProcedure;
            DBParamters.ProcParamters = "@OrganCode,@CommID,@UserCode";
            DBParamters.Add("OrganCode", OrganCode, 20);
            DBParamters.Add("CommID", CommID, SqlDbType.Int);
            DBParamters.Add("UserCode", UserCode, 20);
            DAccess.Excute(DBParamters);
            this.Dispose();
        }

        /// <summary>
        /// Deletes one send record by its BigInt SendID.
        /// </summary>
        public void RALLETORVoucher_SendCust_Delete (
            long SendID 
            )
        {
            DbParamters DBParamters = new DbParamters();
            DBParamters.CommandText = "Proc_RALLETORVoucher_SendCust_Delete";
            DBParamters.CommandType = CommandType.StoredProcedure;
            DBParamters.ProcParamters = "@SendID";
            DBParamters.Add("SendID", SendID, SqlDbType.BigInt);
            DAccess.Excute(DBParamters);
            this.Dispose();
        }
        
        /// <summary>
        /// Returns the result set of the no-period search for one OrganCode, CommID and
        /// PushSetType. PushSetType is sent as SmallInt, so it must fit that range.
        /// </summary>
        public DataTable RALLETORVoucher_Head_SearchNoPeriod(
            string OrganCode, 
            int CommID, 
            int PushSetType )
        {
            DbParamters DBParamters = new DbParamters();
            DBParamters.CommandText = "Proc_RALLETORVoucher_Head_SearchNoPeriod";
            DBParamters.CommandType = CommandType.StoredProcedure;
            DBParamters.ProcParamters = "@OrganCode,@CommID,@PushSetType";
            DBParamters.Add("OrganCode", OrganCode, 20);
            DBParamters.Add("CommID", CommID, SqlDbType.Int);
            DBParamters.Add("PushSetType", PushSetType, SqlDbType.SmallInt);
            DataTable dtResult = DAccess.DataTable(DBParamters);
            this.Dispose();

            return dtResult;
        }

        /// <summary>
        /// Returns the first column of the first row from the last-push-date procedure as text. If
        /// no row comes back it returns an empty string.
        /// </summary>
        public string RALLETORVoucher_Head_LastPushDate(
            string OrganCode, 
            int CommID, 
            int PushSetType )
        {
            string RetString = "";
            DbParamters DBParamters = new DbParamters();
            DBParamters.CommandText = "Proc_RALLETORVoucher_Head_LastPushDate";
            DBParamters.CommandType = CommandType.StoredProcedure;
            DBParamters.ProcParamters = "@OrganCode,@CommID,@PushSetType";
            DBParamters.Add("OrganCode", OrganCode, 20);
            DBParamters.Add("CommID", CommID, SqlDbType.Int);
            DBParamters.Add("PushSetType", PushSetType, SqlDbType.SmallInt);
            // The one-step DataTable form is used here because the date comes back as a row, not
            // as an output parameter.
            DataTable dtResult = DAccess.DataTable(DBParamters);

            // Guards the empty case. With zero rows, RetString stays "" and no index is read.
            if (dtResult.Rows.Count > 0)
            {
                // Only cell [0][0] is read, and any further rows or columns are ignored. A
                // database NULL there becomes "" because DBNull.ToString() returns an empty
                // string.
                RetString = dtResult.Rows[0][0].ToString();
            }

            // Dispose comes after the row check but still before the return, so the method returns
            // a plain string and not the table.
            this.Dispose();

            return RetString;
        }

    }
}

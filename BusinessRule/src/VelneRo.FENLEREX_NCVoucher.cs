/*
 * Wraps each voucher-interface stored procedure in one method. Each method fills a DbParamters
 * with the procedure name (the method name with a Proc_ prefix), CommandType.StoredProcedure, a
 * comma list of @names and one Add per argument. It then runs the command once on DAccess and
 * calls Dispose. Filter methods send one SQLEx text and return what DAccess.DataTable yields;
 * insert and update methods call DAccess.Excute. Because every method disposes after its single
 * call, a VelneRo instance serves one call. If that call throws, the exception propagates and the
 * Dispose line is not reached.
 */
using System;
using System.Data;
using KernelDev.DataAccess;

namespace BusinessRule
{
    /// <summary>
    /// 财务接口(凭证)页面调用的存储过程：M_Main 的 UFJDYVoucher、UFLJTH_NCVoucher、RALLETORVoucher、UFVoucher 页面
    /// </summary>
    public partial class VelneRo
    {
        /// <summary>UFJDYVoucher_ConfigChargeMode_Filter (called by UFJDYVoucher/UFJDYConfigSetChargeModeManage.aspx.cs)</summary>
        public DataTable UFJDYVoucher_ConfigChargeMode_Filter(string SQLEx)
        {
            // Every SQLEx filter below uses this shape: one text argument named SQLEx, added with
            // the int 1000 as a third argument instead of a SqlDbType, so a different Add overload
            // is chosen than in the inserts.
            DbParamters dParam = new DbParamters();
            dParam.CommandText = "Proc_UFJDYVoucher_ConfigChargeMode_Filter";
            dParam.CommandType = CommandType.StoredProcedure;
            // ProcParamters carries the names with @, and Add takes them without @; throughout
            // this file the two stay in the same order.
            dParam.ProcParamters = "@SQLEx";
            dParam.Add("SQLEx", SQLEx, 1000);
            // SQLEx goes to the procedure exactly as the caller built it; this method neither
            // checks nor rewrites the condition text.
            DataTable dt = DAccess.DataTable(dParam);
            // Dispose runs before the return, while the filled DataTable stays usable by the
            // caller after DAccess is released.
            Dispose();
            return dt;
        }

        /// <summary>UFJDYVoucher_ConfigAccSubj_Insert (called by UFJDYVoucher/UFJDYConfigSetAccSubjExcelInput.aspx.cs)</summary>
        public void UFJDYVoucher_ConfigAccSubj_Insert(string OrganCode, int numCommID, int numVType, long numCorpCostID, int numteamRegion, decimal TaxRate, string BusinessCode, string BusinessName, string PayCode, string PayName, string DeptCode, string DeptName, string TeamAreaCode, string TeamAreaName, string IsGRawDictCode, string IsGCredDictCode, string IsWBudgetCode, string IsWCollectCode)
        {
            // This has the largest parameter set in the file, 18 values: Int for numCommID,
            // numVType and numteamRegion, BigInt for numCorpCostID, Decimal for TaxRate and
            // NVarChar for every code and name.
            DbParamters dParam = new DbParamters();
            dParam.CommandText = "Proc_UFJDYVoucher_ConfigAccSubj_Insert";
            dParam.CommandType = CommandType.StoredProcedure;
            // The name list and the Add calls both follow the signature's order. Adding an
            // argument means changing the signature, this string and an Add call together.
            dParam.ProcParamters = "@OrganCode,@numCommID,@numVType,@numCorpCostID,@numteamRegion,@TaxRate,@BusinessCode,@BusinessName,@PayCode,@PayName,@DeptCode,@DeptName,@TeamAreaCode,@TeamAreaName,@IsGRawDictCode,@IsGCredDictCode,@IsWBudgetCode,@IsWCollectCode";
            dParam.Add("OrganCode", OrganCode, SqlDbType.NVarChar);
            dParam.Add("numCommID", numCommID, SqlDbType.Int);
            dParam.Add("numVType", numVType, SqlDbType.Int);
            dParam.Add("numCorpCostID", numCorpCostID, SqlDbType.BigInt);
            dParam.Add("numteamRegion", numteamRegion, SqlDbType.Int);
            // TaxRate goes as SqlDbType.Decimal; no precision or scale is set in this method.
            dParam.Add("TaxRate", TaxRate, SqlDbType.Decimal);
            dParam.Add("BusinessCode", BusinessCode, SqlDbType.NVarChar);
            dParam.Add("BusinessName", BusinessName, SqlDbType.NVarChar);
            dParam.Add("PayCode", PayCode, SqlDbType.NVarChar);
            dParam.Add("PayName", PayName, SqlDbType.NVarChar);
            dParam.Add("DeptCode", DeptCode, SqlDbType.NVarChar);
            dParam.Add("DeptName", DeptName, SqlDbType.NVarChar);
            dParam.Add("TeamAreaCode", TeamAreaCode, SqlDbType.NVarChar);
            dParam.Add("TeamAreaName", TeamAreaName, SqlDbType.NVarChar);
            dParam.Add("IsGRawDictCode", IsGRawDictCode, SqlDbType.NVarChar);
            dParam.Add("IsGCredDictCode", IsGCredDictCode, SqlDbType.NVarChar);
            dParam.Add("IsWBudgetCode", IsWBudgetCode, SqlDbType.NVarChar);
            dParam.Add("IsWCollectCode", IsWCollectCode, SqlDbType.NVarChar);
            // Excute's result is discarded, so the caller gets no outcome back except an
            // exception.
            DAccess.Excute(dParam);
            Dispose();
        }

        /// <summary>UFJDYVoucher_ConfigAccount_Insert (called by UFJDYVoucher/UFJDYConfigSetAccountExcelInput.aspx.cs)</summary>
        public void UFJDYVoucher_ConfigAccount_Insert(string OrganCode, int numCommID, string AccountName, string AccountCode, string OrganCorpCode)
        {
            // Five values: numCommID as Int, and OrganCode, AccountName, AccountCode and
            // OrganCorpCode each as NVarChar.
            DbParamters dParam = new DbParamters();
            dParam.CommandText = "Proc_UFJDYVoucher_ConfigAccount_Insert";
            dParam.CommandType = CommandType.StoredProcedure;
            dParam.ProcParamters = "@OrganCode,@numCommID,@AccountName,@AccountCode,@OrganCorpCode";
            dParam.Add("OrganCode", OrganCode, SqlDbType.NVarChar);
            dParam.Add("numCommID", numCommID, SqlDbType.Int);
            dParam.Add("AccountName", AccountName, SqlDbType.NVarChar);
            dParam.Add("AccountCode", AccountCode, SqlDbType.NVarChar);
            dParam.Add("OrganCorpCode", OrganCorpCode, SqlDbType.NVarChar);
            // As in the other void inserts, the result of Excute is not returned.
            DAccess.Excute(dParam);
            Dispose();
        }

        /// <summary>UFJDYVoucher_ConfigCust_Filter (called by UFJDYVoucher/UFJDYConfigSetCustManage.aspx.cs)</summary>
        public DataTable UFJDYVoucher_ConfigCust_Filter(string SQLEx)
        {
            // Same single-SQLEx shape as UFJDYVoucher_ConfigChargeMode_Filter; only the procedure
            // name differs.
            DbParamters dParam = new DbParamters();
            dParam.CommandText = "Proc_UFJDYVoucher_ConfigCust_Filter";
            dParam.CommandType = CommandType.StoredProcedure;
            dParam.ProcParamters = "@SQLEx";
            dParam.Add("SQLEx", SQLEx, 1000);
            DataTable dt = DAccess.DataTable(dParam);
            Dispose();
            return dt;
        }

        /// <summary>FENLEREX_NCVoucher_BankAccount_Filter (called by UFLJTH_NCVoucher/FENLEREX_NCBankAccountManage.aspx.cs)</summary>
        public DataTable FENLEREX_NCVoucher_BankAccount_Filter(string SQLEx)
        {
            // Single-SQLEx filter; the returned table is whatever the procedure selects, passed on
            // without any change here.
            DbParamters dParam = new DbParamters();
            dParam.CommandText = "Proc_FENLEREX_NCVoucher_BankAccount_Filter";
            dParam.CommandType = CommandType.StoredProcedure;
            dParam.ProcParamters = "@SQLEx";
            dParam.Add("SQLEx", SQLEx, 1000);
            DataTable dt = DAccess.DataTable(dParam);
            Dispose();
            return dt;
        }

        /// <summary>UFJDYVoucher_ConfigAccSubj_InitFilter (called by UFJDYVoucher/UFJDYConfigSetAccSubjExcelCreBrowse.aspx.cs)</summary>
        public DataTable UFJDYVoucher_ConfigAccSubj_InitFilter(string OrganCode, int numCommID)
        {
            // Unlike the SQLEx filters, this one sends typed values, OrganCode as NVarChar and
            // numCommID as Int, so the caller builds no condition text.
            DbParamters dParam = new DbParamters();
            dParam.CommandText = "Proc_UFJDYVoucher_ConfigAccSubj_InitFilter";
            dParam.CommandType = CommandType.StoredProcedure;
            dParam.ProcParamters = "@OrganCode,@numCommID";
            dParam.Add("OrganCode", OrganCode, SqlDbType.NVarChar);
            dParam.Add("numCommID", numCommID, SqlDbType.Int);
            // The table is read before Dispose, so the result survives the release of DAccess.
            DataTable dt = DAccess.DataTable(dParam);
            Dispose();
            return dt;
        }

        /// <summary>FENLEREX_NCVoucher_ConfigAccountItem_Insert (called by UFLJTH_NCVoucher/FENLEREX_NCConfigSetAccountItemExcelInput.aspx.cs)</summary>
        public void FENLEREX_NCVoucher_ConfigAccountItem_Insert(string OrganCorp, int CommID, long FeeItemID, string BusinID, string ProjID, string CentionID)
        {
            // FeeItemID is the only BigInt here; BusinID, ProjID and CentionID are strings and go
            // as NVarChar, not as numbers.
            DbParamters dParam = new DbParamters();
            dParam.CommandText = "Proc_FENLEREX_NCVoucher_ConfigAccountItem_Insert";
            dParam.CommandType = CommandType.StoredProcedure;
            dParam.ProcParamters = "@OrganCorp,@CommID,@FeeItemID,@BusinID,@ProjID,@CentionID";
            dParam.Add("OrganCorp", OrganCorp, SqlDbType.NVarChar);
            dParam.Add("CommID", CommID, SqlDbType.Int);
            dParam.Add("FeeItemID", FeeItemID, SqlDbType.BigInt);
            dParam.Add("BusinID", BusinID, SqlDbType.NVarChar);
            dParam.Add("ProjID", ProjID, SqlDbType.NVarChar);
            dParam.Add("CentionID", CentionID, SqlDbType.NVarChar);
            // The Excute result is dropped; a failed insert shows up only as an exception from
            // DAccess.
            DAccess.Excute(dParam);
            Dispose();
        }

        /// <summary>UFJDYVoucher_ChargeMode_Filter (called by UFJDYVoucher/UFJDYChargeModeManage.aspx.cs)</summary>
        public DataTable UFJDYVoucher_ChargeMode_Filter(string SQLEx)
        {
            // Single-SQLEx filter, built the same way as the configuration filters above.
            DbParamters dParam = new DbParamters();
            dParam.CommandText = "Proc_UFJDYVoucher_ChargeMode_Filter";
            dParam.CommandType = CommandType.StoredProcedure;
            dParam.ProcParamters = "@SQLEx";
            dParam.Add("SQLEx", SQLEx, 1000);
            DataTable dt = DAccess.DataTable(dParam);
            Dispose();
            return dt;
        }

        /// <summary>UFJDYVoucher_ChargeMode_Insert (called by UFJDYVoucher/UFJDYChargeModeExcelInput.aspx.cs)</summary>
        public int UFJDYVoucher_ChargeMode_Insert(long OrgID, string Comm, int CommID, string ChargeModeCode, string ChargeModeName)
        {
            // This is the only insert in the file whose Excute result reaches the caller. OrgID
            // goes as BigInt, CommID as Int, and Comm, ChargeModeCode and ChargeModeName as
            // NVarChar.
            DbParamters dParam = new DbParamters();
            dParam.CommandText = "Proc_UFJDYVoucher_ChargeMode_Insert";
            dParam.CommandType = CommandType.StoredProcedure;
            dParam.ProcParamters = "@OrgID,@Comm,@CommID,@ChargeModeCode,@ChargeModeName";
            dParam.Add("OrgID", OrgID, SqlDbType.BigInt);
            dParam.Add("Comm", Comm, SqlDbType.NVarChar);
            dParam.Add("CommID", CommID, SqlDbType.Int);
            dParam.Add("ChargeModeCode", ChargeModeCode, SqlDbType.NVarChar);
            dParam.Add("ChargeModeName", ChargeModeName, SqlDbType.NVarChar);
            // n is stored before Dispose so the value can be returned after DAccess is released.
            int n = DAccess.Excute(dParam);
            Dispose();
            return n;
        }

        /// <summary>UFJDYVoucher_ConfigAccount_Filter (called by UFJDYVoucher/UFJDYConfigSetAccountManage.aspx.cs)</summary>
        public DataTable UFJDYVoucher_ConfigAccount_Filter(string SQLEx)
        {
            // Single-SQLEx filter; the procedure alone decides the columns of the returned table.
            DbParamters dParam = new DbParamters();
            dParam.CommandText = "Proc_UFJDYVoucher_ConfigAccount_Filter";
            dParam.CommandType = CommandType.StoredProcedure;
            dParam.ProcParamters = "@SQLEx";
            dParam.Add("SQLEx", SQLEx, 1000);
            DataTable dt = DAccess.DataTable(dParam);
            Dispose();
            return dt;
        }

        /// <summary>UFJDYVoucher_ConfigCust_Insert (called by UFJDYVoucher/UFJDYConfigSetCustExcelInput.aspx.cs)</summary>
        public void UFJDYVoucher_ConfigCust_Insert(string OrganCorp, int CommID, long CustID, string UFCustCode, string UFCustName)
        {
            // CustID is the BigInt key here; CommID goes as Int, and OrganCorp, UFCustCode and
            // UFCustName as NVarChar.
            DbParamters dParam = new DbParamters();
            dParam.CommandText = "Proc_UFJDYVoucher_ConfigCust_Insert";
            dParam.CommandType = CommandType.StoredProcedure;
            dParam.ProcParamters = "@OrganCorp,@CommID,@CustID,@UFCustCode,@UFCustName";
            dParam.Add("OrganCorp", OrganCorp, SqlDbType.NVarChar);
            dParam.Add("CommID", CommID, SqlDbType.Int);
            dParam.Add("CustID", CustID, SqlDbType.BigInt);
            dParam.Add("UFCustCode", UFCustCode, SqlDbType.NVarChar);
            dParam.Add("UFCustName", UFCustName, SqlDbType.NVarChar);
            DAccess.Excute(dParam);
            Dispose();
        }

        /// <summary>UFJDYVoucher_ConfigAccSubj_Filter (called by UFJDYVoucher/UFJDYConfigSetAccSubjManage.aspx.cs)</summary>
        public DataTable UFJDYVoucher_ConfigAccSubj_Filter(string SQLEx)
        {
            // Single-SQLEx filter over the account-subject configuration procedure.
            DbParamters dParam = new DbParamters();
            dParam.CommandText = "Proc_UFJDYVoucher_ConfigAccSubj_Filter";
            dParam.CommandType = CommandType.StoredProcedure;
            dParam.ProcParamters = "@SQLEx";
            dParam.Add("SQLEx", SQLEx, 1000);
            DataTable dt = DAccess.DataTable(dParam);
            Dispose();
            return dt;
        }

        /// <summary>FENLEREX_NCVoucher_ActuallyBody_Insert (called by UFLJTH_NCVoucher/FENLEREX_NCActuallyBodyExcelInput.aspx.cs)</summary>
        public void FENLEREX_NCVoucher_ActuallyBody_Insert(long ID, string UnitID, int UserID, string ActuallyBodyCode, string ActuallyBodyName, string ActuallyBodyMID)
        {
            // The opening ID (long as BigInt), UnitID (string) and UserID (int as Int) is shared
            // by the AccountBody, AccountItem and AccSubj inserts.
            DbParamters dParam = new DbParamters();
            dParam.CommandText = "Proc_FENLEREX_NCVoucher_ActuallyBody_Insert";
            dParam.CommandType = CommandType.StoredProcedure;
            dParam.ProcParamters = "@ID,@UnitID,@UserID,@ActuallyBodyCode,@ActuallyBodyName,@ActuallyBodyMID";
            dParam.Add("ID", ID, SqlDbType.BigInt);
            dParam.Add("UnitID", UnitID, SqlDbType.NVarChar);
            dParam.Add("UserID", UserID, SqlDbType.Int);
            dParam.Add("ActuallyBodyCode", ActuallyBodyCode, SqlDbType.NVarChar);
            dParam.Add("ActuallyBodyName", ActuallyBodyName, SqlDbType.NVarChar);
            dParam.Add("ActuallyBodyMID", ActuallyBodyMID, SqlDbType.NVarChar);
            // The Excute result is discarded and DAccess is released straight after.
            DAccess.Excute(dParam);
            Dispose();
        }

        /// <summary>UFJDYVoucher_Batch_Filter (called by UFJDYVoucher/UFJDYPushFeesEntryDetail.aspx.cs)</summary>
        public DataTable UFJDYVoucher_Batch_Filter(string SQLEx)
        {
            // Single-SQLEx filter; the result goes back unchanged to the caller.
            DbParamters dParam = new DbParamters();
            dParam.CommandText = "Proc_UFJDYVoucher_Batch_Filter";
            dParam.CommandType = CommandType.StoredProcedure;
            dParam.ProcParamters = "@SQLEx";
            dParam.Add("SQLEx", SQLEx, 1000);
            DataTable dt = DAccess.DataTable(dParam);
            Dispose();
            return dt;
        }

        /// <summary>FENLEREX_NCVoucher_PushRefHead_Filter (called by UFLJTH_NCVoucher/FENLEREX_NCPushFeesRefundEntryDetail.aspx.cs)</summary>
        public DataTable FENLEREX_NCVoucher_PushRefHead_Filter(string SQLEx)
        {
            // Single-SQLEx filter for refund push headers, built like the PushHead filter further
            // down.
            DbParamters dParam = new DbParamters();
            dParam.CommandText = "Proc_FENLEREX_NCVoucher_PushRefHead_Filter";
            dParam.CommandType = CommandType.StoredProcedure;
            dParam.ProcParamters = "@SQLEx";
            dParam.Add("SQLEx", SQLEx, 1000);
            DataTable dt = DAccess.DataTable(dParam);
            Dispose();
            return dt;
        }

        /// <summary>HSPR_LeaseContract_UpdateIsCAudit (called by RentalNew/NewLeaseRoomThdContractAuditManage.aspx.cs)</summary>
        public void HSPR_LeaseContract_UpdateIsCAudit(long ContID, int IsCAudit, string UserCode, string AuditMemo, string Roles)
        {
            // This is the only update-style procedure in the file. ContID goes as BigInt, IsCAudit
            // as Int, and UserCode, AuditMemo and Roles as NVarChar.
            DbParamters dParam = new DbParamters();
            dParam.CommandText = "Proc_HSPR_LeaseContract_UpdateIsCAudit";
            dParam.CommandType = CommandType.StoredProcedure;
            dParam.ProcParamters = "@ContID,@IsCAudit,@UserCode,@AuditMemo,@Roles";
            dParam.Add("ContID", ContID, SqlDbType.BigInt);
            dParam.Add("IsCAudit", IsCAudit, SqlDbType.Int);
            dParam.Add("UserCode", UserCode, SqlDbType.NVarChar);
            dParam.Add("AuditMemo", AuditMemo, SqlDbType.NVarChar);
            dParam.Add("Roles", Roles, SqlDbType.NVarChar);
            // Nothing is returned, so the caller cannot see from this method whether any contract
            // row changed.
            DAccess.Excute(dParam);
            Dispose();
        }

        /// <summary>FENLEREX_NCVoucher_ChargeMode_Insert (called by UFLJTH_NCVoucher/FENLEREX_NCChargeModeExcelInput.aspx.cs)</summary>
        public void FENLEREX_NCVoucher_ChargeMode_Insert(long CorpArchivesID, string OrganCorp, int CommID, string Code, string Name, string ID)
        {
            // ID is a string sent as NVarChar here, unlike the long ID of the *Body inserts. The
            // CorpArchivesID, OrganCorp, CommID, Code, Name, ID shape returns in
            // CashAccount_Insert, BusiClass_Insert and BankAccount_Insert.
            DbParamters dParam = new DbParamters();
            dParam.CommandText = "Proc_FENLEREX_NCVoucher_ChargeMode_Insert";
            dParam.CommandType = CommandType.StoredProcedure;
            dParam.ProcParamters = "@CorpArchivesID,@OrganCorp,@CommID,@Code,@Name,@ID";
            dParam.Add("CorpArchivesID", CorpArchivesID, SqlDbType.BigInt);
            dParam.Add("OrganCorp", OrganCorp, SqlDbType.NVarChar);
            dParam.Add("CommID", CommID, SqlDbType.Int);
            dParam.Add("Code", Code, SqlDbType.NVarChar);
            dParam.Add("Name", Name, SqlDbType.NVarChar);
            dParam.Add("ID", ID, SqlDbType.NVarChar);
            DAccess.Excute(dParam);
            Dispose();
        }

        /// <summary>FENLEREX_NCVoucher_AccountBody_Insert (called by UFLJTH_NCVoucher/FENLEREX_NCAccountBodyExcelInput.aspx.cs)</summary>
        public void FENLEREX_NCVoucher_AccountBody_Insert(long ID, string UnitID, int UserID, string ID1, string NAME)
        {
            // ID1 and NAME are strings next to the long ID. AccountItem_Insert takes the same five
            // parameters in the same order but calls a different procedure.
            DbParamters dParam = new DbParamters();
            dParam.CommandText = "Proc_FENLEREX_NCVoucher_AccountBody_Insert";
            dParam.CommandType = CommandType.StoredProcedure;
            dParam.ProcParamters = "@ID,@UnitID,@UserID,@ID1,@NAME";
            dParam.Add("ID", ID, SqlDbType.BigInt);
            dParam.Add("UnitID", UnitID, SqlDbType.NVarChar);
            dParam.Add("UserID", UserID, SqlDbType.Int);
            dParam.Add("ID1", ID1, SqlDbType.NVarChar);
            dParam.Add("NAME", NAME, SqlDbType.NVarChar);
            DAccess.Excute(dParam);
            Dispose();
        }

        /// <summary>FENLEREX_NCVoucher_ConfigOrganization_Insert (called by UFLJTH_NCVoucher/FENLEREX_NCConfigSetOrganizationExcelInput.aspx.cs)</summary>
        public void FENLEREX_NCVoucher_ConfigOrganization_Insert(string OrganCode, int CommID, string OrganizationName, string OrganizationCode, string CustFilesName, string ProjectName)
        {
            // Six values: CommID as Int and five NVarChar strings. ConfigOrganRefund_Insert sends
            // these same six plus TrusteePort.
            DbParamters dParam = new DbParamters();
            dParam.CommandText = "Proc_FENLEREX_NCVoucher_ConfigOrganization_Insert";
            dParam.CommandType = CommandType.StoredProcedure;
            dParam.ProcParamters = "@OrganCode,@CommID,@OrganizationName,@OrganizationCode,@CustFilesName,@ProjectName";
            dParam.Add("OrganCode", OrganCode, SqlDbType.NVarChar);
            dParam.Add("CommID", CommID, SqlDbType.Int);
            dParam.Add("OrganizationName", OrganizationName, SqlDbType.NVarChar);
            dParam.Add("OrganizationCode", OrganizationCode, SqlDbType.NVarChar);
            dParam.Add("CustFilesName", CustFilesName, SqlDbType.NVarChar);
            dParam.Add("ProjectName", ProjectName, SqlDbType.NVarChar);
            DAccess.Excute(dParam);
            Dispose();
        }

        /// <summary>FENLEREX_NCVoucher_ProjectItem_Filter (called by UFLJTH_NCVoucher/FENLEREX_NCProjectItemManage.aspx.cs)</summary>
        public DataTable FENLEREX_NCVoucher_ProjectItem_Filter(string SQLEx)
        {
            // Single-SQLEx filter for project items; the insert counterpart further down uses
            // typed parameters instead.
            DbParamters dParam = new DbParamters();
            dParam.CommandText = "Proc_FENLEREX_NCVoucher_ProjectItem_Filter";
            dParam.CommandType = CommandType.StoredProcedure;
            dParam.ProcParamters = "@SQLEx";
            dParam.Add("SQLEx", SQLEx, 1000);
            DataTable dt = DAccess.DataTable(dParam);
            Dispose();
            return dt;
        }

        /// <summary>FENLEREX_NCVoucher_Receiver_Filter (called by UFLJTH_NCVoucher/FENLEREX_NCReceiverManage.aspx.cs)</summary>
        public DataTable FENLEREX_NCVoucher_Receiver_Filter(string SQLEx)
        {
            // Single-SQLEx filter for receivers; the condition text is passed through unchanged.
            DbParamters dParam = new DbParamters();
            dParam.CommandText = "Proc_FENLEREX_NCVoucher_Receiver_Filter";
            dParam.CommandType = CommandType.StoredProcedure;
            dParam.ProcParamters = "@SQLEx";
            dParam.Add("SQLEx", SQLEx, 1000);
            DataTable dt = DAccess.DataTable(dParam);
            Dispose();
            return dt;
        }

        /// <summary>FENLEREX_NCVoucher_Receiver_Insert (called by UFLJTH_NCVoucher/FENLEREX_NCReceiverExcelInput.aspx.cs)</summary>
        public void FENLEREX_NCVoucher_Receiver_Insert(long StationID, string OrganCode, int CommID, string ReceiverMID, string ReceiverName, string ReceiverType, string ReceiverBank, string ReceiverCard)
        {
            // Eight values: StationID as BigInt, CommID as Int, and six NVarChar strings;
            // ReceiverBank and ReceiverCard are sent as text.
            DbParamters dParam = new DbParamters();
            dParam.CommandText = "Proc_FENLEREX_NCVoucher_Receiver_Insert";
            dParam.CommandType = CommandType.StoredProcedure;
            dParam.ProcParamters = "@StationID,@OrganCode,@CommID,@ReceiverMID,@ReceiverName,@ReceiverType,@ReceiverBank,@ReceiverCard";
            dParam.Add("StationID", StationID, SqlDbType.BigInt);
            dParam.Add("OrganCode", OrganCode, SqlDbType.NVarChar);
            dParam.Add("CommID", CommID, SqlDbType.Int);
            dParam.Add("ReceiverMID", ReceiverMID, SqlDbType.NVarChar);
            dParam.Add("ReceiverName", ReceiverName, SqlDbType.NVarChar);
            dParam.Add("ReceiverType", ReceiverType, SqlDbType.NVarChar);
            dParam.Add("ReceiverBank", ReceiverBank, SqlDbType.NVarChar);
            dParam.Add("ReceiverCard", ReceiverCard, SqlDbType.NVarChar);
            DAccess.Excute(dParam);
            Dispose();
        }

        /// <summary>FENLEREX_NCVoucher_CustFiles_Insert (called by UFLJTH_NCVoucher/FENLEREX_NCCustFilesExcelInput.aspx.cs)</summary>
        public void FENLEREX_NCVoucher_CustFiles_Insert(long ID, string CorpID, int CommID, string Column2, string Column3, string Column1)
        {
            // CorpID is a string sent as NVarChar, while CommID stays Int. The Column arguments go
            // out in the signature's order Column2, Column3, Column1, so callers must pass them in
            // that order, not by number.
            DbParamters dParam = new DbParamters();
            dParam.CommandText = "Proc_FENLEREX_NCVoucher_CustFiles_Insert";
            dParam.CommandType = CommandType.StoredProcedure;
            dParam.ProcParamters = "@ID,@CorpID,@CommID,@Column2,@Column3,@Column1";
            dParam.Add("ID", ID, SqlDbType.BigInt);
            dParam.Add("CorpID", CorpID, SqlDbType.NVarChar);
            dParam.Add("CommID", CommID, SqlDbType.Int);
            dParam.Add("Column2", Column2, SqlDbType.NVarChar);
            dParam.Add("Column3", Column3, SqlDbType.NVarChar);
            dParam.Add("Column1", Column1, SqlDbType.NVarChar);
            DAccess.Excute(dParam);
            Dispose();
        }

        /// <summary>FENLEREX_NCVoucher_ProjectItem_Insert (called by UFLJTH_NCVoucher/FENLEREX_NCProjectItemExcelInput.aspx.cs)</summary>
        public void FENLEREX_NCVoucher_ProjectItem_Insert(long StationID, string OrganCode, int CommID, string ProjectItemCode, string ProjectItemName, string ProjectItemID)
        {
            // Same StationID, OrganCode, CommID opening as Receiver_Insert, followed by three
            // NVarChar project-item fields.
            DbParamters dParam = new DbParamters();
            dParam.CommandText = "Proc_FENLEREX_NCVoucher_ProjectItem_Insert";
            dParam.CommandType = CommandType.StoredProcedure;
            dParam.ProcParamters = "@StationID,@OrganCode,@CommID,@ProjectItemCode,@ProjectItemName,@ProjectItemID";
            dParam.Add("StationID", StationID, SqlDbType.BigInt);
            dParam.Add("OrganCode", OrganCode, SqlDbType.NVarChar);
            dParam.Add("CommID", CommID, SqlDbType.Int);
            dParam.Add("ProjectItemCode", ProjectItemCode, SqlDbType.NVarChar);
            dParam.Add("ProjectItemName", ProjectItemName, SqlDbType.NVarChar);
            dParam.Add("ProjectItemID", ProjectItemID, SqlDbType.NVarChar);
            DAccess.Excute(dParam);
            Dispose();
        }

        /// <summary>FENLEREX_NCVoucher_PushHead_LastPushDate (called by UFLJTH_NCVoucher/FENLEREX_NCPushFeesChargeBrowse.aspx.cs)</summary>
        public string FENLEREX_NCVoucher_PushHead_LastPushDate(string OrganCode, int CommID, int InOutType)
        {
            // Reads a single value through DAccess.DataTable, not through a scalar call; CommID
            // and InOutType both go as Int.
            DbParamters dParam = new DbParamters();
            dParam.CommandText = "Proc_FENLEREX_NCVoucher_PushHead_LastPushDate";
            dParam.CommandType = CommandType.StoredProcedure;
            dParam.ProcParamters = "@OrganCode,@CommID,@InOutType";
            dParam.Add("OrganCode", OrganCode, SqlDbType.NVarChar);
            dParam.Add("CommID", CommID, SqlDbType.Int);
            dParam.Add("InOutType", InOutType, SqlDbType.Int);
            DataTable dt = DAccess.DataTable(dParam);
            Dispose();
            // Returns the first cell of the first row as text, or "" when the table has no rows or
            // no columns. A DBNull cell also becomes "" through DBNull.ToString, so "no date" and
            // "null date" look the same to the caller.
            return dt.Rows.Count > 0 && dt.Columns.Count > 0 ? dt.Rows[0][0].ToString() : "";
        }

        /// <summary>FENLEREX_NCVoucher_CustFiles_Filter (called by UFLJTH_NCVoucher/FENLEREX_NCCustFilesManage.aspx.cs)</summary>
        public DataTable FENLEREX_NCVoucher_CustFiles_Filter(string SQLEx)
        {
            // Single-SQLEx filter over customer files; it pairs by name with CustFiles_Insert, but
            // the two call separate procedures.
            DbParamters dParam = new DbParamters();
            dParam.CommandText = "Proc_FENLEREX_NCVoucher_CustFiles_Filter";
            dParam.CommandType = CommandType.StoredProcedure;
            dParam.ProcParamters = "@SQLEx";
            dParam.Add("SQLEx", SQLEx, 1000);
            DataTable dt = DAccess.DataTable(dParam);
            Dispose();
            return dt;
        }

        /// <summary>FENLEREX_NCVoucher_BusiClass_Insert (called by UFLJTH_NCVoucher/FENLEREX_NCBusiClassExcelInput.aspx.cs)</summary>
        public void FENLEREX_NCVoucher_BusiClass_Insert(long CorpArchivesID, string OrganCorp, int CommID, string Code, string Name, string ID, string Cention)
        {
            // Seven values: the ChargeMode_Insert shape with Cention added last as NVarChar.
            DbParamters dParam = new DbParamters();
            dParam.CommandText = "Proc_FENLEREX_NCVoucher_BusiClass_Insert";
            dParam.CommandType = CommandType.StoredProcedure;
            dParam.ProcParamters = "@CorpArchivesID,@OrganCorp,@CommID,@Code,@Name,@ID,@Cention";
            dParam.Add("CorpArchivesID", CorpArchivesID, SqlDbType.BigInt);
            dParam.Add("OrganCorp", OrganCorp, SqlDbType.NVarChar);
            dParam.Add("CommID", CommID, SqlDbType.Int);
            dParam.Add("Code", Code, SqlDbType.NVarChar);
            dParam.Add("Name", Name, SqlDbType.NVarChar);
            dParam.Add("ID", ID, SqlDbType.NVarChar);
            dParam.Add("Cention", Cention, SqlDbType.NVarChar);
            DAccess.Excute(dParam);
            Dispose();
        }

        /// <summary>FENLEREX_NCVoucher_Payer_Insert (called by UFLJTH_NCVoucher/FENLEREX_NCPayerExcelInput.aspx.cs)</summary>
        public void FENLEREX_NCVoucher_Payer_Insert(long ID, string CorpID, int CommID, string Column2, string Column3, string Column1, string Column4, string Column5)
        {
            // The Columns go out in the order 2, 3, 1, 4, 5, following the signature; CorpID is
            // NVarChar and ID is BigInt.
            DbParamters dParam = new DbParamters();
            dParam.CommandText = "Proc_FENLEREX_NCVoucher_Payer_Insert";
            dParam.CommandType = CommandType.StoredProcedure;
            dParam.ProcParamters = "@ID,@CorpID,@CommID,@Column2,@Column3,@Column1,@Column4,@Column5";
            dParam.Add("ID", ID, SqlDbType.BigInt);
            dParam.Add("CorpID", CorpID, SqlDbType.NVarChar);
            dParam.Add("CommID", CommID, SqlDbType.Int);
            dParam.Add("Column2", Column2, SqlDbType.NVarChar);
            dParam.Add("Column3", Column3, SqlDbType.NVarChar);
            dParam.Add("Column1", Column1, SqlDbType.NVarChar);
            dParam.Add("Column4", Column4, SqlDbType.NVarChar);
            dParam.Add("Column5", Column5, SqlDbType.NVarChar);
            DAccess.Excute(dParam);
            Dispose();
        }

        /// <summary>FENLEREX_NCVoucher_ConfigCustFiles_Filter (called by UFLJTH_NCVoucher/FENLEREX_NCConfigSetCustFilesManage.aspx.cs)</summary>
        public DataTable FENLEREX_NCVoucher_ConfigCustFiles_Filter(string SQLEx)
        {
            // Single-SQLEx filter over the customer-file configuration procedure.
            DbParamters dParam = new DbParamters();
            dParam.CommandText = "Proc_FENLEREX_NCVoucher_ConfigCustFiles_Filter";
            dParam.CommandType = CommandType.StoredProcedure;
            dParam.ProcParamters = "@SQLEx";
            dParam.Add("SQLEx", SQLEx, 1000);
            DataTable dt = DAccess.DataTable(dParam);
            Dispose();
            return dt;
        }

        /// <summary>FENLEREX_NCVoucher_AccSubj_Insert (called by UFLJTH_NCVoucher/FENLEREX_NCAccSubjExcelInput.aspx.cs)</summary>
        public void FENLEREX_NCVoucher_AccSubj_Insert(long ID, string UnitID, int UserID, string SubjCode, string SubjName, string DispName, string SubjType)
        {
            // Seven values: the ID, UnitID, UserID opening plus SubjCode, SubjName, DispName and
            // SubjType, all four as NVarChar.
            DbParamters dParam = new DbParamters();
            dParam.CommandText = "Proc_FENLEREX_NCVoucher_AccSubj_Insert";
            dParam.CommandType = CommandType.StoredProcedure;
            dParam.ProcParamters = "@ID,@UnitID,@UserID,@SubjCode,@SubjName,@DispName,@SubjType";
            dParam.Add("ID", ID, SqlDbType.BigInt);
            dParam.Add("UnitID", UnitID, SqlDbType.NVarChar);
            dParam.Add("UserID", UserID, SqlDbType.Int);
            dParam.Add("SubjCode", SubjCode, SqlDbType.NVarChar);
            dParam.Add("SubjName", SubjName, SqlDbType.NVarChar);
            dParam.Add("DispName", DispName, SqlDbType.NVarChar);
            dParam.Add("SubjType", SubjType, SqlDbType.NVarChar);
            DAccess.Excute(dParam);
            Dispose();
        }

        /// <summary>FENLEREX_NCVoucher_PushHead_Filter (called by UFLJTH_NCVoucher/FENLEREX_NCPushFeesEntryDetail.aspx.cs)</summary>
        public DataTable FENLEREX_NCVoucher_PushHead_Filter(string SQLEx)
        {
            // Single-SQLEx filter for push headers; compare PushHead_LastPushDate, which takes
            // typed values instead.
            DbParamters dParam = new DbParamters();
            dParam.CommandText = "Proc_FENLEREX_NCVoucher_PushHead_Filter";
            dParam.CommandType = CommandType.StoredProcedure;
            dParam.ProcParamters = "@SQLEx";
            dParam.Add("SQLEx", SQLEx, 1000);
            DataTable dt = DAccess.DataTable(dParam);
            Dispose();
            return dt;
        }

        /// <summary>FENLEREX_NCVoucher_AccountItem_Filter (called by UFLJTH_NCVoucher/FENLEREX_NCAccountItemManage.aspx.cs)</summary>
        public DataTable FENLEREX_NCVoucher_AccountItem_Filter(string SQLEx)
        {
            // Single-SQLEx filter over account items; Dispose follows the read as in every other
            // method here.
            DbParamters dParam = new DbParamters();
            dParam.CommandText = "Proc_FENLEREX_NCVoucher_AccountItem_Filter";
            dParam.CommandType = CommandType.StoredProcedure;
            dParam.ProcParamters = "@SQLEx";
            dParam.Add("SQLEx", SQLEx, 1000);
            DataTable dt = DAccess.DataTable(dParam);
            Dispose();
            return dt;
        }

        /// <summary>FENLEREX_NCVoucher_Project_Insert (called by UFLJTH_NCVoucher/FENLEREX_NCProjectExcelInput.aspx.cs)</summary>
        public void FENLEREX_NCVoucher_Project_Insert(long ID, string CorpID, int CommID, string Column2, string Column3, string Column1)
        {
            // Same six parameters, types and Column order (2, 3, 1) as CustFiles_Insert, but a
            // different procedure.
            DbParamters dParam = new DbParamters();
            dParam.CommandText = "Proc_FENLEREX_NCVoucher_Project_Insert";
            dParam.CommandType = CommandType.StoredProcedure;
            dParam.ProcParamters = "@ID,@CorpID,@CommID,@Column2,@Column3,@Column1";
            dParam.Add("ID", ID, SqlDbType.BigInt);
            dParam.Add("CorpID", CorpID, SqlDbType.NVarChar);
            dParam.Add("CommID", CommID, SqlDbType.Int);
            dParam.Add("Column2", Column2, SqlDbType.NVarChar);
            dParam.Add("Column3", Column3, SqlDbType.NVarChar);
            dParam.Add("Column1", Column1, SqlDbType.NVarChar);
            DAccess.Excute(dParam);
            Dispose();
        }

        /// <summary>FENLEREX_NCVoucher_Organization_Insert (called by UFLJTH_NCVoucher/FENLEREX_NCOrganizationExcelInput.aspx.cs)</summary>
        public void FENLEREX_NCVoucher_Organization_Insert(long ID, string CorpID, int CommID, string Column2, string Column3, string Column1, string Column5)
        {
            // Column5 follows Column1 and there is no Column4, so the values go out as 2, 3, 1, 5
            // after ID, CorpID and CommID.
            DbParamters dParam = new DbParamters();
            dParam.CommandText = "Proc_FENLEREX_NCVoucher_Organization_Insert";
            dParam.CommandType = CommandType.StoredProcedure;
            dParam.ProcParamters = "@ID,@CorpID,@CommID,@Column2,@Column3,@Column1,@Column5";
            dParam.Add("ID", ID, SqlDbType.BigInt);
            dParam.Add("CorpID", CorpID, SqlDbType.NVarChar);
            dParam.Add("CommID", CommID, SqlDbType.Int);
            dParam.Add("Column2", Column2, SqlDbType.NVarChar);
            dParam.Add("Column3", Column3, SqlDbType.NVarChar);
            dParam.Add("Column1", Column1, SqlDbType.NVarChar);
            dParam.Add("Column5", Column5, SqlDbType.NVarChar);
            DAccess.Excute(dParam);
            Dispose();
        }

        /// <summary>FENLEREX_NCVoucher_ConfigChargeModeRefund_Filter (called by UFLJTH_NCVoucher/FENLEREX_NCConfigSetChargeModeRefundManage.aspx.cs)</summary>
        public DataTable FENLEREX_NCVoucher_ConfigChargeModeRefund_Filter(string SQLEx)
        {
            // Single-SQLEx filter; this is the refund counterpart of ConfigChargeMode_Filter, with
            // a separate procedure.
            DbParamters dParam = new DbParamters();
            dParam.CommandText = "Proc_FENLEREX_NCVoucher_ConfigChargeModeRefund_Filter";
            dParam.CommandType = CommandType.StoredProcedure;
            dParam.ProcParamters = "@SQLEx";
            dParam.Add("SQLEx", SQLEx, 1000);
            DataTable dt = DAccess.DataTable(dParam);
            Dispose();
            return dt;
        }

        /// <summary>FENLEREX_NCVoucher_CashAccount_Filter (called by UFLJTH_NCVoucher/FENLEREX_NCCashAccountManage.aspx.cs)</summary>
        public DataTable FENLEREX_NCVoucher_CashAccount_Filter(string SQLEx)
        {
            // Single-SQLEx filter over cash accounts; the table is returned after DAccess is
            // released.
            DbParamters dParam = new DbParamters();
            dParam.CommandText = "Proc_FENLEREX_NCVoucher_CashAccount_Filter";
            dParam.CommandType = CommandType.StoredProcedure;
            dParam.ProcParamters = "@SQLEx";
            dParam.Add("SQLEx", SQLEx, 1000);
            DataTable dt = DAccess.DataTable(dParam);
            Dispose();
            return dt;
        }

        /// <summary>FENLEREX_NCVoucher_Project_Filter (called by UFLJTH_NCVoucher/FENLEREX_NCProjectManage.aspx.cs)</summary>
        public DataTable FENLEREX_NCVoucher_Project_Filter(string SQLEx)
        {
            // Single-SQLEx filter over projects, matching Project_Insert by name only.
            DbParamters dParam = new DbParamters();
            dParam.CommandText = "Proc_FENLEREX_NCVoucher_Project_Filter";
            dParam.CommandType = CommandType.StoredProcedure;
            dParam.ProcParamters = "@SQLEx";
            dParam.Add("SQLEx", SQLEx, 1000);
            DataTable dt = DAccess.DataTable(dParam);
            Dispose();
            return dt;
        }

        /// <summary>FENLEREX_NCVoucher_ConfigOrganRefund_Filter (called by UFLJTH_NCVoucher/FENLEREX_NCConfigSetOrganRefundManage.aspx.cs)</summary>
        public DataTable FENLEREX_NCVoucher_ConfigOrganRefund_Filter(string SQLEx)
        {
            // Single-SQLEx filter for the refund variant of the organization configuration.
            DbParamters dParam = new DbParamters();
            dParam.CommandText = "Proc_FENLEREX_NCVoucher_ConfigOrganRefund_Filter";
            dParam.CommandType = CommandType.StoredProcedure;
            dParam.ProcParamters = "@SQLEx";
            dParam.Add("SQLEx", SQLEx, 1000);
            DataTable dt = DAccess.DataTable(dParam);
            Dispose();
            return dt;
        }

        /// <summary>FENLEREX_NCVoucher_ConfigAccountItem_Filter (called by UFLJTH_NCVoucher/FENLEREX_NCConfigSetAccountItemManage.aspx.cs)</summary>
        public DataTable FENLEREX_NCVoucher_ConfigAccountItem_Filter(string SQLEx)
        {
            // Single-SQLEx filter over the account-item configuration written by
            // ConfigAccountItem_Insert's procedure family.
            DbParamters dParam = new DbParamters();
            dParam.CommandText = "Proc_FENLEREX_NCVoucher_ConfigAccountItem_Filter";
            dParam.CommandType = CommandType.StoredProcedure;
            dParam.ProcParamters = "@SQLEx";
            dParam.Add("SQLEx", SQLEx, 1000);
            DataTable dt = DAccess.DataTable(dParam);
            Dispose();
            return dt;
        }

        /// <summary>FENLEREX_NCVoucher_ChargeMode_Filter (called by UFLJTH_NCVoucher/FENLEREX_NCChargeModeManage.aspx.cs)</summary>
        public DataTable FENLEREX_NCVoucher_ChargeMode_Filter(string SQLEx)
        {
            // Single-SQLEx filter over charge modes, separate from the
            // UFJDYVoucher_ChargeMode_Filter procedure.
            DbParamters dParam = new DbParamters();
            dParam.CommandText = "Proc_FENLEREX_NCVoucher_ChargeMode_Filter";
            dParam.CommandType = CommandType.StoredProcedure;
            dParam.ProcParamters = "@SQLEx";
            dParam.Add("SQLEx", SQLEx, 1000);
            DataTable dt = DAccess.DataTable(dParam);
            Dispose();
            return dt;
        }

        /// <summary>FENLEREX_NCVoucher_ConfigOrganization_Filter (called by UFLJTH_NCVoucher/FENLEREX_NCConfigSetOrganizationManage.aspx.cs)</summary>
        public DataTable FENLEREX_NCVoucher_ConfigOrganization_Filter(string SQLEx)
        {
            // Single-SQLEx filter over organization configuration rows.
            DbParamters dParam = new DbParamters();
            dParam.CommandText = "Proc_FENLEREX_NCVoucher_ConfigOrganization_Filter";
            dParam.CommandType = CommandType.StoredProcedure;
            dParam.ProcParamters = "@SQLEx";
            dParam.Add("SQLEx", SQLEx, 1000);
            DataTable dt = DAccess.DataTable(dParam);
            Dispose();
            return dt;
        }

        /// <summary>FENLEREX_NCVoucher_BusiClass_Filter (called by UFLJTH_NCVoucher/FENLEREX_NCBusiClassManage.aspx.cs)</summary>
        public DataTable FENLEREX_NCVoucher_BusiClass_Filter(string SQLEx)
        {
            // Single-SQLEx filter over business classes.
            DbParamters dParam = new DbParamters();
            dParam.CommandText = "Proc_FENLEREX_NCVoucher_BusiClass_Filter";
            dParam.CommandType = CommandType.StoredProcedure;
            dParam.ProcParamters = "@SQLEx";
            dParam.Add("SQLEx", SQLEx, 1000);
            DataTable dt = DAccess.DataTable(dParam);
            Dispose();
            return dt;
        }

        /// <summary>FENLEREX_NCVoucher_ConfigOrganRefund_Insert (called by UFLJTH_NCVoucher/FENLEREX_NCConfigSetOrganRefundExcelInput.aspx.cs)</summary>
        public void FENLEREX_NCVoucher_ConfigOrganRefund_Insert(string OrganCode, int CommID, string OrganizationName, string OrganizationCode, string CustFilesName, string ProjectName, string TrusteePort)
        {
            // Seven values, the ConfigOrganization_Insert set with TrusteePort appended as the
            // last NVarChar.
            DbParamters dParam = new DbParamters();
            dParam.CommandText = "Proc_FENLEREX_NCVoucher_ConfigOrganRefund_Insert";
            dParam.CommandType = CommandType.StoredProcedure;
            dParam.ProcParamters = "@OrganCode,@CommID,@OrganizationName,@OrganizationCode,@CustFilesName,@ProjectName,@TrusteePort";
            dParam.Add("OrganCode", OrganCode, SqlDbType.NVarChar);
            dParam.Add("CommID", CommID, SqlDbType.Int);
            dParam.Add("OrganizationName", OrganizationName, SqlDbType.NVarChar);
            dParam.Add("OrganizationCode", OrganizationCode, SqlDbType.NVarChar);
            dParam.Add("CustFilesName", CustFilesName, SqlDbType.NVarChar);
            dParam.Add("ProjectName", ProjectName, SqlDbType.NVarChar);
            dParam.Add("TrusteePort", TrusteePort, SqlDbType.NVarChar);
            DAccess.Excute(dParam);
            Dispose();
        }

        /// <summary>FENLEREX_NCVoucher_AccSubj_Filter (called by UFLJTH_NCVoucher/FENLEREX_NCAccSubjManage.aspx.cs)</summary>
        public DataTable FENLEREX_NCVoucher_AccSubj_Filter(string SQLEx)
        {
            // Single-SQLEx filter over account subjects.
            DbParamters dParam = new DbParamters();
            dParam.CommandText = "Proc_FENLEREX_NCVoucher_AccSubj_Filter";
            dParam.CommandType = CommandType.StoredProcedure;
            dParam.ProcParamters = "@SQLEx";
            dParam.Add("SQLEx", SQLEx, 1000);
            DataTable dt = DAccess.DataTable(dParam);
            Dispose();
            return dt;
        }

        /// <summary>FENLEREX_NCVoucher_Organization_Filter (called by UFLJTH_NCVoucher/FENLEREX_NCOrganizationManage.aspx.cs)</summary>
        public DataTable FENLEREX_NCVoucher_Organization_Filter(string SQLEx)
        {
            // Single-SQLEx filter over organizations.
            DbParamters dParam = new DbParamters();
            dParam.CommandText = "Proc_FENLEREX_NCVoucher_Organization_Filter";
            dParam.CommandType = CommandType.StoredProcedure;
            dParam.ProcParamters = "@SQLEx";
            dParam.Add("SQLEx", SQLEx, 1000);
            DataTable dt = DAccess.DataTable(dParam);
            Dispose();
            return dt;
        }

        /// <summary>FENLEREX_NCVoucher_CashAccount_Insert (called by UFLJTH_NCVoucher/FENLEREX_NCCashAccountExcelInput.aspx.cs)</summary>
        public void FENLEREX_NCVoucher_CashAccount_Insert(long CorpArchivesID, string OrganCorp, int CommID, string Code, string Name, string ID)
        {
            // The parameter list is identical to FENLEREX_NCVoucher_ChargeMode_Insert, including
            // ID as NVarChar; only the procedure differs.
            DbParamters dParam = new DbParamters();
            dParam.CommandText = "Proc_FENLEREX_NCVoucher_CashAccount_Insert";
            dParam.CommandType = CommandType.StoredProcedure;
            dParam.ProcParamters = "@CorpArchivesID,@OrganCorp,@CommID,@Code,@Name,@ID";
            dParam.Add("CorpArchivesID", CorpArchivesID, SqlDbType.BigInt);
            dParam.Add("OrganCorp", OrganCorp, SqlDbType.NVarChar);
            dParam.Add("CommID", CommID, SqlDbType.Int);
            dParam.Add("Code", Code, SqlDbType.NVarChar);
            dParam.Add("Name", Name, SqlDbType.NVarChar);
            dParam.Add("ID", ID, SqlDbType.NVarChar);
            DAccess.Excute(dParam);
            Dispose();
        }

        /// <summary>FENLEREX_NCVoucher_ConfigChargeMode_Filter (called by UFLJTH_NCVoucher/FENLEREX_NCConfigSetChargeModeManage.aspx.cs)</summary>
        public DataTable FENLEREX_NCVoucher_ConfigChargeMode_Filter(string SQLEx)
        {
            // Single-SQLEx filter over charge-mode configuration.
            DbParamters dParam = new DbParamters();
            dParam.CommandText = "Proc_FENLEREX_NCVoucher_ConfigChargeMode_Filter";
            dParam.CommandType = CommandType.StoredProcedure;
            dParam.ProcParamters = "@SQLEx";
            dParam.Add("SQLEx", SQLEx, 1000);
            DataTable dt = DAccess.DataTable(dParam);
            Dispose();
            return dt;
        }

        /// <summary>FENLEREX_NCVoucher_Payer_Filter (called by UFLJTH_NCVoucher/FENLEREX_NCPayerManage.aspx.cs)</summary>
        public DataTable FENLEREX_NCVoucher_Payer_Filter(string SQLEx)
        {
            // Single-SQLEx filter over payers.
            DbParamters dParam = new DbParamters();
            dParam.CommandText = "Proc_FENLEREX_NCVoucher_Payer_Filter";
            dParam.CommandType = CommandType.StoredProcedure;
            dParam.ProcParamters = "@SQLEx";
            dParam.Add("SQLEx", SQLEx, 1000);
            DataTable dt = DAccess.DataTable(dParam);
            Dispose();
            return dt;
        }

        /// <summary>FENLEREX_NCVoucher_AccountItem_Insert (called by UFLJTH_NCVoucher/FENLEREX_NCAccountItemExcelInput.aspx.cs)</summary>
        public void FENLEREX_NCVoucher_AccountItem_Insert(long ID, string UnitID, int UserID, string ID1, string NAME)
        {
            // Same five parameters and types as AccountBody_Insert: long ID as BigInt, UserID as
            // Int, and UnitID, ID1 and NAME as NVarChar.
            DbParamters dParam = new DbParamters();
            dParam.CommandText = "Proc_FENLEREX_NCVoucher_AccountItem_Insert";
            dParam.CommandType = CommandType.StoredProcedure;
            dParam.ProcParamters = "@ID,@UnitID,@UserID,@ID1,@NAME";
            dParam.Add("ID", ID, SqlDbType.BigInt);
            dParam.Add("UnitID", UnitID, SqlDbType.NVarChar);
            dParam.Add("UserID", UserID, SqlDbType.Int);
            dParam.Add("ID1", ID1, SqlDbType.NVarChar);
            dParam.Add("NAME", NAME, SqlDbType.NVarChar);
            DAccess.Excute(dParam);
            Dispose();
        }

        /// <summary>FENLEREX_NCVoucher_ActuallyBody_Filter (called by UFLJTH_NCVoucher/FENLEREX_NCActuallyBodyManage.aspx.cs)</summary>
        public DataTable FENLEREX_NCVoucher_ActuallyBody_Filter(string SQLEx)
        {
            // Single-SQLEx filter over actually-body rows.
            DbParamters dParam = new DbParamters();
            dParam.CommandText = "Proc_FENLEREX_NCVoucher_ActuallyBody_Filter";
            dParam.CommandType = CommandType.StoredProcedure;
            dParam.ProcParamters = "@SQLEx";
            dParam.Add("SQLEx", SQLEx, 1000);
            DataTable dt = DAccess.DataTable(dParam);
            Dispose();
            return dt;
        }

        /// <summary>FENLEREX_NCVoucher_BankAccount_Insert (called by UFLJTH_NCVoucher/FENLEREX_NCBankAccountExcelInput.aspx.cs)</summary>
        public void FENLEREX_NCVoucher_BankAccount_Insert(long CorpArchivesID, string OrganCorp, int CommID, string Code, string Name, string ID, string P7, string BankDoc, string BankType)
        {
            // Nine values, the most among the FENLEREX inserts: CorpArchivesID as BigInt, CommID
            // as Int, and seven NVarChar strings ending with P7, BankDoc and BankType.
            DbParamters dParam = new DbParamters();
            dParam.CommandText = "Proc_FENLEREX_NCVoucher_BankAccount_Insert";
            dParam.CommandType = CommandType.StoredProcedure;
            dParam.ProcParamters = "@CorpArchivesID,@OrganCorp,@CommID,@Code,@Name,@ID,@P7,@BankDoc,@BankType";
            dParam.Add("CorpArchivesID", CorpArchivesID, SqlDbType.BigInt);
            dParam.Add("OrganCorp", OrganCorp, SqlDbType.NVarChar);
            dParam.Add("CommID", CommID, SqlDbType.Int);
            dParam.Add("Code", Code, SqlDbType.NVarChar);
            dParam.Add("Name", Name, SqlDbType.NVarChar);
            dParam.Add("ID", ID, SqlDbType.NVarChar);
            dParam.Add("P7", P7, SqlDbType.NVarChar);
            dParam.Add("BankDoc", BankDoc, SqlDbType.NVarChar);
            dParam.Add("BankType", BankType, SqlDbType.NVarChar);
            // The Excute result is dropped and DAccess is released before the method returns.
            DAccess.Excute(dParam);
            Dispose();
        }

        /// <summary>FENLEREX_NCVoucher_AccountBody_Filter (called by UFLJTH_NCVoucher/FENLEREX_NCAccountBodyManage.aspx.cs)</summary>
        public DataTable FENLEREX_NCVoucher_AccountBody_Filter(string SQLEx)
        {
            // Single-SQLEx filter over account bodies; like every method in the file, it makes one
            // database call and then disposes.
            DbParamters dParam = new DbParamters();
            dParam.CommandText = "Proc_FENLEREX_NCVoucher_AccountBody_Filter";
            dParam.CommandType = CommandType.StoredProcedure;
            dParam.ProcParamters = "@SQLEx";
            dParam.Add("SQLEx", SQLEx, 1000);
            DataTable dt = DAccess.DataTable(dParam);
            Dispose();
            return dt;
        }
    }
}

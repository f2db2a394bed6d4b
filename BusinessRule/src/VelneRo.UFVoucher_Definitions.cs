/*
 * Wraps stored procedures for a set of voucher reference tables, one region per table. Each method
 * builds a new DbParamters, names a procedure of the form Proc_UFVoucher_<Table>_<Action>, marks
 * it as a stored procedure, lists the parameter names in ProcParamters, adds each value in that
 * same order, runs it through DAccess and then calls Dispose. Delete and insert methods go through
 * DAccess.Excute and return nothing. Filter methods go through DAccess.DataTable and return the
 * table. The subject-type region has only insert and filter; the fourteen regions after it each
 * have delete, insert and filter. Methods share no state with one another except DAccess and
 * whatever Dispose acts on.
 */
using System;
using System.Data;
using KernelDev.DataAccess;
using DBComTables;

namespace BusinessRule
{
	public partial class VelneRo
	{
        #region 科目分类
        /// <summary>
        /// Sends four values and no IID, OrganCode or CommID, unlike every later region.
        /// SubjectTypeID is an Int64, while SubjectTypePID is a string, so the two identifiers
        /// travel in different forms.
        /// </summary>
        public void UFVoucher_SubjectType_Insert(Int64 SubjectTypeID,string SubjectTypeCode,string SubjectTypeName,string SubjectTypePID)
        {
             // A fresh DbParamters is made on each call, so no parameter from an earlier call is
             // carried into this one.
             KernelDev.DataAccess.DbParamters dParam = new KernelDev.DataAccess.DbParamters();

             dParam.CommandText = "Proc_UFVoucher_SubjectType_Insert";
             dParam.CommandType = CommandType.StoredProcedure;
             // The @-prefixed names here match the names given to Add below, without the prefix
             // and in the same order. Adding or renaming a parameter means changing both places,
             // as every method in this file keeps them in step.
             dParam.ProcParamters = "@SubjectTypeID,@SubjectTypeCode,@SubjectTypeName,@SubjectTypePID";
             dParam.Add("SubjectTypeID",SubjectTypeID,30);
             dParam.Add("SubjectTypeCode",SubjectTypeCode,30);
             dParam.Add("SubjectTypeName",SubjectTypeName,50);
             dParam.Add("SubjectTypePID",SubjectTypePID,30);

             // Dispose is reached only if Excute returns normally, because no try/finally wraps
             // the call. The caller gets back no row count and no key.
             DAccess.Excute(dParam);
             Dispose();
        }
        /// <summary>
        /// Passes SQLEx unchanged as the only input of the filter procedure and returns the
        /// DataTable that DAccess builds from the result.
        /// </summary>
        public DataTable UFVoucher_SubjectType_Filter(string SQLEx)
        {
            KernelDev.DataAccess.DbParamters dParam = new KernelDev.DataAccess.DbParamters();
            dParam.CommandText = "Proc_UFVoucher_SubjectType_Filter";
            dParam.CommandType = CommandType.StoredProcedure;
            dParam.ProcParamters = "@SQLEx";
            dParam.Add("SQLEx", SQLEx,1000);
            // The result is held in dt before Dispose runs, and that same reference is what the
            // method returns.
            DataTable dt = DAccess.DataTable(dParam);
            Dispose();
            return dt;
        }
        #endregion


        #region 现金流量项目
        /// <summary>
        /// IID is the only value the delete procedure receives. No OrganCode or CommID narrows
        /// which row is meant.
        /// </summary>
        public void UFVoucher_CashFlow_Delete(Int64 IID)
        {
            KernelDev.DataAccess.DbParamters dParam = new KernelDev.DataAccess.DbParamters();
            dParam.CommandText = "Proc_UFVoucher_CashFlow_Delete";
            dParam.CommandType = CommandType.StoredProcedure;
            dParam.ProcParamters = "@IID";
            // SqlDbType.BigInt is a 64-bit type, so every Int64 IID fits without narrowing.
            dParam.Add("IID", IID, SqlDbType.BigInt);
            DAccess.Excute(dParam);
            Dispose();
        }
        /// <summary>
        /// The signature order is the same as the ProcParamters order: IID, OrganCode,
        /// CashFlowCode, CashFlowName, CashFlowType, CommID, CashFlowPID, CashFlowID. Besides the
        /// Int64 IID, two more identifiers, CashFlowPID and CashFlowID, are passed as strings.
        /// </summary>
        public void UFVoucher_CashFlow_Insert(Int64 IID,string OrganCode,string CashFlowCode,string CashFlowName,Int32 CashFlowType,Int32 CommID,string CashFlowPID,string CashFlowID)
        {
            KernelDev.DataAccess.DbParamters dParam = new KernelDev.DataAccess.DbParamters();

            dParam.CommandText = "Proc_UFVoucher_CashFlow_Insert";
            dParam.CommandType = CommandType.StoredProcedure;
            dParam.ProcParamters = "@IID,@OrganCode,@CashFlowCode,@CashFlowName,@CashFlowType,@CommID,@CashFlowPID,@CashFlowID";
            dParam.Add("IID", IID, SqlDbType.BigInt);
            dParam.Add("OrganCode", OrganCode, 20);
            dParam.Add("CashFlowCode", CashFlowCode, 20);
            dParam.Add("CashFlowName", CashFlowName, 100);
            // CashFlowType is an Int32 but is sent as SqlDbType.SmallInt, a 16-bit type that holds
            // only -32768 to 32767. A value of 5 fits unchanged; 40000 cannot be represented by
            // this parameter type.
            dParam.Add("CashFlowType", CashFlowType, SqlDbType.SmallInt);
            // CommID is an Int32 sent as SqlDbType.Int, which has the same 32-bit width, so every
            // CommID value fits.
            dParam.Add("CommID", CommID, SqlDbType.Int);
            dParam.Add("CashFlowPID", CashFlowPID, 30);
            dParam.Add("CashFlowID", CashFlowID, 30);
            // Insert and delete in this region both go through Excute, so neither tells the caller
            // whether a row was affected.
            DAccess.Excute(dParam);
            Dispose();
        }
        /// <summary>
        /// Same flow as the other filter methods: the SQLEx string is handed to the cash-flow
        /// filter procedure and the resulting DataTable is returned.
        /// </summary>
        public DataTable UFVoucher_CashFlow_Filter(string SQLEx)
        {
            KernelDev.DataAccess.DbParamters dParam = new KernelDev.DataAccess.DbParamters();
            dParam.CommandText = "Proc_UFVoucher_CashFlow_Filter";
            dParam.CommandType = CommandType.StoredProcedure;
            dParam.ProcParamters = "@SQLEx";
            dParam.Add("SQLEx", SQLEx, 1000);
            DataTable dt = DAccess.DataTable(dParam);
            Dispose();
            return dt;
        }
        #endregion

        #region UF_Dsign
        /// <summary>
        /// Deletes through the Dsign procedure with the Int64 IID as its single BigInt parameter.
        /// </summary>
        public void UFVoucher_Dsign_Delete(Int64 IID)
        {
            KernelDev.DataAccess.DbParamters dParam = new KernelDev.DataAccess.DbParamters();
            dParam.CommandText = "Proc_UFVoucher_Dsign_Delete";
            dParam.CommandType = CommandType.StoredProcedure;
            dParam.ProcParamters = "@IID";
            dParam.Add("IID", IID, SqlDbType.BigInt);
            DAccess.Excute(dParam);
            Dispose();
        }
        /// <summary>
        /// CommID comes last here, after DsignName, both in the signature and in ProcParamters.
        /// DsignSeq is a string, not a number, so any ordering of it is done on text by whatever
        /// reads it.
        /// </summary>
        public void UFVoucher_Dsign_Insert(Int64 IID, string OrganCode, string DsignSeq, string DsignName, Int32 CommID)
        {
            KernelDev.DataAccess.DbParamters dParam = new KernelDev.DataAccess.DbParamters();
            dParam.CommandText = "Proc_UFVoucher_Dsign_Insert";
            dParam.CommandType = CommandType.StoredProcedure;
            dParam.ProcParamters = "@IID,@OrganCode,@DsignSeq,@DsignName,@CommID";
            dParam.Add("IID", IID, SqlDbType.BigInt);
            dParam.Add("OrganCode", OrganCode, 20);
            // DsignSeq gets the numeric argument 10 and DsignName gets 20, the smallest values
            // given to any string field in this file.
            dParam.Add("DsignSeq", DsignSeq, 10);
            dParam.Add("DsignName", DsignName, 20);
            dParam.Add("CommID", CommID, SqlDbType.Int);
            DAccess.Excute(dParam);
            Dispose();
        }
        /// <summary>
        /// Returns the DataTable read by the Dsign filter procedure for the given SQLEx.
        /// </summary>
        public DataTable UFVoucher_Dsign_Filter(string SQLEx)
        {
            KernelDev.DataAccess.DbParamters dParam = new KernelDev.DataAccess.DbParamters();
            dParam.CommandText = "Proc_UFVoucher_Dsign_Filter";
            dParam.CommandType = CommandType.StoredProcedure;
            dParam.ProcParamters = "@SQLEx";
            dParam.Add("SQLEx", SQLEx, 1000);
            DataTable dt = DAccess.DataTable(dParam);
            Dispose();
            return dt;
        }
        #endregion

        #region 辅助核算项定义表
        /// <summary>
        /// Deletes one auxiliary definition row by IID, using the same single-parameter pattern as
        /// every delete here.
        /// </summary>
        public void UFVoucher_Auxiliary_Delete(Int64 IID)
        {
            KernelDev.DataAccess.DbParamters dParam = new KernelDev.DataAccess.DbParamters();
            dParam.CommandText = "Proc_UFVoucher_Auxiliary_Delete";
            dParam.CommandType = CommandType.StoredProcedure;
            dParam.ProcParamters = "@IID";
            dParam.Add("IID", IID, SqlDbType.BigInt);
            DAccess.Excute(dParam);
            Dispose();
        }
        /// <summary>
        /// Takes twenty-one values: IID, OrganCode, CommID, five numbered code/name pairs and eight
        /// further Aux*Name strings. All but three are strings passed by position, so swapping two
        /// adjacent arguments still compiles and sends each value under the wrong name.
        /// </summary>
        public void UFVoucher_Auxiliary_Insert(Int64 IID,string OrganCode,Int32 CommID,string Auxiliary1Code,string Auxiliary1Name,string Auxiliary2Code,string Auxiliary2Name,string Auxiliary3Code,string Auxiliary3Name,string Auxiliary4Code,string Auxiliary4Name,string Auxiliary5Code,string Auxiliary5Name,string AuxCustName,string AuxRoomName,string AuxPeriodName,string AuxYearName,string AuxTaxName,string AuxCostTypeName,string AuxCostType3Name,string AuxBuildName)
        {
            KernelDev.DataAccess.DbParamters dParam = new KernelDev.DataAccess.DbParamters();

            dParam.CommandText = "Proc_UFVoucher_Auxiliary_Insert";
            dParam.CommandType = CommandType.StoredProcedure;
            // CommID sits after @AuxPeriodName in this list, although it is the third method
            // argument. The Add calls below follow this list, not the signature.
            dParam.ProcParamters = "@IID,@OrganCode,@Auxiliary1Code,@Auxiliary1Name,@Auxiliary2Code,@Auxiliary2Name,@Auxiliary3Code,@Auxiliary3Name,@Auxiliary4Code,@Auxiliary4Name,@Auxiliary5Code,@Auxiliary5Name,@AuxCustName,@AuxRoomName,@AuxPeriodName,@CommID,@AuxYearName,@AuxTaxName,@AuxCostTypeName,@AuxCostType3Name,@AuxBuildName";
            dParam.Add("IID", IID, SqlDbType.BigInt);
            dParam.Add("OrganCode", OrganCode, 20);
            // Each AuxiliaryNCode gets 20 and each name field gets 100, so the five numbered pairs
            // are handled alike.
            dParam.Add("Auxiliary1Code", Auxiliary1Code, 20);
            dParam.Add("Auxiliary1Name", Auxiliary1Name, 100);
            dParam.Add("Auxiliary2Code", Auxiliary2Code, 20);
            dParam.Add("Auxiliary2Name", Auxiliary2Name, 100);
            dParam.Add("Auxiliary3Code", Auxiliary3Code, 20);
            dParam.Add("Auxiliary3Name", Auxiliary3Name, 100);
            dParam.Add("Auxiliary4Code", Auxiliary4Code, 20);
            dParam.Add("Auxiliary4Name", Auxiliary4Name, 100);
            dParam.Add("Auxiliary5Code", Auxiliary5Code, 20);
            dParam.Add("Auxiliary5Name", Auxiliary5Name, 100);
            dParam.Add("AuxCustName", AuxCustName, 100);
            dParam.Add("AuxRoomName", AuxRoomName, 100);
            dParam.Add("AuxPeriodName", AuxPeriodName, 100);
            // CommID is added here, between AuxPeriodName and AuxYearName, so that the Add
            // sequence stays aligned with the ProcParamters list.
            dParam.Add("CommID", CommID, SqlDbType.Int);
            dParam.Add("AuxYearName", AuxYearName, 100);
            dParam.Add("AuxTaxName", AuxTaxName, 100);
            dParam.Add("AuxCostTypeName", AuxCostTypeName, 100);
            dParam.Add("AuxCostType3Name", AuxCostType3Name, 100);
            dParam.Add("AuxBuildName", AuxBuildName, 100);
            DAccess.Excute(dParam);
            Dispose();
        }
        /// <summary>
        /// Returns whatever the auxiliary filter procedure yields for SQLEx, as a DataTable.
        /// </summary>
        public DataTable UFVoucher_Auxiliary_Filter(string SQLEx)
        {
            KernelDev.DataAccess.DbParamters dParam = new KernelDev.DataAccess.DbParamters();
            dParam.CommandText = "Proc_UFVoucher_Auxiliary_Filter";
            dParam.CommandType = CommandType.StoredProcedure;
            dParam.ProcParamters = "@SQLEx";
            dParam.Add("SQLEx", SQLEx, 1000);
            DataTable dt = DAccess.DataTable(dParam);
            Dispose();
            return dt;
        }
        #endregion

        #region 基本机构定义表
        /// <summary>
        /// Deletes an organization row by its Int64 IID alone.
        /// </summary>
        public void UFVoucher_Organization_Delete(Int64 IID)
        {
            KernelDev.DataAccess.DbParamters dParam = new KernelDev.DataAccess.DbParamters();
            dParam.CommandText = "Proc_UFVoucher_Organization_Delete";
            dParam.CommandType = CommandType.StoredProcedure;
            dParam.ProcParamters = "@IID";
            dParam.Add("IID", IID, SqlDbType.BigInt);
            DAccess.Excute(dParam);
            Dispose();
        }
        /// <summary>
        /// Shares one shape with the trade type, charge mode, business class, customer, account
        /// subject, goods type, currency type, bank type and cash account regions. That shape is
        /// IID, OrganCode and CommID, then a code, a name and an ID string, with 50, 200 and 50 as
        /// their numeric arguments.
        /// </summary>
        public void UFVoucher_Organization_Insert(Int64 IID,string OrganCode,Int32 CommID,string OrganizationCode,string OrganizationName,string OrganizationID)
        {
            KernelDev.DataAccess.DbParamters dParam = new KernelDev.DataAccess.DbParamters();

            dParam.CommandText = "Proc_UFVoucher_Organization_Insert";
            dParam.CommandType = CommandType.StoredProcedure;
            dParam.ProcParamters = "@IID,@OrganCode,@CommID,@OrganizationCode,@OrganizationName,@OrganizationID";
            dParam.Add("IID", IID, SqlDbType.BigInt);
            dParam.Add("OrganCode", OrganCode, 20);
            // CommID comes third here both in the signature and in ProcParamters, unlike the
            // auxiliary and cash-flow inserts.
            dParam.Add("CommID", CommID, SqlDbType.Int);
            dParam.Add("OrganizationCode", OrganizationCode, 50);
            dParam.Add("OrganizationName", OrganizationName, 200);
            dParam.Add("OrganizationID", OrganizationID, 50);
            DAccess.Excute(dParam);
            Dispose();
        }
        /// <summary>
        /// Returns the organization filter procedure's result for SQLEx.
        /// </summary>
        public DataTable UFVoucher_Organization_Filter(string SQLEx)
        {
            KernelDev.DataAccess.DbParamters dParam = new KernelDev.DataAccess.DbParamters();
            dParam.CommandText = "Proc_UFVoucher_Organization_Filter";
            dParam.CommandType = CommandType.StoredProcedure;
            dParam.ProcParamters = "@SQLEx";
            dParam.Add("SQLEx", SQLEx, 1000);
            DataTable dt = DAccess.DataTable(dParam);
            Dispose();
            return dt;
        }
        #endregion

        #region 业务类型定义表
        /// <summary>
        /// Deletes a trade type row by IID through its own procedure.
        /// </summary>
        public void UFVoucher_TradeType_Delete(Int64 IID)
        {
            KernelDev.DataAccess.DbParamters dParam = new KernelDev.DataAccess.DbParamters();
            dParam.CommandText = "Proc_UFVoucher_TradeType_Delete";
            dParam.CommandType = CommandType.StoredProcedure;
            dParam.ProcParamters = "@IID";
            dParam.Add("IID", IID, SqlDbType.BigInt);
            DAccess.Excute(dParam);
            Dispose();
        }
        /// <summary>
        /// Same parameter shape as the organization insert; only the procedure name and field names
        /// differ.
        /// </summary>
        public void UFVoucher_TradeType_Insert(Int64 IID,string OrganCode,Int32 CommID,string TradeTypeCode,string TradeTypeName,string TradeTypeID)
        {
            KernelDev.DataAccess.DbParamters dParam = new KernelDev.DataAccess.DbParamters();

            dParam.CommandText = "Proc_UFVoucher_TradeType_Insert";
            dParam.CommandType = CommandType.StoredProcedure;
            dParam.ProcParamters = "@IID,@OrganCode,@CommID,@TradeTypeCode,@TradeTypeName,@TradeTypeID";
            dParam.Add("IID", IID, SqlDbType.BigInt);
            dParam.Add("OrganCode", OrganCode, 20);
            dParam.Add("CommID", CommID, SqlDbType.Int);
            dParam.Add("TradeTypeCode", TradeTypeCode, 50);
            dParam.Add("TradeTypeName", TradeTypeName, 200);
            dParam.Add("TradeTypeID", TradeTypeID, 50);
            DAccess.Excute(dParam);
            Dispose();
        }
        /// <summary>
        /// Passes SQLEx to the trade type filter procedure and returns the table it produces.
        /// </summary>
        public DataTable UFVoucher_TradeType_Filter(string SQLEx)
        {
            KernelDev.DataAccess.DbParamters dParam = new KernelDev.DataAccess.DbParamters();
            dParam.CommandText = "Proc_UFVoucher_TradeType_Filter";
            dParam.CommandType = CommandType.StoredProcedure;
            dParam.ProcParamters = "@SQLEx";
            dParam.Add("SQLEx", SQLEx, 1000);
            DataTable dt = DAccess.DataTable(dParam);
            Dispose();
            return dt;
        }
        #endregion

        #region 支付方式定义表
        /// <summary>
        /// Deletes a charge mode row by IID.
        /// </summary>
        public void UFVoucher_ChargeMode_Delete(Int64 IID)
        {
            KernelDev.DataAccess.DbParamters dParam = new KernelDev.DataAccess.DbParamters();
            dParam.CommandText = "Proc_UFVoucher_ChargeMode_Delete";
            dParam.CommandType = CommandType.StoredProcedure;
            dParam.ProcParamters = "@IID";
            dParam.Add("IID", IID, SqlDbType.BigInt);
            DAccess.Excute(dParam);
            Dispose();
        }
        /// <summary>
        /// Same six-value shape as the organization insert, ending with the string ChargeModeID
        /// after the code and name.
        /// </summary>
        public void UFVoucher_ChargeMode_Insert(Int64 IID,string OrganCode,Int32 CommID,string ChargeModeCode,string ChargeModeName,string ChargeModeID)
        {
            KernelDev.DataAccess.DbParamters dParam = new KernelDev.DataAccess.DbParamters();

            dParam.CommandText = "Proc_UFVoucher_ChargeMode_Insert";
            dParam.CommandType = CommandType.StoredProcedure;
            dParam.ProcParamters = "@IID,@OrganCode,@CommID,@ChargeModeCode,@ChargeModeName,@ChargeModeID";
            dParam.Add("IID", IID, SqlDbType.BigInt);
            dParam.Add("OrganCode", OrganCode, 20);
            dParam.Add("CommID", CommID, SqlDbType.Int);
            dParam.Add("ChargeModeCode", ChargeModeCode, 50);
            dParam.Add("ChargeModeName", ChargeModeName, 200);
            dParam.Add("ChargeModeID", ChargeModeID, 50);
            DAccess.Excute(dParam);
            Dispose();
        }
        /// <summary>
        /// Returns the charge mode filter procedure's DataTable for SQLEx.
        /// </summary>
        public DataTable UFVoucher_ChargeMode_Filter(string SQLEx)
        {
            KernelDev.DataAccess.DbParamters dParam = new KernelDev.DataAccess.DbParamters();
            dParam.CommandText = "Proc_UFVoucher_ChargeMode_Filter";
            dParam.CommandType = CommandType.StoredProcedure;
            dParam.ProcParamters = "@SQLEx";
            dParam.Add("SQLEx", SQLEx, 1000);
            DataTable dt = DAccess.DataTable(dParam);
            Dispose();
            return dt;
        }
        #endregion

        #region 业务类别定义表
        /// <summary>
        /// Deletes a business class row by IID.
        /// </summary>
        public void UFVoucher_BusiClass_Delete(Int64 IID)
        {
            KernelDev.DataAccess.DbParamters dParam = new KernelDev.DataAccess.DbParamters();
            dParam.CommandText = "Proc_UFVoucher_BusiClass_Delete";
            dParam.CommandType = CommandType.StoredProcedure;
            dParam.ProcParamters = "@IID";
            dParam.Add("IID", IID, SqlDbType.BigInt);
            DAccess.Excute(dParam);
            Dispose();
        }
        /// <summary>
        /// Same six-value shape as the organization insert, applied to the business class
        /// procedure.
        /// </summary>
        public void UFVoucher_BusiClass_Insert(Int64 IID,string OrganCode,Int32 CommID,string BusiClassCode,string BusiClassName,string BusiClassID)
        {
            KernelDev.DataAccess.DbParamters dParam = new KernelDev.DataAccess.DbParamters();

            dParam.CommandText = "Proc_UFVoucher_BusiClass_Insert";
            dParam.CommandType = CommandType.StoredProcedure;
            dParam.ProcParamters = "@IID,@OrganCode,@CommID,@BusiClassCode,@BusiClassName,@BusiClassID";
            dParam.Add("IID", IID, SqlDbType.BigInt);
            dParam.Add("OrganCode", OrganCode, 20);
            dParam.Add("CommID", CommID, SqlDbType.Int);
            dParam.Add("BusiClassCode", BusiClassCode, 50);
            dParam.Add("BusiClassName", BusiClassName, 200);
            dParam.Add("BusiClassID", BusiClassID, 50);
            DAccess.Excute(dParam);
            Dispose();
        }
        /// <summary>
        /// Returns the business class filter result as a DataTable.
        /// </summary>
        public DataTable UFVoucher_BusiClass_Filter(string SQLEx)
        {
            KernelDev.DataAccess.DbParamters dParam = new KernelDev.DataAccess.DbParamters();
            dParam.CommandText = "Proc_UFVoucher_BusiClass_Filter";
            dParam.CommandType = CommandType.StoredProcedure;
            dParam.ProcParamters = "@SQLEx";
            dParam.Add("SQLEx", SQLEx, 1000);
            DataTable dt = DAccess.DataTable(dParam);
            Dispose();
            return dt;
        }
        #endregion

        #region 客户定义表
        /// <summary>
        /// Deletes a customer row by IID.
        /// </summary>
        public void UFVoucher_CustFiles_Delete(Int64 IID)
        {
            KernelDev.DataAccess.DbParamters dParam = new KernelDev.DataAccess.DbParamters();
            dParam.CommandText = "Proc_UFVoucher_CustFiles_Delete";
            dParam.CommandType = CommandType.StoredProcedure;
            dParam.ProcParamters = "@IID";
            dParam.Add("IID", IID, SqlDbType.BigInt);
            DAccess.Excute(dParam);
            Dispose();
        }
        /// <summary>
        /// Same six-value shape as the organization insert, sent to the customer insert procedure.
        /// </summary>
        public void UFVoucher_CustFiles_Insert(Int64 IID,string OrganCode,Int32 CommID,string CustFilesCode,string CustFilesName,string CustFilesID)
        {
            KernelDev.DataAccess.DbParamters dParam = new KernelDev.DataAccess.DbParamters();

            dParam.CommandText = "Proc_UFVoucher_CustFiles_Insert";
            dParam.CommandType = CommandType.StoredProcedure;
            dParam.ProcParamters = "@IID,@OrganCode,@CommID,@CustFilesCode,@CustFilesName,@CustFilesID";
            dParam.Add("IID", IID, SqlDbType.BigInt);
            dParam.Add("OrganCode", OrganCode, 20);
            dParam.Add("CommID", CommID, SqlDbType.Int);
            dParam.Add("CustFilesCode", CustFilesCode, 50);
            dParam.Add("CustFilesName", CustFilesName, 200);
            dParam.Add("CustFilesID", CustFilesID, 50);
            DAccess.Excute(dParam);
            Dispose();
        }
        /// <summary>
        /// Returns the customer filter procedure's result for SQLEx.
        /// </summary>
        public DataTable UFVoucher_CustFiles_Filter(string SQLEx)
        {
            KernelDev.DataAccess.DbParamters dParam = new KernelDev.DataAccess.DbParamters();
            dParam.CommandText = "Proc_UFVoucher_CustFiles_Filter";
            dParam.CommandType = CommandType.StoredProcedure;
            dParam.ProcParamters = "@SQLEx";
            dParam.Add("SQLEx", SQLEx, 1000);
            DataTable dt = DAccess.DataTable(dParam);
            Dispose();
            return dt;
        }
        #endregion

        #region 会计科目表
        /// <summary>
        /// Deletes an account subject row by IID.
        /// </summary>
        public void UFVoucher_AccountSubject_Delete(Int64 IID)
        {
            KernelDev.DataAccess.DbParamters dParam = new KernelDev.DataAccess.DbParamters();
            dParam.CommandText = "Proc_UFVoucher_AccountSubject_Delete";
            dParam.CommandType = CommandType.StoredProcedure;
            dParam.ProcParamters = "@IID";
            dParam.Add("IID", IID, SqlDbType.BigInt);
            DAccess.Excute(dParam);
            Dispose();
        }
        /// <summary>
        /// Same six-value shape as the organization insert. AccountSubjectID is a string here,
        /// separate from the Int64 IID used for deletion.
        /// </summary>
        public void UFVoucher_AccountSubject_Insert(Int64 IID,string OrganCode,Int32 CommID,string AccountSubjectCode,string AccountSubjectName,string AccountSubjectID)
        {
            KernelDev.DataAccess.DbParamters dParam = new KernelDev.DataAccess.DbParamters();

            dParam.CommandText = "Proc_UFVoucher_AccountSubject_Insert";
            dParam.CommandType = CommandType.StoredProcedure;
            dParam.ProcParamters = "@IID,@OrganCode,@CommID,@AccountSubjectCode,@AccountSubjectName,@AccountSubjectID";
            dParam.Add("IID", IID, SqlDbType.BigInt);
            dParam.Add("OrganCode", OrganCode, 20);
            dParam.Add("CommID", CommID, SqlDbType.Int);
            dParam.Add("AccountSubjectCode", AccountSubjectCode, 50);
            dParam.Add("AccountSubjectName", AccountSubjectName, 200);
            dParam.Add("AccountSubjectID", AccountSubjectID, 50);
            DAccess.Excute(dParam);
            Dispose();
        }
        /// <summary>
        /// Returns the account subject filter procedure's DataTable.
        /// </summary>
        public DataTable UFVoucher_AccountSubject_Filter(string SQLEx)
        {
            KernelDev.DataAccess.DbParamters dParam = new KernelDev.DataAccess.DbParamters();
            dParam.CommandText = "Proc_UFVoucher_AccountSubject_Filter";
            dParam.CommandType = CommandType.StoredProcedure;
            dParam.ProcParamters = "@SQLEx";
            dParam.Add("SQLEx", SQLEx, 1000);
            DataTable dt = DAccess.DataTable(dParam);
            Dispose();
            return dt;
        }
        #endregion

        #region 物料分类
        /// <summary>
        /// Deletes a goods type row by IID.
        /// </summary>
        public void UFVoucher_GoodsType_Delete(Int64 IID)
        {
            KernelDev.DataAccess.DbParamters dParam = new KernelDev.DataAccess.DbParamters();
            dParam.CommandText = "Proc_UFVoucher_GoodsType_Delete";
            dParam.CommandType = CommandType.StoredProcedure;
            dParam.ProcParamters = "@IID";
            dParam.Add("IID", IID, SqlDbType.BigInt);
            DAccess.Excute(dParam);
            Dispose();
        }
        /// <summary>
        /// Same six-value shape as the organization insert, sent to the goods type insert
        /// procedure.
        /// </summary>
        public void UFVoucher_GoodsType_Insert(Int64 IID,string OrganCode,Int32 CommID,string GoodsTypeCode,string GoodsTypeName,string GoodsTypeID)
        {
            KernelDev.DataAccess.DbParamters dParam = new KernelDev.DataAccess.DbParamters();

            dParam.CommandText = "Proc_UFVoucher_GoodsType_Insert";
            dParam.CommandType = CommandType.StoredProcedure;
            dParam.ProcParamters = "@IID,@OrganCode,@CommID,@GoodsTypeCode,@GoodsTypeName,@GoodsTypeID";
            dParam.Add("IID", IID, SqlDbType.BigInt);
            dParam.Add("OrganCode", OrganCode, 20);
            dParam.Add("CommID", CommID, SqlDbType.Int);
            dParam.Add("GoodsTypeCode", GoodsTypeCode, 50);
            dParam.Add("GoodsTypeName", GoodsTypeName, 200);
            dParam.Add("GoodsTypeID", GoodsTypeID, 50);
            DAccess.Excute(dParam);
            Dispose();
        }
        /// <summary>
        /// Returns the goods type filter result for SQLEx.
        /// </summary>
        public DataTable UFVoucher_GoodsType_Filter(string SQLEx)
        {
            KernelDev.DataAccess.DbParamters dParam = new KernelDev.DataAccess.DbParamters();
            dParam.CommandText = "Proc_UFVoucher_GoodsType_Filter";
            dParam.CommandType = CommandType.StoredProcedure;
            dParam.ProcParamters = "@SQLEx";
            dParam.Add("SQLEx", SQLEx, 1000);
            DataTable dt = DAccess.DataTable(dParam);
            Dispose();
            return dt;
        }
        #endregion

        #region 币种分类
        /// <summary>
        /// Deletes a currency type row by IID.
        /// </summary>
        public void UFVoucher_CurrType_Delete(Int64 IID)
        {
            KernelDev.DataAccess.DbParamters dParam = new KernelDev.DataAccess.DbParamters();
            dParam.CommandText = "Proc_UFVoucher_CurrType_Delete";
            dParam.CommandType = CommandType.StoredProcedure;
            dParam.ProcParamters = "@IID";
            dParam.Add("IID", IID, SqlDbType.BigInt);
            DAccess.Excute(dParam);
            Dispose();
        }
        /// <summary>
        /// Same six-value shape as the organization insert, sent to the currency type insert
        /// procedure.
        /// </summary>
        public void UFVoucher_CurrType_Insert(Int64 IID,string OrganCode,Int32 CommID,string CurrTypeCode,string CurrTypeName,string CurrTypeID)
        {
            KernelDev.DataAccess.DbParamters dParam = new KernelDev.DataAccess.DbParamters();

            dParam.CommandText = "Proc_UFVoucher_CurrType_Insert";
            dParam.CommandType = CommandType.StoredProcedure;
            dParam.ProcParamters = "@IID,@OrganCode,@CommID,@CurrTypeCode,@CurrTypeName,@CurrTypeID";
            dParam.Add("IID", IID, SqlDbType.BigInt);
            dParam.Add("OrganCode", OrganCode, 20);
            dParam.Add("CommID", CommID, SqlDbType.Int);
            dParam.Add("CurrTypeCode", CurrTypeCode, 50);
            dParam.Add("CurrTypeName", CurrTypeName, 200);
            dParam.Add("CurrTypeID", CurrTypeID, 50);
            DAccess.Excute(dParam);
            Dispose();
        }
        /// <summary>
        /// Returns the currency type filter procedure's DataTable.
        /// </summary>
        public DataTable UFVoucher_CurrType_Filter(string SQLEx)
        {
            KernelDev.DataAccess.DbParamters dParam = new KernelDev.DataAccess.DbParamters();
            dParam.CommandText = "Proc_UFVoucher_CurrType_Filter";
            dParam.CommandType = CommandType.StoredProcedure;
            dParam.ProcParamters = "@SQLEx";
            dParam.Add("SQLEx", SQLEx, 1000);
            DataTable dt = DAccess.DataTable(dParam);
            Dispose();
            return dt;
        }
        #endregion

        #region 银行类型定义表
        /// <summary>
        /// Deletes a bank type row by IID.
        /// </summary>
        public void UFVoucher_BankType_Delete(Int64 IID)
        {
            KernelDev.DataAccess.DbParamters dParam = new KernelDev.DataAccess.DbParamters();
            dParam.CommandText = "Proc_UFVoucher_BankType_Delete";
            dParam.CommandType = CommandType.StoredProcedure;
            dParam.ProcParamters = "@IID";
            dParam.Add("IID", IID, SqlDbType.BigInt);
            DAccess.Excute(dParam);
            Dispose();
        }
        /// <summary>
        /// Same six-value shape as the organization insert, sent to the bank type insert procedure.
        /// </summary>
        public void UFVoucher_BankType_Insert(Int64 IID,string OrganCode,Int32 CommID,string BankTypeCode,string BankTypeName,string BankTypeID)
        {
            KernelDev.DataAccess.DbParamters dParam = new KernelDev.DataAccess.DbParamters();

            dParam.CommandText = "Proc_UFVoucher_BankType_Insert";
            dParam.CommandType = CommandType.StoredProcedure;
            dParam.ProcParamters = "@IID,@OrganCode,@CommID,@BankTypeCode,@BankTypeName,@BankTypeID";
            dParam.Add("IID", IID, SqlDbType.BigInt);
            dParam.Add("OrganCode", OrganCode, 20);
            dParam.Add("CommID", CommID, SqlDbType.Int);
            dParam.Add("BankTypeCode", BankTypeCode, 50);
            dParam.Add("BankTypeName", BankTypeName, 200);
            dParam.Add("BankTypeID", BankTypeID, 50);
            DAccess.Excute(dParam);
            Dispose();
        }
        /// <summary>
        /// Returns the bank type filter result for SQLEx.
        /// </summary>
        public DataTable UFVoucher_BankType_Filter(string SQLEx)
        {
            KernelDev.DataAccess.DbParamters dParam = new KernelDev.DataAccess.DbParamters();
            dParam.CommandText = "Proc_UFVoucher_BankType_Filter";
            dParam.CommandType = CommandType.StoredProcedure;
            dParam.ProcParamters = "@SQLEx";
            dParam.Add("SQLEx", SQLEx, 1000);
            DataTable dt = DAccess.DataTable(dParam);
            Dispose();
            return dt;
        }
        #endregion

        #region 银行账户定义表
        /// <summary>
        /// Deletes a bank account row by IID.
        /// </summary>
        public void UFVoucher_BankAccount_Delete(Int64 IID)
        {
            KernelDev.DataAccess.DbParamters dParam = new KernelDev.DataAccess.DbParamters();
            dParam.CommandText = "Proc_UFVoucher_BankAccount_Delete";
            dParam.CommandType = CommandType.StoredProcedure;
            dParam.ProcParamters = "@IID";
            dParam.Add("IID", IID, SqlDbType.BigInt);
            DAccess.Excute(dParam);
            Dispose();
        }
        /// <summary>
        /// Differs from the six-value shape: the ID string comes before the code and name, and a
        /// fourth string, BankAccountPID, follows. Their numeric arguments are 30, 30, 50 and 30
        /// rather than 50 and 200.
        /// </summary>
        public void UFVoucher_BankAccount_Insert(Int64 IID,string OrganCode,Int32 CommID,string BankAccountID,string BankAccountCode,string BankAccountName,string BankAccountPID)
        {
            KernelDev.DataAccess.DbParamters dParam = new KernelDev.DataAccess.DbParamters();

            dParam.CommandText = "Proc_UFVoucher_BankAccount_Insert";
            dParam.CommandType = CommandType.StoredProcedure;
            // The order here is ID, Code, Name, PID, matching the signature. Callers used to the
            // code-name-ID order of the neighbouring regions must pass BankAccountID first.
            dParam.ProcParamters = "@IID,@OrganCode,@CommID,@BankAccountID,@BankAccountCode,@BankAccountName,@BankAccountPID";
            dParam.Add("IID", IID, SqlDbType.BigInt);
            dParam.Add("OrganCode", OrganCode, 20);
            dParam.Add("CommID", CommID, SqlDbType.Int);
            dParam.Add("BankAccountID", BankAccountID, 30);
            dParam.Add("BankAccountCode", BankAccountCode, 30);
            dParam.Add("BankAccountName", BankAccountName, 50);
            dParam.Add("BankAccountPID", BankAccountPID, 30);
            DAccess.Excute(dParam);
            Dispose();
        }
        /// <summary>
        /// Returns the bank account filter procedure's DataTable for SQLEx.
        /// </summary>
        public DataTable UFVoucher_BankAccount_Filter(string SQLEx)
        {
            KernelDev.DataAccess.DbParamters dParam = new KernelDev.DataAccess.DbParamters();
            dParam.CommandText = "Proc_UFVoucher_BankAccount_Filter";
            dParam.CommandType = CommandType.StoredProcedure;
            dParam.ProcParamters = "@SQLEx";
            dParam.Add("SQLEx", SQLEx, 1000);
            DataTable dt = DAccess.DataTable(dParam);
            Dispose();
            return dt;
        }
        #endregion

        #region 现金账户定义表
        /// <summary>
        /// Deletes a cash account row by IID.
        /// </summary>
        public void UFVoucher_CashAccount_Delete(Int64 IID)
        {
            KernelDev.DataAccess.DbParamters dParam = new KernelDev.DataAccess.DbParamters();
            dParam.CommandText = "Proc_UFVoucher_CashAccount_Delete";
            dParam.CommandType = CommandType.StoredProcedure;
            dParam.ProcParamters = "@IID";
            dParam.Add("IID", IID, SqlDbType.BigInt);
            DAccess.Excute(dParam);
            Dispose();
        }
        /// <summary>
        /// Same six-value shape as the organization insert, with code, name and ID in that order,
        /// unlike the bank account insert just above.
        /// </summary>
        public void UFVoucher_CashAccount_Insert(Int64 IID,string OrganCode,Int32 CommID,string CashAccountCode,string CashAccountName,string CashAccountID)
        {
            KernelDev.DataAccess.DbParamters dParam = new KernelDev.DataAccess.DbParamters();

            dParam.CommandText = "Proc_UFVoucher_CashAccount_Insert";
            dParam.CommandType = CommandType.StoredProcedure;
            dParam.ProcParamters = "@IID,@OrganCode,@CommID,@CashAccountCode,@CashAccountName,@CashAccountID";
            dParam.Add("IID", IID, SqlDbType.BigInt);
            dParam.Add("OrganCode", OrganCode, 20);
            dParam.Add("CommID", CommID, SqlDbType.Int);
            dParam.Add("CashAccountCode", CashAccountCode, 50);
            dParam.Add("CashAccountName", CashAccountName, 200);
            dParam.Add("CashAccountID", CashAccountID, 50);
            DAccess.Excute(dParam);
            Dispose();
        }
        /// <summary>
        /// Returns the cash account filter result; as in every filter method here, Dispose runs
        /// before the table is returned.
        /// </summary>
        public DataTable UFVoucher_CashAccount_Filter(string SQLEx)
        {
            KernelDev.DataAccess.DbParamters dParam = new KernelDev.DataAccess.DbParamters();
            dParam.CommandText = "Proc_UFVoucher_CashAccount_Filter";
            dParam.CommandType = CommandType.StoredProcedure;
            dParam.ProcParamters = "@SQLEx";
            dParam.Add("SQLEx", SQLEx, 1000);
            DataTable dt = DAccess.DataTable(dParam);
            Dispose();
            return dt;
        }
        #endregion

	}
}

/*
 * Wraps SQL Server stored procedures for three groups of work: configuration tables kept per
 * organization code and CommID, push header records, and a series of fee list steps keyed by user
 * code. Every method follows the same path: build a KernelDev DbParamters, name the procedure,
 * list its parameter names in a comma string, add each value, pass it to DAccess, then call
 * this.Dispose() before returning. Writes go through DAccess.Excute and queries through
 * DAccess.DataTable. The two push header save methods instead prepare the call, register an output
 * parameter, run the call and read the new PushID back. No method here checks its arguments, so
 * nulls, empty strings and out-of-range numbers go straight to the procedures.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using KernelDev;
using DBComTables;

namespace BusinessRule
{
    /// <summary>
    /// 业务调配规则
    /// </summary>
    public partial class VelneRo
    {
        #region 机构配置参数设置
        /// <summary>
        /// 机构配置参数删除
        /// </summary>
        /// <param name="ConfigID"></param>
        public void UFVoucher_ConfigOrganization_Delete(long ConfigID)
        {
            // The ProcParamters string and the Add calls must agree. The string names each
            // parameter with its @ prefix, in the order the procedure receives them, while Add
            // uses the bare name. Here one BigInt key selects the configuration row to remove. The
            // method returns nothing, so the caller is not told whether any row matched.
            KernelDev.DataAccess.DbParamters dbp = new KernelDev.DataAccess.DbParamters();
            dbp.CommandText = "Proc_UFVoucher_ConfigOrganization_Delete";
            dbp.CommandType = CommandType.StoredProcedure;
            dbp.ProcParamters = "@ConfigID";
            dbp.Add("ConfigID", ConfigID, SqlDbType.BigInt);
            // Runs the procedure without reading any result. There is no try/finally, so if
            // DAccess throws, the exception reaches the caller and the Dispose call below is not
            // reached.
            DAccess.Excute(dbp);
            // Every method here ends by disposing the instance after its database call. Disposal
            // therefore follows each call that completes normally.
            this.Dispose();
        }
        
        /// <summary>
        /// 机构配置参数保存(不含修改)
        /// </summary>
        /// <param name="OrganCode"></param>
        /// <param name="CommID"></param>
        /// <param name="Organization"></param>
        /// <param name="OrganizationID"></param>
        /// <param name="CustFilesID"></param>
        public void UFVoucher_ConfigOrganization_Insert(string OrganCode, int CommID
            , string Organization, string OrganizationID, string CustFilesID)
        {
            // CommID is bound as Int. OrganCode and the three text IDs are passed with a number
            // (20 or 50) in the slot where other calls pass a SqlDbType. Those numbers are the
            // only per-string limit this layer supplies for them.
            KernelDev.DataAccess.DbParamters dbp = new KernelDev.DataAccess.DbParamters();
            dbp.CommandText = "Proc_UFVoucher_ConfigOrganization_Insert";
            dbp.CommandType = CommandType.StoredProcedure;
            dbp.ProcParamters = "@OrganCode,@CommID,@Organization,@OrganizationID,@CustFilesID";
            // OrganCode is added with 20 here and in every other method of this file that takes
            // it. If its column width changes, each Add("OrganCode", ...) call has to change with
            // it.
            dbp.Add("OrganCode", OrganCode, 20);
            dbp.Add("CommID", CommID, SqlDbType.Int);
            dbp.Add("Organization", Organization, 50);
            dbp.Add("OrganizationID", OrganizationID, 50);
            dbp.Add("CustFilesID", CustFilesID, 50);
            DAccess.Excute(dbp);
            this.Dispose();
        }
        /// <summary>
        /// 机构配置参数表条件查询
        /// </summary>
        /// <param name="SQLEx"></param>
        /// <returns></returns>
        public DataTable UFVoucher_ConfigOrganization_Filter(string SQLEx)
        {
            // The caller's condition text is passed through as the single @SQLEx parameter, with
            // 1000 as its numeric argument. How that text is applied is decided inside the
            // procedure, so the caller must build it in the form that procedure expects.
            KernelDev.DataAccess.DbParamters dbp = new KernelDev.DataAccess.DbParamters();
            dbp.CommandText = "Proc_UFVoucher_ConfigOrganization_Filter";
            dbp.CommandType = CommandType.StoredProcedure;
            dbp.ProcParamters = "@SQLEx";
            dbp.Add("SQLEx", SQLEx, 1000);
            // The result is held in a local before Dispose runs, so the table survives disposal of
            // the instance. The DataTable is handed to the caller as is, with no rows filtered or
            // columns renamed here.
            DataTable dt = DAccess.DataTable(dbp);
            this.Dispose();
            return dt;
        }
        #endregion

        #region 收费方式配置参数
        /// <summary>
        /// 收费方式配置参数删除
        /// </summary>
        /// <param name="ConfigID"></param>
        public void UFVoucher_ConfigChargeMode_Delete(long ConfigID)
        {
            // Same shape as UFVoucher_ConfigOrganization_Delete, but it names the charge mode
            // procedure. The long ConfigID is bound as BigInt, which covers the full Int64 range.
            KernelDev.DataAccess.DbParamters dbp = new KernelDev.DataAccess.DbParamters();
            dbp.CommandText = "Proc_UFVoucher_ConfigChargeMode_Delete";
            dbp.CommandType = CommandType.StoredProcedure;
            dbp.ProcParamters = "@ConfigID";
            dbp.Add("ConfigID", ConfigID, SqlDbType.BigInt);
            DAccess.Excute(dbp);
            this.Dispose();
        }
        /// <summary>
        /// 收费方式配置参数保存(不含修改)
        /// </summary>
        /// <param name="OrganCode"></param>
        /// <param name="CommID"></param>
        /// <param name="ChargeMode"></param>
        /// <param name="ChargeModeID"></param>
        /// <param name="BusiClassID"></param>
        /// <param name="AccountSubjectID"></param>
        /// <param name="TaxRate"></param>
        /// <param name="TaxAccountSubjectID"></param>
        /// <param name="BankAccountID"></param>
        /// <param name="CashAccountID"></param>
        public void UFVoucher_ConfigChargeMode_Insert(string OrganCode, int CommID
            , string ChargeMode, string ChargeModeID, string BusiClassID, string AccountSubjectID
            , decimal TaxRate, string TaxAccountSubjectID, string BankAccountID, string CashAccountID)
        {
            // Ten values are sent in the order ProcParamters lists them. Adding a column means
            // adding its name to the comma string and adding a matching Add call; both lists must
            // name the same parameters.
            KernelDev.DataAccess.DbParamters dbp = new KernelDev.DataAccess.DbParamters();
            dbp.CommandText = "Proc_UFVoucher_ConfigChargeMode_Insert";
            dbp.CommandType = CommandType.StoredProcedure;
            dbp.ProcParamters = "@OrganCode,@CommID,@ChargeMode,@ChargeModeID,@BusiClassID,@AccountSubjectID,@TaxRate,@TaxAccountSubjectID,@BankAccountID,@CashAccountID";
            // The seven text values use 20 for OrganCode and 50 for the rest. A longer string is
            // handled by whatever DAccess does with that number.
            dbp.Add("OrganCode", OrganCode, 20);
            dbp.Add("CommID", CommID, SqlDbType.Int);
            dbp.Add("ChargeMode", ChargeMode, 50);
            dbp.Add("ChargeModeID", ChargeModeID, 50);
            dbp.Add("BusiClassID", BusiClassID, 50);
            dbp.Add("AccountSubjectID", AccountSubjectID, 50);
            // TaxRate is bound as SqlDbType.Decimal, and this call sets no precision or scale. The
            // C# decimal is passed as given, and any rounding to the column's scale happens on the
            // database side.
            dbp.Add("TaxRate", TaxRate, SqlDbType.Decimal);
            dbp.Add("TaxAccountSubjectID", TaxAccountSubjectID, 50);
            dbp.Add("BankAccountID", BankAccountID, 50);
            dbp.Add("CashAccountID", CashAccountID, 50);
            // Nothing is returned. To find the key of the inserted row, the caller has to query
            // UFVoucher_ConfigChargeMode_Filter afterwards.
            DAccess.Excute(dbp);
            this.Dispose();
        }
        /// <summary>
        /// 收费方式配置参数表条件查询
        /// </summary>
        /// <param name="SQLEx"></param>
        /// <returns></returns>
        public DataTable UFVoucher_ConfigChargeMode_Filter(string SQLEx)
        {
            // Same pass-through filter as the other config groups, aimed at the charge mode
            // table's procedure, with the condition text limited by the same 1000 argument.
            KernelDev.DataAccess.DbParamters dbp = new KernelDev.DataAccess.DbParamters();
            dbp.CommandText = "Proc_UFVoucher_ConfigChargeMode_Filter";
            dbp.CommandType = CommandType.StoredProcedure;
            dbp.ProcParamters = "@SQLEx";
            dbp.Add("SQLEx", SQLEx, 1000);
            // The table comes back unchanged from the procedure. An empty match gives a table with
            // zero rows, as far as this code handles it; no null check is done before it is
            // returned.
            DataTable dt = DAccess.DataTable(dbp);
            this.Dispose();
            return dt;
        }
        #endregion
        #region 业主档案配置参数
        /// <summary>
        /// 业主档案配置参数删除
        /// </summary>
        /// <param name="ConfigID"></param>
        public void UFVoucher_ConfigCustFiles_Delete(long ConfigID)
        {
            // Removes one owner file configuration row by its BigInt ConfigID. It does not check
            // that the row exists and reports no count.
            KernelDev.DataAccess.DbParamters dbp = new KernelDev.DataAccess.DbParamters();
            dbp.CommandText = "Proc_UFVoucher_ConfigCustFiles_Delete";
            dbp.CommandType = CommandType.StoredProcedure;
            dbp.ProcParamters = "@ConfigID";
            dbp.Add("ConfigID", ConfigID, SqlDbType.BigInt);
            DAccess.Excute(dbp);
            this.Dispose();
        }
        /// <summary>
        /// 业主档案配置参数保存(不含修改)
        /// </summary>
        /// <param name="OrganCode"></param>
        /// <param name="CommID"></param>
        /// <param name="CustID"></param>
        /// <param name="CustFilesID"></param>
        public void UFVoucher_ConfigCustFiles_Insert(string OrganCode, int CommID, long CustID, string CustFilesID)
        {
            // CustID is a long bound as BigInt, while CustFilesID is text with 50. The two
            // identifiers therefore travel with different types, and the procedure receives both
            // together with OrganCode and CommID.
            KernelDev.DataAccess.DbParamters dbp = new KernelDev.DataAccess.DbParamters();
            dbp.CommandText = "Proc_UFVoucher_ConfigCustFiles_Insert";
            dbp.CommandType = CommandType.StoredProcedure;
            dbp.ProcParamters = "@OrganCode,@CommID,@CustID,@CustFilesID";
            dbp.Add("OrganCode", OrganCode, 20);
            dbp.Add("CommID", CommID, SqlDbType.Int);
            dbp.Add("CustID", CustID, SqlDbType.BigInt);
            dbp.Add("CustFilesID", CustFilesID, 50);
            DAccess.Excute(dbp);
            this.Dispose();
        }
        /// <summary>
        /// 业主档案配置参数表条件查询
        /// </summary>
        /// <param name="SQLEx"></param>
        /// <returns></returns>
        public DataTable UFVoucher_ConfigCustFiles_Filter(string SQLEx)
        {
            // Filter for the owner file configuration table. It uses the same @SQLEx pass-through,
            // and the result is read before Dispose runs.
            KernelDev.DataAccess.DbParamters dbp = new KernelDev.DataAccess.DbParamters();
            dbp.CommandText = "Proc_UFVoucher_ConfigCustFiles_Filter";
            dbp.CommandType = CommandType.StoredProcedure;
            dbp.ProcParamters = "@SQLEx";
            dbp.Add("SQLEx", SQLEx, 1000);
            DataTable dt = DAccess.DataTable(dbp);
            this.Dispose();
            return dt;
        }
        #endregion
        #region 业主类型配置参数
        /// <summary>
        /// 业主类型配置参数删除
        /// </summary>
        /// <param name="ConfigID"></param>
        public void UFVoucher_ConfigCustType_Delete(long ConfigID)
        {
            // Deletes an owner type configuration row by ConfigID, following the same
            // Excute-then-Dispose sequence as the other delete methods.
            KernelDev.DataAccess.DbParamters dbp = new KernelDev.DataAccess.DbParamters();
            dbp.CommandText = "Proc_UFVoucher_ConfigCustType_Delete";
            dbp.CommandType = CommandType.StoredProcedure;
            dbp.ProcParamters = "@ConfigID";
            dbp.Add("ConfigID", ConfigID, SqlDbType.BigInt);
            DAccess.Excute(dbp);
            this.Dispose();
        }
        /// <summary>
        /// 业主类型配置参数保存(不含修改)
        /// </summary>
        /// <param name="OrganCode"></param>
        /// <param name="CommID"></param>
        /// <param name="CustTypeID"></param>
        /// <param name="Internal"></param>
        public void UFVoucher_ConfigCustType_Insert(string OrganCode, int CommID, long CustTypeID, int Internal)
        {
            // Four values are sent. CustTypeID is a long bound as BigInt, and Internal is an int
            // bound as SmallInt, so only values from -32768 to 32767 fit the declared type. The
            // meaning of each Internal value is set by the procedure.
            KernelDev.DataAccess.DbParamters dbp = new KernelDev.DataAccess.DbParamters();
            dbp.CommandText = "Proc_UFVoucher_ConfigCustType_Insert";
            dbp.CommandType = CommandType.StoredProcedure;
            dbp.ProcParamters = "@OrganCode,@CommID,@CustTypeID,@Internal";
            dbp.Add("OrganCode", OrganCode, 20);
            dbp.Add("CommID", CommID, SqlDbType.Int);
            dbp.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            // The C# int is wider than SmallInt, so callers keep Internal within the SmallInt
            // range before calling.
            dbp.Add("Internal", Internal, SqlDbType.SmallInt);
            DAccess.Excute(dbp);
            this.Dispose();
        }
        /// <summary>
        /// 业主类型配置参数表条件查询
        /// </summary>
        /// <param name="SQLEx"></param>
        /// <returns></returns>
        public DataTable UFVoucher_ConfigCustType_Filter(string SQLEx)
        {
            // Owner type configuration filter. It has the same shape and the same 1000 limit as
            // the other filter methods.
            KernelDev.DataAccess.DbParamters dbp = new KernelDev.DataAccess.DbParamters();
            dbp.CommandText = "Proc_UFVoucher_ConfigCustType_Filter";
            dbp.CommandType = CommandType.StoredProcedure;
            dbp.ProcParamters = "@SQLEx";
            dbp.Add("SQLEx", SQLEx, 1000);
            DataTable dt = DAccess.DataTable(dbp);
            this.Dispose();
            return dt;
        }
        #endregion
        #region 收费项目科目配置参数
        /// <summary>
        /// 收费项目科目配置参数删除
        /// </summary>
        /// <param name="ConfigID"></param>
        public void UFVoucher_ConfigAccountSubject_Delete(long ConfigID)
        {
            // Deletes a charge item subject configuration row by its BigInt ConfigID and returns
            // nothing.
            KernelDev.DataAccess.DbParamters dbp = new KernelDev.DataAccess.DbParamters();
            dbp.CommandText = "Proc_UFVoucher_ConfigAccountSubject_Delete";
            dbp.CommandType = CommandType.StoredProcedure;
            dbp.ProcParamters = "@ConfigID";
            dbp.Add("ConfigID", ConfigID, SqlDbType.BigInt);
            DAccess.Excute(dbp);
            this.Dispose();
        }

        /// <summary>
        /// 收费项目科目配置参数保存(不含修改)
        /// </summary>
        /// <param name="OrganCode"></param>
        /// <param name="CommID"></param>
        /// <param name="CorpCostID"></param>
        /// <param name="SubjectSetType"></param>
        /// <param name="AccountSubjectID"></param>
        /// <param name="AccountSubjectID2"></param>
        /// <param name="BusiClassID"></param>
        /// <param name="TaxRate"></param>
        /// <param name="TaxAccountSubjectID"></param>
        public void UFVoucher_ConfigAccountSubject_Insert(string OrganCode, int CommID, long CorpCostID, int SubjectSetType
            , string AccountSubjectID, string AccountSubjectID2 ,string BusiClassID, decimal TaxRate, string TaxAccountSubjectID)
        {
            // Nine values are sent. CorpCostID is BigInt, SubjectSetType is SmallInt, TaxRate is
            // Decimal, and the remaining text fields are limited to 50. AccountSubjectID and
            // AccountSubjectID2 are two separate slots that both reach the procedure. Which one it
            // uses for a given SubjectSetType is decided there.
            KernelDev.DataAccess.DbParamters dbp = new KernelDev.DataAccess.DbParamters();
            dbp.CommandText = "Proc_UFVoucher_ConfigAccountSubject_Insert";
            dbp.CommandType = CommandType.StoredProcedure;
            dbp.ProcParamters = "@OrganCode,@CommID,@CorpCostID,@SubjectSetType,@AccountSubjectID,@AccountSubjectID2,@BusiClassID,@TaxRate,@TaxAccountSubjectID";
            dbp.Add("OrganCode", OrganCode, 20);
            dbp.Add("CommID", CommID, SqlDbType.Int);
            dbp.Add("CorpCostID", CorpCostID, SqlDbType.BigInt);
            // SubjectSetType is an int narrowed to SmallInt, so its value has to stay within
            // -32768 to 32767.
            dbp.Add("SubjectSetType", SubjectSetType, SqlDbType.SmallInt);
            dbp.Add("AccountSubjectID", AccountSubjectID, 50);
            dbp.Add("AccountSubjectID2", AccountSubjectID2, 50);
            dbp.Add("BusiClassID", BusiClassID, 50);
            dbp.Add("TaxRate", TaxRate, SqlDbType.Decimal);
            dbp.Add("TaxAccountSubjectID", TaxAccountSubjectID, 50);
            DAccess.Excute(dbp);
            this.Dispose();
        }
        /// <summary>
        /// 收费项目科目配置参数表条件查询
        /// </summary>
        /// <param name="SQLEx"></param>
        /// <returns></returns>
        public DataTable UFVoucher_ConfigAccountSubject_Filter(string SQLEx)
        {
            // Filter for the charge item subject configuration table, passing the caller's
            // condition through @SQLEx unchanged.
            KernelDev.DataAccess.DbParamters dbp = new KernelDev.DataAccess.DbParamters();
            dbp.CommandText = "Proc_UFVoucher_ConfigAccountSubject_Filter";
            dbp.CommandType = CommandType.StoredProcedure;
            dbp.ProcParamters = "@SQLEx";
            dbp.Add("SQLEx", SQLEx, 1000);
            DataTable dt = DAccess.DataTable(dbp);
            this.Dispose();
            return dt;
        }
        #endregion
        #region 凭推记录抬头
        /// <summary>
        /// 凭推记录抬头表条件查询
        /// </summary>
        /// <param name="SQLEx"></param>
        /// <returns></returns>
        public DataTable UFVoucher_PushHead_Filter(string SQLEx)
        {
            // Condition query over the push header table. This is the general lookup, while
            // SearchNoPeriod and LastPushDate take fixed keys.
            KernelDev.DataAccess.DbParamters dbp = new KernelDev.DataAccess.DbParamters();
            dbp.CommandText = "Proc_UFVoucher_PushHead_Filter";
            dbp.CommandType = CommandType.StoredProcedure;
            dbp.ProcParamters = "@SQLEx";
            dbp.Add("SQLEx", SQLEx, 1000);
            DataTable dt = DAccess.DataTable(dbp);
            this.Dispose();
            return dt;
        }
        /// <summary>
        /// 凭推记录抬头查询未推记录期
        /// </summary>
        /// <param name="OrganCode"></param>
        /// <param name="CommID"></param>
        /// <param name="PushSetType"></param>
        /// <returns></returns>
        public DataTable UFVoucher_PushHead_SearchNoPeriod(string OrganCode, int CommID, int PushSetType)
        {
            // The key is OrganCode, CommID and PushSetType, with PushSetType narrowed from int to
            // SmallInt. The table returned is whatever the procedure selects for that key, with no
            // post-processing here.
            KernelDev.DataAccess.DbParamters dbp = new KernelDev.DataAccess.DbParamters();
            dbp.CommandText = "Proc_UFVoucher_PushHead_SearchNoPeriod";
            dbp.CommandType = CommandType.StoredProcedure;
            dbp.ProcParamters = "@OrganCode,@CommID,@PushSetType";
            dbp.Add("OrganCode", OrganCode, 20);
            dbp.Add("CommID", CommID, SqlDbType.Int);
            dbp.Add("PushSetType", PushSetType, SqlDbType.SmallInt);
            DataTable dt = DAccess.DataTable(dbp);
            this.Dispose();
            return dt;
        }

        /// <summary>
        /// 凭推记录抬头查询已推最大截至日期
        /// </summary>
        /// <param name="OrganCode"></param>
        /// <param name="CommID"></param>
        /// <param name="PushSetType"></param>
        /// <returns></returns>
        public string UFVoucher_PushHead_LastPushDate(string OrganCode, int CommID, int PushSetType)
        {
            // PushDate starts as the empty string, so a call that finds no row returns "" rather
            // than null. Callers can test for empty text in that case.
            string PushDate = "";
            KernelDev.DataAccess.DbParamters dbp = new KernelDev.DataAccess.DbParamters();
            dbp.CommandText = "Proc_UFVoucher_PushHead_LastPushDate";
            dbp.CommandType = CommandType.StoredProcedure;
            dbp.ProcParamters = "@OrganCode,@CommID,@PushSetType";
            dbp.Add("OrganCode", OrganCode, 20);
            dbp.Add("CommID", CommID, SqlDbType.Int);
            dbp.Add("PushSetType", PushSetType, SqlDbType.SmallInt);
            // Uses the same key as SearchNoPeriod, so both calls describe the same organization,
            // CommID and PushSetType when given the same arguments.
            DataTable dt = DAccess.DataTable(dbp);
            // Only the first column of the first row is read; extra rows or columns are ignored. A
            // DBNull cell also gives "" through ToString, so an empty result and a null date look
            // the same to the caller.
            if (dt.Rows.Count > 0)
            {
                // If the cell holds a DateTime, ToString formats it in the current culture's
                // default pattern, including the time part. A caller that parses this text back
                // depends on that culture.
                PushDate = dt.Rows[0][0].ToString();
            }
            this.Dispose();
            return PushDate;
        }

        /// <summary>
        /// 应收凭推记录抬头保存(增加/修改)
        /// </summary>
        /// <param name="OrganCode"></param>
        /// <param name="CommID"></param>
        /// <param name="PushUserCode"></param>
        /// <param name="BeginDate"></param>
        /// <param name="EndDate"></param>
        /// <param name="CostIDs"></param>
        /// <param name="PushMemo"></param>
        /// <returns></returns>
        public Int64 UFVoucher_PushHead_InsUpdateDue(string OrganCode, int CommID, string PushUserCode
            , string BeginDate, string EndDate, string CostIDs, string PushMemo)
        {
            // PushID starts at zero and is replaced by the value of the output parameter after the
            // procedure runs.
            Int64 PushID = 0;
            KernelDev.DataAccess.DbParamters dbp = new KernelDev.DataAccess.DbParamters();
            // This save does not use Excute. It calls PrepareCall, RegisterOutParameter,
            // DataTable() and GetInt64 in that order. The output slot has to exist before the
            // procedure runs, and it can only be read after the run.
            dbp.CommandText = "Proc_UFVoucher_PushHead_InsUpdateDue";
            dbp.CommandType = CommandType.StoredProcedure;
            dbp.ProcParamters = "@OrganCode,@CommID,@PushUserCode,@BeginDate,@EndDate,@CostIDs,@PushMemo";
            dbp.Add("OrganCode", OrganCode, 20);
            dbp.Add("CommID", CommID, SqlDbType.Int);
            dbp.Add("PushUserCode", PushUserCode, 20);
            // BeginDate and EndDate arrive as strings but are bound as DateTime. The text has to
            // be a date the data layer can convert, or the call fails before the procedure runs.
            dbp.Add("BeginDate", BeginDate, SqlDbType.DateTime);
            dbp.Add("EndDate", EndDate, SqlDbType.DateTime);
            // CostIDs is one string with 4000 as its numeric argument, so a list of many IDs is
            // packed into a single value. How the list is split is left to the procedure.
            dbp.Add("CostIDs", CostIDs, 4000);
            dbp.Add("PushMemo", PushMemo, 200);
            // The three calls after PrepareCall take no dbp, so they rely on what PrepareCall left
            // inside DAccess. Keep them together and in this order, with no other DAccess call in
            // between.
            DAccess.PrepareCall(dbp);
            // The output is registered under its @ name with the BigInt type. The final 0 is a
            // numeric argument whose meaning is set by DAccess.
            DAccess.RegisterOutParameter("@PushID", SqlDbType.BigInt, 0);
            DataTable dt = DAccess.DataTable();
            // The output is read back by the bare name PushID, without the @ used when registering
            // it. The long returned here is the same kind of key that Refer, Audit and Delete
            // take.
            PushID = DAccess.GetInt64("PushID");
            this.Dispose();
            return PushID;
        }
        /// <summary>
        /// 收费凭推记录抬头保存(增加/修改)
        /// </summary>
        /// <param name="OrganCode"></param>
        /// <param name="CommID"></param>
        /// <param name="PushUserCode"></param>
        /// <param name="BeginDate"></param>
        /// <param name="EndDate"></param>
        /// <param name="CostIDs"></param>
        /// <param name="PushMemo"></param>
        /// <returns></returns>
        public Int64 UFVoucher_PushHead_InsUpdateCharge(string OrganCode, int CommID, string PushUserCode
            , string BeginDate, string EndDate, string CostIDs, string PushMemo)
        {
            // This save has the same parameters and sequence as UFVoucher_PushHead_InsUpdateDue;
            // only the procedure name differs. A change to one usually needs the same change in
            // the other.
            Int64 PushID = 0;
            KernelDev.DataAccess.DbParamters dbp = new KernelDev.DataAccess.DbParamters();
            dbp.CommandText = "Proc_UFVoucher_PushHead_InsUpdateCharge";
            dbp.CommandType = CommandType.StoredProcedure;
            dbp.ProcParamters = "@OrganCode,@CommID,@PushUserCode,@BeginDate,@EndDate,@CostIDs,@PushMemo";
            dbp.Add("OrganCode", OrganCode, 20);
            dbp.Add("CommID", CommID, SqlDbType.Int);
            dbp.Add("PushUserCode", PushUserCode, 20);
            // The dates are bound as DateTime from text, and CostIDs is packed into one
            // 4000-limited string, both exactly as in the receivable variant.
            dbp.Add("BeginDate", BeginDate, SqlDbType.DateTime);
            dbp.Add("EndDate", EndDate, SqlDbType.DateTime);
            dbp.Add("CostIDs", CostIDs, 4000);
            dbp.Add("PushMemo", PushMemo, 200);
            // Uses the same prepare, register, run and read order as the receivable save. The
            // output PushID is available only after DataTable() has run the call.
            DAccess.PrepareCall(dbp);
            DAccess.RegisterOutParameter("@PushID", SqlDbType.BigInt, 0);
            DataTable dt = DAccess.DataTable();
            // The new or updated header's id is returned to the caller. It stays 0 only if
            // GetInt64 itself yields 0.
            PushID = DAccess.GetInt64("PushID");
            this.Dispose();
            return PushID;
        }
        /// <summary>
        /// 凭推记录抬头参照保存
        /// </summary>
        /// <param name="PushID"></param>
        /// <param name="BillDate"></param>
        /// <param name="PushMemo"></param>
        public void UFVoucher_PushHead_Refer(Int64 PushID, string BillDate, string PushMemo)
        {
            // Updates a header chosen by PushID with a bill date and a memo. BillDate is text
            // bound as DateTime, and PushMemo is limited to 200, as in the two save methods.
            KernelDev.DataAccess.DbParamters dbp = new KernelDev.DataAccess.DbParamters();
            dbp.CommandText = "Proc_UFVoucher_PushHead_Refer";
            dbp.CommandType = CommandType.StoredProcedure;
            dbp.ProcParamters = "@PushID,@BillDate,@PushMemo";
            dbp.Add("PushID", PushID, SqlDbType.BigInt);
            dbp.Add("BillDate", BillDate, SqlDbType.DateTime);
            dbp.Add("PushMemo", PushMemo, 200);
            DAccess.Excute(dbp);
            this.Dispose();
        }
        /// <summary>
        /// 凭推记录抬头审核修改
        /// </summary>
        /// <param name="PushID"></param>
        /// <param name="PushMemo"></param>
        /// <param name="AuditUserCode"></param>
        /// <param name="IsOk"></param>
        public void UFVoucher_PushHead_Audit(Int64 PushID, string PushMemo, string AuditUserCode, int IsOk)
        {
            // Sends the header id, a memo, the auditing user code and IsOk. AuditUserCode uses 20,
            // like PushUserCode, and IsOk is an int narrowed to SmallInt. The procedure decides
            // what each IsOk value means.
            KernelDev.DataAccess.DbParamters dbp = new KernelDev.DataAccess.DbParamters();
            dbp.CommandText = "Proc_UFVoucher_PushHead_Audit";
            dbp.CommandType = CommandType.StoredProcedure;
            dbp.ProcParamters = "@PushID,@PushMemo,@AuditUserCode,@IsOk";
            dbp.Add("PushID", PushID, SqlDbType.BigInt);
            dbp.Add("PushMemo", PushMemo, 200);
            dbp.Add("AuditUserCode", AuditUserCode, 20);
            dbp.Add("IsOk", IsOk, SqlDbType.SmallInt);
            DAccess.Excute(dbp);
            this.Dispose();
        }
        /// <summary>
        /// 凭推记录抬头删除
        /// </summary>
        /// <param name="PushID"></param>
        public void UFVoucher_PushHead_Delete(Int64 PushID)
        {
            // Removes a push header by its BigInt PushID with Excute. Nothing is returned, so the
            // caller cannot tell from this call whether a header was found.
            KernelDev.DataAccess.DbParamters dbp = new KernelDev.DataAccess.DbParamters();
            dbp.CommandText = "Proc_UFVoucher_PushHead_Delete";
            dbp.CommandType = CommandType.StoredProcedure;
            dbp.ProcParamters = "@PushID";
            dbp.Add("PushID", PushID, SqlDbType.BigInt);
            DAccess.Excute(dbp);
            this.Dispose();
        }
        #endregion
        #region 应收费用清单查询/分配/欠费催缴
        /// <summary>
        /// 清空-应收费用清单查询
        /// </summary>
        /// <param name="UserCode"></param>
        public void HSPR_New_FeesDebtsCutSearch_Run(string UserCode)
        {
            // Takes only UserCode, without CommID or dates. Every FeesDebtsCutSearch method here
            // takes UserCode, so this procedure's work is scoped by that one value as far as its
            // parameters show.
            KernelDev.DataAccess.DbParamters dbp = new KernelDev.DataAccess.DbParamters();
            dbp.CommandText = "Proc_HSPR_New_FeesDebtsCutSearch_Run";
            dbp.CommandType = CommandType.StoredProcedure;
            dbp.ProcParamters = "@UserCode";
            dbp.Add("UserCode", UserCode, 20);
            DAccess.Excute(dbp);
            this.Dispose();
        }

        /// <summary>
        ///应收费用清单查询-期初-插入应收费用
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="UserCode"></param>
        /// <param name="FeeDueDate1"></param>
        /// <param name="FeeDueDate2"></param>
        /// <param name="CutEndDate"></param>
        /// <param name="FeesDateType"></param>
        /// <param name="CreDate"></param>
        public void HSPR_New_FeesDebtsCutSearch_InsInitFees(int CommID
            , string UserCode, string FeeDueDate1, string FeeDueDate2, string CutEndDate, int FeesDateType, string CreDate)
        {
            // The method name says InsInitFees, but the procedure it calls is
            // Proc_HSPR_New_FeesDebtsCutSearch_InitDueFees. Search by the procedure name when
            // tracing it in the database.
            KernelDev.DataAccess.DbParamters dbp = new KernelDev.DataAccess.DbParamters();
            dbp.CommandText = "Proc_HSPR_New_FeesDebtsCutSearch_InitDueFees";
            dbp.CommandType = CommandType.StoredProcedure;
            // This is the only fee list method with CreDate. Its seven parameters are otherwise
            // the same as those of PaidUpdate and the other update steps.
            dbp.ProcParamters = "@CommID,@UserCode,@FeeDueDate1,@FeeDueDate2,@CutEndDate,@FeesDateType,@CreDate";
            dbp.Add("CommID", CommID, SqlDbType.Int);
            dbp.Add("UserCode", UserCode, 20);
            // FeeDueDate1, FeeDueDate2, CutEndDate and CreDate are all strings bound as DateTime.
            // Each one must be text the data layer can convert.
            dbp.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            dbp.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            dbp.Add("CutEndDate", CutEndDate, SqlDbType.DateTime);
            // FeesDateType is an int narrowed to SmallInt, as in the other fee list steps that
            // take it.
            dbp.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
            dbp.Add("CreDate", CreDate, SqlDbType.DateTime);
            DAccess.Excute(dbp);
            this.Dispose();
        }
        /// <summary>
        /// 应收费用清单查询-期初-回写已缴
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="UserCode"></param>
        /// <param name="FeeDueDate1"></param>
        /// <param name="FeeDueDate2"></param>
        /// <param name="CutEndDate"></param>
        /// <param name="FeesDateType"></param>
        public void HSPR_New_FeesDebtsCutSearch_PaidUpdate(int CommID
            , string UserCode, string FeeDueDate1, string FeeDueDate2, string CutEndDate, int FeesDateType)
        {
            // Same six parameters as AdvancePaidUpdate, PrecPaidUpdate and PrecAmountUpdate. Only
            // the procedure name differs among them.
            KernelDev.DataAccess.DbParamters dbp = new KernelDev.DataAccess.DbParamters();
            dbp.CommandText = "Proc_HSPR_New_FeesDebtsCutSearch_PaidUpdate";
            dbp.CommandType = CommandType.StoredProcedure;
            dbp.ProcParamters = "@CommID,@UserCode,@FeeDueDate1,@FeeDueDate2,@CutEndDate,@FeesDateType";
            dbp.Add("CommID", CommID, SqlDbType.Int);
            dbp.Add("UserCode", UserCode, 20);
            dbp.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            dbp.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            dbp.Add("CutEndDate", CutEndDate, SqlDbType.DateTime);
            dbp.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
            DAccess.Excute(dbp);
            this.Dispose();
        }
        /// <summary>
        /// 应收费用清单查询-期初-回写已缴(预交核销)
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="UserCode"></param>
        /// <param name="FeeDueDate1"></param>
        /// <param name="FeeDueDate2"></param>
        /// <param name="CutEndDate"></param>
        /// <param name="FeesDateType"></param>
        public void HSPR_New_FeesDebtsCutSearch_AdvancePaidUpdate(int CommID
            , string UserCode, string FeeDueDate1, string FeeDueDate2, string CutEndDate, int FeesDateType)
        {
            // Calls the advance payment variant of the paid update, with the same parameter list
            // and types as PaidUpdate.
            KernelDev.DataAccess.DbParamters dbp = new KernelDev.DataAccess.DbParamters();
            dbp.CommandText = "Proc_HSPR_New_FeesDebtsCutSearch_AdvancePaidUpdate";
            dbp.CommandType = CommandType.StoredProcedure;
            dbp.ProcParamters = "@CommID,@UserCode,@FeeDueDate1,@FeeDueDate2,@CutEndDate,@FeesDateType";
            dbp.Add("CommID", CommID, SqlDbType.Int);
            dbp.Add("UserCode", UserCode, 20);
            dbp.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            dbp.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            dbp.Add("CutEndDate", CutEndDate, SqlDbType.DateTime);
            dbp.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
            DAccess.Excute(dbp);
            this.Dispose();
        }
        /// <summary>
        /// 应收费用清单查询-期初-回写票已缴
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="UserCode"></param>
        /// <param name="FeeDueDate1"></param>
        /// <param name="FeeDueDate2"></param>
        /// <param name="CutEndDate"></param>
        /// <param name="FeesDateType"></param>
        public void HSPR_New_FeesDebtsCutSearch_PrecPaidUpdate(int CommID
            , string UserCode, string FeeDueDate1, string FeeDueDate2, string CutEndDate, int FeesDateType)
        {
            // Another paid update variant with the same six parameters, sent in the order
            // ProcParamters gives.
            KernelDev.DataAccess.DbParamters dbp = new KernelDev.DataAccess.DbParamters();
            dbp.CommandText = "Proc_HSPR_New_FeesDebtsCutSearch_PrecPaidUpdate";
            dbp.CommandType = CommandType.StoredProcedure;
            dbp.ProcParamters = "@CommID,@UserCode,@FeeDueDate1,@FeeDueDate2,@CutEndDate,@FeesDateType";
            dbp.Add("CommID", CommID, SqlDbType.Int);
            dbp.Add("UserCode", UserCode, 20);
            dbp.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            dbp.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            dbp.Add("CutEndDate", CutEndDate, SqlDbType.DateTime);
            dbp.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
            DAccess.Excute(dbp);
            this.Dispose();
        }
        /// <summary>
        /// 应收费用清单查询-期初-回写滞纳预减
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="UserCode"></param>
        /// <param name="FeeDueDate1"></param>
        /// <param name="FeeDueDate2"></param>
        /// <param name="CutEndDate"></param>
        /// <param name="FeesDateType"></param>
        /// <param name="IsHis"></param>
        public void HSPR_New_FeesDebtsCutSearch_OffsetPreUpdate(int CommID
            , string UserCode, string FeeDueDate1, string FeeDueDate2, string CutEndDate, int FeesDateType, int IsHis)
        {
            // Adds IsHis as a seventh parameter, an int narrowed to SmallInt. The first six
            // parameters match the paid update methods.
            KernelDev.DataAccess.DbParamters dbp = new KernelDev.DataAccess.DbParamters();
            dbp.CommandText = "Proc_HSPR_New_FeesDebtsCutSearch_OffsetPreUpdate";
            dbp.CommandType = CommandType.StoredProcedure;
            dbp.ProcParamters = "@CommID,@UserCode,@FeeDueDate1,@FeeDueDate2,@CutEndDate,@FeesDateType,@IsHis";
            dbp.Add("CommID", CommID, SqlDbType.Int);
            dbp.Add("UserCode", UserCode, 20);
            dbp.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            dbp.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            dbp.Add("CutEndDate", CutEndDate, SqlDbType.DateTime);
            dbp.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
            dbp.Add("IsHis", IsHis, SqlDbType.SmallInt);
            DAccess.Excute(dbp);
            this.Dispose();
        }
        /// <summary>
        /// 应收费用清单查询-期初-回写滞纳预减费期末
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="UserCode"></param>
        /// <param name="FeeDueDate1"></param>
        /// <param name="FeeDueDate2"></param>
        /// <param name="CutEndDate"></param>
        /// <param name="FeesDateType"></param>
        /// <param name="IsHis"></param>
        public void HSPR_New_FeesDebtsCutSearch_OffsetPreDelUpdate(int CommID
            , string UserCode, string FeeDueDate1, string FeeDueDate2, string CutEndDate, int FeesDateType, int IsHis)
        {
            // Same seven parameters as OffsetPreUpdate, including IsHis, but it calls the
            // DelUpdate procedure.
            KernelDev.DataAccess.DbParamters dbp = new KernelDev.DataAccess.DbParamters();
            dbp.CommandText = "Proc_HSPR_New_FeesDebtsCutSearch_OffsetPreDelUpdate";
            dbp.CommandType = CommandType.StoredProcedure;
            dbp.ProcParamters = "@CommID,@UserCode,@FeeDueDate1,@FeeDueDate2,@CutEndDate,@FeesDateType,@IsHis";
            dbp.Add("CommID", CommID, SqlDbType.Int);
            dbp.Add("UserCode", UserCode, 20);
            dbp.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            dbp.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            dbp.Add("CutEndDate", CutEndDate, SqlDbType.DateTime);
            dbp.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
            dbp.Add("IsHis", IsHis, SqlDbType.SmallInt);
            DAccess.Excute(dbp);
            this.Dispose();
        }

        /// <summary>
        /// 应收费用清单查询-期初-回写收费减免
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="UserCode"></param>
        /// <param name="FeeDueDate1"></param>
        /// <param name="FeeDueDate2"></param>
        /// <param name="CutEndDate"></param>
        /// <param name="FeesDateType"></param>
        /// <param name="IsHis"></param>
        public void HSPR_New_FeesDebtsCutSearch_OffsetWaivUpdate(int CommID
            , string UserCode, string FeeDueDate1, string FeeDueDate2, string CutEndDate, int FeesDateType, int IsHis)
        {
            // Calls the waiver offset procedure with the same seven parameters and the same types
            // as the two OffsetPre methods.
            KernelDev.DataAccess.DbParamters dbp = new KernelDev.DataAccess.DbParamters();
            dbp.CommandText = "Proc_HSPR_New_FeesDebtsCutSearch_OffsetWaivUpdate";
            dbp.CommandType = CommandType.StoredProcedure;
            dbp.ProcParamters = "@CommID,@UserCode,@FeeDueDate1,@FeeDueDate2,@CutEndDate,@FeesDateType,@IsHis";
            dbp.Add("CommID", CommID, SqlDbType.Int);
            dbp.Add("UserCode", UserCode, 20);
            dbp.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            dbp.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            dbp.Add("CutEndDate", CutEndDate, SqlDbType.DateTime);
            dbp.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
            dbp.Add("IsHis", IsHis, SqlDbType.SmallInt);
            DAccess.Excute(dbp);
            this.Dispose();
        }
        /// <summary>
        /// 应收费用清单查询-期初-回写收费减免期末
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="UserCode"></param>
        /// <param name="FeeDueDate1"></param>
        /// <param name="FeeDueDate2"></param>
        /// <param name="CutEndDate"></param>
        /// <param name="FeesDateType"></param>
        /// <param name="IsHis"></param>
        public void HSPR_New_FeesDebtsCutSearch_OffsetWaivDelUpdate(int CommID
            , string UserCode, string FeeDueDate1, string FeeDueDate2, string CutEndDate, int FeesDateType, int IsHis)
        {
            // The DelUpdate form of the waiver offset, with the seven-parameter list unchanged, so
            // IsHis is again sent as SmallInt.
            KernelDev.DataAccess.DbParamters dbp = new KernelDev.DataAccess.DbParamters();
            dbp.CommandText = "Proc_HSPR_New_FeesDebtsCutSearch_OffsetWaivDelUpdate";
            dbp.CommandType = CommandType.StoredProcedure;
            dbp.ProcParamters = "@CommID,@UserCode,@FeeDueDate1,@FeeDueDate2,@CutEndDate,@FeesDateType,@IsHis";
            dbp.Add("CommID", CommID, SqlDbType.Int);
            dbp.Add("UserCode", UserCode, 20);
            dbp.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            dbp.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            dbp.Add("CutEndDate", CutEndDate, SqlDbType.DateTime);
            dbp.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
            dbp.Add("IsHis", IsHis, SqlDbType.SmallInt);
            DAccess.Excute(dbp);
            this.Dispose();
        }

        /// <summary>
        ///应收费用清单查询-期初-统计已交
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="UserCode"></param>
        /// <param name="FeeDueDate1"></param>
        /// <param name="FeeDueDate2"></param>
        /// <param name="CutEndDate"></param>
        public void HSPR_New_FeesDebtsCutSearch_UpdateStatist(int CommID
            , string UserCode, string FeeDueDate1, string FeeDueDate2, string CutEndDate)
        {
            // The only fee list step without FeesDateType. It sends just CommID, UserCode and the
            // three date strings, so its ProcParamters string lists five names.
            KernelDev.DataAccess.DbParamters dbp = new KernelDev.DataAccess.DbParamters();
            dbp.CommandText = "Proc_HSPR_New_FeesDebtsCutSearch_UpdateStatist";
            dbp.CommandType = CommandType.StoredProcedure;
            dbp.ProcParamters = "@CommID,@UserCode,@FeeDueDate1,@FeeDueDate2,@CutEndDate";
            dbp.Add("CommID", CommID, SqlDbType.Int);
            dbp.Add("UserCode", UserCode, 20);
            dbp.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            dbp.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            dbp.Add("CutEndDate", CutEndDate, SqlDbType.DateTime);
            DAccess.Excute(dbp);
            this.Dispose();
        }

        /// <summary>
        /// 应收费用清单查询-期初-回写预收余额
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="UserCode"></param>
        /// <param name="FeeDueDate1"></param>
        /// <param name="FeeDueDate2"></param>
        /// <param name="CutEndDate"></param>
        /// <param name="FeesDateType"></param>
        public void HSPR_New_FeesDebtsCutSearch_PrecAmountUpdate(int CommID
            , string UserCode, string FeeDueDate1, string FeeDueDate2, string CutEndDate, int FeesDateType)
        {
            // Six parameters, matching PaidUpdate. It calls the procedure that updates the prepaid
            // balance for the same CommID, UserCode and date window.
            KernelDev.DataAccess.DbParamters dbp = new KernelDev.DataAccess.DbParamters();
            dbp.CommandText = "Proc_HSPR_New_FeesDebtsCutSearch_PrecAmountUpdate";
            dbp.CommandType = CommandType.StoredProcedure;
            dbp.ProcParamters = "@CommID,@UserCode,@FeeDueDate1,@FeeDueDate2,@CutEndDate,@FeesDateType";
            dbp.Add("CommID", CommID, SqlDbType.Int);
            dbp.Add("UserCode", UserCode, 20);
            dbp.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            dbp.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            dbp.Add("CutEndDate", CutEndDate, SqlDbType.DateTime);
            dbp.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
            // Like every step in this group, it returns nothing and reads no output. Any result
            // stays in the database, where the procedures store it, for the caller to query later.
            DAccess.Excute(dbp);
            this.Dispose();
        }
        #endregion
    }
}

/*
 * Wraps a set of stored procedures for voucher binding tables. Each row holds an IID, an organ
 * code, a CommID and the bound codes and names for one kind of record: company, customer, customer
 * category, accounting category, accounting subject, cash flow, department, charge mode, payment
 * terms, bank account, bank category, and an account configuration table. Each kind has a Delete,
 * an Insert that passes every column, and a Filter that hands one extra string to its procedure
 * and returns a DataTable. A separate group of Transfer methods sends a CommID string to one
 * procedure per kind of data. Every method builds its own DbParamters, names the procedure, lists
 * its parameters, adds the values, runs it through DAccess, and then calls Dispose on this
 * instance.
 */
using System.Data;
using KernelDev.DataAccess;
using DBComTables;

namespace BusinessRule
{
    public partial class VelneRo
    {
        #region 公司绑定

        #region 删除UFJDVoucher_Corp
        /// <summary>
        /// Removes one company binding row, matched by the IID the caller passes. Any result from
        /// Excute is not kept, so the caller cannot tell from here whether a row was deleted.
        /// </summary>
        public void RALLETORVoucher_Corp_Delete(long IID)
        {
            // Each call creates a new DbParamters, so no procedure name or value from an earlier
            // call on the same instance is carried into this one.
            DbParamters P = new DbParamters();
            // This is a stored procedure name, not SQL text, because of the CommandType set on the
            // next line.
            P.CommandText = "Proc_RALLETORVoucher_Corp_Delete";
            // This setting makes CommandText be taken as a procedure name. Every method in this
            // file sets it the same way.
            P.CommandType = CommandType.StoredProcedure;
            // ProcParamters lists the names with the @ prefix, while Add below uses the bare
            // names. Every method in this file keeps the two in step, with the same names in the
            // same order, so a new column needs an entry in both places.
            P.ProcParamters = "@IID";
            // The long IID is sent as BigInt, the SQL type that matches a 64-bit C# long.
            P.Add("IID", IID, SqlDbType.BigInt);
            // Excute is used here because nothing needs to be read back. Filter methods use
            // DAccess.DataTable instead.
            DAccess.Excute(P);
            // Dispose is reached only if Excute returns normally. If the call throws, the
            // exception leaves the method before this line runs.
            this.Dispose();
        }
        #endregion
        #region 插入UFJDVoucher_Corp
        /// <summary>
        /// Adds a company binding. IID goes as BigInt and CommID as Int. The three strings go
        /// through the Add overload that takes a number instead of a SqlDbType: 20 for OrganCode,
        /// 30 for UFCorpCode and 50 for UFCorpName. The IID comes from the caller and is not
        /// generated here.
        /// </summary>
        public void RALLETORVoucher_Corp_Insert(long IID, string OrganCode, int CommID, string UFCorpCode, string UFCorpName)
        {
            DbParamters P = new DbParamters();
            P.CommandText = "Proc_RALLETORVoucher_Corp_Insert";
            P.CommandType = CommandType.StoredProcedure;
            P.ProcParamters = "@IID,@OrganCode,@CommID,@UFCorpCode,@UFCorpName";
            P.Add("IID", IID, SqlDbType.BigInt);
            // OrganCode is added with the number 20 in every binding insert in this file,
            // including ConfigAccount_Insert.
            P.Add("OrganCode", OrganCode, 20);
            P.Add("CommID", CommID, SqlDbType.Int);
            P.Add("UFCorpCode", UFCorpCode, 30);
            P.Add("UFCorpName", UFCorpName, 50);
            DAccess.Excute(P);
            this.Dispose();
        }
        #endregion
        #region 自定义查询语句查找 RALLETORVoucher_Corp
        /// <param name="SQLEx">附加字符串</param>
        public DataTable RALLETORVoucher_Corp_Filter(string SQLEx)
        {
            // The Company Filter passes SQLEx through as its only parameter. This method neither
            // checks nor builds the string, so which rows come back depends entirely on how the
            // procedure uses it.
            DbParamters P = new DbParamters();
            P.CommandText = "Proc_RALLETORVoucher_Corp_Filter";
            P.CommandType = CommandType.StoredProcedure;
            P.ProcParamters = "@SQLEx";
            // The number 1000 is used for SQLEx in every Filter method here. CommID and IID are
            // not passed, so any narrowing to one organ code or CommID has to be written into
            // SQLEx.
            P.Add("SQLEx", SQLEx, 1000);
            // DataTable, unlike Excute, reads rows back. The result is stored in DT before Dispose
            // runs, and the same object is returned.
            var DT = DAccess.DataTable(P);
            // Dispose comes after the read and before the return. If DAccess.DataTable throws,
            // neither Dispose nor the return is reached.
            this.Dispose();
            return DT;
        }
        #endregion
        #endregion

        #region 客户绑定

        #region 删除UFJDVoucher_Cust
        /// <summary>
        /// Deletes one customer binding by IID. It follows the same steps as the company Delete,
        /// with only the procedure name changed.
        /// </summary>
        public void RALLETORVoucher_Cust_Delete(long IID)
        {
            DbParamters P = new DbParamters();
            P.CommandText = "Proc_RALLETORVoucher_Cust_Delete";
            P.CommandType = CommandType.StoredProcedure;
            P.ProcParamters = "@IID";
            P.Add("IID", IID, SqlDbType.BigInt);
            DAccess.Excute(P);
            this.Dispose();
        }
        #endregion
        #region 插入UFJDVoucher_Cust
        /// <summary>
        /// Adds a customer binding with six values. CustCode and CustID each go with the number 50
        /// and CustName with 200. CustID is a string here, not a number, so it is passed exactly as
        /// the caller gives it.
        /// </summary>
        public void RALLETORVoucher_Cust_Insert(long IID, string OrganCode, int CommID, string CustCode, string CustName, string CustID)
        {
            DbParamters P = new DbParamters();
            P.CommandText = "Proc_RALLETORVoucher_Cust_Insert";
            P.CommandType = CommandType.StoredProcedure;
            P.ProcParamters = "@IID,@OrganCode,@CommID,@CustCode,@CustName,@CustID";
            P.Add("IID", IID, SqlDbType.BigInt);
            P.Add("OrganCode", OrganCode, 20);
            P.Add("CommID", CommID, SqlDbType.Int);
            P.Add("CustCode", CustCode, 50);
            P.Add("CustName", CustName, 200);
            P.Add("CustID", CustID, 50);
            DAccess.Excute(P);
            this.Dispose();
        }
        #endregion
        #region 自定义查询语句查找 RALLETORVoucher_Cust
        /// <param name="SQLEx">附加字符串</param>
        public DataTable RALLETORVoucher_Cust_Filter(string SQLEx)
        {
            // The Customer Filter hands SQLEx to its procedure unchanged and returns the DataTable
            // it produces.
            DbParamters P = new DbParamters();
            P.CommandText = "Proc_RALLETORVoucher_Cust_Filter";
            P.CommandType = CommandType.StoredProcedure;
            P.ProcParamters = "@SQLEx";
            P.Add("SQLEx", SQLEx, 1000);
            var DT = DAccess.DataTable(P);
            this.Dispose();
            return DT;
        }
        #endregion
        #endregion

        #region 客户分类绑定

        #region 删除UFJDVoucher_CustType
        /// <summary>
        /// Deletes one customer category binding by IID, sent as BigInt.
        /// </summary>
        public void RALLETORVoucher_CustType_Delete(long IID)
        {
            DbParamters P = new DbParamters();
            P.CommandText = "Proc_RALLETORVoucher_CustType_Delete";
            P.CommandType = CommandType.StoredProcedure;
            P.ProcParamters = "@IID";
            P.Add("IID", IID, SqlDbType.BigInt);
            DAccess.Excute(P);
            this.Dispose();
        }
        #endregion
        #region 插入UFJDVoucher_CustType
        /// <summary>
        /// Adds a customer category binding. It has the same column layout and the same numbers as
        /// the customer insert: 50 for the code, 200 for the name and 50 for the ID. Only the
        /// parameter names and the procedure differ.
        /// </summary>
        public void RALLETORVoucher_CustType_Insert(long IID, string OrganCode, int CommID, string CustTypeCode, string CustTypeName, string CustTypeID)
        {
            DbParamters P = new DbParamters();
            P.CommandText = "Proc_RALLETORVoucher_CustType_Insert";
            P.CommandType = CommandType.StoredProcedure;
            P.ProcParamters = "@IID,@OrganCode,@CommID,@CustTypeCode,@CustTypeName,@CustTypeID";
            P.Add("IID", IID, SqlDbType.BigInt);
            P.Add("OrganCode", OrganCode, 20);
            P.Add("CommID", CommID, SqlDbType.Int);
            P.Add("CustTypeCode", CustTypeCode, 50);
            P.Add("CustTypeName", CustTypeName, 200);
            P.Add("CustTypeID", CustTypeID, 50);
            DAccess.Excute(P);
            this.Dispose();
        }
        #endregion
        #region 自定义查询语句查找 RALLETORVoucher_CustType
        /// <param name="SQLEx">附加字符串</param>
        public DataTable RALLETORVoucher_CustType_Filter(string SQLEx)
        {
            // The Customer Category Filter passes SQLEx through and returns its procedure's rows.
            DbParamters P = new DbParamters();
            P.CommandText = "Proc_RALLETORVoucher_CustType_Filter";
            P.CommandType = CommandType.StoredProcedure;
            P.ProcParamters = "@SQLEx";
            P.Add("SQLEx", SQLEx, 1000);
            var DT = DAccess.DataTable(P);
            this.Dispose();
            return DT;
        }
        #endregion
        #endregion

        #region 核算类别绑定

        #region 删除UFJDVoucher_Fitemss
        /// <summary>
        /// Deletes one accounting category binding by IID.
        /// </summary>
        public void RALLETORVoucher_Fitemss_Delete(long IID)
        {
            DbParamters P = new DbParamters();
            P.CommandText = "Proc_RALLETORVoucher_Fitemss_Delete";
            P.CommandType = CommandType.StoredProcedure;
            P.ProcParamters = "@IID";
            P.Add("IID", IID, SqlDbType.BigInt);
            DAccess.Excute(P);
            this.Dispose();
        }
        #endregion
        #region 插入UFJDVoucher_Fitemss
        /// <summary>
        /// Adds an accounting category binding. It carries two codes, FitemssCode and FitemCode,
        /// each with the number 20, and FitemssName with 100. The order in ProcParamters puts the
        /// name between the two codes, and the Add calls follow that same order.
        /// </summary>
        public void RALLETORVoucher_Fitemss_Insert(long IID, string OrganCode, int CommID, string FitemssCode, string FitemssName, string FitemCode)
        {
            DbParamters P = new DbParamters();
            P.CommandText = "Proc_RALLETORVoucher_Fitemss_Insert";
            P.CommandType = CommandType.StoredProcedure;
            P.ProcParamters = "@IID,@OrganCode,@CommID,@FitemssCode,@FitemssName,@FitemCode";
            P.Add("IID", IID, SqlDbType.BigInt);
            P.Add("OrganCode", OrganCode, 20);
            P.Add("CommID", CommID, SqlDbType.Int);
            P.Add("FitemssCode", FitemssCode, 20);
            P.Add("FitemssName", FitemssName, 100);
            P.Add("FitemCode", FitemCode, 20);
            DAccess.Excute(P);
            this.Dispose();
        }
        #endregion
        #region 自定义查询语句查找 RALLETORVoucher_Fitemss
        /// <param name="SQLEx">附加字符串</param>
        public DataTable RALLETORVoucher_Fitemss_Filter(string SQLEx)
        {
            // The Accounting Category Filter hands SQLEx to its procedure and returns the
            // resulting table.
            DbParamters P = new DbParamters();
            P.CommandText = "Proc_RALLETORVoucher_Fitemss_Filter";
            P.CommandType = CommandType.StoredProcedure;
            P.ProcParamters = "@SQLEx";
            P.Add("SQLEx", SQLEx, 1000);
            var DT = DAccess.DataTable(P);
            this.Dispose();
            return DT;
        }
        #endregion
        #endregion

        #region 会计科目绑定

        #region 删除UFJDVoucher_AccSubj
        /// <summary>
        /// Deletes one accounting subject binding by IID.
        /// </summary>
        public void RALLETORVoucher_AccSubj_Delete(long IID)
        {
            DbParamters P = new DbParamters();
            P.CommandText = "Proc_RALLETORVoucher_AccSubj_Delete";
            P.CommandType = CommandType.StoredProcedure;
            P.ProcParamters = "@IID";
            P.Add("IID", IID, SqlDbType.BigInt);
            DAccess.Excute(P);
            this.Dispose();
        }
        #endregion
        #region 插入UFJDVoucher_AccSubj
        /// <summary>
        /// Adds an accounting subject binding. This is one of two inserts here with seven values,
        /// the other being BankAccount. SubjCode and SubjName each go with 50, DispName with 200
        /// and SubjType with 20. SubjType is a string, so no set of allowed values is enforced in
        /// this method.
        /// </summary>
        public void RALLETORVoucher_AccSubj_Insert(long IID, string OrganCode, int CommID, string SubjCode, string SubjName, string DispName, string SubjType)
        {
            DbParamters P = new DbParamters();
            P.CommandText = "Proc_RALLETORVoucher_AccSubj_Insert";
            P.CommandType = CommandType.StoredProcedure;
            P.ProcParamters = "@IID,@OrganCode,@CommID,@SubjCode,@SubjName,@DispName,@SubjType";
            P.Add("IID", IID, SqlDbType.BigInt);
            P.Add("OrganCode", OrganCode, 20);
            P.Add("CommID", CommID, SqlDbType.Int);
            P.Add("SubjCode", SubjCode, 50);
            P.Add("SubjName", SubjName, 50);
            P.Add("DispName", DispName, 200);
            P.Add("SubjType", SubjType, 20);
            DAccess.Excute(P);
            this.Dispose();
        }
        #endregion
        #region 自定义查询语句查找 RALLETORVoucher_AccSubj
        /// <param name="SQLEx">附加字符串</param>
        public DataTable RALLETORVoucher_AccSubj_Filter(string SQLEx)
        {
            // The Accounting Subject Filter passes SQLEx through and returns its procedure's rows.
            DbParamters P = new DbParamters();
            P.CommandText = "Proc_RALLETORVoucher_AccSubj_Filter";
            P.CommandType = CommandType.StoredProcedure;
            P.ProcParamters = "@SQLEx";
            P.Add("SQLEx", SQLEx, 1000);
            var DT = DAccess.DataTable(P);
            this.Dispose();
            return DT;
        }
        #endregion
        #endregion

        #region 现金流量表绑定

        #region 删除UFJDVoucher_CashFlow
        /// <summary>
        /// Deletes one cash flow binding by IID.
        /// </summary>
        public void RALLETORVoucher_CashFlow_Delete(long IID)
        {
            DbParamters P = new DbParamters();
            P.CommandText = "Proc_RALLETORVoucher_CashFlow_Delete";
            P.CommandType = CommandType.StoredProcedure;
            P.ProcParamters = "@IID";
            P.Add("IID", IID, SqlDbType.BigInt);
            DAccess.Excute(P);
            this.Dispose();
        }
        #endregion
        #region 插入UFJDVoucher_CashFlow
        /// <summary>
        /// Adds a cash flow binding. CashFlowCode goes with 20, CashFlowName with 100 and
        /// CashFlowID with 30, so the ID is sent as text rather than as a number.
        /// </summary>
        public void RALLETORVoucher_CashFlow_Insert(long IID, string OrganCode, int CommID, string CashFlowCode, string CashFlowName, string CashFlowID)
        {
            DbParamters P = new DbParamters();
            P.CommandText = "Proc_RALLETORVoucher_CashFlow_Insert";
            P.CommandType = CommandType.StoredProcedure;
            P.ProcParamters = "@IID,@OrganCode,@CommID,@CashFlowCode,@CashFlowName,@CashFlowID";
            P.Add("IID", IID, SqlDbType.BigInt);
            P.Add("OrganCode", OrganCode, 20);
            P.Add("CommID", CommID, SqlDbType.Int);
            P.Add("CashFlowCode", CashFlowCode, 20);
            P.Add("CashFlowName", CashFlowName, 100);
            P.Add("CashFlowID", CashFlowID, 30);
            DAccess.Excute(P);
            this.Dispose();
        }
        #endregion
        #region 自定义查询语句查找 RALLETORVoucher_CashFlow
        /// <param name="SQLEx">附加字符串</param>
        public DataTable RALLETORVoucher_CashFlow_Filter(string SQLEx)
        {
            // The Cash Flow Filter hands SQLEx to its procedure and returns the resulting table.
            DbParamters P = new DbParamters();
            P.CommandText = "Proc_RALLETORVoucher_CashFlow_Filter";
            P.CommandType = CommandType.StoredProcedure;
            P.ProcParamters = "@SQLEx";
            P.Add("SQLEx", SQLEx, 1000);
            var DT = DAccess.DataTable(P);
            this.Dispose();
            return DT;
        }
        #endregion
        #endregion

        #region 部门档案绑定

        #region 删除UFJDVoucher_Dsign
        /// <summary>
        /// Deletes one department binding by IID.
        /// </summary>
        public void RALLETORVoucher_Dsign_Delete(long IID)
        {
            DbParamters P = new DbParamters();
            P.CommandText = "Proc_RALLETORVoucher_Dsign_Delete";
            P.CommandType = CommandType.StoredProcedure;
            P.ProcParamters = "@IID";
            P.Add("IID", IID, SqlDbType.BigInt);
            DAccess.Excute(P);
            this.Dispose();
        }
        #endregion
        #region 插入UFJDVoucher_Dsign
        /// <summary>
        /// Adds a department binding with five values. DsignSeq goes with 10, the smallest number
        /// used anywhere in this file, and DsignName with 20. DsignSeq is a string, so any ordering
        /// by it in the procedure would be by text, not by number.
        /// </summary>
        public void RALLETORVoucher_Dsign_Insert(long IID, string OrganCode, int CommID, string DsignSeq, string DsignName)
        {
            DbParamters P = new DbParamters();
            P.CommandText = "Proc_RALLETORVoucher_Dsign_Insert";
            P.CommandType = CommandType.StoredProcedure;
            P.ProcParamters = "@IID,@OrganCode,@CommID,@DsignSeq,@DsignName";
            P.Add("IID", IID, SqlDbType.BigInt);
            P.Add("OrganCode", OrganCode, 20);
            P.Add("CommID", CommID, SqlDbType.Int);
            P.Add("DsignSeq", DsignSeq, 10);
            P.Add("DsignName", DsignName, 20);
            DAccess.Excute(P);
            this.Dispose();
        }
        #endregion
        #region 自定义查询语句查找 RALLETORVoucher_Dsign
        /// <param name="SQLEx">附加字符串</param>
        public DataTable RALLETORVoucher_Dsign_Filter(string SQLEx)
        {
            // The Department Filter passes SQLEx through and returns its procedure's rows.
            DbParamters P = new DbParamters();
            P.CommandText = "Proc_RALLETORVoucher_Dsign_Filter";
            P.CommandType = CommandType.StoredProcedure;
            P.ProcParamters = "@SQLEx";
            P.Add("SQLEx", SQLEx, 1000);
            var DT = DAccess.DataTable(P);
            this.Dispose();
            return DT;
        }
        #endregion
        #endregion

        #region 收费方式绑定

        #region 删除UFJDVoucher_ChargeMode
        /// <summary>
        /// Deletes one charge mode binding by IID.
        /// </summary>
        public void RALLETORVoucher_ChargeMode_Delete(long IID)
        {
            DbParamters P = new DbParamters();
            P.CommandText = "Proc_RALLETORVoucher_ChargeMode_Delete";
            P.CommandType = CommandType.StoredProcedure;
            P.ProcParamters = "@IID";
            P.Add("IID", IID, SqlDbType.BigInt);
            DAccess.Excute(P);
            this.Dispose();
        }
        #endregion
        #region 插入UFJDVoucher_ChargeMode
        /// <summary>
        /// Adds a charge mode binding. It uses the same layout and numbers as the customer insert:
        /// 50 for the code, 200 for the name and 50 for the ID.
        /// </summary>
        public void RALLETORVoucher_ChargeMode_Insert(long IID, string OrganCode, int CommID, string ChargeModeCode, string ChargeModeName, string ChargeModeID)
        {
            DbParamters P = new DbParamters();
            P.CommandText = "Proc_RALLETORVoucher_ChargeMode_Insert";
            P.CommandType = CommandType.StoredProcedure;
            P.ProcParamters = "@IID,@OrganCode,@CommID,@ChargeModeCode,@ChargeModeName,@ChargeModeID";
            P.Add("IID", IID, SqlDbType.BigInt);
            P.Add("OrganCode", OrganCode, 20);
            P.Add("CommID", CommID, SqlDbType.Int);
            P.Add("ChargeModeCode", ChargeModeCode, 50);
            P.Add("ChargeModeName", ChargeModeName, 200);
            P.Add("ChargeModeID", ChargeModeID, 50);
            DAccess.Excute(P);
            this.Dispose();
        }
        #endregion
        #region 自定义查询语句查找 RALLETORVoucher_ChargeMode
        /// <param name="SQLEx">附加字符串</param>
        public DataTable RALLETORVoucher_ChargeMode_Filter(string SQLEx)
        {
            // The Charge Mode Filter hands SQLEx to its procedure and returns the resulting table.
            DbParamters P = new DbParamters();
            P.CommandText = "Proc_RALLETORVoucher_ChargeMode_Filter";
            P.CommandType = CommandType.StoredProcedure;
            P.ProcParamters = "@SQLEx";
            P.Add("SQLEx", SQLEx, 1000);
            var DT = DAccess.DataTable(P);
            this.Dispose();
            return DT;
        }
        #endregion
        #endregion

        #region 付款条件绑定

        #region 删除UFJDVoucher_PayMethod
        /// <summary>
        /// Deletes one payment terms binding by IID.
        /// </summary>
        public void RALLETORVoucher_PayMethod_Delete(long IID)
        {
            DbParamters P = new DbParamters();
            P.CommandText = "Proc_RALLETORVoucher_PayMethod_Delete";
            P.CommandType = CommandType.StoredProcedure;
            P.ProcParamters = "@IID";
            P.Add("IID", IID, SqlDbType.BigInt);
            DAccess.Excute(P);
            this.Dispose();
        }
        #endregion
        #region 插入UFJDVoucher_PayMethod
        /// <summary>
        /// Adds a payment terms binding: code with 50, name with 200, ID with 50.
        /// </summary>
        public void RALLETORVoucher_PayMethod_Insert(long IID, string OrganCode, int CommID, string PayMethodCode, string PayMethodName, string PayMethodID)
        {
            DbParamters P = new DbParamters();
            P.CommandText = "Proc_RALLETORVoucher_PayMethod_Insert";
            P.CommandType = CommandType.StoredProcedure;
            P.ProcParamters = "@IID,@OrganCode,@CommID,@PayMethodCode,@PayMethodName,@PayMethodID";
            P.Add("IID", IID, SqlDbType.BigInt);
            P.Add("OrganCode", OrganCode, 20);
            P.Add("CommID", CommID, SqlDbType.Int);
            P.Add("PayMethodCode", PayMethodCode, 50);
            P.Add("PayMethodName", PayMethodName, 200);
            P.Add("PayMethodID", PayMethodID, 50);
            DAccess.Excute(P);
            this.Dispose();
        }
        #endregion
        #region 自定义查询语句查找 RALLETORVoucher_PayMethod
        /// <param name="SQLEx">附加字符串</param>
        public DataTable RALLETORVoucher_PayMethod_Filter(string SQLEx)
        {
            // The Payment Terms Filter passes SQLEx through and returns its procedure's rows.
            DbParamters P = new DbParamters();
            P.CommandText = "Proc_RALLETORVoucher_PayMethod_Filter";
            P.CommandType = CommandType.StoredProcedure;
            P.ProcParamters = "@SQLEx";
            P.Add("SQLEx", SQLEx, 1000);
            var DT = DAccess.DataTable(P);
            this.Dispose();
            return DT;
        }
        #endregion
        #endregion

        #region 银行账号绑定

        #region 删除UFJDVoucher_BankAccount
        /// <summary>
        /// Deletes one bank account binding by IID.
        /// </summary>
        public void RALLETORVoucher_BankAccount_Delete(long IID)
        {
            DbParamters P = new DbParamters();
            P.CommandText = "Proc_RALLETORVoucher_BankAccount_Delete";
            P.CommandType = CommandType.StoredProcedure;
            P.ProcParamters = "@IID";
            P.Add("IID", IID, SqlDbType.BigInt);
            DAccess.Excute(P);
            this.Dispose();
        }
        #endregion
        #region 插入UFJDVoucher_BankAccount
        /// <summary>
        /// Adds a bank account binding with seven values. Unlike the other inserts, the ID comes
        /// before the code in both the method signature and ProcParamters. BankAccountID,
        /// BankAccountCode and BankAccountNum each go with 50, and BankAccountName with 100.
        /// BankAccountNum is a string, so leading zeros in it are sent unchanged.
        /// </summary>
        public void RALLETORVoucher_BankAccount_Insert(long IID, string OrganCode, int CommID, string BankAccountID, string BankAccountCode, string BankAccountName, string BankAccountNum)
        {
            DbParamters P = new DbParamters();
            P.CommandText = "Proc_RALLETORVoucher_BankAccount_Insert";
            P.CommandType = CommandType.StoredProcedure;
            P.ProcParamters = "@IID,@OrganCode,@CommID,@BankAccountID,@BankAccountCode,@BankAccountName,@BankAccountNum";
            P.Add("IID", IID, SqlDbType.BigInt);
            P.Add("OrganCode", OrganCode, 20);
            P.Add("CommID", CommID, SqlDbType.Int);
            P.Add("BankAccountID", BankAccountID, 50);
            P.Add("BankAccountCode", BankAccountCode, 50);
            P.Add("BankAccountName", BankAccountName, 100);
            P.Add("BankAccountNum", BankAccountNum, 50);
            DAccess.Excute(P);
            this.Dispose();
        }
        #endregion
        #region 自定义查询语句查找 RALLETORVoucher_BankAccount
        /// <param name="SQLEx">附加字符串</param>
        public DataTable RALLETORVoucher_BankAccount_Filter(string SQLEx)
        {
            // The Bank Account Filter hands SQLEx to its procedure and returns the resulting
            // table.
            DbParamters P = new DbParamters();
            P.CommandText = "Proc_RALLETORVoucher_BankAccount_Filter";
            P.CommandType = CommandType.StoredProcedure;
            P.ProcParamters = "@SQLEx";
            P.Add("SQLEx", SQLEx, 1000);
            var DT = DAccess.DataTable(P);
            this.Dispose();
            return DT;
        }
        #endregion
        #endregion

        #region 银行类别绑定

        #region 删除UFJDVoucher_BankType
        /// <summary>
        /// Deletes one bank category binding by IID.
        /// </summary>
        public void RALLETORVoucher_BankType_Delete(long IID)
        {
            DbParamters P = new DbParamters();
            P.CommandText = "Proc_RALLETORVoucher_BankType_Delete";
            P.CommandType = CommandType.StoredProcedure;
            P.ProcParamters = "@IID";
            P.Add("IID", IID, SqlDbType.BigInt);
            DAccess.Excute(P);
            this.Dispose();
        }
        #endregion
        #region 插入UFJDVoucher_BankType
        /// <summary>
        /// Adds a bank category binding: code with 50, name with 100, ID with 50.
        /// </summary>
        public void RALLETORVoucher_BankType_Insert(long IID, string OrganCode, int CommID, string BankTypeCode, string BankTypeName, string BankTypeID)
        {
            DbParamters P = new DbParamters();
            P.CommandText = "Proc_RALLETORVoucher_BankType_Insert";
            P.CommandType = CommandType.StoredProcedure;
            P.ProcParamters = "@IID,@OrganCode,@CommID,@BankTypeCode,@BankTypeName,@BankTypeID";
            P.Add("IID", IID, SqlDbType.BigInt);
            P.Add("OrganCode", OrganCode, 20);
            P.Add("CommID", CommID, SqlDbType.Int);
            P.Add("BankTypeCode", BankTypeCode, 50);
            P.Add("BankTypeName", BankTypeName, 100);
            P.Add("BankTypeID", BankTypeID, 50);
            DAccess.Excute(P);
            this.Dispose();
        }
        #endregion
        #region 自定义查询语句查找 RALLETORVoucher_BankType
        /// <param name="SQLEx">附加字符串</param>
        public DataTable RALLETORVoucher_BankType_Filter(string SQLEx)
        {
            // The Bank Category Filter passes SQLEx through and returns its procedure's rows.
            DbParamters P = new DbParamters();
            P.CommandText = "Proc_RALLETORVoucher_BankType_Filter";
            P.CommandType = CommandType.StoredProcedure;
            P.ProcParamters = "@SQLEx";
            P.Add("SQLEx", SQLEx, 1000);
            var DT = DAccess.DataTable(P);
            this.Dispose();
            return DT;
        }
        #endregion
        #endregion

        #region 传递数据

        #region 会计科目
        /// <summary>
        /// 传递数据
        /// </summary>
        public void RALLETORVoucher_Account_Transfer(string CommID)
        {
            // The accounting subject Transfer sends the CommID string as the single parameter
            // @CommIDs, typed NVarChar with no size argument. The string is not split or checked
            // here, so any list format inside it is for the procedure to read. The C# parameter is
            // named CommID while the SQL parameter is CommIDs.
            DbParamters P = new DbParamters();
            P.CommandText = "Proc_RALLETORVoucher_Account_Transfer";
            P.CommandType = CommandType.StoredProcedure;
            P.ProcParamters = "@CommIDs";
            // This uses the SqlDbType overload of Add, not the numeric one the binding methods use
            // for strings. Every Transfer method adds its value the same way.
            P.Add("CommIDs", CommID, SqlDbType.NVarChar);
            // Nothing is read back. A Transfer call reports only through an exception, and in that
            // case Dispose below is skipped.
            DAccess.Excute(P);
            this.Dispose();
        }
        #endregion

        #region 客户
        /// <summary>
        /// 传递数据
        /// </summary>
        public void Proc_RALLETORVoucher_Cust_Transfer(string CommID)
        {
            // The customer Transfer follows the same pattern. The method name itself begins with
            // Proc_, like the procedure it calls, which differs from the Transfer methods without
            // that prefix.
            DbParamters P = new DbParamters();
            P.CommandText = "Proc_RALLETORVoucher_Cust_Transfer";
            P.CommandType = CommandType.StoredProcedure;
            P.ProcParamters = "@CommIDs";
            P.Add("CommIDs", CommID, SqlDbType.NVarChar);
            DAccess.Excute(P);
            this.Dispose();
        }
        #endregion

        #region 科目档案
        /// <summary>
        /// 传递数据
        /// </summary>
        public void Proc_RALLETORVoucher_AccSubj_Transfer(string CommID)
        {
            // The subject record Transfer passes CommID as @CommIDs to its procedure. It is a
            // separate method and procedure from RALLETORVoucher_Account_Transfer, even though
            // both sit under accounting subject headings.
            DbParamters P = new DbParamters();
            P.CommandText = "Proc_RALLETORVoucher_AccSubj_Transfer";
            P.CommandType = CommandType.StoredProcedure;
            P.ProcParamters = "@CommIDs";
            P.Add("CommIDs", CommID, SqlDbType.NVarChar);
            DAccess.Excute(P);
            this.Dispose();
        }
        #endregion

        #region 币种
        /// <summary>
        /// 传递数据
        /// </summary>
        public void Proc_RALLETORVoucher_CurrType_Transfer(string CommID)
        {
            // The currency Transfer sends CommID as @CommIDs. There is no matching Insert, Delete
            // or Filter for currency in this file.
            DbParamters P = new DbParamters();
            P.CommandText = "Proc_RALLETORVoucher_CurrType_Transfer";
            P.CommandType = CommandType.StoredProcedure;
            P.ProcParamters = "@CommIDs";
            P.Add("CommIDs", CommID, SqlDbType.NVarChar);
            DAccess.Excute(P);
            this.Dispose();
        }
        #endregion

        #region 现金账户
        /// <summary>
        /// 传递数据
        /// </summary>
        public void Proc_RALLETORVoucher_CashAccount_Transfer(string CommID)
        {
            // The cash account Transfer sends CommID as @CommIDs. Like currency, cash account has
            // no binding methods here.
            DbParamters P = new DbParamters();
            P.CommandText = "Proc_RALLETORVoucher_CashAccount_Transfer";
            P.CommandType = CommandType.StoredProcedure;
            P.ProcParamters = "@CommIDs";
            P.Add("CommIDs", CommID, SqlDbType.NVarChar);
            DAccess.Excute(P);
            this.Dispose();
        }
        #endregion

        #region 银行账号
        /// <summary>
        /// 传递数据
        /// </summary>
        public void Proc_RALLETORVoucher_BankAccount_Transfer(string CommID)
        {
            // The bank account Transfer sends CommID as @CommIDs. It is separate from
            // RALLETORVoucher_BankAccount_Insert, which writes one binding row at a time.
            DbParamters P = new DbParamters();
            P.CommandText = "Proc_RALLETORVoucher_BankAccount_Transfer";
            P.CommandType = CommandType.StoredProcedure;
            P.ProcParamters = "@CommIDs";
            P.Add("CommIDs", CommID, SqlDbType.NVarChar);
            DAccess.Excute(P);
            this.Dispose();
        }
        #endregion

        #region 银行类别
        /// <summary>
        /// 传递数据
        /// </summary>
        public void Proc_RALLETORVoucher_BankType_Transfer(string CommID)
        {
            // The bank category Transfer sends CommID as @CommIDs to its procedure.
            DbParamters P = new DbParamters();
            P.CommandText = "Proc_RALLETORVoucher_BankType_Transfer";
            P.CommandType = CommandType.StoredProcedure;
            P.ProcParamters = "@CommIDs";
            P.Add("CommIDs", CommID, SqlDbType.NVarChar);
            DAccess.Excute(P);
            this.Dispose();
        }
        #endregion

        #region 收款方式
        /// <summary>
        /// 传递数据
        /// </summary>
        public void Proc_RALLETORVoucher_ChargeMode_Transfer(string CommID)
        {
            // The charge mode Transfer sends CommID as @CommIDs. It calls the procedure named for
            // ChargeMode, the same word the binding methods use.
            DbParamters P = new DbParamters();
            P.CommandText = "Proc_RALLETORVoucher_ChargeMode_Transfer";
            P.CommandType = CommandType.StoredProcedure;
            P.ProcParamters = "@CommIDs";
            P.Add("CommIDs", CommID, SqlDbType.NVarChar);
            DAccess.Excute(P);
            this.Dispose();
        }
        #endregion

        #region 核算项目类别
        /// <summary>
        /// 传递数据
        /// </summary>
        public void Proc_RALLETORVoucher_Fitemss_Transfer(string CommID)
        {
            // The accounting item category Transfer sends CommID as @CommIDs to the Fitemss
            // procedure.
            DbParamters P = new DbParamters();
            P.CommandText = "Proc_RALLETORVoucher_Fitemss_Transfer";
            P.CommandType = CommandType.StoredProcedure;
            P.ProcParamters = "@CommIDs";
            P.Add("CommIDs", CommID, SqlDbType.NVarChar);
            DAccess.Excute(P);
            this.Dispose();
        }
        #endregion

        #region 供应商
        /// <summary>
        /// 传递数据
        /// </summary>
        public void RALLETORVoucher_Supplier_Transfer(string CommID)
        {
            // The supplier Transfer sends CommID as @CommIDs. Supplier has no binding methods in
            // this file.
            DbParamters P = new DbParamters();
            P.CommandText = "Proc_RALLETORVoucher_Supplier_Transfer";
            P.CommandType = CommandType.StoredProcedure;
            P.ProcParamters = "@CommIDs";
            P.Add("CommIDs", CommID, SqlDbType.NVarChar);
            DAccess.Excute(P);
            this.Dispose();
        }
        #endregion

        #region 户型
        /// <summary>
        /// 传递数据
        /// </summary>
        public void RALLETORVoucher_HouseType_Transfer(string CommID)
        {
            // The house type Transfer sends CommID as @CommIDs. There are no binding methods for
            // house types here.
            DbParamters P = new DbParamters();
            P.CommandText = "Proc_RALLETORVoucher_HouseType_Transfer";
            P.CommandType = CommandType.StoredProcedure;
            P.ProcParamters = "@CommIDs";
            P.Add("CommIDs", CommID, SqlDbType.NVarChar);
            DAccess.Excute(P);
            this.Dispose();
        }
        #endregion

        #region 现金流量项目
        /// <summary>
        /// 传递数据
        /// </summary>
        public void RALLETORVoucher_CashFlow_Transfer(string CommID)
        {
            // The cash flow item Transfer sends CommID as @CommIDs. It is distinct from
            // RALLETORVoucher_CashFlow_Insert, which writes single binding rows.
            DbParamters P = new DbParamters();
            P.CommandText = "Proc_RALLETORVoucher_CashFlow_Transfer";
            P.CommandType = CommandType.StoredProcedure;
            P.ProcParamters = "@CommIDs";
            P.Add("CommIDs", CommID, SqlDbType.NVarChar);
            DAccess.Excute(P);
            this.Dispose();
        }
        #endregion

        #region 税率类型
        /// <summary>
        /// 传递数据
        /// </summary>
        public void RALLETORVoucher_TaxRateType_Transfer(string CommID)
        {
            // The tax rate type Transfer sends CommID as @CommIDs to its procedure. No binding
            // methods exist for it here.
            DbParamters P = new DbParamters();
            P.CommandText = "Proc_RALLETORVoucher_TaxRateType_Transfer";
            P.CommandType = CommandType.StoredProcedure;
            P.ProcParamters = "@CommIDs";
            P.Add("CommIDs", CommID, SqlDbType.NVarChar);
            DAccess.Excute(P);
            this.Dispose();
        }
        #endregion

        #region 楼盘
        /// <summary>
        /// 传递数据
        /// </summary>
        public void RALLETORVoucher_RealtyProject_Transfer(string CommID)
        {
            // The property project Transfer sends CommID as @CommIDs to its procedure.
            DbParamters P = new DbParamters();
            P.CommandText = "Proc_RALLETORVoucher_RealtyProject_Transfer";
            P.CommandType = CommandType.StoredProcedure;
            P.ProcParamters = "@CommIDs";
            P.Add("CommIDs", CommID, SqlDbType.NVarChar);
            DAccess.Excute(P);
            this.Dispose();
        }
        #endregion

        #region 付款方式
        /// <summary>
        /// 传递数据
        /// </summary>
        public void RALLETORVoucher_PayMethod_Transfer(string CommID)
        {
            // The payment method Transfer sends CommID as @CommIDs. It is the last of the Transfer
            // methods and follows the same steps as the others.
            DbParamters P = new DbParamters();
            P.CommandText = "Proc_RALLETORVoucher_PayMethod_Transfer";
            P.CommandType = CommandType.StoredProcedure;
            P.ProcParamters = "@CommIDs";
            P.Add("CommIDs", CommID, SqlDbType.NVarChar);
            DAccess.Excute(P);
            this.Dispose();
        }
        #endregion



        #endregion

        #region 配置会计科目信息

        #region 删除UFJDVoucher_ConfigAccount;
        /// <summary>
        /// Deletes an account configuration row by ConfigID rather than IID, still sent as BigInt.
        /// Dispose is written without "this.", which is the same call on the current instance.
        /// </summary>
        public void RALLETORVoucher_ConfigAccount_Delete(long ConfigID)
        {
            DbParamters P = new DbParamters();
            P.CommandText = "Proc_RALLETORVoucher_ConfigAccount_Delete";
            P.CommandType = CommandType.StoredProcedure;
            P.ProcParamters = "@ConfigID";
            P.Add("ConfigID", ConfigID, SqlDbType.BigInt);
            DAccess.Excute(P);
            Dispose();
        }
        #endregion
        #region 插入UFJDVoucher_ConfigAccount;
        /// <summary>
        /// Adds an account configuration row. Unlike the binding inserts, no ID is passed, so no
        /// key for the new row is sent from here. OrganCode goes with 20. Account, AccountCode and
        /// AccountBookCode each go with 50.
        /// </summary>
        public void RALLETORVoucher_ConfigAccount_Insert(string OrganCode, int CommID, string Account, string AccountCode, string AccountBookCode)
        {
            DbParamters P = new DbParamters();
            P.CommandText = "Proc_RALLETORVoucher_ConfigAccount_Insert";
            P.CommandType = CommandType.StoredProcedure;
            P.ProcParamters = "@OrganCode,@CommID,@Account,@AccountCode,@AccountBookCode";
            P.Add("OrganCode", OrganCode, 20);
            P.Add("CommID", CommID, SqlDbType.Int);
            P.Add("Account", Account, 50);
            P.Add("AccountCode", AccountCode, 50);
            P.Add("AccountBookCode", AccountBookCode, 50);
            DAccess.Excute(P);
            Dispose();
        }
        #endregion
        #region 自定义查询语句查找 RALLETORVoucher_ConfigAccount
        /// <param name="SQLEx">附加字符串</param>
        public DataTable RALLETORVoucher_ConfigAccount_Filter(string SQLEx)
        {
            // The Account Configuration Filter hands SQLEx to its procedure with the same number
            // 1000 and returns the table read before Dispose runs.
            DbParamters P = new DbParamters();
            P.CommandText = "Proc_RALLETORVoucher_ConfigAccount_Filter";
            P.CommandType = CommandType.StoredProcedure;
            P.ProcParamters = "@SQLEx";
            P.Add("SQLEx", SQLEx, 1000);
            var DT = DAccess.DataTable(P);
            Dispose();
            return DT;
        }
        #endregion
        #endregion
    }
}

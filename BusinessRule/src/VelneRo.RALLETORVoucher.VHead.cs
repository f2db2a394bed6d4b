/*
 * Wraps stored procedures as methods of the partial VelneRo class. The methods read, insert,
 * delete and update mapping rows (tax rates, tax rate types, auxiliary account types, versions,
 * account sets, departments, companies, customer types, customers, staff, subjects) and voucher
 * header records. Every method builds a fresh DbParamters holding the procedure name, sets
 * CommandType to StoredProcedure, lists the parameter names in ProcParamters, adds each value with
 * a SqlDbType or a length, hands the set to the shared DAccess member and calls Dispose before
 * returning. Reads return the DataTable from DAccess.DataTable, and writes call DAccess.Excute and
 * return nothing. Batch header generation instead prepares the call, attaches an output parameter
 * and reads back a batch code.
 */
using System.Data;
using KernelDev.DataAccess;
using System;
using System.Text;
using System.Data.SqlClient;


namespace BusinessRule
{
    public partial class VelneRo
    {
        #region 数据读取
        /// <summary>
		///根据条件获取当前组织与金蝶存在关系的项目
		/// </summary>
		/// <param name="SQLEx">条件</param>
		/// <returns></returns>
		public DataTable RALLETORVoucher_RealtyProject_Filter(string SQLEx)
		{
            // Reads the projects that match a condition built by the caller. The condition text is
            // passed to the procedure as one parameter, and the procedure applies it, so the
            // columns and rows are decided there. The table is returned as DAccess filled it, with
            // no checks on its shape here.
            DbParamters Paramters = new DbParamters();
            Paramters.CommandText = "Proc_RALLETORVoucher_RealtyProject_Filter";
            Paramters.CommandType = CommandType.StoredProcedure;
            Paramters.ProcParamters = "@SQLEx";
            // The int third argument, rather than a SqlDbType, gives the condition a declared
            // length of 1000. The condition travels as a parameter value and is not appended to
            // CommandText, which holds only the procedure name.
            Paramters.Add("SQLEx", SQLEx, 1000);
            DataTable _dt = DAccess.DataTable(Paramters);
            // Dispose runs after DAccess.DataTable has returned, and a DataTable is an in-memory
            // copy of the rows, so the returned table stays readable after this call.
            Dispose();
            return _dt;
		}
        #endregion

        #region 删除
        /// <summary>
		///删除金蝶税率记录关系数据
		/// </summary>
		/// <param name="IID">主键</param>
		/// <returns></returns>
		public void RALLETORVoucher_Tax_Delete(Int64 IID)
		{
		     // Deletes one tax rate mapping row by its key. IID goes out as BigInt to match the
		     // Int64 argument. Nothing is returned, so at this level the caller cannot tell a
		     // missing key from a row that was removed.
		     DbParamters Paramters = new DbParamters();
             Paramters.CommandText = "Proc_RALLETORVoucher_Tax_Delete";
             Paramters.CommandType = CommandType.StoredProcedure;
             Paramters.ProcParamters = "@IID";
             Paramters.Add("IID", IID,SqlDbType.BigInt);
             // If Excute throws, the exception leaves the method before Dispose is reached. The
             // same order of Excute then Dispose holds in every write method below.
             DAccess.Excute(Paramters);
             Dispose();
		}

		#endregion

		#region 添加
        /// <summary>
		///插入金蝶税率数据
		/// </summary>
		/// <param name="IID">主键</param>
		/// <param name="OrganCode">组织机构编码</param>
		/// <param name="CommID">方案ID</param>
		/// <param name="TaxCode">税率编码</param>
		/// <param name="TaxName">税率名称</param>
		/// <param name="TaxID">系统内码</param>
		/// <returns></returns>
		public void RALLETORVoucher_Tax_Insert(Int64 IID,string OrganCode,int CommID,string TaxCode,string TaxName,string TaxID)
		{
		     // Inserts a tax rate mapping for one organization and scheme. The ProcParamters list
		     // and the Add calls both follow the method's argument order. Declared lengths are 20
		     // for the organization code, 50 for the tax code, 200 for the name and 50 for the
		     // system id. CommID goes out as Int.
		     DbParamters Paramters = new DbParamters();
             Paramters.CommandText = "Proc_RALLETORVoucher_Tax_Insert";
             Paramters.CommandType = CommandType.StoredProcedure;
             // ProcParamters names each value with an @ prefix, while Add uses the bare name.
             // Every method in this class pairs the two lists this way, so a new field has to be
             // added to both.
             Paramters.ProcParamters = "@IID,@OrganCode,@CommID,@TaxCode,@TaxName,@TaxID";
             Paramters.Add("IID", IID, SqlDbType.BigInt);
             Paramters.Add("OrganCode", OrganCode,20);
             Paramters.Add("CommID", CommID,SqlDbType.Int);
             Paramters.Add("TaxCode", TaxCode,50);
             Paramters.Add("TaxName", TaxName,200);
             Paramters.Add("TaxID", TaxID,50);
             DAccess.Excute(Paramters);
             Dispose(); 
		}

		#endregion

		#region 数据读取
		/// <summary>
		///根据条件获取金蝶税率表数据
		/// </summary>
		/// <param name="SQLEx">条件</param>
		/// <returns></returns>
		public DataTable RALLETORVoucher_Tax_Filter(string SQLEx)
		{
            // Reads tax rate mapping rows for the caller's condition. It has the same shape as the
            // other filter reads: one condition of length 1000, a DataTable back, and Dispose
            // before the return.
            DbParamters Paramters = new DbParamters();
            Paramters.CommandText = "Proc_RALLETORVoucher_Tax_Filter";
            Paramters.CommandType = CommandType.StoredProcedure;
            Paramters.ProcParamters = "@SQLEx";
            Paramters.Add("SQLEx", SQLEx, 1000);
            DataTable _dt = DAccess.DataTable(Paramters);
            Dispose();
            return _dt;

		}

		#endregion

		#region 删除

		/// <summary>
		///删除金蝶税率类别记录关系数据
		/// </summary>
		/// <param name="IID">主键</param>
		/// <returns></returns>
		public void RALLETORVoucher_TaxRateType_Delete(Int64 IID)
		{
		     // Deletes a tax rate type mapping row by its BigInt key. It differs from the tax rate
		     // delete only in the procedure it names.
		     DbParamters Paramters = new DbParamters();
             Paramters.CommandText = "Proc_RALLETORVoucher_TaxRateType_Delete";
             Paramters.CommandType = CommandType.StoredProcedure;
             Paramters.ProcParamters = "@IID";
             Paramters.Add("IID", IID,SqlDbType.BigInt);
             DAccess.Excute(Paramters);
             Dispose();
		}

		#endregion

		#region 添加
		/// <summary>
		///插入金蝶税率类别数据
		/// </summary>
		/// <param name="IID">主键</param>
		/// <param name="OrganCode">组织机构编码</param>
		/// <param name="CommID">方案ID</param>
		/// <param name="TaxRateTypeCode">税率类别编码</param>
		/// <param name="TaxRateTypeName">税率类别名称</param>
		/// <param name="TaxRateTypeID">系统内码</param>
		/// <returns></returns>
		public void RALLETORVoucher_TaxRateType_Insert(Int64 IID,string OrganCode,int CommID,string TaxRateTypeCode,string TaxRateTypeName,string TaxRateTypeID)
		{
		     // Inserts a tax rate type mapping with the same layout and lengths as the tax rate
		     // insert. The organization code is 20, the code is 50, the name is 200, the system id
		     // is 50, and the scheme goes out as Int.
		     DbParamters Paramters = new DbParamters();
             Paramters.CommandText = "Proc_RALLETORVoucher_TaxRateType_Insert";
             Paramters.CommandType = CommandType.StoredProcedure;
             Paramters.ProcParamters = "@IID,@OrganCode,@CommID,@TaxRateTypeCode,@TaxRateTypeName,@TaxRateTypeID";
             Paramters.Add("IID", IID, SqlDbType.BigInt);
             Paramters.Add("OrganCode", OrganCode,20);
             Paramters.Add("CommID", CommID,SqlDbType.Int);
             Paramters.Add("TaxRateTypeCode", TaxRateTypeCode,50);
             Paramters.Add("TaxRateTypeName", TaxRateTypeName,200);
             Paramters.Add("TaxRateTypeID", TaxRateTypeID,50);
             DAccess.Excute(Paramters);
             Dispose(); 
		}

		#endregion

		#region 数据读取
		/// <summary>
		///根据条件获取金蝶税率类别表数据
		/// </summary>
		/// <param name="SQLEx">条件</param>
		/// <returns></returns>
		public DataTable RALLETORVoucher_TaxRateType_Filter(string SQLEx)
		{
            // Reads tax rate type mapping rows for the caller's condition. The condition is passed
            // through unchanged.
            DbParamters Paramters = new DbParamters();
            Paramters.CommandText = "Proc_RALLETORVoucher_TaxRateType_Filter";
            Paramters.CommandType = CommandType.StoredProcedure;
            Paramters.ProcParamters = "@SQLEx";
            Paramters.Add("SQLEx", SQLEx, 1000);
            DataTable _dt = DAccess.DataTable(Paramters);
            Dispose();
            return _dt;
		}
		#endregion

		#region 删除

		/// <summary>
		///删除金蝶辅助账类别记录关系数据
		/// </summary>
		/// <param name="IID">主键</param>
		/// <returns></returns>
		public void RALLETORVoucher_AuxAccount_Delete(Int64 IID)
		{
		     // Deletes one auxiliary account type mapping row by its BigInt key.
		     DbParamters Paramters = new DbParamters();
             Paramters.CommandText = "Proc_RALLETORVoucher_AuxAccount_Delete";
             Paramters.CommandType = CommandType.StoredProcedure;
             Paramters.ProcParamters = "@IID";
             Paramters.Add("IID", IID,SqlDbType.BigInt);
             DAccess.Excute(Paramters);
             Dispose();
		}

		#endregion

		#region 添加
		/// <summary>
		///插入金蝶辅助账类别数据
		/// </summary>
		/// <param name="IID">主键</param>
		/// <param name="OrganCode">组织机构编码</param>
		/// <param name="CommID">方案id</param>
		/// <param name="AuxCode">辅助账类别编码</param>
		/// <param name="AuxName">辅助账类别名称</param>
		/// <param name="AuxObject">辅助账对象</param>
		/// <param name="AuxRefer">辅助账对应字段</param>
		/// <returns></returns>
		public void RALLETORVoucher_AuxAccount_Insert(Int64 IID,string OrganCode,int CommID,string AuxCode,string AuxName,string AuxObject,string AuxRefer)
		{
		     // Inserts an auxiliary account type mapping. Besides the code (50) and the name
		     // (200), it carries an object and a referenced field, each with a declared length of
		     // 200. The argument order is the same in the signature, ProcParamters and the Add
		     // calls.
		     DbParamters Paramters = new DbParamters();
             Paramters.CommandText = "Proc_RALLETORVoucher_AuxAccount_Insert";
             Paramters.CommandType = CommandType.StoredProcedure;
             Paramters.ProcParamters = "@IID,@OrganCode,@CommID,@AuxCode,@AuxName,@AuxObject,@AuxRefer";
             Paramters.Add("IID", IID, SqlDbType.BigInt);
             Paramters.Add("OrganCode", OrganCode, 20);
             Paramters.Add("CommID", CommID, SqlDbType.Int);
             Paramters.Add("AuxCode", AuxCode, 50);
             Paramters.Add("AuxName", AuxName,200);
             Paramters.Add("AuxObject", AuxObject,200);
             Paramters.Add("AuxRefer", AuxRefer,200);
             DAccess.Excute(Paramters);
             Dispose(); 
		}

		#endregion

		#region 数据读取
		/// <summary>
		///根据条件获取金蝶辅助账类别表数据
		/// </summary>
		/// <param name="SQLEx">条件</param>
		/// <returns></returns>
		public DataTable RALLETORVoucher_AuxAccount_Filter(string SQLEx)
		{
            // Reads auxiliary account type rows for the caller's condition.
            DbParamters Paramters = new DbParamters();
            Paramters.CommandText = "Proc_RALLETORVoucher_AuxAccount_Filter";
            Paramters.CommandType = CommandType.StoredProcedure;
            Paramters.ProcParamters = "@SQLEx";
            Paramters.Add("SQLEx", SQLEx, 1000);
            DataTable _dt = DAccess.DataTable(Paramters);
            Dispose();
            return _dt;
		}

		#endregion

        #region 数据读取
        /// <summary>
        ///根据条件获取抛转的凭证头数据
        /// </summary>
        /// <param name="SQLEx">条件</param>
        /// <returns></returns>
        public DataTable RALLETORVoucher_VHead_Filter(string SQLEx)
        {
            // Reads voucher header rows for the caller's condition. It is paired with the entry
            // filter that follows, which reads entry rows with the same kind of condition text, so
            // a header read and an entry read can use matching conditions.
            DbParamters Paramters = new DbParamters();
            Paramters.CommandText = "Proc_RALLETORVoucher_VHead_Filter";
            Paramters.CommandType = CommandType.StoredProcedure;
            Paramters.ProcParamters = "@SQLEx";
            Paramters.Add("SQLEx", SQLEx, 1000);
            DataTable _dt = DAccess.DataTable(Paramters);
            Dispose();
            return _dt;
        }

        #endregion
        #region 数据读取
        /// <summary>
        ///根据条件获取抛转的凭证分录数据
        /// </summary>
        /// <param name="SQLEx">条件</param>
        /// <returns></returns>
        public DataTable RALLETORVoucher_VEntry_Filter(string SQLEx)
        {
            // Reads voucher entry rows for the caller's condition. The call is otherwise the same
            // as the header filter.
            DbParamters Paramters = new DbParamters();
            Paramters.CommandText = "Proc_RALLETORVoucher_VEntry_Filter";
            Paramters.CommandType = CommandType.StoredProcedure;
            Paramters.ProcParamters = "@SQLEx";
            Paramters.Add("SQLEx", SQLEx, 1000);
            DataTable _dt = DAccess.DataTable(Paramters);
            Dispose();
            return _dt;
        }

        #endregion
 		#region 数据读取
		/// <summary>
		///检查凭证头选择的抛转日期是否已经有抛转数据
		/// </summary>
		/// <param name="OrganCode">组织机构编码</param>
		/// <param name="CommID">方案ID</param>
		/// <param name="BeginDate">开始日期</param>
		/// <param name="EndDate">结束日期</param>
		/// <returns></returns>
		public DataTable RALLETORVoucher_VHead_CheckPushDate(string OrganCode,int CommID,string BeginDate,string EndDate)
		{
            // Looks for data already pushed in a date range for one organization and scheme. The
            // rows come back unchanged, and the caller decides what a non-empty table means.
            DbParamters Paramters = new DbParamters();
            Paramters.CommandText = "Proc_RALLETORVoucher_VHead_CheckPushDate";
            Paramters.CommandType = CommandType.StoredProcedure;
            Paramters.ProcParamters = "@OrganCode,@CommID,@BeginDate,@EndDate";
            Paramters.Add("OrganCode",OrganCode,20);
            Paramters.Add("CommID", CommID,SqlDbType.Int);
            // The dates arrive as strings but are declared DateTime, so each must be text that can
            // be read as a date, or the call fails when it runs.
            Paramters.Add("BeginDate",BeginDate,SqlDbType.DateTime);
            Paramters.Add("EndDate",EndDate,SqlDbType.DateTime);
            DataTable _dt = DAccess.DataTable(Paramters);
            Dispose();
            return _dt;
		}

		#endregion

		#region 数据读取
		/// <summary>
		///根据条件获取抛转的凭证头数据，金蝶往来对象为空，替代对象为空，金蝶职员为空
		/// </summary>
		/// <param name="OrganCode">组织机构编码</param>
		/// <param name="CommID">方案ID</param>
		/// <param name="PushSetType">抛转方式:0新增、1替换</param>
		/// <returns></returns>
		public DataTable RALLETORVoucher_VHead_SearchNoPeriod(string OrganCode,int CommID,int PushSetType)
		{
            // Returns voucher header rows for one organization, scheme and push mode. PushSetType
            // is taken as an int but sent as SmallInt, so only values from -32768 to 32767 can be
            // passed.
            DbParamters Paramters = new DbParamters();
            Paramters.CommandText = "Proc_RALLETORVoucher_VHead_SearchNoPeriod";
            Paramters.CommandType = CommandType.StoredProcedure;
            Paramters.ProcParamters = "@OrganCode,@CommID,@PushSetType";
            Paramters.Add("OrganCode", OrganCode, 20);
            Paramters.Add("CommID", CommID, SqlDbType.Int);
            Paramters.Add("PushSetType", PushSetType,SqlDbType.SmallInt);
            DataTable _dt = DAccess.DataTable(Paramters);
            Dispose();
            return _dt;
		}

		#endregion

		#region 读取

		/// <summary>
		///获取指定机构指定方案的最后抛转日期
		/// </summary>
		/// <param name="OrganCode">组织机构</param>
		/// <param name="CommID">方案</param>
		/// <param name="PushSetType">抛转方式</param>
		/// <returns></returns>
		public string RALLETORVoucher_VHead_LastPushDate(string OrganCode,int CommID,int PushSetType)
		{
            // str starts as an empty string, so a result with no rows gives "" rather than null.
            string str = "";
            DbParamters Paramters = new DbParamters();
            Paramters.CommandText = "Proc_RALLETORVoucher_VHead_LastPushDate";
            Paramters.CommandType = CommandType.StoredProcedure;
            Paramters.ProcParamters = "@OrganCode,@CommID,@PushSetType";
            Paramters.Add("OrganCode", OrganCode, 20);
            Paramters.Add("CommID", CommID, SqlDbType.Int);
            Paramters.Add("PushSetType", PushSetType, SqlDbType.SmallInt);
            DataTable _dt = DAccess.DataTable(Paramters);
            // Only the first column of the first row is read, and any further rows or columns are
            // ignored. A DBNull cell also becomes "" through ToString, so the caller gets the same
            // empty string for no row and for a row with no value.
            if (_dt.Rows.Count > 0)
            {
                // For example, if the first cell holds a DateTime, the result is that value's
                // ToString in the current culture, not a fixed date format.
                str = _dt.Rows[0][0].ToString();
            }

            Dispose();
            return str;
		}

		#endregion

		#region 插入、更新
		/// <summary>
		///批量生成凭证头
		/// </summary>
		/// <param name="OrganCode">组织机构</param>
		/// <param name="CommID">方案</param>
		/// <param name="PushUserCode">抛转人</param>
		/// <param name="BeginDate">开始日期</param>
		/// <param name="EndDate">结束日期</param>
		/// <param name="CostIDs">成本ID集合</param>
		/// <param name="PushMemo">抛转备注</param>
		/// <param name="BillDate">凭证日期</param>
		/// <returns></returns>
		public string  RALLETORVoucher_VHead_InsUpdateBatchCharge(string OrganCode,int CommID,string PushUserCode,string BeginDate,string EndDate,string CostIDs,string PushMemo,string BillDate)
		{
            // Generates voucher headers for the chosen costs and date range and returns the batch
            // code the procedure assigns. Unlike the other methods, it does not pass the parameter
            // set straight to DataTable or Excute. It prepares the call first so that an output
            // parameter can be attached.
            string str = "";
            DbParamters Paramters = new DbParamters();
            Paramters.CommandText = "Proc_RALLETORVoucher_VHead_InsUpdateBatchCharge";
            Paramters.CommandType = CommandType.StoredProcedure;
            Paramters.ProcParamters = "@OrganCode,@CommID,@PushUserCode,@BeginDate,@EndDate,@CostIDs,@PushMemo,@BillDate";
            Paramters.Add("OrganCode", OrganCode, 20);
            Paramters.Add("CommID", CommID, SqlDbType.Int);
            Paramters.Add("PushUserCode", PushUserCode, 20);
            Paramters.Add("BeginDate", BeginDate, SqlDbType.DateTime);
            Paramters.Add("EndDate", EndDate, SqlDbType.DateTime);
            // CostIDs carries the whole set of cost ids in one string with a declared length of
            // 4000, so the joined ids must fit in that text.
            Paramters.Add("CostIDs", CostIDs, 4000);
            Paramters.Add("PushMemo", PushMemo, 200);
            // BillDate is sent here as text of length 20. BeginDate and EndDate above, and
            // BillDate in the Refer and ReferBatch updates, are declared DateTime.
            Paramters.Add("BillDate", BillDate, 20);
            // PrepareCall takes the input set. RegisterOutParameter comes after it and before the
            // parameterless DataTable call, so the output slot exists when the procedure runs.
            DAccess.PrepareCall(Paramters);
            // @BatchCode is not in the ProcParamters list. It is added only here, as an NVarChar
            // output of length 50.
            DAccess.RegisterOutParameter("@BatchCode", SqlDbType.NVarChar, 50);
            DataTable _dt = DAccess.DataTable();
            // GetString reads the output by its bare name after the call has run. The 50-character
            // code fits the 50-length BatchCode that ReferBatch accepts.
            str = DAccess.GetString("BatchCode");
            Dispose();
        return str;
		}

		#endregion

		#region 更新
		/// <summary>
		///凭证修改时更新凭证头
		/// </summary>
		/// <param name="VID">凭证ID</param>
		/// <param name="BillDate">凭证日期</param>
		/// <param name="VouContent">凭证内容</param>
		/// <returns></returns>
		public void RALLETORVoucher_VHead_Refer(Int64 VID,string BillDate,string VouContent)
		{
		     // Updates one voucher header by VID with a new bill date and content. VouContent is
		     // sent as NText, so unlike the sized strings in this class it has no length argument.
		     DbParamters Paramters = new DbParamters();
             Paramters.CommandText = "Proc_RALLETORVoucher_VHead_Refer";
             Paramters.CommandType = CommandType.StoredProcedure;
             Paramters.ProcParamters = "@VID,@BillDate,@VouContent";
             Paramters.Add("VID", VID, SqlDbType.BigInt);
             Paramters.Add("BillDate", BillDate, SqlDbType.DateTime);
             Paramters.Add("VouContent", VouContent, SqlDbType.NText);
             DAccess.Excute(Paramters);
             Dispose();
		}

		#endregion

		#region 更新
		/// <summary>
		///根据批次分组更新凭证单据日期
		/// </summary>
		/// <param name="BatchCode">批次号</param>
		/// <param name="BillDate">凭证日期</param>
		/// <param name="PushMemo">抛转备注</param>
		/// <returns></returns>
		public void RALLETORVoucher_VHead_ReferBatch(string BatchCode,string BillDate,string PushMemo)
		{
            // Applies one bill date and memo to all headers of a batch at once. The headers are
            // found by the batch code string rather than by a VID, so one call covers every header
            // generated under that code.
            DbParamters Paramters = new DbParamters();
            Paramters.CommandText = "Proc_RALLETORVoucher_VHead_ReferBatch";
            Paramters.CommandType = CommandType.StoredProcedure;
            Paramters.ProcParamters = "@BatchCode,@BillDate,@PushMemo";
            Paramters.Add("BatchCode", BatchCode, 50);
            Paramters.Add("BillDate", BillDate, SqlDbType.DateTime);
            Paramters.Add("PushMemo", PushMemo, 200);
            DAccess.Excute(Paramters);
            Dispose();
		}

		#endregion

		#region 更新
		/// <summary>
		///更新凭证头抛转状态
		/// </summary>
		/// <param name="VID">凭证ID</param>
		/// <param name="PushMemo">抛转备注</param>
		/// <param name="AuditUserCode">抛转审核人</param>
		/// <param name="IsOk">是否抛转成功，成功为抛转状态为已抛转，失败为抛转失败</param>
		/// <returns></returns>
		public void RALLETORVoucher_VHead_Audit(Int64 VID,string PushMemo,string AuditUserCode,int IsOk)
		{
            // Records the push result for one header, along with the memo (200) and the auditing
            // user code (20). IsOk is an int sent as SmallInt, and the procedure reads it to set
            // the state.
            DbParamters Paramters = new DbParamters();
            Paramters.CommandText = "Proc_RALLETORVoucher_VHead_Audit";
            Paramters.CommandType = CommandType.StoredProcedure;
            Paramters.ProcParamters = "@VID,@PushMemo,@AuditUserCode,@IsOk";
            Paramters.Add("VID", VID, SqlDbType.BigInt);
            Paramters.Add("PushMemo", PushMemo, 200);
            Paramters.Add("AuditUserCode", AuditUserCode, 20);
            Paramters.Add("IsOk", IsOk, SqlDbType.SmallInt);
            DAccess.Excute(Paramters);
            Dispose();
		}

		#endregion

		#region 删除

		/// <summary>
		///根据ID删除凭证头
		/// </summary>
		/// <param name="VID">凭证ID</param>
		/// <returns></returns>
		public void RALLETORVoucher_VHead_Delete(Int64 VID)
		{
		     // Deletes a voucher header by VID with a single procedure call.
		     DbParamters Paramters = new DbParamters();
             Paramters.CommandText = "Proc_RALLETORVoucher_VHead_Delete";
             Paramters.CommandType = CommandType.StoredProcedure;
             Paramters.ProcParamters = "@VID";
             Paramters.Add("VID", VID,SqlDbType.BigInt);
             DAccess.Excute(Paramters);
             Dispose();
		}
				/// <summary>
		///根据ID删除凭证引用记录
		/// </summary>
		/// <param name="VID">凭证ID</param>
		/// <returns></returns>
		public void RALLETORVoucher_VHead_DelRefer(Int64 VID)
		{
		     // Deletes the reference records for a VID through a separate procedure. In this code
		     // neither this method nor VHead_Delete calls the other, so a caller who needs both
		     // must call each one.
		     DbParamters Paramters = new DbParamters();
             Paramters.CommandText = "Proc_RALLETORVoucher_VHead_DelRefer";
             Paramters.CommandType = CommandType.StoredProcedure;
             Paramters.ProcParamters = "@VID";
             Paramters.Add("VID", VID,SqlDbType.BigInt);
             DAccess.Excute(Paramters);
             Dispose();
		}
		#endregion

		#region 数据读取
		/// <summary>
		///根据条件获取金蝶版本数据
		/// </summary>
		/// <param name="SQLEx">条件</param>
		/// <returns></returns>
		public DataTable RALLETORVoucher_Version_Filter(string SQLEx)
		{
            // Reads version rows for the caller's condition.
            DbParamters Paramters = new DbParamters();
            Paramters.CommandText = "Proc_RALLETORVoucher_Version_Filter";
            Paramters.CommandType = CommandType.StoredProcedure;
            Paramters.ProcParamters = "@SQLEx";
            Paramters.Add("SQLEx", SQLEx, 1000);
            DataTable _dt = DAccess.DataTable(Paramters);
            Dispose();
            return _dt;
		}


		#endregion

		#region 删除
		/// <summary>
		///初始化金蝶版本数据
		/// </summary>
		/// <param name="ConfigID">配置ID</param>
		/// <returns></returns>
		public void RALLETORVoucher_Version_Delete(Int64 ConfigID)
		{
		     // Clears version data for one configuration id, sent as BigInt. It takes no
		     // organization or scheme.
		     DbParamters Paramters = new DbParamters();
             Paramters.CommandText = "Proc_RALLETORVoucher_Version_Delete";
             Paramters.CommandType = CommandType.StoredProcedure;
             Paramters.ProcParamters = "@ConfigID";
             Paramters.Add("ConfigID", ConfigID, SqlDbType.BigInt);
             DAccess.Excute(Paramters);
             Dispose();
		}

		#endregion

		#region 添加
		/// <summary>
		///插入金蝶版本数据
		/// </summary>
		/// <param name="VersionCode">版本编码</param>
		/// <param name="VersionName">版本名称</param>
		/// <returns></returns>
		public void RALLETORVoucher_Version_Insert(string VersionCode,string VersionName)
		{
		     // Inserts one version row with a code of up to 50 characters and a name of up to 100.
		     // No key, organization or scheme is passed, so any key is left to the procedure.
		     DbParamters Paramters = new DbParamters();
             Paramters.CommandText = "Proc_RALLETORVoucher_Version_Insert";
             Paramters.CommandType = CommandType.StoredProcedure;
             Paramters.ProcParamters = "@VersionCode,@VersionName";
             Paramters.Add("VersionCode", VersionCode,50);
             Paramters.Add("VersionName", VersionName,100);
             DAccess.Excute(Paramters);
             Dispose();
		}

		#endregion

 	    #region 删除

		/// <summary>
		///删除金蝶对方科目关系数据
		/// </summary>
		/// <param name="IID">主键</param>
		/// <returns></returns>
		public void UFVoucher_Corp_Delete(Int64 IID)
		{
		     // Deletes one account-set mapping row by its BigInt key.
		     DbParamters Paramters = new DbParamters();
             Paramters.CommandText = "Proc_UFVoucher_Corp_Delete";
             Paramters.CommandType = CommandType.StoredProcedure;
             Paramters.ProcParamters = "@IID";
             Paramters.Add("IID",IID,SqlDbType.BigInt);
             DAccess.Excute(Paramters);
             Dispose();
		}

		#endregion

		#region 添加
		/// <summary>
		///插入金蝶对方科目账套数据
		/// </summary>
		/// <param name="IID">主键</param>
		/// <param name="OrganCode">组织机构编码</param>
		/// <param name="CommID">方案ID</param>
		/// <param name="UFCorpID">U8账套ID</param>
		/// <param name="UFCorpCode">U8账套编码</param>
		/// <param name="UFCorpName">U8账套名称</param>
		/// <param name="UFCorpPID">上级账套ID</param>
		/// <returns></returns>
		public void UFVoucher_Corp_Insert(Int64 IID,string OrganCode,int CommID,string UFCorpID,string UFCorpCode,string UFCorpName,string UFCorpPID)
		{
		     // Inserts an account-set row. UFCorpPID holds a parent account-set id, so a row can
		     // point at another row's UFCorpID. The ids have a declared length of 20, the code 30
		     // and the name 50. The order is the same in the signature, ProcParamters and the Add
		     // calls.
		     DbParamters Paramters = new DbParamters();
             Paramters.CommandText = "Proc_UFVoucher_Corp_Insert";
             Paramters.CommandType = CommandType.StoredProcedure;
             Paramters.ProcParamters = "@IID,@OrganCode,@CommID,@UFCorpID,@UFCorpCode,@UFCorpName,@UFCorpPID";
             Paramters.Add("IID", IID,SqlDbType.BigInt);
             Paramters.Add("OrganCode", OrganCode,20);
             Paramters.Add("CommID", CommID,SqlDbType.Int);
             Paramters.Add("UFCorpID", UFCorpID,20);
             Paramters.Add("UFCorpCode", UFCorpCode,30);
             Paramters.Add("UFCorpName", UFCorpName,50);
             Paramters.Add("UFCorpPID", UFCorpPID,20);
             DAccess.Excute(Paramters);
             Dispose(); 
		}

		#endregion

		#region 数据读取
		/// <summary>
		///根据条件获取金蝶对方科目账套表数据
		/// </summary>
		/// <param name="SQLEx">条件</param>
		/// <returns></returns>
		public DataTable UFVoucher_Corp_Filter(string SQLEx)
		{
            // Reads account-set rows for the caller's condition.
            DbParamters Paramters = new DbParamters();
            Paramters.CommandText = "Proc_UFVoucher_Corp_Filter";
            Paramters.CommandType = CommandType.StoredProcedure;
            Paramters.ProcParamters = "@SQLEx";
            Paramters.Add("SQLEx", SQLEx, 1000);
            DataTable _dt = DAccess.DataTable(Paramters);
            Dispose();
            return _dt;
		}

		#endregion

		#region 删除

		/// <summary>
		///删除金蝶部门关系表数据
		/// </summary>
		/// <param name="IID">主键</param>
		/// <returns></returns>
		public void UFVoucher_Dept_Delete(Int64 IID)
		{
		     // Deletes one department mapping row by its BigInt key.
		     DbParamters Paramters = new DbParamters();
             Paramters.CommandText = "Proc_UFVoucher_Dept_Delete";
             Paramters.CommandType = CommandType.StoredProcedure;
             Paramters.ProcParamters = "@IID";
             Paramters.Add("IID",IID,SqlDbType.BigInt);
             DAccess.Excute(Paramters);
             Dispose();
		}

		#endregion

		#region 添加
		/// <summary>
		///插入金蝶部门数据
		/// </summary>
		/// <param name="IID">主键</param>
		/// <param name="OrganCode">组织机构</param>
		/// <param name="DepCode">账套部门编码</param>
		/// <param name="DepName">账套部门名称</param>
		/// <param name="CommID">方案</param>
		/// <returns></returns>
		public void UFVoucher_Dept_Insert(Int64 IID,string OrganCode,int CommID,string DepCode,string DepName)
		{
		     // Inserts a department mapping. The signature takes CommID before the codes, but
		     // ProcParamters and the Add calls put CommID last and use the same order as each
		     // other. Keep those two lists in the same order when adding a field. The code has a
		     // declared length of 20 and the name 30.
		     DbParamters Paramters = new DbParamters();
             Paramters.CommandText = "Proc_UFVoucher_Dept_Insert";
             Paramters.CommandType = CommandType.StoredProcedure;
             Paramters.ProcParamters = "@IID,@OrganCode,@DepCode,@DepName,@CommID";
             Paramters.Add("IID", IID,SqlDbType.BigInt);
             Paramters.Add("OrganCode", OrganCode,20);
             Paramters.Add("DepCode", DepCode,20);
             Paramters.Add("DepName", DepName,30);
             Paramters.Add("CommID", CommID,SqlDbType.Int);
             DAccess.Excute(Paramters);
             Dispose(); 
		}

		#endregion

		#region 数据读取
		/// <summary>
		///根据条件获取金蝶部门表数据
		/// </summary>
		/// <param name="SQLEx">条件</param>
		/// <returns></returns>
		public DataTable UFVoucher_Dept_Filter(string SQLEx)
		{
            // Reads department mapping rows for the caller's condition.
            DbParamters Paramters = new DbParamters();
            Paramters.CommandText = "Proc_UFVoucher_Dept_Filter";
            Paramters.CommandType = CommandType.StoredProcedure;
            Paramters.ProcParamters = "@SQLEx";
            Paramters.Add("SQLEx", SQLEx, 1000);
            DataTable _dt = DAccess.DataTable(Paramters);
            Dispose();
            return _dt;
		}

		#endregion

		#region 删除

		/// <summary>
		///删除金蝶账套记录关系数据
		/// </summary>
		/// <param name="IID">主键</param>
		/// <returns></returns>
		public void UFVoucher_Account_Delete(Int64 IID)
		{
		     // Deletes one company mapping row by its BigInt key.
		     DbParamters Paramters = new DbParamters();
             Paramters.CommandText = "Proc_UFVoucher_Account_Delete";
             Paramters.CommandType = CommandType.StoredProcedure;
             Paramters.ProcParamters = "@IID";
             Paramters.Add("IID", IID,SqlDbType.BigInt);
             DAccess.Excute(Paramters);
             Dispose();
		}

		#endregion

		#region 添加
		/// <summary>
		///插入金蝶公司数据
		/// </summary>
		/// <param name="IID">主键</param>
		/// <param name="OrganCode">组织机构</param>
		/// <param name="CompanyCode">公司编码</param>
		/// <param name="CompanyName">公司名称</param>
		/// <param name="CommID">方案</param>
		/// <param name="UFCorpID">U8账套对应ID</param>
		/// <returns></returns>
		public void UFVoucher_Account_Insert(Int64 IID,string OrganCode,int CommID,string CompanyCode,string CompanyName,string UFCorpID)
		{
		     // Inserts a company mapping. ProcParamters and the Add calls place CommID after the
		     // company name, not third as in the signature. UFCorpID (20) ties the company to an
		     // account-set row by that id.
		     DbParamters Paramters = new DbParamters();
             Paramters.CommandText = "Proc_UFVoucher_Account_Insert";
             Paramters.CommandType = CommandType.StoredProcedure;
             Paramters.ProcParamters = "@IID,@OrganCode,@CompanyCode,@CompanyName,@CommID,@UFCorpID";
             Paramters.Add("IID", IID,SqlDbType.BigInt);
             Paramters.Add("OrganCode", OrganCode,20);
             Paramters.Add("CompanyCode", CompanyCode,20);
             Paramters.Add("CompanyName", CompanyName,30);
             Paramters.Add("CommID", CommID,SqlDbType.Int);
             Paramters.Add("UFCorpID", UFCorpID,20);
             DAccess.Excute(Paramters);
             Dispose(); 
		}

		#endregion

		#region 数据读取
		/// <summary>
		///根据条件获取金蝶账套数据
		/// </summary>
		/// <param name="SQLEx">条件</param>
		/// <returns></returns>
		public DataTable UFVoucher_Account_Filter(string SQLEx)
		{
            // Reads company mapping rows for the caller's condition.
            DbParamters Paramters = new DbParamters();
            Paramters.CommandText = "Proc_UFVoucher_Account_Filter";
            Paramters.CommandType = CommandType.StoredProcedure;
            Paramters.ProcParamters = "@SQLEx";
            Paramters.Add("SQLEx", SQLEx, 1000);
            DataTable _dt = DAccess.DataTable(Paramters);
            Dispose();
            return _dt;
		}

		#endregion

		#region 删除
		/// <summary>
		///删除金蝶客户类别关系数据
		/// </summary>
		/// <param name="CustTypeID">客户类别ID</param>
		/// <returns></returns>
		public void UFVoucher_CustType_Delete(Int64 CustTypeID)
		{
		     // Deletes a customer type by its own id rather than by a separate row key. The id is
		     // sent as BigInt.
		     DbParamters Paramters = new DbParamters();
             Paramters.CommandText = "Proc_UFVoucher_CustType_Delete";
             Paramters.CommandType = CommandType.StoredProcedure;
             Paramters.ProcParamters = "@CustTypeID";
             Paramters.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
             DAccess.Excute(Paramters);
             Dispose();
		}

		#endregion

		#region 添加
		/// <summary>
		///插入金蝶客户类别数据
		/// </summary>
		/// <param name="CustTypeID">客户类别ID</param>
		/// <param name="CustTypeCode">客户类别编码</param>
		/// <param name="CustTypeName">客户类别名称</param>
		/// <param name="CustTypePID">客户类别父ID</param>
		/// <returns></returns>
		public void UFVoucher_CustType_Insert(Int64 CustTypeID,string CustTypeCode,string CustTypeName,string CustTypePID)
		{
		     // Inserts a customer type with no organization or scheme. The parent id is a string
		     // of length 30, so a type can refer to another type as its parent.
		     DbParamters Paramters = new DbParamters();
             Paramters.CommandText = "Proc_UFVoucher_CustType_Insert";
             Paramters.CommandType = CommandType.StoredProcedure;
             Paramters.ProcParamters = "@CustTypeID,@CustTypeCode,@CustTypeName,@CustTypePID";
             // CustTypeID is Int64 in the signature but is added with a length of 30, the overload
             // the strings use. The delete above sends the same id with SqlDbType.BigInt.
             Paramters.Add("CustTypeID", CustTypeID,30);
             Paramters.Add("CustTypeCode", CustTypeCode,30);
             Paramters.Add("CustTypeName", CustTypeName,50);
             Paramters.Add("CustTypePID", CustTypePID,30);
             DAccess.Excute(Paramters);
             Dispose();
		}

		#endregion

		#region 数据读取
		/// <summary>
		///根据条件获取金蝶客户类别数据
		/// </summary>
		/// <param name="SQLEx">条件</param>
		/// <returns></returns>
		public DataTable UFVoucher_CustType_Filter(string SQLEx)
		{
            // Reads customer type rows for the caller's condition.
            DbParamters Paramters = new DbParamters();
            Paramters.CommandText = "Proc_UFVoucher_CustType_Filter";
            Paramters.CommandType = CommandType.StoredProcedure;
            Paramters.ProcParamters = "@SQLEx";
            Paramters.Add("SQLEx", SQLEx, 1000);
            DataTable _dt = DAccess.DataTable(Paramters);
            Dispose();
            return _dt;
		}

		#endregion

		#region 删除

		/// <summary>
		///删除金蝶往来户关系数据
		/// </summary>
		/// <param name="IID">主键</param>
		/// <returns></returns>
		public void UFVoucher_Cust_Delete(Int64 IID)
		{
		     // Deletes one customer mapping row by its BigInt key.
		     DbParamters Paramters = new DbParamters();
             Paramters.CommandText = "Proc_UFVoucher_Cust_Delete";
             Paramters.CommandType = CommandType.StoredProcedure;
             Paramters.ProcParamters = "@IID";
             Paramters.Add("IID", IID,SqlDbType.BigInt);
             DAccess.Excute(Paramters);
             Dispose();
		}

		#endregion

		#region 添加
		/// <summary>
		///插入金蝶往来户数据
		/// </summary>
		/// <param name="IID">主键</param>
		/// <param name="OrganCode">组织机构编码</param>
		/// <param name="AreaCode">地区类别编码</param>
		/// <param name="AreaName">地区类别名称</param>
		/// <param name="CustCode">往来单位编码</param>
		/// <param name="CustName">往来单位名称</param>
		/// <param name="CustShortName">往来单位助记码</param>
		/// <param name="CommID">方案</param>
		/// <param name="UFCorpID">U8往来单位编码</param>
		/// <param name="CustTypeID">U8往来类别ID</param>
		/// <param name="CustID">U8往来单位ID</param>
		/// <returns></returns>
		public void UFVoucher_Cust_Insert(Int64 IID,string OrganCode,string AreaCode,string AreaName,string CustCode,string CustName,string CustShortName,int CommID,string UFCorpID,string CustTypeID,string CustID)
		{
		     // Inserts a customer mapping with eleven values. CommID sits in the middle of the
		     // list, and the signature, ProcParamters and the Add calls all use that same order.
		     // The codes and ids have a declared length of 20, the names 50, the short name 100
		     // and CustID 30.
		     DbParamters Paramters = new DbParamters();
             Paramters.CommandText = "Proc_UFVoucher_Cust_Insert";
             Paramters.CommandType = CommandType.StoredProcedure;
             Paramters.ProcParamters = "@IID,@OrganCode,@AreaCode,@AreaName,@CustCode,@CustName,@CustShortName,@CommID,@UFCorpID,@CustTypeID,@CustID";
             Paramters.Add("IID", IID,SqlDbType.BigInt);
             Paramters.Add("OrganCode",OrganCode,20);
             Paramters.Add("AreaCode",AreaCode,20);
             Paramters.Add("AreaName",AreaName,50);
             Paramters.Add("CustCode",CustCode,20);
             Paramters.Add("CustName",CustName,50);
             Paramters.Add("CustShortName",CustShortName,100);
             Paramters.Add("CommID",CommID,SqlDbType.Int);
             Paramters.Add("UFCorpID",UFCorpID,20);
             Paramters.Add("CustTypeID",CustTypeID,20);
             Paramters.Add("CustID",CustID,30);
             DAccess.Excute(Paramters);
             Dispose(); 
		}

		#endregion

		#region 数据读取
		/// <summary>
		///根据条件获取金蝶往来户表数据
		/// </summary>
		/// <param name="SQLEx">条件</param>
		/// <returns></returns>
		public DataTable UFVoucher_Cust_Filter(string SQLEx)
		{
            // Reads customer mapping rows for the caller's condition.
            DbParamters Paramters = new DbParamters();
            Paramters.CommandText = "Proc_UFVoucher_Cust_Filter";
            Paramters.CommandType = CommandType.StoredProcedure;
            Paramters.ProcParamters = "@SQLEx";
            Paramters.Add("SQLEx", SQLEx, 1000);
            DataTable _dt = DAccess.DataTable(Paramters);
            Dispose();
            return _dt;
		}

		#endregion

		#region 删除

		/// <summary>
		///删除金蝶职员关系数据
		/// </summary>
		/// <param name="IID">主键</param>
		/// <returns></returns>
		public void UFVoucher_Fitemss_Delete(Int64 IID)
		{
		     // Deletes one staff mapping row by its BigInt key.
		     DbParamters Paramters = new DbParamters();
             Paramters.CommandText = "Proc_UFVoucher_Fitemss_Delete";
             Paramters.CommandType = CommandType.StoredProcedure;
             Paramters.ProcParamters = "@IID";
             Paramters.Add("IID", IID,SqlDbType.BigInt);
             DAccess.Excute(Paramters);
             Dispose();
		}

		#endregion

		#region 添加
		/// <summary>
		///插入金蝶职员数据
		/// </summary>
		/// <param name="IID">主键</param>
		/// <param name="OrganCode">组织机构</param>
		/// <param name="CommID">方案</param>
		/// <param name="FitemssCode">职员编码</param>
		/// <param name="FitemssName">职员名称</param>
		/// <param name="FitemCode">职员类别</param>
		/// <returns></returns>
		public void UFVoucher_Fitemss_Insert(Int64 IID,string OrganCode,int CommID,string FitemssCode,string FitemssName,string FitemCode)
		{
		     // Inserts a staff mapping. ProcParamters and the Add calls send FitemCode right after
		     // OrganCode and CommID last. The signature lists CommID third and FitemCode last, so
		     // map by name, not by position, when editing.
		     DbParamters Paramters = new DbParamters();
             Paramters.CommandText = "Proc_UFVoucher_Fitemss_Insert";
             Paramters.CommandType = CommandType.StoredProcedure;
             Paramters.ProcParamters = "@IID,@OrganCode,@FitemCode,@FitemssCode,@FitemssName,@CommID";
             Paramters.Add("IID", IID,SqlDbType.BigInt);
             Paramters.Add("OrganCode",OrganCode,20);
             Paramters.Add("FitemCode",FitemCode,20);
             Paramters.Add("FitemssCode",FitemssCode,20);
             Paramters.Add("FitemssName",FitemssName,100);
             Paramters.Add("CommID",CommID,SqlDbType.Int);
             DAccess.Excute(Paramters);
             Dispose(); 
		}

		#endregion

		#region 数据读取
		/// <summary>
		///根据条件获取金蝶职员表数据
		/// </summary>
		/// <param name="SQLEx">条件</param>
		/// <returns></returns>
		public DataTable UFVoucher_Fitemss_Filter(string SQLEx)
		{
            // Reads staff mapping rows for the caller's condition.
            DbParamters Paramters = new DbParamters();
            Paramters.CommandText = "Proc_UFVoucher_Fitemss_Filter";
            Paramters.CommandType = CommandType.StoredProcedure;
            Paramters.ProcParamters = "@SQLEx";
            Paramters.Add("SQLEx", SQLEx, 1000);
            DataTable _dt = DAccess.DataTable(Paramters);
            Dispose();
            return _dt;
		}

		#endregion

		#region 删除

		/// <summary>
		///删除金蝶科目关系数据
		/// </summary>
		/// <param name="IID">主键</param>
		/// <returns></returns>
		public void UFVoucher_AccSubj_Delete(Int64 IID)
		{
		     // Deletes one subject mapping row by its BigInt key.
		     DbParamters Paramters = new DbParamters();
             Paramters.CommandText = "Proc_UFVoucher_AccSubj_Delete";
             Paramters.CommandType = CommandType.StoredProcedure;
             Paramters.ProcParamters = "@IID";
             Paramters.Add("IID", IID,SqlDbType.BigInt);
             DAccess.Excute(Paramters);
             Dispose();
		}

		#endregion

		#region 添加
		/// <summary>
		///插入金蝶科目数据
		/// </summary>
		/// <param name="IID">主键</param>
		/// <param name="OrganCode">组织机构</param>
		/// <param name="SubjType">科目类型</param>
		/// <param name="SubjCode">科目编码</param>
		/// <param name="SubjName">科目名称</param>
		/// <param name="DispName">科目全称</param>
		/// <param name="BalanOrient">科目余额方向</param>
		/// <param name="SubjLev">科目级次</param>
		/// <param name="CommID">方案ID</param>
		/// <param name="SubjectTypeID">U8科目类型ID</param>
		/// <param name="SubjectID">U8科目ID</param>
		/// <param name="UFCorpID">对应U8账套ID</param>
		/// <returns></returns>
		public void UFVoucher_AccSubj_Insert(Int64 IID,string OrganCode,string SubjType,string SubjCode,string SubjName,string DispName,int BalanOrient,int SubjLev,int CommID,string SubjectTypeID,string SubjectID,string UFCorpID)
		{
		     // Inserts a subject mapping with twelve values, in one order shared by the signature,
		     // ProcParamters and the Add calls. The subject code and name have a declared length
		     // of 50 each, the full name 200, and the type, subject and account-set ids 30, 30 and
		     // 20.
		     DbParamters Paramters = new DbParamters();
             Paramters.CommandText = "Proc_UFVoucher_AccSubj_Insert";
             Paramters.CommandType = CommandType.StoredProcedure;
             Paramters.ProcParamters = "@IID,@OrganCode,@SubjType,@SubjCode,@SubjName,@DispName,@BalanOrient,@SubjLev,@CommID,@SubjectTypeID,@SubjectID,@UFCorpID";
             Paramters.Add("IID", IID,SqlDbType.BigInt);
             Paramters.Add("OrganCode", OrganCode, 20);
             Paramters.Add("SubjType", SubjType, 20);
             Paramters.Add("SubjCode", SubjCode, 50);
             Paramters.Add("SubjName", SubjName, 50);
             Paramters.Add("DispName", DispName, 200);
             // BalanOrient and SubjLev are ints sent as SmallInt, so only values from -32768 to
             // 32767 can be passed.
             Paramters.Add("BalanOrient", BalanOrient, SqlDbType.SmallInt);
             Paramters.Add("SubjLev", SubjLev, SqlDbType.SmallInt);
             Paramters.Add("CommID", CommID, SqlDbType.Int);
             Paramters.Add("SubjectTypeID", SubjectTypeID, 30);
             Paramters.Add("SubjectID", SubjectID, 30);
             Paramters.Add("UFCorpID", UFCorpID, 20);
             DAccess.Excute(Paramters);
             Dispose(); 
		}

		#endregion

		#region 数据读取
		/// <summary>
		///根据条件获取金蝶科目表数据
		/// </summary>
		/// <param name="SQLEx">条件</param>
		/// <returns></returns>
		public DataTable UFVoucher_AccSubj_Filter(string SQLEx)
		{
            // Reads subject mapping rows for the caller's condition.
            DbParamters Paramters = new DbParamters();
            Paramters.CommandText = "Proc_UFVoucher_AccSubj_Filter";
            Paramters.CommandType = CommandType.StoredProcedure;
            Paramters.ProcParamters = "@SQLEx";
            Paramters.Add("SQLEx", SQLEx, 1000);
            DataTable _dt = DAccess.DataTable(Paramters);
            Dispose();
            return _dt;
		}

		#endregion

		#region 删除
		/// <summary>
		///删除金蝶科目类型关系数据
		/// </summary>
		/// <param name="SubjectTypeID">科目类型ID</param>
		/// <returns></returns>
		public void UFVoucher_SubjectType_Delete(Int64 SubjectTypeID)
		{
		     // Deletes a subject type by its own id, sent as BigInt. It follows the same Excute
		     // then Dispose order as the other deletes.
		     DbParamters Paramters = new DbParamters();
             Paramters.CommandText = "Proc_UFVoucher_SubjectType_Delete";
             Paramters.CommandType = CommandType.StoredProcedure;
             Paramters.ProcParamters = "@SubjectTypeID";
             Paramters.Add("SubjectTypeID", SubjectTypeID, SqlDbType.BigInt);
             DAccess.Excute(Paramters);
             Dispose();
		}
		#endregion
    }
}

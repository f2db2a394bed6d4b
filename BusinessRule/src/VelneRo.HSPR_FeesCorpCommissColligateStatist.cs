/*
 * Wraps a set of stored procedures behind methods of the partial class VelneRo. Each method builds
 * one DbParamters object, names its procedure, adds typed parameters and hands the object to
 * DAccess. Writes go through DAccess.Excute and return nothing, and reads go through
 * DAccess.DataTable and return the table it produces. The paging read instead forwards to
 * GetProcCutPages over a fixed view. Every method except the paging one calls this.Dispose() after
 * its database call, and no method calls another, so the order of delete, write and update calls
 * is left to callers.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using KernelDev.DataAccess;
using RuleDataAchieve;

namespace BusinessRule
{
	public partial class VelneRo
	{
		
		/// <summary>
		/// Sends one statistics row of 35 values to the insert-or-update procedure. After the user
		/// code, the four date bounds and four type and ID values come seven groups of three
		/// amounts prefixed Bef, Cur and Aft (due, paid, waiv, prec, refund, debts, expense), then
		/// five BefXBefAmount values. No amount is computed from another here; each is forwarded
		/// exactly as the caller supplies it.
		/// </summary>
		public void HSPR_FeesCorpCommissColligateStatist_InsUpdate(string UserCode,string FeeDueDate1,string FeeDueDate2,string ChargeDate1,string ChargeDate2,int StatType,long CorpCostID,long CorpStanID,int CommID,decimal BefDueAmount,decimal CurDueAmount,decimal AftDueAmount,decimal BefPaidAmount,decimal CurPaidAmount,decimal AftPaidAmount,decimal BefWaivAmount,decimal CurWaivAmount,decimal AftWaivAmount,decimal BefPrecAmount,decimal CurPrecAmount,decimal AftPrecAmount,decimal BefRefundAmount,decimal CurRefundAmount,decimal AftRefundAmount,decimal BefDebtsAmount,decimal CurDebtsAmount,decimal AftDebtsAmount,decimal BefExpenseAmount,decimal CurExpenseAmount,decimal AftExpenseAmount,decimal BefPaidBefAmount,decimal BefWaivBefAmount,decimal BefPrecBefAmount,decimal BefRefundBefAmount,decimal BefExpenseBefAmount)
		{
			// A fresh DbParamters is built on every call, so no parameter object is shared between
			// calls through these methods.
			DbParamters dbParam = new DbParamters();					
			// The procedure name is the only thing that tells most methods in this file apart,
			// because the parameter sets are otherwise repeated between them.
			dbParam.CommandText="Proc_HSPR_FeesCorpCommissColligateStatist_InsUpdate";
			dbParam.CommandType=CommandType.StoredProcedure;
			// Lists the same names as the Add calls below, one for one and in the same order.
			// Every method here keeps this string and its Add list in step, so a parameter added
			// or removed belongs in both places.
			dbParam.ProcParamters="@UserCode,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@StatType,@CorpCostID,@CorpStanID,@CommID,@BefDueAmount,@CurDueAmount,@AftDueAmount,@BefPaidAmount,@CurPaidAmount,@AftPaidAmount,@BefWaivAmount,@CurWaivAmount,@AftWaivAmount,@BefPrecAmount,@CurPrecAmount,@AftPrecAmount,@BefRefundAmount,@CurRefundAmount,@AftRefundAmount,@BefDebtsAmount,@CurDebtsAmount,@AftDebtsAmount,@BefExpenseAmount,@CurExpenseAmount,@AftExpenseAmount,@BefPaidBefAmount,@BefWaivBefAmount,@BefPrecBefAmount,@BefRefundBefAmount,@BefExpenseBefAmount";
			// UserCode goes through the Add overload taking a number (20) instead of a SqlDbType,
			// as it does in the two other methods that take UserCode.
			dbParam.Add("UserCode",UserCode,20);
			// The four date bounds arrive as strings but are tagged DateTime. They are not parsed
			// in this method, so a malformed or empty string reaches the parameter layer unchanged
			// instead of failing here.
			dbParam.Add("FeeDueDate1",FeeDueDate1,SqlDbType.DateTime);
			dbParam.Add("FeeDueDate2",FeeDueDate2,SqlDbType.DateTime);
			dbParam.Add("ChargeDate1",ChargeDate1,SqlDbType.DateTime);
			dbParam.Add("ChargeDate2",ChargeDate2,SqlDbType.DateTime);
			// StatType is an int tagged SmallInt, which holds -32768 to 32767, so callers keep it
			// inside that range. The same holds for ListType, FeesDateType, PeriodType and IsHis
			// in the filter methods.
			dbParam.Add("StatType",StatType,SqlDbType.SmallInt);
			// CorpCostID and CorpStanID are long and map to BigInt, so their full 64-bit range
			// passes through, while CommID is an int mapped to Int.
			dbParam.Add("CorpCostID",CorpCostID,SqlDbType.BigInt);
			dbParam.Add("CorpStanID",CorpStanID,SqlDbType.BigInt);
			dbParam.Add("CommID",CommID,SqlDbType.Int);
			// Every amount is a C# decimal tagged Decimal, with no precision or scale given here.
			// For example, BefDueAmount 1250.50, CurDueAmount 300 and AftDueAmount 80 are sent as
			// three separate values, and none is checked against the others.
			dbParam.Add("BefDueAmount",BefDueAmount,SqlDbType.Decimal);
			dbParam.Add("CurDueAmount",CurDueAmount,SqlDbType.Decimal);
			dbParam.Add("AftDueAmount",AftDueAmount,SqlDbType.Decimal);
			dbParam.Add("BefPaidAmount",BefPaidAmount,SqlDbType.Decimal);
			dbParam.Add("CurPaidAmount",CurPaidAmount,SqlDbType.Decimal);
			dbParam.Add("AftPaidAmount",AftPaidAmount,SqlDbType.Decimal);
			dbParam.Add("BefWaivAmount",BefWaivAmount,SqlDbType.Decimal);
			dbParam.Add("CurWaivAmount",CurWaivAmount,SqlDbType.Decimal);
			dbParam.Add("AftWaivAmount",AftWaivAmount,SqlDbType.Decimal);
			dbParam.Add("BefPrecAmount",BefPrecAmount,SqlDbType.Decimal);
			dbParam.Add("CurPrecAmount",CurPrecAmount,SqlDbType.Decimal);
			dbParam.Add("AftPrecAmount",AftPrecAmount,SqlDbType.Decimal);
			dbParam.Add("BefRefundAmount",BefRefundAmount,SqlDbType.Decimal);
			dbParam.Add("CurRefundAmount",CurRefundAmount,SqlDbType.Decimal);
			dbParam.Add("AftRefundAmount",AftRefundAmount,SqlDbType.Decimal);
			dbParam.Add("BefDebtsAmount",BefDebtsAmount,SqlDbType.Decimal);
			dbParam.Add("CurDebtsAmount",CurDebtsAmount,SqlDbType.Decimal);
			dbParam.Add("AftDebtsAmount",AftDebtsAmount,SqlDbType.Decimal);
			dbParam.Add("BefExpenseAmount",BefExpenseAmount,SqlDbType.Decimal);
			dbParam.Add("CurExpenseAmount",CurExpenseAmount,SqlDbType.Decimal);
			dbParam.Add("AftExpenseAmount",AftExpenseAmount,SqlDbType.Decimal);
			// These five BefXBefAmount values have no Cur or Aft partner, unlike the seven triples
			// above, and they are the last five names in the ProcParamters list.
			dbParam.Add("BefPaidBefAmount",BefPaidBefAmount,SqlDbType.Decimal);
			dbParam.Add("BefWaivBefAmount",BefWaivBefAmount,SqlDbType.Decimal);
			dbParam.Add("BefPrecBefAmount",BefPrecBefAmount,SqlDbType.Decimal);
			dbParam.Add("BefRefundBefAmount",BefRefundBefAmount,SqlDbType.Decimal);
			dbParam.Add("BefExpenseBefAmount",BefExpenseBefAmount,SqlDbType.Decimal);
			// Runs the procedure without reading a result. If it throws, the exception leaves this
			// method and the Dispose call below is not reached, since there is no try/finally.
			DAccess.Excute(dbParam);
			this.Dispose();
		}

		/// <summary>
		/// Calls the delete procedure with the user code as its only input, so the rows it touches
		/// are chosen from UserCode alone.
		/// </summary>
		public void HSPR_FeesCorpCommissColligateStatist_DeleteMain(string UserCode)
		{
			DbParamters dbParam = new DbParamters();					
			dbParam.CommandText="Proc_HSPR_FeesCorpCommissColligateStatist_DeleteMain";
			dbParam.CommandType=CommandType.StoredProcedure;
			dbParam.ProcParamters="@UserCode";
			// Uses the same numeric Add overload and value as the UserCode parameter in the
			// insert-or-update method.
			dbParam.Add("UserCode",UserCode,20);
			DAccess.Excute(dbParam);
			this.Dispose();
		}

		/// <summary>
		/// Passes the user code and the same four date bounds that the insert-or-update method
		/// takes, without any amounts, type or IDs, so this call cannot be narrowed beyond those
		/// five values.
		/// </summary>
		public void HSPR_FeesCorpCommissColligateStatist_UpdateStatist(string UserCode,string FeeDueDate1,string FeeDueDate2,string ChargeDate1,string ChargeDate2)
		{
			DbParamters dbParam = new DbParamters();					
			dbParam.CommandText="Proc_HSPR_FeesCorpCommissColligateStatist_UpdateStatist";
			dbParam.CommandType=CommandType.StoredProcedure;
			dbParam.ProcParamters="@UserCode,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2";
			dbParam.Add("UserCode",UserCode,20);
			dbParam.Add("FeeDueDate1",FeeDueDate1,SqlDbType.DateTime);
			dbParam.Add("FeeDueDate2",FeeDueDate2,SqlDbType.DateTime);
			dbParam.Add("ChargeDate1",ChargeDate1,SqlDbType.DateTime);
			dbParam.Add("ChargeDate2",ChargeDate2,SqlDbType.DateTime);
			// Like the other writes, it returns nothing, so callers get no row count or status
			// from this method.
			DAccess.Excute(dbParam);
			this.Dispose();
		}
		
		/// <summary>
		/// Returns one page of rows from a fixed view through GetProcCutPages, and fills Counts and
		/// pageCount through that call's out arguments.
		/// </summary>
		public DataTable HSPR_FeesCorpCommissColligateStatist_CutPage(out int pageCount,out int Counts,string SQLEx,int PageNo,int PageSize)
		{
			DataTable dt=null;
			// The view name, the field list "*" and the key StatID are fixed, so every page
			// carries all the view's columns and the key and primary ordering use StatID.
			string tableView ="view_HSPR_FeesCorpCommissColligateStatist_Filter";
			string getFields ="*";
			string primaryKey ="StatID";
			// strWhere and selectedIDs are ints set to 0 and passed by position, so callers cannot
			// change them through this method.
			int strWhere =0;
			string orderBy="";
			string primaryOrderBy="StatID";
			int selectedIDs = 0;
			// orderBy starts as a single space and SQLEx is appended verbatim with no check here.
			// For SQLEx "StatID DESC" the value passed is " StatID DESC", and for a null or empty
			// SQLEx it is just " ".
			orderBy = " ";
			orderBy += SQLEx;
			// The callee takes Counts before pageCount and PageSize before PageNo, the reverse of
			// this method's own parameter order, so swapping arguments here would silently
			// exchange the totals or the page values. No Dispose call follows, unlike every other
			// method in the file.
			dt =GetProcCutPages(out  Counts,out pageCount,tableView,getFields,PageSize,PageNo,primaryKey,strWhere,orderBy,primaryOrderBy,selectedIDs);
			return dt;
		}
		/// <summary>
		/// Reads through the due filter procedure. The Due, Paid, AdvancePaid, Expense and
		/// ExpenseRedo methods take this same eleven-parameter set in the same order and differ
		/// only in the procedure name.
		/// </summary>
		public DataTable HSPR_FeesCorpCommissColligateStatist_DueFilter(string CommIDs,string FeeDueDate1,string FeeDueDate2,string ChargeDate1,string ChargeDate2,long CorpCostID,long CorpStanID,string CostCode,int ListType,int FeesDateType,int PeriodType)
		{
			DbParamters dbParam = new DbParamters();					
			dbParam.CommandText="Proc_HSPR_FeesCorpCommissColligateStatist_DueFilter";
			dbParam.CommandType=CommandType.StoredProcedure;
			dbParam.ProcParamters="@CommIDs,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@CorpCostID,@CorpStanID,@CostCode,@ListType,@FeesDateType,@PeriodType";
			// CommIDs is one string, not a list, sent through the numeric Add overload with 2000,
			// while CostCode below uses 20. How IDs are separated inside the string is not decided
			// here.
			dbParam.Add("CommIDs",CommIDs,2000);
			dbParam.Add("FeeDueDate1",FeeDueDate1,SqlDbType.DateTime);
			dbParam.Add("FeeDueDate2",FeeDueDate2,SqlDbType.DateTime);
			dbParam.Add("ChargeDate1",ChargeDate1,SqlDbType.DateTime);
			dbParam.Add("ChargeDate2",ChargeDate2,SqlDbType.DateTime);
			dbParam.Add("CorpCostID",CorpCostID,SqlDbType.BigInt);
			dbParam.Add("CorpStanID",CorpStanID,SqlDbType.BigInt);
			dbParam.Add("CostCode",CostCode,20);
			dbParam.Add("ListType",ListType,SqlDbType.SmallInt);
			dbParam.Add("FeesDateType",FeesDateType,SqlDbType.SmallInt);
			dbParam.Add("PeriodType",PeriodType,SqlDbType.SmallInt);
			// DAccess.DataTable runs the procedure and its table is held in a local, so the method
			// can still return it after this.Dispose() has run.
			DataTable dataTable=DAccess.DataTable(dbParam);
			this.Dispose();
			return dataTable;
		}

		/// <summary>
		/// Takes the same inputs, with the same types and order, as the due filter and sends them
		/// to the paid filter procedure.
		/// </summary>
		public DataTable HSPR_FeesCorpCommissColligateStatist_PaidFilter(string CommIDs,string FeeDueDate1,string FeeDueDate2,string ChargeDate1,string ChargeDate2,long CorpCostID,long CorpStanID,string CostCode,int ListType,int FeesDateType,int PeriodType)
		{
			DbParamters dbParam = new DbParamters();					
			dbParam.CommandText="Proc_HSPR_FeesCorpCommissColligateStatist_PaidFilter";
			dbParam.CommandType=CommandType.StoredProcedure;
			dbParam.ProcParamters="@CommIDs,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@CorpCostID,@CorpStanID,@CostCode,@ListType,@FeesDateType,@PeriodType";
			dbParam.Add("CommIDs",CommIDs,2000);
			dbParam.Add("FeeDueDate1",FeeDueDate1,SqlDbType.DateTime);
			dbParam.Add("FeeDueDate2",FeeDueDate2,SqlDbType.DateTime);
			dbParam.Add("ChargeDate1",ChargeDate1,SqlDbType.DateTime);
			dbParam.Add("ChargeDate2",ChargeDate2,SqlDbType.DateTime);
			dbParam.Add("CorpCostID",CorpCostID,SqlDbType.BigInt);
			dbParam.Add("CorpStanID",CorpStanID,SqlDbType.BigInt);
			dbParam.Add("CostCode",CostCode,20);
			dbParam.Add("ListType",ListType,SqlDbType.SmallInt);
			dbParam.Add("FeesDateType",FeesDateType,SqlDbType.SmallInt);
			dbParam.Add("PeriodType",PeriodType,SqlDbType.SmallInt);
			DataTable dataTable=DAccess.DataTable(dbParam);
			this.Dispose();
			return dataTable;
		}

		/// <summary>
		/// Takes the same eleven inputs as the due and paid filters, sent to the advance-paid
		/// filter procedure.
		/// </summary>
		public DataTable HSPR_FeesCorpCommissColligateStatist_AdvancePaidFilter(string CommIDs,string FeeDueDate1,string FeeDueDate2,string ChargeDate1,string ChargeDate2,long CorpCostID,long CorpStanID,string CostCode,int ListType,int FeesDateType,int PeriodType)
		{
			DbParamters dbParam = new DbParamters();					
			dbParam.CommandText="Proc_HSPR_FeesCorpCommissColligateStatist_AdvancePaidFilter";
			dbParam.CommandType=CommandType.StoredProcedure;
			dbParam.ProcParamters="@CommIDs,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@CorpCostID,@CorpStanID,@CostCode,@ListType,@FeesDateType,@PeriodType";
			dbParam.Add("CommIDs",CommIDs,2000);
			dbParam.Add("FeeDueDate1",FeeDueDate1,SqlDbType.DateTime);
			dbParam.Add("FeeDueDate2",FeeDueDate2,SqlDbType.DateTime);
			dbParam.Add("ChargeDate1",ChargeDate1,SqlDbType.DateTime);
			dbParam.Add("ChargeDate2",ChargeDate2,SqlDbType.DateTime);
			dbParam.Add("CorpCostID",CorpCostID,SqlDbType.BigInt);
			dbParam.Add("CorpStanID",CorpStanID,SqlDbType.BigInt);
			dbParam.Add("CostCode",CostCode,20);
			dbParam.Add("ListType",ListType,SqlDbType.SmallInt);
			dbParam.Add("FeesDateType",FeesDateType,SqlDbType.SmallInt);
			dbParam.Add("PeriodType",PeriodType,SqlDbType.SmallInt);
			DataTable dataTable=DAccess.DataTable(dbParam);
			this.Dispose();
			return dataTable;
		}

		/// <summary>
		/// Adds IsHis as a twelfth parameter after PeriodType. PrecOffset, PrecOffsetDel,
		/// WaivOffset, WaivOffsetDel and Refund share this twelve-parameter shape.
		/// </summary>
		public DataTable HSPR_FeesCorpCommissColligateStatist_PrecOffsetFilter(string CommIDs,string FeeDueDate1,string FeeDueDate2,string ChargeDate1,string ChargeDate2,long CorpCostID,long CorpStanID,string CostCode,int ListType,int FeesDateType,int PeriodType,int IsHis)
		{
			DbParamters dbParam = new DbParamters();					
			dbParam.CommandText="Proc_HSPR_FeesCorpCommissColligateStatist_PrecOffsetFilter";
			dbParam.CommandType=CommandType.StoredProcedure;
			dbParam.ProcParamters="@CommIDs,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@CorpCostID,@CorpStanID,@CostCode,@ListType,@FeesDateType,@PeriodType,@IsHis";
			dbParam.Add("CommIDs",CommIDs,2000);
			dbParam.Add("FeeDueDate1",FeeDueDate1,SqlDbType.DateTime);
			dbParam.Add("FeeDueDate2",FeeDueDate2,SqlDbType.DateTime);
			dbParam.Add("ChargeDate1",ChargeDate1,SqlDbType.DateTime);
			dbParam.Add("ChargeDate2",ChargeDate2,SqlDbType.DateTime);
			dbParam.Add("CorpCostID",CorpCostID,SqlDbType.BigInt);
			dbParam.Add("CorpStanID",CorpStanID,SqlDbType.BigInt);
			dbParam.Add("CostCode",CostCode,20);
			dbParam.Add("ListType",ListType,SqlDbType.SmallInt);
			dbParam.Add("FeesDateType",FeesDateType,SqlDbType.SmallInt);
			dbParam.Add("PeriodType",PeriodType,SqlDbType.SmallInt);
			// IsHis is an int sent as SmallInt and is the only input that sets this shape apart
			// from the eleven-parameter filters. Its value is not checked here.
			dbParam.Add("IsHis",IsHis,SqlDbType.SmallInt);
			DataTable dataTable=DAccess.DataTable(dbParam);
			this.Dispose();
			return dataTable;
		}
		/// <summary>
		/// Takes inputs identical to the PrecOffset filter, in the same order; only the procedure
		/// name differs.
		/// </summary>
		public DataTable HSPR_FeesCorpCommissColligateStatist_PrecOffsetDelFilter(string CommIDs,string FeeDueDate1,string FeeDueDate2,string ChargeDate1,string ChargeDate2,long CorpCostID,long CorpStanID,string CostCode,int ListType,int FeesDateType,int PeriodType,int IsHis)
		{
			DbParamters dbParam = new DbParamters();					
			dbParam.CommandText="Proc_HSPR_FeesCorpCommissColligateStatist_PrecOffsetDelFilter";
			dbParam.CommandType=CommandType.StoredProcedure;
			dbParam.ProcParamters="@CommIDs,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@CorpCostID,@CorpStanID,@CostCode,@ListType,@FeesDateType,@PeriodType,@IsHis";
			dbParam.Add("CommIDs",CommIDs,2000);
			dbParam.Add("FeeDueDate1",FeeDueDate1,SqlDbType.DateTime);
			dbParam.Add("FeeDueDate2",FeeDueDate2,SqlDbType.DateTime);
			dbParam.Add("ChargeDate1",ChargeDate1,SqlDbType.DateTime);
			dbParam.Add("ChargeDate2",ChargeDate2,SqlDbType.DateTime);
			dbParam.Add("CorpCostID",CorpCostID,SqlDbType.BigInt);
			dbParam.Add("CorpStanID",CorpStanID,SqlDbType.BigInt);
			dbParam.Add("CostCode",CostCode,20);
			dbParam.Add("ListType",ListType,SqlDbType.SmallInt);
			dbParam.Add("FeesDateType",FeesDateType,SqlDbType.SmallInt);
			dbParam.Add("PeriodType",PeriodType,SqlDbType.SmallInt);
			dbParam.Add("IsHis",IsHis,SqlDbType.SmallInt);
			DataTable dataTable=DAccess.DataTable(dbParam);
			this.Dispose();
			return dataTable;
		}
		/// <summary>
		/// Has the same twelve-parameter shape, including IsHis, sent to the WaivOffset filter
		/// procedure.
		/// </summary>
		public DataTable HSPR_FeesCorpCommissColligateStatist_WaivOffsetFilter(string CommIDs,string FeeDueDate1,string FeeDueDate2,string ChargeDate1,string ChargeDate2,long CorpCostID,long CorpStanID,string CostCode,int ListType,int FeesDateType,int PeriodType,int IsHis)
		{
			DbParamters dbParam = new DbParamters();					
			dbParam.CommandText="Proc_HSPR_FeesCorpCommissColligateStatist_WaivOffsetFilter";
			dbParam.CommandType=CommandType.StoredProcedure;
			dbParam.ProcParamters="@CommIDs,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@CorpCostID,@CorpStanID,@CostCode,@ListType,@FeesDateType,@PeriodType,@IsHis";
			dbParam.Add("CommIDs",CommIDs,2000);
			dbParam.Add("FeeDueDate1",FeeDueDate1,SqlDbType.DateTime);
			dbParam.Add("FeeDueDate2",FeeDueDate2,SqlDbType.DateTime);
			dbParam.Add("ChargeDate1",ChargeDate1,SqlDbType.DateTime);
			dbParam.Add("ChargeDate2",ChargeDate2,SqlDbType.DateTime);
			dbParam.Add("CorpCostID",CorpCostID,SqlDbType.BigInt);
			dbParam.Add("CorpStanID",CorpStanID,SqlDbType.BigInt);
			dbParam.Add("CostCode",CostCode,20);
			dbParam.Add("ListType",ListType,SqlDbType.SmallInt);
			dbParam.Add("FeesDateType",FeesDateType,SqlDbType.SmallInt);
			dbParam.Add("PeriodType",PeriodType,SqlDbType.SmallInt);
			dbParam.Add("IsHis",IsHis,SqlDbType.SmallInt);
			DataTable dataTable=DAccess.DataTable(dbParam);
			this.Dispose();
			return dataTable;
		}
		/// <summary>
		/// Takes the same inputs as the WaivOffset filter, sent to its Del counterpart procedure.
		/// </summary>
		public DataTable HSPR_FeesCorpCommissColligateStatist_WaivOffsetDelFilter(string CommIDs,string FeeDueDate1,string FeeDueDate2,string ChargeDate1,string ChargeDate2,long CorpCostID,long CorpStanID,string CostCode,int ListType,int FeesDateType,int PeriodType,int IsHis)
		{
			DbParamters dbParam = new DbParamters();					
			dbParam.CommandText="Proc_HSPR_FeesCorpCommissColligateStatist_WaivOffsetDelFilter";
			dbParam.CommandType=CommandType.StoredProcedure;
			dbParam.ProcParamters="@CommIDs,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@CorpCostID,@CorpStanID,@CostCode,@ListType,@FeesDateType,@PeriodType,@IsHis";
			dbParam.Add("CommIDs",CommIDs,2000);
			dbParam.Add("FeeDueDate1",FeeDueDate1,SqlDbType.DateTime);
			dbParam.Add("FeeDueDate2",FeeDueDate2,SqlDbType.DateTime);
			dbParam.Add("ChargeDate1",ChargeDate1,SqlDbType.DateTime);
			dbParam.Add("ChargeDate2",ChargeDate2,SqlDbType.DateTime);
			dbParam.Add("CorpCostID",CorpCostID,SqlDbType.BigInt);
			dbParam.Add("CorpStanID",CorpStanID,SqlDbType.BigInt);
			dbParam.Add("CostCode",CostCode,20);
			dbParam.Add("ListType",ListType,SqlDbType.SmallInt);
			dbParam.Add("FeesDateType",FeesDateType,SqlDbType.SmallInt);
			dbParam.Add("PeriodType",PeriodType,SqlDbType.SmallInt);
			dbParam.Add("IsHis",IsHis,SqlDbType.SmallInt);
			DataTable dataTable=DAccess.DataTable(dbParam);
			this.Dispose();
			return dataTable;
		}
		
			/// <summary>
			/// Is the last method using the twelve-parameter shape with IsHis, sent to the refund
			/// filter procedure.
			/// </summary>
			public DataTable HSPR_FeesCorpCommissColligateStatist_RefundFilter(string CommIDs,string FeeDueDate1,string FeeDueDate2,string ChargeDate1,string ChargeDate2,long CorpCostID,long CorpStanID,string CostCode,int ListType,int FeesDateType,int PeriodType,int IsHis)
		{
			DbParamters dbParam = new DbParamters();					
			dbParam.CommandText="Proc_HSPR_FeesCorpCommissColligateStatist_RefundFilter";
			dbParam.CommandType=CommandType.StoredProcedure;
			dbParam.ProcParamters="@CommIDs,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@CorpCostID,@CorpStanID,@CostCode,@ListType,@FeesDateType,@PeriodType,@IsHis";
			dbParam.Add("CommIDs",CommIDs,2000);
			dbParam.Add("FeeDueDate1",FeeDueDate1,SqlDbType.DateTime);
			dbParam.Add("FeeDueDate2",FeeDueDate2,SqlDbType.DateTime);
			dbParam.Add("ChargeDate1",ChargeDate1,SqlDbType.DateTime);
			dbParam.Add("ChargeDate2",ChargeDate2,SqlDbType.DateTime);
			dbParam.Add("CorpCostID",CorpCostID,SqlDbType.BigInt);
			dbParam.Add("CorpStanID",CorpStanID,SqlDbType.BigInt);
			dbParam.Add("CostCode",CostCode,20);
			dbParam.Add("ListType",ListType,SqlDbType.SmallInt);
			dbParam.Add("FeesDateType",FeesDateType,SqlDbType.SmallInt);
			dbParam.Add("PeriodType",PeriodType,SqlDbType.SmallInt);
			dbParam.Add("IsHis",IsHis,SqlDbType.SmallInt);
			DataTable dataTable=DAccess.DataTable(dbParam);
			this.Dispose();
			return dataTable;
		}
		
		/// <summary>
		/// Returns to the eleven-parameter shape without IsHis, sent to the expense filter
		/// procedure.
		/// </summary>
		public DataTable HSPR_FeesCorpCommissColligateStatist_ExpenseFilter(string CommIDs,string FeeDueDate1,string FeeDueDate2,string ChargeDate1,string ChargeDate2,long CorpCostID,long CorpStanID,string CostCode,int ListType,int FeesDateType,int PeriodType)
		{
			DbParamters dbParam = new DbParamters();					
			dbParam.CommandText="Proc_HSPR_FeesCorpCommissColligateStatist_ExpenseFilter";
			dbParam.CommandType=CommandType.StoredProcedure;
			dbParam.ProcParamters="@CommIDs,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@CorpCostID,@CorpStanID,@CostCode,@ListType,@FeesDateType,@PeriodType";
			dbParam.Add("CommIDs",CommIDs,2000);
			dbParam.Add("FeeDueDate1",FeeDueDate1,SqlDbType.DateTime);
			dbParam.Add("FeeDueDate2",FeeDueDate2,SqlDbType.DateTime);
			dbParam.Add("ChargeDate1",ChargeDate1,SqlDbType.DateTime);
			dbParam.Add("ChargeDate2",ChargeDate2,SqlDbType.DateTime);
			dbParam.Add("CorpCostID",CorpCostID,SqlDbType.BigInt);
			dbParam.Add("CorpStanID",CorpStanID,SqlDbType.BigInt);
			dbParam.Add("CostCode",CostCode,20);
			dbParam.Add("ListType",ListType,SqlDbType.SmallInt);
			dbParam.Add("FeesDateType",FeesDateType,SqlDbType.SmallInt);
			dbParam.Add("PeriodType",PeriodType,SqlDbType.SmallInt);
			DataTable dataTable=DAccess.DataTable(dbParam);
			this.Dispose();
			return dataTable;
		}
		/// <summary>
		/// Takes the same inputs as the expense filter, in the same order, sent to the ExpenseRedo
		/// filter procedure.
		/// </summary>
		public DataTable HSPR_FeesCorpCommissColligateStatist_ExpenseRedoFilter(string CommIDs,string FeeDueDate1,string FeeDueDate2,string ChargeDate1,string ChargeDate2,long CorpCostID,long CorpStanID,string CostCode,int ListType,int FeesDateType,int PeriodType)
		{
			DbParamters dbParam = new DbParamters();					
			dbParam.CommandText="Proc_HSPR_FeesCorpCommissColligateStatist_ExpenseRedoFilter";
			dbParam.CommandType=CommandType.StoredProcedure;
			dbParam.ProcParamters="@CommIDs,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@CorpCostID,@CorpStanID,@CostCode,@ListType,@FeesDateType,@PeriodType";
			dbParam.Add("CommIDs",CommIDs,2000);
			dbParam.Add("FeeDueDate1",FeeDueDate1,SqlDbType.DateTime);
			dbParam.Add("FeeDueDate2",FeeDueDate2,SqlDbType.DateTime);
			dbParam.Add("ChargeDate1",ChargeDate1,SqlDbType.DateTime);
			dbParam.Add("ChargeDate2",ChargeDate2,SqlDbType.DateTime);
			dbParam.Add("CorpCostID",CorpCostID,SqlDbType.BigInt);
			dbParam.Add("CorpStanID",CorpStanID,SqlDbType.BigInt);
			dbParam.Add("CostCode",CostCode,20);
			dbParam.Add("ListType",ListType,SqlDbType.SmallInt);
			dbParam.Add("FeesDateType",FeesDateType,SqlDbType.SmallInt);
			dbParam.Add("PeriodType",PeriodType,SqlDbType.SmallInt);
			DataTable dataTable=DAccess.DataTable(dbParam);
			this.Dispose();
			return dataTable;
		}

		/// <summary>
		/// Is the narrowest filter: it takes only CommIDs, the four date bounds and PeriodType.
		/// Corp IDs, CostCode, ListType and FeesDateType are not passed, so those criteria cannot
		/// be applied through this method.
		/// </summary>
		public DataTable HSPR_FeesCorpCommissColligateStatist_PrecFilter(string CommIDs,string FeeDueDate1,string FeeDueDate2,string ChargeDate1,string ChargeDate2,int PeriodType)
		{
			DbParamters dbParam = new DbParamters();					
			dbParam.CommandText="Proc_HSPR_FeesCorpCommissColligateStatist_PrecFilter";
			dbParam.CommandType=CommandType.StoredProcedure;
			dbParam.ProcParamters="@CommIDs,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@PeriodType";
			dbParam.Add("CommIDs",CommIDs,2000);
			dbParam.Add("FeeDueDate1",FeeDueDate1,SqlDbType.DateTime);
			dbParam.Add("FeeDueDate2",FeeDueDate2,SqlDbType.DateTime);
			dbParam.Add("ChargeDate1",ChargeDate1,SqlDbType.DateTime);
			dbParam.Add("ChargeDate2",ChargeDate2,SqlDbType.DateTime);
			// PeriodType is the only SmallInt here, with the same -32768 to 32767 range as in the
			// wider filters.
			dbParam.Add("PeriodType",PeriodType,SqlDbType.SmallInt);
			DataTable dataTable=DAccess.DataTable(dbParam);
			this.Dispose();
			return dataTable;
		}

		/// <summary>
		/// Takes the same six inputs as PrecFilter, in the same order and with the same types, sent
		/// to the PreCosts filter procedure.
		/// </summary>
		public DataTable HSPR_FeesCorpCommissColligateStatist_PreCostsFilter(string CommIDs,string FeeDueDate1,string FeeDueDate2,string ChargeDate1,string ChargeDate2,int PeriodType)
		{
			DbParamters dbParam = new DbParamters();					
			dbParam.CommandText="Proc_HSPR_FeesCorpCommissColligateStatist_PreCostsFilter";
			dbParam.CommandType=CommandType.StoredProcedure;
			dbParam.ProcParamters="@CommIDs,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@PeriodType";
			dbParam.Add("CommIDs",CommIDs,2000);
			dbParam.Add("FeeDueDate1",FeeDueDate1,SqlDbType.DateTime);
			dbParam.Add("FeeDueDate2",FeeDueDate2,SqlDbType.DateTime);
			dbParam.Add("ChargeDate1",ChargeDate1,SqlDbType.DateTime);
			dbParam.Add("ChargeDate2",ChargeDate2,SqlDbType.DateTime);
			dbParam.Add("PeriodType",PeriodType,SqlDbType.SmallInt);
			DataTable dataTable=DAccess.DataTable(dbParam);
			this.Dispose();
			return dataTable;
		}
		
	}
}

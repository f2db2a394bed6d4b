/*
 * Data-access methods on the partial class VelneRo for fee-bill statistics, pre-cost audits,
 * pre-costs and pre-cost receipts. Most methods fill a DbParamters for a named stored procedure
 * and pass it to DAccess.Excute, or to DAccess.DataTable when rows come back. The record methods
 * instead fill the Item of a RuleDataAchieve helper and ask it for Insert, Update, Delete, Filter
 * or GetMaxNum parameters. Insert methods first fetch a new key through a GetMaxNum lookup, and
 * paged lists hand a view, key column and condition to GetProcCutPages. Methods that read an
 * output parameter call PrepareCall, RegisterOutParameter, DataTable() and then a getter, in that
 * order.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Text.RegularExpressions;             //Regex命名空间都放在此
using KernelDev.DataAccess;

namespace BusinessRule
{
	public partial class VelneRo
	{
		#region 财务统计管理
		/// <summary>
		/// 显示费用账单统计列表数据(分页)
		/// </summary>
		/// <param name="pageCount"></param>
		/// <param name="Counts"></param>
		/// <param name="SQLEx"></param>
		/// <param name="PageNo"></param>
		/// <param name="PageSize"></param>
		/// <returns></returns>
		public DataTable HSPR_FeesBillsStatistics_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
		{
			// Paged statistics list: it reads view_HSPR_FeesBillsStatistics_Filter, selects all
			// columns, and uses StatID as both key field and sort with Ordertype 0. The two other
			// CutPage methods below use the same settings apart from view, key and, for receipts,
			// the order type.
			DataTable dt = null;
			String tables = "view_HSPR_FeesBillsStatistics_Filter";
			String fields = "*";
			String fldName = "StatID";
			Int32 Ordertype = 0;
			string Where = "";
			string Sort = "StatID";
			int panduan = 0;
			// Where is reset to a single space and SQLEx is appended as raw text, not as a
			// parameter. For example, SQLEx " and CommID=5" gives "  and CommID=5". A null or
			// empty SQLEx leaves just " ", because string concatenation treats null as empty.
			Where = " ";
			Where += SQLEx;

			// Counts and pageCount are set only through GetProcCutPages' out parameters, and its
			// table is returned unchanged. Unlike the non-paged methods, this one never calls
			// Dispose.
			dt = GetProcCutPages(out Counts,
				 out pageCount,
				 tables,
				 fields,
				 PageSize,
				 PageNo,
				 fldName,
				 Ordertype,
				 Where,
				 Sort,
				 panduan);
			return dt;
		}

		/// <summary>
		/// 费用账单统计存储过程
		/// </summary>
		/// <param name="CommID"></param>
		/// <param name="UserCode"></param>
		/// <param name="StatStartDate"></param>
		/// <param name="StatEndDate"></param>
		/// <param name="StartBillsSign"></param>
		/// <param name="EndBillsSign"></param>
		/// <param name="SelType"></param>
		public void HSPR_FeesBillsStatistics_Create(int CommID, string UserCode, string StatStartDate, string StatEndDate, string StartBillsSign, string EndBillsSign, int SelType)
		{
			// Runs the statistics procedure and reads nothing back. The seven names in
			// ProcParamters match the seven Add calls one for one, so a parameter added to the
			// procedure needs an entry in both places.
			DbParamters dbParam = new DbParamters();
			dbParam.CommandText = "Proc_HSPR_FeesBillsStatistics_Statistics";
			dbParam.CommandType = CommandType.StoredProcedure;
			dbParam.ProcParamters = "@CommID,@UserCode,@StatStartDate,@StatEndDate,@StartBillsSign,@EndBillsSign,@SelType";
			dbParam.Add("CommID", CommID, SqlDbType.Int);
			// String arguments use the Add overload with a size (20 here), while numbers and dates
			// pass an SqlDbType instead.
			dbParam.Add("UserCode", UserCode, 20);
			// The date range arrives as strings but is declared DateTime, so the text has to be
			// something that converts to a date.
			dbParam.Add("StatStartDate", StatStartDate, SqlDbType.DateTime);
			dbParam.Add("StatEndDate", StatEndDate, SqlDbType.DateTime);
			dbParam.Add("StartBillsSign", StartBillsSign, 20);
			dbParam.Add("EndBillsSign", EndBillsSign, 20);
			dbParam.Add("SelType", SelType, SqlDbType.Int);

			DAccess.Excute(dbParam);
			// There is no try/finally, so if Excute throws, Dispose is skipped. The same holds for
			// every method below that calls Dispose after its database work.
			this.Dispose();
		}
		#endregion
		#region 费用预审和转账
		/// <summary>
		/// 费用预审和转账条件查询
		/// </summary>
		/// <param name="strSQL"></param>
		/// <returns></returns>
		public DataTable HSPR_AuditingInputPreCosts_Filter(string strSQL)
		{
			// Passes a condition string built by the caller, declared with size 2000, as @SQLEx
			// and returns the procedure's rows. HSPR_AuditingInputPreCostsDetail_Filter has the
			// same shape with a different procedure.
			DbParamters dbParam = new DbParamters();
			dbParam.CommandText = "Proc_HSPR_AuditingInputPreCosts_Filter";
			dbParam.CommandType = CommandType.StoredProcedure;
			dbParam.ProcParamters = "@SQLEx";

			dbParam.Add("SQLEx", strSQL, 2000);
			DataTable dt = DAccess.DataTable(dbParam);
			// The table is taken into a local before Dispose and returned afterwards.
			this.Dispose();
			return dt;
		}

		/// <summary>
		/// 费用预审温馨的新增操作
		/// </summary>
		/// <param name="Item"></param>
		/// <returns></returns>
		public long HSPR_AuditingInputPreCosts_Base_Insert(ref DBComTables.Charges.TbHSPRAuditingInputPreCosts Item)
		{
			// The new AuditID is fetched and written into Item before the insert parameters are
			// built, so the inserted row and the return value carry the same key. Because Item is
			// passed by ref, the caller's variable holds the key too. If the lookup yields no row
			// or a non-numeric value, the key used is 0.
			long strCommError = HSPR_AuditingInputPreCosts_GetMaxNum(Item.CommID, "");
			Item.AuditID = strCommError;
			RuleDataAchieve.Charges.RDAHSPRAuditingInputPreCosts RdeTables = new RuleDataAchieve.Charges.RDAHSPRAuditingInputPreCosts();//初始化类

			RdeTables.Item = Item;

			// The helper builds the insert parameters from Item as it stands at this point,
			// including the AuditID just assigned.
			DbParamters Param = RdeTables.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
			DAccess.Excute(Param);
			this.Dispose();
			return strCommError;
		}
		/// <summary>
		/// 后台获取"费用预审"表编号（WMX115规则）
		/// </summary>
		/// <param name="CommID"></param>
		/// <param name="strSQL"></param>
		private long HSPR_AuditingInputPreCosts_GetMaxNum(int CommID, string strSQL)
		{
			// The lookup starts at 0. A fresh helper gets only CommID and SQLEx before the
			// GetMaxNum parameters are requested; the one caller in this file passes an empty
			// SQLEx.
			long strCommError = 0;

			RuleDataAchieve.Charges.RDAHSPRAuditingInputPreCosts RdeTables = new RuleDataAchieve.Charges.RDAHSPRAuditingInputPreCosts();//初始化类
			RdeTables.Item.CommID = CommID;
			RdeTables.Item.SQLEx = strSQL;
			DbParamters Param = RdeTables.SQLParamters(RuleDataAchieve.DbParamtersEnum.GetMaxNum);

			DataTable dt = DAccess.DataTable(Param);
			// Only the first cell of the first row is read. For example, "1024" becomes 1024,
			// while DBNull turns into "", which Convert.ToInt64 rejects. That exception is
			// swallowed, so the method returns 0.
			if (dt.Rows.Count > 0)
			{
				try
				{
					strCommError = Convert.ToInt64(dt.Rows[0][0].ToString());
				}
				catch
				{
				}
			}
			// Only the DataTable is disposed here, not this object; the calling insert calls
			// Dispose after its own Excute.
			dt.Dispose();
			return strCommError;
		}

		/// <summary>
		/// Sends one row of pre-cost values to Proc_HSPR_PreTempExcel. Every argument is a string
		/// except CostSNum, and AuditID goes as a size-100 string here, where the audit methods use
		/// a long sent as BigInt. PrecAmount is passed as text of size 20 rather than a decimal,
		/// and dPrecDate is a string declared DateTime.
		/// </summary>
		public void HSPR_PreTempExcel(string AuditID, string LiveTypeName, string CustName, string BuildName, string RoomSign, int CostSNum, string CostName, string dPrecDate, string PrecAmount, string PrecMemo, string UserCode, string ParkName)
		{
			DbParamters dbParam = new DbParamters();
			dbParam.CommandText = "Proc_HSPR_PreTempExcel";
			dbParam.CommandType = CommandType.StoredProcedure;
			dbParam.ProcParamters = "@AuditID,@LiveTypeName,@CustName,@BuildName,@RoomSign,@CostSNum,@CostName,@dPrecDate,@PrecAmount,@PrecMemo,@UserCode,@ParkName";
			dbParam.Add("AuditID", AuditID, 100);
			dbParam.Add("LiveTypeName", LiveTypeName, 100);
			dbParam.Add("CustName", CustName, 50);
			dbParam.Add("BuildName", BuildName, 20);
			dbParam.Add("RoomSign", RoomSign, 100);
			dbParam.Add("CostSNum", CostSNum, SqlDbType.Int);
			dbParam.Add("CostName", CostName, 30);
			dbParam.Add("dPrecDate", dPrecDate, SqlDbType.DateTime);
			dbParam.Add("PrecAmount", PrecAmount, 20);
			dbParam.Add("PrecMemo", PrecMemo, 200);
			dbParam.Add("UserCode", UserCode, 50);
			dbParam.Add("ParkName", ParkName, 300);
			DAccess.Excute(dbParam);
			this.Dispose();
		}
		#endregion
		#region 费用预审审批管理
		/// <summary>
		/// 查询预审明细显示
		/// </summary>
		/// <param name="strSQL"></param>
		/// <returns></returns>
		public DataTable HSPR_AuditingInputPreCostsDetail_Filter(string strSQL)
		{
			// Same shape as HSPR_AuditingInputPreCosts_Filter: a raw condition of up to 2000
			// characters goes in as @SQLEx, and the procedure's rows come back.
			DbParamters dbParam = new DbParamters();
			dbParam.CommandText = "Proc_HSPR_AuditingInputPreCostsDetail_Filter";
			dbParam.CommandType = CommandType.StoredProcedure;
			dbParam.ProcParamters = "@SQLEx";

			dbParam.Add("SQLEx", strSQL, 2000);
			DataTable dt = DAccess.DataTable(dbParam);
			this.Dispose();
			return dt;
		}
		#endregion
		#region 费用预审审批操作
		/// <summary>
		/// 费用预审审批操作
		/// </summary>
		/// <param name="AuditID"></param>
		/// <param name="IsAuditing"></param>
		/// <param name="AuditUserCode"></param>
		public void HSPR_AuditingInputPreCosts_Audit(long AuditID, int IsAuditing, string AuditUserCode)
		{
			// AuditID is sent as BigInt. IsAuditing is an int in C# but is declared SmallInt, so
			// the value has to fit that smaller range.
			DbParamters dbParam = new DbParamters();
			dbParam.CommandText = "Proc_HSPR_AuditingInputPreCosts_Audit";
			dbParam.CommandType = CommandType.StoredProcedure;
			dbParam.ProcParamters = "@AuditID,@IsAuditing,@AuditUserCode";

			dbParam.Add("AuditID", AuditID, SqlDbType.BigInt);
			dbParam.Add("IsAuditing", IsAuditing, SqlDbType.SmallInt);
			dbParam.Add("AuditUserCode", AuditUserCode, 20);
			DAccess.Excute(dbParam);
			this.Dispose();
		}
		#endregion

		#region 预收费用公共操作
		/// <summary>
		/// 预收费用增加一条记录
		/// </summary>
		/// <param name="Item"></param>
		/// <returns></returns>
		public long HSPR_PreCosts_Base_Insert(ref DBComTables.Charges.TbHSPRPreCosts Item)
		{
			// Same key-then-insert order as the audit insert. PrecID comes from
			// HSPR_PreCosts_GetMaxNum, is written into the caller's Item by ref, and is returned;
			// it is 0 when the lookup finds nothing usable.
			long max_PrecID = HSPR_PreCosts_GetMaxNum(Item.CommID, "");
			Item.PrecID = max_PrecID;
			//系统内部相关参数设置
			RuleDataAchieve.Charges.RDAHSPRPreCosts Rde = new RuleDataAchieve.Charges.RDAHSPRPreCosts();
			Rde.Item = Item;
			DbParamters Param = Rde.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
			DAccess.Excute(Param);
			Dispose();
			return max_PrecID;
		}
		/// <summary>
		/// 预收费用温馨的修改操作
		/// </summary>
		/// <param name="Item"></param>
		public void HSPR_PreCosts_Base_Update(ref DBComTables.Charges.TbHSPRPreCosts Item)
		{
			// No key is fetched here: the helper builds the update from Item exactly as the caller
			// filled it.
			RuleDataAchieve.Charges.RDAHSPRPreCosts Rde = new RuleDataAchieve.Charges.RDAHSPRPreCosts();//初始化类
			Rde.Item = Item;
			DbParamters Param = Rde.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
			DAccess.Excute(Param);
			this.Dispose();
		}
		/// <summary>
		/// 预收费用信息删除操作
		/// </summary>
		/// <param name="PrecID"></param>
		public void HSPR_PreCosts_Base_Delete(long PrecID)
		{
			// A fresh helper item gets only PrecID, so every other field keeps whatever value the
			// helper gives a new item.
			RuleDataAchieve.Charges.RDAHSPRPreCosts Rde = new RuleDataAchieve.Charges.RDAHSPRPreCosts();//初始化类
			Rde.Item.PrecID = PrecID;
			DbParamters Param = Rde.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
			DAccess.Excute(Param);
			this.Dispose();
		}

		/// <summary>
		/// 预收费用条件查询
		/// </summary>
		/// <param name="Item"></param>
		/// <returns></returns>
		public DataTable HSPR_PreCosts_Base_Filter(ref DBComTables.Charges.TbHSPRPreCosts Item)
		{
			// Item supplies the filter criteria; it is passed by ref but nothing here assigns to
			// it.
			RuleDataAchieve.Charges.RDAHSPRPreCosts Rde = new RuleDataAchieve.Charges.RDAHSPRPreCosts();//初始化类
			Rde.Item = Item;
			DbParamters Param = Rde.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
			DataTable dt = DAccess.DataTable(Param);
			this.Dispose();
			return dt;
		}
		/// <summary>
		/// 后台获取“预收费用”表主键
		/// </summary>
		/// <param name="CommID"></param>
		/// <param name="strSQL"></param>
		private long HSPR_PreCosts_GetMaxNum(int CommID, string strSQL)
		{
			// Same rule as the audit key lookup: the first cell is parsed as a long, and a missing
			// row or failed parse leaves 0.
			long strCommError = 0;

			RuleDataAchieve.Charges.RDAHSPRPreCosts Rde = new RuleDataAchieve.Charges.RDAHSPRPreCosts();//初始化类
			Rde.Item.CommID = CommID;
			Rde.Item.SQLEx = strSQL;
			DbParamters Param = Rde.SQLParamters(RuleDataAchieve.DbParamtersEnum.GetMaxNum);

			DataTable dt = DAccess.DataTable(Param);
			if (dt.Rows.Count > 0)
			{
				try
				{
					strCommError = Convert.ToInt64(dt.Rows[0][0].ToString());
				}
				catch
				{
				}
			}
			dt.Dispose();
			return strCommError;
		}
		#endregion

		#region 预收费用分页显示
		/// <summary>
		/// 显示预收费用列表数据(分页)
		/// </summary>
		/// <param name="pageCount"></param>
		/// <param name="Counts"></param>
		/// <param name="SQLEx"></param>
		/// <param name="PageNo"></param>
		/// <param name="PageSize"></param>
		/// <returns></returns>
		public DataTable HSPR_PreCosts_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
		{
			// Paged pre-cost list: same settings as the statistics list, except the view is
			// view_HSPR_PreCosts_Filter and PrecID is the key and sort column.
			DataTable dt = null;
			String tables = "view_HSPR_PreCosts_Filter";
			String fields = "*";
			String fldName = "PrecID";
			Int32 Ordertype = 0;
			string Where = "";
			string Sort = "PrecID";
			int panduan = 0;
			Where = " ";
			Where += SQLEx;

			dt = GetProcCutPages(out Counts,
				 out pageCount,
				 tables,
				 fields,
				 PageSize,
				 PageNo,
				 fldName,
				 Ordertype,
				 Where,
				 Sort,
				 panduan);
			return dt;
		}
		#endregion

		#region 预收应收账单换成收费 WMC008
		/// <summary>
		/// 预收账单转收款
		/// </summary>
		/// <returns></returns>
		public long HSPR_PreCostsReceipts_InsertAuto
			(int CommID, long CustID, long RoomID, string BillsSign, int PrintTimes,
				string BillsDate, string UserCode, string ChargeMode, int AccountWay, string ReceMemo,
				decimal PrecAmount, int IsDelete, string InvoiceBill, string InvoiceUnit, string RemitterUnit,
				string BankName, string BankAccount, string ChequeBill, long BillTypeID,
				string SQLEx1, string SQLEx2, string SQLEx3, string SQLEx4, string SQLEx5,
				string SQLEx6, string SQLEx7, string SQLEx8, string SQLEx9, string SQLEx10)
		{

			// Holds the new ReceID read back from the procedure's output parameter; it starts at
			// 0.
			long charges = 0;

			// Turns a pre-collected bill into a receipt in one procedure call. The call carries
			// customer, room, bill, payment and bank fields, plus ten free-form SQLEx strings,
			// each declared with size 4000.
			DbParamters dbParam = new DbParamters();
			dbParam.CommandText = "Proc_HSPR_PreCostsReceipts_InsertAuto";
			dbParam.CommandType = CommandType.StoredProcedure;
			dbParam.ProcParamters = "@CommID,@CustID,@RoomID,@BillsSign,@PrintTimes,@BillsDate,@UserCode,@ChargeMode,@AccountWay,@ReceMemo,@PrecAmount,@IsDelete,@UseRepID,@InvoiceBill,@InvoiceUnit,@RemitterUnit,@BankName,@BankAccount,@ChequeBill,@BillTypeID,@SQLEx1,@SQLEx2,@SQLEx3,@SQLEx4,@SQLEx5,@SQLEx6,@SQLEx7,@SQLEx8,@SQLEx9,@SQLEx10";
			dbParam.Add("CommID", CommID, SqlDbType.Int);
			dbParam.Add("CustID", CustID, SqlDbType.BigInt);
			dbParam.Add("RoomID", RoomID, SqlDbType.BigInt);
			dbParam.Add("BillsSign", BillsSign, 20);
			dbParam.Add("PrintTimes", PrintTimes, SqlDbType.Int);
			dbParam.Add("BillsDate", BillsDate, SqlDbType.DateTime);
			dbParam.Add("UserCode", UserCode, 20);
			dbParam.Add("ChargeMode", ChargeMode, 20);
			dbParam.Add("AccountWay", AccountWay, SqlDbType.SmallInt);
			dbParam.Add("ReceMemo", ReceMemo, 500);
			// PrecAmount is the only decimal argument; it is declared Decimal with no precision or
			// scale given here.
			dbParam.Add("PrecAmount", PrecAmount, SqlDbType.Decimal);
			dbParam.Add("IsDelete", IsDelete, SqlDbType.SmallInt);
			dbParam.Add("InvoiceBill", InvoiceBill, 20);
			dbParam.Add("InvoiceUnit", InvoiceUnit, 100);
			dbParam.Add("RemitterUnit", RemitterUnit, 100);
			dbParam.Add("BankName", BankName, 50);
			dbParam.Add("BankAccount", BankAccount, 30);
			dbParam.Add("ChequeBill", ChequeBill, 30);
			dbParam.Add("BillTypeID", BillTypeID, SqlDbType.BigInt);
			dbParam.Add("SQLEx1", SQLEx1, 4000);
			dbParam.Add("SQLEx2", SQLEx2, 4000);
			dbParam.Add("SQLEx3", SQLEx3, 4000);
			dbParam.Add("SQLEx4", SQLEx4, 4000);
			dbParam.Add("SQLEx5", SQLEx5, 4000);
			dbParam.Add("SQLEx6", SQLEx6, 4000);
			dbParam.Add("SQLEx7", SQLEx7, 4000);
			dbParam.Add("SQLEx8", SQLEx8, 4000);
			dbParam.Add("SQLEx9", SQLEx9, 4000);
			dbParam.Add("SQLEx10", SQLEx10, 4000);

			// The order matters. PrepareCall binds the command, RegisterOutParameter adds @ReceID
			// as BigInt, and DataTable() runs the procedure. Only after that run can GetInt64 read
			// the output value; Dispose comes last.
			DAccess.PrepareCall(dbParam);
			DAccess.RegisterOutParameter("@ReceID", SqlDbType.BigInt, 0);
			DataTable dtPage = DAccess.DataTable();
			// The output is registered as "@ReceID" but read back by the name "ReceID", without
			// the @.
			charges = DAccess.GetInt64("ReceID");
			Dispose();
			return charges;
		}
		#endregion

		#region 预收付款人修改存储过程 WMC038
		/// <summary>
		/// 预收付款人修改存储过程
		/// </summary>
		/// <param name="receID"></param>
		/// <param name="payer"></param>
		public void HSPR_PreCostsReceipts_UpdatePayer(long receID, string payer)
		{
			// Payer is declared NVarChar without a size, unlike most strings in this file, which
			// pass a length.
			DbParamters dbParam = new DbParamters();
			dbParam.CommandText = "Proc_HSPR_PreCostsReceiptsPayer_Update";
			dbParam.CommandType = CommandType.StoredProcedure;
			dbParam.ProcParamters = "@ReceID,@Payer";
			dbParam.Add("ReceID", receID, SqlDbType.BigInt);
			dbParam.Add("Payer", payer, SqlDbType.NVarChar);

			DAccess.Excute(dbParam);
			this.Dispose();
		}
		#endregion

		#region 预收款公共操作
		/// <summary>
		/// 预收款增加一条记录
		/// </summary>
		/// <param name="Item"></param>
		/// <returns></returns>
		public long HSPR_PreCostsReceipts_Insert(ref DBComTables.Charges.TbHSPRPreCostsReceipts Item)
		{
			// Same key-then-insert order as the other inserts. The local named max_PrecID actually
			// holds the new ReceID from HSPR_PreCostsReceipts_GetMaxNum, which is written into the
			// caller's Item and returned.
			long max_PrecID = HSPR_PreCostsReceipts_GetMaxNum(Item.CommID, "");
			Item.ReceID = max_PrecID;
			//系统内部相关参数设置
			RuleDataAchieve.Charges.RDAHSPRPreCostsReceipts Rde = new RuleDataAchieve.Charges.RDAHSPRPreCostsReceipts();
			Rde.Item = Item;
			DbParamters Param = Rde.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
			DAccess.Excute(Param);
			Dispose();
			return max_PrecID;
		}
		/// <summary>
		/// 预收款温馨的修改操作
		/// </summary>
		/// <param name="Item"></param>
		public void HSPR_PreCostsReceipts_Update(ref DBComTables.Charges.TbHSPRPreCostsReceipts Item)
		{
			// As with the pre-cost update, no key is assigned: Item goes to the helper exactly as
			// the caller filled it.
			RuleDataAchieve.Charges.RDAHSPRPreCostsReceipts Rde = new RuleDataAchieve.Charges.RDAHSPRPreCostsReceipts();//初始化类
			Rde.Item = Item;
			DbParamters Param = Rde.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
			DAccess.Excute(Param);
			this.Dispose();
		}

		/// <summary>
		///  预收款修改打印次数和打印人
		/// </summary>
		/// <param name="Item"></param>
		public void HSPR_PreCostsReceipts_UpdatePrintTimes(ref DBComTables.Charges.TbHSPRPreCostsReceipts Item)
		{
			// This overload asks the helper for its UpdatePW command built from Item. The overload
			// that takes ReceID and PrintUserCode calls
			// Proc_HSPR_PreCostsReceipts_UpdatePrintTimes directly instead.
			RuleDataAchieve.Charges.RDAHSPRPreCostsReceipts Rde = new RuleDataAchieve.Charges.RDAHSPRPreCostsReceipts();//初始化类
			Rde.Item = Item;
			DbParamters Param = Rde.SQLParamters(RuleDataAchieve.DbParamtersEnum.UpdatePW);
			DAccess.Excute(Param);
			this.Dispose();
		}

		/// <summary>
		/// 预收款信息删除操作
		/// </summary>
		/// <param name="ReceID"></param>
		public void HSPR_PreCostsReceipts_Delete(long ReceID)
		{
			// Only ReceID is set on a fresh helper item before the delete parameters are built.
			RuleDataAchieve.Charges.RDAHSPRPreCostsReceipts Rde = new RuleDataAchieve.Charges.RDAHSPRPreCostsReceipts();//初始化类
			Rde.Item.ReceID = ReceID;
			DbParamters Param = Rde.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
			DAccess.Excute(Param);
			this.Dispose();
		}

		/// <summary>
		/// 预收款条件查询
		/// </summary>
		/// <param name="Item"></param>
		/// <returns></returns>
		public DataTable HSPR_PreCostsReceipts_Filter(ref DBComTables.Charges.TbHSPRPreCostsReceipts Item)
		{
			// Item supplies the criteria and is not changed here; the helper's Filter command
			// produces the returned rows.
			RuleDataAchieve.Charges.RDAHSPRPreCostsReceipts Rde = new RuleDataAchieve.Charges.RDAHSPRPreCostsReceipts();//初始化类
			Rde.Item = Item;
			DbParamters Param = Rde.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
			DataTable dt = DAccess.DataTable(Param);
			this.Dispose();
			return dt;
		}

		/// <summary>
		/// 后台获取“预收款”表主键
		/// </summary>
		/// <param name="CommID"></param>
		/// <param name="strSQL"></param>
		public long HSPR_PreCostsReceipts_GetMaxNum(int CommID, string strSQL)
		{
			// This lookup is public, unlike the two private ones, so code outside this class can
			// call it. It follows the same rule: the first cell is parsed as a long, and an empty
			// result or failed parse returns 0.
			long strCommError = 0;

			RuleDataAchieve.Charges.RDAHSPRPreCostsReceipts Rde = new RuleDataAchieve.Charges.RDAHSPRPreCostsReceipts();//初始化类
			Rde.Item.CommID = CommID;
			Rde.Item.SQLEx = strSQL;
			DbParamters Param = Rde.SQLParamters(RuleDataAchieve.DbParamtersEnum.GetMaxNum);
			DataTable dt = DAccess.DataTable(Param);
			if (dt.Rows.Count > 0)
			{
				try
				{
					strCommError = Convert.ToInt64(dt.Rows[0][0].ToString());
				}
				catch
				{
				}
			}
			dt.Dispose();
			return strCommError;
		}
		#endregion

		#region 显示预收款的分页
		/// <summary>
		/// 显示预收款的分页
		/// </summary>
		/// <param name="pageCount"></param>
		/// <param name="Counts"></param>
		/// <param name="SQLEx"></param>
		/// <param name="PageNo"></param>
		/// <param name="PageSize"></param>
		/// <returns></returns>
		public DataTable HSPR_PreCostsReceipts_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
		{
			// Paged receipt list: it reads view_HSPR_PreCostsReceipts_Filter with ReceID as key
			// and sort. Ordertype is 1 here, while both other paged lists pass 0.
			DataTable dt = null;
			String tables = "view_HSPR_PreCostsReceipts_Filter";
			String fields = "*";
			String fldName = "ReceID";
			Int32 Ordertype = 1;
			string Where = "";
			string Sort = "ReceID";
			int panduan = 0;
			Where = " ";
			Where += SQLEx;

			dt = GetProcCutPages(out Counts,
				 out pageCount,
				 tables,
				 fields,
				 PageSize,
				 PageNo,
				 fldName,
				 Ordertype,
				 Where,
				 Sort,
				 panduan);
			return dt;
		}

		#endregion

		#region 预收款功能模块 2012/04/05
		#region 存储过程 WMC020
		/// <summary>
		/// 存储过程 打印次数
		/// </summary>
		/// <param name="ReceID"></param>
		/// <param name="PrintUserCode"></param>
		public void HSPR_PreCostsReceipts_UpdatePrintTimes(long ReceID, string PrintUserCode)
		{
			// Sends only the receipt key and the printing user's code; PrintUserCode is NVarChar
			// with no size given.
			DbParamters dbParam = new DbParamters();
			dbParam.CommandText = "Proc_HSPR_PreCostsReceipts_UpdatePrintTimes";
			dbParam.CommandType = CommandType.StoredProcedure;
			dbParam.ProcParamters = "@ReceID,@PrintUserCode";
			dbParam.Add("ReceID", ReceID, SqlDbType.BigInt);
			dbParam.Add("PrintUserCode", PrintUserCode, SqlDbType.NVarChar);

			DAccess.Excute(dbParam);
			this.Dispose();
		}
		#endregion

		#region 存储过程 WMC030
		/// <summary>
		/// 存储过程修改账单日期
		/// </summary>
		/// <param name="ReceID"></param>
		/// <param name="BillsDate"></param>
		/// <param name="UserCode"></param>
		public void HSPR_PreCostsReceipts_UpdateDate(long ReceID, string BillsDate, string UserCode)
		{
			// Writes a new bill date for one receipt. BillsDate is a string declared DateTime, and
			// UserCode is capped at 20 like the other user codes.
			DbParamters dbParam = new DbParamters();
			dbParam.CommandText = "Proc_HSPR_PreCostsReceipts_UpdateDate";
			dbParam.CommandType = CommandType.StoredProcedure;
			dbParam.ProcParamters = "@ReceID,@BillsDate,@UserCode";
			dbParam.Add("ReceID", ReceID, SqlDbType.BigInt);
			dbParam.Add("BillsDate", BillsDate, SqlDbType.DateTime);
			dbParam.Add("UserCode", UserCode, 20);

			DAccess.Excute(dbParam);
			this.Dispose();

		}

		/// <summary>
		/// 修改日期--存储过程检查账单日期是否有效:
		/// 返回:
		///     '':有效
		///     有值:为失效
		/// </summary>
		/// <param name="ReceID"></param>
		/// <param name="NewBillsDate"></param>
		/// <returns></returns>
		public string HSPR_PreCostsReceipts_CheckUpdateDate(long ReceID, string NewBillsDate)
		{
			// The result starts as "" and is replaced by the @ErrorMsg output (NVarChar, size
			// 200). That output is read with GetString after DataTable() has run the call,
			// following the same prepare, register, execute, read order as InsertAuto.
			string returnedValue = "";
			DbParamters dbParam = new DbParamters();
			dbParam.CommandText = "Proc_HSPR_PreCostsReceipts_CheckUpdateDate";
			dbParam.CommandType = CommandType.StoredProcedure;
			dbParam.ProcParamters = "@ReceID,@NewBillsDate";
			dbParam.Add("ReceID", ReceID, SqlDbType.BigInt);
			dbParam.Add("NewBillsDate", NewBillsDate, SqlDbType.DateTime);

			DAccess.PrepareCall(dbParam);
			DAccess.RegisterOutParameter("@ErrorMsg", SqlDbType.NVarChar, 200);
			DataTable dtPage = DAccess.DataTable();
			returnedValue = DAccess.GetString("ErrorMsg");
			Dispose();
			return returnedValue;
		}
		#endregion

		#region 存储过程 WMC040
		/// <summary>
		/// 修改付款方式
		/// </summary>
		/// <param name="ReceID"></param>
		/// <param name="ChargeMode"></param>
		/// <param name="UserCode"></param>
		public void HSPR_PreCostsReceipts_UpdateChargeMode(long ReceID, string ChargeMode, string UserCode)
		{
			// ChargeMode is sent with size 20, the same size InsertAuto uses for it.
			DbParamters dbParam = new DbParamters();
			dbParam.CommandText = "Proc_HSPR_PreCostsReceipts_UpdateChargeMode";
			dbParam.CommandType = CommandType.StoredProcedure;
			dbParam.ProcParamters = "@ReceID,@ChargeMode,@UserCode";
			dbParam.Add("ReceID", ReceID, SqlDbType.BigInt);
			dbParam.Add("ChargeMode", ChargeMode, 20);
			dbParam.Add("UserCode", UserCode, 20);

			DAccess.Excute(dbParam);
			this.Dispose();
		}

		/// <summary>
		/// 检查付款方式修改是否有效:
		/// 返回:
		///     '':表示有效
		///     有值:表示失效
		/// </summary>
		/// <param name="ReceID"></param>
		/// <returns></returns>
		public string HSPR_PreCostsReceipts_CheckChargeMode(long ReceID)
		{
			// Same output pattern as the date check, but only ReceID is passed. The result is
			// whatever @ErrorMsg holds after the call.
			string returnedValue = "";
			DbParamters dbParam = new DbParamters();
			dbParam.CommandText = "Proc_HSPR_PreCostsReceipts_CheckChargeMode";
			dbParam.CommandType = CommandType.StoredProcedure;
			dbParam.ProcParamters = "@ReceID";
			dbParam.Add("ReceID", ReceID, SqlDbType.BigInt);

			DAccess.PrepareCall(dbParam);
			DAccess.RegisterOutParameter("@ErrorMsg", SqlDbType.NVarChar, 200);
			DataTable dtPage = DAccess.DataTable();
			returnedValue = DAccess.GetString("ErrorMsg");
			Dispose();
			return returnedValue;
		}

		/// <summary>
		/// 检查账单修改是否有效:
		/// 返回:'':表示有效;有值:表示失效
		/// </summary>
		/// <param name="ReceID"></param>
		/// <returns></returns>
		public string HSPR_PreCostsReceipts_CheckEdit(long ReceID)
		{
			// Same prepare, register, execute, read order with a single ReceID input; the returned
			// text comes from @ErrorMsg.
			string returnedValue = "";
			DbParamters dbParam = new DbParamters();
			dbParam.CommandText = "Proc_HSPR_PreCostsReceipts_CheckEdit";
			dbParam.CommandType = CommandType.StoredProcedure;
			dbParam.ProcParamters = "@ReceID";
			dbParam.Add("ReceID", ReceID, SqlDbType.BigInt);

			DAccess.PrepareCall(dbParam);
			DAccess.RegisterOutParameter("@ErrorMsg", SqlDbType.NVarChar, 200);
			DataTable dtPage = DAccess.DataTable();
			returnedValue = DAccess.GetString("ErrorMsg");
			Dispose();
			return returnedValue;
		}
		#endregion

		#region 存储过程 WMC050
		/// <summary>
		/// 预收账单修改(新账单)
		/// </summary>
		/// <param name="CommID"></param>
		/// <param name="ReceID"></param>
		/// <param name="BillTypeID"></param>
		/// <param name="BillsSign"></param>
		/// <param name="UserCode"></param>
		public void HSPR_PreCostsReceipts_UpdateNewBills(int CommID, long ReceID, long BillTypeID, string BillsSign, string UserCode)
		{
			// Gives the receipt a bill type and bill sign through the procedure. CommID is sent as
			// Int, both IDs as BigInt, and the two strings at size 20.
			DbParamters dbParam = new DbParamters();
			dbParam.CommandText = "Proc_HSPR_PreCostsReceipts_UpdateNewBills";
			dbParam.CommandType = CommandType.StoredProcedure;
			dbParam.ProcParamters = "@CommID,@ReceID,@BillTypeID,@BillsSign,@UserCode";
			dbParam.Add("CommID", CommID, SqlDbType.Int);
			dbParam.Add("ReceID", ReceID, SqlDbType.BigInt);
			dbParam.Add("BillTypeID", BillTypeID, SqlDbType.BigInt);
			dbParam.Add("BillsSign", BillsSign, 20);
			dbParam.Add("UserCode", UserCode, 20);

			DAccess.Excute(dbParam);
			this.Dispose();
		}
		/// <summary>
		/// 预收账单修改(交换账单)
		/// </summary>
		/// <param name="CommID"></param>
		/// <param name="ReceID"></param>
		/// <param name="OtherReceID"></param>
		/// <param name="UserCode"></param>
		public void HSPR_PreCostsReceipts_UpdateExchangeBills(int CommID, long ReceID, long OtherReceID, string UserCode)
		{
			// Passes two receipt keys, ReceID and OtherReceID, so the procedure works on a pair of
			// receipts in one call.
			DbParamters dbParam = new DbParamters();
			dbParam.CommandText = "Proc_HSPR_PreCostsReceipts_UpdateExchangeBills";
			dbParam.CommandType = CommandType.StoredProcedure;
			dbParam.ProcParamters = "@CommID,@ReceID,@OtherReceID,@UserCode";
			dbParam.Add("CommID", CommID, SqlDbType.Int);
			dbParam.Add("ReceID", ReceID, SqlDbType.BigInt);
			dbParam.Add("OtherReceID", OtherReceID, SqlDbType.BigInt);
			dbParam.Add("UserCode", UserCode, 20);

			DAccess.Excute(dbParam);
			this.Dispose();
		}
		/// <summary>
		/// 预收账单修改(关联费用账单)
		/// </summary>
		/// <param name="CommID"></param>
		/// <param name="ReceID"></param>
		/// <param name="FeesReceID"></param>
		/// <param name="UserCode"></param>
		public void HSPR_PreCostsReceipts_UpdateFeesBills(int CommID, long ReceID, long FeesReceID, string UserCode)
		{
			// Passes the receipt key together with FeesReceID, the key of the fee receipt it is
			// tied to.
			DbParamters dbParam = new DbParamters();
			dbParam.CommandText = "Proc_HSPR_PreCostsReceipts_UpdateFeesBills";
			dbParam.CommandType = CommandType.StoredProcedure;
			dbParam.ProcParamters = "@CommID,@ReceID,@FeesReceID,@UserCode";
			dbParam.Add("CommID", CommID, SqlDbType.Int);
			dbParam.Add("ReceID", ReceID, SqlDbType.BigInt);
			dbParam.Add("FeesReceID", FeesReceID, SqlDbType.BigInt);
			dbParam.Add("UserCode", UserCode, 20);

			DAccess.Excute(dbParam);
			this.Dispose();
		}
		#endregion

		#region 存储过程 检测预收账单冲销状态 WMC060
		/// <summary>
		/// 检测账单冲销状态:'':允许;有值表示不允许冲销;
		/// </summary>
		/// <param name="ReceID"></param>
		/// <returns></returns>
		public string HSPR_PreCostsReceipts_CheckRefer(long ReceID)
		{
			// Same error-message pattern: the @ErrorMsg output is registered after PrepareCall and
			// read only after DataTable() has executed.
			string returnedValue = "";
			DbParamters dbParam = new DbParamters();
			dbParam.CommandText = "Proc_HSPR_PreCostsReceipts_CheckRefer";
			dbParam.CommandType = CommandType.StoredProcedure;
			dbParam.ProcParamters = "@ReceID";
			dbParam.Add("ReceID", ReceID, SqlDbType.BigInt);

			DAccess.PrepareCall(dbParam);
			DAccess.RegisterOutParameter("@ErrorMsg", SqlDbType.NVarChar, 200);
			DataTable dtPage = DAccess.DataTable();
			returnedValue = DAccess.GetString("ErrorMsg");
			Dispose();
			return returnedValue;
		}
		#endregion

		#region 存储过程 检测预收账单是否允许日冲 WMC060
		/// <summary>
		/// 检测账单是否允许日冲:'':允许;有值表示不允许日冲;
		/// </summary>
		/// <param name="ReceID"></param>
		/// <returns></returns>
		public string HSPR_PreCostsReceipts_CheckRepeal(long ReceID)
		{
			// Same error-message pattern as the other checks; only ReceID goes in, and @ErrorMsg
			// comes back.
			string returnedValue = "";
			DbParamters dbParam = new DbParamters();
			dbParam.CommandText = "Proc_HSPR_PreCostsReceipts_CheckRepeal";
			dbParam.CommandType = CommandType.StoredProcedure;
			dbParam.ProcParamters = "@ReceID";
			dbParam.Add("ReceID", ReceID, SqlDbType.BigInt);

			DAccess.PrepareCall(dbParam);
			DAccess.RegisterOutParameter("@ErrorMsg", SqlDbType.NVarChar, 200);
			DataTable dtPage = DAccess.DataTable();
			returnedValue = DAccess.GetString("ErrorMsg");
			Dispose();
			return returnedValue;
		}

		/// <summary>
		/// 账单日冲:回写账单资料
		/// </summary>
		/// <param name="ReceID"></param>
		public void HSPR_PreCostsReceipts_Repeal(long ReceID)
		{
			// Only ReceID is sent here; unlike RepealOffset, no user code or memo is passed.
			DbParamters dbParam = new DbParamters();
			dbParam.CommandText = "Proc_HSPR_PreCostsReceipts_Repeal";
			dbParam.CommandType = CommandType.StoredProcedure;
			dbParam.ProcParamters = "@ReceID";
			dbParam.Add("ReceID", ReceID, SqlDbType.BigInt);

			DAccess.Excute(dbParam);
			this.Dispose();
		}
		#endregion

		#region 存储过程:冲销账单/新增账单 WMC060
		/// <summary>
		/// 冲销账单/新增账单
		/// </summary>
		/// <param name="ReceID"></param>
		/// <param name="UserCode"></param>
		/// <param name="ChangeMemo"></param>
		public void HSPR_PreCostsReceipts_RepealOffset(long ReceID, string UserCode, string ChangeMemo)
		{
			// Sends the receipt key, the acting user's code (size 20) and a change memo (size
			// 200).
			DbParamters dbParam = new DbParamters();
			dbParam.CommandText = "Proc_HSPR_PreCostsReceipts_RepealOffset";
			dbParam.CommandType = CommandType.StoredProcedure;
			dbParam.ProcParamters = "@ReceID,@UserCode,@ChangeMemo";
			dbParam.Add("ReceID", ReceID, SqlDbType.BigInt);
			dbParam.Add("UserCode", UserCode, 20);
			dbParam.Add("ChangeMemo", ChangeMemo, 200);

			DAccess.Excute(dbParam);
			this.Dispose();
		}
		#endregion

		#region 存储过程 WMC070
		/// <summary>
		/// 回写收费冲销操作结果
		/// </summary>
		/// <param name="ReceID"></param>
		/// <param name="IsRefer"></param>
		/// <param name="ReferReason"></param>
		/// <param name="ReferUserCode"></param>
		/// <param name="ReferDate"></param>
		/// <param name="IsRestore"></param>
		public void HSPR_PreCostsReceipts_UpdateRefer(long ReceID, int IsRefer, string ReferReason, string ReferUserCode, string ReferDate, int IsRestore)
		{
			// IsRefer and IsRestore are ints declared SmallInt. ReferDate is a string declared
			// DateTime, and ReferReason is sized 200.
			DbParamters dbParam = new DbParamters();
			dbParam.CommandText = "Proc_HSPR_PreCostsReceipts_UpdateRefer";
			dbParam.CommandType = CommandType.StoredProcedure;
			dbParam.ProcParamters = "@ReceID,@IsRefer,@ReferReason,@ReferUserCode,@ReferDate,@IsRestore";
			dbParam.Add("ReceID", ReceID, SqlDbType.BigInt);
			dbParam.Add("IsRefer", IsRefer, SqlDbType.SmallInt);
			dbParam.Add("ReferReason", ReferReason, 200);
			dbParam.Add("ReferUserCode", ReferUserCode, 20);
			dbParam.Add("ReferDate", ReferDate, SqlDbType.DateTime);
			dbParam.Add("IsRestore", IsRestore, SqlDbType.SmallInt);

			DAccess.Excute(dbParam);
			this.Dispose();
		}
		#endregion

		#region 存储过程 修改账单的审核状态: WMC080
		/// <summary>
		/// 存储过程 修改账单的审核状态:IsAudit 2011/7/18
		/// </summary>
		/// <param name="ReceID"></param>
		/// <param name="IsAudit"></param>
		/// <param name="AuditUserCode"></param>
		/// <param name="AuditUserRoles"></param>
		/// <param name="IsRestore"></param>
		public void HSPR_PreCostsReceipts_UpdateAudit(long ReceID, int IsAudit, string AuditUserCode, string AuditUserRoles, int IsRestore)
		{
			// AuditUserRoles is sized 20 like the user codes, and IsAudit and IsRestore are sent
			// as SmallInt.
			DbParamters dbParam = new DbParamters();
			dbParam.CommandText = "Proc_HSPR_PreCostsReceipts_UpdateAudit";
			dbParam.CommandType = CommandType.StoredProcedure;
			dbParam.ProcParamters = "@ReceID,@IsAudit,@AuditUserCode,@AuditUserRoles,@IsRestore";
			dbParam.Add("ReceID", ReceID, SqlDbType.BigInt);
			dbParam.Add("IsAudit", IsAudit, SqlDbType.SmallInt);
			dbParam.Add("AuditUserCode", AuditUserCode, 20);
			dbParam.Add("AuditUserRoles", AuditUserRoles, 20);
			dbParam.Add("IsRestore", IsRestore, SqlDbType.SmallInt);

			DAccess.Excute(dbParam);
			this.Dispose();
		}
		#endregion

		#region  修改预收账单的是否退还标识：IsRestore 
		/// <summary>
		/// 退还账单
		/// </summary>
		public void HSPR_PreCostsReceipts_UpdateIsRestore(long ReceID, int IsRestore)
		{
			// Sends only the receipt key and the IsRestore value, declared SmallInt.
			DbParamters dbParam = new DbParamters();
			dbParam.CommandText = "Proc_HSPR_PreCostsReceipts_UpdateIsRestore";
			dbParam.CommandType = CommandType.StoredProcedure;
			dbParam.ProcParamters = "@ReceID,@IsRestore";
			dbParam.Add("ReceID", ReceID, SqlDbType.BigInt);
			dbParam.Add("IsRestore", IsRestore, SqlDbType.SmallInt);

			DAccess.Excute(dbParam);
			this.Dispose();
		}
		#endregion

		#region 存储过程 根据账单号判断是否是审核过的账单: WMC100 2011/7/21
		/// <summary>
		/// 存储过程 根据账单号判断是否是审核过的账单: HSPR_PreCostsReceipts_IsCheck
		/// :返回IsCheckInt值=1表示审核过的 其他值表示没有审核过的。
		/// </summary>
		/// <param name="ReceID"></param>
		/// <returns></returns>
		public bool HSPR_PreCostsReceipts_IsCheck(long ReceID)
		{
			// IsCheckInt starts at 1. So if the procedure returns no rows, or the first cell fails
			// to parse (DBNull becomes "", which Convert.ToInt32 rejects), the method still
			// returns true. Only a parsed value other than 1, such as 0 or 2, returns false.
			bool returnedValue = false;
			int IsCheckInt = 1;
			DbParamters dbParam = new DbParamters();
			dbParam.CommandText = "Proc_HSPR_PreCostsReceipts_IsCheck";
			dbParam.CommandType = CommandType.StoredProcedure;
			dbParam.ProcParamters = "@ReceID";
			dbParam.Add("ReceID", ReceID, SqlDbType.BigInt);
			DataTable dt = DAccess.DataTable(dbParam);
			if (dt.Rows.Count > 0)
			{
				try
				{
					IsCheckInt = Convert.ToInt32(dt.Rows[0][0].ToString());
				}
				catch
				{
				}
			}
			// Both the table and this object are disposed before the comparison; the value needed
			// is already held in IsCheckInt.
			dt.Dispose();
			Dispose();
			// Maps 1 to true and any other value to false.
			if (IsCheckInt == 1)
			{
				returnedValue = true;
			}
			else
			{
				returnedValue = false;
			}
			return returnedValue;
		}
		#endregion


		#endregion
	}
}

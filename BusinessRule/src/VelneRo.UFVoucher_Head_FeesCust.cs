/*
 * Wraps the stored procedures behind fee and customer vouchers, voucher sending, system bank use
 * settings, bank data and bank records. Most methods build a KernelDev DbParamters by hand, naming
 * a stored procedure and adding typed parameters in the order listed in ProcParamters. The base
 * Insert/Update/Delete/Filter methods instead let an RDA helper build the parameters from a table
 * item. Each such method runs its call through the shared DAccess member and then calls Dispose
 * before returning. The two voucher InsUpdate methods return a VID read from an output parameter,
 * and several other methods take a VID of the same type. The CutPage methods hand a view name,
 * order column and the caller's filter to GetProcCutPages and do not call Dispose themselves.
 */
using System;
using System.Data;
using KernelDev.DataAccess;
using KernelDev;
namespace BusinessRule
{
	/// <summary>
	/// 表格模型[商业业务对象操作类]
	/// </summary>
	public partial class VelneRo {
		/// <summary>
		/// 添加费用账单
		/// </summary>
		public long UFVoucher_Head_FeesPayment_InsUpdate(String OrganCode,Int32 CommID,String UserCode,String StartDate,String EndDate,String Company,String Voucher_Type,String Fiscal_Year,String Accounting_Period,Int64 Voucher_ID,String Enter,Int32 IsComm){
			// Stays 0 unless DAccess.GetInt64 below supplies the @VID output value.
			Int64 VID = 0;
				KernelDev.DataAccess.DbParamters dbp = new KernelDev.DataAccess.DbParamters();
				dbp.CommandText = "Proc_UFVoucher_Head_FeesPayment_InsUpdate";
				dbp.CommandType = System.Data.CommandType.StoredProcedure;
				// Lists the input parameters in the same order as the Add calls below; @VID is not
				// in this list because it is registered separately as an output after PrepareCall.
				dbp.ProcParamters = "@OrganCode,@CommID,@UserCode,@StartDate,@EndDate,@Company,@Voucher_Type,@Fiscal_Year,@Accounting_Period,@Voucher_ID,@Enter,@IsComm";
				// For string values the numeric third argument is passed as a length (20 here).
				// Non-string values pass an SqlDbType instead.
				dbp.Add("OrganCode", OrganCode, 20); 
				dbp.Add("CommID", CommID, SqlDbType.Int ); 
				dbp.Add("UserCode", UserCode, 20); 
				// The dates arrive as strings but are tagged DateTime. The text must be a date the
				// data layer can convert, or the call fails.
				dbp.Add("StartDate", StartDate, SqlDbType.DateTime ); 
				dbp.Add("EndDate", EndDate, SqlDbType.DateTime ); 
				dbp.Add("Company", Company, 100); 
				dbp.Add("Voucher_Type", Voucher_Type, 20); 
				dbp.Add("Fiscal_Year", Fiscal_Year, 10); 
				dbp.Add("Accounting_Period", Accounting_Period, 10); 
				// Voucher_ID is an input here. The id read back afterwards comes from the separate
				// @VID output.
				dbp.Add("Voucher_ID", Voucher_ID, System.Data.SqlDbType.BigInt ); 
				dbp.Add("Enter", Enter, 20); 
				dbp.Add("IsComm", IsComm, SqlDbType.SmallInt ); 
				// PrepareCall has to come before RegisterOutParameter and the execute step, so the
				// output is attached to this prepared command.
				DAccess.PrepareCall(dbp);
				DAccess.RegisterOutParameter("@VID",SqlDbType.BigInt,0);
				// Executes the prepared call; the returned rows are not passed back. Only the @VID
				// output is read next.
				DataTable resDT =  DAccess.DataTable();
				// Read after execution, because an output parameter has no value until the
				// procedure has run.
				VID  = DAccess.GetInt64("VID");
				// VID is already copied into a local by this point, so calling Dispose here does
				// not affect the returned number.
				Dispose();
				return VID ;
		}
		
		/// <summary>
		/// 添加客户账单
		/// </summary>
		public long UFVoucher_Head_FeesCust_InsUpdate(String OrganCode,Int32 CommID,String UserCode,String StartDate,String EndDate,String Company,String Voucher_Type,String Fiscal_Year,String Accounting_Period,Int64 Voucher_ID,String Enter){
			// Same flow as the fee-payment version above, but with no IsComm flag in the parameter
			// list or the procedure call.
			Int64 VID = 0;
				KernelDev.DataAccess.DbParamters dbp = new KernelDev.DataAccess.DbParamters();
				dbp.CommandText = "Proc_UFVoucher_Head_FeesCust_InsUpdate";
				dbp.CommandType = System.Data.CommandType.StoredProcedure;
				dbp.ProcParamters = "@OrganCode,@CommID,@UserCode,@StartDate,@EndDate,@Company,@Voucher_Type,@Fiscal_Year,@Accounting_Period,@Voucher_ID,@Enter";
				dbp.Add("OrganCode", OrganCode, 20); 
				dbp.Add("CommID", CommID, SqlDbType.Int ); 
				dbp.Add("UserCode", UserCode, 20); 
				dbp.Add("StartDate", StartDate, SqlDbType.DateTime ); 
				dbp.Add("EndDate", EndDate, SqlDbType.DateTime ); 
				dbp.Add("Company", Company, 100); 
				dbp.Add("Voucher_Type", Voucher_Type, 20); 
				dbp.Add("Fiscal_Year", Fiscal_Year, 10); 
				dbp.Add("Accounting_Period", Accounting_Period, 10); 
				dbp.Add("Voucher_ID", Voucher_ID, System.Data.SqlDbType.BigInt ); 
				dbp.Add("Enter", Enter, 20); 
				DAccess.PrepareCall(dbp);
				// Registered after PrepareCall, as in the fee-payment method, so GetInt64("VID")
				// below can read it.
				DAccess.RegisterOutParameter("@VID",SqlDbType.BigInt,0);
				DataTable resDT =  DAccess.DataTable();
				VID  = DAccess.GetInt64("VID");
				Dispose();
				return VID ;
		}
		
		/// <summary>
		/// 更新客户账单(只租约)
		/// </summary>
		public void UFVoucher_Head_FeesCust_UpLease(Int64 VID){
				// Takes only the voucher id and runs the procedure through Excute, which returns
				// nothing to the caller.
				KernelDev.DataAccess.DbParamters dbp = new KernelDev.DataAccess.DbParamters();
				dbp.CommandText = "Proc_UFVoucher_Head_FeesCust_UpLease";
				dbp.CommandType = System.Data.CommandType.StoredProcedure;
				dbp.ProcParamters = "@VID";
				dbp.Add("VID", VID, System.Data.SqlDbType.BigInt ); 
				DAccess.Excute(dbp);
				Dispose();
		}
		
		/// <summary>
		/// 更新客户账单(租约 & 费用)
		/// </summary>
		public void UFVoucher_Head_FeesCust_UpAll(Int64 VID,Int32 IsComm){
				// Same as UpLease, plus the IsComm flag sent as SmallInt.
				KernelDev.DataAccess.DbParamters dbp = new KernelDev.DataAccess.DbParamters();
				dbp.CommandText = "Proc_UFVoucher_Head_FeesCust_UpAll";
				dbp.CommandType = System.Data.CommandType.StoredProcedure;
				dbp.ProcParamters = "@VID,@IsComm";
				dbp.Add("VID", VID, System.Data.SqlDbType.BigInt ); 
				dbp.Add("IsComm", IsComm, SqlDbType.SmallInt ); 
				DAccess.Excute(dbp);
				Dispose();
		}
		
		/// <summary>
		/// 添加客户账单一个
		/// </summary>
		public void UFVoucher_Head_FeesCust_InsUpdateOne(Int64 VID,String OrganCode,Int32 CommID,String UserCode,String StartDate,String EndDate,Int64 CustID,Int64 RoomID,Int64 CostID,String ChargeMode,Int32 DailyType,Decimal Amount,Int32 IsComm){
				// Writes one line under an existing VID: customer, room, cost item, charge mode,
				// daily type and amount, with the same organ, community, user and date fields as
				// the header calls.
				KernelDev.DataAccess.DbParamters dbp = new KernelDev.DataAccess.DbParamters();
				dbp.CommandText = "Proc_UFVoucher_Head_FeesCust_InsUpdateOne";
				dbp.CommandType = System.Data.CommandType.StoredProcedure;
				dbp.ProcParamters = "@VID,@OrganCode,@CommID,@UserCode,@StartDate,@EndDate,@CustID,@RoomID,@CostID,@ChargeMode,@DailyType,@Amount,@IsComm";
				dbp.Add("VID", VID, System.Data.SqlDbType.BigInt ); 
				dbp.Add("OrganCode", OrganCode, 20); 
				dbp.Add("CommID", CommID, SqlDbType.Int ); 
				dbp.Add("UserCode", UserCode, 20); 
				dbp.Add("StartDate", StartDate, SqlDbType.DateTime ); 
				dbp.Add("EndDate", EndDate, SqlDbType.DateTime ); 
				dbp.Add("CustID", CustID, System.Data.SqlDbType.BigInt ); 
				dbp.Add("RoomID", RoomID, System.Data.SqlDbType.BigInt ); 
				dbp.Add("CostID", CostID, System.Data.SqlDbType.BigInt ); 
				dbp.Add("ChargeMode", ChargeMode, 20); 
				dbp.Add("DailyType", DailyType, SqlDbType.Int ); 
				// Amount is sent as Decimal with no precision or scale given in this call.
				dbp.Add("Amount", Amount, System.Data.SqlDbType.Decimal ); 
				dbp.Add("IsComm", IsComm, SqlDbType.SmallInt ); 
				DAccess.Excute(dbp);
				Dispose();
		}
		
		/// <summary>
		/// 已支付 - 过滤
		/// </summary>
		public DataTable UFVoucher_Head_FeesCust_PaidFilter(Int32 CommID,String StartDate,String EndDate,String ChargeMode){
				// Each filter method below passes its DbParamters straight to
				// DAccess.DataTable(dbp) without PrepareCall. The resulting table is returned
				// after Dispose.
				KernelDev.DataAccess.DbParamters dbp = new KernelDev.DataAccess.DbParamters();
				dbp.CommandText = "Proc_UFVoucher_Head_FeesCust_PaidFilter";
				dbp.CommandType = System.Data.CommandType.StoredProcedure;
				dbp.ProcParamters = "@CommID,@StartDate,@EndDate,@ChargeMode";
				dbp.Add("CommID", CommID, SqlDbType.Int ); 
				dbp.Add("StartDate", StartDate, SqlDbType.DateTime ); 
				dbp.Add("EndDate", EndDate, SqlDbType.DateTime ); 
				dbp.Add("ChargeMode", ChargeMode, 20); 
				// The table is kept in a local before Dispose runs, and that same reference is
				// returned.
				DataTable resDT = DAccess.DataTable(dbp);
				Dispose();
				return resDT ;
		}
		
		/// <summary>
		/// 预付款 - 过滤
		/// </summary>
		public DataTable UFVoucher_Head_FeesCust_AdvancePaidFilter(Int32 CommID,String StartDate,String EndDate,String ChargeMode){
				KernelDev.DataAccess.DbParamters dbp = new KernelDev.DataAccess.DbParamters();
				dbp.CommandText = "Proc_UFVoucher_Head_FeesCust_AdvancePaidFilter";
				dbp.CommandType = System.Data.CommandType.StoredProcedure;
				dbp.ProcParamters = "@CommID,@StartDate,@EndDate,@ChargeMode";
				dbp.Add("CommID", CommID, SqlDbType.Int ); 
				dbp.Add("StartDate", StartDate, SqlDbType.DateTime ); 
				dbp.Add("EndDate", EndDate, SqlDbType.DateTime ); 
				dbp.Add("ChargeMode", ChargeMode, 20); 
				DataTable resDT = DAccess.DataTable(dbp);
				Dispose();
				return resDT ;
		}
		
		/// <summary>
		/// 保留押金 - 过滤
		/// </summary>
		public DataTable UFVoucher_Head_FeesCust_PrecPaidFilter(Int32 CommID,String StartDate,String EndDate,String ChargeMode,Int32 IsHis){
				// Differs from the paid and advance filters only by the extra IsHis flag, sent as
				// SmallInt.
				KernelDev.DataAccess.DbParamters dbp = new KernelDev.DataAccess.DbParamters();
				dbp.CommandText = "Proc_UFVoucher_Head_FeesCust_PrecPaidFilter";
				dbp.CommandType = System.Data.CommandType.StoredProcedure;
				dbp.ProcParamters = "@CommID,@StartDate,@EndDate,@ChargeMode,@IsHis";
				dbp.Add("CommID", CommID, SqlDbType.Int ); 
				dbp.Add("StartDate", StartDate, SqlDbType.DateTime ); 
				dbp.Add("EndDate", EndDate, SqlDbType.DateTime ); 
				dbp.Add("ChargeMode", ChargeMode, 20); 
				dbp.Add("IsHis", IsHis, SqlDbType.SmallInt ); 
				DataTable resDT = DAccess.DataTable(dbp);
				Dispose();
				return resDT ;
		}
		
		/// <summary>
		/// 保留押金退款 - 过滤
		/// </summary>
		public DataTable UFVoucher_Head_FeesCust_PrecRefundFilter(Int32 CommID,String StartDate,String EndDate,String ChargeMode,Int32 IsHis){
				// Same parameter set as PrecPaidFilter, including IsHis; only the procedure name
				// differs.
				KernelDev.DataAccess.DbParamters dbp = new KernelDev.DataAccess.DbParamters();
				dbp.CommandText = "Proc_UFVoucher_Head_FeesCust_PrecRefundFilter";
				dbp.CommandType = System.Data.CommandType.StoredProcedure;
				dbp.ProcParamters = "@CommID,@StartDate,@EndDate,@ChargeMode,@IsHis";
				dbp.Add("CommID", CommID, SqlDbType.Int ); 
				dbp.Add("StartDate", StartDate, SqlDbType.DateTime ); 
				dbp.Add("EndDate", EndDate, SqlDbType.DateTime ); 
				dbp.Add("ChargeMode", ChargeMode, 20); 
				dbp.Add("IsHis", IsHis, SqlDbType.SmallInt ); 
				DataTable resDT = DAccess.DataTable(dbp);
				Dispose();
				return resDT ;
		}
		
		/// <summary>
		/// 保留押金冲销 - 过滤
		/// </summary>
		public DataTable UFVoucher_Head_FeesCust_OffsetPreFilter(Int32 CommID,String StartDate,String EndDate,String ChargeMode,Int32 IsHis){
				// Same five parameters as the other deposit filters.
				KernelDev.DataAccess.DbParamters dbp = new KernelDev.DataAccess.DbParamters();
				dbp.CommandText = "Proc_UFVoucher_Head_FeesCust_OffsetPreFilter";
				dbp.CommandType = System.Data.CommandType.StoredProcedure;
				dbp.ProcParamters = "@CommID,@StartDate,@EndDate,@ChargeMode,@IsHis";
				dbp.Add("CommID", CommID, SqlDbType.Int ); 
				dbp.Add("StartDate", StartDate, SqlDbType.DateTime ); 
				dbp.Add("EndDate", EndDate, SqlDbType.DateTime ); 
				dbp.Add("ChargeMode", ChargeMode, 20); 
				dbp.Add("IsHis", IsHis, SqlDbType.SmallInt ); 
				DataTable resDT = DAccess.DataTable(dbp);
				Dispose();
				return resDT ;
		}
		
		/// <summary>
		/// 保留押金冲销删除 - 过滤
		/// </summary>
		public DataTable UFVoucher_Head_FeesCust_OffsetPreDelFilter(Int32 CommID,String StartDate,String EndDate,String ChargeMode,Int32 IsHis){
				// Same five parameters as the other deposit filters; only the procedure name
				// changes.
				KernelDev.DataAccess.DbParamters dbp = new KernelDev.DataAccess.DbParamters();
				dbp.CommandText = "Proc_UFVoucher_Head_FeesCust_OffsetPreDelFilter";
				dbp.CommandType = System.Data.CommandType.StoredProcedure;
				dbp.ProcParamters = "@CommID,@StartDate,@EndDate,@ChargeMode,@IsHis";
				dbp.Add("CommID", CommID, SqlDbType.Int ); 
				dbp.Add("StartDate", StartDate, SqlDbType.DateTime ); 
				dbp.Add("EndDate", EndDate, SqlDbType.DateTime ); 
				dbp.Add("ChargeMode", ChargeMode, 20); 
				dbp.Add("IsHis", IsHis, SqlDbType.SmallInt ); 
				DataTable resDT = DAccess.DataTable(dbp);
				Dispose();
				return resDT ;
		}
		
		/// <summary>
		/// 费用退款 - 过滤
		/// </summary>
		public DataTable UFVoucher_Head_FeesCust_RefundFilter(Int32 CommID,String StartDate,String EndDate,String ChargeMode){
				// Takes the four-parameter form with no IsHis flag.
				KernelDev.DataAccess.DbParamters dbp = new KernelDev.DataAccess.DbParamters();
				dbp.CommandText = "Proc_UFVoucher_Head_FeesCust_RefundFilter";
				dbp.CommandType = System.Data.CommandType.StoredProcedure;
				dbp.ProcParamters = "@CommID,@StartDate,@EndDate,@ChargeMode";
				dbp.Add("CommID", CommID, SqlDbType.Int ); 
				dbp.Add("StartDate", StartDate, SqlDbType.DateTime ); 
				dbp.Add("EndDate", EndDate, SqlDbType.DateTime ); 
				dbp.Add("ChargeMode", ChargeMode, 20); 
				DataTable resDT = DAccess.DataTable(dbp);
				Dispose();
				return resDT ;
		}
		
		/// <summary>
		/// 保留押金指定 - 过滤
		/// </summary>
		public DataTable UFVoucher_Head_FeesCust_PrecFilter(Int32 CommID,String StartDate,String EndDate,String ChargeMode){
				// Same four parameters as RefundFilter; only the procedure name changes.
				KernelDev.DataAccess.DbParamters dbp = new KernelDev.DataAccess.DbParamters();
				dbp.CommandText = "Proc_UFVoucher_Head_FeesCust_PrecFilter";
				dbp.CommandType = System.Data.CommandType.StoredProcedure;
				dbp.ProcParamters = "@CommID,@StartDate,@EndDate,@ChargeMode";
				dbp.Add("CommID", CommID, SqlDbType.Int ); 
				dbp.Add("StartDate", StartDate, SqlDbType.DateTime ); 
				dbp.Add("EndDate", EndDate, SqlDbType.DateTime ); 
				dbp.Add("ChargeMode", ChargeMode, 20); 
				DataTable resDT = DAccess.DataTable(dbp);
				Dispose();
				return resDT ;
		}
		
		/// <summary>
		/// 客户收费模式
		/// </summary>
		public DataTable UFVoucher_Head_FeesCust_ModeFilter(Int64 VID){
				// Looks up by voucher id alone, the same Int64 key returned by the InsUpdate
				// methods.
				KernelDev.DataAccess.DbParamters dbp = new KernelDev.DataAccess.DbParamters();
				dbp.CommandText = "Proc_UFVoucher_Head_FeesCust_ModeFilter";
				dbp.CommandType = System.Data.CommandType.StoredProcedure;
				dbp.ProcParamters = "@VID";
				dbp.Add("VID", VID, System.Data.SqlDbType.BigInt ); 
				DataTable resDT = DAccess.DataTable(dbp);
				Dispose();
				return resDT ;
		}
		
		/// <summary>
		/// 已支付
		/// </summary>
		public DataTable UFVoucher_Head_FeesCust_PaidModeFilter(Int32 CommID,String StartDate,String EndDate,String ChargeMode){
				// Same parameter set as PaidFilter, sent to a different procedure.
				KernelDev.DataAccess.DbParamters dbp = new KernelDev.DataAccess.DbParamters();
				dbp.CommandText = "Proc_UFVoucher_Head_FeesCust_PaidModeFilter";
				dbp.CommandType = System.Data.CommandType.StoredProcedure;
				dbp.ProcParamters = "@CommID,@StartDate,@EndDate,@ChargeMode";
				dbp.Add("CommID", CommID, SqlDbType.Int ); 
				dbp.Add("StartDate", StartDate, SqlDbType.DateTime ); 
				dbp.Add("EndDate", EndDate, SqlDbType.DateTime ); 
				dbp.Add("ChargeMode", ChargeMode, 20); 
				DataTable resDT = DAccess.DataTable(dbp);
				Dispose();
				return resDT ;
		}
		
		/// <summary>
		/// 凭证 - 筛选凭证
		/// </summary>
		public DataTable UFVoucher_Head_Filter(String SQLEx,String Cols){
				// SQLEx and Cols are passed as strings of up to 1000 characters. What the
				// procedure does with them is decided inside the procedure.
				KernelDev.DataAccess.DbParamters dbp = new KernelDev.DataAccess.DbParamters();
				dbp.CommandText = "Proc_UFVoucher_Head_Filter";
				dbp.CommandType = System.Data.CommandType.StoredProcedure;
				dbp.ProcParamters = "@SQLEx,@Cols";
				dbp.Add("SQLEx", SQLEx, 1000); 
				dbp.Add("Cols", Cols, 1000); 
				DataTable resDT = DAccess.DataTable(dbp);
				Dispose();
				return resDT ;
		}
		
		/// <summary>
		/// 凭证 - 筛选分录
		/// </summary>
		public DataTable UFVoucher_Entry_Filter(String SQLEx,String Cols,Int32 IsComm){
				// Same as the head filter, plus the IsComm flag sent as SmallInt.
				KernelDev.DataAccess.DbParamters dbp = new KernelDev.DataAccess.DbParamters();
				dbp.CommandText = "Proc_UFVoucher_Entry_Filter";
				dbp.CommandType = System.Data.CommandType.StoredProcedure;
				dbp.ProcParamters = "@SQLEx,@Cols,@IsComm";
				dbp.Add("SQLEx", SQLEx, 1000); 
				dbp.Add("Cols", Cols, 1000); 
				dbp.Add("IsComm", IsComm, SqlDbType.SmallInt ); 
				DataTable resDT = DAccess.DataTable(dbp);
				Dispose();
				return resDT ;
		}
		
		/// <summary>
		/// 凭证 - 分录 - 翻页
		/// </summary>
		public DataTable UFVoucher_Entry_CutPage(out int pageCount, out int Counts, String SQLEx,int PageNo, int PageSize,Int32 IsComm){
			// No parameter object is built here; paging is handed to GetProcCutPages, and this
			// method does not call Dispose.
			DataTable dt = null ;
			string tabelname = "view_UFVoucher_Entry_Filter" ;
			// Only the exact value 1 selects the comm view. For example, IsComm 0 or 2 both keep
			// view_UFVoucher_Entry_Filter.
			if(IsComm == 1){
				tabelname = "view_UFVoucher_Entry_CommFilter";
			}
			string cols = "*";
			string orderCol = "Entry_ID";
			// A sort type of 0 is passed to GetProcCutPages unchanged. The bank-record pager
			// passes 1 instead.
			int type = 0 ;
			
			string sqlEx = "";
			string showCol = "IID";
			int reNum = 0 ;
			// The caller's filter gets one leading space. For example, "and CommID=5" becomes "
			// and CommID=5"; an empty SQLEx becomes a single space.
			sqlEx = " " + SQLEx;
			// GetProcCutPages takes Counts before pageCount, the reverse of this method's own out
			// parameters. Swapping them here would swap the total and the page count returned to
			// callers.
			dt = GetProcCutPages(out Counts,out pageCount,tabelname,cols,PageSize,PageNo,orderCol,type,sqlEx,showCol,reNum);
			return dt;
		}
		
		/// <summary>
		/// 添加客户账单一个(促销)
		/// </summary>
		public void UFVoucher_Head_FeesCust_SecInsUpdateOne(Int64 VID,String OrganCode,Int32 CommID,String UserCode,String StartDate,String EndDate,Int64 CustID,Int64 RoomID,Int64 CostID,String ChargeMode,Int32 DailyType,Decimal Amount,Int32 IsComm){
				// Same thirteen parameters and order as InsUpdateOne; only the stored procedure
				// name differs.
				KernelDev.DataAccess.DbParamters dbp = new KernelDev.DataAccess.DbParamters();
				dbp.CommandText = "Proc_UFVoucher_Head_FeesCust_SecInsUpdateOne";
				dbp.CommandType = System.Data.CommandType.StoredProcedure;
				dbp.ProcParamters = "@VID,@OrganCode,@CommID,@UserCode,@StartDate,@EndDate,@CustID,@RoomID,@CostID,@ChargeMode,@DailyType,@Amount,@IsComm";
				dbp.Add("VID", VID, System.Data.SqlDbType.BigInt ); 
				dbp.Add("OrganCode", OrganCode, 20); 
				dbp.Add("CommID", CommID, SqlDbType.Int ); 
				dbp.Add("UserCode", UserCode, 20); 
				dbp.Add("StartDate", StartDate, SqlDbType.DateTime ); 
				dbp.Add("EndDate", EndDate, SqlDbType.DateTime ); 
				dbp.Add("CustID", CustID, System.Data.SqlDbType.BigInt ); 
				dbp.Add("RoomID", RoomID, System.Data.SqlDbType.BigInt ); 
				dbp.Add("CostID", CostID, System.Data.SqlDbType.BigInt ); 
				dbp.Add("ChargeMode", ChargeMode, 20); 
				dbp.Add("DailyType", DailyType, SqlDbType.Int ); 
				dbp.Add("Amount", Amount, System.Data.SqlDbType.Decimal ); 
				dbp.Add("IsComm", IsComm, SqlDbType.SmallInt ); 
				DAccess.Excute(dbp);
				Dispose();
		}
		
		/// <summary>
		/// 发送凭证 - 添加
		/// </summary>
		public void UFVoucher_Send_Insert(String VoucherID,String VouVersionSec,String Receiver,String VouContent){
				// VoucherID allows up to 40 characters, while VouVersionSec and Receiver allow 20
				// each.
				KernelDev.DataAccess.DbParamters dbp = new KernelDev.DataAccess.DbParamters();
				dbp.CommandText = "Proc_UFVoucher_Send_Insert";
				dbp.CommandType = System.Data.CommandType.StoredProcedure;
				dbp.ProcParamters = "@VoucherID,@VouVersionSec,@Receiver,@VouContent";
				dbp.Add("VoucherID", VoucherID, 40); 
				dbp.Add("VouVersionSec", VouVersionSec, 20); 
				dbp.Add("Receiver", Receiver, 20); 
				// VouContent is sent as NText with no length limit given here, unlike the sized
				// strings above.
				dbp.Add("VouContent", VouContent, System.Data.SqlDbType.NText ); 
				DAccess.Excute(dbp);
				Dispose();
		}
		
		/// <summary>
		/// 发送凭证 - 过滤
		/// </summary>
		public DataTable UFVoucher_Send_Filter(String SQLEx){
				// The single SQLEx string, up to 1000 characters, is passed to the procedure as
				// is.
				KernelDev.DataAccess.DbParamters dbp = new KernelDev.DataAccess.DbParamters();
				dbp.CommandText = "Proc_UFVoucher_Send_Filter";
				dbp.CommandType = System.Data.CommandType.StoredProcedure;
				dbp.ProcParamters = "@SQLEx";
				dbp.Add("SQLEx", SQLEx, 1000); 
				DataTable resDT = DAccess.DataTable(dbp);
				Dispose();
				return resDT ;
		}
		
		/// <summary>
		/// 系统银行 - 使用设置 - 新增
		/// </summary>
		public void System_BankUseSet_Base_Insert(ref DBComTables.BackSys.TbSystemBankUseSet Item){
				// The RDA helper turns its Item into a ready DbParamters. The enum value chooses
				// which statement it builds, so there is no hand-written procedure name here.
				RuleDataAchieve.BackSys.RDASystemBankUseSet BLL = new RuleDataAchieve.BackSys.RDASystemBankUseSet();
				// Item is a ref parameter, so the helper is given the caller's own item.
				BLL.Item = Item ;
				KernelDev.DataAccess.DbParamters dbp = BLL.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
				DAccess.Excute(dbp);
				Dispose();
		}
		
		/// <summary>
		/// 系统银行 - 使用设置 - 更新
		/// </summary>
		public void System_BankUseSet_Base_Update(ref DBComTables.BackSys.TbSystemBankUseSet Item){
				RuleDataAchieve.BackSys.RDASystemBankUseSet BLL = new RuleDataAchieve.BackSys.RDASystemBankUseSet();
				BLL.Item = Item ;
				KernelDev.DataAccess.DbParamters dbp = BLL.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
				DAccess.Excute(dbp);
				Dispose();
		}
		
		/// <summary>
		/// 系统银行 - 使用设置 - 删除
		/// </summary>
		public void System_BankUseSet_Base_Delete(Int64 IID){
				RuleDataAchieve.BackSys.RDASystemBankUseSet BLL = new RuleDataAchieve.BackSys.RDASystemBankUseSet();
				// Only the key is set, on the Item the helper already holds, before the Delete
				// parameters are built. No item is passed in.
				BLL.Item.IID = IID;;
				KernelDev.DataAccess.DbParamters dbp = BLL.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
				DAccess.Excute(dbp);
				Dispose();
		}
		
		/// <summary>
		/// 系统银行 - 使用设置 - 过滤
		/// </summary>
		public DataTable System_BankUseSet_Base_Filter(ref DBComTables.BackSys.TbSystemBankUseSet Item){
				// Filtering uses whatever fields the caller set on Item, through the helper's
				// Filter parameters.
				RuleDataAchieve.BackSys.RDASystemBankUseSet BLL = new RuleDataAchieve.BackSys.RDASystemBankUseSet();
				BLL.Item = Item ;
				KernelDev.DataAccess.DbParamters dbp = BLL.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
				DataTable resDT = DAccess.DataTable(dbp);
				Dispose();
				return resDT ;
		}
		
		/// <summary>
		/// 系统费用银行 - 使用设置 - 翻页
		/// </summary>
		public DataTable System_BankUseSet_CutPage(out int pageCount, out int Counts, String SQLEx,int PageNo, int PageSize){
			DataTable dt = null ;
			// Pages the bank use settings view ordered by CommID, with IID as the show column,
			// following the same pattern as the entry pager.
			string tabelname = "view_System_BankUseSet_Filter";
			string cols = "*";
			string orderCol = "CommID";
			int type = 0 ;
			
			string sqlEx = "";
			string showCol = "IID";
			int reNum = 0 ;
			// Same leading-space rule as the entry pager: an empty filter becomes " ".
			sqlEx = " " + SQLEx;
			dt = GetProcCutPages(out Counts,out pageCount,tabelname,cols,PageSize,PageNo,orderCol,type,sqlEx,showCol,reNum);
			return dt;
		}
		
		/// <summary>
		/// 银行 - 基础 - 新增
		/// </summary>
		public void System_BankData_Base_Insert(ref DBComTables.BackSys.TbSystemBankData Item){
			//取编号
			long MaxNum = System_BankData_GetMaxNum("");
			// The number from GetMaxNum is stored as-is as the new BankID, before the insert
			// parameters are built. Because Item is ref, the caller sees this BankID after the
			// call.
			Item.BankID = MaxNum;
				// By now DAccess has already run the GetMaxNum query; Dispose is called only once,
				// after the insert below.
				RuleDataAchieve.BackSys.RDASystemBankData BLL = new RuleDataAchieve.BackSys.RDASystemBankData();
				BLL.Item = Item ;
				KernelDev.DataAccess.DbParamters dbp = BLL.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
				DAccess.Excute(dbp);
				Dispose();
		}
		
		/// <summary>
		/// 银行 - 基础 - 更新
		/// </summary>
		public void System_BankData_Base_Update(ref DBComTables.BackSys.TbSystemBankData Item){
				RuleDataAchieve.BackSys.RDASystemBankData BLL = new RuleDataAchieve.BackSys.RDASystemBankData();
				BLL.Item = Item ;
				KernelDev.DataAccess.DbParamters dbp = BLL.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
				DAccess.Excute(dbp);
				Dispose();
		}
		
		/// <summary>
		/// 银行 - 基础 - 删除
		/// </summary>
		public void System_BankData_Base_Delete(Int64 BankID){
				RuleDataAchieve.BackSys.RDASystemBankData BLL = new RuleDataAchieve.BackSys.RDASystemBankData();
				// Delete sets only BankID on the helper's own Item, as the use-setting delete does
				// with IID.
				BLL.Item.BankID = BankID;;
				KernelDev.DataAccess.DbParamters dbp = BLL.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
				DAccess.Excute(dbp);
				Dispose();
		}
		
		/// <summary>
		/// 银行 - 基础 - 过滤
		/// </summary>
		public DataTable System_BankData_Base_Filter(ref DBComTables.BackSys.TbSystemBankData Item){
				RuleDataAchieve.BackSys.RDASystemBankData BLL = new RuleDataAchieve.BackSys.RDASystemBankData();
				BLL.Item = Item ;
				KernelDev.DataAccess.DbParamters dbp = BLL.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
				DataTable resDT = DAccess.DataTable(dbp);
				Dispose();
				return resDT ;
		}
		
		/// <summary>
		/// 银行 - 基础 - 取最大编号
		/// </summary>
		private Int64 System_BankData_GetMaxNum(string strSQL){
			// Gives 0 when the query returns no rows or the first cell does not convert. For
			// example, "17" gives 17, and a DBNull cell gives "" from ToString, which fails
			// conversion and leaves 0.
			long BankID = 0 ;
			RuleDataAchieve.BackSys.RDASystemBankData TB = new RuleDataAchieve.BackSys.RDASystemBankData();
			// The filter text goes into the helper item's SQLEx. Insert passes an empty string.
			TB.Item.SQLEx = strSQL ;
			KernelDev.DataAccess.DbParamters dbp = TB.SQLParamters(RuleDataAchieve.DbParamtersEnum.GetMaxNum);
			DataTable resDT = DAccess.DataTable(dbp);
			if(resDT.Rows.Count > 0){
				try{
					// Only row 0, column 0 is read; any further rows or columns are ignored.
					BankID = System.Convert.ToInt64(resDT.Rows[0][0].ToString());
				}catch{
					
				}
			}
			// Only the table is disposed here, not the class through Dispose. The calling Insert
			// goes on to use DAccess and calls Dispose itself.
			resDT.Dispose();
			return BankID ;
		}
		
		/// <summary>
		/// 系统银行 - 基础 - 翻页
		/// </summary>
		public DataTable System_BankData_CutPage(out int pageCount, out int Counts, String SQLEx,int PageNo, int PageSize){
			DataTable dt = null ;
			string tabelname = "view_System_BankData_Filter";
			string cols = "*";
			// Both the order column and the show column are BankID for this view.
			string orderCol = "BankID";
			int type = 0 ;
			
			string sqlEx = "";
			string showCol = "BankID";
			int reNum = 0 ;
			sqlEx = " " + SQLEx;
			dt = GetProcCutPages(out Counts,out pageCount,tabelname,cols,PageSize,PageNo,orderCol,type,sqlEx,showCol,reNum);
			return dt;
		}
		
		/// <summary>
		/// 系统银行 - 基础 - 更新状态
		/// </summary>
		public void System_BankData_UpdateState(Int64 BankID,Int32 BankState){
				// Sets the state number as Int; what each value means is decided by the procedure.
				KernelDev.DataAccess.DbParamters dbp = new KernelDev.DataAccess.DbParamters();
				dbp.CommandText = "Proc_System_BankData_UpdateState";
				dbp.CommandType = System.Data.CommandType.StoredProcedure;
				dbp.ProcParamters = "@BankID,@BankState";
				dbp.Add("BankID", BankID, System.Data.SqlDbType.BigInt ); 
				dbp.Add("BankState", BankState, SqlDbType.Int ); 
				DAccess.Excute(dbp);
				Dispose();
		}
		
		/// <summary>
		/// 系统银行 - 基础 - 更新文件
		/// </summary>
		public void System_BankData_UpdateFile(Int64 BankID,String BankInFile,String BankOutFile){
				KernelDev.DataAccess.DbParamters dbp = new KernelDev.DataAccess.DbParamters();
				dbp.CommandText = "Proc_System_BankData_UpdateFile";
				dbp.CommandType = System.Data.CommandType.StoredProcedure;
				dbp.ProcParamters = "@BankID,@BankInFile,@BankOutFile";
				dbp.Add("BankID", BankID, System.Data.SqlDbType.BigInt ); 
				// The in and out file names are sent as strings of up to 50 characters each.
				dbp.Add("BankInFile", BankInFile, 50); 
				dbp.Add("BankOutFile", BankOutFile, 50); 
				DAccess.Excute(dbp);
				Dispose();
		}
		
		/// <summary>
		/// 系统银行 - 基础 - 更新时间
		/// </summary>
		public void System_BankData_UpdateTime(Int64 BankID,Int32 Flag){
				KernelDev.DataAccess.DbParamters dbp = new KernelDev.DataAccess.DbParamters();
				dbp.CommandText = "Proc_System_BankData_UpdateTime";
				dbp.CommandType = System.Data.CommandType.StoredProcedure;
				dbp.ProcParamters = "@BankID,@Flag";
				dbp.Add("BankID", BankID, System.Data.SqlDbType.BigInt ); 
				// Flag is sent as SmallInt. Which time column it selects is handled inside the
				// procedure.
				dbp.Add("Flag", Flag, SqlDbType.SmallInt ); 
				DAccess.Excute(dbp);
				Dispose();
		}
		
		/// <summary>
		/// 系统银行 - 记录 - 新增
		/// </summary>
		public void System_BankRecord_Base_Insert(ref DBComTables.BackSys.TbSystemBankRecord Item){
				// Same helper pattern as the use settings, built on the bank record helper and its
				// table item.
				RuleDataAchieve.BackSys.RDASystemBankRecord BLL = new RuleDataAchieve.BackSys.RDASystemBankRecord();
				BLL.Item = Item ;
				KernelDev.DataAccess.DbParamters dbp = BLL.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
				DAccess.Excute(dbp);
				Dispose();
		}
		
		/// <summary>
		/// 系统银行 - 记录 - 更新
		/// </summary>
		public void System_BankRecord_Base_Update(ref DBComTables.BackSys.TbSystemBankRecord Item){
				RuleDataAchieve.BackSys.RDASystemBankRecord BLL = new RuleDataAchieve.BackSys.RDASystemBankRecord();
				BLL.Item = Item ;
				KernelDev.DataAccess.DbParamters dbp = BLL.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
				DAccess.Excute(dbp);
				Dispose();
		}
		
		/// <summary>
		/// 系统银行 - 记录 - 删除
		/// </summary>
		public void System_BankRecord_Base_Delete(Int64 SurrID){
				RuleDataAchieve.BackSys.RDASystemBankRecord BLL = new RuleDataAchieve.BackSys.RDASystemBankRecord();
				// The record key here is SurrID, set on the helper's own Item before the Delete
				// parameters are built.
				BLL.Item.SurrID = SurrID;;
				KernelDev.DataAccess.DbParamters dbp = BLL.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
				DAccess.Excute(dbp);
				Dispose();
		}
		
		/// <summary>
		/// 系统银行 - 记录 - 过滤
		/// </summary>
		public DataTable System_BankRecord_Base_Filter(ref DBComTables.BackSys.TbSystemBankRecord Item){
				RuleDataAchieve.BackSys.RDASystemBankRecord BLL = new RuleDataAchieve.BackSys.RDASystemBankRecord();
				BLL.Item = Item ;
				KernelDev.DataAccess.DbParamters dbp = BLL.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
				DataTable resDT = DAccess.DataTable(dbp);
				Dispose();
				return resDT ;
		}
		
		/// <summary>
		/// 系统银行 - 记录 - 翻页
		/// </summary>
		public DataTable System_BankRecord_CutPage(out int pageCount, out int Counts, String SQLEx,int PageNo, int PageSize){
			DataTable dt = null ;
			string tabelname = "view_System_BankRecord_Filter";
			string cols = "*";
			string orderCol = "SurrID";
			// This is the only pager in the class that passes type 1; the others pass 0.
			int type = 1 ;
			
			string sqlEx = "";
			// SurrID serves as both the order column and the show column for the record view.
			string showCol = "SurrID";
			int reNum = 0 ;
			sqlEx = " " + SQLEx;
			dt = GetProcCutPages(out Counts,out pageCount,tabelname,cols,PageSize,PageNo,orderCol,type,sqlEx,showCol,reNum);
			return dt;
		}
		
		/// <summary>
		/// 系统银行 - 记录 - 是否存在
		/// </summary>
		public bool System_BankRecord_CheckIsExist(Int64 BankID,Int32 SurrState){
				// Starts false and becomes true only when the procedure returns at least one row.
				// The row contents are not inspected.
				bool IsExist = false ;
				KernelDev.DataAccess.DbParamters dbp = new KernelDev.DataAccess.DbParamters();
				dbp.CommandText = "Proc_System_BankRecord_CheckIsExist";
				dbp.CommandType = System.Data.CommandType.StoredProcedure;
				dbp.ProcParamters = "@BankID,@SurrState";
				dbp.Add("BankID", BankID, System.Data.SqlDbType.BigInt ); 
				dbp.Add("SurrState", SurrState, SqlDbType.SmallInt ); 
				DataTable resDT = DAccess.DataTable(dbp);
				// Any row count above zero counts as existing. For example, 0 rows gives false and
				// 3 rows gives true.
				if(resDT.Rows.Count > 0){
					IsExist = true ;
				}
				// Dispose runs after the row count has been read into IsExist, so the returned
				// answer is already fixed.
				Dispose();
				return IsExist ;
		}
	}
}

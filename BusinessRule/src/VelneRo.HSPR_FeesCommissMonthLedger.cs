/*
 * Wraps the month-ledger stored procedures that take a RoomState filter as methods on the partial
 * class VelneRo. Each method builds a DbParamters object, names one procedure, binds typed
 * parameters and runs it through DAccess. Filter and CostItem_Filter read a table. DeleteMain,
 * InsCostItem and InsInitFees run through DAccess.Excute and return nothing. AccountUpdate and
 * FeesUpdate run their procedure as a read and hand back its table. CutPage pages
 * view_HSPR_FeesCommissMonthLedger_Filter through GetProcCutPages, and every method except CutPage
 * calls Dispose() on the instance after its one database call.
 */
using System;
using System.Data;
using System.Data.OleDb;
using KernelDev.DataAccess;
namespace BusinessRule
{
public partial class VelneRo
{

    /// <summary>
    /// Runs Proc_HSPR_FeesCommissMonthLedger_Filter with SQLEx as its only argument and returns the
    /// table the procedure produces. The text of SQLEx reaches the procedure as given, with nothing
    /// added or checked here.
    /// </summary>
    public DataTable HSPR_FeesCommissMonthLedger_Filter(string SQLEx)
    {
        DbParamters Dbparam = new DbParamters();
        Dbparam.CommandText = "Proc_HSPR_FeesCommissMonthLedger_Filter";
        Dbparam.CommandType = System.Data.CommandType.StoredProcedure;
        // The @-prefixed names in this list and the names given to Add correspond one to one.
        Dbparam.ProcParamters = "@SQLEx";
        Dbparam.Add("SQLEx",SQLEx, 1000);
        DataTable dt = DAccess.DataTable(Dbparam);
        // Dispose() runs after the table is fetched and before it is returned; if
        // DAccess.DataTable throws, this line is never reached and the exception goes to the
        // caller.
        Dispose();
        return dt;
    }

    /// <summary>
    /// Returns one page of view_HSPR_FeesCommissMonthLedger_Filter with every column, keyed and
    /// ordered by StatID and filtered by SQLEx. Counts and pageCount are filled by GetProcCutPages.
    /// Unlike the other methods in this set, it makes no Dispose() call.
    /// </summary>
    public DataTable HSPR_FeesCommissMonthLedger_CutPage(out int pageCount, out int Counts, string SQLEx,int PageNo,int PageSize)
    {
    	DataTable dt = null;
    	

    	string ViewName="view_HSPR_FeesCommissMonthLedger_Filter";
    	string Fields = "*";


    	string KeyField="StatID";
    	// OrderType 0 and ConditionType 0 are forwarded unchanged, and GetProcCutPages gives them
    	// their meaning.
    	int OrderType = 0 ;

    	string Condition= "";
    	string OrderField="StatID";//排序字段

    	
        int ConditionType = 0;	

    	// The "" assigned above is replaced here: Condition becomes one space followed by SQLEx.
    	// For example, SQLEx "X" yields " X", and a null or empty SQLEx yields " ".
    	Condition=" ";
    	Condition += SQLEx;

		
    	// GetProcCutPages takes Counts before pageCount and PageSize before PageNo, the reverse of
    	// this method's own parameter order, so the arguments are matched by role rather than by
    	// position.
    	dt=this.GetProcCutPages(out Counts, out pageCount, ViewName, Fields, PageSize, PageNo, KeyField, OrderType, Condition, OrderField, ConditionType);
    	
        return dt;
    }

    /// <summary>
    /// Runs Proc_HSPR_FeesCommissMonthLedger_DeleteMain for one CommID; no result or row count
    /// comes back, so the caller only sees an exception.
    /// </summary>
    public void HSPR_FeesCommissMonthLedger_DeleteMain(int CommID, string UserCode)
    {
     	DbParamters Dbparam = new DbParamters();
     	Dbparam.CommandText = "Proc_HSPR_FeesCommissMonthLedger_DeleteMain";
     	Dbparam.CommandType = System.Data.CommandType.StoredProcedure;
     	Dbparam.ProcParamters = "@CommID,@UserCode";
     	Dbparam.Add("CommID",CommID, System.Data.SqlDbType.Int);
        // UserCode is bound with size 20, the same size used for it in every procedure call in
        // these files.
        Dbparam.Add("UserCode",UserCode, 20);
     	DAccess.Excute(Dbparam);
     	Dispose();
    }

    /// <summary>
    /// Runs Proc_HSPR_FeesCommissMonthLedger_InsCostItem with fifteen arguments and returns
    /// nothing. They are CommID and UserCode, two fee-due and two charge date bounds, building and
    /// region numbers, customer-type and charge-type ids, RoomState, customer, room and cost ids,
    /// and FeesDateType. InsInitFees, AccountUpdate and FeesUpdate take exactly the same arguments
    /// in the same order.
    /// </summary>
    public void HSPR_FeesCommissMonthLedger_InsCostItem(int CommID, string UserCode, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, int BuildSNum, int RegionSNum, long CustTypeID, long ChargeTypeID, int RoomState, long CustID, long RoomID, long CostID, int FeesDateType)
    {
     	DbParamters Dbparam = new DbParamters();
     	Dbparam.CommandText = "Proc_HSPR_FeesCommissMonthLedger_InsCostItem";
     	Dbparam.CommandType = System.Data.CommandType.StoredProcedure;
     	Dbparam.ProcParamters = "@CommID,@UserCode,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@BuildSNum,@RegionSNum,@CustTypeID,@ChargeTypeID,@RoomState,@CustID,@RoomID,@CostID,@FeesDateType";
     	Dbparam.Add("CommID",CommID, System.Data.SqlDbType.Int);
        Dbparam.Add("UserCode",UserCode, 20);
        // The four date bounds arrive as strings and are bound as SqlDbType.DateTime; this method
        // does no parsing or checking of them.
        Dbparam.Add("FeeDueDate1",FeeDueDate1, System.Data.SqlDbType.DateTime);
        Dbparam.Add("FeeDueDate2",FeeDueDate2, System.Data.SqlDbType.DateTime);
        Dbparam.Add("ChargeDate1",ChargeDate1, System.Data.SqlDbType.DateTime);
        Dbparam.Add("ChargeDate2",ChargeDate2, System.Data.SqlDbType.DateTime);
        Dbparam.Add("BuildSNum",BuildSNum, System.Data.SqlDbType.Int);
        Dbparam.Add("RegionSNum",RegionSNum, System.Data.SqlDbType.Int);
        Dbparam.Add("CustTypeID",CustTypeID, System.Data.SqlDbType.BigInt);
        Dbparam.Add("ChargeTypeID",ChargeTypeID, System.Data.SqlDbType.BigInt);
        Dbparam.Add("RoomState",RoomState, System.Data.SqlDbType.Int);
        Dbparam.Add("CustID",CustID, System.Data.SqlDbType.BigInt);
        Dbparam.Add("RoomID",RoomID, System.Data.SqlDbType.BigInt);
        Dbparam.Add("CostID",CostID, System.Data.SqlDbType.BigInt);
        // FeesDateType is an int here but is bound as SmallInt, whose range is -32768 to 32767.
        Dbparam.Add("FeesDateType", FeesDateType, System.Data.SqlDbType.SmallInt);
     	DAccess.Excute(Dbparam);
     	Dispose();
    }

    /// <summary>
    /// Same arguments and binding order as InsCostItem, but it runs
    /// Proc_HSPR_FeesCommissMonthLedger_InsInitFees; nothing is returned.
    /// </summary>
    public void HSPR_FeesCommissMonthLedger_InsInitFees(int CommID, string UserCode, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, int BuildSNum, int RegionSNum, long CustTypeID, long ChargeTypeID, int RoomState, long CustID, long RoomID, long CostID, int FeesDateType)
    {
     	DbParamters Dbparam = new DbParamters();
     	Dbparam.CommandText = "Proc_HSPR_FeesCommissMonthLedger_InsInitFees";
     	Dbparam.CommandType = System.Data.CommandType.StoredProcedure;
     	Dbparam.ProcParamters = "@CommID,@UserCode,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@BuildSNum,@RegionSNum,@CustTypeID,@ChargeTypeID,@RoomState,@CustID,@RoomID,@CostID,@FeesDateType";
     	Dbparam.Add("CommID",CommID, System.Data.SqlDbType.Int);
        Dbparam.Add("UserCode",UserCode, 20);
        Dbparam.Add("FeeDueDate1",FeeDueDate1, System.Data.SqlDbType.DateTime);
        Dbparam.Add("FeeDueDate2",FeeDueDate2, System.Data.SqlDbType.DateTime);
        Dbparam.Add("ChargeDate1",ChargeDate1, System.Data.SqlDbType.DateTime);
        Dbparam.Add("ChargeDate2",ChargeDate2, System.Data.SqlDbType.DateTime);
        Dbparam.Add("BuildSNum",BuildSNum, System.Data.SqlDbType.Int);
        Dbparam.Add("RegionSNum",RegionSNum, System.Data.SqlDbType.Int);
        Dbparam.Add("CustTypeID",CustTypeID, System.Data.SqlDbType.BigInt);
        Dbparam.Add("ChargeTypeID",ChargeTypeID, System.Data.SqlDbType.BigInt);
        Dbparam.Add("RoomState",RoomState, System.Data.SqlDbType.Int);
        Dbparam.Add("CustID",CustID, System.Data.SqlDbType.BigInt);
        Dbparam.Add("RoomID",RoomID, System.Data.SqlDbType.BigInt);
        Dbparam.Add("CostID",CostID, System.Data.SqlDbType.BigInt);
        Dbparam.Add("FeesDateType", FeesDateType, System.Data.SqlDbType.SmallInt);
     	DAccess.Excute(Dbparam);
     	Dispose();
    }

    /// <summary>
    /// Same shape as HSPR_FeesCommissMonthLedger_Filter, but reads through
    /// Proc_HSPR_FeesCommissMonthLedger_CostItem_Filter, with SQLEx bound at size 1000.
    /// </summary>
    public DataTable HSPR_FeesCommissMonthLedger_CostItem_Filter(string SQLEx)
    {
        DbParamters Dbparam = new DbParamters();
        Dbparam.CommandText = "Proc_HSPR_FeesCommissMonthLedger_CostItem_Filter";
        Dbparam.CommandType = System.Data.CommandType.StoredProcedure;
        Dbparam.ProcParamters = "@SQLEx";
        Dbparam.Add("SQLEx",SQLEx, 1000);
        DataTable dt = DAccess.DataTable(Dbparam);
        Dispose();
        return dt;
    }

    /// <summary>
    /// Takes the same fifteen arguments as InsCostItem, but runs
    /// Proc_HSPR_FeesCommissMonthLedger_AccountUpdate through DAccess.DataTable rather than Excute,
    /// so rows the procedure selects come back to the caller.
    /// </summary>
    public DataTable HSPR_FeesCommissMonthLedger_AccountUpdate(int CommID, string UserCode, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, int BuildSNum, int RegionSNum, long CustTypeID, long ChargeTypeID, int RoomState, long CustID, long RoomID, long CostID, int FeesDateType)
    {
     	DbParamters Dbparam = new DbParamters();
     	Dbparam.CommandText = "Proc_HSPR_FeesCommissMonthLedger_AccountUpdate";
     	Dbparam.CommandType = System.Data.CommandType.StoredProcedure;
     	Dbparam.ProcParamters = "@CommID,@UserCode,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@BuildSNum,@RegionSNum,@CustTypeID,@ChargeTypeID,@RoomState,@CustID,@RoomID,@CostID,@FeesDateType";
     	Dbparam.Add("CommID",CommID, System.Data.SqlDbType.Int);
        Dbparam.Add("UserCode",UserCode, 20);
        // These Add calls bind BuildSNum through RoomState before the four dates, an order that
        // differs from the ProcParamters list. Each Add carries its parameter name, so keep the
        // names and the list in step when editing.
        Dbparam.Add("BuildSNum",BuildSNum, System.Data.SqlDbType.Int);
        Dbparam.Add("RegionSNum",RegionSNum, System.Data.SqlDbType.Int);
        Dbparam.Add("CustTypeID",CustTypeID, System.Data.SqlDbType.BigInt);
        Dbparam.Add("ChargeTypeID",ChargeTypeID, System.Data.SqlDbType.BigInt);
        Dbparam.Add("RoomState",RoomState, System.Data.SqlDbType.Int);
        Dbparam.Add("FeeDueDate1",FeeDueDate1, System.Data.SqlDbType.DateTime);
        Dbparam.Add("FeeDueDate2",FeeDueDate2, System.Data.SqlDbType.DateTime);
        Dbparam.Add("ChargeDate1",ChargeDate1, System.Data.SqlDbType.DateTime);
        Dbparam.Add("ChargeDate2",ChargeDate2, System.Data.SqlDbType.DateTime);
        Dbparam.Add("CustID",CustID, System.Data.SqlDbType.BigInt);
        Dbparam.Add("RoomID",RoomID, System.Data.SqlDbType.BigInt);
        Dbparam.Add("CostID",CostID, System.Data.SqlDbType.BigInt);
        Dbparam.Add("FeesDateType", FeesDateType, System.Data.SqlDbType.SmallInt);
        DataTable dt = DAccess.DataTable(Dbparam);
     	Dispose();
     	return dt;
    }

    /// <summary>
    /// Identical to AccountUpdate apart from the procedure,
    /// Proc_HSPR_FeesCommissMonthLedger_FeesUpdate. That includes the reordered Add calls and the
    /// returned table.
    /// </summary>
    public DataTable HSPR_FeesCommissMonthLedger_FeesUpdate(int CommID, string UserCode, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, int BuildSNum, int RegionSNum, long CustTypeID, long ChargeTypeID, int RoomState, long CustID, long RoomID, long CostID, int FeesDateType)
    {
     	DbParamters Dbparam = new DbParamters();
     	Dbparam.CommandText = "Proc_HSPR_FeesCommissMonthLedger_FeesUpdate";
     	Dbparam.CommandType = System.Data.CommandType.StoredProcedure;
     	Dbparam.ProcParamters = "@CommID,@UserCode,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@BuildSNum,@RegionSNum,@CustTypeID,@ChargeTypeID,@RoomState,@CustID,@RoomID,@CostID,@FeesDateType";
     	Dbparam.Add("CommID",CommID, System.Data.SqlDbType.Int);
        Dbparam.Add("UserCode",UserCode, 20);
        Dbparam.Add("BuildSNum",BuildSNum, System.Data.SqlDbType.Int);
        Dbparam.Add("RegionSNum",RegionSNum, System.Data.SqlDbType.Int);
        Dbparam.Add("CustTypeID",CustTypeID, System.Data.SqlDbType.BigInt);
        Dbparam.Add("ChargeTypeID",ChargeTypeID, System.Data.SqlDbType.BigInt);
        Dbparam.Add("RoomState",RoomState, System.Data.SqlDbType.Int);
        Dbparam.Add("FeeDueDate1",FeeDueDate1, System.Data.SqlDbType.DateTime);
        Dbparam.Add("FeeDueDate2",FeeDueDate2, System.Data.SqlDbType.DateTime);
        Dbparam.Add("ChargeDate1",ChargeDate1, System.Data.SqlDbType.DateTime);
        Dbparam.Add("ChargeDate2",ChargeDate2, System.Data.SqlDbType.DateTime);
        Dbparam.Add("CustID",CustID, System.Data.SqlDbType.BigInt);
        Dbparam.Add("RoomID",RoomID, System.Data.SqlDbType.BigInt);
        Dbparam.Add("CostID",CostID, System.Data.SqlDbType.BigInt);
        Dbparam.Add("FeesDateType", FeesDateType, System.Data.SqlDbType.SmallInt);
        DataTable dt = DAccess.DataTable(Dbparam);
     	Dispose();
     	return dt;
    }

}
}

/*
 * Wraps stored procedures and views for club card sales, deposits and compensation, a temporary
 * and a formal fee area, customer reservations, bill number rules and card receipt pre-processing.
 * Every method fills a DbParamters with a procedure name, an ordered "@Name" list and typed
 * values, then hands it to the class's DAccess object. Reads take the first cell of the first row,
 * a whole DataTable, or a named output parameter. Writes go through Excute. All methods except the
 * three paging queries call this.Dispose() after the database work and before returning.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using KernelDev.DataAccess;
using RuleDataAchieve;
using RuleDataAchieve.Club;
using DBComTables;
using DBComTables.Club;

namespace BusinessRule
{
	public partial class TWMaterial
	{

//更改售卡登记预约验收取消状态
public int Club_ConsumeList_AcceptanceIsCancel(int CommID,long ConsumeID)
{
// Stays 0 when the procedure returns no rows or when the first cell cannot be parsed.
int ret=0;
DbParamters DA=new DbParamters();
DA.CommandText="Proc_Club_ConsumeList_AcceptanceIsCancel";
DA.CommandType=CommandType.StoredProcedure;
// Each name in this list has a matching Add below, given without the @ prefix and in the same
// order.
DA.ProcParamters="@CommID,@ConsumeID";
DA.Add("CommID",CommID,SqlDbType.Int);
DA.Add("ConsumeID",ConsumeID,SqlDbType.BigInt);
DataTable dataTable=DAccess.DataTable(DA);
// Only column 0 of row 0 is read, and any other rows or columns are ignored.
if (dataTable.Rows.Count>0)
{
    try{
        // A NULL cell turns into an empty string, so Convert.ToInt32 throws FormatException and
        // the empty catch leaves ret at 0. A cell holding 1 returns 1, and a cell holding 2.5
        // fails to parse and also returns 0.
        ret=Convert.ToInt32(dataTable.Rows[0][0].ToString());
    }catch{}
}
// Only this method and IsReceive dispose their tables. The other methods either return the table
// or leave it for the garbage collector.
dataTable.Dispose();
this.Dispose();
return ret;
}

//消耗列表押金记录
public DataTable Club_ConsumeList_GetDepositAmount(long ConsumeID)
{

DbParamters DA=new DbParamters();
DA.CommandText="Proc_Club_ConsumeList_GetDepositAmount";
DA.CommandType=CommandType.StoredProcedure;
DA.ProcParamters="@ConsumeID";
DA.Add("ConsumeID",ConsumeID,SqlDbType.BigInt);
// The caller owns the returned table and it is not disposed here. An empty table comes back as-is.
DataTable dataTable=DAccess.DataTable(DA);
this.Dispose();
return dataTable;
}

//售卡入账列表得到押金类型
public int Club_ConsumeList_GetDepositType(long ConsumeID)
{
// Starts at 1 instead of 0, so a missing row or an unparseable cell reports type 1 and not 0.
int ret=1;
DbParamters DA=new DbParamters();
DA.CommandText="Proc_Club_ConsumeList_GetDepositType";
DA.CommandType=CommandType.StoredProcedure;
DA.ProcParamters="@ConsumeID";
DA.Add("ConsumeID",ConsumeID,SqlDbType.BigInt);
DataTable dataTable=DAccess.DataTable(DA);
if (dataTable.Rows.Count>0)
{
    try{
        ret=Convert.ToInt32(dataTable.Rows[0][0].ToString());
    }catch{}
}
this.Dispose();
return ret;
}

//售卡登记退押金
public long Club_ConsumeList_RefundDeposit(long ConsumeID, decimal RefundDepositAmount, string RefundMemo, string UserCode, string ChargeMode, string BankName, string BankAccount)
{
long ret=0;
DbParamters DA=new DbParamters();

DA.CommandText="Proc_Club_ConsumeList_RefundDeposit";
DA.CommandType=CommandType.StoredProcedure;
DA.ProcParamters="@ConsumeID,@RefundDepositAmount,@RefundMemo,@UserCode,@ChargeMode,"+
"@BankName,@BankAccount";
DA.Add("ConsumeID",ConsumeID,SqlDbType.BigInt);
DA.Add("RefundDepositAmount",RefundDepositAmount,SqlDbType.Decimal);
DA.Add("RefundMemo",RefundMemo,50);
DA.Add("UserCode",UserCode,20);
DA.Add("ChargeMode",ChargeMode,20);
DA.Add("BankName",BankName,50);
DA.Add("BankAccount",BankAccount,50);
// Order matters here. PrepareCall binds DA, the output parameter is registered on that prepared
// call, DataTable() with no argument runs it, and GetInt64 reads the output. Reading before the
// call has run would find no value.
DAccess.PrepareCall(DA);
////定义返回结果参数
DAccess.RegisterOutParameter("@RefundID",SqlDbType.BigInt,0);
// The returned rows are not used. This line exists only to execute the procedure and fill the
// output parameter.
DataTable dataTable=DAccess.DataTable();
// Registered as "@RefundID" but read back by the bare name "RefundID".
ret=DAccess.GetInt64("RefundID");
this.Dispose();
return ret;
}

//售卡登记收押金
public long Club_ConsumeList_ReceiveDeposit(long ConsumeID, decimal ReceiveDepositAmount, string ReceiveMemo, string UserCode, string ChargeMode, string BankName, string BankAccount, int DepositType)
{
long ret=0;
DbParamters DA=new DbParamters();

DA.CommandText="Proc_Club_ConsumeList_ReceiveDeposit";
DA.CommandType=CommandType.StoredProcedure;
DA.ProcParamters="@ConsumeID,@ReceiveDepositAmount,@ReceiveMemo,@UserCode,@ChargeMode,"+
"@BankName,@BankAccount,@DepositType";
DA.Add("ConsumeID",ConsumeID,SqlDbType.BigInt);
DA.Add("ReceiveDepositAmount",ReceiveDepositAmount,SqlDbType.Decimal);
DA.Add("ReceiveMemo",ReceiveMemo,50);
DA.Add("UserCode",UserCode,20);
DA.Add("ChargeMode",ChargeMode,20);
DA.Add("BankName",BankName,50);
DA.Add("BankAccount",BankAccount,50);
// DepositType is an int but is sent as SmallInt, so callers must keep it within -32768..32767.
DA.Add("DepositType",DepositType,SqlDbType.SmallInt);
DAccess.PrepareCall(DA);
////定义返回结果参数
DAccess.RegisterOutParameter("@ReceiveID",SqlDbType.BigInt,0);
DataTable dataTable=DAccess.DataTable();
// Returns the ReceiveID output, in the same way RefundDeposit returns RefundID.
ret=DAccess.GetInt64("ReceiveID");
this.Dispose();
return ret;
}

//售卡登记退赔偿
public long Club_ConsumeList_RefundPledge(long ConsumeID, decimal RefundPledgeAmount, string RefundMemo, string UserCode, string ChargeMode, string BankName, string BankAccount)
{
// Follows the same prepare, register, execute and read sequence as RefundDeposit, but against the
// pledge procedure and with a pledge amount.
long ret=0;
DbParamters DA=new DbParamters();

DA.CommandText="Proc_Club_ConsumeList_RefundPledge";
DA.CommandType=CommandType.StoredProcedure;
DA.ProcParamters="@ConsumeID,@RefundPledgeAmount,@RefundMemo,@UserCode,@ChargeMode,"+
"@BankName,@BankAccount";
DA.Add("ConsumeID",ConsumeID,SqlDbType.BigInt);
DA.Add("RefundPledgeAmount",RefundPledgeAmount,SqlDbType.Decimal);
DA.Add("RefundMemo",RefundMemo,50);
DA.Add("UserCode",UserCode,20);
DA.Add("ChargeMode",ChargeMode,20);
DA.Add("BankName",BankName,50);
DA.Add("BankAccount",BankAccount,50);
DAccess.PrepareCall(DA);
////定义返回结果参数
DAccess.RegisterOutParameter("@RefundID",SqlDbType.BigInt,0);
DataTable dataTable=DAccess.DataTable();
// The returned id is the RefundID output of the pledge procedure.
ret=DAccess.GetInt64("RefundID");
this.Dispose();
return ret;
}

//收银管理-查询可赔偿金额
public decimal Club_ConsumeList_GetCompensate(int CommID,long ConsumeID)
{
decimal ret;
// 0 is returned when there is no row, the cell is NULL, or the text is not a number.
ret=0;
DbParamters DA=new DbParamters();
DA.CommandText="Proc_Club_ConsumeList_GetCompensate";
DA.CommandType=CommandType.StoredProcedure;
DA.ProcParamters="@CommID,@ConsumeID";
DA.Add("CommID",CommID,SqlDbType.Int);
DA.Add("ConsumeID",ConsumeID,SqlDbType.BigInt);
DataTable dataTable=DAccess.DataTable(DA);
if (dataTable.Rows.Count>0)
{
    try{
        // Parsing uses the current culture, so "12.50" gives 12.50m under a culture that uses a
        // dot as the decimal separator.
        ret=Convert.ToDecimal(dataTable.Rows[0][0].ToString());
    }catch{}
}
this.Dispose();
return ret;
}

//售卡登记-查询可收押金/票证
public decimal Club_ConsumeList_GetMayReceiveDeposit(int CommID,long ConsumeID)
{
decimal ret;
ret=0;
DbParamters DA=new DbParamters();
DA.CommandText="Proc_Club_ConsumeList_GetMayReceiveDeposit";
DA.CommandType=CommandType.StoredProcedure;
DA.ProcParamters="@CommID,@ConsumeID";
DA.Add("CommID",CommID,SqlDbType.Int);
DA.Add("ConsumeID",ConsumeID,SqlDbType.BigInt);
DataTable dataTable=DAccess.DataTable(DA);
if (dataTable.Rows.Count>0)
{
    try{
        // Same parse as GetCompensate: a NULL or non-numeric first cell leaves the result at 0.
        ret=Convert.ToDecimal(dataTable.Rows[0][0].ToString());
    }catch{}
}
this.Dispose();
return ret;
}

//售卡登记-查询是否回收会员卡
public bool Club_ConsumeList_IsReceive(int CommID, long ConsumeID)
{
bool ret=false;
DbParamters DA=new DbParamters();
DA.CommandText="Proc_Club_ConsumeList_IsReceive";
DA.CommandType=CommandType.StoredProcedure;
DA.ProcParamters="@CommID,@ConsumeID";
DA.Add("CommID",CommID,SqlDbType.Int);
DA.Add("ConsumeID",ConsumeID,SqlDbType.BigInt);
DataTable dataTable=DAccess.DataTable(DA);
if (dataTable.Rows.Count>0)
{
    // x stays 0 when parsing fails, so NULL and unparseable values count as false.
    int x=0;
    try{
        x=Convert.ToInt32(dataTable.Rows[0][0].ToString());
    }catch{}
    // Any non-zero value, including negative ones such as -1, yields true. With no rows at all,
    // ret keeps its initial false.
    if (x==0)
    {
        ret=false;
    }
    else
    {
        ret=true;
    }
}
dataTable.Dispose();
this.Dispose();
return ret;
}

//客户往来帐款明细信息 开始
//费用管理-分页-查询
public DataTable Club_Fees_CutPage(out int pageCount,out int Counts,string SQLEx,int PageNo,int PageSize)
{
	DataTable dt=null;
	// Paging runs against this view, not against a stored procedure, with sel "*" selecting every
	// column.
	string procname="view_Club_Fees_Filter";
	string sel="*";
	string sortid="FeesID";
	// order 0 together with sortid picks the sort on FeesID that GetProcCutPages applies.
	int order=0;
	string whereEx="";

	string infoname="FeesID";//分组技术语句
	int IsGetCounts=0;
	// whereEx becomes a single space followed by SQLEx exactly as given, so SQLEx must already be
	// a valid condition fragment for GetProcCutPages. An empty SQLEx leaves just " ".
	whereEx=" ";
	whereEx+=SQLEx;
	// Counts is passed before pageCount, the reverse of this method's own out order. The values
	// map by name, so swapping arguments here would swap the totals. Unlike the direct procedure
	// calls, this method does not call Dispose.
	dt=GetProcCutPages(out Counts,out pageCount,procname,sel,PageSize,PageNo,sortid,order,whereEx,infoname,IsGetCounts);
	return dt;
}

//费用管理-查询
public DataTable Club_Fees_Filter(string SQLEx)
{
DbParamters DA=new DbParamters();
DA.CommandText="Proc_Club_Fees_Filter";
DA.CommandType=CommandType.StoredProcedure;
DA.ProcParamters="@SQLEx";
// The filter text is sent as a string parameter of size 1000, not spliced into SQL on this side.
DA.Add("SQLEx",SQLEx,1000);
DataTable dataTable=DAccess.DataTable(DA);
this.Dispose();  return dataTable;
}

//费用管理.临时区-分页-查询
public DataTable Club_Fees_Temp_CutPage(out int pageCount,out int Counts,string SQLEx,int PageNo,int PageSize)
{
	DataTable dt=null;
	// Same paging setup as Club_Fees_CutPage, but over the temporary-area view.
	string procname="view_Club_Fees_Temp_Filter";
	string sel="*";
	string sortid="FeesID";
	int order=0;
	string whereEx="";

	string infoname="FeesID";//分组技术语句
	int IsGetCounts=0;
	whereEx=" ";
	whereEx+=SQLEx;
	// The same argument order applies: Counts first, then pageCount.
	dt=GetProcCutPages(out Counts,out pageCount,procname,sel,PageSize,PageNo,sortid,order,whereEx,infoname,IsGetCounts);
	return dt;
}

//费用管理.临时区-查询
public DataTable Club_Fees_Temp_Filter(string SQLEx)
{
DbParamters DA=new DbParamters();
DA.CommandText="Proc_Club_Fees_Temp_Filter";
DA.CommandType=CommandType.StoredProcedure;
DA.ProcParamters="@SQLEx";
// Mirrors Club_Fees_Filter, but calls the temporary-area procedure.
DA.Add("SQLEx",SQLEx,1000);
DataTable dataTable=DAccess.DataTable(DA);
this.Dispose();  return dataTable;
}

//费用管理.临时区-主表-删除
public void Club_Fees_Temp_DeleteMain(int CommID,string UserCode)
{
DbParamters DA=new DbParamters();
DA.CommandText="Proc_Club_Fees_Temp_DeleteMain";
DA.CommandType=CommandType.StoredProcedure;
// Keyed by CommID and UserCode only, so no single fee id is passed.
DA.ProcParamters="@CommID,@UserCode";
DA.Add("CommID",CommID,SqlDbType.Int);
DA.Add("UserCode",UserCode,20);
// Excute runs the procedure without reading any result, so the caller gets no confirmation of the
// outcome.
DAccess.Excute(DA);
this.Dispose();  return;
}

//费用管理.临时区-删除
public void Club_Fees_Temp_Delete(long FeesID)
{
DbParamters DA=new DbParamters();
DA.CommandText="Proc_Club_Fees_Temp_Delete";
DA.CommandType=CommandType.StoredProcedure;
DA.ProcParamters="@FeesID";
// Removes by FeesID alone, unlike DeleteMain, which works by CommID and UserCode.
DA.Add("FeesID",FeesID,SqlDbType.BigInt);
DAccess.Excute(DA);
this.Dispose();  return;
}

//费用管理.临时区-主表-编辑
public void Club_Fees_Temp_UpdateMain(int CommID,string UserCode,string ConsumeSCode)
{
DbParamters DA=new DbParamters();
DA.CommandText="Proc_Club_Fees_Temp_UpdateMain";
DA.CommandType=CommandType.StoredProcedure;
DA.ProcParamters="@CommID,@UserCode,@ConsumeSCode";
DA.Add("CommID",CommID,SqlDbType.Int);
DA.Add("UserCode",UserCode,20);
// ConsumeSCode is a string typed as UniqueIdentifier, so it must hold GUID text. The same value is
// also passed to Insert, IsAccount and ConsumeListReserve_Open.
DA.Add("ConsumeSCode",ConsumeSCode,SqlDbType.UniqueIdentifier);
DAccess.Excute(DA);
this.Dispose();  return;
}

//费用管理.临时区-插入
public void Club_Fees_Temp_Insert(int CommID,int DetailType,long MerchID,long StanID
,decimal ConsumePrice,decimal ConsumeCount,decimal ConsumeAmount,decimal DepositAmount,decimal DiscountAmount,decimal DueAmount,decimal PledgeAmount
,string FeesStartDate,string FeesEndDate,int IsEndDate,string AccountUserCode
,long ConsumeID,string UserCode,string ConsumeSCode,long MemberID,long CardID,int ConsumeType,int IsCompensate
,string FeesMemo,string UseCardSign,string PaperName,string PaperCode,long UseCardID,int UseCardTimes
,string UseCardSign1,string UseCardSign2)
{
DbParamters DA=new DbParamters();
DA.CommandText="Proc_Club_Fees_Temp_Insert";
DA.CommandType=CommandType.StoredProcedure;
// Thirty names in this list, each matched by one Add below in the same order.
DA.ProcParamters="@CommID,@DetailType,@MerchID,@StanID,@ConsumePrice,@ConsumeCount,@ConsumeAmount,"+
"@DepositAmount,@DiscountAmount,@DueAmount,@PledgeAmount,@FeesStartDate,@FeesEndDate,@IsEndDate,@AccountUserCode,"+
"@ConsumeID,@UserCode,@ConsumeSCode,@MemberID,@CardID,@ConsumeType,@IsCompensate,"+
"@FeesMemo,@UseCardSign,@PaperName,@PaperCode,@UseCardID,@UseCardTimes,@UseCardSign1,@UseCardSign2";
DA.Add("CommID",CommID,SqlDbType.Int);
// DetailType, IsEndDate, ConsumeType and IsCompensate are ints sent as SmallInt, so they must fit
// that range.
DA.Add("DetailType",DetailType,SqlDbType.SmallInt);
DA.Add("MerchID",MerchID,SqlDbType.BigInt);
DA.Add("StanID",StanID,SqlDbType.BigInt);
DA.Add("ConsumePrice",ConsumePrice,SqlDbType.Decimal);
DA.Add("ConsumeCount",ConsumeCount,SqlDbType.Decimal);
DA.Add("ConsumeAmount",ConsumeAmount,SqlDbType.Decimal);
DA.Add("DepositAmount",DepositAmount,SqlDbType.Decimal);
DA.Add("DiscountAmount",DiscountAmount,SqlDbType.Decimal);
DA.Add("DueAmount",DueAmount,SqlDbType.Decimal);
DA.Add("PledgeAmount",PledgeAmount,SqlDbType.Decimal);
// The dates arrive as strings but are typed DateTime, so they must be convertible to SQL dates.
DA.Add("FeesStartDate",FeesStartDate,SqlDbType.DateTime);
DA.Add("FeesEndDate",FeesEndDate,SqlDbType.DateTime);
DA.Add("IsEndDate",IsEndDate,SqlDbType.SmallInt);
DA.Add("AccountUserCode",AccountUserCode,20);
DA.Add("ConsumeID",ConsumeID,SqlDbType.BigInt);
DA.Add("UserCode",UserCode,20);
DA.Add("ConsumeSCode",ConsumeSCode,SqlDbType.UniqueIdentifier);
DA.Add("MemberID",MemberID,SqlDbType.BigInt);
DA.Add("CardID",CardID,SqlDbType.BigInt);
DA.Add("ConsumeType",ConsumeType,SqlDbType.SmallInt);
DA.Add("IsCompensate",IsCompensate,SqlDbType.SmallInt);
// FeesMemo and PaperCode get size 30. The other short codes and names get size 20.
DA.Add("FeesMemo",FeesMemo,30);
DA.Add("UseCardSign",UseCardSign,20);
DA.Add("PaperName",PaperName,20);
DA.Add("PaperCode",PaperCode,30);
DA.Add("UseCardID",UseCardID,SqlDbType.BigInt);
DA.Add("UseCardTimes",UseCardTimes,SqlDbType.Int);
DA.Add("UseCardSign1",UseCardSign1,20);
DA.Add("UseCardSign2",UseCardSign2,20);
DAccess.Excute(DA);
this.Dispose();  return;
}

//费用管理.临时区-修改
public void Club_Fees_DetailEdit(long FeesID
,decimal ConsumeCount,decimal ConsumeAmount,decimal DepositAmount,decimal DiscountAmount,
decimal DueAmount,decimal PledgeAmount
,string FeesStartDate,string FeesEndDate,int IsEndDate,string AccountUserCode
,string FeesMemo,string UseCardSign,string PaperName,string PaperCode,long UseCardID,int UseCardTimes)
{
DbParamters DA=new DbParamters();
DA.CommandText="Proc_Club_Fees_DetailEdit";
DA.CommandType=CommandType.StoredProcedure;
// Edits by FeesID. MerchID, StanID, price, ConsumeID and the card, member and session codes are
// not sent, so this call cannot change them.
DA.ProcParamters="@FeesID,"
+"@ConsumeCount,@ConsumeAmount,@DepositAmount,@DiscountAmount,"+
"@DueAmount,@PledgeAmount,@FeesStartDate,@FeesEndDate,@IsEndDate,@AccountUserCode,"+
"@FeesMemo,@UseCardSign,@PaperName,@PaperCode,@UseCardID,@UseCardTimes";
DA.Add("FeesID",FeesID,SqlDbType.BigInt);
DA.Add("ConsumeCount",ConsumeCount,SqlDbType.Decimal);
DA.Add("ConsumeAmount",ConsumeAmount,SqlDbType.Decimal);
DA.Add("DepositAmount",DepositAmount,SqlDbType.Decimal);
DA.Add("DiscountAmount",DiscountAmount,SqlDbType.Decimal);
DA.Add("DueAmount",DueAmount,SqlDbType.Decimal);
DA.Add("PledgeAmount",PledgeAmount,SqlDbType.Decimal);
DA.Add("FeesStartDate",FeesStartDate,SqlDbType.DateTime);
DA.Add("FeesEndDate",FeesEndDate,SqlDbType.DateTime);
DA.Add("IsEndDate",IsEndDate,SqlDbType.SmallInt);
DA.Add("AccountUserCode",AccountUserCode,20);
DA.Add("FeesMemo",FeesMemo,30);
DA.Add("UseCardSign",UseCardSign,20);
DA.Add("PaperName",PaperName,20);
DA.Add("PaperCode",PaperCode,30);
DA.Add("UseCardID",UseCardID,SqlDbType.BigInt);
DA.Add("UseCardTimes",UseCardTimes,SqlDbType.Int);
DAccess.Excute(DA);
this.Dispose();  return;
}

//费用管理.临时区-删除明细行
public void Club_Fees_DetailDelete(long FeesID)
{
// Takes only FeesID, like Club_Fees_Temp_Delete, but calls the procedure for detail rows.
DbParamters DA=new DbParamters();
DA.CommandText="Proc_Club_Fees_DetailDelete";
DA.CommandType=CommandType.StoredProcedure;
DA.ProcParamters="@FeesID";
DA.Add("FeesID",FeesID,SqlDbType.BigInt);
DAccess.Excute(DA);
this.Dispose();  return;
}

//费用管理.临时区转正式区
public void Club_Fees_Temp_InsFormal(long FeesID,long ConsumeID)
{
DbParamters DA=new DbParamters();
DA.CommandText="Proc_Club_Fees_Temp_InsFormal";
DA.CommandType=CommandType.StoredProcedure;
// Pairs a temporary fee row with a ConsumeID when it is sent to the formal area.
DA.ProcParamters="@FeesID,@ConsumeID";
DA.Add("FeesID",FeesID,SqlDbType.BigInt);
DA.Add("ConsumeID",ConsumeID,SqlDbType.BigInt);
DAccess.Excute(DA);
this.Dispose();  return;
}

//费用管理.临时区-确认入账
public int Club_Fees_Temp_IsAccount(int CommID, string UserCode, string ConsumeSCode)
{
// Defaults to 1, so an empty result or an unparseable cell reports 1 and not 0.
int ret=1;
DbParamters DA=new DbParamters();
DA.CommandText="Proc_Club_Fees_Temp_IsAccount";
DA.CommandType=CommandType.StoredProcedure;
DA.ProcParamters="@CommID,@UserCode,@ConsumeSCode";
DA.Add("CommID",CommID,SqlDbType.Int);
DA.Add("UserCode",UserCode,20);
DA.Add("ConsumeSCode",ConsumeSCode,SqlDbType.UniqueIdentifier);
// Unlike the other writes, this one reads a result table so it can return the procedure's status
// from the first cell.
DataTable dataTable=DAccess.DataTable(DA);
if (dataTable.Rows.Count>0)
{
	try{
		ret=Convert.ToInt32(dataTable.Rows[0][0].ToString());
	}catch{}
}
this.Dispose();
return ret;
}

//客户往来帐款明细信息 结束

//客户预约列表-插入
public void Club_ConsumeListReserve_Base_Insert(ref TbClubConsumeListReserve Item)
{
// The rule object builds the whole parameter set from Item based on the DbParamtersEnum value.
// Item is passed by ref but is never reassigned here.
RDAClubConsumeListReserve DArule=new RDAClubConsumeListReserve();
DArule.Item=Item;
DbParamters DA=DArule.SQLParamters(DbParamtersEnum.Insert);
DAccess.Excute(DA);
this.Dispose();return;
}
//客户预约列表-更新
public void Club_ConsumeListReserve_Base_Update(ref TbClubConsumeListReserve Item)
{
RDAClubConsumeListReserve DArule=new RDAClubConsumeListReserve();
DArule.Item=Item;
DbParamters DA=DArule.SQLParamters(DbParamtersEnum.Update);
DAccess.Excute(DA);
this.Dispose();return;
}
//客户预约列表-删除
public void Club_ConsumeListReserve_Base_Delete(int ReserveID)
{
RDAClubConsumeListReserve DArule=new RDAClubConsumeListReserve();
// Only ReserveID is set on the rule's own Item, so every other field keeps whatever value the rule
// object starts with.
DArule.Item.ReserveID=ReserveID;
DbParamters DA=DArule.SQLParamters(DbParamtersEnum.Delete);
DAccess.Excute(DA);
this.Dispose();return;
}
//客户预约列表-查询
public DataTable Club_ConsumeListReserve_Base_Filter(ref TbClubConsumeListReserve Item)
{
RDAClubConsumeListReserve DArule=new RDAClubConsumeListReserve();
DArule.Item=Item;
// The Filter variant returns the rows that the rule's parameters select from the fields of Item.
DbParamters DA=DArule.SQLParamters(DbParamtersEnum.Filter);
DataTable dataTable=DAccess.DataTable(DA);
this.Dispose();  return dataTable;
}

//客户预约列表-分页-查询
public DataTable Club_ConsumeListReserve_CutPage(out int pageCount,out int Counts,string SQLEx,int PageNo,int PageSize)
{
	DataTable dt=null;
	// Pages over the reservation view, sorted and grouped by ReserveID, with the same argument
	// order as the fee paging methods.
	string procname="view_Club_ConsumeListReserve_Filter";
	string sel="*";
	string sortid="ReserveID";
	int order=0;
	string whereEx="";

	string infoname="ReserveID";//分组技术语句
	int IsGetCounts=0;
	whereEx=" ";
	whereEx+=SQLEx;
	dt=GetProcCutPages(out Counts,out pageCount,procname,sel,PageSize,PageNo,sortid,order,whereEx,infoname,IsGetCounts);
	return dt;
}

//客户预约列表-更新-切换状态
public void Club_ConsumeListReserve_UpStateMain(int CommID)
{
DbParamters DA=new DbParamters();
DA.CommandText="Proc_Club_ConsumeListReserve_UpStateMain";
DA.CommandType=CommandType.StoredProcedure;
DA.ProcParamters="@CommID";
// Takes only CommID, so whatever the procedure changes applies to every matching row for that id.
DA.Add("CommID",CommID,SqlDbType.Int);
DAccess.Excute(DA);
this.Dispose();  return;
}

//客户预约受影响结果查询
public bool Club_ConsumeListReserve_FilterIsReserve(string OrganCode, int ConsumeType, long MerchID, long ReserveID, string ReserveDate, string KeepDate)
{
bool ret=false;
DbParamters DA=new DbParamters();
DA.CommandText="Proc_Club_ConsumeListReserve_FilterIsReserve";
DA.CommandType=CommandType.StoredProcedure;
DA.ProcParamters="@OrganCode,@ConsumeType,@MerchID,@ReserveID,@ReserveDate,"
+"@KeepDate";
DA.Add("OrganCode",OrganCode,20);
// ConsumeType is sent as SmallInt and both dates as DateTime parsed from strings.
DA.Add("ConsumeType",ConsumeType,SqlDbType.SmallInt);
DA.Add("MerchID",MerchID,SqlDbType.BigInt);
DA.Add("ReserveID",ReserveID,SqlDbType.BigInt);
DA.Add("ReserveDate",ReserveDate,SqlDbType.DateTime);
DA.Add("KeepDate",KeepDate,SqlDbType.DateTime);
DataTable dataTable=DAccess.DataTable(DA);
// The result depends only on whether rows exist: one or more rows means true, and the column
// contents are never read.
if (dataTable.Rows.Count>0)
{
	ret=true;
}
this.Dispose();
return ret;
}

//客户预约开单
public void Club_ConsumeListReserve_Open(long ReserveID,string UserCode, string ConsumeSCode)
{
DbParamters DA=new DbParamters();
DA.CommandText="Proc_Club_ConsumeListReserve_Open";
DA.CommandType=CommandType.StoredProcedure;
DA.ProcParamters="@ReserveID,@UserCode,@ConsumeSCode";
// ReserveID is a long sent as BigInt, even though the reservation delete method takes an int.
DA.Add("ReserveID",ReserveID,SqlDbType.BigInt);
DA.Add("UserCode",UserCode,20);
DA.Add("ConsumeSCode",ConsumeSCode,SqlDbType.UniqueIdentifier);
DAccess.Excute(DA);
this.Dispose();  return;
}
//费用编号标准--开始
public string Club_BillAuto_InsUpdate(int CommID,int BillType,string BillHead,string BillTail)
{
// Returns an empty string when the procedure gives no row, and also when the first cell is NULL,
// because its ToString is empty.
string BillSNum_New="";
DbParamters DA=new DbParamters();
DA.CommandText="Proc_Club_BillAuto_InsUpdate";
DA.CommandType=CommandType.StoredProcedure;
DA.ProcParamters="@CommID,@BillType,@BillHead,@BillTail";
DA.Add("CommID",CommID,SqlDbType.Int);
DA.Add("BillType",BillType,SqlDbType.SmallInt);
// BillHead and BillTail are sent with size 10.
DA.Add("BillHead",BillHead,10);
DA.Add("BillTail",BillTail,10);
DataTable dt=DAccess.DataTable(DA);
if (dt.Rows.Count>0)
{
BillSNum_New=dt.Rows[0][0].ToString();
}
this.Dispose();return BillSNum_New;
}
//修改起始号码
public void Club_BillAuto_UpdateSNum(int CommID,int BillType,string BillHead,string BillTail)
{
// Takes the same four arguments as InsUpdate but uses Excute, so no number comes back.
DbParamters DA=new DbParamters();
DA.CommandText="Proc_Club_BillAuto_UpdateSNum";
DA.CommandType=CommandType.StoredProcedure;
DA.ProcParamters="@CommID,@BillType,@BillHead,@BillTail";
DA.Add("CommID",CommID,SqlDbType.Int);
DA.Add("BillType",BillType,SqlDbType.SmallInt);
DA.Add("BillHead",BillHead,10);
DA.Add("BillTail",BillTail,10);
DAccess.Excute(DA);
this.Dispose();  return;
}
//费用编号标准--结束

//费用管理.收卡.查询
public DataTable Club_Fees_ReceiveFilter(int CommID, long ConsumeID)
{
DbParamters DA=new DbParamters();
DA.CommandText="Proc_Club_Fees_ReceiveFilter";
DA.CommandType=CommandType.StoredProcedure;
DA.ProcParamters="@CommID,@ConsumeID";
DA.Add("CommID",CommID,SqlDbType.Int);
DA.Add("ConsumeID",ConsumeID,SqlDbType.BigInt);
// The caller owns and disposes the returned table.
DataTable dataTable=DAccess.DataTable(DA);
this.Dispose();  return dataTable;
}


//费用管理.收卡.预处理(全部收卡)
public DataTable Club_Fees_ReceivePreAll(int CommID,string FeesIDs,int IsOffset,int RenderType)
{
DbParamters DA=new DbParamters();
DA.CommandText="Proc_Club_Fees_ReceivePreAll";
DA.CommandType=CommandType.StoredProcedure;
DA.ProcParamters="@CommID,@FeesIDs,@IsOffset,@RenderType";
DA.Add("CommID",CommID,SqlDbType.Int);
// FeesIDs is one string of size 4000 that the procedure interprets. IsOffset and RenderType are
// sent as SmallInt.
DA.Add("FeesIDs",FeesIDs,4000);
DA.Add("IsOffset",IsOffset,SqlDbType.SmallInt);
DA.Add("RenderType",RenderType,SqlDbType.SmallInt);
DataTable dataTable=DAccess.DataTable(DA);
this.Dispose();  return dataTable;
}

//费用管理.收卡.预处理(指定费用或消耗)
public DataTable Club_Fees_ReceivePreCard(int CommID,long ConsumeID,string FeesIDs,int IsOffset)
{
DbParamters DA=new DbParamters();
DA.CommandText="Proc_Club_Fees_ReceivePreCard";
DA.CommandType=CommandType.StoredProcedure;
DA.ProcParamters="@CommID,@ConsumeID,@FeesIDs,@IsOffset";
DA.Add("CommID",CommID,SqlDbType.Int);
DA.Add("ConsumeID",ConsumeID,SqlDbType.BigInt);
// Takes the same FeesIDs string as ReceivePreAll, narrowed by ConsumeID and without RenderType.
DA.Add("FeesIDs",FeesIDs,4000);
DA.Add("IsOffset",IsOffset,SqlDbType.SmallInt);
DataTable dataTable=DAccess.DataTable(DA);
this.Dispose();  return dataTable;
}

//费用管理.收卡.预处理(指定费用或消耗)
public DataTable Club_Fees_ReceivePreConsumeList(int CommID,long ConsumeID,string FeesIDs)
{
DbParamters DA=new DbParamters();
DA.CommandText="Proc_Club_Fees_ReceivePreConsumeList";
DA.CommandType=CommandType.StoredProcedure;
DA.ProcParamters="@CommID,@ConsumeID,@FeesIDs";
DA.Add("CommID",CommID,SqlDbType.Int);
DA.Add("ConsumeID",ConsumeID,SqlDbType.BigInt);
// Differs from ReceivePreCard only in dropping IsOffset and in the procedure it calls.
DA.Add("FeesIDs",FeesIDs,4000);
DataTable dataTable=DAccess.DataTable(DA);
this.Dispose();  return dataTable;
}
	}

}

/*
 * Wraps a set of fee-statistics stored procedures for the partial VelneRo class. Most methods
 * follow one pattern: they fill a new DbParamters with a stored procedure name, its @ parameter
 * list and typed values, run it through DAccess, then call Dispose before returning. Query methods
 * return the DataTable from DAccess.DataTable. The fee-item summary writers (InsUpdate,
 * DeleteMain, UpdateRate) call DAccess.Excute and return nothing, and all three send the same
 * CommID and UserCode pair. The two CutPage methods instead hand a view name and condition text to
 * GetProcCutPages, keyed and ordered by StatID, and do not call Dispose.
 */
using System;
using System.Data.SqlClient;
using System.Data;

using KernelDev;
using KernelDev.DataAccess;
using RuleDataAchieve;

namespace BusinessRule
{
    //客户收支汇总（客服部原始数据统计汇总）
    public partial class VelneRo
    {
        //统计汇总对方转预缴挂起金额（已审条件，挂起未到期日）
        public DataTable HSPR_FeesCorpCommissColligateSecStatist_MultiPayOffsetPreDelStat(int CommID, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, int RegionSNum, long CustTypeID, long ChargeTypeID, int RoomState, long CustID, long RoomID,string BuildSNums,string CarparkIDs,int ListType,int FeesDateType, string PeriodType, string OptUserCode, string OptCode,int IsHis)
        {
            // Each call builds its own DbParamters, so no parameter from an earlier query is
            // carried into this one. CommandText names the stored procedure, and CommandType marks
            // it as a procedure rather than SQL text.
            DbParamters para = new DbParamters();
            para.CommandText = "Proc_HSPR_FeesCorpCommissColligateSecStatist_MultiPayOffsetPreDelStat";
            para.CommandType = CommandType.StoredProcedure;
            // The @ names in this comma-separated list and the names given to Add below have to
            // stay in step. Adding, removing or renaming a procedure parameter means editing both
            // this string and an Add call.
            para.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@RegionSNum,@CustTypeID,@ChargeTypeID,@RoomState,@CustID,@RoomID,@BuildSNums,@CarparkIDs,@ListType,@FeesDateType,@PeriodType,@OptUserCode,@OptCode,@IsHis";

            para.Add("CommID", CommID, SqlDbType.Int);
            // The due-date and charge-date bounds arrive as strings but are declared DateTime.
            // Each must therefore be text that can be read as a date when the procedure runs.
            // FeeDueDate1/2 and ChargeDate1/2 are two separate pairs, and all four are sent on
            // every call.
            para.Add("FeeDueDate1",FeeDueDate1,SqlDbType.DateTime);
            para.Add("FeeDueDate2",FeeDueDate2,SqlDbType.DateTime);
            para.Add("ChargeDate1",ChargeDate1,SqlDbType.DateTime);
            para.Add("ChargeDate2",ChargeDate2,SqlDbType.DateTime);
            // RegionSNum and RoomState go out as Int, while CustTypeID, ChargeTypeID, CustID and
            // RoomID are longs sent as BigInt. Whatever value the caller passes is sent as it is,
            // because no filtering happens in this method.
            para.Add("RegionSNum", RegionSNum, SqlDbType.Int);
            para.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            para.Add("ChargeTypeID",ChargeTypeID,SqlDbType.BigInt);
            para.Add("RoomState",RoomState,SqlDbType.Int);
            para.Add("CustID",CustID,SqlDbType.BigInt);
            para.Add("RoomID",RoomID,SqlDbType.BigInt);
            // The Add overload taking an int size is used for text. BuildSNums and CarparkIDs are
            // sent as strings of size 2000, so the whole list of building or car park values has
            // to fit in that size.
            para.Add("BuildSNums", BuildSNums, 2000);
            para.Add("CarparkIDs",CarparkIDs,2000);
            // ListType, FeesDateType and IsHis are C# ints but go out as SmallInt. Only values
            // from -32768 to 32767 can be carried by these parameters.
            para.Add("ListType",ListType,SqlDbType.SmallInt);
            para.Add("FeesDateType",FeesDateType,SqlDbType.SmallInt);
            para.Add("PeriodType",PeriodType,20);
            para.Add("OptUserCode", OptUserCode, 20);
            // OptCode is a string sent as UniqueIdentifier, so it has to be GUID text.
            // OptUserCode, just above it, is plain text of size 20.
            para.Add("OptCode",OptCode,SqlDbType.UniqueIdentifier);
            para.Add("IsHis",IsHis,SqlDbType.SmallInt);

            // DAccess.DataTable runs the procedure and hands back its result set. Dispose follows
            // before the return. If DAccess throws, the exception leaves the method before Dispose
            // is reached.
            DataTable dt = DAccess.DataTable(para);
            Dispose();

            return dt;
        }



        //统计汇总收预缴入账金额（包含对方预缴入账）
        public DataTable HSPR_FeesCorpCommissColligateSecStatist_MultiPayPrecAccountStats(int CommID, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, int RegionSNum, long CustTypeID, long ChargeTypeID, int RoomState, long CustID, long RoomID, string BuildSNums, string CarparkIDs, int ListType, int FeesDateType, string PeriodType, string OptUserCode, string OptCode, int IsHis)
        {
            // This method takes the same 19 arguments, types and sizes as the other four MultiPay
            // methods, and only the procedure name differs. A change to the shared parameter set
            // has to be repeated in all five.
            DbParamters para = new DbParamters();
            para.CommandText = "Proc_HSPR_FeesCorpCommissColligateSecStatist_MultiPayPrecAccountStats";
            para.CommandType = CommandType.StoredProcedure;
            para.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@RegionSNum,@CustTypeID,@ChargeTypeID,@RoomState,@CustID,@RoomID,@BuildSNums,@CarparkIDs,@ListType,@FeesDateType,@PeriodType,@OptUserCode,@OptCode,@IsHis";

            para.Add("CommID", CommID, SqlDbType.Int);
            para.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            para.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            para.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            para.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
            para.Add("RegionSNum", RegionSNum, SqlDbType.Int);
            para.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            para.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            para.Add("RoomState", RoomState, SqlDbType.Int);
            para.Add("CustID", CustID, SqlDbType.BigInt);
            para.Add("RoomID", RoomID, SqlDbType.BigInt);
            para.Add("BuildSNums", BuildSNums, 2000);
            para.Add("CarparkIDs", CarparkIDs, 2000);
            para.Add("ListType", ListType, SqlDbType.SmallInt);
            para.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
            para.Add("PeriodType", PeriodType, 20);
            para.Add("OptUserCode", OptUserCode, 20);
            para.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);
            para.Add("IsHis", IsHis, SqlDbType.SmallInt);


            DataTable dt = DAccess.DataTable(para);
            Dispose();

            return dt;
        }





        //统计汇总收预缴数额（对方预缴）不计入收预缴数
        public DataTable HSPR_FeesCorpCommissColligateSecStatist_MultiPayPrecPaidStats(int CommID, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, int RegionSNum, long CustTypeID, long ChargeTypeID, int RoomState, long CustID, long RoomID, string BuildSNums, string CarparkIDs, int ListType, int FeesDateType, string PeriodType, string OptUserCode, string OptCode, int IsHis)
        {
            // The parameter set is identical to the two methods above. Only the procedure name
            // selects the prepaid-paid statistic this returns.
            DbParamters para = new DbParamters();
            para.CommandText = "Proc_HSPR_FeesCorpCommissColligateSecStatist_MultiPayPrecPaidStats";
            para.CommandType = CommandType.StoredProcedure;
            para.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@RegionSNum,@CustTypeID,@ChargeTypeID,@RoomState,@CustID,@RoomID,@BuildSNums,@CarparkIDs,@ListType,@FeesDateType,@PeriodType,@OptUserCode,@OptCode,@IsHis";

            para.Add("CommID", CommID, SqlDbType.Int);
            para.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            para.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            para.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            para.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
            para.Add("RegionSNum", RegionSNum, SqlDbType.Int);
            para.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            para.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            para.Add("RoomState", RoomState, SqlDbType.Int);
            para.Add("CustID", CustID, SqlDbType.BigInt);
            para.Add("RoomID", RoomID, SqlDbType.BigInt);
            para.Add("BuildSNums", BuildSNums, 2000);
            para.Add("CarparkIDs", CarparkIDs, 2000);
            para.Add("ListType", ListType, SqlDbType.SmallInt);
            para.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
            para.Add("PeriodType", PeriodType, 20);
            para.Add("OptUserCode", OptUserCode, 20);
            para.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);
            para.Add("IsHis", IsHis, SqlDbType.SmallInt);

            DataTable dt = DAccess.DataTable(para);
            Dispose();

            return dt;
        }




        //统计汇总对方转预缴冲抵金额
        public DataTable HSPR_FeesCorpCommissColligateSecStatist_MultiPayOffsetPreStats(int CommID, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, int RegionSNum, long CustTypeID, long ChargeTypeID, int RoomState, long CustID, long RoomID, string BuildSNums, string CarparkIDs, int ListType, int FeesDateType, string PeriodType, string OptUserCode, string OptCode, int IsHis)
        {
            // The parameters are identical again, and the procedure name is the only difference
            // from its neighbours.
            DbParamters para = new DbParamters();
            para.CommandText = "Proc_HSPR_FeesCorpCommissColligateSecStatist_MultiPayOffsetPreStats";
            para.CommandType = CommandType.StoredProcedure;
            para.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@RegionSNum,@CustTypeID,@ChargeTypeID,@RoomState,@CustID,@RoomID,@BuildSNums,@CarparkIDs,@ListType,@FeesDateType,@PeriodType,@OptUserCode,@OptCode,@IsHis";

            para.Add("CommID", CommID, SqlDbType.Int);
            para.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            para.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            para.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            para.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
            para.Add("RegionSNum", RegionSNum, SqlDbType.Int);
            para.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            para.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            para.Add("RoomState", RoomState, SqlDbType.Int);
            para.Add("CustID", CustID, SqlDbType.BigInt);
            para.Add("RoomID", RoomID, SqlDbType.BigInt);
            para.Add("BuildSNums", BuildSNums, 2000);
            para.Add("CarparkIDs", CarparkIDs, 2000);
            para.Add("ListType", ListType, SqlDbType.SmallInt);
            para.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
            para.Add("PeriodType", PeriodType, 20);
            para.Add("OptUserCode", OptUserCode, 20);
            para.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);
            para.Add("IsHis", IsHis, SqlDbType.SmallInt);

            DataTable dt = DAccess.DataTable(para);
            Dispose();

            return dt;
        }




        //统计 维度对方转预缴挂起金额（已审条件，提前冲抵生成预缴到期日）
        public DataTable HSPR_FeesCorpCommissColligateSecStatist_MultiPayOffsetPreDelStats(int CommID, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, int RegionSNum, long CustTypeID, long ChargeTypeID, int RoomState, long CustID, long RoomID, string BuildSNums, string CarparkIDs, int ListType, int FeesDateType, string PeriodType, string OptUserCode, string OptCode, int IsHis)
        {
            // This procedure name ends in Stats, while the first method in the file calls one
            // ending in Stat. They are two distinct procedures with the same 19 arguments, so
            // mixing up the names would call the wrong statistic with no error.
            DbParamters para = new DbParamters();
            para.CommandText = "Proc_HSPR_FeesCorpCommissColligateSecStatist_MultiPayOffsetPreDelStats";
            para.CommandType = CommandType.StoredProcedure;
            para.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@RegionSNum,@CustTypeID,@ChargeTypeID,@RoomState,@CustID,@RoomID,@BuildSNums,@CarparkIDs,@ListType,@FeesDateType,@PeriodType,@OptUserCode,@OptCode,@IsHis";

            para.Add("CommID", CommID, SqlDbType.Int);
            para.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            para.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            para.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            para.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
            para.Add("RegionSNum", RegionSNum, SqlDbType.Int);
            para.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            para.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            para.Add("RoomState", RoomState, SqlDbType.Int);
            para.Add("CustID", CustID, SqlDbType.BigInt);
            para.Add("RoomID", RoomID, SqlDbType.BigInt);
            para.Add("BuildSNums", BuildSNums, 2000);
            para.Add("CarparkIDs", CarparkIDs, 2000);
            para.Add("ListType", ListType, SqlDbType.SmallInt);
            para.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
            para.Add("PeriodType", PeriodType, 20);
            para.Add("OptUserCode", OptUserCode, 20);
            para.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);
            para.Add("IsHis", IsHis, SqlDbType.SmallInt);

            DataTable dt = DAccess.DataTable(para);
            Dispose();

            return dt;
        }


        //一、统计汇总客服部百分比（首页）
        // @CommID INT              --楼盘ID
        //,@UserCode VARCHAR(20)   --操作工号UserCode
        //,@BuildSNum INT          --楼宇分期ID
        //,@RegionSNum INT         --区域分期ID
        //,@CustTypeID BIGINT      --客户类型
        //,@ChargeTypeID BIGINT    --费项类型
        //,@ChargeStartDate datetime   --缴费开始截止日期
        //,@ChargeEndDate datetime     --缴费结束截止日期
        //,@StatStartDate datetime     --统计开始截止日期
        //,@StatEndDate datetime       --统计结束截止日期

        public DataTable HSPR_Standard_FeesPercentStatist_Create(int CommID, string UserCode, int BuildSNum, int RegionSNum, long CustTypeID, long ChargeTypeID, string ChargeStartDate, string ChargeEndDate, string StatStartDate, string StatEndDate)
        {
            // The home-page percentage statistic takes a single BuildSNum as Int, not the
            // BuildSNums list string the MultiPay methods send. It also takes UserCode instead of
            // OptUserCode.
            DbParamters para = new DbParamters();
            para.CommandText = "Proc_HSPR_Standard_FeesPercentStatist";
            para.CommandType = CommandType.StoredProcedure;
            para.ProcParamters = "@CommID,@UserCode,@BuildSNum,@RegionSNum,@CustTypeID,@ChargeTypeID,@ChargeStartDate,@ChargeEndDate,@StatStartDate,@StatEndDate";

            para.Add("CommID", CommID, SqlDbType.Int);
            para.Add("UserCode", UserCode, 20);
            para.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            para.Add("RegionSNum", RegionSNum, SqlDbType.Int);
            para.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            para.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            // The charge and statistic date bounds are strings declared DateTime, as in the
            // MultiPay methods, so each has to be readable as a date.
            para.Add("ChargeStartDate", ChargeStartDate, SqlDbType.DateTime);
            para.Add("ChargeEndDate", ChargeEndDate, SqlDbType.DateTime);
            para.Add("StatStartDate", StatStartDate, SqlDbType.DateTime);
            para.Add("StatEndDate", StatEndDate, SqlDbType.DateTime);

            DataTable dt = DAccess.DataTable(para);
            Dispose();

            return dt;
        }



        //按传入的SQL条件过滤统计表
        public DataTable HSPR_Standard_FeesPercentStatist_Filter(string SQLEx)
        {
            // The condition text is sent to the procedure as one string parameter of size 1000
            // rather than being joined into a command here. Any SQL assembled inside the procedure
            // is out of this method's hands.
            DbParamters para = new DbParamters();
            para.CommandText = "Proc_HSPR_Standard_FeesPercentStatist_Filter";
            para.CommandType = CommandType.StoredProcedure;
            para.ProcParamters = "@SQLEx";

            para.Add("SQLEx", SQLEx, 1000);

            DataTable dt = DAccess.DataTable(para);
            Dispose();

            return dt;
        }


        //获取列表表的分页
        public DataTable HSPR_Standard_FeesPercentStatist_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // Paging bypasses DbParamters and goes through GetProcCutPages against the view named
            // below. StatID serves as both the key column and the sort column.
            DataTable obj = null;


            //获取表的分页
            string tabName = "view_HSPR_Standard_FeesPercentStatist_Filter";
            string pkID = "StatID";
            int ctype = 0;
            string strSQL = "";
            string OrderBy = "StatID";
            int IsStored = 0;

            // strSQL becomes a single space followed by SQLEx. For example, SQLEx " and CommID=5"
            // turns into "  and CommID=5" before it is handed on.
            strSQL = " ";
            strSQL = strSQL + SQLEx;
            // The out arguments are passed as Counts then pageCount, the reverse of this method's
            // own signature. PageSize likewise comes before PageNo. Keep that order if the call is
            // edited. "*" asks for every column of the view.
            obj = GetProcCutPages(out Counts, out pageCount, tabName, "*", PageSize, PageNo, pkID, ctype, strSQL, OrderBy, IsStored);

            return obj;
        }


        //按传入的SQL条件过滤统计表
        public DataTable HSPR_FeesChargeRate_Filter(string SQLEx)
        {
            // This is the same pattern as the percent-statistic filter but targets the fee
            // charge-rate procedure. SQLEx is again a string parameter of size 1000.
            DbParamters para = new DbParamters();
            para.CommandText = "Proc_HSPR_FeesChargeRate_Filter";
            para.CommandType = CommandType.StoredProcedure;
            para.ProcParamters = "@SQLEx";

            para.Add("SQLEx", SQLEx, 1000);

            DataTable dt = DAccess.DataTable(para);
            Dispose();

            return dt;
        }




        //费项汇总表（含代收费项） 初始按费项纳入统计汇总表中
        public void HSPR_FeesChargeRate_InsUpdate(int CommID, string UserCode, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, int ChargeRateType, long CostID, decimal BefLastDueAmount, decimal BefThisDueAmount, decimal CurDueAmount, decimal BefLastPaidAmount, decimal BefThisPaidAmount, decimal CurPaidAmount, decimal BefLastPrecOffsetAmount, decimal BefThisPrecOffsetAmount, decimal CurPrecOffsetAmount,decimal BefLastWaivOffsetAmount,decimal BefThisWaivOffsetAmount,decimal CurWaivOffsetAmount,decimal BefLastDebtsAmount,decimal BefThisDebtsAmount,decimal CurDebtsAmount,decimal BefLastPaidBefAmount,decimal BefLastWaivBefAmount,decimal BefLastPrecBefAmount,decimal BefThisPaidBefAmount,decimal BefThisWaivBefAmount,decimal BefThisPrecBefAmount)
        {
            // These are the summary-row values: eight identifying values, then 21 decimals. The
            // decimals form five groups of three (BefLast, BefThis, Cur) for Due, Paid,
            // PrecOffset, WaivOffset and Debts, then six Bef amounts for Paid, Waiv and Prec under
            // BefLast and BefThis.
            DbParamters para = new DbParamters();
            para.CommandText = "Proc_HSPR_FeesChargeRate_InsUpdate";
            para.CommandType = CommandType.StoredProcedure;
            // This list holds 29 names in the same order as the method's parameters. All 21
            // decimal arguments are positional and share one type. Swapping two of them at a call
            // site still compiles but stores the amounts under the wrong names.
            para.ProcParamters = "@CommID,@UserCode,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@ChargeRateType,@CostID,@BefLastDueAmount,@BefThisDueAmount,@CurDueAmount,@BefLastPaidAmount,@BefThisPaidAmount,@CurPaidAmount,@BefLastPrecOffsetAmount,@BefThisPrecOffsetAmount,@CurPrecOffsetAmount,@BefLastWaivOffsetAmount,@BefThisWaivOffsetAmount,@CurWaivOffsetAmount,@BefLastDebtsAmount,@BefThisDebtsAmount,@CurDebtsAmount,@BefLastPaidBefAmount,@BefLastWaivBefAmount,@BefLastPrecBefAmount,@BefThisPaidBefAmount,@BefThisWaivBefAmount,@BefThisPrecBefAmount";

            para.Add("CommID", CommID, SqlDbType.Int);
            para.Add("UserCode", UserCode, 20);
            para.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            para.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            para.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            para.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
            // ChargeRateType is an int sent as SmallInt, so the same -32768 to 32767 range
            // applies. CostID is a long sent as BigInt.
            para.Add("ChargeRateType", ChargeRateType, SqlDbType.SmallInt);
            para.Add("CostID", CostID, SqlDbType.BigInt);
            // Every amount is added with SqlDbType.Decimal, and no precision or scale is given in
            // this method.
            para.Add("BefLastDueAmount", BefLastDueAmount, SqlDbType.Decimal);
            para.Add("BefThisDueAmount", BefThisDueAmount, SqlDbType.Decimal);
            para.Add("CurDueAmount", CurDueAmount, SqlDbType.Decimal);
            para.Add("BefLastPaidAmount", BefLastPaidAmount, SqlDbType.Decimal);
            para.Add("BefThisPaidAmount", BefThisPaidAmount, SqlDbType.Decimal);
            para.Add("CurPaidAmount", CurPaidAmount, SqlDbType.Decimal);
            para.Add("BefLastPrecOffsetAmount", BefLastPrecOffsetAmount, SqlDbType.Decimal);
            para.Add("BefThisPrecOffsetAmount", BefThisPrecOffsetAmount, SqlDbType.Decimal);
            para.Add("CurPrecOffsetAmount", CurPrecOffsetAmount, SqlDbType.Decimal);
            para.Add("BefLastWaivOffsetAmount", BefLastWaivOffsetAmount, SqlDbType.Decimal);
            para.Add("BefThisWaivOffsetAmount", BefThisWaivOffsetAmount, SqlDbType.Decimal);
            para.Add("CurWaivOffsetAmount", CurWaivOffsetAmount, SqlDbType.Decimal);
            para.Add("BefLastDebtsAmount", BefLastDebtsAmount, SqlDbType.Decimal);
            para.Add("BefThisDebtsAmount", BefThisDebtsAmount, SqlDbType.Decimal);
            para.Add("CurDebtsAmount", CurDebtsAmount, SqlDbType.Decimal);
            para.Add("BefLastPaidBefAmount", BefLastPaidBefAmount, SqlDbType.Decimal);
            para.Add("BefLastWaivBefAmount", BefLastWaivBefAmount, SqlDbType.Decimal);
            para.Add("BefLastPrecBefAmount", BefLastPrecBefAmount, SqlDbType.Decimal);
            para.Add("BefThisPaidBefAmount", BefThisPaidBefAmount, SqlDbType.Decimal);
            para.Add("BefThisWaivBefAmount", BefThisWaivBefAmount, SqlDbType.Decimal);
            para.Add("BefThisPrecBefAmount", BefThisPrecBefAmount, SqlDbType.Decimal);
            // Excute is used because no table is read back. Any value it returns is discarded, and
            // the method returns nothing once Dispose has run.
            DAccess.Excute(para);
            Dispose();
        }


        //费项汇总数据清理
        public void HSPR_FeesChargeRate_DeleteMain(int CommID, string UserCode)
        {
            DbParamters para = new DbParamters();
            // Only CommID and UserCode are sent, the same pair the insert and rate-update calls
            // send. No date or cost value narrows the call from this side.
            para.CommandText = "Proc_HSPR_FeesChargeRate_DeleteMain";
            para.CommandType = CommandType.StoredProcedure;
            para.ProcParamters = "@CommID,@UserCode";

            para.Add("CommID", CommID, SqlDbType.Int);
            para.Add("UserCode", UserCode, 20);

            DAccess.Excute(para);
            Dispose();
        }

        //费项汇总表费项对应的费项费率更新
        public void HSPR_FeesChargeRate_UpdateRate(int CommID, string UserCode, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2)
        {
            DbParamters para = new DbParamters();
            // This call sends the same CommID, UserCode and four date strings as the insert call,
            // but no cost or amount values. Any rates it applies are found by the procedure from
            // those six arguments.
            para.CommandText = "Proc_HSPR_FeesChargeRate_UpdateRate";
            para.CommandType = CommandType.StoredProcedure;
            para.ProcParamters = "@CommID,@UserCode,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2";

            para.Add("CommID", CommID, SqlDbType.Int);
            para.Add("UserCode", UserCode, 20);
            para.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            para.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            para.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            para.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);

            DAccess.Excute(para);
            Dispose();
        }


        //获取列表表的分页
        public DataTable HSPR_FeesChargeRate_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // This mirrors the percent-statistic paging method, but reads
            // view_HSPR_FeesChargeRate_Filter. It keeps the same StatID key and order and the same
            // leading-space condition.
            DataTable obj = null;


            //获取表的分页
            string tabName = "view_HSPR_FeesChargeRate_Filter";
            string pkID = "StatID";
            int ctype = 0;
            string strSQL = "";
            string OrderBy = "StatID";
            int IsStored = 0;

            strSQL = " ";
            strSQL = strSQL + SQLEx;
            obj = GetProcCutPages(out Counts, out pageCount, tabName, "*", PageSize, PageNo, pkID, ctype, strSQL, OrderBy, IsStored);

            return obj;
        }


        //费项汇总实收费项明细统计表
        public DataTable HSPR_FeesChargeRate_PaidFilter(int CommID, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, int BuildSNum, int RegionSNum, long CustTypeID, long ChargeTypeID, int PeriodType, long CostID, string CostCode)
        {
            // The Add calls here follow a different order from the @ list: BuildSNum through
            // ChargeTypeID come before the dates. Keep both in step when editing. PeriodType here
            // is an int sent as SmallInt, not the size-20 string the MultiPay methods send.
            DbParamters para = new DbParamters();
            para.CommandText = "Proc_HSPR_FeesChargeRate_PaidFilter";
            para.CommandType = CommandType.StoredProcedure;
            para.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@BuildSNum,@RegionSNum,@CustTypeID,@ChargeTypeID,@PeriodType,@CostID,@CostCode";

            para.Add("CommID", CommID, SqlDbType.Int);
            para.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            para.Add("RegionSNum", RegionSNum, SqlDbType.Int);
            para.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            para.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            para.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            para.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            para.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            para.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
            para.Add("PeriodType", PeriodType, SqlDbType.SmallInt);
            para.Add("CostID", CostID, SqlDbType.BigInt);
            // CostCode is sent as a string of size 20 next to the numeric CostID. Both go out on
            // every call.
            para.Add("CostCode", CostCode, 20);

            DataTable dt = DAccess.DataTable(para);
            Dispose();

            return dt;
        }



        //费项计提汇总表实收费项明细统计表
        public DataTable HSPR_FeesChargeRate_DueFilter(int CommID, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, int BuildSNum, int RegionSNum, long CustTypeID, long ChargeTypeID, int PeriodType, long CostID, string CostCode)
        {
            // This method uses the same twelve parameters, types and Add order as the paid-detail
            // query above. Only the procedure name makes it return the due-side detail.
            DbParamters para = new DbParamters();
            para.CommandText = "Proc_HSPR_FeesChargeRate_DueFilter";
            para.CommandType = CommandType.StoredProcedure;
            para.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@BuildSNum,@RegionSNum,@CustTypeID,@ChargeTypeID,@PeriodType,@CostID,@CostCode";

            para.Add("CommID", CommID, SqlDbType.Int);
            para.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            para.Add("RegionSNum", RegionSNum, SqlDbType.Int);
            para.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            para.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            para.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            para.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            para.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            para.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
            para.Add("PeriodType", PeriodType, SqlDbType.SmallInt);
            para.Add("CostID", CostID, SqlDbType.BigInt);
            para.Add("CostCode", CostCode, 20);

            // The table is read from DAccess before Dispose is called, and that same table is what
            // the method returns.
            DataTable dt = DAccess.DataTable(para);
            Dispose();

            return dt;
        }

    }
}

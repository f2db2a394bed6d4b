/*
 * Wraps a set of fee-ledger and fee-statistics stored procedures as methods of the partial class
 * VelneRo, one procedure per method. Most methods follow the same path. They build a new
 * DbParamters, set CommandText to the procedure name and CommandType to StoredProcedure, and write
 * the comma-separated ProcParamters list. They then add each value with its SQL type and run the
 * command through DAccess, using DataTable when rows come back and Excute when they do not. Every
 * method except the paged search calls Dispose() on this instance after the database call, so any
 * DataTable result is first kept in a local and returned afterwards. This code checks no arguments
 * and enforces no order between the methods; ranges, date formats and sequencing are left to the
 * callers and the procedures.
 */
using DBComTables.TELTEVIA;
using KernelDev.DataAccess;
using RuleDataAchieve;
using RuleDataAchieve.HSPR;
using System;
using System.Data;

namespace BusinessRule
{

    public partial class VelneRo
    {
        /// <summary>
        /// 费用委托月结单执行ProcOne
        /// </summary>
        /// <param name="CommID">委托方ID</param>
        /// <param name="UserCode">操作员</param>
        /// <param name="FeeDueDate1">留存费用截止日1</param>
        /// <param name="FeeDueDate2">留存费用截止日2</param>
        /// <param name="CustTypeID">客户类型</param>
        public DataTable HSPR_FeesCommissMonthLedger_FeesUpdateOne(int CommID, string UserCode, string FeeDueDate1,
            string FeeDueDate2, string ChargeDate1, string ChargeDate2, int BuildSNum, int RegionSNum, long CustTypeID,
            long ChargeTypeID, int RoomState, long CustID, long RoomID, long CostID, int FeesDateType,
            long TmpCostID, int Num)
        {
            // A fresh DbParamters is built on every call, so no parameter set is shared between
            // methods or between two calls of the same method.
            var DbParam = new DbParamters();
            DbParam.CommandText = "Proc_HSPR_FeesCommissMonthLedger_FeesUpdateOne";
            DbParam.CommandType = CommandType.StoredProcedure;
            // The list names all 17 procedure parameters, but the Add calls below come in a
            // different order: the four date values are added after RoomState. Adding or removing
            // a parameter means changing both this string and the Add calls by hand, since nothing
            // here ties them together.
            DbParam.ProcParamters = "@CommID,@UserCode,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,"
                                    + "@BuildSNum,@RegionSNum,@CustTypeID,@ChargeTypeID,"
                                    + "@RoomState,@CustID,@RoomID,@CostID,@FeesDateType,@TmpCostID,@Num";

            DbParam.Add("CommID", CommID, SqlDbType.Int);
            // String parameters that are neither dates nor OptCode use the Add overload that takes
            // a number in place of a SqlDbType. The number is 20 for user codes throughout.
            DbParam.Add("UserCode", UserCode, 20);
            // BuildSNum and RegionSNum are single ints here. Most of the Multi methods below take
            // these values as text instead.
            DbParam.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            DbParam.Add("RegionSNum", RegionSNum, SqlDbType.Int);
            DbParam.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            DbParam.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            DbParam.Add("RoomState", RoomState, SqlDbType.Int);
            // Dates come in as strings and are declared SqlDbType.DateTime. This method hands the
            // text over unchanged and does no parsing or validation of its own.
            DbParam.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            DbParam.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            DbParam.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            DbParam.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
            // CustID, RoomID, CostID and TmpCostID are all sent as BigInt. Every filter is passed
            // on every call, so the caller decides what value stands for no filter.
            DbParam.Add("CustID", CustID, SqlDbType.BigInt);
            DbParam.Add("RoomID", RoomID, SqlDbType.BigInt);
            DbParam.Add("CostID", CostID, SqlDbType.BigInt);
            // FeesDateType is an int argument declared SmallInt, so only values from -32768 to
            // 32767 fit the SQL type.
            DbParam.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
            DbParam.Add("TmpCostID", TmpCostID, SqlDbType.BigInt);
            DbParam.Add("@Num", Num, SqlDbType.Int);

            // The procedure's rows are read into dt before Dispose() runs. The table is returned
            // with whatever columns the procedure selects.
            DataTable dt = DAccess.DataTable(DbParam);
            Dispose();
            return dt;
        }

        /// <summary>
        /// 余额汇总
        /// </summary>
        public void HSPR_FeesCommissMonthLedger_UpdateStatist(int CommID, string UserCode, string FeeDueDate1,
            string FeeDueDate2, string ChargeDate1, string ChargeDate2)
        {
            // Only CommID, the operator and the two date ranges are sent, with no building,
            // customer or room filter. The method returns nothing, so its effect stays in the
            // database.
            var DbParam = new DbParamters();
            DbParam.CommandText = "Proc_HSPR_FeesCommissMonthLedger_UpdateStatist";
            DbParam.CommandType = CommandType.StoredProcedure;
            DbParam.ProcParamters = "@CommID,@UserCode,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2";
            DbParam.Add("CommID", CommID, SqlDbType.Int);
            DbParam.Add("UserCode", UserCode, 20);
            DbParam.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            DbParam.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            DbParam.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            DbParam.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
            // Excute is used rather than DataTable because nothing is read back.
            DAccess.Excute(DbParam);
            Dispose();
        }



        /// <summary>
        /// 多角度汇总删除主表
        /// </summary>
        public void HSPR_FeesCommissMonthLedger_MultiDeleteMain(int CommID, string UserCode)
        {
            // CommID and UserCode are the only inputs, so the procedure decides what to remove
            // from those two values alone.
            var DbParam = new DbParamters();
            DbParam.CommandText = "Proc_HSPR_FeesCommissMonthLedger_MultiDeleteMain";
            DbParam.CommandType = CommandType.StoredProcedure;
            DbParam.ProcParamters = "@CommID,@UserCode";
            DbParam.Add("CommID", CommID, SqlDbType.Int);
            DbParam.Add("UserCode", UserCode, 20);
            DAccess.Excute(DbParam);
            Dispose();
        }



        /// <summary>
        /// 多角度汇费用插入费用明细
        /// </summary>
        public void HSPR_FeesCommissMonthLedger_MultiInsCostItem(int CommID, string FeeDueDate1, string FeeDueDate2,
            string ChargeDate1, string ChargeDate2, string BuildSNums, string RegionSNums, long CustTypeID,
            long ChargeTypeID, int RoomState, long CustID, long RoomID, int FeesDateType, string OptUserCode, string OptCode
           )
        {
            // This method and MultiInsInitFees send the same 15 parameters with the same names and
            // types. They differ only in the procedure they call.
            var DbParam = new DbParamters();
            DbParam.CommandText = "Proc_HSPR_FeesCommissMonthLedger_MultiInsCostItem";
            DbParam.CommandType = CommandType.StoredProcedure;
            DbParam.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,"
                                    + "@BuildSNums,@RegionSNums,@CustTypeID,@ChargeTypeID,"
                                    + "@RoomState,@CustID,@RoomID,@FeesDateType,@OptUserCode,@OptCode";

            DbParam.Add("CommID", CommID, SqlDbType.Int);
            DbParam.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            DbParam.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            DbParam.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            DbParam.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
            // BuildSNums and RegionSNums arrive as single strings and are sent with the numeric
            // overload at 2000. Their inner format is settled between the caller and the
            // procedure, not checked here.
            DbParam.Add("BuildSNums", BuildSNums, 2000);
            DbParam.Add("RegionSNums", RegionSNums, 2000);
            DbParam.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            DbParam.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            DbParam.Add("RoomState", RoomState, SqlDbType.Int);
            DbParam.Add("CustID", CustID, SqlDbType.BigInt);
            DbParam.Add("RoomID", RoomID, SqlDbType.BigInt);
            DbParam.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
            DbParam.Add("OptUserCode", OptUserCode, 20);
            // OptCode arrives as a string but is declared SqlDbType.UniqueIdentifier, so it is
            // expected to hold text the database can read as a GUID.
            DbParam.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);
            DAccess.Excute(DbParam);
            Dispose();
        }

        /// <summary>
        /// 多角度汇总费用插入初始化费用
        /// </summary>
        public void HSPR_FeesCommissMonthLedger_MultiInsInitFees(int CommID, string FeeDueDate1, string FeeDueDate2,
            string ChargeDate1, string ChargeDate2, string BuildSNums, string RegionSNums, long CustTypeID,
            long ChargeTypeID, int RoomState, long CustID, long RoomID, int FeesDateType, string OptUserCode, string OptCode
           )
        {
            // The parameter set matches MultiInsCostItem exactly; only CommandText differs.
            var DbParam = new DbParamters();
            DbParam.CommandText = "Proc_HSPR_FeesCommissMonthLedger_MultiInsInitFees";
            DbParam.CommandType = CommandType.StoredProcedure;
            DbParam.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,"
                                    + "@BuildSNums,@RegionSNums,@CustTypeID,@ChargeTypeID,"
                                    + "@RoomState,@CustID,@RoomID,@FeesDateType,@OptUserCode,@OptCode";

            DbParam.Add("CommID", CommID, SqlDbType.Int);
            DbParam.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            DbParam.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            DbParam.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            DbParam.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
            DbParam.Add("BuildSNums", BuildSNums, 2000);
            DbParam.Add("RegionSNums", RegionSNums, 2000);
            DbParam.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            DbParam.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            DbParam.Add("RoomState", RoomState, SqlDbType.Int);
            DbParam.Add("CustID", CustID, SqlDbType.BigInt);
            DbParam.Add("RoomID", RoomID, SqlDbType.BigInt);
            DbParam.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
            DbParam.Add("OptUserCode", OptUserCode, 20);
            DbParam.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);
            DAccess.Excute(DbParam);
            Dispose();
        }

        /// <summary>
        /// 月结多角度汇总过滤
        /// </summary>
        public DataTable HSPR_FeesCommissMonthLedger_MultiCostItem_Filter(string SQLEx)
        {
            // The whole condition text SQLEx is the only parameter and is sent with the numeric
            // overload at 1000. This method neither builds nor checks it; how it is applied is up
            // to the procedure.
            var DbParam = new DbParamters();
            DbParam.CommandText = "Proc_HSPR_FeesCommissMonthLedger_MultiCostItem_Filter";
            DbParam.CommandType = CommandType.StoredProcedure;
            DbParam.ProcParamters = "@SQLEx";
            DbParam.Add("SQLEx", SQLEx, 1000);
            // Rows come back as a DataTable, which is kept in a local before Dispose() and then
            // returned.
            DataTable dt = DAccess.DataTable(DbParam);
            Dispose();
            return dt;
        }

        /// <summary>
        /// 月结多角度汇总清算收费
        /// </summary>
        public DataTable HSPR_FeesCommissMonthLedger_MultiAccountUpdate(int CommID, string FeeDueDate1, string FeeDueDate2,
            string ChargeDate1, string ChargeDate2, string BuildSNums, int RegionSNum,
            long CustTypeID, long ChargeTypeID, int RoomState, long CustID, long RoomID,
            int FeesDateType, string OptUserCode, string OptCode
           )
        {
            // Unlike the insert and Step methods, this one sends a single RegionSNum int next to
            // the BuildSNums string. The ProcParamters list uses the same singular name, so the
            // two stay matched.
            var DbParam = new DbParamters();
            DbParam.CommandText = "Proc_HSPR_FeesCommissMonthLedger_MultiAccountUpdate";
            DbParam.CommandType = CommandType.StoredProcedure;
            DbParam.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,"
                                    + "@BuildSNums,@RegionSNum,@CustTypeID,@ChargeTypeID,"
                                    + "@RoomState,@CustID,@RoomID,@FeesDateType,@OptUserCode,@OptCode";

            DbParam.Add("CommID", CommID, SqlDbType.Int);
            DbParam.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            DbParam.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            DbParam.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            DbParam.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
            DbParam.Add("BuildSNums", BuildSNums, 2000);
            DbParam.Add("RegionSNum", RegionSNum, SqlDbType.Int);
            DbParam.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            DbParam.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            DbParam.Add("RoomState", RoomState, SqlDbType.Int);
            DbParam.Add("CustID", CustID, SqlDbType.BigInt);
            DbParam.Add("RoomID", RoomID, SqlDbType.BigInt);
            DbParam.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
            DbParam.Add("OptUserCode", OptUserCode, 20);
            DbParam.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);
            // The procedure's rows are handed back unchanged once Dispose() has run.
            DataTable dt = DAccess.DataTable(DbParam);
            Dispose();
            return dt;
        }

        /// <summary>
        /// 月结多角度汇总执行Step
        /// </summary>
        public DataTable HSPR_FeesCommissMonthLedger_MultiAccountUpdateStep(int CommID, string FeeDueDate1,
            string FeeDueDate2, string ChargeDate1, string ChargeDate2, string BuildSNums, string RegionSNums,
            long CustTypeID, long ChargeTypeID, int RoomState, long CustID, long RoomID, int FeesDateType,
            string OptUserCode, string OptCode, int StepNum)
        {
            var DbParam = new DbParamters();
            // StepNum is appended to the base name with no range check. For example, StepNum 3
            // gives Proc_HSPR_FeesCommissMonthLedger_MultiAccountUpdateStep3.
            DbParam.CommandText = "Proc_HSPR_FeesCommissMonthLedger_MultiAccountUpdateStep" + StepNum;
            DbParam.CommandType = CommandType.StoredProcedure;
            // Every step number gets the same 15 parameters with the same types, so each numbered
            // procedure receives an identical argument set.
            DbParam.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,"
                                    + "@BuildSNums,@RegionSNums,@CustTypeID,@ChargeTypeID,"
                                    + "@RoomState,@CustID,@RoomID,@FeesDateType,@OptUserCode,@OptCode";

            DbParam.Add("CommID", CommID, SqlDbType.Int);
            DbParam.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            DbParam.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            DbParam.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            DbParam.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
            DbParam.Add("BuildSNums", BuildSNums, 2000);
            DbParam.Add("RegionSNums", RegionSNums, 2000);
            DbParam.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            DbParam.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            DbParam.Add("RoomState", RoomState, SqlDbType.Int);
            DbParam.Add("CustID", CustID, SqlDbType.BigInt);
            DbParam.Add("RoomID", RoomID, SqlDbType.BigInt);
            DbParam.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
            DbParam.Add("OptUserCode", OptUserCode, 20);
            DbParam.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);
            DataTable dt = DAccess.DataTable(DbParam);
            Dispose();
            return dt;
        }

        /// <summary>
        /// 月结多角度费用更新
        /// </summary>
        public DataTable HSPR_FeesCommissMonthLedger_MultiFeesUpdate(int CommID, string FeeDueDate1, string FeeDueDate2,
            string ChargeDate1, string ChargeDate2, string BuildSNums, int RegionSNum,
            long CustTypeID, long ChargeTypeID, int RoomState, long CustID, long RoomID,
            int FeesDateType, string OptUserCode, string OptCode
           )
        {
            // This method sends exactly the parameters of MultiAccountUpdate, including the
            // singular RegionSNum int, and returns the procedure's rows as a DataTable.
            var DbParam = new DbParamters();
            DbParam.CommandText = "Proc_HSPR_FeesCommissMonthLedger_MultiFeesUpdate";
            DbParam.CommandType = CommandType.StoredProcedure;
            DbParam.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,"
                                    + "@BuildSNums,@RegionSNum,@CustTypeID,@ChargeTypeID,"
                                    + "@RoomState,@CustID,@RoomID,@FeesDateType,@OptUserCode,@OptCode";

            DbParam.Add("CommID", CommID, SqlDbType.Int);
            DbParam.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            DbParam.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            DbParam.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            DbParam.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
            DbParam.Add("BuildSNums", BuildSNums, 2000);
            DbParam.Add("RegionSNum", RegionSNum, SqlDbType.Int);
            DbParam.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            DbParam.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            DbParam.Add("RoomState", RoomState, SqlDbType.Int);
            DbParam.Add("CustID", CustID, SqlDbType.BigInt);
            DbParam.Add("RoomID", RoomID, SqlDbType.BigInt);
            DbParam.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
            DbParam.Add("OptUserCode", OptUserCode, 20);
            DbParam.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);
            DataTable dt = DAccess.DataTable(DbParam);
            Dispose();
            return dt;
        }

        /// <summary>
        /// 月结多角度费用更新一条
        /// </summary>
        public void HSPR_FeesCommissMonthLedger_MultiFeesUpdateOne(int CommID, string FeeDueDate1,
            string FeeDueDate2, string ChargeDate1, string ChargeDate2, string BuildSNums, string RegionSNums,
            long CustTypeID, long ChargeTypeID, int RoomState, long CustID, long RoomID, int FeesDateType,
            string OptUserCode, string OptCode, long TmpCostID, int Num)
        {
            // TmpCostID and Num are added to the 15 Step parameters, making 17 in all. The call
            // goes through Excute, so unlike FeesUpdateOne this method returns nothing.
            var DbParam = new DbParamters();
            DbParam.CommandText = "Proc_HSPR_FeesCommissMonthLedger_MultiFeesUpdateOne";
            DbParam.CommandType = CommandType.StoredProcedure;
            DbParam.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,"
                                    + "@BuildSNums,@RegionSNums,@CustTypeID,@ChargeTypeID,"
                                    + "@RoomState,@CustID,@RoomID,@FeesDateType,@OptUserCode,@OptCode,@TmpCostID,@Num";

            DbParam.Add("CommID", CommID, SqlDbType.Int);
            DbParam.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            DbParam.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            DbParam.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            DbParam.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
            DbParam.Add("BuildSNums", BuildSNums, 2000);
            DbParam.Add("RegionSNums", RegionSNums, 2000);
            DbParam.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            DbParam.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            DbParam.Add("RoomState", RoomState, SqlDbType.Int);
            DbParam.Add("CustID", CustID, SqlDbType.BigInt);
            DbParam.Add("RoomID", RoomID, SqlDbType.BigInt);
            DbParam.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
            DbParam.Add("OptUserCode", OptUserCode, 20);
            DbParam.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);
            DbParam.Add("TmpCostID", TmpCostID, SqlDbType.BigInt);
            DbParam.Add("Num", Num, SqlDbType.Int);
            // No result is read, so the caller learns nothing from this method unless the call
            // throws.
            DAccess.Excute(DbParam);
            Dispose();
        }

        /// <summary>
        /// 月结多角度余额汇总
        /// </summary>
        public void HSPR_FeesCommissMonthLedger_MultiUpdateStatist(int CommID, string UserCode, string FeeDueDate1,
            string FeeDueDate2, string ChargeDate1, string ChargeDate2)
        {
            // The parameter names, types and order match UpdateStatist; only the procedure name
            // differs.
            var DbParam = new DbParamters();
            DbParam.CommandText = "Proc_HSPR_FeesCommissMonthLedger_MultiUpdateStatist";
            DbParam.CommandType = CommandType.StoredProcedure;
            DbParam.ProcParamters = "@CommID,@UserCode,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2";
            DbParam.Add("CommID", CommID, SqlDbType.Int);
            DbParam.Add("UserCode", UserCode, 20);
            DbParam.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            DbParam.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            DbParam.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            DbParam.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
            DAccess.Excute(DbParam);
            Dispose();
        }


        /// <summary>
        /// 费用统计表统计（代收费用明细表）
        /// </summary>
        /// <param name="Cxlb">查询类别：0房产费用，1客户费用</param>
        public void HSPR_FeesIntegrateStatist_Create(int CommID, int Cxlb, string UserCode, long RoomID,
           long CustID, long CostID, int BuildSNum, int RegionSNum, long CustTypeID,
           long ChargeTypeID, string StatStartDate, string StatEndDate, string EndChargeDate
           )
        {
            // Cxlb is passed as a plain int without any check, so any value the caller supplies
            // reaches the procedure as it is.
            var DbParam = new DbParamters();
            DbParam.CommandText = "Proc_HSPR_FeesIntegrateStatist";
            DbParam.CommandType = CommandType.StoredProcedure;
            DbParam.ProcParamters = "@CommID,@Cxlb,@UserCode,@RoomID,@CustID,@CostID,@BuildSNum,"
                                    + "@RegionSNum,@CustTypeID,@ChargeTypeID,@StatStartDate,@StatEndDate,@EndChargeDate";
            // Like the ledger methods, this one takes single BuildSNum and RegionSNum ints and a
            // CostID, sent with the same types as in FeesUpdateOne.
            DbParam.Add("CommID", CommID, SqlDbType.Int);
            DbParam.Add("Cxlb", Cxlb, SqlDbType.Int);
            DbParam.Add("UserCode", UserCode, 20);
            DbParam.Add("RoomID", RoomID, SqlDbType.BigInt);
            DbParam.Add("CustID", CustID, SqlDbType.BigInt);
            DbParam.Add("CostID", CostID, SqlDbType.BigInt);
            DbParam.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            DbParam.Add("RegionSNum", RegionSNum, SqlDbType.Int);
            DbParam.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            DbParam.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            // Three date strings are declared DateTime here, namely StatStartDate, StatEndDate and
            // EndChargeDate, in place of the FeeDueDate and ChargeDate pairs the ledger methods
            // use.
            DbParam.Add("StatStartDate", StatStartDate, SqlDbType.DateTime);
            DbParam.Add("StatEndDate", StatEndDate, SqlDbType.DateTime);
            DbParam.Add("EndChargeDate", EndChargeDate, SqlDbType.DateTime);
            DAccess.Excute(DbParam);
            Dispose();
        }


        /// <summary>
        /// 费用综合统计表过滤
        /// </summary>
        public DataTable HSPR_FeesIntegrateStatist_Base_Filter(ref TbHSPRFeesIntegrateStatist Item)
        {
            // Item is only read. It is assigned to the wrapper's Item and never reassigned here,
            // so the ref leaves the caller's reference as it was.
            var info = new RDAHSPRFeesIntegrateStatist { Item = Item };
            // SQLParamters with DbParamtersEnum.Filter builds the whole command and its parameters
            // from Item. The procedure name and values therefore come from that class and are not
            // set in this method.
            DbParamters DbParam = info.SQLParamters(DbParamtersEnum.Filter);
            // As in the other query methods, the table is taken before Dispose() and then
            // returned.
            DataTable dt = DAccess.DataTable(DbParam);
            Dispose();
            return dt;
        }

        /// <summary>
        /// 费用综合统计表分页查询
        /// </summary>
        public DataTable HSPR_FeesIntegrateStatist_Search_CutPage(out int pageCount, out int Counts,
            string SQLEx, int PageNo, int PageSize)
        {
            // Paging runs through the shared GetProcCutPages helper on the fixed table
            // Tb_HSPR_FeesIntegrateStatist. It selects every column (*), with StatID as both
            // primary key and sort key.
            DataTable dt = null;
            string TableName = "Tb_HSPR_FeesIntegrateStatist";
            string FieldKey = "*";
            string PrimaryKey = "StatID";
            var SQLType = 0;
            string CondInof;
            string SortKey;
            int ReverseSort;
            // CondInof starts with a single space and SQLEx is appended to it. For example, SQLEx
            // " and CommID=5" becomes "  and CommID=5", while a null or empty SQLEx leaves just
            // the space.
            CondInof = " ";
            CondInof += SQLEx;
            SortKey = "StatID";
            // SQLType and ReverseSort are both passed as 0, and GetProcCutPages decides what that
            // value selects.
            ReverseSort = 0;
            // GetProcCutPages takes Counts first and pageCount second, the reverse of this
            // method's own out parameters. The names, not the positions, carry the totals back to
            // the caller. PageSize also comes before PageNo in this call.
            dt = GetProcCutPages(out Counts, out pageCount, TableName, FieldKey,
               PageSize, PageNo, PrimaryKey, SQLType, CondInof, SortKey, ReverseSort);

            return dt;
        }

        /// <summary>
        /// 费用收取概要表过滤
        /// </summary>
        public DataTable HSPR_FeesColligateStatist_Filter(string SQLEx)
        {
            // The shape matches the month-ledger filter: one condition string sent with the
            // numeric overload at 1000, run through DataTable, with no checking here.
            var DbParam = new DbParamters();
            DbParam.CommandText = "Proc_HSPR_FeesColligateStatist_Filter";
            DbParam.CommandType = CommandType.StoredProcedure;
            DbParam.ProcParamters = "@SQLEx";
            DbParam.Add("SQLEx", SQLEx, 1000);
            DataTable dt = DAccess.DataTable(DbParam);
            Dispose();
            return dt;
        }

        /// <summary>
        /// 费用收取概要表数据插入更新
        /// </summary>
        public void HSPR_FeesColligateStatist_InsUpdate(int CommID, string UserCode, string FeeDueDate1,
            string FeeDueDate2, string ChargeDate1, string ChargeDate2, int StatType, long CostID,
            long StanID, decimal BefDueAmount, decimal CurDueAmount, decimal AftDueAmount,
            decimal BefPaidAmount, decimal CurPaidAmount, decimal AftPaidAmount,
            decimal BefWaivAmount, decimal CurWaivAmount, decimal AftWaivAmount,
            decimal BefPrecAmount, decimal CurPrecAmount, decimal AftPrecAmount,
            decimal BefRefundAmount, decimal CurRefundAmount, decimal AftRefundAmount,
            decimal BefDebtsAmount, decimal CurDebtsAmount, decimal AftDebtsAmount,
            decimal BefExpenseAmount, decimal CurExpenseAmount, decimal AftExpenseAmount,
            decimal BefPaidBefAmount, decimal BefWaivBefAmount, decimal BefPrecBefAmount,
            decimal BefRefundBefAmount, decimal BefExpenseBefAmount
           )
        {
            // The procedure receives 35 values. These are six scope fields, then StatType, CostID
            // and StanID, then Bef/Cur/Aft triples for the Due, Paid, Waiv, Prec, Refund, Debts
            // and Expense amounts, and finally five BefXBefAmount values.
            var DbParam = new DbParamters();
            DbParam.CommandText = "Proc_HSPR_FeesColligateStatist_InsUpdate";
            DbParam.CommandType = CommandType.StoredProcedure;
            DbParam.ProcParamters = "@CommID,@UserCode,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,"
                                    + "@StatType,@CostID,@StanID,"
                                    + "@BefDueAmount,@CurDueAmount,@AftDueAmount,@BefPaidAmount,"
                                    + "@CurPaidAmount,@AftPaidAmount,@BefWaivAmount,@CurWaivAmount,"
                                    + "@AftWaivAmount,@BefPrecAmount,@CurPrecAmount,@AftPrecAmount,"
                                    + "@BefRefundAmount,@CurRefundAmount,@AftRefundAmount,@BefDebtsAmount,"
                                    + "@CurDebtsAmount,@AftDebtsAmount,@BefExpenseAmount,@CurExpenseAmount,"
                                    + "@AftExpenseAmount,@BefPaidBefAmount,@BefWaivBefAmount,@BefPrecBefAmount,"
                                    + "@BefRefundBefAmount,@BefExpenseBefAmount";

            DbParam.Add("CommID", CommID, SqlDbType.Int);
            DbParam.Add("UserCode", UserCode, 20);
            DbParam.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            DbParam.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            DbParam.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            DbParam.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
            // StatType is an int argument declared SmallInt, so it must lie between -32768 and
            // 32767 to fit.
            DbParam.Add("StatType", StatType, SqlDbType.SmallInt);
            DbParam.Add("CostID", CostID, SqlDbType.BigInt);
            DbParam.Add("StanID", StanID, SqlDbType.BigInt);
            // Every amount is declared SqlDbType.Decimal with no precision or scale given in this
            // call, so any rounding is settled past this method.
            DbParam.Add("BefDueAmount", BefDueAmount, SqlDbType.Decimal);
            DbParam.Add("CurDueAmount", CurDueAmount, SqlDbType.Decimal);
            DbParam.Add("AftDueAmount", AftDueAmount, SqlDbType.Decimal);
            DbParam.Add("BefPaidAmount", BefPaidAmount, SqlDbType.Decimal);
            DbParam.Add("CurPaidAmount", CurPaidAmount, SqlDbType.Decimal);
            DbParam.Add("AftPaidAmount", AftPaidAmount, SqlDbType.Decimal);
            DbParam.Add("BefWaivAmount", BefWaivAmount, SqlDbType.Decimal);
            DbParam.Add("CurWaivAmount", CurWaivAmount, SqlDbType.Decimal);
            DbParam.Add("AftWaivAmount", AftWaivAmount, SqlDbType.Decimal);
            DbParam.Add("BefPrecAmount", BefPrecAmount, SqlDbType.Decimal);
            DbParam.Add("CurPrecAmount", CurPrecAmount, SqlDbType.Decimal);
            DbParam.Add("AftPrecAmount", AftPrecAmount, SqlDbType.Decimal);
            DbParam.Add("BefRefundAmount", BefRefundAmount, SqlDbType.Decimal);
            DbParam.Add("CurRefundAmount", CurRefundAmount, SqlDbType.Decimal);
            DbParam.Add("AftRefundAmount", AftRefundAmount, SqlDbType.Decimal);
            DbParam.Add("BefDebtsAmount", BefDebtsAmount, SqlDbType.Decimal);
            DbParam.Add("CurDebtsAmount", CurDebtsAmount, SqlDbType.Decimal);
            DbParam.Add("AftDebtsAmount", AftDebtsAmount, SqlDbType.Decimal);
            DbParam.Add("BefExpenseAmount", BefExpenseAmount, SqlDbType.Decimal);
            DbParam.Add("CurExpenseAmount", CurExpenseAmount, SqlDbType.Decimal);
            DbParam.Add("AftExpenseAmount", AftExpenseAmount, SqlDbType.Decimal);
            DbParam.Add("BefPaidBefAmount", BefPaidBefAmount, SqlDbType.Decimal);
            DbParam.Add("BefWaivBefAmount", BefWaivBefAmount, SqlDbType.Decimal);
            DbParam.Add("BefPrecBefAmount", BefPrecBefAmount, SqlDbType.Decimal);
            DbParam.Add("BefRefundBefAmount", BefRefundBefAmount, SqlDbType.Decimal);
            DbParam.Add("BefExpenseBefAmount", BefExpenseBefAmount, SqlDbType.Decimal);
            // Excute returns nothing to the caller, so whether the procedure inserted or updated
            // is not reported back.
            DAccess.Excute(DbParam);
            Dispose();
        }

        /// <summary>
        /// 删除费用收取概表
        /// </summary>
        public void HSPR_FeesColligateStatist_DeleteMain(int CommID, string UserCode)
        {
            // Like MultiDeleteMain, this method sends only CommID and UserCode and leaves the
            // scope of the deletion to the procedure.
            var DbParam = new DbParamters();
            DbParam.CommandText = "Proc_HSPR_FeesColligateStatist_DeleteMain";
            DbParam.CommandType = CommandType.StoredProcedure;
            DbParam.ProcParamters = "@CommID,@UserCode";
            DbParam.Add("CommID", CommID, SqlDbType.Int);
            DbParam.Add("UserCode", UserCode, 20);
            // The call runs through Excute and Dispose() follows, so no result reaches the caller.
            DAccess.Excute(DbParam);
            Dispose();
        }
    }
}

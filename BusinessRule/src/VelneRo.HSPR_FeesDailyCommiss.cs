/*
 * Runs a set of stored procedures that return fee statistics and filtered report rows as
 * DataTables, as methods of the partial class VelneRo. Every public method follows one path: build
 * a new DbParamters, name the procedure, list its parameter names in order, add the values with
 * their SQL types, execute through DAccess.DataTable, call Dispose and return the table. The
 * methods keep no fields of their own; they rely on DAccess and Dispose from elsewhere in the
 * class. All of them pass the same ten leading filters and differ only in the procedure called and
 * which of RoomState, CostIDs, PeriodType and IsHis they append.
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
        #region 财务查询 -统计 报表过滤
        /// <summary>
        /// 按应缴 统计 报表条件过滤   
        /// </summary>
        public DataTable HSPR_FeesDailyCommiss_PrecFilter(int CommID, string UserCode, string ChargeMode, 
            long CustTypeID, long ChargeTypeID, string StateDate, string EndDate, string FlagKeyAll, int BuildSNum, int RegionSNum, int RoomState,string CostIDs)
        {
            // A new DbParamters is created on each call, so no parameters or command text carry
            // over from an earlier query made through this object.
            DbParamters lstParam = new DbParamters();
            // The procedure name is the only thing that sets this method apart from
            // HSPR_FeesDailyCommiss_PrecAutoFilter below, which takes the same twelve arguments
            // and binds them the same way.
            lstParam.CommandText = "Proc_HSPR_FeesDailyCommiss_PrecFilter";
            // StoredProcedure makes CommandText a procedure name rather than SQL text.
            lstParam.CommandType = CommandType.StoredProcedure;
            // This comma-separated list carries the @-prefixed names in the same order as the Add
            // calls below, whose names omit the @. Adding, removing or reordering a parameter
            // means changing both places so that the list and the added values stay in step.
            lstParam.ProcParamters = "@CommID,@UserCode,@ChargeMode,@CustTypeID,@ChargeTypeID,@StateDate,@EndDate,@FlagKeyAll,@BuildSNum,@RegionSNum,@RoomState,@CostIDs";

            // CommID goes in as Int, and CustTypeID and ChargeTypeID go in as BigInt, matching the
            // C# int and long arguments, so no narrowing happens on these.
            lstParam.Add("CommID", CommID, SqlDbType.Int);
            // UserCode and FlagKeyAll use the Add overload that takes the number 20 instead of a
            // SqlDbType, unlike the other string arguments here.
            lstParam.Add("UserCode", UserCode, 20);
            // ChargeMode uses the two-argument Add overload with no type given, so its SQL type is
            // left to DbParamters; the method passes the string on unchanged, null included.
            lstParam.Add("ChargeMode", ChargeMode);
            lstParam.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            lstParam.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            // StateDate and EndDate arrive as strings but are tagged DateTime. This method does no
            // parsing, format check or check that the start comes before the end, so an empty or
            // malformed string is not caught here.
            lstParam.Add("StateDate", StateDate, SqlDbType.DateTime);
            lstParam.Add("EndDate", EndDate, SqlDbType.DateTime);
            lstParam.Add("FlagKeyAll", FlagKeyAll, 20);
            // BuildSNum, RegionSNum and RoomState are sent as Int, the same width as their C#
            // type, so any int value reaches the procedure as given.
            lstParam.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            lstParam.Add("RegionSNum", RegionSNum, SqlDbType.Int);
            lstParam.Add("RoomState", RoomState, SqlDbType.Int);
            // CostIDs is passed as a single NVarChar string with no length argument. The method
            // neither splits nor checks it, so whatever list format the procedure reads has to be
            // built by the caller.
            lstParam.Add("CostIDs", CostIDs, SqlDbType.NVarChar);

            // DAccess.DataTable runs the procedure with the parameters assembled above and returns
            // its rows as a DataTable. The caller receives that table with no filtering or
            // reshaping in between.
            DataTable recordSet = DAccess.DataTable(lstParam);
            // Dispose runs only after the result is in hand. There is no try/finally, so if
            // DAccess.DataTable throws, this line is skipped and the exception reaches the caller.
            Dispose();
            return recordSet;
        }
        
        /// <summary>
        /// 按应缴 统计 报表条件过滤   
        /// </summary>
        public DataTable HSPR_FeesDailyCommiss_PrecAutoFilter(int CommID, string UserCode, string ChargeMode,
            long CustTypeID, long ChargeTypeID, string StateDate, string EndDate, string FlagKeyAll, int BuildSNum, int RegionSNum, int RoomState, string CostIDs)
        {
            // The construction matches HSPR_FeesDailyCommiss_PrecFilter: every argument, type and
            // position is the same, and only the procedure named on the next line differs.
            DbParamters lstParam = new DbParamters();
            // Because the two methods share a signature, calling the wrong one still compiles and
            // runs; the procedure name is all that tells them apart.
            lstParam.CommandText = "Proc_HSPR_FeesDailyCommiss_PrecAutoFilter";
            lstParam.CommandType = CommandType.StoredProcedure;
            // The twelve names in this list pair one to one with the twelve Add calls below.
            lstParam.ProcParamters = "@CommID,@UserCode,@ChargeMode,@CustTypeID,@ChargeTypeID,@StateDate,@EndDate,@FlagKeyAll,@BuildSNum,@RegionSNum,@RoomState,@CostIDs";

            lstParam.Add("CommID", CommID, SqlDbType.Int);
            lstParam.Add("UserCode", UserCode, 20);
            lstParam.Add("ChargeMode", ChargeMode);
            lstParam.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            lstParam.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            // The date strings are again tagged DateTime and passed through without any check on
            // format or order.
            lstParam.Add("StateDate", StateDate, SqlDbType.DateTime);
            lstParam.Add("EndDate", EndDate, SqlDbType.DateTime);
            lstParam.Add("FlagKeyAll", FlagKeyAll, 20);
            lstParam.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            lstParam.Add("RegionSNum", RegionSNum, SqlDbType.Int);
            lstParam.Add("RoomState", RoomState, SqlDbType.Int);
            // CostIDs is the last parameter here, as in the list above; moving it in one place
            // without the other breaks the pairing.
            lstParam.Add("CostIDs", CostIDs, SqlDbType.NVarChar);

            DataTable recordSet = DAccess.DataTable(lstParam);
            Dispose();
            return recordSet;
        }

        /// <summary>
        /// 按应缴 统计 报表条件过滤   
        /// </summary>
        public DataTable HSPR_FeesDailyCommiss_PrecAccountStat(int CommID, string UserCode, string ChargeMode,
            long CustTypeID, long ChargeTypeID, string StateDate, string EndDate, string FlagKeyAll, int BuildSNum, int RegionSNum,int IsHis)
        {
            DbParamters lstParam = new DbParamters();
            lstParam.CommandText = "Proc_HSPR_FeesDailyCommiss_PrecAccountStat";
            lstParam.CommandType = CommandType.StoredProcedure;
            // This variant drops RoomState and CostIDs and ends with IsHis instead, giving eleven
            // parameters in total.
            lstParam.ProcParamters = "@CommID,@UserCode,@ChargeMode,@CustTypeID,@ChargeTypeID,@StateDate,@EndDate,@FlagKeyAll,@BuildSNum,@RegionSNum,@IsHis";

            // The first ten parameters, from CommID through RegionSNum, are added with the same
            // names and types in every method of this class.
            lstParam.Add("CommID", CommID, SqlDbType.Int);
            lstParam.Add("UserCode", UserCode, 20);
            lstParam.Add("ChargeMode", ChargeMode);
            lstParam.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            lstParam.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            lstParam.Add("StateDate", StateDate, SqlDbType.DateTime);
            lstParam.Add("EndDate", EndDate, SqlDbType.DateTime);
            lstParam.Add("FlagKeyAll", FlagKeyAll, 20);
            lstParam.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            lstParam.Add("RegionSNum", RegionSNum, SqlDbType.Int);
            // IsHis is a C# int but is sent as SmallInt, which holds -32768 to 32767. A value such
            // as 1 fits, while 40000 is accepted by the method signature but lies outside the
            // declared SQL type.
            lstParam.Add("IsHis", IsHis, SqlDbType.SmallInt);

            // The returned table comes straight from the procedure; nothing in this method
            // inspects IsHis or picks a different procedure because of it.
            DataTable recordSet = DAccess.DataTable(lstParam);
            Dispose();
            return recordSet;
        }

        /// <summary>
        /// 按已收 统计 报表条件过滤   
        /// </summary>
        public DataTable HSPR_FeesDailyCommiss_PrecAccountStats(int CommID, string UserCode, string ChargeMode,
            long CustTypeID, long ChargeTypeID, string StateDate, string EndDate, string FlagKeyAll, int BuildSNum, int RegionSNum)
        {
            DbParamters lstParam = new DbParamters();
            // This method differs from HSPR_FeesDailyCommiss_PrecAccountStat only by the trailing
            // s in the procedure name and by having no IsHis argument, so it binds just the ten
            // shared filters.
            lstParam.CommandText = "Proc_HSPR_FeesDailyCommiss_PrecAccountStats";
            lstParam.CommandType = CommandType.StoredProcedure;
            // There are ten names here, ending at RegionSNum; a new parameter would have to extend
            // both this list and the Add calls.
            lstParam.ProcParamters = "@CommID,@UserCode,@ChargeMode,@CustTypeID,@ChargeTypeID,@StateDate,@EndDate,@FlagKeyAll,@BuildSNum,@RegionSNum";

            lstParam.Add("CommID", CommID, SqlDbType.Int);
            lstParam.Add("UserCode", UserCode, 20);
            lstParam.Add("ChargeMode", ChargeMode);
            lstParam.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            lstParam.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            lstParam.Add("StateDate", StateDate, SqlDbType.DateTime);
            lstParam.Add("EndDate", EndDate, SqlDbType.DateTime);
            lstParam.Add("FlagKeyAll", FlagKeyAll, 20);
            lstParam.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            lstParam.Add("RegionSNum", RegionSNum, SqlDbType.Int);

            DataTable recordSet = DAccess.DataTable(lstParam);
            Dispose();
            return recordSet;
        }
       
        /// <summary>
        /// 按已收 统计 报表条件过滤   
        /// </summary>
        public DataTable HSPR_FeesDailyCommiss_PrecPaidStat(int CommID, string UserCode, string ChargeMode,
            long CustTypeID, long ChargeTypeID, string StateDate, string EndDate, string FlagKeyAll, int BuildSNum, int RegionSNum, int PeriodType, int IsHis)
        {
            DbParamters lstParam = new DbParamters();
            lstParam.CommandText = "Proc_HSPR_FeesDailyCommiss_PrecPaidStat";
            lstParam.CommandType = CommandType.StoredProcedure;
            // There are twelve parameters: the ten shared filters, then PeriodType and then IsHis,
            // in that order in both this list and the Add calls.
            lstParam.ProcParamters = "@CommID,@UserCode,@ChargeMode,@CustTypeID,@ChargeTypeID,@StateDate,@EndDate,@FlagKeyAll,@BuildSNum,@RegionSNum,@PeriodType,@IsHis";

            lstParam.Add("CommID", CommID, SqlDbType.Int);
            lstParam.Add("UserCode", UserCode, 20);
            lstParam.Add("ChargeMode", ChargeMode);
            lstParam.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            lstParam.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            lstParam.Add("StateDate", StateDate, SqlDbType.DateTime);
            lstParam.Add("EndDate", EndDate, SqlDbType.DateTime);
            lstParam.Add("FlagKeyAll", FlagKeyAll, 20);
            lstParam.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            lstParam.Add("RegionSNum", RegionSNum, SqlDbType.Int);
            // PeriodType and IsHis both narrow from C# int to SmallInt, so only values from -32768
            // to 32767 fit the type they are declared with.
            lstParam.Add("PeriodType", PeriodType, SqlDbType.SmallInt);
            lstParam.Add("IsHis", IsHis, SqlDbType.SmallInt);

            DataTable recordSet = DAccess.DataTable(lstParam);
            Dispose();
            return recordSet;
        }

        /// <summary>
        /// 按退金额 统计 报表条件过滤   
        /// </summary>
        public DataTable HSPR_FeesDailyCommiss_PrecRefundStat(int CommID, string UserCode, string ChargeMode,
            long CustTypeID, long ChargeTypeID, string StateDate, string EndDate, string FlagKeyAll, int BuildSNum, int RegionSNum, int PeriodType, int IsHis)
        {
            DbParamters lstParam = new DbParamters();
            // The signature and binding are the same as in HSPR_FeesDailyCommiss_PrecPaidStat;
            // only this procedure name differs.
            lstParam.CommandText = "Proc_HSPR_FeesDailyCommiss_PrecRefundStat";
            lstParam.CommandType = CommandType.StoredProcedure;
            lstParam.ProcParamters = "@CommID,@UserCode,@ChargeMode,@CustTypeID,@ChargeTypeID,@StateDate,@EndDate,@FlagKeyAll,@BuildSNum,@RegionSNum,@PeriodType,@IsHis";

            lstParam.Add("CommID", CommID, SqlDbType.Int);
            lstParam.Add("UserCode", UserCode, 20);
            lstParam.Add("ChargeMode", ChargeMode);
            lstParam.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            lstParam.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            lstParam.Add("StateDate", StateDate, SqlDbType.DateTime);
            lstParam.Add("EndDate", EndDate, SqlDbType.DateTime);
            lstParam.Add("FlagKeyAll", FlagKeyAll, 20);
            lstParam.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            lstParam.Add("RegionSNum", RegionSNum, SqlDbType.Int);
            // PeriodType is added before IsHis, in the same order as in the list above; keep the
            // two in that order if either changes.
            lstParam.Add("PeriodType", PeriodType, SqlDbType.SmallInt);
            lstParam.Add("IsHis", IsHis, SqlDbType.SmallInt);

            DataTable recordSet = DAccess.DataTable(lstParam);
            Dispose();
            return recordSet;
        }
        
        /// <summary>
        /// 按预收费转出 统计 报表条件过滤   
        /// </summary>
        public DataTable HSPR_FeesDailyCommiss_OffsetPreStat(int CommID, string UserCode, string ChargeMode,
            long CustTypeID, long ChargeTypeID, string StateDate, string EndDate, string FlagKeyAll, int BuildSNum, int RegionSNum, int PeriodType, int IsHis)
        {
            DbParamters lstParam = new DbParamters();
            // This is another method with the PeriodType and IsHis pair. Its arguments line up
            // with HSPR_FeesDailyCommiss_PrecPaidStat and HSPR_FeesDailyCommiss_PrecRefundStat,
            // and the procedure name is what selects the statistic.
            lstParam.CommandText = "Proc_HSPR_FeesDailyCommiss_OffsetPreStat";
            lstParam.CommandType = CommandType.StoredProcedure;
            lstParam.ProcParamters = "@CommID,@UserCode,@ChargeMode,@CustTypeID,@ChargeTypeID,@StateDate,@EndDate,@FlagKeyAll,@BuildSNum,@RegionSNum,@PeriodType,@IsHis";

            lstParam.Add("CommID", CommID, SqlDbType.Int);
            lstParam.Add("UserCode", UserCode, 20);
            lstParam.Add("ChargeMode", ChargeMode);
            lstParam.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            lstParam.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            lstParam.Add("StateDate", StateDate, SqlDbType.DateTime);
            lstParam.Add("EndDate", EndDate, SqlDbType.DateTime);
            lstParam.Add("FlagKeyAll", FlagKeyAll, 20);
            lstParam.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            lstParam.Add("RegionSNum", RegionSNum, SqlDbType.Int);
            lstParam.Add("PeriodType", PeriodType, SqlDbType.SmallInt);
            lstParam.Add("IsHis", IsHis, SqlDbType.SmallInt);

            // The table is returned as the procedure produced it, whatever its columns.
            DataTable recordSet = DAccess.DataTable(lstParam);
            Dispose();
            return recordSet;
        }
       
        /// <summary>
        /// 按预存冲抵 统计 报表条件过滤   
        /// </summary>
        public DataTable HSPR_FeesDailyCommiss_OffsetPreDelStat(int CommID, string UserCode, string ChargeMode,
            long CustTypeID, long ChargeTypeID, string StateDate, string EndDate, string FlagKeyAll, int BuildSNum, int RegionSNum, int PeriodType, int IsHis)
        {
            DbParamters lstParam = new DbParamters();
            // This method has the same twelve-argument shape as
            // HSPR_FeesDailyCommiss_OffsetPreStat; its procedure name differs from that one by the
            // Del segment.
            lstParam.CommandText = "Proc_HSPR_FeesDailyCommiss_OffsetPreDelStat";
            lstParam.CommandType = CommandType.StoredProcedure;
            lstParam.ProcParamters = "@CommID,@UserCode,@ChargeMode,@CustTypeID,@ChargeTypeID,@StateDate,@EndDate,@FlagKeyAll,@BuildSNum,@RegionSNum,@PeriodType,@IsHis";

            lstParam.Add("CommID", CommID, SqlDbType.Int);
            lstParam.Add("UserCode", UserCode, 20);
            lstParam.Add("ChargeMode", ChargeMode);
            lstParam.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            lstParam.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            lstParam.Add("StateDate", StateDate, SqlDbType.DateTime);
            lstParam.Add("EndDate", EndDate, SqlDbType.DateTime);
            lstParam.Add("FlagKeyAll", FlagKeyAll, 20);
            lstParam.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            lstParam.Add("RegionSNum", RegionSNum, SqlDbType.Int);
            lstParam.Add("PeriodType", PeriodType, SqlDbType.SmallInt);
            lstParam.Add("IsHis", IsHis, SqlDbType.SmallInt);

            DataTable recordSet = DAccess.DataTable(lstParam);
            Dispose();
            return recordSet;
        }
        #endregion

        #region 财务查询 -统计  按已收统计
        /// <summary>
        /// 按已收 统计 报表条件过滤   
        /// </summary>
        public DataTable HSPR_FeesDailyCommiss_PrecPaidStats(int CommID, string UserCode, string ChargeMode,
            long CustTypeID, long ChargeTypeID, string StateDate, string EndDate, string FlagKeyAll, int BuildSNum, int RegionSNum, int PeriodType)
        {
            DbParamters lstParam = new DbParamters();
            // This procedure takes PeriodType but no IsHis, so it binds eleven parameters. It is
            // the counterpart of HSPR_FeesDailyCommiss_PrecPaidStat without that last argument.
            lstParam.CommandText = "Proc_HSPR_FeesDailyCommiss_PrecPaidStats";
            lstParam.CommandType = CommandType.StoredProcedure;
            lstParam.ProcParamters = "@CommID,@UserCode,@ChargeMode,@CustTypeID,@ChargeTypeID,@StateDate,@EndDate,@FlagKeyAll,@BuildSNum,@RegionSNum,@PeriodType";

            lstParam.Add("CommID", CommID, SqlDbType.Int);
            lstParam.Add("UserCode", UserCode, 20);
            lstParam.Add("ChargeMode", ChargeMode);
            lstParam.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            lstParam.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            lstParam.Add("StateDate", StateDate, SqlDbType.DateTime);
            lstParam.Add("EndDate", EndDate, SqlDbType.DateTime);
            lstParam.Add("FlagKeyAll", FlagKeyAll, 20);
            lstParam.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            lstParam.Add("RegionSNum", RegionSNum, SqlDbType.Int);
            // PeriodType is the final parameter and is sent as SmallInt even though the method
            // takes an int, so values outside -32768 to 32767 do not fit the declared type.
            lstParam.Add("PeriodType", PeriodType, SqlDbType.SmallInt);

            DataTable recordSet = DAccess.DataTable(lstParam);
            Dispose();
            return recordSet;
        }
        #endregion

        #region 财务查询 -统计 按预收费转出  报表条件过滤   
        /// <summary>
        /// 按预收费转出 统计 报表条件过滤   
        /// </summary>
        public DataTable HSPR_FeesDailyCommiss_OffsetPreStats(int CommID, string UserCode, string ChargeMode,
            long CustTypeID, long ChargeTypeID, string StateDate, string EndDate, string FlagKeyAll, int BuildSNum, int RegionSNum, int PeriodType)
        {
            DbParamters lstParam = new DbParamters();
            // This is the counterpart of HSPR_FeesDailyCommiss_OffsetPreStat without IsHis: the
            // ten shared filters plus PeriodType.
            lstParam.CommandText = "Proc_HSPR_FeesDailyCommiss_OffsetPreStats";
            lstParam.CommandType = CommandType.StoredProcedure;
            lstParam.ProcParamters = "@CommID,@UserCode,@ChargeMode,@CustTypeID,@ChargeTypeID,@StateDate,@EndDate,@FlagKeyAll,@BuildSNum,@RegionSNum,@PeriodType";

            lstParam.Add("CommID", CommID, SqlDbType.Int);
            lstParam.Add("UserCode", UserCode, 20);
            lstParam.Add("ChargeMode", ChargeMode);
            lstParam.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            lstParam.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            lstParam.Add("StateDate", StateDate, SqlDbType.DateTime);
            lstParam.Add("EndDate", EndDate, SqlDbType.DateTime);
            lstParam.Add("FlagKeyAll", FlagKeyAll, 20);
            lstParam.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            lstParam.Add("RegionSNum", RegionSNum, SqlDbType.Int);
            lstParam.Add("PeriodType", PeriodType, SqlDbType.SmallInt);

            DataTable recordSet = DAccess.DataTable(lstParam);
            Dispose();
            return recordSet;
        }

        /// <summary>
        /// 按预存冲抵 统计 报表条件过滤   
        /// </summary>
        public DataTable HSPR_FeesDailyCommiss_OffsetPreDelStats(int CommID, string UserCode, string ChargeMode,
            long CustTypeID, long ChargeTypeID, string StateDate, string EndDate, string FlagKeyAll, int BuildSNum, int RegionSNum, int PeriodType)
        {
            DbParamters lstParam = new DbParamters();
            // This is the counterpart of HSPR_FeesDailyCommiss_OffsetPreDelStat without IsHis, and
            // it is bound the same way as HSPR_FeesDailyCommiss_OffsetPreStats.
            lstParam.CommandText = "Proc_HSPR_FeesDailyCommiss_OffsetPreDelStats";
            lstParam.CommandType = CommandType.StoredProcedure;
            lstParam.ProcParamters = "@CommID,@UserCode,@ChargeMode,@CustTypeID,@ChargeTypeID,@StateDate,@EndDate,@FlagKeyAll,@BuildSNum,@RegionSNum,@PeriodType";

            lstParam.Add("CommID", CommID, SqlDbType.Int);
            lstParam.Add("UserCode", UserCode, 20);
            lstParam.Add("ChargeMode", ChargeMode);
            lstParam.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            lstParam.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            lstParam.Add("StateDate", StateDate, SqlDbType.DateTime);
            lstParam.Add("EndDate", EndDate, SqlDbType.DateTime);
            lstParam.Add("FlagKeyAll", FlagKeyAll, 20);
            lstParam.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            lstParam.Add("RegionSNum", RegionSNum, SqlDbType.Int);
            lstParam.Add("PeriodType", PeriodType, SqlDbType.SmallInt);

            DataTable recordSet = DAccess.DataTable(lstParam);
            Dispose();
            return recordSet;
        }
        #endregion

        #region 按余额过滤   
        /// <summary>
        /// 按余额过滤
        /// </summary>
        public DataTable HSPR_FeesDailyCommiss_SurplusFilter(int CommID, string UserCode, string ChargeMode,
            long CustTypeID, long ChargeTypeID, string StateDate, string EndDate, string FlagKeyAll, int BuildSNum, int RegionSNum, int RoomState)
        {
            DbParamters lstParam = new DbParamters();
            // This method binds the ten shared filters plus RoomState, with no CostIDs, PeriodType
            // or IsHis. Four of the five methods in the next region use the same eleven-argument
            // shape.
            lstParam.CommandText = "Proc_HSPR_FeesDailyCommiss_SurplusFilter";
            lstParam.CommandType = CommandType.StoredProcedure;
            lstParam.ProcParamters = "@CommID,@UserCode,@ChargeMode,@CustTypeID,@ChargeTypeID,@StateDate,@EndDate,@FlagKeyAll,@BuildSNum,@RegionSNum,@RoomState";

            lstParam.Add("CommID", CommID, SqlDbType.Int);
            lstParam.Add("UserCode", UserCode, 20);
            lstParam.Add("ChargeMode", ChargeMode);
            lstParam.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            lstParam.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            lstParam.Add("StateDate", StateDate, SqlDbType.DateTime);
            lstParam.Add("EndDate", EndDate, SqlDbType.DateTime);
            lstParam.Add("FlagKeyAll", FlagKeyAll, 20);
            lstParam.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            lstParam.Add("RegionSNum", RegionSNum, SqlDbType.Int);
            // RoomState is sent as Int, unlike PeriodType and IsHis in the methods above, which go
            // as SmallInt.
            lstParam.Add("RoomState", RoomState, SqlDbType.Int);

            DataTable recordSet = DAccess.DataTable(lstParam);
            // Every method here ends this way, so by the time any of them returns a table, Dispose
            // has already been called on this instance.
            Dispose();
            return recordSet;
        }
        #endregion

        #region 按收支模式（按日每日日报）
        /// <summary>
        /// 按收支模式
        /// </summary>
        public DataTable HSPR_FeesDailyCommiss_ModeFilter(int CommID, string UserCode, string ChargeMode,
            long CustTypeID, long ChargeTypeID, string StateDate, string EndDate, string FlagKeyAll, int BuildSNum, int RegionSNum, int RoomState)
        {
            DbParamters lstParam = new DbParamters();
            // The eleven arguments are bound exactly as in HSPR_FeesDailyCommiss_SurplusFilter;
            // only the procedure name differs.
            lstParam.CommandText = "Proc_HSPR_FeesDailyCommiss_ModeFilter";
            lstParam.CommandType = CommandType.StoredProcedure;
            lstParam.ProcParamters = "@CommID,@UserCode,@ChargeMode,@CustTypeID,@ChargeTypeID,@StateDate,@EndDate,@FlagKeyAll,@BuildSNum,@RegionSNum,@RoomState";

            lstParam.Add("CommID", CommID, SqlDbType.Int);
            lstParam.Add("UserCode", UserCode, 20);
            lstParam.Add("ChargeMode", ChargeMode);
            lstParam.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            lstParam.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            lstParam.Add("StateDate", StateDate, SqlDbType.DateTime);
            lstParam.Add("EndDate", EndDate, SqlDbType.DateTime);
            lstParam.Add("FlagKeyAll", FlagKeyAll, 20);
            lstParam.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            lstParam.Add("RegionSNum", RegionSNum, SqlDbType.Int);
            lstParam.Add("RoomState", RoomState, SqlDbType.Int);

            DataTable recordSet = DAccess.DataTable(lstParam);
            Dispose();
            return recordSet;
        }

        /// <summary>
        /// 按收支模式 银行账户
        /// </summary>
        public DataTable HSPR_FeesDailyCommissBankAccount_ModeFilter(int CommID, string UserCode, string ChargeMode,
            long CustTypeID, long ChargeTypeID, string StateDate, string EndDate, string FlagKeyAll, int BuildSNum, int RegionSNum, int RoomState)
        {
            DbParamters lstParam = new DbParamters();
            // The procedure name ends in _Filter while the method name ends in _ModeFilter, so
            // searching the database for the method's name will not turn up this procedure.
            lstParam.CommandText = "Proc_HSPR_FeesDailyCommissBankAccount_Filter";
            lstParam.CommandType = CommandType.StoredProcedure;
            lstParam.ProcParamters = "@CommID,@UserCode,@ChargeMode,@CustTypeID,@ChargeTypeID,@StateDate,@EndDate,@FlagKeyAll,@BuildSNum,@RegionSNum,@RoomState";

            lstParam.Add("CommID", CommID, SqlDbType.Int);
            lstParam.Add("UserCode", UserCode, 20);
            lstParam.Add("ChargeMode", ChargeMode);
            lstParam.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            lstParam.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            lstParam.Add("StateDate", StateDate, SqlDbType.DateTime);
            lstParam.Add("EndDate", EndDate, SqlDbType.DateTime);
            lstParam.Add("FlagKeyAll", FlagKeyAll, 20);
            lstParam.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            lstParam.Add("RegionSNum", RegionSNum, SqlDbType.Int);
            lstParam.Add("RoomState", RoomState, SqlDbType.Int);

            DataTable recordSet = DAccess.DataTable(lstParam);
            Dispose();
            return recordSet;
        }
        /// <summary>
        /// 按收支模式 预存银行账户存入现金统计
        /// </summary>
        public DataTable HSPR_FeesDailyCommissBankAccountPre_ModeFilter(int CommID, string UserCode, string ChargeMode,
            long CustTypeID, long ChargeTypeID, string StateDate, string EndDate, string FlagKeyAll, int BuildSNum, int RegionSNum, int RoomState)
        {
            DbParamters lstParam = new DbParamters();
            // This method has the same shape as HSPR_FeesDailyCommissBankAccount_ModeFilter, with
            // Pre added to both the method and procedure names. The procedure again ends in
            // _Filter rather than _ModeFilter.
            lstParam.CommandText = "Proc_HSPR_FeesDailyCommissBankAccountPre_Filter";
            lstParam.CommandType = CommandType.StoredProcedure;
            lstParam.ProcParamters = "@CommID,@UserCode,@ChargeMode,@CustTypeID,@ChargeTypeID,@StateDate,@EndDate,@FlagKeyAll,@BuildSNum,@RegionSNum,@RoomState";

            lstParam.Add("CommID", CommID, SqlDbType.Int);
            lstParam.Add("UserCode", UserCode, 20);
            lstParam.Add("ChargeMode", ChargeMode);
            lstParam.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            lstParam.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            lstParam.Add("StateDate", StateDate, SqlDbType.DateTime);
            lstParam.Add("EndDate", EndDate, SqlDbType.DateTime);
            lstParam.Add("FlagKeyAll", FlagKeyAll, 20);
            lstParam.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            lstParam.Add("RegionSNum", RegionSNum, SqlDbType.Int);
            lstParam.Add("RoomState", RoomState, SqlDbType.Int);

            DataTable recordSet = DAccess.DataTable(lstParam);
            Dispose();
            return recordSet;
        }
        /// <summary>
        /// 按预交与销项,退租收支模式
        /// </summary>
        public DataTable HSPR_FeesDailyCommiss_AdvanceModeFilter(int CommID, string UserCode, string ChargeMode,
            long CustTypeID, long ChargeTypeID, string StateDate, string EndDate, string FlagKeyAll, int BuildSNum, int RegionSNum, int RoomState)
        {
            DbParamters lstParam = new DbParamters();
            // This is another eleven-argument RoomState variant; its binding matches
            // HSPR_FeesDailyCommiss_ModeFilter and only the procedure differs.
            lstParam.CommandText = "Proc_HSPR_FeesDailyCommiss_AdvanceModeFilter";
            lstParam.CommandType = CommandType.StoredProcedure;
            lstParam.ProcParamters = "@CommID,@UserCode,@ChargeMode,@CustTypeID,@ChargeTypeID,@StateDate,@EndDate,@FlagKeyAll,@BuildSNum,@RegionSNum,@RoomState";

            lstParam.Add("CommID", CommID, SqlDbType.Int);
            lstParam.Add("UserCode", UserCode, 20);
            lstParam.Add("ChargeMode", ChargeMode);
            lstParam.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            lstParam.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            lstParam.Add("StateDate", StateDate, SqlDbType.DateTime);
            lstParam.Add("EndDate", EndDate, SqlDbType.DateTime);
            lstParam.Add("FlagKeyAll", FlagKeyAll, 20);
            lstParam.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            lstParam.Add("RegionSNum", RegionSNum, SqlDbType.Int);
            lstParam.Add("RoomState", RoomState, SqlDbType.Int);

            DataTable recordSet = DAccess.DataTable(lstParam);
            Dispose();
            return recordSet;
        }
        /// <summary>
        /// 按退款支出 收支模式
        /// </summary>
        public DataTable HSPR_FeesDailyCommiss_ModeRefundFilter(int CommID, string UserCode, string ChargeMode,
            long CustTypeID, long ChargeTypeID, string StateDate, string EndDate, string FlagKeyAll, int BuildSNum, int RegionSNum, int RoomState,string CostIDs)
        {
            DbParamters lstParam = new DbParamters();
            // This is the only method in this region that also takes CostIDs, which gives it the
            // same twelve-argument shape as HSPR_FeesDailyCommiss_PrecFilter at the top of the
            // class.
            lstParam.CommandText = "Proc_HSPR_FeesDailyCommiss_ModeRefundFilter";
            lstParam.CommandType = CommandType.StoredProcedure;
            lstParam.ProcParamters = "@CommID,@UserCode,@ChargeMode,@CustTypeID,@ChargeTypeID,@StateDate,@EndDate,@FlagKeyAll,@BuildSNum,@RegionSNum,@RoomState,@CostIDs";

            lstParam.Add("CommID", CommID, SqlDbType.Int);
            lstParam.Add("UserCode", UserCode, 20);
            lstParam.Add("ChargeMode", ChargeMode);
            lstParam.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            lstParam.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            lstParam.Add("StateDate", StateDate, SqlDbType.DateTime);
            lstParam.Add("EndDate", EndDate, SqlDbType.DateTime);
            lstParam.Add("FlagKeyAll", FlagKeyAll, 20);
            lstParam.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            lstParam.Add("RegionSNum", RegionSNum, SqlDbType.Int);
            lstParam.Add("RoomState", RoomState, SqlDbType.Int);
            // CostIDs goes last, as NVarChar with no length, and is passed through unchanged.
            lstParam.Add("CostIDs", CostIDs, SqlDbType.NVarChar);   

            // The result table is returned as the procedure produced it, after Dispose runs on the
            // next line.
            DataTable recordSet = DAccess.DataTable(lstParam);
            Dispose();
            return recordSet;
        }
        #endregion

    }
}

/*
 * Every method here runs one stored procedure for daily fee statistics. Each builds its own
 * DbParamters, names the procedure and lists its parameter names in ProcParamters, then adds each
 * value with either a text size or an SqlDbType. Filter runs through DAccess.DataTable and returns
 * the rows; every other method runs through DAccess.Excute and returns nothing. The six InsUpdate
 * methods take the same thirteen arguments and differ only in the procedure they call. Nothing in
 * this file makes callers run the methods in a set order.
 */
using System;
using System.Data;
using KernelDev.DataAccess;
namespace BusinessRule
{
    public partial class VelneRo
    {
        /// <summary>
        /// 日收费信息过滤
        /// </summary>
        /// <param name="SQL">查询过滤SQL</param>
        /// <param name="UserCode">员工编码</param>
        public DataTable HSPR_FeesDailySysCost_Filter(string SQL, string UserCode)
        {
            // A new parameter set is built on each call, so no parameters are shared between
            // methods or calls.
            DbParamters ProcPara = new DbParamters();
            ProcPara.CommandText = "Proc_HSPR_FeesDailySysCost_Filter";
            ProcPara.CommandType = CommandType.StoredProcedure;
            // This list names the same parameters, in the same order, as the Add calls below; a
            // parameter added to one belongs in the other too.
            ProcPara.ProcParamters = "@SQL,@UserCode";
            // The caller's filter text is sent as a parameter value sized 4000, and the procedure
            // decides how to apply it.
            ProcPara.Add("SQL", SQL, 4000);
            // UserCode is sized 50 here, while the other methods in this file size it 20.
            ProcPara.Add("UserCode", UserCode, 50);
            DataTable Dt = DAccess.DataTable(ProcPara);
            Dispose();
            return Dt;
        }
        /// <summary>
        /// Deletes by community ID and the searching user's code, through Excute, so no rows come
        /// back.
        /// </summary>
        public void HSPR_FeesDailySysCost_DeleteMain(int CommID, string SearchUserCode)
        {
            DbParamters ProcPara = new DbParamters();
            ProcPara.CommandText = "Proc_HSPR_FeesDailySysCost_DeleteMain";
            ProcPara.CommandType = CommandType.StoredProcedure;
            ProcPara.ProcParamters = "@CommID,@SearchUserCode";

            // Numbers use the Add overload that takes an SqlDbType, and text uses the one that
            // takes a size, as 20 on the next line.
            ProcPara.Add("CommID", CommID, System.Data.SqlDbType.Int);
            ProcPara.Add("SearchUserCode", SearchUserCode, 20);

            // Excute is used because nothing is read back from this procedure.
            DAccess.Excute(ProcPara);
            Dispose();
        }
        /// <summary>
        /// 统计
        /// </summary>
        public void HSPR_FeesDailySysCost_PaidInsUpdate(int CommID, string SearchUserCode, string UserCode, string ChargeMode,
           long CustTypeID, long ChargeTypeID, string StartDate, string EndDate, string FlagKeyAll, int BuildSNum, int RegionSNum, int RoomState, int IsHis)
        {
            // This body is repeated in the five methods below, with only CommandText changed; a
            // new parameter has to be added to all six to keep them alike.
            DbParamters ProcPara = new DbParamters();
            ProcPara.CommandText = "Proc_HSPR_FeesDailySysCost_PaidInsUpdate";
            ProcPara.CommandType = CommandType.StoredProcedure;
            // Thirteen names here match the thirteen Add calls below, in order.
            ProcPara.ProcParamters = "@CommID,@SearchUserCode,@UserCode,@ChargeMode,@CustTypeID,@ChargeTypeID,@StartDate,@EndDate,@FlagKeyAll,@BuildSNum,@RegionSNum,@RoomState,@IsHis";

            ProcPara.Add("CommID", CommID, System.Data.SqlDbType.Int);
            // SearchUserCode and UserCode are separate arguments, each sized 20.
            ProcPara.Add("SearchUserCode", SearchUserCode, 20);
            ProcPara.Add("UserCode", UserCode, 20);
            // ChargeMode is sized 4000, while the other text parameters here are sized 20.
            ProcPara.Add("ChargeMode", ChargeMode, 4000);
            // CustTypeID and ChargeTypeID come in as long and go out as BigInt.
            ProcPara.Add("CustTypeID", CustTypeID, System.Data.SqlDbType.BigInt);
            ProcPara.Add("ChargeTypeID", ChargeTypeID, System.Data.SqlDbType.BigInt);
            // The dates arrive as strings but are declared DateTime, so each must be text the
            // parameter can convert to a date when the command runs.
            ProcPara.Add("StartDate", StartDate, System.Data.SqlDbType.DateTime);
            ProcPara.Add("EndDate", EndDate, System.Data.SqlDbType.DateTime);
            // FlagKeyAll is passed as text sized 20.
            ProcPara.Add("FlagKeyAll", FlagKeyAll, 20);
            // BuildSNum, RegionSNum and RoomState each go out as a single int here, while the
            // report method at the end takes the same kinds of values as text.
            ProcPara.Add("BuildSNum", BuildSNum, System.Data.SqlDbType.Int);
            ProcPara.Add("RegionSNum", RegionSNum, System.Data.SqlDbType.Int);
            ProcPara.Add("RoomState", RoomState, System.Data.SqlDbType.Int);
            // IsHis is declared SmallInt although the argument is an int.
            ProcPara.Add("IsHis", IsHis, System.Data.SqlDbType.SmallInt);

            // The statistics are written by the procedure; nothing is read back.
            DAccess.Excute(ProcPara);
            Dispose();
        }
        /// <summary>
        /// Same arguments as PaidInsUpdate; only the procedure name below differs.
        /// </summary>
        public void HSPR_FeesDailySysCost_AdvancePaidInsUpdate(int CommID, string SearchUserCode, string UserCode, string ChargeMode,
           long CustTypeID, long ChargeTypeID, string StartDate, string EndDate, string FlagKeyAll, int BuildSNum, int RegionSNum, int RoomState, int IsHis)
        {
            DbParamters ProcPara = new DbParamters();
            // This procedure name is the only change from PaidInsUpdate.
            ProcPara.CommandText = "Proc_HSPR_FeesDailySysCost_AdvancePaidInsUpdate";
            ProcPara.CommandType = CommandType.StoredProcedure;
            ProcPara.ProcParamters = "@CommID,@SearchUserCode,@UserCode,@ChargeMode,@CustTypeID,@ChargeTypeID,@StartDate,@EndDate,@FlagKeyAll,@BuildSNum,@RegionSNum,@RoomState,@IsHis";
            ProcPara.Add("CommID", CommID, System.Data.SqlDbType.Int);
            ProcPara.Add("SearchUserCode", SearchUserCode, 20);
            ProcPara.Add("UserCode", UserCode, 20);
            ProcPara.Add("ChargeMode", ChargeMode, 4000);
            ProcPara.Add("CustTypeID", CustTypeID, System.Data.SqlDbType.BigInt);
            ProcPara.Add("ChargeTypeID", ChargeTypeID, System.Data.SqlDbType.BigInt);
            ProcPara.Add("StartDate", StartDate, System.Data.SqlDbType.DateTime);
            ProcPara.Add("EndDate", EndDate, System.Data.SqlDbType.DateTime);
            ProcPara.Add("FlagKeyAll", FlagKeyAll, 20);
            ProcPara.Add("BuildSNum", BuildSNum, System.Data.SqlDbType.Int);
            ProcPara.Add("RegionSNum", RegionSNum, System.Data.SqlDbType.Int);
            ProcPara.Add("RoomState", RoomState, System.Data.SqlDbType.Int);
            ProcPara.Add("IsHis", IsHis, System.Data.SqlDbType.SmallInt);

            DAccess.Excute(ProcPara);
            Dispose();
        }
        /// <summary>
        /// Same arguments as PaidInsUpdate, sent to a different procedure.
        /// </summary>
        public void HSPR_FeesDailySysCost_PaidPrecInsUpdate(int CommID, string SearchUserCode, string UserCode, string ChargeMode,
        long CustTypeID, long ChargeTypeID, string StartDate, string EndDate, string FlagKeyAll, int BuildSNum, int RegionSNum, int RoomState, int IsHis)
        {
            DbParamters ProcPara = new DbParamters();
            // This procedure name is the only change from PaidInsUpdate.
            ProcPara.CommandText = "Proc_HSPR_FeesDailySysCost_PaidPrecInsUpdate";
            ProcPara.CommandType = CommandType.StoredProcedure;
            ProcPara.ProcParamters = "@CommID,@SearchUserCode,@UserCode,@ChargeMode,@CustTypeID,@ChargeTypeID,@StartDate,@EndDate,@FlagKeyAll,@BuildSNum,@RegionSNum,@RoomState,@IsHis";
            ProcPara.Add("CommID", CommID, System.Data.SqlDbType.Int);
            ProcPara.Add("SearchUserCode", SearchUserCode, 20);
            ProcPara.Add("UserCode", UserCode, 20);
            ProcPara.Add("ChargeMode", ChargeMode, 4000);
            ProcPara.Add("CustTypeID", CustTypeID, System.Data.SqlDbType.BigInt);
            ProcPara.Add("ChargeTypeID", ChargeTypeID, System.Data.SqlDbType.BigInt);
            ProcPara.Add("StartDate", StartDate, System.Data.SqlDbType.DateTime);
            ProcPara.Add("EndDate", EndDate, System.Data.SqlDbType.DateTime);
            ProcPara.Add("FlagKeyAll", FlagKeyAll, 20);
            ProcPara.Add("BuildSNum", BuildSNum, System.Data.SqlDbType.Int);
            ProcPara.Add("RegionSNum", RegionSNum, System.Data.SqlDbType.Int);
            ProcPara.Add("RoomState", RoomState, System.Data.SqlDbType.Int);
            ProcPara.Add("IsHis", IsHis, System.Data.SqlDbType.SmallInt);

            DAccess.Excute(ProcPara);
            Dispose();
        }
        /// <summary>
        /// Same thirteen arguments as the methods above.
        /// </summary>
        public void HSPR_FeesDailySysCost_PrecInsUpdate(int CommID, string SearchUserCode, string UserCode, string ChargeMode,
           long CustTypeID, long ChargeTypeID, string StartDate, string EndDate, string FlagKeyAll, int BuildSNum, int RegionSNum, int RoomState, int IsHis)
        {
            DbParamters ProcPara = new DbParamters();
            // This procedure name is the only change from PaidInsUpdate.
            ProcPara.CommandText = "Proc_HSPR_FeesDailySysCost_PrecInsUpdate";
            ProcPara.CommandType = CommandType.StoredProcedure;
            ProcPara.ProcParamters = "@CommID,@SearchUserCode,@UserCode,@ChargeMode,@CustTypeID,@ChargeTypeID,@StartDate,@EndDate,@FlagKeyAll,@BuildSNum,@RegionSNum,@RoomState,@IsHis";
            ProcPara.Add("CommID", CommID, System.Data.SqlDbType.Int);
            ProcPara.Add("SearchUserCode", SearchUserCode, 20);
            ProcPara.Add("UserCode", UserCode, 20);
            ProcPara.Add("ChargeMode", ChargeMode, 4000);
            ProcPara.Add("CustTypeID", CustTypeID, System.Data.SqlDbType.BigInt);
            ProcPara.Add("ChargeTypeID", ChargeTypeID, System.Data.SqlDbType.BigInt);
            ProcPara.Add("StartDate", StartDate, System.Data.SqlDbType.DateTime);
            ProcPara.Add("EndDate", EndDate, System.Data.SqlDbType.DateTime);
            ProcPara.Add("FlagKeyAll", FlagKeyAll, 20);
            ProcPara.Add("BuildSNum", BuildSNum, System.Data.SqlDbType.Int);
            ProcPara.Add("RegionSNum", RegionSNum, System.Data.SqlDbType.Int);
            ProcPara.Add("RoomState", RoomState, System.Data.SqlDbType.Int);
            ProcPara.Add("IsHis", IsHis, System.Data.SqlDbType.SmallInt);

            DAccess.Excute(ProcPara);
            Dispose();
        }
        /// <summary>
        /// Same thirteen arguments as the methods above.
        /// </summary>
        public void HSPR_FeesDailySysCost_RefundInsUpdate(int CommID, string SearchUserCode, string UserCode, string ChargeMode,
           long CustTypeID, long ChargeTypeID, string StartDate, string EndDate, string FlagKeyAll, int BuildSNum, int RegionSNum, int RoomState, int IsHis)
        {
            DbParamters ProcPara = new DbParamters();
            // This procedure name is the only change from PaidInsUpdate.
            ProcPara.CommandText = "Proc_HSPR_FeesDailySysCost_RefundInsUpdate";
            ProcPara.CommandType = CommandType.StoredProcedure;
            ProcPara.ProcParamters = "@CommID,@SearchUserCode,@UserCode,@ChargeMode,@CustTypeID,@ChargeTypeID,@StartDate,@EndDate,@FlagKeyAll,@BuildSNum,@RegionSNum,@RoomState,@IsHis";
            ProcPara.Add("CommID", CommID, System.Data.SqlDbType.Int);
            ProcPara.Add("SearchUserCode", SearchUserCode, 20);
            ProcPara.Add("UserCode", UserCode, 20);
            ProcPara.Add("ChargeMode", ChargeMode, 4000);
            ProcPara.Add("CustTypeID", CustTypeID, System.Data.SqlDbType.BigInt);
            ProcPara.Add("ChargeTypeID", ChargeTypeID, System.Data.SqlDbType.BigInt);
            ProcPara.Add("StartDate", StartDate, System.Data.SqlDbType.DateTime);
            ProcPara.Add("EndDate", EndDate, System.Data.SqlDbType.DateTime);
            ProcPara.Add("FlagKeyAll", FlagKeyAll, 20);
            ProcPara.Add("BuildSNum", BuildSNum, System.Data.SqlDbType.Int);
            ProcPara.Add("RegionSNum", RegionSNum, System.Data.SqlDbType.Int);
            ProcPara.Add("RoomState", RoomState, System.Data.SqlDbType.Int);
            ProcPara.Add("IsHis", IsHis, System.Data.SqlDbType.SmallInt);

            DAccess.Excute(ProcPara);
            Dispose();
        }
        /// <summary>
        /// Same thirteen arguments as the methods above.
        /// </summary>
        public void HSPR_FeesDailySysCost_RefundPrecInsUpdate(int CommID, string SearchUserCode, string UserCode, string ChargeMode,
           long CustTypeID, long ChargeTypeID, string StartDate, string EndDate, string FlagKeyAll, int BuildSNum, int RegionSNum, int RoomState, int IsHis)
        {
            DbParamters ProcPara = new DbParamters();
            // This procedure name is the only change from PaidInsUpdate.
            ProcPara.CommandText = "Proc_HSPR_FeesDailySysCost_RefundPrecInsUpdate";
            ProcPara.CommandType = CommandType.StoredProcedure;
            ProcPara.ProcParamters = "@CommID,@SearchUserCode,@UserCode,@ChargeMode,@CustTypeID,@ChargeTypeID,@StartDate,@EndDate,@FlagKeyAll,@BuildSNum,@RegionSNum,@RoomState,@IsHis";
            ProcPara.Add("CommID", CommID, System.Data.SqlDbType.Int);
            ProcPara.Add("SearchUserCode", SearchUserCode, 20);
            ProcPara.Add("UserCode", UserCode, 20);
            ProcPara.Add("ChargeMode", ChargeMode, 4000);
            ProcPara.Add("CustTypeID", CustTypeID, System.Data.SqlDbType.BigInt);
            ProcPara.Add("ChargeTypeID", ChargeTypeID, System.Data.SqlDbType.BigInt);
            ProcPara.Add("StartDate", StartDate, System.Data.SqlDbType.DateTime);
            ProcPara.Add("EndDate", EndDate, System.Data.SqlDbType.DateTime);
            ProcPara.Add("FlagKeyAll", FlagKeyAll, 20);
            ProcPara.Add("BuildSNum", BuildSNum, System.Data.SqlDbType.Int);
            ProcPara.Add("RegionSNum", RegionSNum, System.Data.SqlDbType.Int);
            ProcPara.Add("RoomState", RoomState, System.Data.SqlDbType.Int);
            ProcPara.Add("IsHis", IsHis, System.Data.SqlDbType.SmallInt);

            DAccess.Excute(ProcPara);
            Dispose();
        }
        /// <summary>
        /// Takes only the community ID and the searching user's code, the same pair DeleteMain
        /// takes, and runs through Excute.
        /// </summary>
        public void HSPR_FeesDailySysCost_UpdateStat(int CommID, string SearchUserCode)
        {
            DbParamters ProcPara = new DbParamters();
            ProcPara.CommandText = "Proc_HSPR_FeesDailySysCost_UpdateStat";
            ProcPara.CommandType = CommandType.StoredProcedure;
            ProcPara.ProcParamters = "@CommID,@SearchUserCode";

            ProcPara.Add("CommID", CommID, System.Data.SqlDbType.Int);
            ProcPara.Add("SearchUserCode", SearchUserCode, 20);

            DAccess.Excute(ProcPara);
            Dispose();
        }
        /// <summary>
        /// 生成报表数据
        /// </summary>

        public void HSPR_FeesDailyReport_Static(String SearchUserCode, int CommID, String ChargeDate1, String ChargeDate2,
            String UserCode, long CustTypeID, long ChargeTypeID, String ChargeModes, String RegionSNums, String RoomStates, String BuildSNums)
        {
            // Unlike the methods above, this procedure takes SearchUserCode first, and its dates
            // are named ChargeDate1 and ChargeDate2.
            DbParamters ProcPara = new DbParamters();
            ProcPara.CommandText = "Proc_HSPR_FeesDailyReport_Static";
            ProcPara.CommandType = CommandType.StoredProcedure;
            // Eleven names here match the eleven Add calls below, in order.
            ProcPara.ProcParamters = "@SearchUserCode,@CommID,@ChargeDate1,@ChargeDate2,@UserCode,@CustTypeID,@ChargeTypeID,@ChargeModes,@RegionSNums,@RoomStates,@BuildSNums";

            // Text parameters here use the NVarChar overload with no size, where the other methods
            // give a size.
            ProcPara.Add("SearchUserCode", SearchUserCode, System.Data.SqlDbType.NVarChar);
            ProcPara.Add("CommID", CommID, System.Data.SqlDbType.Int);
            // The two dates are strings declared DateTime, as in the methods above.
            ProcPara.Add("ChargeDate1", ChargeDate1, System.Data.SqlDbType.DateTime);
            ProcPara.Add("ChargeDate2", ChargeDate2, System.Data.SqlDbType.DateTime);
            ProcPara.Add("UserCode", UserCode, System.Data.SqlDbType.NVarChar);
            ProcPara.Add("CustTypeID", CustTypeID, System.Data.SqlDbType.BigInt);
            ProcPara.Add("ChargeTypeID", ChargeTypeID, System.Data.SqlDbType.BigInt);
            // ChargeModes, RegionSNums, RoomStates and BuildSNums are strings, where the InsUpdate
            // methods take a single int for each of the last three.
            ProcPara.Add("ChargeModes", ChargeModes, System.Data.SqlDbType.NVarChar);
            ProcPara.Add("RegionSNums", RegionSNums, System.Data.SqlDbType.NVarChar);
            ProcPara.Add("RoomStates", RoomStates, System.Data.SqlDbType.NVarChar);
            ProcPara.Add("BuildSNums", BuildSNums, System.Data.SqlDbType.NVarChar);

            // The procedure is run for its effect only; this method returns nothing.
            DAccess.Excute(ProcPara);
            Dispose();
        }

    }
}

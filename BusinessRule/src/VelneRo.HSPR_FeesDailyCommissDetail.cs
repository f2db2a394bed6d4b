/*
 * Wraps the stored procedures of a commission-extraction workflow for VelneRo. Most methods build
 * a DbParamters set by hand, name one procedure, run it through DAccess and then call
 * this.Dispose(). The two paging methods instead go through GetProcCutPages over a view and skip
 * Dispose. Four filter methods share one eleven-parameter signature and differ only in the
 * procedure named. Writers such as CreItem, ItemInsUpdate, Detail_InsUpdate and the Sec and
 * UserCode steps return nothing. Readers take one raw SQLEx string. These methods set no fields of
 * their own, so any hand-off between steps happens inside the database.
 */
using KernelDev.DataAccess;
using System;
using System.Data;

namespace BusinessRule
{
    public partial class VelneRo
    {
        /// <summary>
        /// 提成预过滤
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="EndDate"></param>
        /// <returns></returns>
        public DataTable HSPR_FeesDailyCommiss_ModePreFilter(int CommID, string UserCode, string ChargeMode, long CustTypeID, long ChargeTypeID
            , string StateDate, string EndDate, string FlagKeyAll, int BuildSNum, int RegionSNum, int RoomState)
        {
            // Sends the eight filter values used by the CustDaily procedures, plus BuildSNum,
            // RegionSNum and RoomState.
            DbParamters Proc = new DbParamters();
            Proc.CommandText = "Proc_HSPR_FeesDailyCommiss_ModePreFilter";
            Proc.CommandType = CommandType.StoredProcedure;
            // The names listed here follow the Add calls below one for one and in the same order;
            // a change to either must be made in both.
            Proc.ProcParamters = "@CommID,@UserCode,@ChargeMode,@CustTypeID,@ChargeTypeID,@StateDate,@EndDate,@FlagKeyAll,@BuildSNum,@RegionSNum,@RoomState";
            Proc.Add("CommID", CommID, SqlDbType.Int);
            Proc.Add("UserCode", UserCode, 20);
            Proc.Add("ChargeMode", ChargeMode);
            Proc.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            Proc.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            Proc.Add("StateDate", StateDate, SqlDbType.DateTime);
            Proc.Add("EndDate", EndDate, SqlDbType.DateTime);
            // FlagKeyAll and UserCode are declared with size 20, while ChargeMode gets no type or
            // size and is left to the Add overload to decide.
            Proc.Add("FlagKeyAll", FlagKeyAll, 20);

            // The three extra values are sent as Int exactly as given; no range or zero check is
            // made here.
            Proc.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            Proc.Add("RegionSNum", RegionSNum, SqlDbType.Int);
            Proc.Add("RoomState", RoomState, SqlDbType.Int);

            // The result table is read before Dispose and returned afterwards.
            DataTable DTb = DAccess.DataTable(Proc);
            this.Dispose();
            return DTb;
        }


        /// <summary>
        /// 再次过滤按自动提成
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="EndDate"></param>
        /// <returns></returns>
        public DataTable HSPR_FeesDailyCommiss_ModePreAutoFilter(int CommID, string UserCode, string ChargeMode, long CustTypeID, long ChargeTypeID
            , string StateDate, string EndDate, string FlagKeyAll, int BuildSNum, int RegionSNum, int RoomState)
        {
            // Same parameters, order and types as ModePreFilter; only the procedure name differs.
            // A change to the shared parameter set has to be repeated in ModePreFilter,
            // ModePreAutoFilter, ModeSecFilter and ModeSecPreFilter.
            DbParamters Proc = new DbParamters();
            Proc.CommandText = "Proc_HSPR_FeesDailyCommiss_ModePreAutoFilter";
            Proc.CommandType = CommandType.StoredProcedure;
            Proc.ProcParamters = "@CommID,@UserCode,@ChargeMode,@CustTypeID,@ChargeTypeID,@StateDate,@EndDate,@FlagKeyAll,@BuildSNum,@RegionSNum,@RoomState";
            Proc.Add("CommID", CommID, SqlDbType.Int);
            Proc.Add("UserCode", UserCode, 20);
            Proc.Add("ChargeMode", ChargeMode);
            Proc.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            Proc.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            Proc.Add("StateDate", StateDate, SqlDbType.DateTime);
            Proc.Add("EndDate", EndDate, SqlDbType.DateTime);
            Proc.Add("FlagKeyAll", FlagKeyAll, 20);

            Proc.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            Proc.Add("RegionSNum", RegionSNum, SqlDbType.Int);
            Proc.Add("RoomState", RoomState, SqlDbType.Int);

            DataTable DTb = DAccess.DataTable(Proc);
            this.Dispose();
            return DTb;
        }


        public DataTable HSPR_FeesDailyCommiss_ModeSecFilter(int CommID, string UserCode, string ChargeMode, long CustTypeID, long ChargeTypeID
            , string StateDate, string EndDate, string FlagKeyAll, int BuildSNum, int RegionSNum, int RoomState)
        {
            // Third of the four identical filter wrappers, calling the Sec filter procedure.
            DbParamters Proc = new DbParamters();
            Proc.CommandText = "Proc_HSPR_FeesDailyCommiss_ModeSecFilter";
            Proc.CommandType = CommandType.StoredProcedure;
            Proc.ProcParamters = "@CommID,@UserCode,@ChargeMode,@CustTypeID,@ChargeTypeID,@StateDate,@EndDate,@FlagKeyAll,@BuildSNum,@RegionSNum,@RoomState";
            Proc.Add("CommID", CommID, SqlDbType.Int);
            Proc.Add("UserCode", UserCode, 20);
            Proc.Add("ChargeMode", ChargeMode);
            Proc.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            Proc.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            Proc.Add("StateDate", StateDate, SqlDbType.DateTime);
            Proc.Add("EndDate", EndDate, SqlDbType.DateTime);
            Proc.Add("FlagKeyAll", FlagKeyAll, 20);

            Proc.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            Proc.Add("RegionSNum", RegionSNum, SqlDbType.Int);
            Proc.Add("RoomState", RoomState, SqlDbType.Int);

            DataTable DTb = DAccess.DataTable(Proc);
            this.Dispose();
            return DTb;
        }


        /// <summary>
        /// 再次过滤按自动提成
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="EndDate"></param>
        /// <returns></returns>
        public DataTable HSPR_FeesDailyCommiss_ModeSecPreFilter(int CommID, string UserCode, string ChargeMode, long CustTypeID, long ChargeTypeID
            , string StateDate, string EndDate, string FlagKeyAll, int BuildSNum, int RegionSNum, int RoomState)
        {
            // Fourth identical filter wrapper, calling the SecPre procedure. It shares its summary
            // text with ModePreAutoFilter, but the procedure name differs.
            DbParamters Proc = new DbParamters();
            Proc.CommandText = "Proc_HSPR_FeesDailyCommiss_ModeSecPreFilter";
            Proc.CommandType = CommandType.StoredProcedure;
            Proc.ProcParamters = "@CommID,@UserCode,@ChargeMode,@CustTypeID,@ChargeTypeID,@StateDate,@EndDate,@FlagKeyAll,@BuildSNum,@RegionSNum,@RoomState";
            Proc.Add("CommID", CommID, SqlDbType.Int);
            Proc.Add("UserCode", UserCode, 20);
            Proc.Add("ChargeMode", ChargeMode);
            Proc.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            Proc.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            Proc.Add("StateDate", StateDate, SqlDbType.DateTime);
            Proc.Add("EndDate", EndDate, SqlDbType.DateTime);
            Proc.Add("FlagKeyAll", FlagKeyAll, 20);

            Proc.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            Proc.Add("RegionSNum", RegionSNum, SqlDbType.Int);
            Proc.Add("RoomState", RoomState, SqlDbType.Int);

            DataTable DTb = DAccess.DataTable(Proc);
            this.Dispose();
            return DTb;
        }


        /// <summary>
        /// 创建提取收费项
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="SearchUserCode">创建人编号</param>
        /// <param name="UserCode"></param>
        /// <param name="ChargeMode"></param>
        /// <param name="CustTypeID"></param>
        /// <param name="ChargeTypeID"></param>
        /// <param name="StartDate"></param>
        /// <param name="EndDate"></param>
        /// <param name="FlagKeyAll"></param>
        public void HSPR_FeesDailyCommiss_CreItem(int CommID, string SearchUserCode, string UserCode, string ChargeMode, long CustTypeID, long ChargeTypeID
            , string StartDate, string EndDate, string FlagKeyAll, int BuildSNum, int RegionSNum, int RoomState, string CostIDs)
        {
            // Takes two user codes, SearchUserCode and UserCode, both declared size 20. The start
            // date is sent under the name StartDate, whereas the filter methods send StateDate, so
            // each name must match the procedure it goes to.
            DbParamters Proc = new DbParamters();
            Proc.CommandText = "Proc_HSPR_FeesDailyCommiss_CreItem";
            Proc.CommandType = CommandType.StoredProcedure;
            Proc.ProcParamters = "@CommID,@SearchUserCode,@UserCode,@ChargeMode,@CustTypeID,@ChargeTypeID" +
                ",@StartDate,@EndDate,@FlagKeyAll,@BuildSNum,@RegionSNum,@RoomState,@CostIDs";

            Proc.Add("CommID", CommID, SqlDbType.Int);
            Proc.Add("SearchUserCode", SearchUserCode, 20);
            Proc.Add("UserCode", UserCode, 20);
            Proc.Add("ChargeMode", ChargeMode);
            Proc.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            Proc.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            Proc.Add("StartDate", StartDate, SqlDbType.DateTime);
            Proc.Add("EndDate", EndDate, SqlDbType.DateTime);
            Proc.Add("FlagKeyAll", FlagKeyAll, 20);
            Proc.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            Proc.Add("RegionSNum", RegionSNum, SqlDbType.Int);
            Proc.Add("RoomState", RoomState, SqlDbType.Int);
            // CostIDs travels as a single NVarChar with no size given, so several cost ids, if
            // any, arrive inside this one string.
            Proc.Add("CostIDs", CostIDs, SqlDbType.NVarChar);

            // Runs the procedure and reads nothing back, so this method gives the caller no count
            // or table.
            DAccess.Excute(Proc);

            this.Dispose();
        }

        /// <summary>
        /// 更新字表
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="SearchUserCode"></param>
        /// <param name="CostID"></param>
        /// <param name="DailyType"></param>
        /// <param name="ChargeMode"></param>
        /// <param name="Period"></param>
        /// <param name="PaidAmount"></param>
        /// <param name="PrecAmount"></param>
        /// <param name="LateFeeAmount"></param>
        public void HSPR_FeesDailyCommiss_ItemInsUpdate(int CommID, string SearchUserCode, long CostID, int DailyType, string ChargeMode
            , string Period, decimal PaidAmount, decimal PrecAmount, decimal LateFeeAmount)
        {
            // Handles the amounts of one CostID per call. Updating several cost items means one
            // call each, and each call runs its own command and Dispose.
            DbParamters Proc = new DbParamters();
            Proc.CommandText = "Proc_HSPR_FeesDailyCommiss_ItemInsUpdate";
            Proc.CommandType = CommandType.StoredProcedure;
            Proc.ProcParamters = "@CommID,@SearchUserCode,@CostID,@DailyType,@ChargeMode,@Period" +
                ",@PaidAmount,@PrecAmount,@LateFeeAmount";

            Proc.Add("CommID", CommID, SqlDbType.Int);
            Proc.Add("SearchUserCode", SearchUserCode, 20);
            Proc.Add("CostID", CostID, SqlDbType.BigInt);
            // DailyType is an int in C# but is declared SmallInt. A value outside -32768 to 32767
            // cannot fit that type when the command is sent.
            Proc.Add("DailyType", DailyType, SqlDbType.SmallInt);
            Proc.Add("ChargeMode", ChargeMode);
            Proc.Add("Period", Period, 20);
            // The three amounts are declared Decimal without any precision or scale set here, so
            // rounding to the column is left to the database.
            Proc.Add("PaidAmount", PaidAmount, SqlDbType.Decimal);
            Proc.Add("PrecAmount", PrecAmount, SqlDbType.Decimal);
            Proc.Add("LateFeeAmount", LateFeeAmount, SqlDbType.Decimal);

            DAccess.Excute(Proc);

            this.Dispose();
        }

        /// <summary>
        ///  过滤提取收费项
        /// </summary>
        /// <param name="SQLEx"></param>
        public DataTable HSPR_FeesDailyCommissItem_Filter(string SQLEx)
        {
            // The whole filter goes to the procedure as one string declared size 1000. How the
            // text is applied is decided inside the procedure.
            DbParamters Proc = new DbParamters();
            Proc.CommandText = "Proc_HSPR_FeesDailyCommissItem_Filter";
            Proc.CommandType = CommandType.StoredProcedure;
            Proc.ProcParamters = "@SQLEx";

            Proc.Add("SQLEx", SQLEx, 1000);

            DataTable DTb = DAccess.DataTable(Proc);
            this.Dispose();
            return DTb;
        }


        /// <summary>
        /// 调用过程 更新数据 
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="SearchUserCode"></param>
        public void HSPR_FeesDailyCommissDetail_InsUpdate(int CommID, string SearchUserCode, string StartDate, string EndDate
            , int DailyType, int CYear, int CMonth, long CostID, string ChargeMode, string UserCode, long CustTypeID, long ChargeTypeID
            , int BuildSNum, int RegionSNum, int RoomState, string FlagKeyAll, int AccountWay, int IsProperty, int IsCommision, int FlagType
            , int IsAuto, int IsHis)
        {
            // The longest call in this class: 22 parameters mixing dates, a year and month pair,
            // ids, location numbers and six SmallInt flags.
            DbParamters Proc = new DbParamters();
            Proc.CommandText = "Proc_HSPR_FeesDailyCommissDetail_InsUpdate";
            Proc.CommandType = CommandType.StoredProcedure;



            // The 22 names here must stay in the same order as the Add calls below; inserting one
            // in only one place would pair names and values wrongly.
            Proc.ProcParamters = "@CommID,@SearchUserCode,@StartDate,@EndDate,@DailyType,@CYear,@CMonth" +
                ",@CostID,@ChargeMode,@UserCode,@CustTypeID,@ChargeTypeID,@BuildSNum,@RegionSNum,@RoomState,@FlagKeyAll,@AccountWay" +
                ",@IsProperty,@IsCommision,@FlagType,@IsAuto,@IsHis";

            Proc.Add("CommID", CommID, SqlDbType.Int);
            Proc.Add("SearchUserCode", SearchUserCode, 20);
            Proc.Add("StartDate", StartDate, SqlDbType.DateTime);
            Proc.Add("EndDate", EndDate, SqlDbType.DateTime);
            Proc.Add("DailyType", DailyType, SqlDbType.SmallInt);
            // CYear and CMonth go as separate Int values next to StartDate and EndDate; nothing
            // here checks that they agree with the dates.
            Proc.Add("CYear", CYear, SqlDbType.Int);
            Proc.Add("CMonth", CMonth, SqlDbType.Int);
            Proc.Add("CostID", CostID, SqlDbType.BigInt);
            Proc.Add("ChargeMode", ChargeMode);
            Proc.Add("UserCode", UserCode, 20);
            Proc.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            Proc.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            Proc.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            Proc.Add("RegionSNum", RegionSNum, SqlDbType.Int);
            Proc.Add("RoomState", RoomState, SqlDbType.Int);
            Proc.Add("FlagKeyAll", FlagKeyAll, 20);
            // AccountWay, IsProperty, IsCommision, FlagType, IsAuto and IsHis are ints declared
            // SmallInt, so each must fit the SmallInt range.
            Proc.Add("AccountWay", AccountWay, SqlDbType.SmallInt);
            Proc.Add("IsProperty", IsProperty, SqlDbType.SmallInt);
            Proc.Add("IsCommision", IsCommision, SqlDbType.SmallInt);
            Proc.Add("FlagType", FlagType, SqlDbType.SmallInt);
            Proc.Add("IsAuto", IsAuto, SqlDbType.SmallInt);
            Proc.Add("IsHis", IsHis, SqlDbType.SmallInt);

            DAccess.Excute(Proc);

            this.Dispose();
        }


        /// <summary>
        /// 过滤正式表数据
        /// </summary>
        /// <param name="SQLEx"></param>
        /// <returns></returns>
        public DataTable HSPR_FeesDailyCommissDetail_Filter(string SQLEx)
        {
            // Same one-string call shape as the item filter, pointed at the Detail procedure.
            DbParamters Proc = new DbParamters();
            Proc.CommandText = "Proc_HSPR_FeesDailyCommissDetail_Filter";
            Proc.CommandType = CommandType.StoredProcedure;
            Proc.ProcParamters = "@SQLEx";

            Proc.Add("SQLEx", SQLEx, 1000);

            DataTable DTb = DAccess.DataTable(Proc);
            this.Dispose();
            return DTb;
        }


        /// <summary>
        /// 过滤正式表数据 2选1 SQLEx =导入批次
        /// </summary>
        /// <param name="SQLEx"></param>
        /// <returns></returns>
        public DataTable HSPR_FeesDailyCommissDetail_MergerFilter(string SQLEx)
        {
            // Per its summary, SQLEx may carry an import batch instead of a condition. The C# side
            // sends it the same way either way, and the procedure decides.
            DbParamters Proc = new DbParamters();
            Proc.CommandText = "Proc_HSPR_FeesDailyCommissDetail_MergerFilter";
            Proc.CommandType = CommandType.StoredProcedure;
            Proc.ProcParamters = "@SQLEx";

            Proc.Add("SQLEx", SQLEx, 1000);

            DataTable DTb = DAccess.DataTable(Proc);
            this.Dispose();
            return DTb;
        }

        public DataTable HSPR_FeesDailyCommissDetail_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable DTb = null;
            // Pages view_HSPR_FeesDailyCommissDetail_Filter ordered by IID, with IID also given as
            // the group column and IsGroup 0.
            string TableName = "view_HSPR_FeesDailyCommissDetail_Filter";
            string Column = "*";
            string OrderStr = "IID";
            int OrderType = 0;
            string WhereStr = "";
            string GroupColumn = "IID";
            int IsGroup = 0;
            WhereStr = " ";
            WhereStr += SQLEx;
            // As with the other paging calls, Counts is passed before pageCount, the reverse of
            // this method's own out parameters.
            DTb = GetProcCutPages(out Counts, out pageCount, TableName, Column, PageSize, PageNo, OrderStr, OrderType, WhereStr
                , GroupColumn, IsGroup);
            return DTb;
        }

        public DataTable HSPR_FeesDailyCommissSec_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable DTb = null;
            string TableName = "view_HSPR_FeesDailyCommissSec_Filter";
            string Column = "*";
            // Unlike the Detail paging, the sort column (DailyOrder) and the group column
            // (DailyID) differ here.
            string OrderStr = "DailyOrder";
            int OrderType = 0;
            string WhereStr = "";
            string GroupColumn = "DailyID";
            int IsGroup = 0;
            WhereStr = " ";
            // SQLEx is appended after one space as raw text, so the caller supplies the whole
            // condition, including any leading keyword.
            WhereStr += SQLEx;
            DTb = GetProcCutPages(out Counts, out pageCount, TableName, Column, PageSize, PageNo, OrderStr, OrderType, WhereStr
                , GroupColumn, IsGroup);
            return DTb;
        }

        /// <summary>
        /// 过滤辅表数据
        /// </summary>
        /// <param name="SQLEx"></param>
        /// <returns></returns>
        public DataTable HSPR_FeesDailyCommissSec_Filter(string SQLEx)
        {
            // Reads the secondary-table data with the same one-string SQLEx pattern as the other
            // filters.
            DbParamters Proc = new DbParamters();
            Proc.CommandText = "Proc_HSPR_FeesDailyCommissSec_Filter";
            Proc.CommandType = CommandType.StoredProcedure;
            Proc.ProcParamters = "@SQLEx";

            Proc.Add("SQLEx", SQLEx, 1000);

            DataTable DTb = DAccess.DataTable(Proc);
            this.Dispose();
            return DTb;
        }



        /// <summary>
        /// 从正式数据表中提取数据到辅表
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="SearchUserCode"></param>
        public void HSPR_FeesDailyCommissSec_InitData(int CommID, string SearchUserCode)
        {
            // InitData, UpdateMode, UpdateBill and UpdateDaily each send only CommID and
            // SearchUserCode. Those two values are all the procedures get to tell one run's rows
            // from another's.
            DbParamters Proc = new DbParamters();
            Proc.CommandText = "Proc_HSPR_FeesDailyCommissSec_InitData";
            Proc.CommandType = CommandType.StoredProcedure;
            Proc.ProcParamters = "@CommID,@SearchUserCode";
            Proc.Add("CommID", CommID, SqlDbType.Int);
            Proc.Add("SearchUserCode", SearchUserCode, 20);
            DAccess.Excute(Proc);
            this.Dispose();
        }

        /// <summary>
        /// 统计计算提成规则费用
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="SearchUserCode"></param>
        public void HSPR_FeesDailyCommissSec_UpdateMode(int CommID, string SearchUserCode)
        {
            // Same two-value call as InitData, running the commission-rule calculation procedure.
            DbParamters Proc = new DbParamters();
            Proc.CommandText = "Proc_HSPR_FeesDailyCommissSec_UpdateMode";
            Proc.CommandType = CommandType.StoredProcedure;
            Proc.ProcParamters = "@CommID,@SearchUserCode";
            Proc.Add("CommID", CommID, SqlDbType.Int);
            Proc.Add("SearchUserCode", SearchUserCode, 20);
            DAccess.Excute(Proc);
            this.Dispose();
        }

        /// <summary>
        /// 更新收据规则
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="SearchUserCode"></param>
        public void HSPR_FeesDailyCommissSec_UpdateBill(int CommID, string SearchUserCode)
        {
            // Same two-value call, running the bill-rule update procedure.
            DbParamters Proc = new DbParamters();
            Proc.CommandText = "Proc_HSPR_FeesDailyCommissSec_UpdateBill";
            Proc.CommandType = CommandType.StoredProcedure;
            Proc.ProcParamters = "@CommID,@SearchUserCode";
            Proc.Add("CommID", CommID, SqlDbType.Int);
            Proc.Add("SearchUserCode", SearchUserCode, 20);
            DAccess.Excute(Proc);
            this.Dispose();
        }

        /// <summary>
        /// 更新日常规则提取
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="SearchUserCode"></param>
        public void HSPR_FeesDailyCommissSec_UpdateDaily(int CommID, string SearchUserCode)
        {
            // Same two-value call, running the daily-rule update procedure.
            DbParamters Proc = new DbParamters();
            Proc.CommandText = "Proc_HSPR_FeesDailyCommissSec_UpdateDaily";
            Proc.CommandType = CommandType.StoredProcedure;
            Proc.ProcParamters = "@CommID,@SearchUserCode";
            Proc.Add("CommID", CommID, SqlDbType.Int);
            Proc.Add("SearchUserCode", SearchUserCode, 20);
            DAccess.Excute(Proc);
            this.Dispose();
        }

        /// <summary>
        /// 生成收费人员记录
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="SearchUserCode"></param>
        public void HSPR_FeesDailyUserCode_Create(int CommID, string SearchUserCode, string ChargeMode, string StateDate, string EndDate)
        {
            // Sends five values; the start date again goes under the name StateDate, declared
            // DateTime from a string.
            DbParamters Proc = new DbParamters();
            Proc.CommandText = "Proc_HSPR_FeesDailyUserCode_Create";
            Proc.CommandType = CommandType.StoredProcedure;
            Proc.ProcParamters = "@CommID,@SearchUserCode,@ChargeMode,@StateDate,@EndDate";
            Proc.Add("CommID", CommID, SqlDbType.Int);
            Proc.Add("SearchUserCode", SearchUserCode, 20);
            Proc.Add("ChargeMode", ChargeMode);
            Proc.Add("StateDate", StateDate, SqlDbType.DateTime);
            Proc.Add("EndDate", EndDate, SqlDbType.DateTime);
            DAccess.Excute(Proc);
            this.Dispose();
        }

        public DataTable HSPR_FeesDailyUserCode_Filter(string SQLEx)
        {
            // Reads the collector records with the same one-string SQLEx pattern; the table is
            // captured before Dispose and then returned.
            DbParamters Proc = new DbParamters();
            Proc.CommandText = "Proc_HSPR_FeesDailyUserCode_Filter";
            Proc.CommandType = CommandType.StoredProcedure;
            Proc.ProcParamters = "@SQLEx";

            Proc.Add("SQLEx", SQLEx, 1000);

            DataTable DTb = DAccess.DataTable(Proc);
            this.Dispose();
            return DTb;
        }

    }
}

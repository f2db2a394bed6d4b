/*
 * Wraps SQL Server stored procedures in methods of the VelneRo partial class. They cover fee-due
 * statistics updates, the auto-fee, incident, energy, resource, message-history and user filters,
 * and the setup for dunning letters. Most methods build a new DbParamters naming the procedure,
 * list its parameter names in ProcParamters and add each value with a SqlDbType or a number. They
 * then pass it to DAccess.Excute for commands or DAccess.DataTable for queries, and call Dispose
 * on the instance. The paged fee-due filter goes through GetProcCutPages instead. The letter
 * insert reads an output parameter back through PrepareCall and RegisterOutParameter.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using KernelDev.DataAccess;
namespace BusinessRule
{
    public partial class VelneRo
    {
        #region 自定义的过程和函数

        #region 自动生成应收款
        /// <summary>
        /// Sends the full fee-due filter to Proc_HSPR_FeesDueStatic_XH_UpdateThisPaidAmount and
        /// returns nothing to the caller. The filter is community, search user code, two date
        /// pairs, cost, building and region strings, customer and charge type, room state,
        /// customer, room and fee date type. BeginDateTime/EndDateTime and
        /// ChargeBeginDate/ChargeEndDate are two separate windows, each passed through unchanged.
        /// </summary>
        public void HSPR_FeesDueStatic_XH_UpdateThisPaidAmount(Int32 CommID, string SearchUserCode, DateTime BeginDateTime, DateTime EndDateTime, Int64 CostID, string BuildSNums, string RegionSNums, Int64 CustTypeID, Int64 ChargeTypeID, Int32 RoomState, Int64 CustID, Int64 RoomID, Int32 FeesDateType, DateTime ChargeBeginDate, DateTime ChargeEndDate)
        {
            // A new DbParamters is built on every call, so no parameter from an earlier call on
            // this instance is carried into this one.
            DbParamters LParam = new DbParamters();
            LParam.CommandText = "Proc_HSPR_FeesDueStatic_XH_UpdateThisPaidAmount";
            LParam.CommandType = System.Data.CommandType.StoredProcedure;
            // These names match the Add calls below one for one and in the same order. A parameter
            // added, removed or renamed in one place is changed in the other as well.
            LParam.ProcParamters = "@CommID,@SearchUserCode,@BeginDateTime,@EndDateTime,@CostID,@BuildSNums,@RegionSNums,@CustTypeID,@ChargeTypeID,@RoomState,@CustID,@RoomID,@FeesDateType,@ChargeBeginDate,@ChargeEndDate";
            // Types follow the C# arguments: the Int32 values (CommID, RoomState, FeesDateType) go
            // as Int and the Int64 IDs as BigInt, so IDs above 2,147,483,647 pass through without
            // truncation.
            LParam.Add("CommID", CommID, SqlDbType.Int);
            LParam.Add("SearchUserCode", SearchUserCode, SqlDbType.NVarChar);
            LParam.Add("BeginDateTime", BeginDateTime, SqlDbType.DateTime);
            LParam.Add("EndDateTime", EndDateTime, SqlDbType.DateTime);
            LParam.Add("CostID", CostID, SqlDbType.BigInt);
            // Building and region selections each travel as one NVarChar string, so several values
            // are packed into a single argument whose format the procedure decides.
            LParam.Add("BuildSNums", BuildSNums, SqlDbType.NVarChar);
            LParam.Add("RegionSNums", RegionSNums, SqlDbType.NVarChar);
            LParam.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            LParam.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            LParam.Add("RoomState", RoomState, SqlDbType.Int);
            LParam.Add("CustID", CustID, SqlDbType.BigInt);
            LParam.Add("RoomID", RoomID, SqlDbType.BigInt);
            LParam.Add("FeesDateType", FeesDateType, SqlDbType.Int);
            LParam.Add("ChargeBeginDate", ChargeBeginDate, SqlDbType.DateTime);
            LParam.Add("ChargeEndDate", ChargeEndDate, SqlDbType.DateTime);
            // Runs as a command only; no result set or return value is read back here.
            DAccess.Excute(LParam);
            // Dispose is called on this instance, not on LParam, once the command has been issued.
            this.Dispose();
        }

        /// <summary>
        /// Same fifteen arguments, same order and same types as the paid-amount update; only the
        /// procedure name differs. A change to the shared filter has to be made in all three of
        /// these fifteen-argument methods.
        /// </summary>
        public void HSPR_FeesDueStatic_XH_UpdateThisOffsetAmount(Int32 CommID, string SearchUserCode, DateTime BeginDateTime, DateTime EndDateTime, Int64 CostID, string BuildSNums, string RegionSNums, Int64 CustTypeID, Int64 ChargeTypeID, Int32 RoomState, Int64 CustID, Int64 RoomID, Int32 FeesDateType, DateTime ChargeBeginDate, DateTime ChargeEndDate)
        {
            DbParamters LParam = new DbParamters();
            LParam.CommandText = "Proc_HSPR_FeesDueStatic_XH_UpdateThisOffsetAmount";
            LParam.CommandType = System.Data.CommandType.StoredProcedure;
            LParam.ProcParamters = "@CommID,@SearchUserCode,@BeginDateTime,@EndDateTime,@CostID,@BuildSNums,@RegionSNums,@CustTypeID,@ChargeTypeID,@RoomState,@CustID,@RoomID,@FeesDateType,@ChargeBeginDate,@ChargeEndDate";
            LParam.Add("CommID", CommID, SqlDbType.Int);
            LParam.Add("SearchUserCode", SearchUserCode, SqlDbType.NVarChar);
            LParam.Add("BeginDateTime", BeginDateTime, SqlDbType.DateTime);
            LParam.Add("EndDateTime", EndDateTime, SqlDbType.DateTime);
            LParam.Add("CostID", CostID, SqlDbType.BigInt);
            LParam.Add("BuildSNums", BuildSNums, SqlDbType.NVarChar);
            LParam.Add("RegionSNums", RegionSNums, SqlDbType.NVarChar);
            LParam.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            LParam.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            LParam.Add("RoomState", RoomState, SqlDbType.Int);
            LParam.Add("CustID", CustID, SqlDbType.BigInt);
            LParam.Add("RoomID", RoomID, SqlDbType.BigInt);
            LParam.Add("FeesDateType", FeesDateType, SqlDbType.Int);
            LParam.Add("ChargeBeginDate", ChargeBeginDate, SqlDbType.DateTime);
            LParam.Add("ChargeEndDate", ChargeEndDate, SqlDbType.DateTime);
            DAccess.Excute(LParam);
            this.Dispose();
        }

        /// <summary>
        /// Third of the fifteen-argument updates, identical to the paid and offset ones apart from
        /// the procedure it calls.
        /// </summary>
        public void HSPR_FeesDueStatic_XH_UpdateThisWaivAmount(Int32 CommID, string SearchUserCode, DateTime BeginDateTime, DateTime EndDateTime, Int64 CostID, string BuildSNums, string RegionSNums, Int64 CustTypeID, Int64 ChargeTypeID, Int32 RoomState, Int64 CustID, Int64 RoomID, Int32 FeesDateType, DateTime ChargeBeginDate, DateTime ChargeEndDate)
        {
            DbParamters LParam = new DbParamters();
            LParam.CommandText = "Proc_HSPR_FeesDueStatic_XH_UpdateThisWaivAmount";
            LParam.CommandType = System.Data.CommandType.StoredProcedure;
            LParam.ProcParamters = "@CommID,@SearchUserCode,@BeginDateTime,@EndDateTime,@CostID,@BuildSNums,@RegionSNums,@CustTypeID,@ChargeTypeID,@RoomState,@CustID,@RoomID,@FeesDateType,@ChargeBeginDate,@ChargeEndDate";
            LParam.Add("CommID", CommID, SqlDbType.Int);
            LParam.Add("SearchUserCode", SearchUserCode, SqlDbType.NVarChar);
            LParam.Add("BeginDateTime", BeginDateTime, SqlDbType.DateTime);
            LParam.Add("EndDateTime", EndDateTime, SqlDbType.DateTime);
            LParam.Add("CostID", CostID, SqlDbType.BigInt);
            LParam.Add("BuildSNums", BuildSNums, SqlDbType.NVarChar);
            LParam.Add("RegionSNums", RegionSNums, SqlDbType.NVarChar);
            LParam.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            LParam.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            LParam.Add("RoomState", RoomState, SqlDbType.Int);
            LParam.Add("CustID", CustID, SqlDbType.BigInt);
            LParam.Add("RoomID", RoomID, SqlDbType.BigInt);
            LParam.Add("FeesDateType", FeesDateType, SqlDbType.Int);
            LParam.Add("ChargeBeginDate", ChargeBeginDate, SqlDbType.DateTime);
            LParam.Add("ChargeEndDate", ChargeEndDate, SqlDbType.DateTime);
            DAccess.Excute(LParam);
            this.Dispose();
        }

        /// <summary>
        /// Only SearchUserCode is passed. No community, date, room or customer filter goes from
        /// here, so any narrowing beyond the user code happens inside the procedure.
        /// </summary>
        public void HSPR_FeesDueStatic_XH_UpdateLastDebtsAmount(string SearchUserCode)
        {
            DbParamters LParam = new DbParamters();
            LParam.CommandText = "Proc_HSPR_FeesDueStatic_XH_UpdateLastDebtsAmount";
            LParam.CommandType = System.Data.CommandType.StoredProcedure;
            LParam.ProcParamters = "@SearchUserCode";
            LParam.Add("SearchUserCode", SearchUserCode, SqlDbType.NVarChar);
            DAccess.Excute(LParam);
            this.Dispose();
        }

        /// <summary>
        /// Has no BeginDateTime and no charge-date window, only EndDateTime. It adds StartNum and
        /// EndNum as two Int parameters after FeesDateType, which makes fourteen arguments where
        /// the fixed-span updates below have twelve.
        /// </summary>
        public void HSPR_FeesDueStatic_XH_UpdateMonthAmount(Int32 CommID, string SearchUserCode, DateTime EndDateTime, Int64 CostID, string BuildSNums, string RegionSNums, Int64 CustTypeID, Int64 ChargeTypeID, Int32 RoomState, Int64 CustID, Int64 RoomID, Int32 FeesDateType, Int32 StartNum, Int32 EndNum)
        {
            DbParamters LParam = new DbParamters();
            LParam.CommandText = "Proc_HSPR_FeesDueStatic_XH_UpdateMonthAmount";
            LParam.CommandType = System.Data.CommandType.StoredProcedure;
            LParam.ProcParamters = "@CommID,@SearchUserCode,@EndDateTime,@CostID,@BuildSNums,@RegionSNums,@CustTypeID,@ChargeTypeID,@RoomState,@CustID,@RoomID,@FeesDateType,@StartNum,@EndNum";
            LParam.Add("CommID", CommID, SqlDbType.Int);
            LParam.Add("SearchUserCode", SearchUserCode, SqlDbType.NVarChar);
            LParam.Add("EndDateTime", EndDateTime, SqlDbType.DateTime);
            LParam.Add("CostID", CostID, SqlDbType.BigInt);
            LParam.Add("BuildSNums", BuildSNums, SqlDbType.NVarChar);
            LParam.Add("RegionSNums", RegionSNums, SqlDbType.NVarChar);
            LParam.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            LParam.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            LParam.Add("RoomState", RoomState, SqlDbType.Int);
            LParam.Add("CustID", CustID, SqlDbType.BigInt);
            LParam.Add("RoomID", RoomID, SqlDbType.BigInt);
            LParam.Add("FeesDateType", FeesDateType, SqlDbType.Int);
            // StartNum and EndNum are added last, matching their place at the end of the
            // ProcParamters list.
            LParam.Add("StartNum", StartNum, SqlDbType.Int);
            LParam.Add("EndNum", EndNum, SqlDbType.Int);
            DAccess.Excute(LParam);
            this.Dispose();
        }

        /// <summary>
        /// Twelve arguments: the MonthAmount set without StartNum and EndNum. The One, Two, Three
        /// and MoreThree month updates below share this exact signature and body and differ only in
        /// the procedure name.
        /// </summary>
        public void HSPR_FeesDueStatic_XH_UpdateOneMonthAmount(Int32 CommID, string SearchUserCode, DateTime EndDateTime, Int64 CostID, string BuildSNums, string RegionSNums, Int64 CustTypeID, Int64 ChargeTypeID, Int32 RoomState, Int64 CustID, Int64 RoomID, Int32 FeesDateType)
        {
            DbParamters LParam = new DbParamters();
            LParam.CommandText = "Proc_HSPR_FeesDueStatic_XH_UpdateOneMonthAmount";
            LParam.CommandType = System.Data.CommandType.StoredProcedure;
            LParam.ProcParamters = "@CommID,@SearchUserCode,@EndDateTime,@CostID,@BuildSNums,@RegionSNums,@CustTypeID,@ChargeTypeID,@RoomState,@CustID,@RoomID,@FeesDateType";
            LParam.Add("CommID", CommID, SqlDbType.Int);
            LParam.Add("SearchUserCode", SearchUserCode, SqlDbType.NVarChar);
            LParam.Add("EndDateTime", EndDateTime, SqlDbType.DateTime);
            LParam.Add("CostID", CostID, SqlDbType.BigInt);
            LParam.Add("BuildSNums", BuildSNums, SqlDbType.NVarChar);
            LParam.Add("RegionSNums", RegionSNums, SqlDbType.NVarChar);
            LParam.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            LParam.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            LParam.Add("RoomState", RoomState, SqlDbType.Int);
            LParam.Add("CustID", CustID, SqlDbType.BigInt);
            LParam.Add("RoomID", RoomID, SqlDbType.BigInt);
            LParam.Add("FeesDateType", FeesDateType, SqlDbType.Int);
            DAccess.Excute(LParam);
            this.Dispose();
        }

        /// <summary>
        /// Same twelve-argument filter as the one-month update, sent to the two-month procedure.
        /// </summary>
        public void HSPR_FeesDueStatic_XH_UpdateTwoMonthAmount(Int32 CommID, string SearchUserCode, DateTime EndDateTime, Int64 CostID, string BuildSNums, string RegionSNums, Int64 CustTypeID, Int64 ChargeTypeID, Int32 RoomState, Int64 CustID, Int64 RoomID, Int32 FeesDateType)
        {
            DbParamters LParam = new DbParamters();
            LParam.CommandText = "Proc_HSPR_FeesDueStatic_XH_UpdateTwoMonthAmount";
            LParam.CommandType = System.Data.CommandType.StoredProcedure;
            LParam.ProcParamters = "@CommID,@SearchUserCode,@EndDateTime,@CostID,@BuildSNums,@RegionSNums,@CustTypeID,@ChargeTypeID,@RoomState,@CustID,@RoomID,@FeesDateType";
            LParam.Add("CommID", CommID, SqlDbType.Int);
            LParam.Add("SearchUserCode", SearchUserCode, SqlDbType.NVarChar);
            LParam.Add("EndDateTime", EndDateTime, SqlDbType.DateTime);
            LParam.Add("CostID", CostID, SqlDbType.BigInt);
            LParam.Add("BuildSNums", BuildSNums, SqlDbType.NVarChar);
            LParam.Add("RegionSNums", RegionSNums, SqlDbType.NVarChar);
            LParam.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            LParam.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            LParam.Add("RoomState", RoomState, SqlDbType.Int);
            LParam.Add("CustID", CustID, SqlDbType.BigInt);
            LParam.Add("RoomID", RoomID, SqlDbType.BigInt);
            LParam.Add("FeesDateType", FeesDateType, SqlDbType.Int);
            DAccess.Excute(LParam);
            this.Dispose();
        }

        /// <summary>
        /// Same twelve-argument filter, sent to the three-month procedure.
        /// </summary>
        public void HSPR_FeesDueStatic_XH_UpdateThreeMonthAmount(Int32 CommID, string SearchUserCode, DateTime EndDateTime, Int64 CostID, string BuildSNums, string RegionSNums, Int64 CustTypeID, Int64 ChargeTypeID, Int32 RoomState, Int64 CustID, Int64 RoomID, Int32 FeesDateType)
        {
            DbParamters LParam = new DbParamters();
            LParam.CommandText = "Proc_HSPR_FeesDueStatic_XH_UpdateThreeMonthAmount";
            LParam.CommandType = System.Data.CommandType.StoredProcedure;
            LParam.ProcParamters = "@CommID,@SearchUserCode,@EndDateTime,@CostID,@BuildSNums,@RegionSNums,@CustTypeID,@ChargeTypeID,@RoomState,@CustID,@RoomID,@FeesDateType";
            LParam.Add("CommID", CommID, SqlDbType.Int);
            LParam.Add("SearchUserCode", SearchUserCode, SqlDbType.NVarChar);
            LParam.Add("EndDateTime", EndDateTime, SqlDbType.DateTime);
            LParam.Add("CostID", CostID, SqlDbType.BigInt);
            LParam.Add("BuildSNums", BuildSNums, SqlDbType.NVarChar);
            LParam.Add("RegionSNums", RegionSNums, SqlDbType.NVarChar);
            LParam.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            LParam.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            LParam.Add("RoomState", RoomState, SqlDbType.Int);
            LParam.Add("CustID", CustID, SqlDbType.BigInt);
            LParam.Add("RoomID", RoomID, SqlDbType.BigInt);
            LParam.Add("FeesDateType", FeesDateType, SqlDbType.Int);
            DAccess.Excute(LParam);
            this.Dispose();
        }

        /// <summary>
        /// Same twelve-argument filter, sent to the more-than-three-month procedure. SearchUserCode
        /// appears in every FeesDueStatic_XH update in this class, including the two short ones.
        /// </summary>
        public void HSPR_FeesDueStatic_XH_UpdateMoreThreeMonthAmount(Int32 CommID, string SearchUserCode, DateTime EndDateTime, Int64 CostID, string BuildSNums, string RegionSNums, Int64 CustTypeID, Int64 ChargeTypeID, Int32 RoomState, Int64 CustID, Int64 RoomID, Int32 FeesDateType)
        {
            DbParamters LParam = new DbParamters();
            LParam.CommandText = "Proc_HSPR_FeesDueStatic_XH_UpdateMoreThreeMonthAmount";
            LParam.CommandType = System.Data.CommandType.StoredProcedure;
            LParam.ProcParamters = "@CommID,@SearchUserCode,@EndDateTime,@CostID,@BuildSNums,@RegionSNums,@CustTypeID,@ChargeTypeID,@RoomState,@CustID,@RoomID,@FeesDateType";
            LParam.Add("CommID", CommID, SqlDbType.Int);
            LParam.Add("SearchUserCode", SearchUserCode, SqlDbType.NVarChar);
            LParam.Add("EndDateTime", EndDateTime, SqlDbType.DateTime);
            LParam.Add("CostID", CostID, SqlDbType.BigInt);
            LParam.Add("BuildSNums", BuildSNums, SqlDbType.NVarChar);
            LParam.Add("RegionSNums", RegionSNums, SqlDbType.NVarChar);
            LParam.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            LParam.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            LParam.Add("RoomState", RoomState, SqlDbType.Int);
            LParam.Add("CustID", CustID, SqlDbType.BigInt);
            LParam.Add("RoomID", RoomID, SqlDbType.BigInt);
            LParam.Add("FeesDateType", FeesDateType, SqlDbType.Int);
            DAccess.Excute(LParam);
            this.Dispose();
        }

        /// <summary>
        /// Takes only the community and the search user code; no dates, rooms or customers are
        /// passed.
        /// </summary>
        public void HSPR_FeesDueStatic_XH_UpdatePrecAmount(Int32 CommID, string SearchUserCode)
        {
            DbParamters LParam = new DbParamters();
            LParam.CommandText = "Proc_HSPR_FeesDueStatic_XH_UpdatePrecAmount";
            LParam.CommandType = System.Data.CommandType.StoredProcedure;
            LParam.ProcParamters = "@CommID,@SearchUserCode";
            LParam.Add("CommID", CommID, SqlDbType.NVarChar);
            LParam.Add("SearchUserCode", SearchUserCode, SqlDbType.NVarChar);
            DAccess.Excute(LParam);
            this.Dispose();
        }

        /// <summary>
        /// Returns one page of rows from view_HSPR_FeesDueStatic_XH_Filter through GetProcCutPages
        /// rather than through DAccess. The total row count and page count come back through the
        /// out parameters. Unlike most methods here, it does not call Dispose afterwards.
        /// </summary>
        public DataTable HSPR_FeesDueStatic_XH_Filter(out Int32 pageCount, out Int32 Counts, string SQLEx, Int32 PageNo, Int32 PageSize)
        {
            DataTable LDataTable = null;
            // All columns of the view are selected, ordered by RoomSign with IID as the key
            // column; idex and sort are both passed as 0.
            string table = "view_HSPR_FeesDueStatic_XH_Filter";
            string fields = "*";
            string order = "RoomSign";
            Int32 idex = 0;
            string filter = "";
            string pk = "IID";
            Int32 sort = 0;
            // filter starts empty, so it ends up as one space followed by SQLEx. For SQLEx " and
            // CommID=5" the filter sent is "  and CommID=5". SQLEx is the only filtering this
            // method adds.
            filter += " " + SQLEx;
            // The out arguments are passed as Counts first and pageCount second, the reverse of
            // this method's own signature, so each one lands in the matching slot of
            // GetProcCutPages.
            LDataTable = this.GetProcCutPages(out Counts, out pageCount, table, fields, PageSize, PageNo, order, idex, filter, pk, sort);
            return LDataTable;
        }

        /// <summary>
        /// Sends SQLEx as the procedure's single parameter and returns the procedure's rows as a
        /// DataTable.
        /// </summary>
        public DataTable HSPR_AutoFeeSet_Filter(string SQLEx)
        {
            DbParamters LParam = new DbParamters();
            LParam.CommandText = "Proc_HSPR_AutoFeeSet_Filter";
            LParam.CommandType = System.Data.CommandType.StoredProcedure;
            LParam.ProcParamters = "@SQLEx";
            // A number (1000) is passed where other Add calls pass a SqlDbType, so the overload
            // taking an int is used for this string.
            LParam.Add("SQLEx", SQLEx, 1000);
            // The table is held in a local so that Dispose can run before the method returns it.
            DataTable LDataTable = DAccess.DataTable(LParam);
            this.Dispose();
            return LDataTable;
        }


        /// <summary>
        /// Same single-SQLEx query shape as the auto-fee filter, against the incident-community
        /// procedure.
        /// </summary>
        public DataTable HSPR_IncidentCommCode_Filter(string SQLEx)
        {
            DbParamters LParam = new DbParamters();
            LParam.CommandText = "Proc_HSPR_IncidentCommCode_Filter";
            LParam.CommandType = System.Data.CommandType.StoredProcedure;
            LParam.ProcParamters = "@SQLEx";
            LParam.Add("SQLEx", SQLEx, 1000);
            DataTable LDataTable = DAccess.DataTable(LParam); ;
            this.Dispose();
            return LDataTable;
        }


        /// <summary>
        /// Issues an insert with an incident code and a community ID; nothing is returned, not even
        /// a new key.
        /// </summary>
        public void HSPR_IncidentCommCode_Insert(string IncidentCode, Int64 CommId)
        { 
        	DbParamters LParam = new DbParamters();
            LParam.CommandText = "Proc_HSPR_IncidentCommCode_Insert";
            LParam.CommandType = System.Data.CommandType.StoredProcedure;
            LParam.ProcParamters = "@IncidentCode,@CommId";
            // IncidentCode uses the int-taking overload with 40, while CommId is tagged BigInt to
            // match its Int64 type.
            LParam.Add("IncidentCode", IncidentCode, 40);
            LParam.Add("CommId", CommId, SqlDbType.BigInt);
            DAccess.Excute(LParam);
            this.Dispose();
        }
        /// <summary>
        /// Same single-SQLEx query shape, with 2000 passed to Add instead of the 1000 the other
        /// filters use.
        /// </summary>
        public DataTable HSPR_CorpEnergyInfo_Filter(string SQLEx)
        {
            DbParamters LParam = new DbParamters();
            LParam.CommandText = "Proc_HSPR_CorpEnergyInfo_Filter";
            LParam.CommandType = System.Data.CommandType.StoredProcedure;
            LParam.ProcParamters = "@SQLEx";
            LParam.Add("SQLEx", SQLEx, 2000);
            DataTable LDataTable = DAccess.DataTable(LParam);
            this.Dispose();
            return LDataTable;
        }

        /// <summary>
        /// Runs the main-delete procedure for one user code; the 20 given to Add is the same value
        /// used for UserCode in the other energy and letter methods.
        /// </summary>
        public void HSPR_CorpEnergyInfo_DeleteMain(string UserCode)
        { 
        	DbParamters LParam = new DbParamters();
            LParam.CommandText = "Proc_HSPR_CorpEnergyInfo_DeleteMain";
            LParam.CommandType = System.Data.CommandType.StoredProcedure;
            LParam.ProcParamters = "@UserCode";
            LParam.Add("UserCode", UserCode, 20);
            DAccess.Excute(LParam);
            this.Dispose();
        }

        /// <summary>
        /// Runs the statistics procedure for one user code as a command; results, if any, are read
        /// elsewhere, for example through HSPR_CorpEnergyInfo_Filter.
        /// </summary>
        public void HSPR_CorpEnergyInfo_UpdateStatist(string UserCode)
        { 
        	DbParamters LParam = new DbParamters();
            LParam.CommandText = "Proc_HSPR_CorpEnergyInfo_UpdateStatist";
            LParam.CommandType = System.Data.CommandType.StoredProcedure;
            LParam.ProcParamters = "@UserCode";
            LParam.Add("UserCode", UserCode, 20);
            DAccess.Excute(LParam);
            this.Dispose();
        
        }

        /// <summary>
        /// StartDate and EndDate arrive as strings but are tagged DateTime, so turning them into
        /// dates is left to the data layer or the server. MeterTabClass is sent as VarChar, not
        /// NVarChar.
        /// </summary>
        public void HSPR_CorpEnergyInfo_UpdateComm(string UserCode, Int32 CommID, Int32 MeterType, Int32 StatRange, string StartDate, string EndDate, string MeterTabClass)
        { 
        	DbParamters LParam = new DbParamters();
            LParam.CommandText = "Proc_HSPR_CorpEnergyInfo_UpdateComm";
            LParam.CommandType = System.Data.CommandType.StoredProcedure;
            LParam.ProcParamters = "@UserCode,@CommID,@MeterType,@StatRange,@StartDate,@EndDate,@MeterTabClass";
            LParam.Add("UserCode", UserCode, 20);
            LParam.Add("CommID", CommID, SqlDbType.Int);
            LParam.Add("MeterType", MeterType, SqlDbType.Int);
            LParam.Add("StatRange", StatRange, SqlDbType.Int);
            LParam.Add("StartDate", StartDate, SqlDbType.DateTime);
            LParam.Add("EndDate", EndDate, SqlDbType.DateTime);
            LParam.Add("MeterTabClass", MeterTabClass, SqlDbType.VarChar);
            DAccess.Excute(LParam);
            this.Dispose();
        
        }

        /// <summary>
        /// Reads desktop resource statistics for an organisation code and community, optionally
        /// narrowed by province and city. All three text arguments are tagged VarChar.
        /// </summary>
        public DataTable HSPR_CorpResourceStatist_ForDeskTop(string OrganCode, Int32 CommID, string Province, string City)
        {
            DbParamters LParam = new DbParamters();
            LParam.CommandText = "Proc_HSPR_CorpResourceStatist_ForDeskTop";
            LParam.CommandType = System.Data.CommandType.StoredProcedure;
            LParam.ProcParamters = "@OrganCode,@CommID,@Province,@City";
            LParam.Add("OrganCode", OrganCode, SqlDbType.VarChar);
            LParam.Add("CommID", CommID, SqlDbType.Int);
            LParam.Add("Province", Province, SqlDbType.VarChar);
            LParam.Add("City", City, SqlDbType.VarChar);
            DataTable LDataTable = DAccess.DataTable(LParam);
            this.Dispose();
            return LDataTable;
        }

        /// <summary>
        /// Runs the update procedure for one message ID, passed with the int-taking Add overload
        /// and 40.
        /// </summary>
        public void HK_MessageHis_Update(string InfoId)
        { 
            DbParamters LParam = new DbParamters();
            LParam.CommandText = "Proc_HK_MessageHis_Update";
            LParam.CommandType = System.Data.CommandType.StoredProcedure;
            LParam.ProcParamters = "@InfoId";
            LParam.Add("InfoId", InfoId, 40);
            DAccess.Excute(LParam);
            this.Dispose();
        }

        /// <summary>
        /// Same single-SQLEx query shape as the other filters, against the message-history
        /// procedure.
        /// </summary>
        public DataTable HK_MessageHis_Filter(string SQLEx)
        {
            DbParamters LParam = new DbParamters();
            LParam.CommandText = "Proc_HK_MessageHis_Filter";
            LParam.CommandType = System.Data.CommandType.StoredProcedure;
            LParam.ProcParamters = "@SQLEx";
            LParam.Add("SQLEx", SQLEx, 1000);
            DataTable LDataTable = DAccess.DataTable(LParam);
            this.Dispose();
            return LDataTable;
        }


        /// <summary>
        /// Same single-SQLEx query shape, against the incident warning push procedure.
        /// </summary>
        public DataTable HSPR_IncidentWarningPush_Filter(string SQLEx)
        {
            DbParamters LParam = new DbParamters();
            LParam.CommandText = "Proc_HSPR_IncidentWarningPush_Filter";
            LParam.CommandType = System.Data.CommandType.StoredProcedure;
            LParam.ProcParamters = "@SQLEx";
            LParam.Add("SQLEx", SQLEx, 1000);
            DataTable LDataTable = DAccess.DataTable(LParam);
            this.Dispose();
            return LDataTable;
        }
      

        #region 图表部分增加的方法

        /// <summary>
        /// Same single-SQLEx query shape, against the user procedure.
        /// </summary>
        public DataTable Sys_User_Filter(string SQLEx)
        {
            DbParamters LParam = new DbParamters();
            LParam.CommandText = "Proc_Sys_User_Filter";
            LParam.CommandType = System.Data.CommandType.StoredProcedure;
            LParam.ProcParamters = "@SQLEx";
            LParam.Add("SQLEx", SQLEx, 1000);
            DataTable LDataTable = DAccess.DataTable(LParam);
            this.Dispose();
            return LDataTable;
        }
        #endregion

        #region 催缴函前期准备

        /// <summary>
        /// Creates a letter setup on the server and returns the new SendLetterID the procedure
        /// writes to an output parameter. It returns 0 if nothing is read back into the variable.
        /// Unlike the other methods, it does not pass LParam straight to Excute or DataTable: it
        /// uses a prepare, register, execute and read sequence.
        /// </summary>
        public Int64 HSPR_SendLetter_InsertAuto(Int32 CommID, string FeesStartDate, string FeesEndDate, string ChargeCutDate, string UserCode)
        {
            Int64 SendLetterID = 0;
            DbParamters LParam = new DbParamters();
            LParam.CommandText = "Proc_HSPR_SendLetter_InsertAuto";
            LParam.CommandType = System.Data.CommandType.StoredProcedure;
            LParam.ProcParamters = "@CommID,@FeesStartDate,@FeesEndDate,@ChargeCutDate,@UserCode";
            LParam.Add("CommID", CommID, SqlDbType.Int);
            // The three date arguments are strings tagged DateTime, so they must be in a form the
            // data layer or server can parse as dates.
            LParam.Add("FeesStartDate", FeesStartDate, SqlDbType.DateTime);
            LParam.Add("FeesEndDate", FeesEndDate, SqlDbType.DateTime);
            LParam.Add("ChargeCutDate", ChargeCutDate, SqlDbType.DateTime);
            LParam.Add("UserCode", UserCode, 20);
            // PrepareCall loads the procedure and parameters first so the output parameter can be
            // registered on the same call before it runs.
            DAccess.PrepareCall(LParam);
            // The output parameter is registered after PrepareCall and before execution;
            // registered later, it would not be part of the call that fills it.
            DAccess.RegisterOutParameter("@SendLetterID", SqlDbType.BigInt, 0);
            DataTable myTable = DAccess.DataTable();//执行一次信函准备
            // Read only after the DataTable call above has run the procedure. The name is given
            // without the @ used when registering it.
            SendLetterID=DAccess.GetInt64("SendLetterID");
            this.Dispose();
            return SendLetterID;
        }

        /// <summary>
        /// Sends the community, user code, two due-date bounds, a cut-off date and the fee date
        /// type. The two SendLetterSearch update methods below take the same six arguments, in the
        /// same order.
        /// </summary>
        public void HSPR_SendLetterSearch_InsInitFees(Int32 CommID, string UserCode, string FeeDueDate1, string FeeDueDate2, string CutEndDate, Int32 FeesDateType)
        {
            DbParamters LParam = new DbParamters();

            LParam.CommandText = "Proc_HSPR_SendLetterSearch_InsInitFees";
            LParam.CommandType = System.Data.CommandType.StoredProcedure;
            LParam.ProcParamters = "@CommID,@UserCode,@FeeDueDate1,@FeeDueDate2,@CutEndDate,@FeesDateType";
            LParam.Add("CommID", CommID, SqlDbType.Int);
            LParam.Add("UserCode", UserCode, 20);
            LParam.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            LParam.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            LParam.Add("CutEndDate", CutEndDate, SqlDbType.DateTime);
            // FeesDateType is tagged SmallInt here but Int in the fee-due updates above, so values
            // sent through these letter methods must lie between -32768 and 32767.
            LParam.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
            DAccess.Excute(LParam);
            this.Dispose();
        }


        /// <summary>
        /// Same six arguments and types as the initial-fees insert, sent to the paid-amount update
        /// procedure.
        /// </summary>
        public void HSPR_SendLetterSearch_PaidUpdate(Int32 CommID, string UserCode, string FeeDueDate1, string FeeDueDate2, string CutEndDate, Int32 FeesDateType)
        {
            DbParamters LParam = new DbParamters();

            LParam.CommandText = "Proc_HSPR_SendLetterSearch_PaidUpdate";
            LParam.CommandType = System.Data.CommandType.StoredProcedure;
            LParam.ProcParamters = "@CommID,@UserCode,@FeeDueDate1,@FeeDueDate2,@CutEndDate,@FeesDateType";
            LParam.Add("CommID", CommID, SqlDbType.Int);
            LParam.Add("UserCode", UserCode, 20);
            LParam.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            LParam.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            LParam.Add("CutEndDate", CutEndDate, SqlDbType.DateTime);
            LParam.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
            DAccess.Excute(LParam);
            this.Dispose();
        }


        /// <summary>
        /// Same six arguments and types again, sent to the advance-paid update procedure; only the
        /// procedure name differs from the two methods above.
        /// </summary>
        public void HSPR_SendLetterSearch_AdvancePaidUpdate(Int32 CommID, string UserCode, string FeeDueDate1, string FeeDueDate2, string CutEndDate, Int32 FeesDateType)
        {
            DbParamters LParam = new DbParamters();

            LParam.CommandText = "Proc_HSPR_SendLetterSearch_AdvancePaidUpdate";
            LParam.CommandType = System.Data.CommandType.StoredProcedure;
            LParam.ProcParamters = "@CommID,@UserCode,@FeeDueDate1,@FeeDueDate2,@CutEndDate,@FeesDateType";
            LParam.Add("CommID", CommID, SqlDbType.Int);
            LParam.Add("UserCode", UserCode, 20);
            LParam.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            LParam.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            LParam.Add("CutEndDate", CutEndDate, SqlDbType.DateTime);
            LParam.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
            DAccess.Excute(LParam);
            this.Dispose();
        }
        #endregion  



        #endregion

        #endregion
    }
}

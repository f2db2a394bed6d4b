/*
 * Wraps database calls for room, park and contract statistics, customer-selection lists, queued
 * SMS messages and SMS records as methods of the VelneRo business-rules class. Most methods fill a
 * new DbParamters with a stored procedure name, a comma-separated list of its parameter names and
 * typed values. They run it through DAccess.Excute when nothing is returned or DAccess.DataTable
 * when rows come back, then call this.Dispose() before returning. The paging methods instead hand
 * a view name, sort column and the caller's condition text to GetProcCutPages and return one page
 * with total and page counts through out parameters.
 */
using System;
using System.Data;
using KernelDev;
using KernelDev.DataAccess;

namespace BusinessRule
{
	/// <summary>
	/// VelneRo business rules layer.
	/// </summary>
	public partial class VelneRo
	{
        #region    统计表操作
	    /// <summary>
        /// Delete TakePicRoomState Item table
        /// </summary>
        /// <param name="CommID">CommID</param>
        public void Sys_TakePicRoomState_Delete(int CommID)
        {
            // A new DbParamters is built on every call, so no names or values from an earlier call
            // on this object carry over into this one.
            DbParamters aParamters = new DbParamters();
            aParamters.CommandText = "Proc_Sys_TakePicRoomState_Delete";
            aParamters.CommandType = CommandType.StoredProcedure;
            // The @-prefixed names here match the Add calls below name for name and in order,
            // while the Add calls themselves use the bare names; a new parameter belongs in both
            // places.
            aParamters.ProcParamters = "@CommID";

            // CommID goes over as a SQL Int, which covers the whole range of a C# int, so no value
            // passed in can overflow this parameter.
            aParamters.Add("CommID", CommID, SqlDbType.Int);

            // Excute is used because nothing comes back to the caller: any result set the
            // procedure produces is not read here.
            DAccess.Excute(aParamters);

            // Dispose runs only after Excute returns; there is no try/finally, so if the call
            // throws, this line is skipped and the exception reaches the caller.
            this.Dispose();
        }
        /// <summary>
        /// Insert or Update TakePicRoomState table
        /// </summary>
        /// <param name="CommID">CommID</param>
        /// <param name="StatType">StatType</param>
        /// <param name="StatDate">StatDate</param>
        public void Sys_TakePicRoomState_InsUpdate(int CommID, int StatType, DateTime StatDate)
        {
            DbParamters aParamters = new DbParamters();
            aParamters.CommandText = "Proc_Sys_TakePicRoomState_InsUpdate";
            aParamters.CommandType = CommandType.StoredProcedure;
            // Three parameters are declared, in the same order as the three Add calls that follow.
            aParamters.ProcParamters = "@CommID,@StatType,@StatDate";

            aParamters.Add("CommID", CommID, SqlDbType.Int);
            // StatType is sent as SmallInt, which holds -32768 to 32767; a C# int such as 40000
            // lies outside that range and cannot be represented by this parameter type.
            aParamters.Add("StatType", StatType, SqlDbType.SmallInt);
            // StatDate keeps whatever time-of-day it carries; nothing in this method truncates it
            // to a whole day before it is sent.
            aParamters.Add("StatDate", StatDate, SqlDbType.DateTime);

            // The insert-or-update choice is made inside the procedure; this method passes the
            // same three values either way and returns nothing.
            DAccess.Excute(aParamters);

            this.Dispose();
        }
        /// <summary>
        /// Filter TakePicRoomState Table over trust table
        /// </summary>	
        /// <param name="SQLEx">SQLEx</param>
        public DataTable Sys_TakePicRoomState_Filter(string SQLEx)
        {
            DbParamters aParamters = new DbParamters();
            aParamters.CommandText = "Proc_Sys_TakePicRoomState_Filter";
            aParamters.CommandType = CommandType.StoredProcedure;
            // The filter takes a single parameter carrying the caller's condition text, with no
            // separate community id or date.
            aParamters.ProcParamters = "@SQLEx";

            // SQLEx goes through the Add overload that takes a number, here 1000, in place of a
            // SqlDbType, and the whole condition travels as one parameter value for the procedure
            // to apply.
            aParamters.Add("SQLEx", SQLEx, 1000);

            // The rows are kept in a local so that this.Dispose() can run before the table is
            // handed back to the caller.
            DataTable rtnTab = DAccess.DataTable(aParamters);
            this.Dispose();
            return rtnTab;
        }
        #endregion

        #region    车场统计表
        /// <summary>
        /// Delete TakePic Item table
        /// </summary>
        /// <param name="StatDate">StatDate</param>
        public void Sys_TakePicPark_DeleteMain(DateTime StatDate)
        {
            DbParamters aParamters = new DbParamters();
            aParamters.CommandText = "Proc_Sys_TakePicPark_DeleteMain";
            aParamters.CommandType = CommandType.StoredProcedure;
            // Only a date is passed, with no CommID, so this variant's scope is set by StatDate
            // alone, unlike Sys_TakePicPark_Delete below, which is keyed by CommID.
            aParamters.ProcParamters = "@StatDate";

            // StatDate is typed as DateTime from a C# DateTime, so no text conversion takes place
            // for this value.
            aParamters.Add("StatDate", StatDate, SqlDbType.DateTime);

            DAccess.Excute(aParamters);

            this.Dispose();
        }
        /// <summary>
        /// Delete TakePic Item table
        /// </summary>
        /// <param name="CommID">CommID</param>
        public void Sys_TakePicPark_Delete(int CommID)
        {
            DbParamters aParamters = new DbParamters();
            aParamters.CommandText = "Proc_Sys_TakePicPark_Delete";
            aParamters.CommandType = CommandType.StoredProcedure;
            // The single @CommID entry mirrors the room-state delete above; only the procedure
            // name differs between the two methods.
            aParamters.ProcParamters = "@CommID";

            aParamters.Add("CommID", CommID, SqlDbType.Int);

            DAccess.Excute(aParamters);

            this.Dispose();
        }
        /// <summary>
        /// Insert or Update TakePic table
        /// </summary>
        /// <param name="CommID">CommID</param>
        /// <param name="StatDate">StatDate</param>
        public void Sys_TakePicPark_InsUpdate(int CommID, DateTime StatDate)
        {
            DbParamters aParamters = new DbParamters();
            aParamters.CommandText = "Proc_Sys_TakePicPark_InsUpdate";
            aParamters.CommandType = CommandType.StoredProcedure;
            // Unlike the room-state insert-or-update, this one has no StatType: the park
            // statistics call needs only the community and the date.
            aParamters.ProcParamters = "@CommID,@StatDate";

            aParamters.Add("CommID", CommID, SqlDbType.Int);
            // The date is the second parameter both in the ProcParamters list and in the Add
            // order, which keeps the two in step.
            aParamters.Add("StatDate", StatDate, SqlDbType.DateTime);

            DAccess.Excute(aParamters);

            this.Dispose();
        }
        /// <summary>
        /// Filter TakePic Table over trust table
        /// </summary>	
        /// <param name="SQLEx">SQLEx</param>
        public DataTable Sys_TakePicPark_Filter(string SQLEx)
        {
            DbParamters aParamters = new DbParamters();
            aParamters.CommandText = "Proc_Sys_TakePicPark_Filter";
            aParamters.CommandType = CommandType.StoredProcedure;
            // Same single-parameter filter pattern as the room-state filter, pointed at the park
            // statistics procedure instead.
            aParamters.ProcParamters = "@SQLEx";

            aParamters.Add("SQLEx", SQLEx, 1000);

            // The table is read fully into rtnTab before this.Dispose() runs; an empty result
            // still returns a table object from this method, never a value created here as null.
            DataTable rtnTab = DAccess.DataTable(aParamters);
            this.Dispose();
            return rtnTab;
        }
        #endregion

        #region    统计
        /// <summary>
		/// Filter TakePic Table over trust table
		/// </summary> 
        /// <param name="CommID">CommID</param>
        /// <param name="BeginDate">BeginDate</param>
        /// <param name="EndDate">EndDate</param>
        /// <param name="DispType">DispType</param>
        public DataTable Sys_TakePicIncidentRate_Filter(int CommID, string BeginDate, string EndDate, int DispType)
        {
            DbParamters aParamters = new DbParamters();
            aParamters.CommandText = "Proc_Sys_TakePicIncidentRate_Filter";
            aParamters.CommandType = CommandType.StoredProcedure;
            // Four parameters: a community, a date range given as text, and a display type.
            aParamters.ProcParamters = "@CommID,@BeginDate,@EndDate,@DispType";

            aParamters.Add("CommID", CommID, SqlDbType.Int);
            // BeginDate and EndDate arrive as strings but are declared as DateTime parameters, so
            // turning the text into a date is left to the data-access layer and the caller must
            // supply text that converts.
            aParamters.Add("BeginDate", BeginDate, SqlDbType.DateTime);
            aParamters.Add("EndDate", EndDate, SqlDbType.DateTime);
            // DispType is narrowed to SmallInt, so values outside -32768 to 32767 cannot be
            // represented; what each value selects is decided by the procedure.
            aParamters.Add("DispType", DispType, SqlDbType.SmallInt);

            // DAccess.DataTable both runs the procedure and returns its rows, so there is no
            // separate execute step before reading.
            DataTable rtnTab = DAccess.DataTable(aParamters);
            this.Dispose();
            return rtnTab;
        }
        /// <summary>
        /// Filter CommBuildArea Table Stat
        /// </summary> 
        /// <param name="CommID">CommID</param>
        /// <param name="StatDate">StatDate</param>
        public DataTable Sys_TakePic_BuildAreaFilter(int CommID, DateTime StatDate)
        {
            DbParamters aParamters = new DbParamters();
            aParamters.CommandText = "Proc_Sys_TakePic_BuildAreaFilter";
            aParamters.CommandType = CommandType.StoredProcedure;
            // This method and the next three share the same CommID-plus-StatDate parameter shape;
            // only the procedure name changes between them.
            aParamters.ProcParamters = "@CommID,@StatDate";

            aParamters.Add("CommID", CommID, SqlDbType.Int);
            // Here the date is a C# DateTime rather than text, unlike the incident-rate filters
            // that take their range as strings.
            aParamters.Add("StatDate", StatDate, SqlDbType.DateTime);

            DataTable rtnTab = DAccess.DataTable(aParamters);
            this.Dispose();
            return rtnTab;
        }
        /// <summary>
        /// Filter CommSaleLease Table Stat
        /// </summary> 
        /// <param name="CommID">CommID</param>
        /// <param name="StatDate">StatDate</param>
        public DataTable Sys_TakePic_SaleLeaseFilter(int CommID, DateTime StatDate)
        {
            DbParamters aParamters = new DbParamters();
            aParamters.CommandText = "Proc_Sys_TakePic_SaleLeaseFilter";
            aParamters.CommandType = CommandType.StoredProcedure;
            // Same two-parameter shape as the build-area filter; the procedure named above decides
            // which statistics come back for the community and date.
            aParamters.ProcParamters = "@CommID,@StatDate";

            aParamters.Add("CommID", CommID, SqlDbType.Int);
            aParamters.Add("StatDate", StatDate, SqlDbType.DateTime);

            // The result is returned as-is; this method adds no columns and applies no filtering
            // of its own.
            DataTable rtnTab = DAccess.DataTable(aParamters);
            this.Dispose();
            return rtnTab;
        }
        /// <summary>
        /// Filter CommFeesCreDel Table Stat
        /// </summary> 
        /// <param name="CommID">CommID</param>
        /// <param name="StatDate">StatDate</param>
        public DataTable Sys_TakePic_FeesCreDelFilter(int CommID, DateTime StatDate)
        {
            DbParamters aParamters = new DbParamters();
            aParamters.CommandText = "Proc_Sys_TakePic_FeesCreDelFilter";
            aParamters.CommandType = CommandType.StoredProcedure;
            // CommID and StatDate are passed in that order, matching the ProcParamters list.
            aParamters.ProcParamters = "@CommID,@StatDate";

            aParamters.Add("CommID", CommID, SqlDbType.Int);
            aParamters.Add("StatDate", StatDate, SqlDbType.DateTime);

            DataTable rtnTab = DAccess.DataTable(aParamters);
            this.Dispose();
            return rtnTab;
        }
        /// <summary>
        /// Filter IncidentAccept Table Stat
        /// </summary> 
        /// <param name="CommID">CommID</param>
        /// <param name="StatDate">StatDate</param>
        public DataTable Sys_TakePic_IncidentAcceptFilter(int CommID, DateTime StatDate)
        {
            DbParamters aParamters = new DbParamters();
            aParamters.CommandText = "Proc_Sys_TakePic_IncidentAcceptFilter";
            aParamters.CommandType = CommandType.StoredProcedure;
            // Another CommID-plus-StatDate statistics filter; it returns whatever rows the named
            // procedure yields for that pair.
            aParamters.ProcParamters = "@CommID,@StatDate";

            aParamters.Add("CommID", CommID, SqlDbType.Int);
            aParamters.Add("StatDate", StatDate, SqlDbType.DateTime);

            DataTable rtnTab = DAccess.DataTable(aParamters);
            this.Dispose();
            return rtnTab;
        }
        /// <summary>
        /// Filter SvrIntParkIncidentRate Table Stat
        /// </summary> 
        /// <param name="CommID">CommID</param>
        /// <param name="BeginDate">BeginDate</param>
        /// <param name="EndDate">EndDate</param>
        /// <param name="DispType">DispType</param>
        public DataTable Sys_TakePic_IncidentRateFilter(int CommID, string BeginDate, string EndDate, int DispType)
        {
            DbParamters aParamters = new DbParamters();
            aParamters.CommandText = "Proc_Sys_TakePic_IncidentRateFilter";
            aParamters.CommandType = CommandType.StoredProcedure;
            // The parameter set is identical to Sys_TakePicIncidentRate_Filter above; the two
            // methods differ only in which stored procedure they name.
            aParamters.ProcParamters = "@CommID,@BeginDate,@EndDate,@DispType";

            aParamters.Add("CommID", CommID, SqlDbType.Int);
            // As in the other incident-rate filter, the range bounds are strings typed as
            // DateTime, converted by the data-access layer rather than here.
            aParamters.Add("BeginDate", BeginDate, SqlDbType.DateTime);
            aParamters.Add("EndDate", EndDate, SqlDbType.DateTime);
            aParamters.Add("DispType", DispType, SqlDbType.SmallInt);

            DataTable rtnTab = DAccess.DataTable(aParamters);
            this.Dispose();
            return rtnTab;
        }
        /// <summary>
        /// Update Stat
        /// </summary>
        /// <param name="StatDate">StatDate</param>
        public void Sys_TakePic_UpdateStat(DateTime StatDate)
        {
            DbParamters aParamters = new DbParamters();
            aParamters.CommandText = "Proc_Sys_TakePic_UpdateStat";
            aParamters.CommandType = CommandType.StoredProcedure;
            // Takes only a date and no community id, so a single call covers whatever the
            // procedure updates for that date across communities.
            aParamters.ProcParamters = "@StatDate";

            aParamters.Add("StatDate", StatDate, SqlDbType.DateTime);

            // The update produces no return value; the caller learns of failure only through an
            // exception from Excute.
            DAccess.Excute(aParamters);

            this.Dispose();
        }
        #endregion

        #region    停车统计
        /// <summary>
        /// Filter TakePicContract Table over trust table
        /// </summary>	
        /// <param name="SQLEx">SQLEx</param>
        public DataTable Sys_TakePicContract_Filter(string SQLEx)
        {
            DbParamters aParamters = new DbParamters();
            aParamters.CommandText = "Proc_Sys_TakePicContract_Filter";
            aParamters.CommandType = CommandType.StoredProcedure;
            // The contract statistics filter follows the same one-string-condition pattern as the
            // other Filter methods in this class.
            aParamters.ProcParamters = "@SQLEx";

            // The sized overload caps the declared length at 1000, the same length every SQLEx
            // parameter in this class uses.
            aParamters.Add("SQLEx", SQLEx, 1000);

            DataTable rtnTab = DAccess.DataTable(aParamters);
            this.Dispose();
            return rtnTab;
        }
        /// <summary>
        /// Delete TakePicContract Item table
        /// </summary>
        /// <param name="StatDate">StatDate</param>
        public void Sys_TakePicContract_DeleteMain(DateTime StatDate)
        {
            DbParamters aParamters = new DbParamters();
            aParamters.CommandText = "Proc_Sys_TakePicContract_DeleteMain";
            aParamters.CommandType = CommandType.StoredProcedure;
            // Keyed by date alone, matching Sys_TakePicPark_DeleteMain but aimed at the contract
            // statistics procedure.
            aParamters.ProcParamters = "@StatDate";

            aParamters.Add("StatDate", StatDate, SqlDbType.DateTime);

            DAccess.Excute(aParamters);

            this.Dispose();
        }
        /// <summary>
        /// Update TakePicContract Item table
        /// </summary>
        /// <param name="StatDate">StatDate</param>
        public void Sys_TakePicContract_UpdateStat(DateTime StatDate)
        {
            DbParamters aParamters = new DbParamters();
            aParamters.CommandText = "Proc_Sys_TakePicContract_UpdateStat";
            aParamters.CommandType = CommandType.StoredProcedure;
            // A date-only call, like Sys_TakePic_UpdateStat, but run against the contract
            // statistics procedure.
            aParamters.ProcParamters = "@StatDate";

            aParamters.Add("StatDate", StatDate, SqlDbType.DateTime);

            DAccess.Excute(aParamters);

            this.Dispose();
        }
        /// <summary>
        /// IntParkContract
        /// </summary>
        /// <param name="StatDate">StatDate</param>
        public void Sys_TakePicContract_InsUpdateAll( DateTime StatDate)
        {
            DbParamters aParamters = new DbParamters();
            aParamters.CommandText = "Proc_Sys_TakePicContract_InsUpdateAll";
            aParamters.CommandType = CommandType.StoredProcedure;
            // The "All" variant passes only StatDate, while Sys_TakePicContract_InsUpdate below
            // also takes a CommID to narrow the call to one community.
            aParamters.ProcParamters = "@StatDate";

            aParamters.Add("StatDate", StatDate, SqlDbType.DateTime);

            DAccess.Excute(aParamters);

            this.Dispose();
        }
        /// <summary>
        /// Insert or Update TakePicContract table
        /// </summary>
        /// <param name="CommID">CommID</param>
        /// <param name="StatDate">StatDate</param>
        public void Sys_TakePicContract_InsUpdate(int CommID, DateTime StatDate)
        {
            DbParamters aParamters = new DbParamters();
            aParamters.CommandText = "Proc_Sys_TakePicContract_InsUpdate";
            aParamters.CommandType = CommandType.StoredProcedure;
            // Two parameters, community first and date second, in the same order as the Add calls.
            aParamters.ProcParamters = "@CommID,@StatDate";

            aParamters.Add("CommID", CommID, SqlDbType.Int);
            aParamters.Add("StatDate", StatDate, SqlDbType.DateTime);

            DAccess.Excute(aParamters);

            this.Dispose();
        }
        /// <summary>
        /// Sys_TakePicContractDetail_CutPage
        /// </summary>
        /// <param name="Counts">Counts</param>
        /// <param name="pageCount">pageCount</param>
        /// <param name="SQLEx">SQLEx</param>
        /// <param name="PageNo">PageNo</param>
        /// <param name="PageSize">PageSize</param>
        public DataTable Sys_TakePicContractDetail_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            //初始化变量
            DataTable ItemTab = null;
            // The paged source is a view whose name is passed as text, and "*" selects all of its
            // columns.
            string tabName = "view_Sys_TakePicContractDetail_Filter";
            string filedOrder = "*";
            // Assigned "" here, then overwritten a few lines down before use.
            string strCondition = "";
            // DetailID is the sort column; it is passed to GetProcCutPages twice, once in the
            // order-field slot and again as the second-to-last argument.
            string orderfiled = "DetailID";
            // distinctflag 0 and the trailing 0 are passed through unchanged; their effect is
            // decided inside GetProcCutPages.
            int distinctflag = 0;
            // The condition becomes a single space followed by SQLEx, so SQLEx "abc" becomes "
            // abc", while an empty or null SQLEx leaves just " ", because C# string concatenation
            // treats null as empty.
            strCondition = " ";
            strCondition += SQLEx;
            // Counts fills GetProcCutPages' first out slot and pageCount its second, while this
            // method's signature declares pageCount first, so a caller's first out argument
            // receives the page count.
            ItemTab = GetProcCutPages(out Counts, out pageCount, tabName, filedOrder, PageSize, PageNo, orderfiled, distinctflag, strCondition, orderfiled, 0);
            // No this.Dispose() call follows the paging query here, unlike the stored-procedure
            // wrappers in this class.
            return ItemTab;
        }
        /// <summary>
        /// Sys_TakePicContractFeesDetail_CutPage
        /// </summary>
        /// <param name="Counts">Counts</param>
        /// <param name="pageCount">pageCount</param>
        /// <param name="SQLEx">SQLEx</param>
        /// <param name="PageNo">PageNo</param>
        /// <param name="PageSize">PageSize</param>
        public DataTable Sys_TakePicContractFeesDetail_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            //初始化变量
            DataTable ItemTab = null;
            // Same paging recipe as the contract detail method above; only the view name differs,
            // and the sort column stays DetailID.
            string tabName = "view_Sys_TakePicContractFeesDetail_Filter";
            string filedOrder = "*";
            string strCondition = "";
            string orderfiled = "DetailID";
            int distinctflag = 0;
            // A leading space is prefixed to SQLEx exactly as in the other paging methods.
            strCondition = " ";
            strCondition += SQLEx;
            // Out arguments go Counts then pageCount, the reverse of this method's own signature
            // order.
            ItemTab = GetProcCutPages(out Counts, out pageCount, tabName, filedOrder, PageSize, PageNo, orderfiled, distinctflag, strCondition, orderfiled, 0);
            return ItemTab;
        }
        /// <summary>
        /// Filter EquipmentPeriodEvian Table over trust table
        /// </summary> 
        /// <param name="CommID">CommID</param>
        /// <param name="BeginDate">BeginDate</param>
        /// <param name="EndDate">EndDate</param>
        public DataTable Sys_TakePic_EquipmentPeriodEvianFilter(int CommID, string BeginDate, string EndDate)
        {
            DbParamters aParamters = new DbParamters();
            aParamters.CommandText = "Proc_Sys_TakePic_EquipmentPeriodEvianFilter";
            aParamters.CommandType = CommandType.StoredProcedure;
            // Three parameters: a community and a date range with no display type, unlike the
            // incident-rate filters.
            aParamters.ProcParamters = "@CommID,@BeginDate,@EndDate";

            aParamters.Add("CommID", CommID, SqlDbType.Int);
            // The range bounds are strings typed as DateTime, so the caller must pass text that
            // the data-access layer can turn into dates.
            aParamters.Add("BeginDate", BeginDate, SqlDbType.DateTime);
            aParamters.Add("EndDate", EndDate, SqlDbType.DateTime);

            DataTable rtnTab = DAccess.DataTable(aParamters);
            this.Dispose();
            return rtnTab;
        }
        /// <summary>
        /// Filter EquipmentTempEvian Table over trust table
        /// </summary> 
        /// <param name="CommID">CommID</param>
        /// <param name="BeginDate">BeginDate</param>
        /// <param name="EndDate">EndDate</param>
        public DataTable Sys_TakePic_EquipmentTempEvianFilter(int CommID, string BeginDate, string EndDate)
        {
            DbParamters aParamters = new DbParamters();
            aParamters.CommandText = "Proc_Sys_TakePic_EquipmentTempEvianFilter";
            aParamters.CommandType = CommandType.StoredProcedure;
            // The parameter shape matches the period-equipment filter above; only the procedure
            // name differs.
            aParamters.ProcParamters = "@CommID,@BeginDate,@EndDate";

            aParamters.Add("CommID", CommID, SqlDbType.Int);
            aParamters.Add("BeginDate", BeginDate, SqlDbType.DateTime);
            aParamters.Add("EndDate", EndDate, SqlDbType.DateTime);

            // The rows are captured before this.Dispose() and returned unchanged.
            DataTable rtnTab = DAccess.DataTable(aParamters);
            this.Dispose();
            return rtnTab;
        }
        #endregion

        #region    客户选择
        /// <summary>
        /// Filter CustCan Table over trust table
        /// </summary>	
        /// <param name="SQLEx">SQLEx</param>
        public DataTable Sms_CustCan_Filter(string SQLEx)
        {
            DbParamters aParamters = new DbParamters();
            aParamters.CommandText = "Proc_Sms_CustCan_Filter";
            aParamters.CommandType = CommandType.StoredProcedure;
            // Each of the four customer-selection filters below takes one condition string and
            // differs only in the procedure it names.
            aParamters.ProcParamters = "@SQLEx";

            // The filter text is sent whole as a single 1000-length parameter; this method does
            // not split it or inspect it.
            aParamters.Add("SQLEx", SQLEx, 1000);

            DataTable rtnTab = DAccess.DataTable(aParamters);
            this.Dispose();
            return rtnTab;
        }
        /// <summary>
        /// Filter CustCanRoom Table over trust table
        /// </summary>	
        /// <param name="SQLEx">SQLEx</param>
        public DataTable Sms_CustCanRoom_Filter(string SQLEx)
        {
            DbParamters aParamters = new DbParamters();
            aParamters.CommandText = "Proc_Sms_CustCanRoom_Filter";
            aParamters.CommandType = CommandType.StoredProcedure;
            aParamters.ProcParamters = "@SQLEx";

            // Same pattern as Sms_CustCan_Filter, for the room-oriented list.
            aParamters.Add("SQLEx", SQLEx, 1000);

            DataTable rtnTab = DAccess.DataTable(aParamters);
            this.Dispose();
            return rtnTab;
        }
        /// <summary>
        /// Filter CustCanCar Table over trust table
        /// </summary>	
        /// <param name="SQLEx">SQLEx</param>
        public DataTable Sms_CustCanCar_Filter(string SQLEx)
        {
            DbParamters aParamters = new DbParamters();
            aParamters.CommandText = "Proc_Sms_CustCanCar_Filter";
            aParamters.CommandType = CommandType.StoredProcedure;
            aParamters.ProcParamters = "@SQLEx";

            // Same pattern again, for the car-oriented list.
            aParamters.Add("SQLEx", SQLEx, 1000);

            DataTable rtnTab = DAccess.DataTable(aParamters);
            this.Dispose();
            return rtnTab;
        }
        /// <summary>
        /// Filter CustCanCost Table over trust table
        /// </summary>	
        /// <param name="SQLEx">SQLEx</param>
        public DataTable Sms_CustCanCost_Filter(string SQLEx)
        {
            DbParamters aParamters = new DbParamters();
            aParamters.CommandText = "Proc_Sms_CustCanCost_Filter";
            aParamters.CommandType = CommandType.StoredProcedure;
            aParamters.ProcParamters = "@SQLEx";

            // Same pattern, for the cost-oriented list; the result is handed back untouched.
            aParamters.Add("SQLEx", SQLEx, 1000);

            DataTable rtnTab = DAccess.DataTable(aParamters);
            this.Dispose();
            return rtnTab;
        }
        #endregion

        #region    短信边界客户
        /// <summary>
        /// Insert or Update CustSel table
        /// </summary>
        /// <param name="CommID">CommID</param>
        /// <param name="CustCanType">CustCanType</param>
        public void Sms_CustSel_Insert(int CommID, int CustCanType)
        {
            // The short overload forwards CutEndDate as an empty string and FeesDateType as 1, so
            // both overloads end in the same procedure call, and Dispose runs once, inside the
            // four-argument overload.
            string CutEndDate = "";
            int FeesDateType = 1;
            // Calling through this.Sms_CustSel_Insert keeps a single place where the parameters
            // are built.
            this.Sms_CustSel_Insert(CommID, CustCanType, CutEndDate, FeesDateType);
        }
        /// <summary>
        /// Insert or Update CustSel table
        /// </summary>
        /// <param name="CommID">CommID</param>
        /// <param name="CustCanType">CustCanType</param>
        /// <param name="CutEndDate">CutEndDate</param>
        /// <param name="FeesDateType">FeesDateType</param>
        public void Sms_CustSel_Insert(int CommID, int CustCanType, string CutEndDate, int FeesDateType)
        {
            DbParamters aParamters = new DbParamters();
            aParamters.CommandText = "Proc_Sms_CustSel_Insert";
            aParamters.CommandType = CommandType.StoredProcedure;
            // Four parameters in the order community, type, cut-off date, fees-date type, matching
            // the Add calls below.
            aParamters.ProcParamters = "@CommID,@CustCanType,@CutEndDate,@FeesDateType";

            aParamters.Add("CommID", CommID, SqlDbType.Int);
            // CustCanType and FeesDateType are both narrowed to SmallInt, limiting them to -32768
            // to 32767.
            aParamters.Add("CustCanType", CustCanType, SqlDbType.SmallInt);
            // CutEndDate is text typed as DateTime, including the value forwarded by the short
            // overload, and its conversion is left to the data-access layer.
            aParamters.Add("CutEndDate", CutEndDate, SqlDbType.DateTime);
            aParamters.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);

            DAccess.Excute(aParamters);

            this.Dispose();
        }
        /// <summary>
        /// Insert CustSel table
        /// </summary>
        /// <param name="CommID">CommID</param>
        /// <param name="CustCanType">CustCanType</param>
        /// <param name="CutEndDate">CutEndDate</param>
        /// <param name="FeesDateType">FeesDateType</param>
        /// <param name="OptCode">OptCode</param>
        /// <param name="OptUserCode">OptUserCode</param>
        public void Sms_CustSel_InsertFees(int CommID, int CustCanType, string CutEndDate, int FeesDateType, string OptCode, string OptUserCode)
        {
            DbParamters aParamters = new DbParamters();
            aParamters.CommandText = "Proc_Sms_CustSel_InsertFees";
            aParamters.CommandType = CommandType.StoredProcedure;
            // Six parameters: the four from Sms_CustSel_Insert plus an operation code and a user
            // code.
            aParamters.ProcParamters = "@CommID,@CustCanType,@CutEndDate,@FeesDateType,@OptCode,@OptUserCode";

            aParamters.Add("CommID", CommID, SqlDbType.Int);
            aParamters.Add("CustCanType", CustCanType, SqlDbType.SmallInt);
            aParamters.Add("CutEndDate", CutEndDate, SqlDbType.DateTime);
            aParamters.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
            // OptCode is typed as UniqueIdentifier while held as a string, so its text must be in
            // a GUID form that can be converted.
            aParamters.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);
            // OptUserCode uses the sized overload with a length of 20, the same length used for
            // the other user codes in this class.
            aParamters.Add("OptUserCode", OptUserCode, 20);

            DAccess.Excute(aParamters);

            this.Dispose();
        }
        #endregion

        #region    短信边界客户
        /// <summary>
        /// Sms_CustCan_CutPage
        /// </summary>
        /// <param name="Counts">Counts</param>
        /// <param name="pageCount">pageCount</param>
        /// <param name="SQLEx">SQLEx</param>
        /// <param name="PageNo">PageNo</param>
        /// <param name="PageSize">PageSize</param>
        public DataTable Sms_CustCan_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            //初始化变量
            DataTable ItemTab = null;
            // Customer paging reads the CustCan view and sorts by CustID.
            string tabName = "view_Sms_CustCan_Filter";
            string filedOrder = "*";
            string strCondition = "";
            string orderfiled = "CustID";
            int distinctflag = 0;
            strCondition = " ";
            // As elsewhere, a null SQLEx yields a condition of " " rather than a null reference.
            strCondition += SQLEx;
            // Counts and pageCount are filled by GetProcCutPages; this method only forwards them
            // through its own out parameters.
            ItemTab = GetProcCutPages(out Counts, out pageCount, tabName, filedOrder, PageSize, PageNo, orderfiled, distinctflag, strCondition, orderfiled, 0);
            return ItemTab;
        }
        /// <summary>
        /// Sms_CustCanRoom_CutPage
        /// </summary>
        /// <param name="Counts">Counts</param>
        /// <param name="pageCount">pageCount</param>
        /// <param name="SQLEx">SQLEx</param>
        /// <param name="PageNo">PageNo</param>
        /// <param name="PageSize">PageSize</param>
        public DataTable Sms_CustCanRoom_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            //初始化变量
            DataTable ItemTab = null;
            // The room list pages over its own view and sorts by RoomID rather than CustID.
            string tabName = "view_Sms_CustCanRoom_Filter";
            string filedOrder = "*";
            string strCondition = "";
            // RoomID is both the sort column and the second-to-last argument, so changing it here
            // changes both slots at once.
            string orderfiled = "RoomID";
            int distinctflag = 0;
            strCondition = " ";
            strCondition += SQLEx;
            ItemTab = GetProcCutPages(out Counts, out pageCount, tabName, filedOrder, PageSize, PageNo, orderfiled, distinctflag, strCondition, orderfiled, 0);
            return ItemTab;
        }
        /// <summary>
        /// Sms_CustCanCar_CutPage
        /// </summary>
        /// <param name="Counts">Counts</param>
        /// <param name="pageCount">pageCount</param>
        /// <param name="SQLEx">SQLEx</param>
        /// <param name="PageNo">PageNo</param>
        /// <param name="PageSize">PageSize</param>
        public DataTable Sms_CustCanCar_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            //初始化变量
            DataTable ItemTab = null;
            // The car list pages over its own view and sorts by ParkID.
            string tabName = "view_Sms_CustCanCar_Filter";
            string filedOrder = "*";
            string strCondition = "";
            // ParkID is reused in both order-related arguments of GetProcCutPages.
            string orderfiled = "ParkID";
            int distinctflag = 0;
            strCondition = " ";
            strCondition += SQLEx;
            ItemTab = GetProcCutPages(out Counts, out pageCount, tabName, filedOrder, PageSize, PageNo, orderfiled, distinctflag, strCondition, orderfiled, 0);
            return ItemTab;
        }
        /// <summary>
        /// Sms_CustCanCost_CutPage
        /// </summary>
        /// <param name="Counts">Counts</param>
        /// <param name="pageCount">pageCount</param>
        /// <param name="SQLEx">SQLEx</param>
        /// <param name="PageNo">PageNo</param>
        /// <param name="PageSize">PageSize</param>
        public DataTable Sms_CustCanCost_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            //初始化变量
            DataTable ItemTab = null;
            // The cost list pages over its own view and sorts by CustID, like the plain customer
            // list.
            string tabName = "view_Sms_CustCanCost_Filter";
            string filedOrder = "*";
            string strCondition = "";
            string orderfiled = "CustID";
            int distinctflag = 0;
            strCondition = " ";
            strCondition += SQLEx;
            ItemTab = GetProcCutPages(out Counts, out pageCount, tabName, filedOrder, PageSize, PageNo, orderfiled, distinctflag, strCondition, orderfiled, 0);
            return ItemTab;
        }
        /// <summary>
        /// Sms_CustIntercom_CutPage
        /// </summary>
        /// <param name="Counts">Counts</param>
        /// <param name="pageCount">pageCount</param>
        /// <param name="SQLEx">SQLEx</param>
        /// <param name="PageNo">PageNo</param>
        /// <param name="PageSize">PageSize</param>
        public DataTable Sms_CustIntercom_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            //初始化变量
            DataTable ItemTab = null;
            // The Intercom family repeats the CustCan paging quartet over a parallel set of views.
            string tabName = "view_Sms_CustIntercom_Filter";
            string filedOrder = "*";
            string strCondition = "";
            // CustID sorts the Intercom customer list, as it does for CustCan.
            string orderfiled = "CustID";
            int distinctflag = 0;
            strCondition = " ";
            strCondition += SQLEx;
            ItemTab = GetProcCutPages(out Counts, out pageCount, tabName, filedOrder, PageSize, PageNo, orderfiled, distinctflag, strCondition, orderfiled, 0);
            return ItemTab;
        }
        /// <summary>
        /// Sms_CustIntercomRoom_CutPage
        /// </summary>
        /// <param name="Counts">Counts</param>
        /// <param name="pageCount">pageCount</param>
        /// <param name="SQLEx">SQLEx</param>
        /// <param name="PageNo">PageNo</param>
        /// <param name="PageSize">PageSize</param>
        public DataTable Sms_CustIntercomRoom_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            //初始化变量
            DataTable ItemTab = null;
            // The Intercom room list sorts by RoomID, matching its CustCan counterpart.
            string tabName = "view_Sms_CustIntercomRoom_Filter";
            string filedOrder = "*";
            string strCondition = "";
            string orderfiled = "RoomID";
            int distinctflag = 0;
            strCondition = " ";
            strCondition += SQLEx;
            ItemTab = GetProcCutPages(out Counts, out pageCount, tabName, filedOrder, PageSize, PageNo, orderfiled, distinctflag, strCondition, orderfiled, 0);
            return ItemTab;
        }
        /// <summary>
        /// Sms_CustIntercomCar_CutPage
        /// </summary>
        /// <param name="Counts">Counts</param>
        /// <param name="pageCount">pageCount</param>
        /// <param name="SQLEx">SQLEx</param>
        /// <param name="PageNo">PageNo</param>
        /// <param name="PageSize">PageSize</param>
        public DataTable Sms_CustIntercomCar_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            //初始化变量
            DataTable ItemTab = null;
            // The Intercom car list sorts by ParkID, matching its CustCan counterpart.
            string tabName = "view_Sms_CustIntercomCar_Filter";
            string filedOrder = "*";
            string strCondition = "";
            string orderfiled = "ParkID";
            int distinctflag = 0;
            strCondition = " ";
            strCondition += SQLEx;
            ItemTab = GetProcCutPages(out Counts, out pageCount, tabName, filedOrder, PageSize, PageNo, orderfiled, distinctflag, strCondition, orderfiled, 0);
            return ItemTab;
        }
        /// <summary>
        /// Sms_CustIntercomCost_CutPage
        /// </summary>
        /// <param name="Counts">Counts</param>
        /// <param name="pageCount">pageCount</param>
        /// <param name="SQLEx">SQLEx</param>
        /// <param name="PageNo">PageNo</param>
        /// <param name="PageSize">PageSize</param>
        public DataTable Sms_CustIntercomCost_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            //初始化变量
            DataTable ItemTab = null;
            // The Intercom cost list sorts by CustID, matching its CustCan counterpart.
            string tabName = "view_Sms_CustIntercomCost_Filter";
            string filedOrder = "*";
            string strCondition = "";
            string orderfiled = "CustID";
            int distinctflag = 0;
            strCondition = " ";
            strCondition += SQLEx;
            // No Dispose follows in this or any of the other paging methods.
            ItemTab = GetProcCutPages(out Counts, out pageCount, tabName, filedOrder, PageSize, PageNo, orderfiled, distinctflag, strCondition, orderfiled, 0);
            return ItemTab;
        }
        #endregion

        #region    短信代发送表
        /// <summary>
        /// Sms_MaySend Table Filter over trust table
        /// </summary>
        /// <param name="SQLEx">SQLEx</param>
        public DataTable Sms_MaySend_Filter(string SQLEx)
        {
            DbParamters aParamters = new DbParamters();
            aParamters.CommandText = "Proc_Sms_MaySend_Filter";
            aParamters.CommandType = CommandType.StoredProcedure;
            // Filters the queued SMS table with the caller's condition text, using the same
            // one-parameter pattern as the other Filter methods.
            aParamters.ProcParamters = "@SQLEx";

            aParamters.Add("SQLEx", SQLEx, 1000);

            DataTable rtnTab = DAccess.DataTable(aParamters);
            this.Dispose();
            return rtnTab;
        }
        /// <summary>
        /// Insert Sms_MaySend Item table
        /// </summary>
        /// <param name="OrganCode">OrganCode</param>
        /// <param name="CommID">CommID</param>
        /// <param name="CustID">CustID</param>
        /// <param name="RoomID">RoomID</param>
        /// <param name="Mobile">Mobile</param>
        /// <param name="Message">Message</param>
        /// <param name="SendAtTime">SendAtTime</param>
        /// <param name="UserCode">UserCode</param>
        /// <param name="SiSMSID">SiSMSID</param>
        /// <param name="MsgLen">MsgLen</param>
        public void Sms_MaySend_Insert(string OrganCode, int CommID, long CustID, long RoomID, string Mobile, string Message, string SendAtTime, string UserCode, string SiSMSID, int MsgLen)
        {
            DbParamters aParamters = new DbParamters();
            aParamters.CommandText = "Proc_Sms_MaySend_Insert";
            aParamters.CommandType = CommandType.StoredProcedure;
            // Ten parameters, listed in the same order as the ten Add calls below.
            aParamters.ProcParamters = "@OrganCode,@CommID,@CustID,@RoomID,@Mobile,@Message,@SendAtTime,@UserCode,@SiSMSID,@MsgLen";

            // OrganCode, Mobile and UserCode use the sized overload with a length of 20 each.
            aParamters.Add("OrganCode", OrganCode, 20);
            aParamters.Add("CommID", CommID, SqlDbType.Int);
            // CustID and RoomID are C# long values sent as BigInt, so both ranges match exactly.
            aParamters.Add("CustID", CustID, SqlDbType.BigInt);
            aParamters.Add("RoomID", RoomID, SqlDbType.BigInt);
            aParamters.Add("Mobile", Mobile, 20);
            // The message body is declared with a length of 2000.
            aParamters.Add("Message", Message, 2000);
            // SendAtTime is text typed as DateTime and is converted by the data-access layer, not
            // here.
            aParamters.Add("SendAtTime", SendAtTime, SqlDbType.DateTime);
            aParamters.Add("UserCode", UserCode, 20);
            aParamters.Add("SiSMSID", SiSMSID, 50);
            // MsgLen is sent as given by the caller; this method does not derive it from Message.
            aParamters.Add("MsgLen", MsgLen, SqlDbType.Int);

            DAccess.Excute(aParamters);

            this.Dispose();
        }
        /// <summary>
        /// Update Sms_MaySend Item table
        /// </summary>
        /// <param name="IID">IID</param>
        /// <param name="Message">Message</param>
        /// <param name="SendAtTime">SendAtTime</param>
        public void Sms_MaySend_Update(long IID, string Message, string SendAtTime)
        {
            DbParamters aParamters = new DbParamters();
            aParamters.CommandText = "Proc_Sms_MaySend_Update";
            aParamters.CommandType = CommandType.StoredProcedure;
            // IID picks the queued row; only the message text and send time are passed alongside
            // it.
            aParamters.ProcParamters = "@IID,@Message,@SendAtTime";

            // IID is a long sent as BigInt, the same type used to delete a single queued message.
            aParamters.Add("IID", IID, SqlDbType.BigInt);
            aParamters.Add("Message", Message, 2000);
            // The new send time is text typed as DateTime, like SendAtTime on insert.
            aParamters.Add("SendAtTime", SendAtTime, SqlDbType.DateTime);

            DAccess.Excute(aParamters);

            this.Dispose();
        }
        /// <summary>
        /// Delete Sms_MaySend Main table
        /// </summary>
        /// <param name="SQLEx">SQLEx</param>
        public void Sms_MaySend_DeleteMain(string SQLEx)
        {
            DbParamters aParamters = new DbParamters();
            aParamters.CommandText = "Proc_Sms_MaySend_DeleteMain";
            aParamters.CommandType = CommandType.StoredProcedure;
            // Deletion here is driven by filter text rather than an IID, so the procedure decides
            // from SQLEx which queued rows are affected.
            aParamters.ProcParamters = "@SQLEx";

            aParamters.Add("SQLEx", SQLEx, 1000);

            DAccess.Excute(aParamters);

            this.Dispose();
        }
        /// <summary>
        /// Delete Sms_MaySend Item table
        /// </summary>
        /// <param name="IID">IID</param>
        public void Sms_MaySend_Delete(long IID)
        {
            DbParamters aParamters = new DbParamters();
            aParamters.CommandText = "Proc_Sms_MaySend_Delete";
            aParamters.CommandType = CommandType.StoredProcedure;
            // The single-row counterpart of the filter-based delete above, keyed by IID.
            aParamters.ProcParamters = "@IID";

            aParamters.Add("IID", IID, SqlDbType.BigInt);

            DAccess.Excute(aParamters);

            this.Dispose();
        }
        /// <summary>
        /// Sms_MaySend_CutPage
        /// </summary>
        /// <param name="Counts">Counts</param>
        /// <param name="pageCount">pageCount</param>
        /// <param name="SQLEx">SQLEx</param>
        /// <param name="PageNo">PageNo</param>
        /// <param name="PageSize">PageSize</param>
        public DataTable Sms_MaySend_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            //初始化变量
            DataTable ItemTab = null;
            // Queued messages are paged from their own view and sorted by IID.
            string tabName = "view_Sms_MaySend_Filter";
            string filedOrder = "*";
            string strCondition = "";
            string orderfiled = "IID";
            int distinctflag = 0;
            strCondition = " ";
            strCondition += SQLEx;
            // Arguments follow the same order as every other paging call in this class, with
            // Counts in the first out slot.
            ItemTab = GetProcCutPages(out Counts, out pageCount, tabName, filedOrder, PageSize, PageNo, orderfiled, distinctflag, strCondition, orderfiled, 0);
            return ItemTab;
        }
        /// <summary>
        /// Update Sms_MaySend Item table
        /// </summary>
        /// <param name="CommID">CommID</param>
        /// <param name="CustID">CustID</param>
        /// <param name="RoomID">RoomID</param>
        /// <param name="Mobile">Mobile</param>
        /// <param name="ModeMsg">ModeMsg</param>
        /// <param name="FeesStateDate">FeesStateDate</param>
        /// <param name="FeesEndDate">FeesEndDate</param>
        public string Sms_MaySend_UpdateMsg(int CommID, long CustID, long RoomID, string Mobile, string ModeMsg, string FeesStateDate, string FeesEndDate)
        {
            // ReMsg starts as an empty string and stays empty when the procedure returns no rows.
            string ReMsg = "";
            DbParamters aParamters = new DbParamters();
            aParamters.CommandText = "Proc_Sms_MaySend_UpdateMsg";
            aParamters.CommandType = CommandType.StoredProcedure;
            // Seven input parameters: identity of the recipient, a template message and a fees
            // date range.
            aParamters.ProcParamters = "@CommID,@CustID,@RoomID,@Mobile,@ModeMsg,@FeesStateDate,@FeesEndDate";

            aParamters.Add("CommID", CommID, SqlDbType.Int);
            aParamters.Add("CustID", CustID, SqlDbType.BigInt);
            aParamters.Add("RoomID", RoomID, SqlDbType.BigInt);
            aParamters.Add("Mobile", Mobile, 20);
            // The template text uses the same 2000 length as the stored message body.
            aParamters.Add("ModeMsg", ModeMsg, 2000);
            // FeesStateDate and FeesEndDate are text typed as DateTime, converted by the
            // data-access layer.
            aParamters.Add("FeesStateDate", FeesStateDate, SqlDbType.DateTime);
            aParamters.Add("FeesEndDate", FeesEndDate, SqlDbType.DateTime);

            // The reply is read as a result set, and the message is taken from its rows rather
            // than from an output parameter.
            DataTable rtnTab = DAccess.DataTable(aParamters);
            // Only the first row's Message column is used and later rows are ignored; a DBNull
            // value turns into "" through ToString().
            if (rtnTab.Rows.Count > 0)
            {
                DataRow aRow = rtnTab.Rows[0];
                ReMsg = aRow["Message"].ToString();
            }
            // The local table is disposed once its value has been read into ReMsg, and
            // this.Dispose() follows.
            rtnTab.Dispose();

            this.Dispose();
            return ReMsg;
        }
        /// <summary>
        /// Update Sms_MaySend Item table
        /// </summary>
        /// <param name="CommID">CommID</param>
        /// <param name="CustID">CustID</param>
        /// <param name="RoomID">RoomID</param>
        /// <param name="FeesStateDate">FeesStateDate</param>
        /// <param name="FeesEndDate">FeesEndDate</param>
        /// <param name="CorpCostID">CorpCostID</param>
        /// <param name="CostName">CostName</param>
        /// <param name="Message">Message</param>
        public string Sms_MaySend_UpdateMsgOne(int CommID, long CustID, long RoomID, string FeesStateDate, string FeesEndDate, long CorpCostID, string CostName, string Message)
        {
            string ReMsg = "";
            DbParamters aParamters = new DbParamters();
            aParamters.CommandText = "Proc_Sms_MaySend_UpdateMsgOne";
            aParamters.CommandType = CommandType.StoredProcedure;
            // Seven names are listed; @Message is left out because it is registered separately
            // below as an in/out parameter.
            aParamters.ProcParamters = "@CommID,@CustID,@RoomID,@FeesStateDate,@FeesEndDate,@CorpCostID,@CostName";

            aParamters.Add("CommID", CommID, SqlDbType.Int);
            aParamters.Add("CustID", CustID, SqlDbType.BigInt);
            aParamters.Add("RoomID", RoomID, SqlDbType.BigInt);
            aParamters.Add("FeesStateDate", FeesStateDate, SqlDbType.DateTime);
            aParamters.Add("FeesEndDate", FeesEndDate, SqlDbType.DateTime);
            aParamters.Add("CorpCostID", CorpCostID, SqlDbType.BigInt);
            // CostName uses the sized overload with a length of 50.
            aParamters.Add("CostName", CostName, 50);

            // PrepareCall takes the parameter set first, RegisterInOutParameter then adds
            // @Message, and only afterwards does the call run, so this order must be kept.
            DAccess.PrepareCall(aParamters);
            // The caller's Message is the input value of @Message, declared as NVarChar with a
            // length of 2000, the same size used for message text elsewhere in this class.
            DAccess.RegisterInOutParameter("@Message", Message, SqlDbType.NVarChar, 2000);

            // The parameterless DataTable() follows PrepareCall and RegisterInOutParameter, so it
            // works on the prepared parameters instead of taking a DbParamters argument.
            DataTable rtnTab = DAccess.DataTable();

            // GetString reads the parameter by its bare name after execution, and that value, not
            // the Message passed in, is what this method returns.
            ReMsg = DAccess.GetString("Message");

            this.Dispose();
            return ReMsg;
        }
        /// <summary>
        /// Filter Sms_MaySend Table over trust table
        /// </summary>
        /// <param name="SQLEx">SQLEx</param>
        public DataTable Sms_MaySend_FilterCounts(string SQLEx)
        {
            DbParamters aParamters = new DbParamters();
            aParamters.CommandText = "Proc_Sms_MaySend_FilterCounts";
            aParamters.CommandType = CommandType.StoredProcedure;
            // Same one-condition pattern as Sms_MaySend_Filter; the procedure named above shapes
            // the returned rows.
            aParamters.ProcParamters = "@SQLEx";

            aParamters.Add("SQLEx", SQLEx, 1000);

            DataTable rtnTab = DAccess.DataTable(aParamters);
            this.Dispose();
            return rtnTab;
        }
        #endregion

        #region    短信信息
        /// <summary>
        /// Insert  Sms_Info Base Item table
        /// </summary>
        /// <param name="Item">Item</param>
        public void Sms_Info_Base_Insert(ref DBComTables.Sms.TbSmsInfo Item)
        {
            // RDASmsInfo turns a TbSmsInfo record into a ready DbParamters, so this method never
            // names a procedure or parameter itself.
            RuleDataAchieve.Sms.RDASmsInfo aRDAItem = new RuleDataAchieve.Sms.RDASmsInfo();
            aRDAItem.Item = Item;
            // The Insert enum value selects which command RDASmsInfo builds from the record.
            DbParamters aParamters = aRDAItem.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);

            // The built command runs through Excute like the hand-built ones above, and
            // this.Dispose() follows it.
            DAccess.Excute(aParamters);

            this.Dispose();
        }
        /// <summary>
        /// Update  Sms_Info Base Item table
        /// </summary>
        /// <param name="Item">Item</param>
        public void Sms_Info_Base_Update(ref DBComTables.Sms.TbSmsInfo Item)
        {
            RuleDataAchieve.Sms.RDASmsInfo aRDAItem = new RuleDataAchieve.Sms.RDASmsInfo();
            // The caller's record is attached unchanged; the Update enum value then chooses the
            // update command.
            aRDAItem.Item = Item;
            // All fields needed by the update are taken from the attached record rather than
            // passed one by one.
            DbParamters aParamters = aRDAItem.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);

            DAccess.Excute(aParamters);

            this.Dispose();
        }
        /// <summary>
        /// Delete  Sms_Info Base Item table
        /// </summary>
        /// <param name="IID">IID</param>
        public void Sms_Info_Base_Delete(long IID)
        {
            // No record is supplied for deletion; the RDASmsInfo's own Item must already be
            // non-null after construction for the next line to succeed.
            RuleDataAchieve.Sms.RDASmsInfo aRDAItem = new RuleDataAchieve.Sms.RDASmsInfo();
            // Only IID is set on that record before the Delete enum builds the parameters from it.
            aRDAItem.Item.IID = IID;
            DbParamters aParamters = aRDAItem.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);

            // The delete runs through Excute and returns nothing, and this.Dispose() follows as in
            // the other SMS record methods.
            DAccess.Excute(aParamters);

            this.Dispose();
        }
        #endregion
    }
}

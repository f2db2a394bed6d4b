/*
 * Each public method of this partial class runs one stored procedure. It builds a fresh
 * DbParamters, sets the procedure name and StoredProcedure type, and lists the parameter names in
 * ProcParamters. It adds each value with either a SqlDbType or a numeric third argument, runs the
 * call through the shared DAccess member, and then calls this.Dispose() before returning.
 * Write-only operations (fee cut update, knowledge insert, operation log, sync-time updates and
 * the company, project, building, house, structure and floor upserts) go through DAccess.Excute
 * and return nothing, and the filter queries return the DataTable from DAccess.DataTable. The
 * batch refund method is the only one that uses PrepareCall with an output parameter to hand back
 * a generated id.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Security.Cryptography;
using KernelDev.DataAccess;

namespace BusinessRule
{
    public partial class VelneRo
    {

        #region CoreFees中调用的方法

        /// <summary>
        /// Sends a community id, user code, two fee-due dates, a cut end date and a date-type flag
        /// to one procedure and returns nothing, so any effect is only visible in the database
        /// afterwards. The three date arguments are strings but are bound as SqlDbType.DateTime, so
        /// their text must be something that parameter type accepts; the method itself does no
        /// parsing or checking.
        /// </summary>
        public void HSPR_FeesDueSecCutSearch_RefundNoUpdate
        (
            Int32 CommID,
            string UserCode,
            string FeeDueDate1,
            string FeeDueDate2,
            string CutEndDate,
            Int32 FeesDateType

        )
        {
            // A new parameter object is created on every call, so nothing from a previous call's
            // parameters carries into this one.
            DbParamters MyDbParamters = new KernelDev.DataAccess.DbParamters();

            MyDbParamters.CommandText = "Proc_HSPR_FeesDueSecCutSearch_RefundNoUpdate";
            MyDbParamters.CommandType = System.Data.CommandType.StoredProcedure;

            // The names here appear in the same order as the Add calls below; when adding or
            // removing a parameter, change both this string and the matching Add line together.
            MyDbParamters.ProcParamters = "@CommID,@UserCode,@FeeDueDate1,@FeeDueDate2,@CutEndDate,@FeesDateType";
            MyDbParamters.Add("CommID", CommID, System.Data.SqlDbType.Int);
            // This Add overload takes a number instead of a SqlDbType, the same form used for most
            // string arguments in this class.
            MyDbParamters.Add("UserCode", UserCode, 20);
            MyDbParamters.Add("FeeDueDate1", FeeDueDate1, System.Data.SqlDbType.DateTime);
            MyDbParamters.Add("FeeDueDate2", FeeDueDate2, System.Data.SqlDbType.DateTime);
            MyDbParamters.Add("CutEndDate", CutEndDate, System.Data.SqlDbType.DateTime);
            // FeesDateType arrives as Int32 but is bound as SmallInt.
            MyDbParamters.Add("FeesDateType", FeesDateType, System.Data.SqlDbType.SmallInt);

            // Excute is used instead of DataTable because nothing is read back; the method ends as
            // soon as the procedure returns.
            DAccess.Excute(MyDbParamters);
            // Dispose runs on this instance right after the database call, as in every method
            // here, so the procedure call is the last work done through DAccess.
            this.Dispose();

        }
        #endregion

        #region CoreKnow中调用的方法

        /// <summary>
        /// Inserts one knowledge record through a single procedure call. The record id KnowID is
        /// supplied by the caller and passed as BigInt; this method does not generate or return an
        /// id.
        /// </summary>
        public void Sys_Knowledge_Insert
        (
             Int64 KnowID,
             string KnowTypeCode,
             string OrganCode,
             Int32 CommID,
             string KnowName,
             Int32 IsDelete,
             string UserCode,
             string KnowDate,
             string KnowContent

        )
        {
            DbParamters MyDbParamters = new KernelDev.DataAccess.DbParamters();

            MyDbParamters.CommandText = "Proc_Sys_Knowledge_Insert";
            MyDbParamters.CommandType = System.Data.CommandType.StoredProcedure;

            MyDbParamters.ProcParamters = "@KnowID,@KnowTypeCode,@OrganCode,@CommID,@KnowName,@IsDelete,@UserCode,@KnowDate,@KnowContent";
            MyDbParamters.Add("KnowID", KnowID, System.Data.SqlDbType.BigInt);
            // The NVarChar parameters here are added without any numeric argument, unlike most
            // string parameters elsewhere in this class, which use the numeric overload.
            MyDbParamters.Add("KnowTypeCode", KnowTypeCode, System.Data.SqlDbType.NVarChar);
            MyDbParamters.Add("OrganCode", OrganCode, System.Data.SqlDbType.NVarChar);
            MyDbParamters.Add("CommID", CommID, System.Data.SqlDbType.Int);
            MyDbParamters.Add("KnowName", KnowName, System.Data.SqlDbType.NVarChar);
            MyDbParamters.Add("IsDelete", IsDelete, System.Data.SqlDbType.SmallInt);
            MyDbParamters.Add("UserCode", UserCode, System.Data.SqlDbType.NVarChar);
            // KnowDate is a string bound as DateTime, so the caller's text must be a value that
            // DateTime parameter accepts.
            MyDbParamters.Add("KnowDate", KnowDate, System.Data.SqlDbType.DateTime);
            // The body text is bound as SqlDbType.Text rather than NVarChar.
            MyDbParamters.Add("KnowContent", KnowContent, System.Data.SqlDbType.Text);


            DAccess.Excute(MyDbParamters);
            this.Dispose();

        }
        #endregion

        #region 充值管理：中行USBKey充值
        /// <summary>
        /// Runs the reconciliation filter procedure with the caller's SQLEx string and returns
        /// whatever rows the procedure produces as a DataTable.
        /// </summary>
        public System.Data.DataTable HSPR_FeesDetail_ZGYH_ReconFilter
        (
            string SQLEx
        )
        {
            DbParamters MyDbParamters = new KernelDev.DataAccess.DbParamters();

            MyDbParamters.CommandText = "Proc_HSPR_FeesDetail_ZGYH_ReconFilter";
            MyDbParamters.CommandType = System.Data.CommandType.StoredProcedure;

            MyDbParamters.ProcParamters = "@SQLEx";
            // SQLEx is passed through unchanged with the numeric argument 1000; the method does
            // not inspect or build that text.
            MyDbParamters.Add("SQLEx", SQLEx, 1000);

            // The table is kept in a local before Dispose is called so it can still be returned
            // after the instance has been disposed.
            DataTable dt = this.DAccess.DataTable(MyDbParamters);
            this.Dispose();
            return dt;

        }
        #endregion

        #region 批量退款
        public Int64 HSPR_PayCustSurr_InsUpdate
        (
            Int32 CommID,
            Int64 CustID,
            decimal TotalAmount,
            string FeesIDs0,
            string FeesIDs1,
            string ChargeMode

        )
        {

            // Starts at 0 and is overwritten at the GetInt64 read below.
            Int64 SurrID = 0;

            DbParamters MyDbParamters = new KernelDev.DataAccess.DbParamters();

            MyDbParamters.CommandText = "Proc_HSPR_PayCustSurr_InsUpdate";
            MyDbParamters.CommandType = System.Data.CommandType.StoredProcedure;

            MyDbParamters.ProcParamters = "@CommID,@CustID,@TotalAmount,@FeesIDs0,@FeesIDs1,@ChargeMode";
            MyDbParamters.Add("CommID", CommID, System.Data.SqlDbType.Int);
            MyDbParamters.Add("CustID", CustID, System.Data.SqlDbType.BigInt);
            MyDbParamters.Add("TotalAmount", TotalAmount, System.Data.SqlDbType.Decimal);
            // FeesIDs0 and FeesIDs1 are separate strings, each added with the numeric argument
            // 4000; their content is passed through without splitting or checking here.
            MyDbParamters.Add("FeesIDs0", FeesIDs0, 4000);
            MyDbParamters.Add("FeesIDs1", FeesIDs1, 4000);
            MyDbParamters.Add("ChargeMode", ChargeMode, 20);

            // The call is prepared in steps, rather than handing the parameters straight to
            // DataTable, so that an output parameter can be attached to the same call before it
            // runs.
            this.DAccess.PrepareCall(MyDbParamters);
            // @SurrID is not part of the ProcParamters list; it is registered here as an output
            // only. It is registered with the @ prefix but read back below as "SurrID".
            this.DAccess.RegisterOutParameter("@SurrID", System.Data.SqlDbType.BigInt, 0);

            // Executes the prepared procedure. The output value only exists after this runs, which
            // is why the GetInt64 read has to come after this line.
            DataTable dt = this.DAccess.DataTable();

            // Reads the output parameter registered above and converts it to Int64; this is the
            // value the method returns.
            SurrID = this.DAccess.GetInt64("SurrID");

            this.Dispose();
            return SurrID;
        }
        #endregion

        #region 操作日志

        /// <summary>
        /// Writes one operation-log row. The caller supplies corporation, community, manager code,
        /// operation name, URL and memo, and the method fills the other five procedure parameters
        /// itself.
        /// </summary>
        public void Sys_Log_Insert
        (
            Int32 CorpID,
            Int32 CommID,
            string ManagerCode,
            string OperateName,
            string OperateURL,
            string Memo

        )
        {

            // LogCode, BranchID, LocationIP and PNodeName are fixed here (0, 0 and empty strings);
            // a caller cannot set them through this method.
            Int64 LogCode = 0;
            Int32 BranchID = 0;
            string LocationIP = "";
            // The log time comes from the local clock at the moment of the call, not from the
            // caller, and is formatted with 24-hour hours and second precision. For example,
            // 3:05:09 PM becomes "15:05:09" in the time part, and milliseconds are dropped.
            string LogTime = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            string PNodeName = "";

            DbParamters MyDbParamters = new KernelDev.DataAccess.DbParamters();
            MyDbParamters.CommandText = "Proc_Sys_Log_Insert";
            MyDbParamters.CommandType = System.Data.CommandType.StoredProcedure;

            // Eleven names are listed for a method that takes six arguments; the extra five are
            // the fixed values set above.
            MyDbParamters.ProcParamters = "@LogCode,@CorpID,@BranchID,@CommID,@ManagerCode,@LocationIP,@LogTime,@PNodeName,@OperateName,@OperateURL,@Memo";
            MyDbParamters.Add("LogCode", LogCode, System.Data.SqlDbType.BigInt);
            MyDbParamters.Add("CorpID", CorpID, System.Data.SqlDbType.Int);
            MyDbParamters.Add("BranchID", BranchID, System.Data.SqlDbType.Int);
            MyDbParamters.Add("CommID", CommID, System.Data.SqlDbType.Int);
            MyDbParamters.Add("ManagerCode", ManagerCode, 20);
            MyDbParamters.Add("LocationIP", LocationIP, 50);
            // The formatted timestamp string is bound as DateTime, so the format above has to stay
            // one that this parameter accepts.
            MyDbParamters.Add("LogTime", LogTime, System.Data.SqlDbType.DateTime);
            MyDbParamters.Add("PNodeName", PNodeName, 50);
            MyDbParamters.Add("OperateName", OperateName, 50);
            // OperateURL and Memo are bound as NText, so neither is given the numeric argument
            // that the other strings receive.
            MyDbParamters.Add("OperateURL", OperateURL, System.Data.SqlDbType.NText);
            MyDbParamters.Add("Memo", Memo, System.Data.SqlDbType.NText);

            this.DAccess.Excute(MyDbParamters);



            this.Dispose();

        }

        #endregion

        #region 房天下数据同步

        //获取数据同步时间

        public System.Data.DataTable DataSynch_LastTime_TopFilter(string SQLEx, Int32 Counts)
        {

            // Returns rows from the sync-time filter procedure using the caller's SQLEx text plus
            // a Counts value; how Counts limits the rows is decided inside the procedure.
            DbParamters MyParamters = new DbParamters();
            MyParamters.CommandText = "Proc_DataSynch_LastTime_TopFilter";
            MyParamters.CommandType = System.Data.CommandType.StoredProcedure;

            MyParamters.ProcParamters = "@SQLEx,@Counts";
            // SQLEx is bound as NVarChar with no numeric argument, unlike the reconciliation
            // filter above, which passes 1000.
            MyParamters.Add("SQLEx", SQLEx, SqlDbType.NVarChar);
            MyParamters.Add("Counts", Counts, SqlDbType.Int);

            DataTable dt = DAccess.DataTable(MyParamters);
            this.Dispose();

            return dt;
        }

        //获取数据同步时间

        public System.Data.DataTable DataSynch_LastTime_Filter(string SQLEx)
        {

            // Same as the method above but without Counts, so it calls a different procedure that
            // takes only SQLEx.
            DbParamters MyParamters = new DbParamters();
            MyParamters.CommandText = "Proc_DataSynch_LastTime_Filter";
            MyParamters.CommandType = System.Data.CommandType.StoredProcedure;

            MyParamters.ProcParamters = "@SQLEx";
            MyParamters.Add("SQLEx", SQLEx, SqlDbType.NVarChar);

            DataTable dt = DAccess.DataTable(MyParamters);
            this.Dispose();

            return dt;
        }

        //更新最新同步时间

        public void DataSynch_LastTime_UpdateSynch
        (
            string Indentify,
            string LastTime,
            Int32 IsSynch
        )
        {
            // Records a sync time and a sync flag for one key. LastTime is a string bound as
            // DateTime, and IsSynch is an Int32 bound as SmallInt.
            DbParamters MyParamters = new DbParamters();
            MyParamters.CommandText = "Proc_DataSynch_LastTime_UpdateSynch";
            MyParamters.CommandType = System.Data.CommandType.StoredProcedure;

            MyParamters.ProcParamters = "@Indentify,@LastTime,@IsSynch";
            // Indentify is added with the numeric argument 20 here and in the run-state method
            // below, so the same key text is sent the same way to both procedures.
            MyParamters.Add("Indentify", Indentify, 20);
            MyParamters.Add("LastTime", LastTime, SqlDbType.DateTime);
            MyParamters.Add("IsSynch", IsSynch, SqlDbType.SmallInt);

            DAccess.Excute(MyParamters);
            this.Dispose();

        }

        //表示正在同步数据

        public void DataSynch_LastTime_UpdateRun
        (
            string Indentify,
            string RunFlag,
            string ErrorMsg
        )
        {
            // Sets the run state for a sync key. The caller passes a RunFlag text and an ErrorMsg,
            // and ErrorMsg gets the larger numeric argument 4000.
            DbParamters MyParamters = new DbParamters();
            MyParamters.CommandText = "Proc_DataSynch_LastTime_UpdateRun";
            MyParamters.CommandType = System.Data.CommandType.StoredProcedure;

            MyParamters.ProcParamters = "@Indentify,@RunFlag,@ErrorMsg";
            MyParamters.Add("Indentify", Indentify, 20);
            MyParamters.Add("RunFlag", RunFlag, 20);
            // The message is passed through as given; the method does not trim it to fit the 4000
            // argument.
            MyParamters.Add("ErrorMsg", ErrorMsg, 4000);

            DAccess.Excute(MyParamters);
            this.Dispose();

        }

        #region 接口公司

        //调用接口存储过程

        public void DataSynch_Company_InsUpdate
        (
            Int32 CorpID,
            string fdNo,
            string fdName,
            string fdIsValid,
            string fdReserve1,
            string fdReserve2,
            string fdReserve3,
            string fdReserve4,
            string fdReserve5

        )
        {
            // Upserts one company record under CorpID by passing every field straight to the
            // company procedure. Whether a row is inserted or updated is decided inside the
            // procedure, not here.
            DbParamters MyParamters = new DbParamters();
            MyParamters.CommandText = "Proc_DataSynch_Company_InsUpdate";
            MyParamters.CommandType = System.Data.CommandType.StoredProcedure;

            // The nine names match the nine method arguments and the nine Add calls, in the same
            // order.
            MyParamters.ProcParamters = "@CorpID,@fdNo,@fdName,@fdIsValid,@fdReserve1,@fdReserve2,@fdReserve3,@fdReserve4,@fdReserve5";
            MyParamters.Add("CorpID", CorpID, SqlDbType.Int);
            // fdNo gets 100, fdIsValid gets 10, and the other strings get 200; the project,
            // building, house, structure and floor methods below use the same numbers for these
            // shared fields.
            MyParamters.Add("fdNo", fdNo, 100);
            MyParamters.Add("fdName", fdName, 200);
            MyParamters.Add("fdIsValid", fdIsValid, 10);
            MyParamters.Add("fdReserve1", fdReserve1, 200);
            MyParamters.Add("fdReserve2", fdReserve2, 200);
            MyParamters.Add("fdReserve3", fdReserve3, 200);
            MyParamters.Add("fdReserve4", fdReserve4, 200);
            MyParamters.Add("fdReserve5", fdReserve5, 200);

            DAccess.Excute(MyParamters);
            this.Dispose();

        }
        #endregion

        #region 项目

        //调用接口存储过程

        public void DataSynch_Project_InsUpdate
        (
            Int32 CorpID,
            string fdNo,
            string fdName,
            string fdCompanyNo,
            string fdCompanyName,
            string fdProperty,
            string fdType,
            string fdTakeoverTime,
            string fdManageProperty,
            string fdAddress,
            string fdProvince,
            string fdProvinceName,
            string fdCity,
            string fdCityName,
            string fdDistrict,
            string fdStreet,
            string fdCommunity,
            string fdHouseNo,
            string fdDetailClass,
            string fdDetailClassName,
            string fdPostingEdit,
            string fdPostingEditName,
            string fdClassify,
            string fdClassifyName,
            string fdBuildingNum,
            string fdTaxNature,
            string fdTaxNatureName,
            string fdTaxRate,
            string fdSystem,
            string fdIsValid,
            string fdReserve1,
            string fdReserve2,
            string fdReserve3,
            string fdReserve4,
            string fdReserve5,
            string fdAreaData
        )
        {
            // Upserts one project record. All 35 fields after CorpID are strings, including the
            // takeover time, building count and tax rate, so this method does no conversion or
            // validation of them.
            DbParamters MyParamters = new DbParamters();
            MyParamters.CommandText = "Proc_DataSynch_Project_InsUpdate";
            MyParamters.CommandType = System.Data.CommandType.StoredProcedure;

            // This list and the Add calls below must stay in the same order and contain the same
            // names as the method's arguments; each of the 36 entries has one Add line.
            MyParamters.ProcParamters = "@CorpID,@fdNo,@fdName,@fdCompanyNo,@fdCompanyName,@fdProperty,@fdType,@fdTakeoverTime,@fdManageProperty,@fdAddress,@fdProvince,@fdProvinceName,@fdCity,@fdCityName,@fdDistrict,@fdStreet,@fdCommunity,@fdHouseNo,@fdDetailClass,@fdDetailClassName,@fdPostingEdit,@fdPostingEditName,@fdClassify,@fdClassifyName,@fdBuildingNum,@fdTaxNature,@fdTaxNatureName,@fdTaxRate,@fdSystem,@fdIsValid,@fdReserve1,@fdReserve2,@fdReserve3,@fdReserve4,@fdReserve5,@fdAreaData";
            MyParamters.Add("CorpID", CorpID, SqlDbType.Int);
            MyParamters.Add("fdNo", fdNo, 100);
            MyParamters.Add("fdName", fdName, 200);
            MyParamters.Add("fdCompanyNo", fdCompanyNo, 200);
            MyParamters.Add("fdCompanyName", fdCompanyName, 200);
            MyParamters.Add("fdProperty", fdProperty, 200);
            MyParamters.Add("fdType", fdType, 200);
            // fdTakeoverTime is added with the string overload and 200, not as DateTime, so its
            // text reaches the procedure unchanged.
            MyParamters.Add("fdTakeoverTime", fdTakeoverTime, 200);
            MyParamters.Add("fdManageProperty", fdManageProperty, 200);
            MyParamters.Add("fdAddress", fdAddress, 200);
            MyParamters.Add("fdProvince", fdProvince, 200);
            MyParamters.Add("fdProvinceName", fdProvinceName, 200);
            MyParamters.Add("fdCity", fdCity, 200);
            MyParamters.Add("fdCityName", fdCityName, 200);
            MyParamters.Add("fdDistrict", fdDistrict, 200);
            MyParamters.Add("fdStreet", fdStreet, 200);
            MyParamters.Add("fdCommunity", fdCommunity, 200);
            MyParamters.Add("fdHouseNo", fdHouseNo, 200);
            MyParamters.Add("fdDetailClass", fdDetailClass, 200);
            MyParamters.Add("fdDetailClassName", fdDetailClassName, 200);
            MyParamters.Add("fdPostingEdit", fdPostingEdit, 200);
            MyParamters.Add("fdPostingEditName", fdPostingEditName, 200);
            MyParamters.Add("fdClassify", fdClassify, 200);
            MyParamters.Add("fdClassifyName", fdClassifyName, 200);
            MyParamters.Add("fdBuildingNum", fdBuildingNum, 200);
            MyParamters.Add("fdTaxNature", fdTaxNature, 200);
            MyParamters.Add("fdTaxNatureName", fdTaxNatureName, 200);
            MyParamters.Add("fdTaxRate", fdTaxRate, 200);
            MyParamters.Add("fdSystem", fdSystem, 200);
            MyParamters.Add("fdIsValid", fdIsValid, 10);
            MyParamters.Add("fdReserve1", fdReserve1, 200);
            MyParamters.Add("fdReserve2", fdReserve2, 200);
            MyParamters.Add("fdReserve3", fdReserve3, 200);
            MyParamters.Add("fdReserve4", fdReserve4, 200);
            MyParamters.Add("fdReserve5", fdReserve5, 200);
            // fdAreaData is the one field in this method added with 4000 instead of 200, as in the
            // house, structure and floor methods.
            MyParamters.Add("fdAreaData", fdAreaData, 4000);

            DAccess.Excute(MyParamters);
            this.Dispose();

        }
        #endregion

        #region 楼幢

        //调用接口存储过程

        public void DataSynch_Building_InsUpdate
        (
            Int32 CorpID,
            string fdNo,
            string fdName,
            string fdType,
            string fdPropertyRight,
            string fdManagementRight,
            string fdUsageRight,
            string fdHeight,
            string fdNumberStyle,
            string fdFloors,
            string fdUndergroundFloors,
            string fdUnits,
            string fdHouseholds,
            string fdHouseholdsSum,
            string fdCompanyNo,
            string fdCompanyName,
            string fdProjectNo,
            string fdProjectName,
            string fdIsValid,
            string fdReserve1,
            string fdReserve2,
            string fdReserve3,
            string fdReserve4,
            string fdReserve5

        )
        {
            // Upserts one building record linked to a company and project by their number and name
            // strings. Height, floor, unit and household counts are all passed as strings with the
            // numeric argument 200, so the method does no numeric checks.
            DbParamters MyParamters = new DbParamters();
            MyParamters.CommandText = "Proc_DataSynch_Building_InsUpdate";
            MyParamters.CommandType = System.Data.CommandType.StoredProcedure;

            // Unlike the project, house, structure and floor methods, this list has no fdAreaData
            // entry.
            MyParamters.ProcParamters = "@CorpID,@fdNo,@fdName,@fdType,@fdPropertyRight,@fdManagementRight,@fdUsageRight,@fdHeight,@fdNumberStyle,@fdFloors,@fdUndergroundFloors,@fdUnits,@fdHouseholds,@fdHouseholdsSum,@fdCompanyNo,@fdCompanyName,@fdProjectNo,@fdProjectName,@fdIsValid,@fdReserve1,@fdReserve2,@fdReserve3,@fdReserve4,@fdReserve5";
            MyParamters.Add("CorpID", CorpID, SqlDbType.Int);
            MyParamters.Add("fdNo", fdNo, 100);
            MyParamters.Add("fdName", fdName, 200);
            MyParamters.Add("fdType", fdType, 200);
            MyParamters.Add("fdPropertyRight", fdPropertyRight, 200);
            MyParamters.Add("fdManagementRight", fdManagementRight, 200);
            MyParamters.Add("fdUsageRight", fdUsageRight, 200);
            MyParamters.Add("fdHeight", fdHeight, 200);
            MyParamters.Add("fdNumberStyle", fdNumberStyle, 200);
            // Floor, underground floor, unit and household figures are all sent as text here.
            MyParamters.Add("fdFloors", fdFloors, 200);
            MyParamters.Add("fdUndergroundFloors", fdUndergroundFloors, 200);
            MyParamters.Add("fdUnits", fdUnits, 200);
            MyParamters.Add("fdHouseholds", fdHouseholds, 200);
            MyParamters.Add("fdHouseholdsSum", fdHouseholdsSum, 200);
            MyParamters.Add("fdCompanyNo", fdCompanyNo, 200);
            MyParamters.Add("fdCompanyName", fdCompanyName, 200);
            MyParamters.Add("fdProjectNo", fdProjectNo, 200);
            MyParamters.Add("fdProjectName", fdProjectName, 200);
            MyParamters.Add("fdIsValid", fdIsValid, 10);
            MyParamters.Add("fdReserve1", fdReserve1, 200);
            MyParamters.Add("fdReserve2", fdReserve2, 200);
            MyParamters.Add("fdReserve3", fdReserve3, 200);
            MyParamters.Add("fdReserve4", fdReserve4, 200);
            MyParamters.Add("fdReserve5", fdReserve5, 200);

            DAccess.Excute(MyParamters);
            this.Dispose();

        }
        #endregion

        #region 房号

        //调用接口存储过程

        public void DataSynch_House_InsUpdate
        (
            Int32 CorpID,
            string fdNo,
            string fdName,
            string fdCompanyNo,
            string fdCompanyName,
            string fdProjectNo,
            string fdProjectName,
            string fdBuildingNo,
            string fdBuildingName,
            string fdUnitNo,
            string fdFloorsNo,
            decimal fdFloorsHeigh,
            string fdSerialNo,
            string fdHouseType,
            string fdTurnoverStatus,
            string fdStructure,
            string fdAreaType,
            decimal fdStructureArea,
            decimal fdDwellingArea,
            decimal fdShareArea,
            decimal fdGardenArea,
            decimal fdCourtyardArea,
            decimal fdShareRatio,
            string fdBearingParameter,
            string fdPropertyRight,
            string fdUsageRight,
            string fdAllocation,
            string fdType,
            string fdSalesStatus,
            string fdContractNo,
            string fdPropertyNo,
            string fdContractDeliveryDate,
            string fdPropertyManageDate,
            string fdDeliveryFromDate,
            string fdDeliveryToDate,
            string fdRealDeliveryDate,
            string fdDeliveryStatus,
            string fdDecorationDate,
            string fdCheckinDate,
            string fdPaymentDate,
            string fdIsValid,
            string fdReserve1,
            string fdReserve2,
            string fdReserve3,
            string fdReserve4,
            string fdReserve5,
            string fdAreaData
        )
        {
            // Upserts one house record linked to company, project and building by their number and
            // name strings. It is the only sync upsert in this class that takes decimal arguments,
            // which are used for floor height, the five area figures and the share ratio.
            DbParamters MyParamters = new DbParamters();
            MyParamters.CommandText = "Proc_DataSynch_House_InsUpdate";
            MyParamters.CommandType = System.Data.CommandType.StoredProcedure;

            // The list mirrors the argument order exactly; the decimal fields sit in the middle of
            // it, so take care with positions when inserting new fields.
            MyParamters.ProcParamters = "@CorpID,@fdNo,@fdName,@fdCompanyNo,@fdCompanyName,@fdProjectNo,@fdProjectName,@fdBuildingNo,@fdBuildingName,@fdUnitNo,@fdFloorsNo,@fdFloorsHeigh,@fdSerialNo,@fdHouseType,@fdTurnoverStatus,@fdStructure,@fdAreaType,@fdStructureArea,@fdDwellingArea,@fdShareArea,@fdGardenArea,@fdCourtyardArea,@fdShareRatio,@fdBearingParameter,@fdPropertyRight,@fdUsageRight,@fdAllocation,@fdType,@fdSalesStatus,@fdContractNo,@fdPropertyNo,@fdContractDeliveryDate,@fdPropertyManageDate,@fdDeliveryFromDate,@fdDeliveryToDate,@fdRealDeliveryDate,@fdDeliveryStatus,@fdDecorationDate,@fdCheckinDate,@fdPaymentDate,@fdIsValid,@fdReserve1,@fdReserve2,@fdReserve3,@fdReserve4,@fdReserve5,@fdAreaData";
            MyParamters.Add("CorpID", CorpID, SqlDbType.Int);
            MyParamters.Add("fdNo", fdNo, 100);
            MyParamters.Add("fdName", fdName, 200);
            MyParamters.Add("fdCompanyNo", fdCompanyNo, 200);
            MyParamters.Add("fdCompanyName", fdCompanyName, 200);
            MyParamters.Add("fdProjectNo", fdProjectNo, 200);
            MyParamters.Add("fdProjectName", fdProjectName, 200);
            MyParamters.Add("fdBuildingNo", fdBuildingNo, 200);
            MyParamters.Add("fdBuildingName", fdBuildingName, 200);
            MyParamters.Add("fdUnitNo", fdUnitNo, 200);
            MyParamters.Add("fdFloorsNo", fdFloorsNo, 200);
            // Decimals are bound as SqlDbType.Decimal without any precision or scale given in this
            // call.
            MyParamters.Add("fdFloorsHeigh", fdFloorsHeigh, SqlDbType.Decimal);
            MyParamters.Add("fdSerialNo", fdSerialNo, 200);
            MyParamters.Add("fdHouseType", fdHouseType, 200);
            MyParamters.Add("fdTurnoverStatus", fdTurnoverStatus, 200);
            MyParamters.Add("fdStructure", fdStructure, 200);
            MyParamters.Add("fdAreaType", fdAreaType, 200);
            // The five area values and fdShareRatio below are passed as given; nothing here checks
            // that they are positive or that the parts add up to the structure area.
            MyParamters.Add("fdStructureArea", fdStructureArea, SqlDbType.Decimal);
            MyParamters.Add("fdDwellingArea", fdDwellingArea, SqlDbType.Decimal);
            MyParamters.Add("fdShareArea", fdShareArea, SqlDbType.Decimal);
            MyParamters.Add("fdGardenArea", fdGardenArea, SqlDbType.Decimal);
            MyParamters.Add("fdCourtyardArea", fdCourtyardArea, SqlDbType.Decimal);
            MyParamters.Add("fdShareRatio", fdShareRatio, SqlDbType.Decimal);
            MyParamters.Add("fdBearingParameter", fdBearingParameter, 200);
            MyParamters.Add("fdPropertyRight", fdPropertyRight, 200);
            MyParamters.Add("fdUsageRight", fdUsageRight, 200);
            MyParamters.Add("fdAllocation", fdAllocation, 200);
            MyParamters.Add("fdType", fdType, 200);
            MyParamters.Add("fdSalesStatus", fdSalesStatus, 200);
            MyParamters.Add("fdContractNo", fdContractNo, 200);
            MyParamters.Add("fdPropertyNo", fdPropertyNo, 200);
            // The date-named fields from here through fdPaymentDate use the string overload with
            // 200, not SqlDbType.DateTime as the log and knowledge methods do, so their text is
            // passed to the procedure unconverted.
            MyParamters.Add("fdContractDeliveryDate", fdContractDeliveryDate, 200);
            MyParamters.Add("fdPropertyManageDate", fdPropertyManageDate, 200);
            MyParamters.Add("fdDeliveryFromDate", fdDeliveryFromDate, 200);
            MyParamters.Add("fdDeliveryToDate", fdDeliveryToDate, 200);
            MyParamters.Add("fdRealDeliveryDate", fdRealDeliveryDate, 200);
            MyParamters.Add("fdDeliveryStatus", fdDeliveryStatus, 200);
            MyParamters.Add("fdDecorationDate", fdDecorationDate, 200);
            MyParamters.Add("fdCheckinDate", fdCheckinDate, 200);
            MyParamters.Add("fdPaymentDate", fdPaymentDate, 200);
            MyParamters.Add("fdIsValid", fdIsValid, 10);
            MyParamters.Add("fdReserve1", fdReserve1, 200);
            MyParamters.Add("fdReserve2", fdReserve2, 200);
            MyParamters.Add("fdReserve3", fdReserve3, 200);
            MyParamters.Add("fdReserve4", fdReserve4, 200);
            MyParamters.Add("fdReserve5", fdReserve5, 200);
            // fdAreaData is added last with 4000, matching its last position in the ProcParamters
            // list.
            MyParamters.Add("fdAreaData", fdAreaData, 4000);

            DAccess.Excute(MyParamters);
            this.Dispose();

        }
        #endregion

        #region 工盘

        //调用接口存储过程

        public void DataSynch_Structure_InsUpdate
        (
            Int32 CorpID,
            string fdNo,
            string fdName,
            string fdComplain,
            string fdOperationType,
            string fdOperationTypeName,
            string fdConfiguration,
            string fdConfigurationName,
            string fdAddress,
            string fdBuildingForm,
            string fdBuildingFormName,
            string fdCompanyNo,
            string fdCompanyName,
            string fdProjectNo,
            string fdProjectName,
            string fdTaxNature,
            string fdTaxNatureName,
            string fdIsValid,
            string fdReserve1,
            string fdReserve2,
            string fdReserve3,
            string fdReserve4,
            string fdReserve5,
            string fdAreaData

        )
        {
            // Upserts one structure record linked to a company and project. Apart from CorpID,
            // every field is a string, fdIsValid gets 10, fdNo gets 100 and fdAreaData gets 4000.
            DbParamters MyParamters = new DbParamters();
            MyParamters.CommandText = "Proc_DataSynch_Structure_InsUpdate";
            MyParamters.CommandType = System.Data.CommandType.StoredProcedure;

            // Twenty-four names are listed, one for each method argument, in the same order as the
            // Add calls.
            MyParamters.ProcParamters = "@CorpID,@fdNo,@fdName,@fdComplain,@fdOperationType,@fdOperationTypeName,@fdConfiguration,@fdConfigurationName,@fdAddress,@fdBuildingForm,@fdBuildingFormName,@fdCompanyNo,@fdCompanyName,@fdProjectNo,@fdProjectName,@fdTaxNature,@fdTaxNatureName,@fdIsValid,@fdReserve1,@fdReserve2,@fdReserve3,@fdReserve4,@fdReserve5,@fdAreaData";
            MyParamters.Add("CorpID", CorpID, SqlDbType.Int);
            MyParamters.Add("fdNo", fdNo, 100);
            MyParamters.Add("fdName", fdName, 200);
            MyParamters.Add("fdComplain", fdComplain, 200);
            MyParamters.Add("fdOperationType", fdOperationType, 200);
            MyParamters.Add("fdOperationTypeName", fdOperationTypeName, 200);
            MyParamters.Add("fdConfiguration", fdConfiguration, 200);
            MyParamters.Add("fdConfigurationName", fdConfigurationName, 200);
            MyParamters.Add("fdAddress", fdAddress, 200);
            MyParamters.Add("fdBuildingForm", fdBuildingForm, 200);
            MyParamters.Add("fdBuildingFormName", fdBuildingFormName, 200);
            MyParamters.Add("fdCompanyNo", fdCompanyNo, 200);
            MyParamters.Add("fdCompanyName", fdCompanyName, 200);
            MyParamters.Add("fdProjectNo", fdProjectNo, 200);
            MyParamters.Add("fdProjectName", fdProjectName, 200);
            MyParamters.Add("fdTaxNature", fdTaxNature, 200);
            MyParamters.Add("fdTaxNatureName", fdTaxNatureName, 200);
            MyParamters.Add("fdIsValid", fdIsValid, 10);
            MyParamters.Add("fdReserve1", fdReserve1, 200);
            MyParamters.Add("fdReserve2", fdReserve2, 200);
            MyParamters.Add("fdReserve3", fdReserve3, 200);
            MyParamters.Add("fdReserve4", fdReserve4, 200);
            MyParamters.Add("fdReserve5", fdReserve5, 200);
            MyParamters.Add("fdAreaData", fdAreaData, 4000);

            DAccess.Excute(MyParamters);
            this.Dispose();

        }
        #endregion

        #region 数据同步 工盘楼层
        //调用接口存储过程

        public void DataSynch_Floor_InsUpdate
        (
            Int32 CorpID,
            string fdNo,
            string fdName,
            string fdCompanyNo,
            string fdCompanyName,
            string fdProjectNo,
            string fdProjectName,
            string fdStructureNo,
            string fdStructureName,
            string fdIsValid,
            string fdReserve1,
            string fdReserve2,
            string fdReserve3,
            string fdReserve4,
            string fdReserve5,
            string fdManageArea,
            string fdManageAreaName,
            string fdPropertyRight,
            string fdPropertyRightName,
            string fdAfterPropertyRight,
            string fdAfterPropertyRightName,
            string fdAreaData
        )
        {
            // Upserts one floor record linked to a company, project and structure by their number
            // and name strings. Unlike the other upserts, its management-area and property-right
            // fields come after the reserve fields, and this order is repeated in the name list.
            DbParamters MyParamters = new DbParamters();
            MyParamters.CommandText = "Proc_DataSynch_Floor_InsUpdate";
            MyParamters.CommandType = System.Data.CommandType.StoredProcedure;

            // The fields after fdReserve5 (fdManageArea through fdAfterPropertyRightName, then
            // fdAreaData) are in the same trailing positions here as in the Add calls, so new
            // fields must keep both in step.
            MyParamters.ProcParamters = "@CorpID,@fdNo,@fdName,@fdCompanyNo,@fdCompanyName,@fdProjectNo,@fdProjectName,@fdStructureNo,@fdStructureName,@fdIsValid,@fdReserve1,@fdReserve2,@fdReserve3,@fdReserve4,@fdReserve5,@fdManageArea,@fdManageAreaName,@fdPropertyRight,@fdPropertyRightName,@fdAfterPropertyRight,@fdAfterPropertyRightName,@fdAreaData";
            MyParamters.Add("CorpID", CorpID, SqlDbType.Int);
            MyParamters.Add("fdNo", fdNo, 100);
            MyParamters.Add("fdName", fdName, 200);
            MyParamters.Add("fdCompanyNo", fdCompanyNo, 200);
            MyParamters.Add("fdCompanyName", fdCompanyName, 200);
            MyParamters.Add("fdProjectNo", fdProjectNo, 200);
            MyParamters.Add("fdProjectName", fdProjectName, 200);
            MyParamters.Add("fdStructureNo", fdStructureNo, 200);
            MyParamters.Add("fdStructureName", fdStructureName, 200);
            MyParamters.Add("fdIsValid", fdIsValid, 10);
            MyParamters.Add("fdReserve1", fdReserve1, 200);
            MyParamters.Add("fdReserve2", fdReserve2, 200);
            MyParamters.Add("fdReserve3", fdReserve3, 200);
            MyParamters.Add("fdReserve4", fdReserve4, 200);
            MyParamters.Add("fdReserve5", fdReserve5, 200);
            MyParamters.Add("fdManageArea", fdManageArea, 200);
            MyParamters.Add("fdManageAreaName", fdManageAreaName, 200);
            MyParamters.Add("fdPropertyRight", fdPropertyRight, 200);
            MyParamters.Add("fdPropertyRightName", fdPropertyRightName, 200);
            MyParamters.Add("fdAfterPropertyRight", fdAfterPropertyRight, 200);
            MyParamters.Add("fdAfterPropertyRightName", fdAfterPropertyRightName, 200);
            // As in the other upserts that send it, fdAreaData is the last parameter and the only
            // one given 4000.
            MyParamters.Add("fdAreaData", fdAreaData, 4000);

            // Like every sync upsert, this returns nothing, so a caller learns of failure only
            // through whatever Excute raises.
            DAccess.Excute(MyParamters);
            this.Dispose();

        }
        #endregion

        #endregion
    }
}

/*
 * Wraps a set of incident statistics and KPI stored procedures as plain C# methods on the partial
 * VelneRo class. All methods but the paging one follow the same path: build a new DbParamters, set
 * the procedure name and CommandType.StoredProcedure, list the procedure's parameter names in
 * ProcParamters, add each value with its SqlDbType, run it through DAccess, then call Dispose.
 * Write methods use DAccess.Excute and return nothing. Read methods use DAccess.DataTable and
 * return that table. The paging method passes fixed table settings plus a caller-supplied
 * condition to GetProcCutPages and does not call Dispose.
 */
using System;
using System.Data;
using KernelDev.DataAccess;
namespace BusinessRule
{
    public partial class VelneRo
    {
        #region HSPR_Incident_CommNewStatistics_InsUpdateIncidentBeoverdueDispNum
        /// <summary>
        /// Passes the fourteen filter values straight through to the overdue dispatch procedure.
        /// Nothing is validated, trimmed or defaulted here, so empty strings, zero ints and
        /// whatever dates the caller supplies reach the procedure exactly as given.
        /// </summary>
        public void HSPR_Incident_CommNewStatistics_InsUpdateIncidentBeoverdueDispNum(string CommID, DateTime strIncidentDate1, DateTime strIncidentDate2, DateTime strMainEndDate1, DateTime strMainEndDate2, string strTypeCode, string UserCode, int iClassID, int BuildSNum, int RegionSNum, string InfoSource, string Warranty, string IncidentPlace, string strIsTousu)
        {
            // A new parameter object is built on each call rather than reused.
            DbParamters Param = new DbParamters();
            Param.CommandText = "Proc_HSPR_Incident_CommNewStatistics_InsUpdateIncidentBeoverdueDispNum";
            Param.CommandType = CommandType.StoredProcedure;
            // Keep this string and the Add calls below in step. Each Add name is one of these
            // entries without the @ sign, in the same order, so adding, removing or renaming a
            // procedure parameter means editing both places.
            Param.ProcParamters = "@CommID,@IncidentDate1,@IncidentDate2,@MainEndDate1,@MainEndDate2,@TypeCode,@UserCode,@ClassID,@BuildSNum,@RegionSNum,@InfoSource,@Warranty,@IncidentPlace,@IsTousu";
            Param.Add("CommID", CommID, SqlDbType.NVarChar);
            // Despite the str prefix these are DateTime values sent as SqlDbType.DateTime. Each
            // range is passed as two separate bounds, and nothing here checks that the first bound
            // is not later than the second.
            Param.Add("IncidentDate1", strIncidentDate1, SqlDbType.DateTime);
            Param.Add("IncidentDate2", strIncidentDate2, SqlDbType.DateTime);
            Param.Add("MainEndDate1", strMainEndDate1, SqlDbType.DateTime);
            Param.Add("MainEndDate2", strMainEndDate2, SqlDbType.DateTime);
            Param.Add("TypeCode", strTypeCode, SqlDbType.NVarChar);
            Param.Add("UserCode", UserCode, SqlDbType.NVarChar);
            // Only iClassID, BuildSNum and RegionSNum go as Int. Every other value, including the
            // strIsTousu flag, goes as NVarChar.
            Param.Add("ClassID", iClassID, SqlDbType.Int);
            Param.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            Param.Add("RegionSNum", RegionSNum, SqlDbType.Int);
            Param.Add("InfoSource", InfoSource, SqlDbType.NVarChar);
            Param.Add("Warranty", Warranty, SqlDbType.NVarChar);
            Param.Add("IncidentPlace", IncidentPlace, SqlDbType.NVarChar);
            Param.Add("IsTousu", strIsTousu, SqlDbType.NVarChar);
            // Excute runs the procedure only for its effect. No row count or result is read back,
            // so the caller gets no sign of how many statistics rows changed.
            DAccess.Excute(Param);
            // Reached only after Excute returns. If Excute throws, the method exits before this
            // line, because there is no try/finally.
            Dispose();
        }
        #endregion

        #region HSPR_Incident_CommNewStatistics_InsUpdateOnScheduleDispNum
        /// <summary>
        /// Takes the same parameters in the same order as the method above, but sends them to the
        /// on-schedule dispatch procedure. The procedure string below contains the word Incident,
        /// which the method name does not, so search by that string when tracing the call into the
        /// database.
        /// </summary>
        public void HSPR_Incident_CommNewStatistics_InsUpdateOnScheduleDispNum(string CommID, DateTime strIncidentDate1, DateTime strIncidentDate2, DateTime strMainEndDate1, DateTime strMainEndDate2, string strTypeCode, string UserCode, int iClassID, int BuildSNum, int RegionSNum, string InfoSource, string Warranty, string IncidentPlace, string strIsTousu)
        {
            DbParamters Param = new DbParamters();
            Param.CommandText = "Proc_HSPR_Incident_CommNewStatistics_InsUpdateIncidentOnScheduleDispNum";
            Param.CommandType = CommandType.StoredProcedure;
            Param.ProcParamters = "@CommID,@IncidentDate1,@IncidentDate2,@MainEndDate1,@MainEndDate2,@TypeCode,@UserCode,@ClassID,@BuildSNum,@RegionSNum,@InfoSource,@Warranty,@IncidentPlace,@IsTousu";
            Param.Add("CommID", CommID, SqlDbType.NVarChar);
            Param.Add("IncidentDate1", strIncidentDate1, SqlDbType.DateTime);
            Param.Add("IncidentDate2", strIncidentDate2, SqlDbType.DateTime);
            Param.Add("MainEndDate1", strMainEndDate1, SqlDbType.DateTime);
            Param.Add("MainEndDate2", strMainEndDate2, SqlDbType.DateTime);
            Param.Add("TypeCode", strTypeCode, SqlDbType.NVarChar);
            Param.Add("UserCode", UserCode, SqlDbType.NVarChar);
            Param.Add("ClassID", iClassID, SqlDbType.Int);
            Param.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            Param.Add("RegionSNum", RegionSNum, SqlDbType.Int);
            Param.Add("InfoSource", InfoSource, SqlDbType.NVarChar);
            Param.Add("Warranty", Warranty, SqlDbType.NVarChar);
            Param.Add("IncidentPlace", IncidentPlace, SqlDbType.NVarChar);
            Param.Add("IsTousu", strIsTousu, SqlDbType.NVarChar);
            DAccess.Excute(Param);
            Dispose();
        }
        #endregion

        #region HSPR_Incident_CommNewStatistics_InsUpdateIncidentFinishNum
        /// <summary>
        /// Same fourteen-value call, pointed at the finish-count procedure. Among these count
        /// methods only the CommandText changes. A change to the shared parameter list therefore
        /// has to be copied into every one of them, both in the ProcParamters string and in the Add
        /// calls.
        /// </summary>
        public void HSPR_Incident_CommNewStatistics_InsUpdateIncidentFinishNum(string CommID, DateTime strIncidentDate1, DateTime strIncidentDate2, DateTime strMainEndDate1, DateTime strMainEndDate2, string strTypeCode, string UserCode, int iClassID, int BuildSNum, int RegionSNum, string InfoSource, string Warranty, string IncidentPlace, string strIsTousu)
        {
            DbParamters Param = new DbParamters();
            Param.CommandText = "Proc_HSPR_Incident_CommNewStatistics_InsUpdateIncidentFinishNum";
            Param.CommandType = CommandType.StoredProcedure;
            Param.ProcParamters = "@CommID,@IncidentDate1,@IncidentDate2,@MainEndDate1,@MainEndDate2,@TypeCode,@UserCode,@ClassID,@BuildSNum,@RegionSNum,@InfoSource,@Warranty,@IncidentPlace,@IsTousu";
            Param.Add("CommID", CommID, SqlDbType.NVarChar);
            Param.Add("IncidentDate1", strIncidentDate1, SqlDbType.DateTime);
            Param.Add("IncidentDate2", strIncidentDate2, SqlDbType.DateTime);
            Param.Add("MainEndDate1", strMainEndDate1, SqlDbType.DateTime);
            Param.Add("MainEndDate2", strMainEndDate2, SqlDbType.DateTime);
            Param.Add("TypeCode", strTypeCode, SqlDbType.NVarChar);
            Param.Add("UserCode", UserCode, SqlDbType.NVarChar);
            Param.Add("ClassID", iClassID, SqlDbType.Int);
            Param.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            Param.Add("RegionSNum", RegionSNum, SqlDbType.Int);
            Param.Add("InfoSource", InfoSource, SqlDbType.NVarChar);
            Param.Add("Warranty", Warranty, SqlDbType.NVarChar);
            Param.Add("IncidentPlace", IncidentPlace, SqlDbType.NVarChar);
            Param.Add("IsTousu", strIsTousu, SqlDbType.NVarChar);
            DAccess.Excute(Param);
            Dispose();
        }
        #endregion

        #region HSPR_Incident_CommNewStatistics_InsUpdateBeoverduetFinishNum
        /// <summary>
        /// The method name and the procedure string both spell Beoverduet with a trailing t. This
        /// differs from the Beoverdue form in the first method, so match the exact string when
        /// looking up the procedure.
        /// </summary>
        public void HSPR_Incident_CommNewStatistics_InsUpdateBeoverduetFinishNum(string CommID, DateTime strIncidentDate1, DateTime strIncidentDate2, DateTime strMainEndDate1, DateTime strMainEndDate2, string strTypeCode, string UserCode, int iClassID, int BuildSNum, int RegionSNum, string InfoSource, string Warranty, string IncidentPlace, string strIsTousu)
        {
            DbParamters Param = new DbParamters();
            Param.CommandText = "Proc_HSPR_Incident_CommNewStatistics_InsUpdateBeoverduetFinishNum";
            Param.CommandType = CommandType.StoredProcedure;
            Param.ProcParamters = "@CommID,@IncidentDate1,@IncidentDate2,@MainEndDate1,@MainEndDate2,@TypeCode,@UserCode,@ClassID,@BuildSNum,@RegionSNum,@InfoSource,@Warranty,@IncidentPlace,@IsTousu";
            Param.Add("CommID", CommID, SqlDbType.NVarChar);
            Param.Add("IncidentDate1", strIncidentDate1, SqlDbType.DateTime);
            Param.Add("IncidentDate2", strIncidentDate2, SqlDbType.DateTime);
            Param.Add("MainEndDate1", strMainEndDate1, SqlDbType.DateTime);
            Param.Add("MainEndDate2", strMainEndDate2, SqlDbType.DateTime);
            Param.Add("TypeCode", strTypeCode, SqlDbType.NVarChar);
            Param.Add("UserCode", UserCode, SqlDbType.NVarChar);
            Param.Add("ClassID", iClassID, SqlDbType.Int);
            Param.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            Param.Add("RegionSNum", RegionSNum, SqlDbType.Int);
            Param.Add("InfoSource", InfoSource, SqlDbType.NVarChar);
            Param.Add("Warranty", Warranty, SqlDbType.NVarChar);
            Param.Add("IncidentPlace", IncidentPlace, SqlDbType.NVarChar);
            Param.Add("IsTousu", strIsTousu, SqlDbType.NVarChar);
            DAccess.Excute(Param);
            Dispose();
        }
        #endregion

        #region HSPR_Incident_CommNewStatistics_InsUpdateOnScheduleFinishNum
        /// <summary>
        /// Has an argument list identical to the overdue finish method above, so a caller can pass
        /// the same filter values to the general, overdue and on-schedule finish methods in turn.
        /// </summary>
        public void HSPR_Incident_CommNewStatistics_InsUpdateOnScheduleFinishNum(string CommID, DateTime strIncidentDate1, DateTime strIncidentDate2, DateTime strMainEndDate1, DateTime strMainEndDate2, string strTypeCode, string UserCode, int iClassID, int BuildSNum, int RegionSNum, string InfoSource, string Warranty, string IncidentPlace, string strIsTousu)
        {
            DbParamters Param = new DbParamters();
            Param.CommandText = "Proc_HSPR_Incident_CommNewStatistics_InsUpdateOnScheduleFinishNum";
            Param.CommandType = CommandType.StoredProcedure;
            Param.ProcParamters = "@CommID,@IncidentDate1,@IncidentDate2,@MainEndDate1,@MainEndDate2,@TypeCode,@UserCode,@ClassID,@BuildSNum,@RegionSNum,@InfoSource,@Warranty,@IncidentPlace,@IsTousu";
            Param.Add("CommID", CommID, SqlDbType.NVarChar);
            Param.Add("IncidentDate1", strIncidentDate1, SqlDbType.DateTime);
            Param.Add("IncidentDate2", strIncidentDate2, SqlDbType.DateTime);
            Param.Add("MainEndDate1", strMainEndDate1, SqlDbType.DateTime);
            Param.Add("MainEndDate2", strMainEndDate2, SqlDbType.DateTime);
            Param.Add("TypeCode", strTypeCode, SqlDbType.NVarChar);
            Param.Add("UserCode", UserCode, SqlDbType.NVarChar);
            Param.Add("ClassID", iClassID, SqlDbType.Int);
            Param.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            Param.Add("RegionSNum", RegionSNum, SqlDbType.Int);
            Param.Add("InfoSource", InfoSource, SqlDbType.NVarChar);
            Param.Add("Warranty", Warranty, SqlDbType.NVarChar);
            Param.Add("IncidentPlace", IncidentPlace, SqlDbType.NVarChar);
            Param.Add("IsTousu", strIsTousu, SqlDbType.NVarChar);
            DAccess.Excute(Param);
            Dispose();
        }
        #endregion

        #region HSPR_Incident_CommNewStatistics_InsUpdateIncidentReplyNum
        /// <summary>
        /// Starts the reply-count group, which follows the same layout as the finish group. There
        /// are general, overdue and on-schedule procedures, and each receives the identical
        /// fourteen values.
        /// </summary>
        public void HSPR_Incident_CommNewStatistics_InsUpdateIncidentReplyNum(string CommID, DateTime strIncidentDate1, DateTime strIncidentDate2, DateTime strMainEndDate1, DateTime strMainEndDate2, string strTypeCode, string UserCode, int iClassID, int BuildSNum, int RegionSNum, string InfoSource, string Warranty, string IncidentPlace, string strIsTousu)
        {
            DbParamters Param = new DbParamters();
            Param.CommandText = "Proc_HSPR_Incident_CommNewStatistics_InsUpdateIncidentReplyNum";
            Param.CommandType = CommandType.StoredProcedure;
            Param.ProcParamters = "@CommID,@IncidentDate1,@IncidentDate2,@MainEndDate1,@MainEndDate2,@TypeCode,@UserCode,@ClassID,@BuildSNum,@RegionSNum,@InfoSource,@Warranty,@IncidentPlace,@IsTousu";
            Param.Add("CommID", CommID, SqlDbType.NVarChar);
            Param.Add("IncidentDate1", strIncidentDate1, SqlDbType.DateTime);
            Param.Add("IncidentDate2", strIncidentDate2, SqlDbType.DateTime);
            Param.Add("MainEndDate1", strMainEndDate1, SqlDbType.DateTime);
            Param.Add("MainEndDate2", strMainEndDate2, SqlDbType.DateTime);
            Param.Add("TypeCode", strTypeCode, SqlDbType.NVarChar);
            Param.Add("UserCode", UserCode, SqlDbType.NVarChar);
            Param.Add("ClassID", iClassID, SqlDbType.Int);
            Param.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            Param.Add("RegionSNum", RegionSNum, SqlDbType.Int);
            Param.Add("InfoSource", InfoSource, SqlDbType.NVarChar);
            Param.Add("Warranty", Warranty, SqlDbType.NVarChar);
            Param.Add("IncidentPlace", IncidentPlace, SqlDbType.NVarChar);
            Param.Add("IsTousu", strIsTousu, SqlDbType.NVarChar);
            DAccess.Excute(Param);
            Dispose();
        }
        #endregion

        #region HSPR_Incident_CommNewStatistics_InsUpdateBeoverduetReplyNum
        /// <summary>
        /// Overdue reply counterpart. It uses the same Beoverduet spelling as the overdue finish
        /// method.
        /// </summary>
        public void HSPR_Incident_CommNewStatistics_InsUpdateBeoverduetReplyNum(string CommID, DateTime strIncidentDate1, DateTime strIncidentDate2, DateTime strMainEndDate1, DateTime strMainEndDate2, string strTypeCode, string UserCode, int iClassID, int BuildSNum, int RegionSNum, string InfoSource, string Warranty, string IncidentPlace, string strIsTousu)
        {
            DbParamters Param = new DbParamters();
            Param.CommandText = "Proc_HSPR_Incident_CommNewStatistics_InsUpdateBeoverduetReplyNum";
            Param.CommandType = CommandType.StoredProcedure;
            Param.ProcParamters = "@CommID,@IncidentDate1,@IncidentDate2,@MainEndDate1,@MainEndDate2,@TypeCode,@UserCode,@ClassID,@BuildSNum,@RegionSNum,@InfoSource,@Warranty,@IncidentPlace,@IsTousu";
            Param.Add("CommID", CommID, SqlDbType.NVarChar);
            Param.Add("IncidentDate1", strIncidentDate1, SqlDbType.DateTime);
            Param.Add("IncidentDate2", strIncidentDate2, SqlDbType.DateTime);
            Param.Add("MainEndDate1", strMainEndDate1, SqlDbType.DateTime);
            Param.Add("MainEndDate2", strMainEndDate2, SqlDbType.DateTime);
            Param.Add("TypeCode", strTypeCode, SqlDbType.NVarChar);
            Param.Add("UserCode", UserCode, SqlDbType.NVarChar);
            Param.Add("ClassID", iClassID, SqlDbType.Int);
            Param.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            Param.Add("RegionSNum", RegionSNum, SqlDbType.Int);
            Param.Add("InfoSource", InfoSource, SqlDbType.NVarChar);
            Param.Add("Warranty", Warranty, SqlDbType.NVarChar);
            Param.Add("IncidentPlace", IncidentPlace, SqlDbType.NVarChar);
            Param.Add("IsTousu", strIsTousu, SqlDbType.NVarChar);
            DAccess.Excute(Param);
            Dispose();
        }
        #endregion

        #region HSPR_Incident_CommNewStatistics_InsUpdateOnScheduleReplyNum
        /// <summary>
        /// On-schedule reply counterpart. Only the procedure name differs from the two reply
        /// methods above.
        /// </summary>
        public void HSPR_Incident_CommNewStatistics_InsUpdateOnScheduleReplyNum(string CommID, DateTime strIncidentDate1, DateTime strIncidentDate2, DateTime strMainEndDate1, DateTime strMainEndDate2, string strTypeCode, string UserCode, int iClassID, int BuildSNum, int RegionSNum, string InfoSource, string Warranty, string IncidentPlace, string strIsTousu)
        {
            DbParamters Param = new DbParamters();
            Param.CommandText = "Proc_HSPR_Incident_CommNewStatistics_InsUpdateOnScheduleReplyNum";
            Param.CommandType = CommandType.StoredProcedure;
            Param.ProcParamters = "@CommID,@IncidentDate1,@IncidentDate2,@MainEndDate1,@MainEndDate2,@TypeCode,@UserCode,@ClassID,@BuildSNum,@RegionSNum,@InfoSource,@Warranty,@IncidentPlace,@IsTousu";
            Param.Add("CommID", CommID, SqlDbType.NVarChar);
            Param.Add("IncidentDate1", strIncidentDate1, SqlDbType.DateTime);
            Param.Add("IncidentDate2", strIncidentDate2, SqlDbType.DateTime);
            Param.Add("MainEndDate1", strMainEndDate1, SqlDbType.DateTime);
            Param.Add("MainEndDate2", strMainEndDate2, SqlDbType.DateTime);
            Param.Add("TypeCode", strTypeCode, SqlDbType.NVarChar);
            Param.Add("UserCode", UserCode, SqlDbType.NVarChar);
            Param.Add("ClassID", iClassID, SqlDbType.Int);
            Param.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            Param.Add("RegionSNum", RegionSNum, SqlDbType.Int);
            Param.Add("InfoSource", InfoSource, SqlDbType.NVarChar);
            Param.Add("Warranty", Warranty, SqlDbType.NVarChar);
            Param.Add("IncidentPlace", IncidentPlace, SqlDbType.NVarChar);
            Param.Add("IsTousu", strIsTousu, SqlDbType.NVarChar);
            DAccess.Excute(Param);
            Dispose();
        }
        #endregion

        #region HSPR_Incident_CommNewStatistics_InsUpdateGrabOrderNum
        /// <summary>
        /// Last of the fourteen-value methods. It sends the same arguments, including both
        /// MainEndDate bounds, to the grab-order procedure.
        /// </summary>
        public void HSPR_Incident_CommNewStatistics_InsUpdateGrabOrderNum(string CommID, DateTime strIncidentDate1, DateTime strIncidentDate2, DateTime strMainEndDate1, DateTime strMainEndDate2, string strTypeCode, string UserCode, int iClassID, int BuildSNum, int RegionSNum, string InfoSource, string Warranty, string IncidentPlace, string strIsTousu)
        {
            DbParamters Param = new DbParamters();
            Param.CommandText = "Proc_HSPR_Incident_CommNewStatistics_InsUpdateGrabOrderNum";
            Param.CommandType = CommandType.StoredProcedure;
            Param.ProcParamters = "@CommID,@IncidentDate1,@IncidentDate2,@MainEndDate1,@MainEndDate2,@TypeCode,@UserCode,@ClassID,@BuildSNum,@RegionSNum,@InfoSource,@Warranty,@IncidentPlace,@IsTousu";
            Param.Add("CommID", CommID, SqlDbType.NVarChar);
            Param.Add("IncidentDate1", strIncidentDate1, SqlDbType.DateTime);
            Param.Add("IncidentDate2", strIncidentDate2, SqlDbType.DateTime);
            Param.Add("MainEndDate1", strMainEndDate1, SqlDbType.DateTime);
            Param.Add("MainEndDate2", strMainEndDate2, SqlDbType.DateTime);
            Param.Add("TypeCode", strTypeCode, SqlDbType.NVarChar);
            Param.Add("UserCode", UserCode, SqlDbType.NVarChar);
            Param.Add("ClassID", iClassID, SqlDbType.Int);
            Param.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            Param.Add("RegionSNum", RegionSNum, SqlDbType.Int);
            Param.Add("InfoSource", InfoSource, SqlDbType.NVarChar);
            Param.Add("Warranty", Warranty, SqlDbType.NVarChar);
            Param.Add("IncidentPlace", IncidentPlace, SqlDbType.NVarChar);
            Param.Add("IsTousu", strIsTousu, SqlDbType.NVarChar);
            DAccess.Excute(Param);
            Dispose();
        }
        #endregion

        #region HSPR_Incident_CommNewStatistics_Update
        /// <summary>
        /// Takes only UserCode and sends it as the procedure's single parameter. No community, date
        /// or class filter is passed, so the scope of the update is decided entirely inside the
        /// procedure.
        /// </summary>
        public void HSPR_Incident_CommNewStatistics_Update(string UserCode)
        {
            DbParamters Param = new DbParamters();
            Param.CommandText = "Proc_HSPR_Incident_CommNewStatistics_Update";
            Param.CommandType = CommandType.StoredProcedure;
            Param.ProcParamters = "@UserCode";
            Param.Add("UserCode", UserCode, SqlDbType.NVarChar);
            DAccess.Excute(Param);
            Dispose();
        }
        #endregion

        #region HSPR_Incident_CommNewStatistics_UpdateCorp
        /// <summary>
        /// Differs from Update above only in the procedure it calls. Both send the single UserCode
        /// argument as NVarChar.
        /// </summary>
        public void HSPR_Incident_CommNewStatistics_UpdateCorp(string UserCode)
        {
            DbParamters Param = new DbParamters();
            Param.CommandText = "Proc_HSPR_Incident_CommNewStatistics_UpdateCorp";
            Param.CommandType = CommandType.StoredProcedure;
            Param.ProcParamters = "@UserCode";
            Param.Add("UserCode", UserCode, SqlDbType.NVarChar);
            DAccess.Excute(Param);
            Dispose();
        }
        #endregion

        #region HSPR_Incident_Statistics_IncidentDayToNewStatistics
        /// <summary>
        /// Reads rather than writes. CommIDs goes as one NVarChar value, while the year, month and
        /// ClassID go as Int.
        /// </summary>
        public DataTable HSPR_Incident_Statistics_IncidentDayToNewStatistics(string CommIDs, int strCreYear, int strCreMonth, int ClassID, string IncidentPlace, string strIsTousu)
        {
            DbParamters Param = new DbParamters();
            Param.CommandText = "PROC_HSPR_IncidentReportInfoType";
            Param.CommandType = CommandType.StoredProcedure;
            // The monthly method below calls this same procedure. This one adds @CreMonth, so the
            // procedure receives six values here and five there.
            Param.ProcParamters = "@CommIDs,@CreYear,@CreMonth,@ClassID,@IncidentPlace,@IsTousu";
            Param.Add("CommIDs", CommIDs, SqlDbType.NVarChar);
            Param.Add("CreYear", strCreYear, SqlDbType.Int);
            Param.Add("CreMonth", strCreMonth, SqlDbType.Int);
            Param.Add("ClassID", ClassID, SqlDbType.Int);
            Param.Add("IncidentPlace", IncidentPlace, SqlDbType.NVarChar);
            Param.Add("IsTousu", strIsTousu, SqlDbType.NVarChar);
            // The table is held in a local before Dispose runs, so it can still be returned after
            // the cleanup call.
            DataTable dt = DAccess.DataTable(Param);
            Dispose();
            return dt;
        }
        #endregion

        #region HSPR_Incident_Statistics_IncidentMonNewStatistics
        /// <summary>
        /// Yearly form of the query above. It calls the same procedure with the same values, except
        /// that no month is sent.
        /// </summary>
        public DataTable HSPR_Incident_Statistics_IncidentMonNewStatistics(string CommIDs, int strCreYear, int ClassID, string IncidentPlace, string strIsTousu)
        {
            DbParamters Param = new DbParamters();
            Param.CommandText = "PROC_HSPR_IncidentReportInfoType";
            Param.CommandType = CommandType.StoredProcedure;
            Param.ProcParamters = "@CommIDs,@CreYear,@ClassID,@IncidentPlace,@IsTousu";
            Param.Add("CommIDs", CommIDs, SqlDbType.NVarChar);
            Param.Add("CreYear", strCreYear, SqlDbType.Int);
            Param.Add("ClassID", ClassID, SqlDbType.Int);
            Param.Add("IncidentPlace", IncidentPlace, SqlDbType.NVarChar);
            Param.Add("IsTousu", strIsTousu, SqlDbType.NVarChar);
            DataTable dt = DAccess.DataTable(Param);
            Dispose();
            return dt;
        }
        #endregion

        #region HSPR_IncidentNewStatistics_CutPage
        /// <summary>
        /// Returns one page of rows from the fixed view named below, filtered by SQLEx. The total
        /// row count and the page count come back through the two out parameters, which
        /// GetProcCutPages fills.
        /// </summary>
        public DataTable HSPR_IncidentNewStatistics_CutPage(out int pageCount, out int Counts, string SQLEx, Int32 PageNo, Int32 PageSize)
        {
            DataTable resultDatatable = null;
            // The trailing comments name the paging parameter each local is meant for. Every value
            // is fixed, so only the condition, page number and page size change between calls.
            string theTable = "view_HSPR_IncidentNewStatistics_Filter";//@TheTable
            string theColumn = "*";//@TheColunm
            // IID is passed as both the primary key and the logic key.
            string thePrimaryKey = "IID";//@PrimaryKey
            // strSort and isDesc are 0 on every call, and this method offers no way to change
            // them.
            Int32 strSort = 0;//@Sort
            string theCondition = "";//@Condition    			
            string theLogicKey = "IID";//@LogicKey
            int isDesc = 0;//@IsDesc
            // The condition starts as a single space, and SQLEx is appended unchanged. For
            // example, an SQLEx of "and ClassID=1" reaches the pager as " and ClassID=1", and an
            // empty SQLEx leaves just the space.
            theCondition = " ";
            theCondition += SQLEx;
            // GetProcCutPages receives Counts before pageCount and PageSize before PageNo, which
            // is the reverse of this method's own parameter order. Both pairs share a type, so a
            // swap would still compile. Unlike the other methods, no Dispose call follows.
            resultDatatable = GetProcCutPages(out Counts, out pageCount, theTable, theColumn, PageSize, PageNo, thePrimaryKey, strSort, theCondition, theLogicKey, isDesc);
            return resultDatatable;
        }
        #endregion

        #region HSPR_Incident_NewStatistics_Filter
        /// <summary>
        /// Sends SQLEx as one NVarChar parameter to the filter procedure and returns the resulting
        /// table. The paging method above appends SQLEx to a condition string instead.
        /// </summary>
        public DataTable HSPR_Incident_NewStatistics_Filter(string SQLEx)
        {
            DbParamters Param = new DbParamters();
            Param.CommandText = "Proc_HSPR_IncidentNewStatistics_Filter";
            Param.CommandType = CommandType.StoredProcedure;
            Param.ProcParamters = "@SQLEx";
            Param.Add("SQLEx", SQLEx, SqlDbType.NVarChar);
            DataTable dt = DAccess.DataTable(Param);
            Dispose();
            return dt;
        }
        #endregion

        #region HSPR_Incident_KPIStatistics_Delete
        /// <summary>
        /// CommID here is an int sent as SqlDbType.Int, unlike the NVarChar CommID string of the
        /// CommNewStatistics methods. Callers must pass a number rather than text.
        /// </summary>
        public void HSPR_Incident_KPIStatistics_Delete(int CommID, string UserCode)
        {
            DbParamters Param = new DbParamters();
            Param.CommandText = "Proc_HSPR_Incident_KPIStatistics_Delete";
            Param.CommandType = CommandType.StoredProcedure;
            Param.ProcParamters = "@CommID,@UserCode";
            Param.Add("CommID", CommID, SqlDbType.Int);
            Param.Add("UserCode", UserCode, SqlDbType.NVarChar);
            DAccess.Excute(Param);
            Dispose();
        }
        #endregion

        #region HSPR_Incident_KPIStatistics_Ins
        /// <summary>
        /// Six-argument overload. It runs the plain KPI insert procedure with an incident date
        /// range, UserCode and TypeID.
        /// </summary>
        public void HSPR_Incident_KPIStatistics_Ins(int CommID, int DrClass, DateTime strIncidentDate1, DateTime strIncidentDate2, string UserCode, string TypeID)
        {
            DbParamters Param = new DbParamters();
            Param.CommandText = "Proc_HSPR_Incident_KPIStatistics_Ins";
            Param.CommandType = CommandType.StoredProcedure;
            Param.ProcParamters = "@CommID,@DrClass,@IncidentDate1,@IncidentDate2,@UserCode,@TypeID ";
            Param.Add("CommID", CommID, SqlDbType.Int);
            Param.Add("DrClass", DrClass, SqlDbType.Int);
            Param.Add("IncidentDate1", strIncidentDate1, SqlDbType.DateTime);
            Param.Add("IncidentDate2", strIncidentDate2, SqlDbType.DateTime);
            Param.Add("UserCode", UserCode, SqlDbType.NVarChar);
            Param.Add("TypeID", TypeID, SqlDbType.NVarChar);
            DAccess.Excute(Param);
            Dispose();
        }

        /// <summary>
        /// Eight-argument overload. It takes the same first six values plus a ReserveDate range,
        /// but targets a separate ByReserveDate procedure rather than adding parameters to the one
        /// above. The compiler picks it only when both reserve dates are supplied.
        /// </summary>
        public void HSPR_Incident_KPIStatistics_Ins(int CommID, int DrClass, DateTime strIncidentDate1, DateTime strIncidentDate2, string UserCode, string TypeID,
            DateTime ReserveDate1, DateTime ReserveDate2)
        {
            DbParamters Param = new DbParamters();
            Param.CommandText = "Proc_HSPR_Incident_KPIStatisticsByReserveDate_Ins";
            Param.CommandType = CommandType.StoredProcedure;
            Param.ProcParamters = "@CommID,@DrClass,@IncidentDate1,@IncidentDate2,@UserCode,@TypeID,@ReserveDate1,@ReserveDate2";
            Param.Add("CommID", CommID, SqlDbType.Int);
            Param.Add("DrClass", DrClass, SqlDbType.Int);
            Param.Add("IncidentDate1", strIncidentDate1, SqlDbType.DateTime);
            Param.Add("IncidentDate2", strIncidentDate2, SqlDbType.DateTime);
            Param.Add("UserCode", UserCode, SqlDbType.NVarChar);
            Param.Add("TypeID", TypeID, SqlDbType.NVarChar);
            Param.Add("ReserveDate1", ReserveDate1, SqlDbType.DateTime);
            Param.Add("ReserveDate2", ReserveDate2, SqlDbType.DateTime);
            DAccess.Excute(Param);
            Dispose();
        }
        #endregion

        #region HSPR_Incident_KPIStatistics_InsPost
        /// <summary>
        /// Takes DrClass before CommID, the reverse of the Ins overloads. Both are int, so the
        /// compiler will not catch a swapped pair at a call site.
        /// </summary>
        public void HSPR_Incident_KPIStatistics_InsPost(int DrClass, int CommID, string UserCode, string TypeID)
        {
            DbParamters Param = new DbParamters();
            Param.CommandText = "Proc_HSPR_Incident_KPIStatistics_InsPost";
            Param.CommandType = CommandType.StoredProcedure;
            // The procedure's parameter list keeps the same DrClass-first order.
            Param.ProcParamters = "@DrClass,@CommID,@UserCode,@TypeID";
            Param.Add("DrClass", DrClass, SqlDbType.Int);
            Param.Add("CommID", CommID, SqlDbType.Int);
            Param.Add("UserCode", UserCode, SqlDbType.NVarChar);
            Param.Add("TypeID", TypeID, SqlDbType.NVarChar);
            DAccess.Excute(Param);
            Dispose();
        }
        #endregion

        #region HSPR_Incident_KPIStatistics_InsUpdateFinish
        /// <summary>
        /// Also takes DrClass first. It adds a MainEndDate range alongside the incident range, and
        /// TypeID goes as NVarChar even though its name ends in ID.
        /// </summary>
        public void HSPR_Incident_KPIStatistics_InsUpdateFinish(int DrClass, int CommID, DateTime strIncidentDate1, DateTime strIncidentDate2, DateTime strMainEndDate1, DateTime strMainEndDate2, string UserCode, string TypeID)
        {
            DbParamters Param = new DbParamters();
            Param.CommandText = "Proc_HSPR_Incident_KPIStatistics_InsUpdateFinish";
            Param.CommandType = CommandType.StoredProcedure;
            Param.ProcParamters = "@DrClass, @CommID,@IncidentDate1,@IncidentDate2,@MainEndDate1,@MainEndDate2,@UserCode,@TypeID";
            Param.Add("DrClass", DrClass, SqlDbType.Int);
            Param.Add("CommID", CommID, SqlDbType.Int);
            Param.Add("IncidentDate1", strIncidentDate1, SqlDbType.DateTime);
            Param.Add("IncidentDate2", strIncidentDate2, SqlDbType.DateTime);
            Param.Add("MainEndDate1", strMainEndDate1, SqlDbType.DateTime);
            Param.Add("MainEndDate2", strMainEndDate2, SqlDbType.DateTime);
            Param.Add("UserCode", UserCode, SqlDbType.NVarChar);
            Param.Add("TypeID", TypeID, SqlDbType.NVarChar);
            DAccess.Excute(Param);
            Dispose();
        }
        #endregion
    }
}

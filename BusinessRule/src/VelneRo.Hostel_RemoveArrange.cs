/*
 * Wraps stored procedures and paged views for moving students between rooms and beds
 * (applications, audits, single and batch assignments, exchanges, cancellations and
 * confirmations), plus insert, update, delete and filter for exit applications. Most methods build
 * a KernelDev DbParamters naming one stored procedure, add typed parameters, run it once through
 * DAccess.Excute (no result) or DAccess.DataTable (rows returned), then call Dispose on this
 * object. The CutPage methods run no procedure themselves: they pass a view name, key column, sort
 * flag and a caller-built condition to GetProcCutPages and return one page plus counts. Many
 * procedures take the same CommID and UserCode pair, so a group's Create, UpdateSelect, StatNum
 * and DeleteAll calls work on the rows that pair identifies. The code enforces no call order
 * between methods; any sequencing is left to the callers and the procedures.
 */
using System;
using System.Data;

using System.Data.SqlClient;

using KernelDev.DataAccess;

using DBComTables.Hostel;
using RuleDataAchieve.Hostel;



namespace BusinessRule
{
    public partial class VelneRo
    {

        #region 调宿申请删除申请表（调宿搜索）部分
        /// <summary>
        /// Sets the IsSelect flag on the single row identified by IID. It runs through
        /// DAccess.DataTable, but no table is returned to the caller, so the method only reports
        /// failure by throwing.
        /// </summary>
        public void Hostel_RemoveApplyScopeSearch_UpdateSelect(Int64 IID, int IsSelect)//更新Select项
        {
            KernelDev.DataAccess.DbParamters DbParam = new KernelDev.DataAccess.DbParamters();

            DbParam.CommandText = "Proc_Hostel_RemoveApplyScopeSearch_UpdateSelect";
            DbParam.CommandType = CommandType.StoredProcedure;
            // ProcParamters repeats, with the @ sign and comma-separated, the same names given to
            // the Add calls below; keep both in step when a parameter is added, removed or
            // renamed.
            DbParam.ProcParamters = "@IID,@IsSelect";

            DbParam.Add("IID", IID, System.Data.SqlDbType.BigInt);
            // IsSelect is declared as SmallInt, so the int passed in must lie between -32768 and
            // 32767.
            DbParam.Add("IsSelect", IsSelect, System.Data.SqlDbType.SmallInt);

            DataTable objTable = DAccess.DataTable(DbParam);
            // Dispose is called on this VelneRo object itself, not on DbParam or on the table,
            // once the procedure has run; the CutPage methods in this file do not call it.
            Dispose();

        }
        /// <summary>
        /// Removes the apply-scope search rows kept for this CommID and UserCode pair; no row count
        /// or result is returned.
        /// </summary>
        public void Hostel_RemoveApplyScopeSearch_DeleteAll(int CommID, string UserCode)//删除
        {
            KernelDev.DataAccess.DbParamters DbParam = new KernelDev.DataAccess.DbParamters();

            DbParam.CommandText = "Proc_Hostel_RemoveApplyScopeSearch_DeleteAll";
            DbParam.CommandType = CommandType.StoredProcedure;
            DbParam.ProcParamters = "@CommID,@UserCode";
            DbParam.Add("CommID", CommID, System.Data.SqlDbType.Int);
            // UserCode is added with a length of 20 rather than an SqlDbType, the same form used
            // for every user code in this file.
            DbParam.Add("UserCode", UserCode, 20);

            DAccess.Excute(DbParam);
            Dispose();
        }

        #endregion

        #region 调宿申请审核（调宿安排）部分
        /// <summary>
        /// Records an audit result for one application scope; AuditState is passed as SmallInt, so
        /// it must fit in the 16-bit range, and its meaning is decided by the procedure.
        /// </summary>
        public void Hostel_RemoveApplyScope_Audit(int CommID, string UserCode, Int64 ScopeID, int AuditState)//审核
        {
            KernelDev.DataAccess.DbParamters DbParam = new KernelDev.DataAccess.DbParamters();

            DbParam.CommandText = "Proc_Hostel_RemoveApplyScope_Audit";
            DbParam.CommandType = CommandType.StoredProcedure;
            DbParam.ProcParamters = "@CommID,@UserCode,@ScopeID,@AuditState";
            DbParam.Add("CommID", CommID, System.Data.SqlDbType.Int);
            DbParam.Add("UserCode", UserCode, 20);
            DbParam.Add("ScopeID", ScopeID, System.Data.SqlDbType.BigInt);
            DbParam.Add("AuditState", AuditState, System.Data.SqlDbType.SmallInt);
            DAccess.Excute(DbParam);
            Dispose();
        }
        /// <summary>
        /// Takes the same CommID, UserCode and ScopeID as the audit call but no state, and hands
        /// the undo of the audit to its own procedure.
        /// </summary>
        public void Hostel_RemoveApplyScope_AuditRepeal(int CommID, string UserCode, Int64 ScopeID)//取消审核
        {
            KernelDev.DataAccess.DbParamters DbParam = new KernelDev.DataAccess.DbParamters();

            DbParam.CommandText = "Proc_Hostel_RemoveApplyScope_AuditRepeal";
            DbParam.CommandType = CommandType.StoredProcedure;
            DbParam.ProcParamters = "@CommID,@UserCode,@ScopeID";
            DbParam.Add("CommID", CommID, System.Data.SqlDbType.Int);
            DbParam.Add("UserCode", UserCode, 20);
            DbParam.Add("ScopeID", ScopeID, System.Data.SqlDbType.BigInt);

            DAccess.Excute(DbParam);
            Dispose();
        }
        #endregion

        #region 调宿成功插入学生异动表部分


        /// <summary>
        /// Asks the procedure to create the change records for the scope identified by ScopeID;
        /// this method adds nothing beyond the three parameters and returns nothing.
        /// </summary>
        public void Hostel_RemoveArrangeForPerson_Create(int CommID, string UserCode, Int64 ScopeID)//插入异动表
        {
            KernelDev.DataAccess.DbParamters DbParam = new KernelDev.DataAccess.DbParamters();

            DbParam.CommandText = "Proc_Hostel_RemoveArrangeForPerson_Create";
            DbParam.CommandType = CommandType.StoredProcedure;
            DbParam.ProcParamters = "@CommID,@UserCode,@ScopeID";
            DbParam.Add("CommID", CommID, System.Data.SqlDbType.Int);
            DbParam.Add("UserCode", UserCode, 20);
            DbParam.Add("ScopeID", ScopeID, System.Data.SqlDbType.BigInt);
            DAccess.Excute(DbParam);
            Dispose();
        }
        /// <summary>
        /// Returns one page of the person change view, with the total page count and total row
        /// count written to the out parameters.
        /// </summary>
        public DataTable Hostel_RemoveArrangeForPerson_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)//查询异动表
        {
            DataTable dt = null;

            string fldName = "view_Hostel_RemoveArrangeForPerson_Filter";
            string retFlds = "*";
            string fldKey = "IID";
            // Zero is passed as the sort flag here, as in the other search pages in this file; the
            // exchange, change-bed, repeal and exit-apply pages pass 1.
            int isOrderByASC = 0;
            string Sender = "";
            string QueryKeyisOnly = "IID";
            int QueryKeyisIndex = 0;
            // The condition starts as a single space and SQLEx is appended unchanged, so "and
            // CommID=1" becomes " and CommID=1"; a null SQLEx leaves just the space, because
            // concatenating null adds nothing.
            Sender = " ";//查询条件
            Sender += SQLEx;//加上自定义检索
            // GetProcCutPages takes Counts before pageCount and PageSize before PageNo, the
            // reverse of this method's own parameter order, so keep the argument positions as they
            // are when editing.
            dt = GetProcCutPages(out Counts, out pageCount, fldName, retFlds, PageSize, PageNo, fldKey, isOrderByASC, Sender, QueryKeyisOnly, QueryKeyisIndex);
            return dt;
        }


        #endregion
        #region 调宿安排-寝室（人）安排调宿对比
        /// <summary>
        /// Assigns the scope to a specific room and bed; ReMoveDate arrives as a string but is
        /// declared to the data layer as DateTime, and IsCollect is sent as SmallInt.
        /// </summary>
        public void Hostel_RemoveApplyScope_PersonAssign(int CommID, string UserCode,Int64 ScopeID, Int64 RoomID, Int64 BedID, string ReMoveDate, int IsCollect)//插入申请表
        {
            KernelDev.DataAccess.DbParamters DbParam = new KernelDev.DataAccess.DbParamters();

            DbParam.CommandText = "Proc_Hostel_RemoveApplyScope_PersonAssign";
            DbParam.CommandType = CommandType.StoredProcedure;
            DbParam.ProcParamters = "@CommID,@UserCode,@ScopeID,@RoomID,@BedID,@ReMoveDate,@IsCollect";
            DbParam.Add("CommID", CommID, System.Data.SqlDbType.Int);
            DbParam.Add("UserCode", UserCode, 20);
            DbParam.Add("ScopeID", ScopeID, System.Data.SqlDbType.BigInt);
            DbParam.Add("RoomID", RoomID, System.Data.SqlDbType.BigInt);
            DbParam.Add("BedID", BedID, System.Data.SqlDbType.BigInt);
            DbParam.Add("ReMoveDate", ReMoveDate, System.Data.SqlDbType.DateTime);
            DbParam.Add("IsCollect", IsCollect, System.Data.SqlDbType.SmallInt);
            
            DAccess.Excute(DbParam);
            Dispose();
        }
        /// <summary>
        /// Same assignment as the person form but without a BedID, so only the room is chosen here
        /// and the bed is left to the procedure.
        /// </summary>
        public void Hostel_RemoveApplyScope_BedAssign(int CommID, string UserCode,Int64 ScopeID, Int64 RoomID, string RemoveDate, int IsCollect)//插入申请表
        {
            KernelDev.DataAccess.DbParamters DbParam = new KernelDev.DataAccess.DbParamters();

            DbParam.CommandText = "Proc_Hostel_RemoveApplyScope_BedAssign";
            DbParam.CommandType = CommandType.StoredProcedure;
            DbParam.ProcParamters = "@CommID,@UserCode,@ScopeID,@RoomID,@RemoveDate,@IsCollect";
            DbParam.Add("CommID", CommID, System.Data.SqlDbType.Int);
            DbParam.Add("UserCode", UserCode, 20);
            DbParam.Add("ScopeID", ScopeID, System.Data.SqlDbType.BigInt);
            DbParam.Add("RoomID", RoomID, System.Data.SqlDbType.BigInt);
            DbParam.Add("RemoveDate", RemoveDate, System.Data.SqlDbType.DateTime);
            DbParam.Add("IsCollect", IsCollect, System.Data.SqlDbType.SmallInt);

            DAccess.Excute(DbParam);
            Dispose();
        }

        #endregion

        #region 调宿安排-人（批量）安排调宿对比
        /// <summary>
        /// Fills the person search rows for this CommID and UserCode from a room, a bed type and a
        /// move date given as a string declared as DateTime.
        /// </summary>
        public void Hostel_RemoveArrangeForPersonSearch_Create(int CommID, string UserCode, Int64 RoomID, Int64 BedTypeID, string RemoveDate)//创建搜索表
        {
            KernelDev.DataAccess.DbParamters DbParam = new KernelDev.DataAccess.DbParamters();

            DbParam.CommandText = "Proc_Hostel_RemoveArrangeForPersonSearch_Create";
            DbParam.CommandType = CommandType.StoredProcedure;
            DbParam.ProcParamters = "@CommID,@UserCode,@RoomID,@BedTypeID,@RemoveDate";
            DbParam.Add("CommID", CommID, System.Data.SqlDbType.Int);
            DbParam.Add("UserCode", UserCode, 20);
            DbParam.Add("RoomID", RoomID, System.Data.SqlDbType.BigInt);
            DbParam.Add("BedTypeID", BedTypeID, System.Data.SqlDbType.BigInt);
            DbParam.Add("RemoveDate", RemoveDate, System.Data.SqlDbType.DateTime);
            DAccess.Excute(DbParam);
            Dispose();
        }
        /// <summary>
        /// Unlike the CutPage methods, the condition text is sent to the procedure as a single
        /// parameter of length 1000 instead of being appended here.
        /// </summary>
        public DataTable Hostel_RemoveArrangeForPersonSearch_Filter(string SQLEx)//数据过滤
        {
            KernelDev.DataAccess.DbParamters DbParam = new KernelDev.DataAccess.DbParamters();

            DbParam.CommandText = "Proc_Hostel_RemoveArrangeForPersonSearch_Filter";
            DbParam.CommandType = CommandType.StoredProcedure;
            DbParam.ProcParamters = "@SQLEx";
            DbParam.Add("SQLEx", SQLEx, 1000);
            DataTable objTable = DAccess.DataTable(DbParam);
            Dispose();
            return objTable;
        }
        /// <summary>
        /// Pages through the person search view keyed on IID with sort flag 0, building the
        /// condition the same way as the other CutPage methods.
        /// </summary>
        public DataTable Hostel_RemoveArrangeForPersonSearch_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)//查询
        {
            DataTable dt = null;

            string fldName = "view_Hostel_RemoveArrangeForPersonSearch_Filter";
            string retFlds = "*";
            string fldKey = "IID";
            int isOrderByASC = 0;
            string Sender = "";
            string QueryKeyisOnly = "IID";
            int QueryKeyisIndex = 0;
            Sender = " ";//查询条件
            Sender += SQLEx;//加上自定义检索
            dt = GetProcCutPages(out Counts, out pageCount, fldName, retFlds, PageSize, PageNo, fldKey, isOrderByASC, Sender, QueryKeyisOnly, QueryKeyisIndex);
            return dt;
        }
        /// <summary>
        /// Same flag update as the apply-scope version but against the person search procedure; no
        /// result reaches the caller.
        /// </summary>
        public void Hostel_RemoveArrangeForPersonSearch_UpdateSelect(Int64 IID, int IsSelect)//更新Select项
        {
            KernelDev.DataAccess.DbParamters DbParam = new KernelDev.DataAccess.DbParamters();

            DbParam.CommandText = "Proc_Hostel_RemoveArrangeForPersonSearch_UpdateSelect";
            DbParam.CommandType = CommandType.StoredProcedure;
            DbParam.ProcParamters = "@IID,@IsSelect";

            DbParam.Add("IID", IID, System.Data.SqlDbType.BigInt);
            DbParam.Add("IsSelect", IsSelect, System.Data.SqlDbType.SmallInt);

            DataTable objTable = DAccess.DataTable(DbParam);
            Dispose();

        }
        /// <summary>
        /// Clears the person search rows created by the Create call above for the same CommID and
        /// UserCode pair.
        /// </summary>
        public void Hostel_RemoveArrangeForPersonSearch_DeleteAll(int CommID, string UserCode)//删除
        {
            KernelDev.DataAccess.DbParamters DbParam = new KernelDev.DataAccess.DbParamters();

            DbParam.CommandText = "Proc_Hostel_RemoveArrangeForPersonSearch_DeleteAll";
            DbParam.CommandType = CommandType.StoredProcedure;
            DbParam.ProcParamters = "@CommID,@UserCode";
            DbParam.Add("CommID", CommID, System.Data.SqlDbType.Int);
            DbParam.Add("UserCode", UserCode, 20);

            DAccess.Excute(DbParam);
            Dispose();
        }

        #endregion
        #region 调宿安排 批量调宿-按人
        /// <summary>
        /// Fills the batch person search rows; Sex goes as a 20-length string and OrganizeCodes as
        /// a single string of length 1000, whose format is decided by the procedure.
        /// </summary>
        public void Hostel_RemoveArrangeForBatchPersonSearch_Create(int CommID, string UserCode, string Sex, Int64 BedTypeID, string OrganizeCodes)//创建搜索表
        {
            KernelDev.DataAccess.DbParamters DbParam = new KernelDev.DataAccess.DbParamters();

            DbParam.CommandText = "Proc_Hostel_RemoveArrangeForBatchPersonSearch_Create";
            DbParam.CommandType = CommandType.StoredProcedure;
            DbParam.ProcParamters = "@CommID,@UserCode,@Sex,@BedTypeID,@OrganizeCodes";
            DbParam.Add("CommID", CommID, System.Data.SqlDbType.Int);
            DbParam.Add("UserCode", UserCode, 20);
            DbParam.Add("Sex", Sex, 20);
            DbParam.Add("BedTypeID", BedTypeID, System.Data.SqlDbType.BigInt);
            DbParam.Add("OrganizeCodes", OrganizeCodes, 1000);
            DAccess.Excute(DbParam);
            Dispose();
        }
        /// <summary>
        /// Sends the condition as one 1000-length parameter to the batch person filter procedure
        /// and returns whatever table it produces.
        /// </summary>
        public DataTable Hostel_RemoveArrangeForBatchPersonSearch_Filter(string SQLEx)//数据过滤
        {
            KernelDev.DataAccess.DbParamters DbParam = new KernelDev.DataAccess.DbParamters();

            DbParam.CommandText = "Proc_Hostel_RemoveArrangeForBatchPersonSearch_Filter";
            DbParam.CommandType = CommandType.StoredProcedure;
            DbParam.ProcParamters = "@SQLEx";
            DbParam.Add("SQLEx", SQLEx, 1000);
            DataTable objTable = DAccess.DataTable(DbParam);
            Dispose();
            return objTable;
        }
        /// <summary>
        /// The view name here starts with a capital V, unlike most others in this file; it is
        /// passed as given, with key IID and sort flag 0.
        /// </summary>
        public DataTable Hostel_RemoveArrangeForBatchPersonSearch_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)//查询
        {
            DataTable dt = null;

            string fldName = "View_Hostel_RemoveArrangeForBatchPersonSearch_Filter";
            string retFlds = "*";
            string fldKey = "IID";
            int isOrderByASC = 0;
            string Sender = "";
            string QueryKeyisOnly = "IID";
            int QueryKeyisIndex = 0;
            Sender = " ";//查询条件
            Sender += SQLEx;//加上自定义检索
            dt = GetProcCutPages(out Counts, out pageCount, fldName, retFlds, PageSize, PageNo, fldKey, isOrderByASC, Sender, QueryKeyisOnly, QueryKeyisIndex);
            return dt;
        }
        /// <summary>
        /// Marks or unmarks one batch person search row by IID; the table produced by
        /// DAccess.DataTable stays inside the method.
        /// </summary>
        public void Hostel_RemoveArrangeForBatchPersonSearch_UpdateSelect(Int64 IID, int IsSelect)//更新Select项
        {
            KernelDev.DataAccess.DbParamters DbParam = new KernelDev.DataAccess.DbParamters();

            DbParam.CommandText = "Proc_Hostel_RemoveArrangeForBatchPersonSearch_UpdateSelect";
            DbParam.CommandType = CommandType.StoredProcedure;
            DbParam.ProcParamters = "@IID,@IsSelect";

            DbParam.Add("IID", IID, System.Data.SqlDbType.BigInt);
            DbParam.Add("IsSelect", IsSelect, System.Data.SqlDbType.SmallInt);

            DataTable objTable = DAccess.DataTable(DbParam);
            Dispose();

        }
        /// <summary>
        /// Returns the procedure's whole result table for this CommID and UserCode; the caller
        /// reads the count from its columns, since this method extracts no value.
        /// </summary>
        public DataTable Hostel_RemoveArrangeForBatchPersonSearch_StatNum(int CommID, string UserCode)//统计总人数
        {
            KernelDev.DataAccess.DbParamters DbParam = new KernelDev.DataAccess.DbParamters();

            DbParam.CommandText = "Proc_Hostel_RemoveArrangeForBatchPersonSearch_StatNum";
            DbParam.CommandType = CommandType.StoredProcedure;
            DbParam.ProcParamters = "@CommID,@UserCode";
            DbParam.Add("CommID", CommID, System.Data.SqlDbType.Int);
            DbParam.Add("UserCode", UserCode, 20);
            DataTable objTable = DAccess.DataTable(DbParam);
            Dispose();
            return objTable;
        }
        /// <summary>
        /// Clears the batch person search rows for the CommID and UserCode pair used by the Create,
        /// UpdateSelect and StatNum calls above.
        /// </summary>
        public void Hostel_RemoveArrangeForBatchPersonSearch_DeleteAll(int CommID, string UserCode)//删除
        {
            KernelDev.DataAccess.DbParamters DbParam = new KernelDev.DataAccess.DbParamters();

            DbParam.CommandText = "Proc_Hostel_RemoveArrangeForBatchPersonSearch_DeleteAll";
            DbParam.CommandType = CommandType.StoredProcedure;
            DbParam.ProcParamters = "@CommID,@UserCode";
            DbParam.Add("CommID", CommID, System.Data.SqlDbType.Int);
            DbParam.Add("UserCode", UserCode, 20);

            DAccess.Excute(DbParam);
            Dispose();
        }

        #endregion

        #region  6、调宿安排-床位（批量）安排调宿对比
        /// <summary>
        /// Takes exactly the same parameters as the batch person Create, but fills the bed-based
        /// batch search through its own procedure.
        /// </summary>
        public void Hostel_RemoveArrangeForBatchBedSearch_Create(int CommID, string UserCode, string Sex, Int64 BedTypeID, string OrganizeCodes)//创建搜索表
        {
            KernelDev.DataAccess.DbParamters DbParam = new KernelDev.DataAccess.DbParamters();

            DbParam.CommandText = "Proc_Hostel_RemoveArrangeForBatchBedSearch_Create";
            DbParam.CommandType = CommandType.StoredProcedure;
            DbParam.ProcParamters = "@CommID,@UserCode,@Sex,@BedTypeID,@OrganizeCodes";
            DbParam.Add("CommID", CommID, System.Data.SqlDbType.Int);
            DbParam.Add("UserCode", UserCode, 20);
            DbParam.Add("Sex", Sex, 20);
            DbParam.Add("BedTypeID", BedTypeID, System.Data.SqlDbType.BigInt);
            DbParam.Add("OrganizeCodes", OrganizeCodes, 1000);
            DAccess.Excute(DbParam);
            Dispose();
        }
        /// <summary>
        /// Sends the condition as one 1000-length parameter to the bed batch filter procedure and
        /// returns its table.
        /// </summary>
        public DataTable Hostel_RemoveArrangeForBatchBedSearch_Filter(string SQLEx)//数据过滤
        {
            KernelDev.DataAccess.DbParamters DbParam = new KernelDev.DataAccess.DbParamters();

            DbParam.CommandText = "Proc_Hostel_RemoveArrangeForBatchBedSearch_Filter";
            DbParam.CommandType = CommandType.StoredProcedure;
            DbParam.ProcParamters = "@SQLEx";
            DbParam.Add("SQLEx", SQLEx, 1000);
            DataTable objTable = DAccess.DataTable(DbParam);
            Dispose();
            return objTable;
        }

        /// <summary>
        /// Sets IsSelect on one bed batch search row; as with the other UpdateSelect methods, no
        /// table is returned.
        /// </summary>
        public void Hostel_RemoveArrangeForBatchBedSearch_UpdateSelect(Int64 IID, int IsSelect)//更新Select项
        {
            KernelDev.DataAccess.DbParamters DbParam = new KernelDev.DataAccess.DbParamters();

            DbParam.CommandText = "Proc_Hostel_RemoveArrangeForBatchBedSearch_UpdateSelect";
            DbParam.CommandType = CommandType.StoredProcedure;
            DbParam.ProcParamters = "@IID,@IsSelect";

            DbParam.Add("IID", IID, System.Data.SqlDbType.BigInt);
            DbParam.Add("IsSelect", IsSelect, System.Data.SqlDbType.SmallInt);

            DataTable objTable = DAccess.DataTable(DbParam);
            Dispose();

        }
        /// <summary>
        /// Clears the bed batch search rows for this CommID and UserCode.
        /// </summary>
        public void Hostel_RemoveArrangeForBatchBedSearch_DeleteAll(int CommID, string UserCode)//删除
        {
            KernelDev.DataAccess.DbParamters DbParam = new KernelDev.DataAccess.DbParamters();

            DbParam.CommandText = "Proc_Hostel_RemoveArrangeForBatchBedSearch_DeleteAll";
            DbParam.CommandType = CommandType.StoredProcedure;
            DbParam.ProcParamters = "@CommID,@UserCode";
            DbParam.Add("CommID", CommID, System.Data.SqlDbType.Int);
            DbParam.Add("UserCode", UserCode, 20);

            DAccess.Excute(DbParam);
            Dispose();
        }

        /// <summary>
        /// Returns the bed batch count table from the procedure as is, so the caller must know
        /// which column holds the number.
        /// </summary>
        public DataTable Hostel_RemoveArrangeForBatchBedSearch_StatNum(int CommID, string UserCode)//统计总人数
        {
            KernelDev.DataAccess.DbParamters DbParam = new KernelDev.DataAccess.DbParamters();

            DbParam.CommandText = "Proc_Hostel_RemoveArrangeForBatchBedSearch_StatNum";
            DbParam.CommandType = CommandType.StoredProcedure;
            DbParam.ProcParamters = "@CommID,@UserCode";
            DbParam.Add("CommID", CommID, System.Data.SqlDbType.Int);
            DbParam.Add("UserCode", UserCode, 20);
            DataTable objTable = DAccess.DataTable(DbParam);
            Dispose();
            return objTable;
        }

        /// <summary>
        /// This filter and the CutPage, DeleteAll and Delete after it use the plain BatchSearch
        /// procedures and view, with no Person or Bed in their names.
        /// </summary>
        public DataTable Hostel_RemoveArrangeForBatchSearch_Filter(string SQLEx)//数据过滤
        {
            KernelDev.DataAccess.DbParamters DbParam = new KernelDev.DataAccess.DbParamters();

            DbParam.CommandText = "Proc_Hostel_RemoveArrangeForBatchSearch_Filter";
            DbParam.CommandType = CommandType.StoredProcedure;
            DbParam.ProcParamters = "@SQLEx";
            DbParam.Add("SQLEx", SQLEx, 1000);
            DataTable objTable = DAccess.DataTable(DbParam);
            Dispose();
            return objTable;
        }
        /// <summary>
        /// Pages through the shared batch search view keyed on IID with sort flag 0.
        /// </summary>
        public DataTable Hostel_RemoveArrangeForBatchSearch_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)//查询
        {
            DataTable dt = null;

            string fldName = "view_Hostel_RemoveArrangeForBatchSearch_Filter";
            string retFlds = "*";
            string fldKey = "IID";
            int isOrderByASC = 0;
            string Sender = "";
            string QueryKeyisOnly = "IID";
            int QueryKeyisIndex = 0;
            Sender = " ";//查询条件
            Sender += SQLEx;//加上自定义检索
            dt = GetProcCutPages(out Counts, out pageCount, fldName, retFlds, PageSize, PageNo, fldKey, isOrderByASC, Sender, QueryKeyisOnly, QueryKeyisIndex);
            return dt;
        }
        /// <summary>
        /// Clears every batch search row for the CommID and UserCode pair, while the Delete below
        /// removes a single row by IID.
        /// </summary>
        public void Hostel_RemoveArrangeForBatchSearch_DeleteAll(int CommID, string UserCode)//删除
        {
            KernelDev.DataAccess.DbParamters DbParam = new KernelDev.DataAccess.DbParamters();

            DbParam.CommandText = "Proc_Hostel_RemoveArrangeForBatchSearch_DeleteAll";
            DbParam.CommandType = CommandType.StoredProcedure;
            DbParam.ProcParamters = "@CommID,@UserCode";
            DbParam.Add("CommID", CommID, System.Data.SqlDbType.Int);
            DbParam.Add("UserCode", UserCode, 20);

            DAccess.Excute(DbParam);
            Dispose();
        }
        /// <summary>
        /// Removes one batch search row; it takes only IID, so neither CommID nor UserCode is sent.
        /// </summary>
        public void Hostel_RemoveArrangeForBatchSearch_Delete(Int64 IID)//删除
        {
            KernelDev.DataAccess.DbParamters DbParam = new KernelDev.DataAccess.DbParamters();

            DbParam.CommandText = "Proc_Hostel_RemoveArrangeForBatchSearch_Delete";
            DbParam.CommandType = CommandType.StoredProcedure;
            DbParam.ProcParamters = "@IID";
            DbParam.Add("IID", IID, System.Data.SqlDbType.BigInt);

            DAccess.Excute(DbParam);
            Dispose();
        }



        #endregion

        #region 调宿安排-批量调宿
        /// <summary>
        /// Runs the pre-assignment step for one ScopeID in a batch; it returns nothing, so the
        /// caller only sees failure as an exception.
        /// </summary>
        public void Hostel_RemoveApplyScope_PreBatchAssign(int CommID, string UserCode, Int64 ScopeID)//插入申请表
        {
            KernelDev.DataAccess.DbParamters DbParam = new KernelDev.DataAccess.DbParamters();

            DbParam.CommandText = "Proc_Hostel_RemoveApplyScope_PreBatchAssign";
            DbParam.CommandType = CommandType.StoredProcedure;
            DbParam.ProcParamters = "@CommID,@UserCode,@ScopeID";
            DbParam.Add("CommID", CommID, System.Data.SqlDbType.Int);
            DbParam.Add("UserCode", UserCode, 20);
            DbParam.Add("ScopeID", ScopeID, System.Data.SqlDbType.BigInt);
            DAccess.Excute(DbParam);
            Dispose();
        }
        /// <summary>
        /// Sends two scope IDs, ScopeID and NextScopeID, to one procedure along with the move date
        /// and the IsCollect flag as SmallInt; how the pair is paired or swapped is decided there.
        /// </summary>
        public void Hostel_RemoveApplyScope_ExChangeAssign(int CommID, string UserCode, Int64 ScopeID, Int64 NextScopeID, string RemoveDate, int IsCollect)//插入异动
        {
            KernelDev.DataAccess.DbParamters DbParam = new KernelDev.DataAccess.DbParamters();

            DbParam.CommandText = "Proc_Hostel_RemoveApplyScope_ExChangeAssign";
            DbParam.CommandType = CommandType.StoredProcedure;
            DbParam.ProcParamters = "@CommID,@UserCode,@ScopeID,@NextScopeID,@RemoveDate,@IsCollect";
            DbParam.Add("CommID", CommID, System.Data.SqlDbType.Int);
            DbParam.Add("UserCode", UserCode, 20);
            DbParam.Add("ScopeID", ScopeID, System.Data.SqlDbType.BigInt);
            DbParam.Add("NextScopeID", NextScopeID, System.Data.SqlDbType.BigInt);
            DbParam.Add("RemoveDate", RemoveDate, System.Data.SqlDbType.DateTime);
            DbParam.Add("IsCollect", IsCollect, System.Data.SqlDbType.SmallInt);

            DAccess.Excute(DbParam);
            Dispose();
        }

        /// <summary>
        /// Exchange records are paged on ExChangeID rather than IID, with sort flag 1; the same
        /// column is passed as the unique query key.
        /// </summary>
        public DataTable Hostel_RemoveArrangeForExChange_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)//查询异动表
        {
            DataTable dt = null;

            string fldName = "view_Hostel_RemoveArrangeForExChange_Filter";
            string retFlds = "*";
            string fldKey = "ExChangeID";
            int isOrderByASC = 1;
            string Sender = "";
            string QueryKeyisOnly = "ExChangeID";
            int QueryKeyisIndex = 0;
            Sender = " ";//查询条件
            Sender += SQLEx;//加上自定义检索
            dt = GetProcCutPages(out Counts, out pageCount, fldName, retFlds, PageSize, PageNo, fldKey, isOrderByASC, Sender, QueryKeyisOnly, QueryKeyisIndex);
            return dt;
        }
        /// <summary>
        /// Sends the condition to the exchange filter procedure as one 1000-length parameter and
        /// returns its table.
        /// </summary>
        public DataTable Hostel_RemoveArrangeForExChange_Filter(string SQLEx)//数据过滤
        {
            KernelDev.DataAccess.DbParamters DbParam = new KernelDev.DataAccess.DbParamters();

            DbParam.CommandText = "Proc_Hostel_RemoveArrangeForExChange_Filter";
            DbParam.CommandType = CommandType.StoredProcedure;
            DbParam.ProcParamters = "@SQLEx";
            DbParam.Add("SQLEx", SQLEx, 1000);
            DataTable objTable = DAccess.DataTable(DbParam);
            Dispose();
            return objTable;
        }
        /// <summary>
        /// Passes both the old customer and bed and the new customer and bed within one room as
        /// seven parameters in a single call; none of these IDs are checked here.
        /// </summary>
        public void Hostel_RemoveArrangeForChangeBed_Assign(int CommID, string UserCode, Int64 RoomID, Int64 OldCustID, Int64 OldBedID, Int64 CustID, Int64 BedID)//插入
        {
            KernelDev.DataAccess.DbParamters DbParam = new KernelDev.DataAccess.DbParamters();

            DbParam.CommandText = "Proc_Hostel_RemoveArrangeForChangeBed_Assign";
            DbParam.CommandType = CommandType.StoredProcedure;
            DbParam.ProcParamters = "@CommID,@UserCode,@RoomID,@OldCustID,@OldBedID,@CustID,@BedID";
            DbParam.Add("CommID", CommID, System.Data.SqlDbType.Int);
            DbParam.Add("UserCode", UserCode, 20);
            DbParam.Add("RoomID", RoomID, System.Data.SqlDbType.BigInt);
            DbParam.Add("OldCustID", OldCustID, System.Data.SqlDbType.BigInt);
            DbParam.Add("OldBedID", OldBedID, System.Data.SqlDbType.BigInt);
            DbParam.Add("CustID", CustID, System.Data.SqlDbType.BigInt);
            DbParam.Add("BedID", BedID, System.Data.SqlDbType.BigInt);
            DAccess.Excute(DbParam);
            Dispose();

        }
        /// <summary>
        /// Pages through the change-bed view keyed on IID with sort flag 1; the view name starts
        /// with a capital V.
        /// </summary>
        public DataTable Hostel_RemoveArrangeForChangeBed_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;

            string fldName = "View_Hostel_RemoveArrangeForChangeBed_Filter";
            string retFlds = "*";
            string fldKey = "IID";
            int isOrderByASC = 1;
            string Sender = "";
            string QueryKeyisOnly = "IID";
            int QueryKeyisIndex = 0;
            Sender = " ";//查询条件
            Sender += SQLEx;//加上自定义检索
            dt = GetProcCutPages(out Counts, out pageCount, fldName, retFlds, PageSize, PageNo, fldKey, isOrderByASC, Sender, QueryKeyisOnly, QueryKeyisIndex);
            return dt;
        }
        #endregion

        #region 调宿安排取消调宿
        /// <summary>
        /// Sends the condition to the repeal search filter procedure as one 1000-length parameter
        /// and returns its table.
        /// </summary>
        public DataTable Hostel_RemoveArrangeRepealSearch_Filter(string SQLEx)//数据过滤
        {
            KernelDev.DataAccess.DbParamters DbParam = new KernelDev.DataAccess.DbParamters();

            DbParam.CommandText = "Proc_Hostel_RemoveArrangeRepealSearch_Filter";
            DbParam.CommandType = CommandType.StoredProcedure;
            DbParam.ProcParamters = "@SQLEx";
            DbParam.Add("SQLEx", SQLEx, 1000);
            DataTable objTable = DAccess.DataTable(DbParam);
            Dispose();
            return objTable;
        }
        /// <summary>
        /// Repeal search rows are paged on ScopeID with sort flag 1, so each row corresponds to one
        /// scope.
        /// </summary>
        public DataTable Hostel_RemoveArrangeRepealSearch_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)//查询
        {
            DataTable dt = null;

            string fldName = "view_Hostel_RemoveArrangeRepealSearch_Filter";
            string retFlds = "*";
            string fldKey = "ScopeID";
            int isOrderByASC = 1;
            string Sender = "";
            string QueryKeyisOnly = "ScopeID";
            int QueryKeyisIndex = 0;
            Sender = " ";//查询条件
            Sender += SQLEx;//加上自定义检索
            dt = GetProcCutPages(out Counts, out pageCount, fldName, retFlds, PageSize, PageNo, fldKey, isOrderByASC, Sender, QueryKeyisOnly, QueryKeyisIndex);
            return dt;
        }
        /// <summary>
        /// The cancelling user and date come from the caller as RepealUserCode and RepealDate, the
        /// date being a string declared as DateTime, and are applied to one ScopeID.
        /// </summary>
        public void Hostel_RemoveArrangeRepeal_Create(int CommID, string RepealUserCode, string RepealDate, Int64 ScopeID)//创建取消调宿
        {
            KernelDev.DataAccess.DbParamters DbParam = new KernelDev.DataAccess.DbParamters();

            DbParam.CommandText = "Proc_Hostel_RemoveArrangeRepeal_Create";
            DbParam.CommandType = CommandType.StoredProcedure;
            DbParam.ProcParamters = "@CommID,@RepealUserCode,@RepealDate,@ScopeID";
            DbParam.Add("CommID", CommID, System.Data.SqlDbType.Int);
            DbParam.Add("RepealUserCode", RepealUserCode, 20);
            DbParam.Add("RepealDate", RepealDate, System.Data.SqlDbType.DateTime);
            DbParam.Add("ScopeID", ScopeID, System.Data.SqlDbType.BigInt);

            DAccess.Excute(DbParam);
            Dispose();
        }
        /// <summary>
        /// Cancellation for an exchange record, keyed on ExChangeID instead of ScopeID, with the
        /// same user and date parameters as the repeal above.
        /// </summary>
        public void Hostel_RemoveApplyScope_ExChangeRepeal(int CommID, string RepealUserCode, string RepealDate, Int64 ExChangeID)//调配另行取消调宿操作
        {
            KernelDev.DataAccess.DbParamters DbParam = new KernelDev.DataAccess.DbParamters();

            DbParam.CommandText = "Proc_Hostel_RemoveApplyScope_ExChangeRepeal";
            DbParam.CommandType = CommandType.StoredProcedure;
            DbParam.ProcParamters = "@CommID,@RepealUserCode,@RepealDate,@ExChangeID";
            DbParam.Add("CommID", CommID, System.Data.SqlDbType.Int);
            DbParam.Add("RepealUserCode", RepealUserCode, 20);
            DbParam.Add("RepealDate", RepealDate, System.Data.SqlDbType.DateTime);
            DbParam.Add("ExChangeID", ExChangeID, System.Data.SqlDbType.BigInt);
            DAccess.Excute(DbParam);
            Dispose();
        }

        #endregion
        #region 调宿安排确认调宿
        /// <summary>
        /// Runs the confirm procedure and returns the IsConfirm value from its first row, or 0 when
        /// no row comes back.
        /// </summary>
        public int Hostel_RemoveApplyScope_Confirm(int CommID, string UserCode, Int64 ScopeID)//确认调宿
        {
            int Result = 0;
            KernelDev.DataAccess.DbParamters DbParam = new KernelDev.DataAccess.DbParamters();

            DbParam.CommandText = "Proc_Hostel_RemoveApplyScope_Confirm";
            DbParam.CommandType = CommandType.StoredProcedure;
            DbParam.ProcParamters = "@CommID,@UserCode,@ScopeID";
            DbParam.Add("CommID", CommID, System.Data.SqlDbType.Int);
            DbParam.Add("UserCode", UserCode, 20);
            DbParam.Add("ScopeID", ScopeID, System.Data.SqlDbType.BigInt);
            DataTable objDataTable = DAccess.DataTable(DbParam);
            // Only the first row is read; any further rows the procedure returns are ignored.
            if (objDataTable.Rows.Count > 0)
            {
                //! 申请确认状态
                DataRow obDataRow_Temp = objDataTable.Rows[0];
                // The column is turned into text and parsed as a 16-bit integer, so it must hold
                // an integer in the Int16 range; an empty or DBNull value makes Convert.ToInt16
                // throw a FormatException.
                Result = System.Convert.ToInt16(obDataRow_Temp["IsConfirm"].ToString());
            }
            // Both the result table and this object are disposed before the value is returned.
            objDataTable.Dispose();
            Dispose();
            return Result;
        }
        /// <summary>
        /// Confirmation for an exchange record identified by ExChangeID; unlike the scope confirm
        /// above, no status is read back.
        /// </summary>
        public void Hostel_RemoveApplyScope_ExChangeConfirm(int CommID, string UserCode, Int64 ExChangeID)//调配另行确认调宿
        {
            KernelDev.DataAccess.DbParamters DbParam = new KernelDev.DataAccess.DbParamters();

            DbParam.CommandText = "Proc_Hostel_RemoveApplyScope_ExChangeConfirm";
            DbParam.CommandType = CommandType.StoredProcedure;
            DbParam.ProcParamters = "@CommID,@UserCode,@ExChangeID";
            DbParam.Add("CommID", CommID, System.Data.SqlDbType.Int);
            DbParam.Add("UserCode", UserCode, 20);
            DbParam.Add("ExChangeID", ExChangeID, System.Data.SqlDbType.BigInt);
            DAccess.Excute(DbParam);
            Dispose();
        }

        #endregion

        #region 异动申请处理

        /// <summary>
        /// 描述：新增异动申请
        /// </summary>
        public Int64 Hostel_ExitApply_Insert(ref TbHostelExitApply Item)
        {
            // The new ApplyID is obtained first from Hostel_ExitApply_GetMaxNum using the item's
            // CommID and an empty string, before any insert is run.
            Int64 ApplyID = Hostel_ExitApply_GetMaxNum(Item.CommID, "");//获取最大编号
            // Because Item is passed by ref, the caller's item carries the new ApplyID once the
            // method returns, as well as the return value.
            Item.ApplyID = ApplyID;
            RDAHostelExitApply Temp_Rda = new RDAHostelExitApply();
            Temp_Rda.Item = Item;
            // RDAHostelExitApply builds the insert parameters from the item, so this method never
            // names a procedure or column itself.
            KernelDev.DataAccess.DbParamters DbParam = Temp_Rda.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
            DAccess.Excute(DbParam);
            Dispose();
            return ApplyID;
        }
        /// <summary>
        ///	描述：修改数据
        /// </summary>
        public void Hostel_ExitApply_Update(ref TbHostelExitApply Item)
        {
            // Builds update parameters from the given item through RDAHostelExitApply and runs
            // them; the ref item is not changed here.
            RDAHostelExitApply Temp_Rda = new RDAHostelExitApply();
            Temp_Rda.Item = Item;
            KernelDev.DataAccess.DbParamters DbParam = Temp_Rda.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
            DAccess.Excute(DbParam);
            Dispose();
        }
        /// <summary>
        ///	输入:编号
        ///	输出:无
        /// </summary>
        public void Hostel_ExitApply_Delete(Int64 ApplyID)
        {
            RDAHostelExitApply rda = new RDAHostelExitApply();
            // The @ prefix is C#'s verbatim-identifier form, so @ApplyID is just the ApplyID
            // parameter; only this field is set before the delete parameters are built.
            rda.Item.ApplyID = @ApplyID;
            KernelDev.DataAccess.DbParamters DbParam = rda.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            DAccess.Excute(DbParam);
            Dispose();
        }
        /// <summary>
        ///	输入：部分属性
        /// </summary>
        public DataTable Hostel_ExitApply_Filter(ref TbHostelExitApply Item)
        {
            // Builds filter parameters from whichever properties the item has set and returns the
            // resulting table.
            RDAHostelExitApply Temp_Rda = new RDAHostelExitApply();
            Temp_Rda.Item = Item;
            KernelDev.DataAccess.DbParamters DbParam = Temp_Rda.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            DataTable objDataTable = DAccess.DataTable(DbParam);
            Dispose();
            return objDataTable;
        }
        /// <summary>
        ///	描述:搜索住宿异动申请表
        /// </summary>
        public DataTable Hostel_ExitApply_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // Pages through the exit-apply view keyed on ScopeID with sort flag 1, building the
            // condition as a space followed by SQLEx.
            DataTable dt = null;


            string fldName = "view_Hostel_ExitApply_Filter";
            string retFlds = "*";
            string fldKey = "ScopeID";
            int isOrderByASC = 1;
            string Sender = "";
            string QueryKeyisOnly = "ScopeID";
            int QueryKeyisIndex = 0;
            Sender = " ";//查询条件
            Sender += SQLEx;//加上自定义检索
            dt = GetProcCutPages(out Counts, out pageCount, fldName, retFlds, PageSize, PageNo, fldKey, isOrderByASC, Sender, QueryKeyisOnly, QueryKeyisIndex);
            return dt;
        }
        #endregion
    }
}

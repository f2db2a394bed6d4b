/*
 * Wraps the hostel bed-arrangement stored procedures and paged views as methods of the partial
 * VelneRo class. Each direct wrapper builds a DbParamters set, runs it once through DAccess and
 * then calls this.Dispose(). Several regions share one call shape: Create, StatNum and DeleteAll
 * take CommID and UserCode, Filter and CutPage read rows, and UpdateSelect changes one row by IID.
 * The CutPage methods only choose a view or table, a key and a sort direction, and pass the
 * caller's SQLEx to GetProcCutPages. Excel import links Insert and Assign through a shared Guid,
 * and a removal application gets its number from GetMaxNum before it is inserted.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using DBComTables;
using RuleDataAchieve;
using RuleDataAchieve.Hostel;
using KernelDev.DataAccess;
using DBComTables.Hostel;

namespace BusinessRule
{
    /// <summary>
    /// 业务规则模块
    /// </summary>
    public partial class VelneRo
    {
        #region 床位安排人员检索
        /// <summary>
        /// 床位安排人员检索：获取数据
        /// </summary>
        public DataTable Hostel_LiveArrangeForPersonSearch_Filter(string SQLEx)
        {
            // A call is described in four parts: CommandText names the stored procedure,
            // CommandType marks it as a procedure, ProcParamters lists the parameter names, and
            // each Add supplies one value.
            DbParamters m_Parameters = new DbParamters();
            m_Parameters.CommandText = "Proc_Hostel_LiveArrangeForPersonSearch_Filter";//存储过程名称
            m_Parameters.CommandType = CommandType.StoredProcedure;
            // This list holds the same names, in the same order, as the Add calls below. When a
            // parameter is added or renamed, change both places together.
            m_Parameters.ProcParamters = "@SQLEx";//参数
            // When the third argument of Add is an int, it is a text size, not a SqlDbType. The
            // filter is sized 1000 here, so the caller's condition must fit in that length.
            m_Parameters.Add("SQLEx", SQLEx, 1000);

            // DataTable runs the procedure and gets its result set. The table goes back to the
            // caller unchanged.
            DataTable dt = this.DAccess.DataTable(m_Parameters);
            // Dispose runs after the single database call and before the return. The other direct
            // procedure wrappers in this class follow the same pattern; GetMaxNum is the
            // exception.
            this.Dispose();
            return dt;
        }
        /// <summary>
        /// 床位安排人员检索：批量按式样分配
        /// </summary>
        public void Hostel_LiveApplyScope_BedAssign(int CommID, string UserCode,
            long ScopeID, long RoomID, string LiveDate,
            int IsCollect, int IsCharge)
        {
            // Places one scope in one room. ScopeID and RoomID pick the target, UserCode records
            // who acted, and LiveDate, IsCollect and IsCharge describe the stay.
            DbParamters m_Parameters = new DbParamters();
            m_Parameters.CommandText = "Proc_Hostel_LiveApplyScope_BedAssign";//存储过程名称
            m_Parameters.CommandType = CommandType.StoredProcedure;
            // The string literal is split across two lines. The concatenated list must still name
            // all seven parameters in the order they are added below.
            m_Parameters.ProcParamters = "@CommID,@UserCode,@ScopeID,@RoomID,@LiveDate,"
                + "@IsCollect,@IsCharge";//参数
            m_Parameters.Add("CommID", CommID, SqlDbType.Int);
            m_Parameters.Add("UserCode", UserCode, 20);
            m_Parameters.Add("ScopeID", ScopeID, SqlDbType.BigInt);
            m_Parameters.Add("RoomID", RoomID, SqlDbType.BigInt);
            // LiveDate arrives as a string but is declared DateTime, so callers must pass text
            // that converts to a date.
            m_Parameters.Add("LiveDate", LiveDate, SqlDbType.DateTime);
            // IsCollect and IsCharge are int in C# but are sent as SmallInt, so only values from
            // -32768 to 32767 can be represented.
            m_Parameters.Add("IsCollect", IsCollect, SqlDbType.SmallInt);
            m_Parameters.Add("IsCharge", IsCharge, SqlDbType.SmallInt);
            // Excute is used instead of DataTable because no result is read back; the method
            // returns void.
            this.DAccess.Excute(m_Parameters);
            this.Dispose();
        }
        #endregion

        #region 床位安排人员检索_批量
        /// <summary>
        /// 床位安排人员检索_批量：创建数据
        /// </summary>
        public void Hostel_LiveArrangeForBatchPersonSearch_Create(int CommID, string UserCode,
            string Sex, long BedTypeID, string OrganizeCodes)
        {
            // The batch person search is created from Sex, BedTypeID and OrganizeCodes, together
            // with the CommID and UserCode pair that StatNum and DeleteAll also receive.
            DbParamters m_Parameters = new DbParamters();
            m_Parameters.CommandText = "Proc_Hostel_LiveArrangeForBatchPersonSearch_Create";//存储过程名称
            m_Parameters.CommandType = CommandType.StoredProcedure;
            m_Parameters.ProcParamters = "@CommID,@UserCode,@Sex,@BedTypeID,@OrganizeCodes";//参数
            m_Parameters.Add("CommID", CommID, SqlDbType.Int);
            m_Parameters.Add("UserCode", UserCode, 20);
            // Sex is sent as text sized 20, not as a numeric code.
            m_Parameters.Add("Sex", Sex, 20);
            m_Parameters.Add("BedTypeID", BedTypeID, SqlDbType.BigInt);
            // OrganizeCodes goes as one string of up to 1000 characters. This method does no
            // splitting or checking of its contents.
            m_Parameters.Add("OrganizeCodes", OrganizeCodes, 1000);

            this.DAccess.Excute(m_Parameters);
            this.Dispose();
        }
        /// <summary>
        /// 床位安排人员检索_批量：获取数据
        /// </summary>
        public DataTable Hostel_LiveArrangeForBatchPersonSearch_Filter(string SQLEx)
        {
            // Reads the batch person rows through a procedure that takes only the caller's SQLEx
            // condition. It takes no CommID or UserCode, so any scoping by them must be written
            // into SQLEx.
            DbParamters m_Parameters = new DbParamters();
            m_Parameters.CommandText = "Proc_Hostel_LiveArrangeForBatchPersonSearch_Filter";//存储过程名称
            m_Parameters.CommandType = CommandType.StoredProcedure;
            m_Parameters.ProcParamters = "@SQLEx";//参数
            m_Parameters.Add("SQLEx", SQLEx, 1000);

            DataTable dt = this.DAccess.DataTable(m_Parameters);
            this.Dispose();
            return dt;
        }
        /// <summary>
        /// 床位安排人员检索_批量：分页获取数据
        /// </summary>
        public DataTable Hostel_LiveArrangeForBatchPersonSearch_CutPage(out int pageCount, out int Counts,
            string SQLEx, int PageNo, int PageSize)
        {
            // dt starts as null and is replaced by what GetProcCutPages returns. This method adds
            // no processing of its own.
            DataTable dt = null;

            // Paging reads this view directly, not through the Filter procedure, so SQLEx here
            // must be a condition that is valid against the view's columns.
            string tablename = "View_Hostel_LiveArrangeForBatchPersonSearch_Filter";
            string fields = "*";
            // IID is both the key and the sort column. With sorttype 0, pages come in ascending
            // IID order.
            string pkname = "IID";
            int sorttype = 0;//--排序类型，0：升序，1：降序
            string strWhere = "";
            string sort = "IID"; //--排序字段
            int isReCount = 0; //--是否需要查询记录总数，0：查询，1：不查询
            // strWhere is reset to a single space and SQLEx is appended to it. For example, SQLEx
            // "abc" gives " abc", and an empty SQLEx leaves just the space.
            strWhere = " ";
            strWhere += SQLEx;
            // Counts is passed first and pageCount second, the reverse of this method's own out
            // parameters. PageSize is likewise passed before PageNo. Keep this mapping exactly
            // when editing any of the CutPage methods.
            dt = this.GetProcCutPages(out Counts, out pageCount, tablename,
                fields, PageSize, PageNo, pkname, sorttype,
                strWhere, sort, isReCount);
            return dt;
        }
        /// <summary>
        /// 床位安排人员检索_批量：设置是否选中
        /// </summary>
        public void Hostel_LiveArrangeForBatchPersonSearch_UpdateSelect(long IID, int IsSelect)
        {
            // Targets a single row by IID alone, with no CommID or UserCode.
            DbParamters m_Parameters = new DbParamters();
            m_Parameters.CommandText = "Proc_Hostel_LiveArrangeForBatchPersonSearch_UpdateSelect";//存储过程名称
            m_Parameters.CommandType = CommandType.StoredProcedure;
            m_Parameters.ProcParamters = "@IID,@IsSelect";//参数
            m_Parameters.Add("IID", IID, SqlDbType.BigInt);
            // IsSelect is sent as SmallInt. The method passes through whatever integer the caller
            // gives.
            m_Parameters.Add("IsSelect", IsSelect, SqlDbType.SmallInt);

            DataTable dt = this.DAccess.DataTable(m_Parameters);
            this.Dispose();
        }
        /// <summary>
        /// 床位安排人员检索_批量：统计记录数
        /// </summary>
        public DataTable Hostel_LiveArrangeForBatchPersonSearch_StatNum(int CommID, string UserCode)
        {
            // Counts are requested for one CommID and UserCode pair. The procedure's result table
            // is returned as it is, so callers read whatever count columns it yields.
            DbParamters m_Parameters = new DbParamters();
            m_Parameters.CommandText = "Proc_Hostel_LiveArrangeForBatchPersonSearch_StatNum";//存储过程名称
            m_Parameters.CommandType = CommandType.StoredProcedure;
            m_Parameters.ProcParamters = "@CommID,@UserCode";//参数
            m_Parameters.Add("CommID", CommID, SqlDbType.Int);
            m_Parameters.Add("UserCode", UserCode, 20);

            DataTable dt = this.DAccess.DataTable(m_Parameters);
            this.Dispose();
            return dt;
        }
        /// <summary>
        /// 床位安排人员检索_批量：删除所有数据
        /// </summary>
        public void Hostel_LiveArrangeForBatchPersonSearch_DeleteAll(int CommID, string UserCode)
        {
            // Uses the same CommID and UserCode pair as Create and StatNum. This call and the
            // single-row UpdateSelect are the only writes to the batch person search besides
            // Create.
            DbParamters m_Parameters = new DbParamters();
            m_Parameters.CommandText = "Proc_Hostel_LiveArrangeForBatchPersonSearch_DeleteAll";//存储过程名称
            m_Parameters.CommandType = CommandType.StoredProcedure;
            m_Parameters.ProcParamters = "@CommID,@UserCode";//参数
            m_Parameters.Add("CommID", CommID, SqlDbType.Int);
            m_Parameters.Add("UserCode", UserCode, 20);

            this.DAccess.Excute(m_Parameters);
            this.Dispose();
        }
        #endregion

        #region 床位安排床位检索_批量
        /// <summary>
        /// 床位安排床位检索_批量：创建数据
        /// </summary>
        public void Hostel_LiveArrangeForBatchBedSearch_Create(int CommID, string UserCode,
            string Sex, long BedTypeID, string OrganizeCodes)
        {
            // Uses the same parameter list and sizes as the person-side Create, but calls the
            // bed-side procedure.
            DbParamters m_Parameters = new DbParamters();
            m_Parameters.CommandText = "Proc_Hostel_LiveArrangeForBatchBedSearch_Create";//存储过程名称
            m_Parameters.CommandType = CommandType.StoredProcedure;
            m_Parameters.ProcParamters = "@CommID,@UserCode,@Sex,@BedTypeID,@OrganizeCodes";//参数
            m_Parameters.Add("CommID", CommID, SqlDbType.Int);
            m_Parameters.Add("UserCode", UserCode, 20);
            m_Parameters.Add("Sex", Sex, 20);
            m_Parameters.Add("BedTypeID", BedTypeID, SqlDbType.BigInt);
            // OrganizeCodes is again one text value of up to 1000 characters, passed on unchanged.
            m_Parameters.Add("OrganizeCodes", OrganizeCodes, 1000);

            this.DAccess.Excute(m_Parameters);
            this.Dispose();
        }
        /// <summary>
        /// 床位安排床位检索_批量：获取数据
        /// </summary>
        public DataTable Hostel_LiveArrangeForBatchBedSearch_Filter(string SQLEx)
        {
            // Reads the batch bed rows using only SQLEx. No paged variant for the bed side appears
            // among these methods.
            DbParamters m_Parameters = new DbParamters();
            m_Parameters.CommandText = "Proc_Hostel_LiveArrangeForBatchBedSearch_Filter";//存储过程名称
            m_Parameters.CommandType = CommandType.StoredProcedure;
            m_Parameters.ProcParamters = "@SQLEx";//参数
            m_Parameters.Add("SQLEx", SQLEx, 1000);

            DataTable dt = this.DAccess.DataTable(m_Parameters);
            this.Dispose();
            return dt;
        }
        /// <summary>
        /// 床位安排床位检索_批量：设置是否选中
        /// </summary>
        public void Hostel_LiveArrangeForBatchBedSearch_UpdateSelect(long IID, int IsSelect)
        {
            // Changes one bed-search row by IID. It takes the same two parameters as the
            // person-side UpdateSelect, but calls a separate procedure.
            DbParamters m_Parameters = new DbParamters();
            m_Parameters.CommandText = "Proc_Hostel_LiveArrangeForBatchBedSearch_UpdateSelect";//存储过程名称
            m_Parameters.CommandType = CommandType.StoredProcedure;
            m_Parameters.ProcParamters = "@IID,@IsSelect";//参数
            m_Parameters.Add("IID", IID, SqlDbType.BigInt);
            m_Parameters.Add("IsSelect", IsSelect, SqlDbType.SmallInt);

            DataTable dt = this.DAccess.DataTable(m_Parameters);
            this.Dispose();
        }
        /// <summary>
        /// 床位安排床位检索_批量：删除所有数据
        /// </summary>
        public void Hostel_LiveArrangeForBatchBedSearch_DeleteAll(int CommID, string UserCode)
        {
            // Clears the bed-side rows for one CommID and UserCode pair.
            DbParamters m_Parameters = new DbParamters();
            m_Parameters.CommandText = "Proc_Hostel_LiveArrangeForBatchBedSearch_DeleteAll";//存储过程名称
            m_Parameters.CommandType = CommandType.StoredProcedure;
            m_Parameters.ProcParamters = "@CommID,@UserCode";//参数
            m_Parameters.Add("CommID", CommID, SqlDbType.Int);
            m_Parameters.Add("UserCode", UserCode, 20);

            this.DAccess.Excute(m_Parameters);
            this.Dispose();
        }
        /// <summary>
        /// 床位安排床位检索_批量：统计记录数
        /// </summary>
        public DataTable Hostel_LiveArrangeForBatchBedSearch_StatNum(int CommID, string UserCode)
        {
            // Returns the bed-side counts for one CommID and UserCode pair, exactly as the
            // procedure yields them.
            DbParamters m_Parameters = new DbParamters();
            m_Parameters.CommandText = "Proc_Hostel_LiveArrangeForBatchBedSearch_StatNum";//存储过程名称
            m_Parameters.CommandType = CommandType.StoredProcedure;
            m_Parameters.ProcParamters = "@CommID,@UserCode";//参数
            m_Parameters.Add("CommID", CommID, SqlDbType.Int);
            m_Parameters.Add("UserCode", UserCode, 20);

            DataTable dt = this.DAccess.DataTable(m_Parameters);
            this.Dispose();
            return dt;
        }
        #endregion

        #region 床位安排批量检索
        /// <summary>
        /// 床位安排批量检索：获取数据
        /// </summary>
        public DataTable Hostel_LiveArrangeForBatchSearch_Filter(string SQLEx)
        {
            // Reads the combined batch search rows, filtered only by the caller's SQLEx.
            DbParamters m_Parameters = new DbParamters();
            m_Parameters.CommandText = "Proc_Hostel_LiveArrangeForBatchSearch_Filter";//存储过程名称
            m_Parameters.CommandType = CommandType.StoredProcedure;
            m_Parameters.ProcParamters = "@SQLEx";//参数
            m_Parameters.Add("SQLEx", SQLEx, 1000);

            DataTable dt = this.DAccess.DataTable(m_Parameters);
            this.Dispose();
            return dt;
        }
        /// <summary>
        /// 床位安排批量检索：分页获取数据
        /// </summary>
        public DataTable Hostel_LiveArrangeForBatchSearch_CutPage(out int pageCount, out int Counts,
            string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;

            // Pages over the batch search view, keyed and sorted by IID in ascending order.
            string tablename = "view_Hostel_LiveArrangeForBatchSearch_Filter";
            string fields = "*";
            string pkname = "IID";
            int sorttype = 0;//--排序类型，0：升序，1：降序
            string strWhere = "";
            string sort = "IID"; //--排序字段
            int isReCount = 0; //--是否需要查询记录总数，0：查询，1：不查询
            strWhere = " ";
            // As in the other CutPage methods, the condition is the caller's SQLEx with one
            // leading space.
            strWhere += SQLEx;
            dt = this.GetProcCutPages(out Counts, out pageCount, tablename,
                fields, PageSize, PageNo, pkname, sorttype,
                strWhere, sort, isReCount);
            return dt;
        }
        /// <summary>
        /// 床位安排批量检索：删除所有数据
        /// </summary>
        public void Hostel_LiveArrangeForBatchSearch_DeleteAll(int CommID, string UserCode)
        {
            // Clears the batch search rows for one CommID and UserCode pair.
            DbParamters m_Parameters = new DbParamters();
            m_Parameters.CommandText = "Proc_Hostel_LiveArrangeForBatchSearch_DeleteAll";//存储过程名称
            m_Parameters.CommandType = CommandType.StoredProcedure;
            m_Parameters.ProcParamters = "@CommID,@UserCode";//参数
            m_Parameters.Add("CommID", CommID, SqlDbType.Int);
            m_Parameters.Add("UserCode", UserCode, 20);

            this.DAccess.Excute(m_Parameters);
            this.Dispose();
        }
        /// <summary>
        /// 床位安排批量检索：删除数据
        /// </summary>
        public void Hostel_LiveArrangeForBatchSearch_Delete(long IID)
        {
            // Removes a single row identified only by IID. DeleteAll, by contrast, clears by
            // CommID and UserCode.
            DbParamters m_Parameters = new DbParamters();
            m_Parameters.CommandText = "Proc_Hostel_LiveArrangeForBatchSearch_Delete";//存储过程名称
            m_Parameters.CommandType = CommandType.StoredProcedure;
            m_Parameters.ProcParamters = "@IID";//参数
            m_Parameters.Add("IID", IID, SqlDbType.BigInt);

            this.DAccess.Excute(m_Parameters);
            this.Dispose();
        }
        /// <summary>
        /// 床位安排批量检索：统计记录数
        /// </summary>
        public DataTable Hostel_LiveArrangeForBatchSearch_StatNum(int CommID, string UserCode)
        {
            // Returns the batch search counts for one CommID and UserCode pair.
            DbParamters m_Parameters = new DbParamters();
            m_Parameters.CommandText = "Proc_Hostel_LiveArrangeForBatchSearch_StatNum";//存储过程名称
            m_Parameters.CommandType = CommandType.StoredProcedure;
            m_Parameters.ProcParamters = "@CommID,@UserCode";//参数
            m_Parameters.Add("CommID", CommID, SqlDbType.Int);
            m_Parameters.Add("UserCode", UserCode, 20);

            DataTable dt = this.DAccess.DataTable(m_Parameters);
            this.Dispose();
            return dt;
        }
        /// <summary>
        /// 床位安排批量检索：式样预分配
        /// </summary>
        public void Hostel_LiveApplyScope_PreBatchAssign(int CommID, string UserCode, long ScopeID)
        {
            // Sends only CommID, UserCode and ScopeID, with no room, date or flags. BatchAssign
            // below takes the same three values plus LiveDate, IsCollect and IsCharge.
            DbParamters m_Parameters = new DbParamters();
            m_Parameters.CommandText = "Proc_Hostel_LiveApplyScope_PreBatchAssign";//存储过程名称
            m_Parameters.CommandType = CommandType.StoredProcedure;
            m_Parameters.ProcParamters = "@CommID,@UserCode,@ScopeID";//参数
            m_Parameters.Add("CommID", CommID, SqlDbType.Int);
            m_Parameters.Add("UserCode", UserCode, 20);
            m_Parameters.Add("ScopeID", ScopeID, SqlDbType.BigInt);

            this.DAccess.Excute(m_Parameters);
            this.Dispose();
        }
        /// <summary>
        /// 床位安排批量检索：批量按式样分配
        /// </summary>
        public void Hostel_LiveApplyScope_BatchAssign(int CommID, string UserCode,
            long ScopeID, string LiveDate, int IsCollect, int IsCharge)
        {
            // Unlike Hostel_LiveApplyScope_BedAssign, this call sends no RoomID, so this method
            // does not choose a room.
            DbParamters m_Parameters = new DbParamters();
            m_Parameters.CommandText = "Proc_Hostel_LiveApplyScope_BatchAssign";//存储过程名称
            m_Parameters.CommandType = CommandType.StoredProcedure;
            m_Parameters.ProcParamters = "@CommID,@UserCode,@ScopeID,@LiveDate,"
                + "@IsCollect,@IsCharge";//参数
            m_Parameters.Add("CommID", CommID, SqlDbType.Int);
            m_Parameters.Add("UserCode", UserCode, 20);
            m_Parameters.Add("ScopeID", ScopeID, SqlDbType.BigInt);
            // LiveDate is text declared as DateTime. It must convert to a date, or the call fails
            // at the data layer.
            m_Parameters.Add("LiveDate", LiveDate, SqlDbType.DateTime);
            m_Parameters.Add("IsCollect", IsCollect, SqlDbType.SmallInt);
            m_Parameters.Add("IsCharge", IsCharge, SqlDbType.SmallInt);
            this.DAccess.Excute(m_Parameters);
            this.Dispose();
        }
        #endregion
        #region 床位安排EXCEL导入
        /// <summary>
        /// 床位安排EXCEL导入：获取数据
        /// </summary>
        public DataTable Hostel_LiveArrangeForExcelPerson_Filter(string SQLEx)
        {
            // Reads the imported person rows through a procedure that takes only SQLEx.
            DbParamters m_Parameters = new DbParamters();
            m_Parameters.CommandText = "Proc_Hostel_LiveArrangeForExcelPerson_Filter";//存储过程名称
            m_Parameters.CommandType = CommandType.StoredProcedure;
            m_Parameters.ProcParamters = "@SQLEx";//参数
            m_Parameters.Add("SQLEx", SQLEx, 1000);

            DataTable dt = this.DAccess.DataTable(m_Parameters);
            this.Dispose();
            return dt;
        }
        /// <summary>
        /// 床位安排EXCEL导入：分页获取数据
        /// </summary>
        public DataTable Hostel_LiveArrangeForExcel_CutPage(out int pageCount, out int Counts,
            string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;

            // Pages the import table itself rather than a view, keyed and sorted by IID in
            // ascending order.
            string tablename = "Tb_Hostel_LiveArrangeForExcel";
            string fields = "*";
            string pkname = "IID";
            int sorttype = 0;//--排序类型，0：升序，1：降序
            string strWhere = "";
            string sort = "IID"; //--排序字段
            int isReCount = 0; //--是否需要查询记录总数，0：查询，1：不查询
            strWhere = " ";
            strWhere += SQLEx;
            dt = this.GetProcCutPages(out Counts, out pageCount, tablename,
                fields, PageSize, PageNo, pkname, sorttype,
                strWhere, sort, isReCount);
            return dt;
        }
        /// <summary>
        /// 床位安排EXCEL导入：导入批次数据
        /// </summary>
        public void Hostel_LiveArrangeForExcel_Insert(string Guid, int CommID, string UserCode,
            string CustName, string PassSign, string Sex, string PaperCode,
            string OrganizeName, string RoomSign, int BedSNum, string LiveDate,
            string IsCollectName, string IsChargeName)
        {
            // Adds one spreadsheet row to an import batch. The Guid groups the rows, and
            // Hostel_LiveArrangeForExcel_Assign takes the same Guid to act on that batch.
            DbParamters m_Parameters = new DbParamters();
            m_Parameters.CommandText = "Proc_Hostel_LiveArrangeForExcel_Insert";//存储过程名称
            m_Parameters.CommandType = CommandType.StoredProcedure;
            m_Parameters.ProcParamters = "@Guid,@CommID,@UserCode,@CustName,@PassSign,@Sex,@PaperCode,"
                + "@OrganizeName,@RoomSign,@BedSNum,@LiveDate,@IsCollectName,@IsChargeName";//参数
            // Guid is a string sent as UniqueIdentifier, so it must be in GUID text form, such as
            // the output of System.Guid.ToString().
            m_Parameters.Add("Guid", Guid, SqlDbType.UniqueIdentifier);
            m_Parameters.Add("CommID", CommID, SqlDbType.Int);
            m_Parameters.Add("UserCode", UserCode, 50);
            // Each text field has an explicit size: CustName, PassSign, PaperCode and RoomSign are
            // 50, Sex is 20, and OrganizeName is 100.
            m_Parameters.Add("CustName", CustName, 50);
            m_Parameters.Add("PassSign", PassSign, 50);
            m_Parameters.Add("Sex", Sex, 20);
            m_Parameters.Add("PaperCode", PaperCode, 50);
            m_Parameters.Add("OrganizeName", OrganizeName, 100);
            m_Parameters.Add("RoomSign", RoomSign, 50);
            // BedSNum is the only integer column in the row and is sent as Int.
            m_Parameters.Add("BedSNum", BedSNum, SqlDbType.Int);
            m_Parameters.Add("LiveDate", LiveDate, SqlDbType.DateTime);
            // IsCollectName and IsChargeName are text of up to 10 characters. The other assign
            // calls take SmallInt flags instead.
            m_Parameters.Add("IsCollectName", IsCollectName, 10);
            m_Parameters.Add("IsChargeName", IsChargeName, 10);

            DataTable dt = this.DAccess.DataTable(m_Parameters);
            this.Dispose();
        }
        /// <summary>
        /// 床位安排EXCEL导入：分配
        /// </summary>
        public void Hostel_LiveArrangeForExcel_Assign(string Guid, string UserCode, int CommID)
        {
            // Takes the same Guid that was given to each Insert of the batch, so it should run
            // after all of that batch's rows are inserted.
            DbParamters m_Parameters = new DbParamters();
            m_Parameters.CommandText = "Proc_Hostel_LiveArrangeForExcel_Assign";//存储过程名称
            m_Parameters.CommandType = CommandType.StoredProcedure;
            m_Parameters.ProcParamters = "@Guid,@UserCode,@CommID";//参数
            // Guid must again be in GUID text form so it can be sent as UniqueIdentifier.
            m_Parameters.Add("Guid", Guid, SqlDbType.UniqueIdentifier);
            m_Parameters.Add("UserCode", UserCode, 20);
            m_Parameters.Add("CommID", CommID, SqlDbType.Int);

            this.DAccess.Excute(m_Parameters);
            this.Dispose();
        }
        #endregion

        #region 床位安排撤销检索
        /// <summary>
        /// 床位安排撤销检索：获取数据
        /// </summary>
        public DataTable Hostel_LiveArrangeRepealSearch_Filter(string SQLEx)
        {
            // Reads the arrangements that can be revoked, filtered only by SQLEx.
            DbParamters m_Parameters = new DbParamters();
            m_Parameters.CommandText = "Proc_Hostel_LiveArrangeRepealSearch_Filter";//存储过程名称
            m_Parameters.CommandType = CommandType.StoredProcedure;
            m_Parameters.ProcParamters = "@SQLEx";//参数
            m_Parameters.Add("SQLEx", SQLEx, 1000);

            DataTable dt = this.DAccess.DataTable(m_Parameters);
            this.Dispose();
            return dt;
        }
        /// <summary>
        /// 床位安排撤销检索：分页获取数据
        /// </summary>
        public DataTable Hostel_LiveArrangeRepealSearch_CutPage(out int pageCount, out int Counts,
            string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;

            // Keyed and sorted by ScopeID with sorttype 1, so the highest ScopeID comes first.
            string tablename = "view_Hostel_LiveArrangeRepealSearch_Filter";
            string fields = "*";
            string pkname = "ScopeID";
            int sorttype = 1;//--排序类型，0：升序，1：降序
            string strWhere = "";
            string sort = "ScopeID"; //--排序字段
            int isReCount = 0; //--是否需要查询记录总数，0：查询，1：不查询
            strWhere = " ";
            strWhere += SQLEx;
            dt = this.GetProcCutPages(out Counts, out pageCount, tablename,
                fields, PageSize, PageNo, pkname, sorttype,
                strWhere, sort, isReCount);
            return dt;
        }
        /// <summary>
        /// 床位安排撤销检索：创建撤销
        /// </summary>
        public void Hostel_LiveArrangeRepeal_Create(int CommID, string RepealUserCode,
            string RepealDate, long ScopeID)
        {
            // Records a revocation for one ScopeID, with the user who revoked it and the date.
            DbParamters m_Parameters = new DbParamters();
            m_Parameters.CommandText = "Proc_Hostel_LiveArrangeRepeal_Create";//存储过程名称
            m_Parameters.CommandType = CommandType.StoredProcedure;
            m_Parameters.ProcParamters = "@CommID,@RepealUserCode,@RepealDate,@ScopeID";//参数
            m_Parameters.Add("CommID", CommID, SqlDbType.Int);
            m_Parameters.Add("RepealUserCode", RepealUserCode, 20);
            // RepealDate is text sent as DateTime, so it must convert to a date.
            m_Parameters.Add("RepealDate", RepealDate, SqlDbType.DateTime);
            m_Parameters.Add("ScopeID", ScopeID, SqlDbType.BigInt);

            this.DAccess.Excute(m_Parameters);
            this.Dispose();
        }
        #endregion

        #region 床位分配提交中心提交
        /// <summary>
        /// 床位安排提交中心提交：提交
        /// </summary>
        public void Hostel_LiveApplyScope_UpdateAssign(int CommID,
            long ScopeID, long RoomID, long BedID, string LiveDate,
            int IsCollect, int IsCharge)
        {
            // Sends a complete placement (ScopeID, RoomID, BedID, date and flags) but no UserCode,
            // unlike the other assign calls in this file.
            DbParamters m_Parameters = new DbParamters();
            m_Parameters.CommandText = "Proc_Hostel_LiveApplyScope_UpdateAssign";//存储过程名称
            m_Parameters.CommandType = CommandType.StoredProcedure;
            m_Parameters.ProcParamters = "@CommID,@ScopeID,@RoomID,@BedID,@LiveDate,"
                + "@IsCollect,@IsCharge";//参数
            m_Parameters.Add("CommID", CommID, SqlDbType.Int);
            m_Parameters.Add("ScopeID", ScopeID, SqlDbType.BigInt);
            m_Parameters.Add("RoomID", RoomID, SqlDbType.BigInt);
            // BedID is the only parameter that names a specific bed; BedAssign and BatchAssign do
            // not send one.
            m_Parameters.Add("BedID", BedID, SqlDbType.BigInt);
            m_Parameters.Add("LiveDate", LiveDate, SqlDbType.DateTime);
            m_Parameters.Add("IsCollect", IsCollect, SqlDbType.SmallInt);
            m_Parameters.Add("IsCharge", IsCharge, SqlDbType.SmallInt);
            this.DAccess.Excute(m_Parameters);
            this.Dispose();
        }
        #endregion

        #region 床位分配提交中心确认/取消
        /// <summary>
        /// 床位安排提交中心提交确认/取消
        /// </summary>
        public int Hostel_LiveApplyScope_Confirm(int CommID, string UserCode, long ScopeID)
        {
            // IsConfirm defaults to 0, and that 0 is returned when the procedure yields no rows.
            int IsConfirm = 0;
            DbParamters m_Parameters = new DbParamters();
            m_Parameters.CommandText = "Proc_Hostel_LiveApplyScope_Confirm";//存储过程名称
            m_Parameters.CommandType = CommandType.StoredProcedure;
            m_Parameters.ProcParamters = "@CommID,@UserCode,@ScopeID";//参数
            m_Parameters.Add("CommID", CommID, SqlDbType.Int);
            m_Parameters.Add("UserCode", UserCode, 20);
            m_Parameters.Add("ScopeID", ScopeID, SqlDbType.BigInt);
            // Uses DataTable instead of Excute because the confirm state comes back in the first
            // row of the result.
            DataTable dt = this.DAccess.DataTable(m_Parameters);

            if (dt.Rows.Count > 0)
            {
                DataRow dr = dt.Rows[0];
                // Only row 0 is read, and IsConfirm is taken through its text: "1" becomes 1. A
                // DBNull gives an empty string, which Convert.ToInt16 rejects with
                // FormatException, and a value beyond the Int16 range throws OverflowException.
                IsConfirm = Convert.ToInt16(dr["IsConfirm"].ToString());
            }
            // The table is disposed before returning, since only the int leaves this method.
            dt.Dispose();
            this.Dispose();
            return IsConfirm;
        }
        #endregion

        #region 床位安排中心安排查询
        /// <summary>
        /// 床位安排中心安排检索：分页获取数据
        /// </summary>
        public DataTable Hostel_BedLive_CutPage(out int pageCount, out int Counts,
            string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;

            // Pages the bed-live view, keyed and sorted by LiveID in ascending order.
            string tablename = "view_Hostel_BedLive_Filter";
            string fields = "*";
            string pkname = "LiveID";
            int sorttype = 0;//--排序类型，0：升序，1：降序
            string strWhere = "";
            string sort = "LiveID"; //--排序字段
            int isReCount = 0; //--是否需要查询记录总数，0：查询，1：不查询
            strWhere = " ";
            // SQLEx is the only condition, so the caller's text decides which rows appear.
            strWhere += SQLEx;
            dt = this.GetProcCutPages(out Counts, out pageCount, tablename,
                fields, PageSize, PageNo, pkname, sorttype,
                strWhere, sort, isReCount);
            return dt;
        }
        /// <summary>
        /// 床位安排中心安排检索：获取数据
        /// </summary>
        public DataTable Hostel_BedLive_Filter(string SQLEx)
        {
            // The unpaged companion of Hostel_BedLive_CutPage. It goes through a procedure instead
            // of the view.
            DbParamters m_Parameters = new DbParamters();
            m_Parameters.CommandText = "Proc_Hostel_BedLive_Filter";//存储过程名称
            m_Parameters.CommandType = CommandType.StoredProcedure;
            m_Parameters.ProcParamters = "@SQLEx";//参数
            m_Parameters.Add("SQLEx", SQLEx, 1000);
            DataTable dt = this.DAccess.DataTable(m_Parameters);
            this.Dispose();
            return dt;
        }
        #endregion

        #region 撤销入住查询
        /// <summary>
        /// 撤销入住安排检索：分页获取数据
        /// </summary>
        public DataTable Hostel_BedIsLive_CutPage(out int pageCount, out int Counts,
            string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;

            // Pages the bed-is-live view, keyed and sorted by BedID in ascending order.
            string tablename = "view_Hostel_BedIsLive_Filter";
            string fields = "*";
            string pkname = "BedID";
            int sorttype = 0;//--排序类型，0：升序，1：降序
            string strWhere = "";
            string sort = "BedID"; //--排序字段
            int isReCount = 0; //--是否需要查询记录总数，0：查询，1：不查询
            strWhere = " ";
            strWhere += SQLEx;
            dt = this.GetProcCutPages(out Counts, out pageCount, tablename,
                fields, PageSize, PageNo, pkname, sorttype,
                strWhere, sort, isReCount);
            return dt;
        }
        #endregion

        #region 安排查询
        /// <summary>
        /// 安排查询检索
        /// </summary>
        public DataTable Hostel_LiveApplyScope_Check(Int64 CustID)
        {
            // Looks up arrangements for a single CustID, sent as BigInt, and returns the
            // procedure's table unchanged.
            DbParamters m_Parameters = new DbParamters();
            m_Parameters.CommandText = "Proc_Hostel_LiveApplyScope_Check";//存储过程名称
            m_Parameters.CommandType = CommandType.StoredProcedure;
            m_Parameters.ProcParamters = "@CustID";//参数
            m_Parameters.Add("CustID", CustID, SqlDbType.BigInt);

            DataTable dt = this.DAccess.DataTable(m_Parameters);
            this.Dispose();
            return dt;
        }
        #endregion

        #region 清退申请
        /// <summary>
        /// 安排管理清退申请添加
        /// </summary>
        public long Hostel_RemoveApply_Insert(ref TbHostelRemoveApply Item)
        {
            // The new number comes from GetMaxNum, using Item.CommID and an empty extra condition.
            // For example, if that query's first cell is 1005, ApplyID becomes 1005. No row or
            // unparseable text gives 0.
            long ApplyID = Hostel_RemoveApply_GetMaxNum(Item.CommID, "");
            // Writing the number into Item, which is passed by ref, lets the caller read the
            // assigned ApplyID after the call.
            Item.ApplyID = ApplyID;
            RDAHostelRemoveApply rdaNew = new RDAHostelRemoveApply();
            rdaNew.Item = Item;
            // RDAHostelRemoveApply builds the insert parameters from Item's fields. ApplyID must
            // therefore be set before this call, as it is on the line above.
            DbParamters m_Parameters = rdaNew.SQLParamters(DbParamtersEnum.Insert);
            this.DAccess.Excute(m_Parameters);
            // Dispose is called only here, after both the GetMaxNum query and the insert.
            // GetMaxNum does not call it, so both calls share this instance until this point.
            this.Dispose();
            return ApplyID;
        }
        /// <summary>
        /// 安排管理清退申请修改
        /// </summary>
        public void Hostel_RemoveApply_Update(ref TbHostelRemoveApply Item)
        {
            // The caller's Item is handed over whole, and the update parameters come from its
            // current field values.
            RDAHostelRemoveApply rdaNew = new RDAHostelRemoveApply();
            rdaNew.Item = Item;
            DbParamters m_Parameters = rdaNew.SQLParamters(DbParamtersEnum.Update);
            this.DAccess.Excute(m_Parameters);
            this.Dispose();
        }
        /// <summary>
        /// 安排管理清退申请删除
        /// </summary>
        public void Hostel_RemoveApply_Delete(Int64 ApplyID)
        {
            RDAHostelRemoveApply rdaNew = new RDAHostelRemoveApply();
            // Only ApplyID is set on the new Item before the Delete parameters are built, so the
            // delete identifies the application by that value alone.
            rdaNew.Item.ApplyID = ApplyID;
            DbParamters m_Parameters = rdaNew.SQLParamters(DbParamtersEnum.Delete);
            this.DAccess.Excute(m_Parameters);
            this.Dispose();
        }
        /// <summary>
        /// 安排管理清退申请检索
        /// </summary>
        public DataTable Hostel_RemoveApply_Filter(ref TbHostelRemoveApply Item)
        {
            // Filter parameters are built from the caller's Item, so the fields the caller set
            // decide which applications are returned.
            RDAHostelRemoveApply rdaNew = new RDAHostelRemoveApply();
            rdaNew.Item = Item;
            DbParamters m_Parameters = rdaNew.SQLParamters(DbParamtersEnum.Filter);
            DataTable dt = this.DAccess.DataTable(m_Parameters);
            this.Dispose();
            return dt;
        }
        #endregion

        #region 安排管理清退申请范围检索_CutPage
        /// <summary>
        /// 安排管理清退申请范围检索：分页获取数据
        /// </summary>
        public DataTable Hostel_RemoveApplyScope_CutPage(out int pageCount, out int Counts,
            string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;

            // Pages the removal scope view, keyed and sorted by ScopeID with sorttype 1, so the
            // highest ScopeID comes first.
            string tablename = "view_Hostel_RemoveApplyScope_Filter";
            string fields = "*";
            string pkname = "ScopeID";
            int sorttype = 1;//--排序类型，0：升序，1：降序
            string strWhere = "";
            string sort = "ScopeID"; //--排序字段
            int isReCount = 0; //--是否需要查询记录总数，0：查询，1：不查询
            strWhere = " ";
            strWhere += SQLEx;
            dt = this.GetProcCutPages(out Counts, out pageCount, tablename,
                fields, PageSize, PageNo, pkname, sorttype,
                strWhere, sort, isReCount);
            return dt;
        }
        #endregion

        #region 安排管理清退申请获取单号
        /// <summary>
        /// 安排管理清退获取数据
        /// </summary>
        private long Hostel_RemoveApply_GetMaxNum(int CommID, string strSQL)
        {
            // OutNum stays 0 when no rows come back or when the first cell does not parse as a
            // long.
            long OutNum = 0;
            RDAHostelRemoveApply rdaNew = new RDAHostelRemoveApply();
            rdaNew.Item.CommID = CommID;
            // strSQL becomes Item.SQLEx. Hostel_RemoveApply_Insert always passes an empty string.
            rdaNew.Item.SQLEx = strSQL;
            DbParamters m_Parameters = rdaNew.SQLParamters(DbParamtersEnum.GetMaxNum);

            DataTable dt = this.DAccess.DataTable(m_Parameters);
            if (dt.Rows.Count > 0)
            {
                try
                {
                    // Reads row 0, column 0 as text. For example, "1005" gives 1005, while DBNull
                    // (which becomes empty text) or non-numeric text throws, is caught below, and
                    // leaves OutNum at 0.
                    OutNum = Convert.ToInt64(dt.Rows[0][0].ToString());
                }
                catch { }
            }
            // The table is disposed, but this.Dispose() is not called here; that is left to the
            // public caller.
            dt.Dispose();
            return OutNum;
        }
        #endregion

        #region 安排管理清退确认/取消确认
        /// <summary>
        /// 安排管理清退确认/取消确认创建
        /// </summary>
        public void Hostel_RemoveApplyScope_Insert(ref TbHostelRemoveApplyScope Item)
        {
            // Adds one scope to a removal application, with the parameters built from the caller's
            // Item.
            RDAHostelRemoveApplyScope rdaNew = new RDAHostelRemoveApplyScope();
            rdaNew.Item = Item;
            DbParamters m_Parameters = rdaNew.SQLParamters(DbParamtersEnum.Insert);
            this.DAccess.Excute(m_Parameters);
            this.Dispose();
        }
        /// <summary>
        /// 安排管理清退确认/取消确认修改
        /// </summary>
        public void Hostel_RemoveApplyScope_Update(ref TbHostelRemoveApplyScope Item)
        {
            // Updates a removal scope from the caller's Item, using whatever values it currently
            // holds.
            RDAHostelRemoveApplyScope rdaNew = new RDAHostelRemoveApplyScope();
            rdaNew.Item = Item;
            DbParamters m_Parameters = rdaNew.SQLParamters(DbParamtersEnum.Update);
            this.DAccess.Excute(m_Parameters);
            this.Dispose();
        }
        /// <summary>
        /// 安排管理清退确认/取消确认删除
        /// </summary>
        public void Hostel_RemoveApplyScope_Delete(Int32 CommID, Int64 ApplyID, Int64 ScopeID)
        {
            // The row is identified by three keys together: CommID, ApplyID and ScopeID. All three
            // are set on the new Item before the Delete parameters are built.
            RDAHostelRemoveApplyScope rdaNew = new RDAHostelRemoveApplyScope();
            rdaNew.Item.CommID = CommID;
            rdaNew.Item.ApplyID = ApplyID;
            rdaNew.Item.ScopeID = ScopeID;
            DbParamters m_Parameters = rdaNew.SQLParamters(DbParamtersEnum.Delete);
            this.DAccess.Excute(m_Parameters);
            this.Dispose();
        }
        /// <summary>
        /// 安排管理清退确认/取消确认检索
        /// </summary>
        public DataTable Hostel_RemoveApplyScope_Filter(ref TbHostelRemoveApplyScope Item)
        {
            // Filter parameters come from the caller's Item, in the same way as
            // Hostel_RemoveApply_Filter.
            RDAHostelRemoveApplyScope rdaNew = new RDAHostelRemoveApplyScope();
            rdaNew.Item = Item;
            DbParamters m_Parameters = rdaNew.SQLParamters(DbParamtersEnum.Filter);
            DataTable dt = this.DAccess.DataTable(m_Parameters);
            this.Dispose();
            return dt;
        }
        /// <summary>
        /// 安排管理清退确认/取消确认批量创建
        /// </summary>
        public void Hostel_RemoveApplyScope_BatchIns(int CommID, string UserCode,
            long ApplyID, long BedTypeID, string PreRemoveDate, string ReasonCode,
            string Memo)
        {
            // One call sends a single ApplyID and BedTypeID together with one PreRemoveDate,
            // ReasonCode and Memo, which apply to the whole call.
            DbParamters m_Parameters = new DbParamters();
            m_Parameters.CommandText = "Proc_Hostel_RemoveApplyScope_BatchIns";//存储过程名称
            m_Parameters.CommandType = CommandType.StoredProcedure;
            m_Parameters.ProcParamters = "@CommID,@UserCode,@ApplyID,@BedTypeID,@PreRemoveDate,"
                + "@ReasonCode,@Memo";//参数
            m_Parameters.Add("CommID", CommID, SqlDbType.Int);
            m_Parameters.Add("UserCode", UserCode, 20);
            m_Parameters.Add("ApplyID", ApplyID, SqlDbType.BigInt);
            m_Parameters.Add("BedTypeID", BedTypeID, SqlDbType.BigInt);
            // PreRemoveDate is text sent as DateTime, so it must convert to a date.
            m_Parameters.Add("PreRemoveDate", PreRemoveDate, SqlDbType.DateTime);
            m_Parameters.Add("ReasonCode", ReasonCode, 20);
            // ReasonCode and Memo are both sent as text sized 20.
            m_Parameters.Add("Memo", Memo, 20);
            this.DAccess.Excute(m_Parameters);
            this.Dispose();
        }
        #endregion

        #region 安排管理清退申请范围查询_CutPage
        /// <summary>
        /// 安排管理清退申请范围查询：增加
        /// </summary>
        public void Hostel_RemoveApplyScopeSearch_InsUpdate(int CommID, string UserCode,
            string SQLEx)
        {
            // SQLEx is sized 4000 here, larger than the 1000 used by the Filter wrappers, and is
            // sent together with CommID and UserCode.
            DbParamters m_Parameters = new DbParamters();
            m_Parameters.CommandText = "Proc_Hostel_RemoveApplyScopeSearch_InsUpdate";//存储过程名称
            m_Parameters.CommandType = CommandType.StoredProcedure;
            m_Parameters.ProcParamters = "@CommID,@UserCode,@SQLEx";//参数
            m_Parameters.Add("CommID", CommID, SqlDbType.Int);
            m_Parameters.Add("UserCode", UserCode, 20);
            m_Parameters.Add("SQLEx", SQLEx, 4000);
            this.DAccess.Excute(m_Parameters);
            this.Dispose();
        }
        /// <summary>
        /// 安排管理清退申请范围查询：分页获取数据
        /// </summary>
        public DataTable Hostel_RemoveApplyScopeSearch_CutPage(out int pageCount, out int Counts,
            string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;

            // Pages the removal scope search view, keyed and sorted by IID in ascending order.
            string tablename = "view_Hostel_RemoveApplyScopeSearch_Filter";
            string fields = "*";
            string pkname = "IID";
            int sorttype = 0;//--排序类型，0：升序，1：降序
            string strWhere = "";
            string sort = "IID"; //--排序字段
            int isReCount = 0; //--是否需要查询记录总数，0：查询，1：不查询
            strWhere = " ";
            strWhere += SQLEx;
            // The same out and paging argument order applies here as in the other CutPage methods:
            // Counts before pageCount, and PageSize before PageNo.
            dt = this.GetProcCutPages(out Counts, out pageCount, tablename,
                fields, PageSize, PageNo, pkname, sorttype,
                strWhere, sort, isReCount);
            return dt;
        }
        #endregion
    }
}

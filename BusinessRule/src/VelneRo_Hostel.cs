/*
 * Runs hostel database work through stored procedures and views: move-out applications and their
 * per-person scope rows, a per-user staging list for picking people, audit, repeal and
 * confirmation of single scope rows, document-number lookup, and several occupancy statistics.
 * Most methods build a DbParamters by hand with a procedure name, a matching name list and typed
 * values, then pass it to DAccess.Excute for writes or DAccess.DataTable for reads. The scope
 * insert, update, delete and filter calls, and the private max-number lookup, let
 * RDAHostelExitApplyScope or RDAHostelExitApply build the command from an Item instead. The
 * CutPage methods only pick a view, a sort and a key, then hand the caller's filter text to
 * GetProcCutPages or GetProcCutPagesPage. Statistics are split into write calls (Init, Create,
 * Stat and the period steps) and Filter or CutPage reads over matching views, and nothing here
 * makes callers run the writes first.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using KernelDev.DataAccess;

using RuleDataAchieve;
using RuleDataAchieve.Hostel;

using DBComTables.Hostel;

namespace BusinessRule
{
    public partial  class VelneRo
    {
        /// <summary>
        /// Returns the first cell of the accessor's max-number query as a long, or 0 when the query
        /// gives no rows or that cell does not parse as a whole number. Unlike the public command
        /// methods, it does not call Dispose afterwards.
        /// </summary>
        private long Hostel_ExitApply_GetMaxNum(int CommID, string strSQL)
        {
            long iResult = 0;
            RDAHostelExitApply rda = new RDAHostelExitApply();
            // CommID and the caller's SQL text are the only inputs set on the item; the accessor
            // builds the whole max-number command from them.
            rda.Item.CommID = CommID;
            rda.Item.SQLEx = strSQL;
            DbParamters mParamters = rda.SQLParamters(DbParamtersEnum.GetMaxNum);
            // Only the first column of the first row is read below, so any further rows or columns
            // the query returns are ignored.
            DataTable dt = DAccess.DataTable(mParamters);

            // With an empty result iResult keeps its starting value of 0, the same value a failed
            // parse gives, so callers cannot tell the two cases apart.
            if (dt.Rows.Count > 0)
            {
                try
                {
                    // The cell goes through ToString before parsing: a stored 15 becomes "15" and
                    // returns 15, while a DBNull becomes "" and Convert.ToInt64 throws
                    // FormatException, which the empty catch swallows so 0 is returned. A value
                    // past the long range throws OverflowException and also ends as 0.
                    iResult = Convert.ToInt64(dt.Rows[0][0].ToString());
                }
                catch
                {
                }

            }
            // The table is disposed here because the method hands only the number back and keeps
            // no reference to the table.
            dt.Dispose();

            return iResult;
        }

        /// <summary>
        /// Writes one imported row per call; a caller loading a spreadsheet calls this once per
        /// line with the same CommID and ApplyID.
        /// </summary>
        public void Hostel_ExitApply_InputExcel(int CommID, long ApplyID,
            string PassSign, string CustName, string RoomSign)
        {
            DbParamters mParamters = new DbParamters();
            mParamters.CommandText = "Proc_Hostel_ExitApply_InPutExcel";

            mParamters.CommandType = CommandType.StoredProcedure;
            // This comma list and the Add calls below name the same five parameters in the same
            // order; adding, removing or renaming one means changing both places together.
            mParamters.ProcParamters = "@CommID,@ApplyID,@PassSign,@CustName,@RoomSign";

            mParamters.Add("CommID", CommID, System.Data.SqlDbType.Int);
            mParamters.Add("ApplyID", ApplyID, System.Data.SqlDbType.BigInt);
            // The three text values go in as NVarChar with no length argument, unlike most other
            // text parameters in this class, which pass a number instead of a SqlDbType.
            mParamters.Add("PassSign", PassSign, System.Data.SqlDbType.NVarChar);
            mParamters.Add("CustName", CustName, System.Data.SqlDbType.NVarChar);
            mParamters.Add("RoomSign", RoomSign, System.Data.SqlDbType.NVarChar);
            

            DAccess.Excute(mParamters);

            // Dispose is the class's own member, called after the command runs, as in nearly every
            // command method here; the CutPage methods do not call it.
            Dispose();
        }

        /// <summary>
        /// 插入TB_Hostel_ExitApplyScope表
        /// </summary>
        /// <param name="Item"></param>
        public void Hostel_ExitApplyScope_Insert(ref TbHostelExitApplyScope Item)
        {
            // The caller's item is assigned to the accessor, which then builds the insert command
            // from its fields.
            RDAHostelExitApplyScope rda = new RDAHostelExitApplyScope();
            // Item is passed by ref but never reassigned in this method, so the caller's variable
            // still points at the same object afterwards.
            rda.Item = Item;
            // The enum value picks which command the accessor builds from the same item; Update,
            // Delete and Filter below differ only in this value.
            DbParamters mParamters = rda.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(mParamters);

            Dispose();
        }

        /// <summary>
        /// 更新TB_Hostel_ExitApplyScope表
        /// </summary>
        /// <param name="Item"></param>
        public void Hostel_ExitApplyScope_Update(ref TbHostelExitApplyScope Item)
        {
            // Same flow as the insert above, with the Update command built from the caller's item;
            // the ref parameter is again never reassigned.
            RDAHostelExitApplyScope rda = new RDAHostelExitApplyScope();
            rda.Item = Item;
            DbParamters mParamters = rda.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(mParamters);


            Dispose();
        }

        /// <summary>
        /// Deletes one scope row identified by the three keys given, without needing a filled item
        /// from the caller.
        /// </summary>
        public void Hostel_ExitApplyScope_Delete(int CommID, long ApplyID, long ScopeID)
        {
            RDAHostelExitApplyScope rda = new RDAHostelExitApplyScope();
            // Only CommID, ApplyID and ScopeID are written onto the accessor's own Item, so the
            // delete command is built from these keys and any other fields keep whatever values
            // the accessor gave them.
            rda.Item.CommID = CommID;
            rda.Item.ApplyID = ApplyID;
            rda.Item.ScopeID = ScopeID;

            DbParamters mParamters = rda.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(mParamters);

            Dispose();
        }

        /// <summary>
        /// Returns the rows the accessor's filter command selects for the fields set on the
        /// caller's item.
        /// </summary>
        public DataTable Hostel_ExitApplyScope_Filter(ref TbHostelExitApplyScope Item)
        {
            RDAHostelExitApplyScope rda = new RDAHostelExitApplyScope();
            rda.Item = Item;
            DbParamters mParamters = rda.SQLParamters(DbParamtersEnum.Filter);
            // The table is returned as is; it is not disposed here, so releasing it is the
            // caller's responsibility.
            DataTable dtResult = DAccess.DataTable(mParamters);

            Dispose();

            return dtResult;
        }


        /// <summary>
        /// Inserts scope rows for one application in a single procedure call, giving each the same
        /// planned exit date, reason code and memo; which rows are created is decided inside the
        /// procedure from CommID, UserCode and ApplyID.
        /// </summary>
        public void Hostel_ExitApplyScope_BatchIns(int CommID, string UserCode, long ApplyID,
    string PreExitDate, string ReasonCode, string Memo)
        {

            DbParamters mParamters = new DbParamters();
            mParamters.CommandText = "Proc_Hostel_ExitApplyScope_BatchIns";

            mParamters.CommandType = CommandType.StoredProcedure;
            mParamters.ProcParamters = "@CommID,@UserCode,@ApplyID,"
                + "@PreExitDate,@ReasonCode,@Memo";

            mParamters.Add("CommID", CommID, System.Data.SqlDbType.Int);
            // A plain int such as 20 cannot convert to SqlDbType, so this call selects a different
            // Add overload from the typed ones around it; the same pattern appears wherever a
            // number follows a value.
            mParamters.Add("UserCode", UserCode, 20);
            mParamters.Add("ApplyID", ApplyID, System.Data.SqlDbType.BigInt);
            // The date arrives as a string but is declared DateTime, so it must be text the data
            // layer can turn into a date.
            mParamters.Add("PreExitDate", PreExitDate, System.Data.SqlDbType.DateTime);
            mParamters.Add("ReasonCode", ReasonCode, 20);
            mParamters.Add("Memo", Memo, 200);


            DAccess.Excute(mParamters);

            Dispose();
        }

        /// <summary>
        /// 分页
        /// </summary>
        /// <param name="Counts"></param>
        /// <param name="pageCount"></param>
        /// <param name="SQLEx"></param>
        /// <param name="PageNo"></param>
        /// <param name="PageSize"></param>
        /// <returns></returns>
        public DataTable Hostel_ExitApplyScope_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // Returns one page of the scope view; total row and page counts come back through the
            // two out parameters.
            DataTable dtResult = null;

            // Rows come from this view rather than the scope table, so columns shown to the caller
            // follow the view's definition.
            string TableName = "view_Hostel_ExitApplyScope_Filter";
            string FieldSQL = "*";
            string OrderBy = "ScopeID";
            // This method passes 1 here while every other paging method in this class passes 0.
            int OrderType = 1;

            string SqlWhere = "";
            // ScopeID is both the sort column and the unique key handed to the paging helper, so a
            // page boundary always falls between distinct ScopeID values.
            string SQLUnique = "ScopeID";
            int IsCounts = 0;

            //扩展的WHERE条件
            SqlWhere = " ";
            // The filter is the caller's text placed after one space, for example " AND ApplyID=7"
            // becomes "  AND ApplyID=7"; it goes in verbatim, so it must already be valid SQL in
            // the form the paging helper expects, and an empty string leaves only the space.
            SqlWhere += SQLEx;

            // The call passes Counts before pageCount and PageSize before PageNo, the reverse of
            // this method's own parameter order; keep these positions when editing the call or the
            // results and page arguments will be exchanged.
            dtResult = GetProcCutPages(out Counts, out pageCount,
                TableName, FieldSQL,
                PageSize, PageNo, OrderBy, OrderType,
                SqlWhere, SQLUnique, IsCounts);

            return dtResult;
        }
 

        /// <summary>
        /// 判断是否已经批量选择待退宿人员信息
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="UserCode"></param>
        /// <returns></returns>
        public bool Hostel_ExitApplyScope_CheckIsSelect(int CommID,
            string UserCode)
        {
            // Reports true whenever the check procedure returns at least one row for this CommID
            // and UserCode; the contents of the rows are never read.
            bool bResult = false;

            DbParamters mParamters = new DbParamters();
            mParamters.CommandText = "Proc_Hostel_ExitApplyScope_CheckIsSelect";

            mParamters.CommandType = CommandType.StoredProcedure;
            mParamters.ProcParamters = "@CommID,@UserCode";

            mParamters.Add("CommID", CommID, System.Data.SqlDbType.Int);
            mParamters.Add("UserCode", UserCode, 20);

            DataTable dt = DAccess.DataTable(mParamters);

            // Both branches just mirror the row count: zero rows gives false, one or more gives
            // true.
            if (dt.Rows.Count > 0)
            {
                bResult = true;
            }
            else
            {
                bResult = false;
            }

            // The table is disposed before returning because only the boolean leaves the method.
            dt.Dispose();

            Dispose();

            return bResult;
        }

        /// <summary>
        /// 批量选择退宿人员信息
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="UserCode"></param>
        /// <param name="SQLEx"></param>
        public void Hostel_ExitApplyScopeSearch_InsUpdate(int CommID, string UserCode,
            string SQLEx)
        {

            // Fills the staging list for this user from the caller's filter text; the later search
            // paging, UpdateSelect and DeleteAll calls work on that list through the same CommID
            // and UserCode or its row IIDs.
            DbParamters mParamters = new DbParamters();
            mParamters.CommandText = "Proc_Hostel_ExitApplyScopeSearch_InsUpdate";

            mParamters.CommandType = CommandType.StoredProcedure;
            mParamters.ProcParamters = "@CommID,@UserCode,@SQLEx";

            mParamters.Add("CommID", CommID, System.Data.SqlDbType.Int);
            mParamters.Add("UserCode", UserCode, 20);
            // The filter text is passed with 4000 here, a larger number than the 1000 used by the
            // Filter methods below.
            mParamters.Add("SQLEx", SQLEx, 4000);
          

            DAccess.Excute(mParamters);

            Dispose();
        }

        /// <summary>
        /// 分页
        /// </summary>
        /// <param name="pageCount"></param>
        /// <param name="Counts"></param>
        /// <param name="SQLEx"></param>
        /// <param name="PageNo"></param>
        /// <param name="PageSize"></param>
        /// <returns></returns>
        public DataTable Hostel_ExitApplyScopeSearch_CutPage(out int pageCount, out int Counts,
            string SQLEx, int PageNo, int PageSize)
        {
            // Pages through the staging view built by Hostel_ExitApplyScopeSearch_InsUpdate, with
            // the same argument handling as the scope paging above.
            DataTable dtResult = null;

            string TableName = "view_Hostel_ExitApplyScopeSearch_Filter";
            string FieldSQL = "*";
            string OrderBy = "IID";
            // OrderType is 0 here, unlike the 1 used for the scope list.
            int OrderType = 0;

            string SqlWhere = "";
            // IID is both sort column and unique key, matching the IID that
            // Hostel_ExitApplyScopeSearch_UpdateSelect takes to mark a single staged row.
            string SQLUnique = "IID";
            int IsCounts = 0;

            //扩展的WHERE条件
            SqlWhere = " ";
            // As in the scope paging, the caller's fragment follows a single space and is passed
            // on verbatim.
            SqlWhere += SQLEx;

            // Counts and pageCount, and PageSize and PageNo, again appear in the reverse order of
            // this method's signature.
            dtResult = GetProcCutPages(out Counts, out pageCount,
                TableName, FieldSQL,
                PageSize, PageNo, OrderBy, OrderType,
                SqlWhere, SQLUnique, IsCounts);
           

            return dtResult;
        }

        /// <summary>
        /// Clears the staged rows for one CommID and UserCode pair, so a new selection can start
        /// from an empty list.
        /// </summary>
        public void Hostel_ExitApplyScopeSearch_DeleteAll(int CommID, string UserCode)
        {

            DbParamters mParamters = new DbParamters();
            mParamters.CommandText = "Proc_Hostel_ExitApplyScopeSearch_DeleteAll";

            mParamters.CommandType = CommandType.StoredProcedure;
            mParamters.ProcParamters = "@CommID,@UserCode";

            mParamters.Add("CommID", CommID, System.Data.SqlDbType.Int);
            mParamters.Add("UserCode", UserCode, 20);


            DAccess.Excute(mParamters);

            Dispose();
        }

        /// <summary>
        /// Marks or unmarks one staged row by its IID alone; unlike the other staging calls it
        /// takes no CommID or UserCode.
        /// </summary>
        public void Hostel_ExitApplyScopeSearch_UpdateSelect(long IID, int IsSelect)
        {

            DbParamters mParamters = new DbParamters();
            mParamters.CommandText = "Proc_Hostel_ExitApplyScopeSearch_UpdateSelect";

            mParamters.CommandType = CommandType.StoredProcedure;
            mParamters.ProcParamters = "@IID,@IsSelect";

            mParamters.Add("IID", IID, System.Data.SqlDbType.BigInt);
            // IsSelect is declared SmallInt, so the int passed in must lie between -32768 and
            // 32767.
            mParamters.Add("IsSelect", IsSelect, System.Data.SqlDbType.SmallInt);

            // The procedure is run through DAccess.DataTable rather than Excute, which the other
            // single-row updates here use.
            DataTable dt = DAccess.DataTable(mParamters);

            Dispose();
        }

        /// <summary>
        /// 审批单个退宿人员
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="UserCode"></param>
        /// <param name="ScopeID"></param>
        /// <param name="AuditState"></param>
        public void Hostel_ExitApplyScope_Audit(int CommID, string UserCode,
            long ScopeID, int AuditState)
        {

            // Sets the audit state of a single scope row, recording the user code with it; the
            // meaning of each AuditState value is decided inside the procedure.
            DbParamters mParamters = new DbParamters();
            mParamters.CommandText = "Proc_Hostel_ExitApplyScope_Audit";

            mParamters.CommandType = CommandType.StoredProcedure;
            mParamters.ProcParamters = "@CommID,@UserCode,@ScopeID,@AuditState";

            mParamters.Add("CommID", CommID, System.Data.SqlDbType.Int);
            mParamters.Add("UserCode", UserCode, 20);
            mParamters.Add("ScopeID", ScopeID, System.Data.SqlDbType.BigInt);
            // AuditState goes in as SmallInt, so values outside -32768 to 32767 cannot be
            // represented.
            mParamters.Add("AuditState", AuditState, System.Data.SqlDbType.SmallInt);

            DAccess.Excute(mParamters);

            Dispose();
        }

        /// <summary>
        /// Repeals one scope row, passing the repealing user and date; the date is a string
        /// declared as DateTime, as elsewhere in this class.
        /// </summary>
        public void Hostel_ExitApplyScope_Repeal(int CommID,
    string RepealUserCode, string RepealDate, long ScopeID)
        {

            DbParamters mParamters = new DbParamters();
            mParamters.CommandText = "Proc_Hostel_ExitApplyScope_Repeal";

            mParamters.CommandType = CommandType.StoredProcedure;
            mParamters.ProcParamters = "@CommID,@RepealUserCode,@RepealDate,@ScopeID";

            mParamters.Add("CommID", CommID, System.Data.SqlDbType.Int);
            mParamters.Add("RepealUserCode", RepealUserCode, 20);
            mParamters.Add("RepealDate", RepealDate, System.Data.SqlDbType.DateTime);
            mParamters.Add("ScopeID", ScopeID, System.Data.SqlDbType.BigInt);

            DAccess.Excute(mParamters);


            Dispose();
        }



        /// <summary>
        /// 退宿确认
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="UserCode"></param>
        /// <param name="ScopeID"></param>
        public int Hostel_ExitApplyScope_Confirm(int CommID, string UserCode, long ScopeID,string ExitDate)
        {
            // Confirms one scope row's exit and returns the IsConfirm value of the procedure's
            // first result row, or 0 when it returns no rows.
            int iResult = 0;

            DbParamters mParamters = new DbParamters();
            mParamters.CommandText = "Proc_Hostel_ExitApplyScope_Confirm";

            mParamters.CommandType = CommandType.StoredProcedure;
            mParamters.ProcParamters = "@CommID,@UserCode,@ScopeID,@ExitDate";
            mParamters.Add("CommID", CommID, System.Data.SqlDbType.Int);
            mParamters.Add("UserCode", UserCode, 20);
            mParamters.Add("ScopeID", ScopeID, System.Data.SqlDbType.BigInt);
            mParamters.Add("ExitDate", ExitDate, System.Data.SqlDbType.DateTime);

            // The procedure is run through DataTable rather than Excute because its result row
            // carries the outcome that this method returns.
            DataTable dt = DAccess.DataTable(mParamters);

            if (dt.Rows.Count > 0)
            {
                // Only the first row is read; any further rows are ignored.
                DataRow dr = dt.Rows[0];

                // The column is turned to text and parsed as a 16-bit number, then widened to int:
                // a stored 1 returns 1, while a DBNull becomes "" and throws FormatException,
                // which is not caught here and reaches the caller, as does OverflowException for
                // values past the Int16 range.
                iResult = Convert.ToInt16(dr["IsConfirm"].ToString());
            }
            dt.Dispose();



            Dispose();


            return iResult;
        }

        /// <summary>
        /// 删除退宿保证金费用扣除原因
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="UserCode"></param>
        /// <param name="CustID"></param>
        /// <param name="RoomID"></param>
        /// <param name="CostID"></param>
        public void Hostel_FeesDeleteMarginCostReasons(int CommID, string UserCode,
    long CustID, long RoomID, long CostID)
        {

            // Removes the recorded deduction reasons for one cost entry, identified by customer,
            // room and cost IDs together with CommID and the user code.
            DbParamters mParamters = new DbParamters();
            mParamters.CommandText = "Proc_Hostel_FeesDeleteMarginCostReasons";

            mParamters.CommandType = CommandType.StoredProcedure;
            mParamters.ProcParamters = "@CommID,@UserCode,@CustID,@RoomID,@CostID";

            mParamters.Add("CommID", CommID, System.Data.SqlDbType.Int);
            mParamters.Add("UserCode", UserCode, 20);
            mParamters.Add("CustID", CustID, System.Data.SqlDbType.BigInt);
            mParamters.Add("RoomID", RoomID, System.Data.SqlDbType.BigInt);
            mParamters.Add("CostID", CostID, System.Data.SqlDbType.BigInt);

            DAccess.Excute(mParamters);
            Dispose();
        }
        /// <summary>
        /// 获取单据流水的最大号
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="ApplyType"></param>
        /// <param name="ApplyHead"></param>
        /// <returns></returns>
        public string Hostel_ApplySign_GetMaxSign(int CommID, int ApplyType, string ApplyHead)
        {
            // Returns the first cell of the procedure's result as text, or an empty string when it
            // returns no rows; the number is looked up per CommID, ApplyType and ApplyHead.
            DbParamters mParamters = new DbParamters();
            mParamters.CommandText = "Proc_Hostel_ApplySign_GetMaxSign";

            mParamters.CommandType = CommandType.StoredProcedure;
            mParamters.ProcParamters = "@CommID,@ApplyType,@ApplyHead";

            mParamters.Add("CommID", CommID, System.Data.SqlDbType.Int);
            mParamters.Add("ApplyType", ApplyType, System.Data.SqlDbType.Int);
            mParamters.Add("ApplyHead", ApplyHead, System.Data.SqlDbType.NVarChar);

            DataTable dt = DAccess.DataTable(mParamters);

            // The empty string is the fallback callers receive when nothing comes back, so they
            // must check for it before using the value as a number.
            string strResult = "";

            if (dt.Rows.Count > 0)
            {
                // A DBNull first cell also yields an empty string through ToString, the same as
                // the no-row case.
                strResult = dt.Rows[0][0].ToString();
            }
            


            Dispose();

            return strResult;
        }

        /// <summary>
        /// Runs the first of three procedures (Init, Begin, End) that all take only CommID and
        /// UserCode; nothing in these methods enforces the order in which callers run them.
        /// </summary>
        public void Hostel_LiveArrangeForBedSearch_Init(int CommID, string UserCode)
        {
            DbParamters mParamters = new DbParamters();
            mParamters.CommandText = "Proc_Hostel_LiveArrangeForBedSearch_Init";

            mParamters.CommandType = CommandType.StoredProcedure;
            mParamters.ProcParamters = "@CommID,@UserCode";

            mParamters.Add("CommID", CommID, System.Data.SqlDbType.Int);
            mParamters.Add("UserCode", UserCode, 20);

           

            DAccess.Excute(mParamters);

            Dispose();
        }

        /// <summary>
        /// Second procedure of the group, with the same two parameters as Init and End.
        /// </summary>
        public void Hostel_LiveArrangeForBedSearch_Begin(int CommID, string UserCode)
        {
            DbParamters mParamters = new DbParamters();
            mParamters.CommandText = "Proc_Hostel_LiveArrangeForBedSearch_Begin";

            mParamters.CommandType = CommandType.StoredProcedure;
            mParamters.ProcParamters = "@CommID,@UserCode";

            mParamters.Add("CommID", CommID, System.Data.SqlDbType.Int);
            mParamters.Add("UserCode", UserCode, 20);



            DAccess.Excute(mParamters);

            Dispose();
        }

        /// <summary>
        /// Last procedure of the group, again keyed only by CommID and UserCode.
        /// </summary>
        public void Hostel_LiveArrangeForBedSearch_End(int CommID, string UserCode)
        {
            DbParamters mParamters = new DbParamters();
            mParamters.CommandText = "Proc_Hostel_LiveArrangeForBedSearch_End";

            mParamters.CommandType = CommandType.StoredProcedure;
            mParamters.ProcParamters = "@CommID,@UserCode";

            mParamters.Add("CommID", CommID, System.Data.SqlDbType.Int);
            mParamters.Add("UserCode", UserCode, 20);



            DAccess.Excute(mParamters);

            Dispose();
        }

        /// <summary>
        /// Builds the person and bed state statistics for one user over a date range; both dates
        /// are strings declared DateTime, and Hostel_StatistPersonRoomState_Filter and
        /// Hostel_StatistPersonRoomState_CutPage read the results afterwards.
        /// </summary>
        public void Hostel_StatistPersonRoomState_Create(int CommID, string UserCode,
            string StatBeginDate, string StatEndDate)
        {
            DbParamters mParamters = new DbParamters();
            mParamters.CommandText = "Proc_Hostel_StatistPersonRoomState_Create";

            mParamters.CommandType = CommandType.StoredProcedure;
            mParamters.ProcParamters = "@CommID,@UserCode,@StatBeginDate,@StatEndDate";

            mParamters.Add("CommID", CommID, System.Data.SqlDbType.Int);
            mParamters.Add("UserCode", UserCode, 20);
            mParamters.Add("StatBeginDate", StatBeginDate, System.Data.SqlDbType.DateTime);
            mParamters.Add("StatEndDate", StatEndDate, System.Data.SqlDbType.DateTime);

            DAccess.Excute(mParamters);

            Dispose();
        }

        /// <summary>
        /// 统计期间内入住人员和床位的状态查询
        /// </summary>
        /// <param name="SQLEx"></param>
        /// <returns></returns>
        public DataTable Hostel_StatistPersonRoomState_Filter(string SQLEx)
        {
            // Returns rows chosen by the procedure from the caller's filter text, which is passed
            // as a single parameter rather than concatenated here.
            DbParamters mParamters = new DbParamters();
            mParamters.CommandText = "Proc_Hostel_StatistPersonRoomState_Filter";

            mParamters.CommandType = CommandType.StoredProcedure;
            mParamters.ProcParamters = "@SQLEx";

            // The filter text is passed with 1000, so longer conditions need a different number
            // here and in the other Filter methods.
            mParamters.Add("SQLEx", SQLEx, 1000);

            DataTable dt = DAccess.DataTable(mParamters);


            Dispose();

            return dt;
        }

        public DataTable Hostel_StatistPersonRoomState_CutPage(out int pageCount, out int Counts,
            string SQLEx, int PageNo, int PageSize)
        {
            // Pages through the person and bed state view using GetProcCutPagesPage, which
            // receives a complete SELECT statement instead of a bare condition.
            DataTable dtResult = null;

            string TableName = "View_Hostel_StatistPersonRoomState_Filter";
            string FieldSQL = "*";
            // The sort uses three columns, with StatID as the unique key in the next lines, so
            // rows with equal BuildSNum, RoomID and BedID still have a fixed place across pages.
            string OrderBy = "BuildSNum,RoomID,BedID";
            int OrderType = 0;

            string SqlWhere = "";
            string SQLUnique = "StatID";
            int IsCounts = 0;

            //扩展的WHERE条件
            SqlWhere = " ";
            // The whole SELECT is rebuilt here, and WHERE 1=1 lets the caller's text start with
            // AND: for SQLEx " AND BedID=3" the statement ends "WHERE 1=1  AND BedID=3", and an
            // empty SQLEx selects every row of the view.
            SqlWhere = "SELECT * FROM View_Hostel_StatistPersonRoomState_Filter WHERE 1=1 " + SQLEx;

            // Counts and pageCount, and PageSize and PageNo, are passed in the reverse order of
            // this method's own parameters, as with GetProcCutPages.
            dtResult = GetProcCutPagesPage(out Counts, out pageCount,
                TableName, FieldSQL,
                PageSize, PageNo, OrderBy, OrderType,
                SqlWhere, SQLUnique, IsCounts);

            return dtResult;
        }

        /// <summary>
        /// Prepares the per-person scope statistics for one user up to StatEndDate; Stat below
        /// takes the same three arguments.
        /// </summary>
        public void Hostel_StatistLivePersonScope_Init(int CommID, string UserCode,
            string StatEndDate)
        {
            DbParamters mParamters = new DbParamters();
            mParamters.CommandText = "Proc_Hostel_StatistLivePersonScope_Init";

            mParamters.CommandType = CommandType.StoredProcedure;
            mParamters.ProcParamters = "@CommID,@UserCode,@StatEndDate";

            mParamters.Add("CommID", CommID, System.Data.SqlDbType.Int);
            mParamters.Add("UserCode", UserCode, 20);
            mParamters.Add("StatEndDate", StatEndDate, System.Data.SqlDbType.DateTime);


            DAccess.Excute(mParamters);

            Dispose();
        }

        /// <summary>
        /// Runs the per-person statistics step after Init; both send the same CommID, UserCode and
        /// end date, and ordering is left to the caller.
        /// </summary>
        public void Hostel_StatistLivePersonScope_Stat(int CommID, string UserCode,
            string StatEndDate)
        {
            DbParamters mParamters = new DbParamters();
            mParamters.CommandText = "Proc_Hostel_StatistLivePersonScope_Stat";

            mParamters.CommandType = CommandType.StoredProcedure;
            mParamters.ProcParamters = "@CommID,@UserCode,@StatEndDate";

            mParamters.Add("CommID", CommID, System.Data.SqlDbType.Int);
            mParamters.Add("UserCode", UserCode, 20);
            mParamters.Add("StatEndDate", StatEndDate, System.Data.SqlDbType.DateTime);


            DAccess.Excute(mParamters);

            Dispose();
        }

        /// <summary>
        /// 统计期间内每个入住人员信息 查询
        /// </summary>
        /// <param name="SQLEx"></param>
        /// <returns></returns>
        public DataTable Hostel_StatistLivePersonScope_Filter(string SQLEx)
        {
            // Reads the per-person results through the procedure, passing the filter text as a
            // parameter of 1000.
            DbParamters mParamters = new DbParamters();
            mParamters.CommandText = "Proc_Hostel_StatistLivePersonScope_Filter";

            mParamters.CommandType = CommandType.StoredProcedure;
            mParamters.ProcParamters = "@SQLEx";

            mParamters.Add("SQLEx", SQLEx, 1000);

            DataTable dt = DAccess.DataTable(mParamters);


            Dispose();

            return dt;
        }

        public DataTable Hostel_StatistLivePersonScope_CutPage(out int pageCount, out int Counts,
    string SQLEx, int PageNo, int PageSize)
        {
            // Pages the per-person view with a full SELECT statement, sorting by CommID,
            // BuildSNum, RoomID and Sex with StatID as the unique key.
            DataTable dtResult = null;

            string TableName = "View_Hostel_StatistLivePersonScope_Filter";
            string FieldSQL = "*";
            string OrderBy = "CommID,BuildSNum,RoomID,Sex";
            int OrderType = 0;

            string SqlWhere = "";
            string SQLUnique = "StatID";
            int IsCounts = 0;

            //扩展的WHERE条件
            SqlWhere = " ";
            // WHERE 1=1 lets the caller's fragment begin with AND; an empty fragment returns every
            // row of the view.
            SqlWhere = "SELECT * FROM View_Hostel_StatistLivePersonScope_Filter WHERE 1=1 " + SQLEx;

            dtResult = GetProcCutPagesPage(out Counts, out pageCount,
                TableName, FieldSQL,
                PageSize, PageNo, OrderBy, OrderType,
                SqlWhere, SQLUnique, IsCounts);

            return dtResult;
        }

        /// <summary>
        /// First step of the resident summary for one user up to StatEndDate; the bed-type and
        /// Create steps below build on it by their shared CommID and UserCode.
        /// </summary>
        public void Hostel_StatistLivePerson_Init(int CommID, string UserCode,
            string StatEndDate)
        {
            DbParamters mParamters = new DbParamters();
            mParamters.CommandText = "Proc_Hostel_StatistLivePerson_Init";

            mParamters.CommandType = CommandType.StoredProcedure;
            mParamters.ProcParamters = "@CommID,@UserCode,@StatEndDate";

            mParamters.Add("CommID", CommID, System.Data.SqlDbType.Int);
            mParamters.Add("UserCode", UserCode, 20);
            mParamters.Add("StatEndDate", StatEndDate, System.Data.SqlDbType.DateTime);


            DAccess.Excute(mParamters);

            Dispose();
        }

        /// <summary>
        /// 床位入住统计
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="UserCode"></param>
        /// <param name="i"></param>
        /// <param name="BedTypeID"></param>
        /// <param name="BedTypeName"></param>
        public void Hostel_StatistLivePerson_BedTypeStat(int CommID, string UserCode,
            int i,
            long BedTypeID, string BedTypeName)
        {
            // Adds figures for one bed type to this user's summary; callers pass a new call for
            // each bed type with its ID and name.
            DbParamters mParamters = new DbParamters();
            mParamters.CommandText = "Proc_Hostel_StatistLivePerson_BedTypeStat";

            mParamters.CommandType = CommandType.StoredProcedure;
            mParamters.ProcParamters = "@CommID,@UserCode,@i,@BedTypeID,@BedTypeName";

            mParamters.Add("CommID", CommID, System.Data.SqlDbType.Int);
            mParamters.Add("UserCode", UserCode, 20);
            // i goes in as SmallInt, so its value must lie between -32768 and 32767.
            mParamters.Add("i", i, System.Data.SqlDbType.SmallInt);
            mParamters.Add("BedTypeID", BedTypeID, System.Data.SqlDbType.BigInt);
            // The bed type name is passed with 50, a smaller number than the 200 used for the memo
            // and the 1000 used for filter text.
            mParamters.Add("BedTypeName", BedTypeName, 50);

            DAccess.Excute(mParamters);

            Dispose();
        }

        public void Hostel_StatistLivePerson_Create(int CommID, string UserCode,
            string StatEndDate)
        {
            // Runs the Create step of the resident summary with the same end date as Init.
            DbParamters mParamters = new DbParamters();
            mParamters.CommandText = "Proc_Hostel_StatistLivePerson_Create";

            mParamters.CommandType = CommandType.StoredProcedure;
            mParamters.ProcParamters = "@CommID,@UserCode,@StatEndDate";

            mParamters.Add("CommID", CommID, System.Data.SqlDbType.Int);
            mParamters.Add("UserCode", UserCode, 20);
            mParamters.Add("StatEndDate", StatEndDate, System.Data.SqlDbType.DateTime);


            DAccess.Excute(mParamters);

            Dispose();
        }

        /// <summary>
        /// 统计期间内入住人员统计查询
        /// </summary>
        /// <param name="SQLEx"></param>
        /// <returns></returns>
        public DataTable Hostel_StatistLivePerson_Filter(string SQLEx)
        {
            // Reads the resident summary through the procedure, with the filter text passed as a
            // parameter of 1000.
            DbParamters mParamters = new DbParamters();
            mParamters.CommandText = "Proc_Hostel_StatistLivePerson_Filter";

            mParamters.CommandType = CommandType.StoredProcedure;
            mParamters.ProcParamters = "@SQLEx";

            mParamters.Add("SQLEx", SQLEx, 1000);

            DataTable dt = DAccess.DataTable(mParamters);


            Dispose();

            return dt;
        }

        public DataTable Hostel_StatistLivePerson_CutPage(out int pageCount, out int Counts,
    string SQLEx, int PageNo, int PageSize)
        {
            // Pages the resident summary view with a full SELECT statement, sorted by CommID,
            // BuildSNum and Sex with StatID as the unique key.
            DataTable dtResult = null;

            string TableName = "View_Hostel_StatistLivePerson_Filter";
            string FieldSQL = "*";
            string OrderBy = "CommID,BuildSNum,Sex";
            int OrderType = 0;

            string SqlWhere = "";
            string SQLUnique = "StatID";
            int IsCounts = 0;

            //扩展的WHERE条件
            SqlWhere = " ";
            // As in the other statistics paging methods, WHERE 1=1 lets the caller's text begin
            // with AND, and an empty text returns every row.
            SqlWhere = "SELECT * FROM View_Hostel_StatistLivePerson_Filter WHERE 1=1 " + SQLEx;

            dtResult = GetProcCutPagesPage(out Counts, out pageCount,
                TableName, FieldSQL,
                PageSize, PageNo, OrderBy, OrderType,
                SqlWhere, SQLUnique, IsCounts);

            return dtResult;
        }

        /// <summary>
        /// 床位入住明细 分页
        /// </summary>
        /// <param name="Counts"></param>
        /// <param name="pageCount"></param>
        /// <param name="SQLEx"></param>
        /// <param name="PageNo"></param>
        /// <param name="PageSize"></param>
        /// <returns></returns>
        public DataTable Hostel_BedLiveDetailSearch_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // Pages the bed occupancy detail view, keyed and sorted on LiveID, using the
            // bare-condition helper GetProcCutPages.
            DataTable dtResult = null;

            string TableName = "View_Hostel_BedLiveDetailSearch_Filter";
            string FieldSQL = "*";
            string OrderBy = "LiveID";
            int OrderType = 0;

            string SqlWhere = "";
            string SQLUnique = "LiveID";
            int IsCounts = 0;

            //扩展的WHERE条件
            SqlWhere = " ";
            // The caller's text follows a single space and goes in verbatim, as in the scope
            // paging methods.
            SqlWhere += SQLEx;

            dtResult = GetProcCutPages(out Counts, out pageCount,
                TableName, FieldSQL,
                PageSize, PageNo, OrderBy, OrderType,
                SqlWhere, SQLUnique, IsCounts);

            return dtResult;
        }
        /// <summary>
        /// 床位入住明细 过滤
        /// </summary>
        /// <param name="SQLEx"></param>
        /// <returns></returns>
        public DataTable Hostel_BedLiveDetailSearch_Filter(string SQLEx)
        {
            // Returns the occupancy detail rows that the procedure selects from the caller's
            // filter text.
            DbParamters mParamters = new DbParamters();
            mParamters.CommandText = "Proc_Hostel_BedLiveDetailSearch_Filter";

            mParamters.CommandType = CommandType.StoredProcedure;
            mParamters.ProcParamters = "@SQLEx";

            mParamters.Add("SQLEx", SQLEx, 1000);

            DataTable dt = DAccess.DataTable(mParamters);


            Dispose();

            return dt;
        }

        /// <summary>
        /// 每间住人客房入住统计汇总 明细期间
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="UserCode"></param>
        /// <param name="StatBeginDate"></param>
        /// <param name="StatEndDate"></param>
        public void Hostel_LiveRoomStatistScope_Init(int CommID, string UserCode,
            string StatBeginDate, string StatEndDate)
        {
            // Starts the per-room occupancy summary for one user over StatBeginDate to
            // StatEndDate; BeforePeriod, CurrentPeriod and EndPeriod are separate procedures that
            // callers run themselves.
            DbParamters mParamters = new DbParamters();
            mParamters.CommandText = "Proc_Hostel_LiveRoomStatistScope_Init";

            mParamters.CommandType = CommandType.StoredProcedure;
            mParamters.ProcParamters = "@CommID,@UserCode,@StatBeginDate,@StatEndDate";

            mParamters.Add("CommID", CommID, System.Data.SqlDbType.Int);
            mParamters.Add("UserCode", UserCode, 20);
            mParamters.Add("StatBeginDate", StatBeginDate, System.Data.SqlDbType.DateTime);
            mParamters.Add("StatEndDate", StatEndDate, System.Data.SqlDbType.DateTime);

            DAccess.Excute(mParamters);

            Dispose();
        }

        /// <summary>
        /// 每间住人客房入住统计汇总 之前期间
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="UserCode"></param>
        /// <param name="StatBeginDate"></param>
        public void Hostel_LiveRoomStatistScope_BeforePeriod(int CommID, string UserCode,
            string StatBeginDate)
        {
            // Handles the part of the room summary before the period, and so takes only the begin
            // date.
            DbParamters mParamters = new DbParamters();
            mParamters.CommandText = "Proc_Hostel_LiveRoomStatistScope_BeforePeriod";

            mParamters.CommandType = CommandType.StoredProcedure;
            mParamters.ProcParamters = "@CommID,@UserCode,@StatBeginDate";

            mParamters.Add("CommID", CommID, System.Data.SqlDbType.Int);
            mParamters.Add("UserCode", UserCode, 20);
            mParamters.Add("StatBeginDate", StatBeginDate, System.Data.SqlDbType.DateTime);

            DAccess.Excute(mParamters);

            Dispose();
        }

        /// <summary>
        /// 每间住人客房入住统计汇总 当前住宿期间
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="UserCode"></param>
        /// <param name="StatBeginDate"></param>
        /// <param name="StatEndDate"></param>
        public void Hostel_LiveRoomStatistScope_CurrentPeriod(int CommID, string UserCode,
            string StatBeginDate, string StatEndDate)
        {
            // Handles the part inside the period and takes both dates, which should match those
            // given to Init.
            DbParamters mParamters = new DbParamters();
            mParamters.CommandText = "Proc_Hostel_LiveRoomStatistScope_CurrentPeriod";

            mParamters.CommandType = CommandType.StoredProcedure;
            mParamters.ProcParamters = "@CommID,@UserCode,@StatBeginDate,@StatEndDate";

            mParamters.Add("CommID", CommID, System.Data.SqlDbType.Int);
            mParamters.Add("UserCode", UserCode, 20);
            mParamters.Add("StatBeginDate", StatBeginDate, System.Data.SqlDbType.DateTime);
            mParamters.Add("StatEndDate", StatEndDate, System.Data.SqlDbType.DateTime);

            DAccess.Excute(mParamters);

            Dispose();
        }

        /// <summary>
        /// 每间住人客房入住统计汇总 之后期间
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="UserCode"></param>
        public void Hostel_LiveRoomStatistScope_EndPeriod(int CommID, string UserCode)
        {
            // Handles the part after the period; it takes no dates at all, only CommID and
            // UserCode.
            DbParamters mParamters = new DbParamters();
            mParamters.CommandText = "Proc_Hostel_LiveRoomStatistScope_EndPeriod";

            mParamters.CommandType = CommandType.StoredProcedure;
            mParamters.ProcParamters = "@CommID,@UserCode";

            mParamters.Add("CommID", CommID, System.Data.SqlDbType.Int);
            mParamters.Add("UserCode", UserCode, 20);


            DAccess.Excute(mParamters);

            Dispose();
        }

        /// <summary>
        /// 统计期间内每间住人客房入住统计汇总 过滤
        /// </summary>
        /// <param name="SQLEx"></param>
        /// <returns></returns>
        public DataTable Hostel_LiveRoomStatistScope_Filter(string SQLEx)
        {
            // Reads the per-room summary through the procedure, with the filter text passed as a
            // parameter of 1000.
            DbParamters mParamters = new DbParamters();
            mParamters.CommandText = "Proc_Hostel_LiveRoomStatistScope_Filter";

            mParamters.CommandType = CommandType.StoredProcedure;
            mParamters.ProcParamters = "@SQLEx";

            mParamters.Add("SQLEx", SQLEx, 1000);

            DataTable dt = DAccess.DataTable(mParamters);


            Dispose();

            return dt;
        }

        public DataTable Hostel_LiveRoomStatistScope_CutPage(out int pageCount, out int Counts,
    string SQLEx, int PageNo, int PageSize)
        {
            // Pages the per-room summary view, keyed and sorted on StatID, with the caller's text
            // added after one space.
            DataTable dtResult = null;

            string TableName = "View_Hostel_LiveRoomStatistScope_Filter";
            string FieldSQL = "*";
            string OrderBy = "StatID";
            int OrderType = 0;

            string SqlWhere = "";
            string SQLUnique = "StatID";
            int IsCounts = 0;

            //扩展的WHERE条件
            SqlWhere = " ";
            SqlWhere += SQLEx;

            dtResult = GetProcCutPages(out Counts, out pageCount,
                TableName, FieldSQL,
                PageSize, PageNo, OrderBy, OrderType,
                SqlWhere, SQLUnique, IsCounts);

            return dtResult;
        }


        public void Hostel_LiveRoomStatist_Create(int CommID, string UserCode,
            string StatBeginDate, string StatEndDate)
        {
            // Builds the room statistics for one user over a date range, read afterwards by
            // Hostel_LiveRoomStatist_Filter and Hostel_LiveRoomStatist_CutPage.
            DbParamters mParamters = new DbParamters();
            mParamters.CommandText = "Proc_Hostel_LiveRoomStatist_Create";

            mParamters.CommandType = CommandType.StoredProcedure;
            mParamters.ProcParamters = "@CommID,@UserCode,@StatBeginDate,@StatEndDate";

            mParamters.Add("CommID", CommID, System.Data.SqlDbType.Int);
            mParamters.Add("UserCode", UserCode, 20);
            mParamters.Add("StatBeginDate", StatBeginDate, System.Data.SqlDbType.DateTime);
            mParamters.Add("StatEndDate", StatEndDate, System.Data.SqlDbType.DateTime);

            DAccess.Excute(mParamters);

            Dispose();
        }

        /// <summary>
        /// 统计期间内每间住人客房入住统计汇总 过滤
        /// </summary>
        /// <param name="SQLEx"></param>
        /// <returns></returns>
        public DataTable Hostel_LiveRoomStatist_Filter(string SQLEx)
        {
            // Returns the room statistics that the procedure selects from the caller's filter
            // text.
            DbParamters mParamters = new DbParamters();
            mParamters.CommandText = "Proc_Hostel_LiveRoomStatist_Filter";

            mParamters.CommandType = CommandType.StoredProcedure;
            mParamters.ProcParamters = "@SQLEx";

            mParamters.Add("SQLEx", SQLEx, 1000);

            DataTable dt = DAccess.DataTable(mParamters);


            Dispose();

            return dt;
        }

        public DataTable Hostel_LiveRoomStatist_CutPage(out int pageCount, out int Counts,
    string SQLEx, int PageNo, int PageSize)
        {
            // Pages the room statistics view on StatID, passing the caller's text after a single
            // space to GetProcCutPages.
            DataTable dtResult = null;

            string TableName = "View_Hostel_LiveRoomStatist_Filter";
            string FieldSQL = "*";
            string OrderBy = "StatID";
            int OrderType = 0;

            string SqlWhere = "";
            string SQLUnique = "StatID";
            int IsCounts = 0;

            //扩展的WHERE条件
            SqlWhere = " ";
            SqlWhere += SQLEx;

            dtResult = GetProcCutPages(out Counts, out pageCount,
                TableName, FieldSQL,
                PageSize, PageNo, OrderBy, OrderType,
                SqlWhere, SQLUnique, IsCounts);

            return dtResult;
        }

        public void Hostel_BedLive_UpdateInHis(int CommID, string UserCode,
     long LiveID,
     long CustID, long BedID, string LiveDate, int LiveType,
     string ExitDate, int ExitType)
        {
            // Updates one occupancy history entry identified by LiveID, sending the customer, bed,
            // entry and exit dates and types together in one procedure call.
            DbParamters mParamters = new DbParamters();
            mParamters.CommandText = "Proc_Hostel_BedLive_UpdateInHis";

            mParamters.CommandType = CommandType.StoredProcedure;
            // The name list is split over two strings and joined with +, so a new parameter must
            // keep the comma at the join and match the Add calls in order.
            mParamters.ProcParamters = "@CommID,@UserCode,@LiveID,@CustID,@BedID,@LiveDate,"
                + "@LiveType,@ExitDate,@ExitType";

            mParamters.Add("CommID", CommID, System.Data.SqlDbType.Int);
            mParamters.Add("UserCode", UserCode, 20);
            mParamters.Add("LiveID", LiveID, System.Data.SqlDbType.BigInt);
            mParamters.Add("CustID", CustID, System.Data.SqlDbType.BigInt);
            mParamters.Add("BedID", BedID, System.Data.SqlDbType.BigInt);
            mParamters.Add("LiveDate", LiveDate, System.Data.SqlDbType.DateTime);
            // LiveType and ExitType go in as SmallInt, so both ints must fit between -32768 and
            // 32767.
            mParamters.Add("LiveType", LiveType, System.Data.SqlDbType.SmallInt);
            mParamters.Add("ExitDate", ExitDate, System.Data.SqlDbType.DateTime);
            mParamters.Add("ExitType", ExitType, System.Data.SqlDbType.SmallInt);

            DAccess.Excute(mParamters);

            Dispose();
        }

    }
}

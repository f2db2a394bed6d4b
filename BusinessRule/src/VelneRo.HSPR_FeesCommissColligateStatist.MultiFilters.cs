/*
 * Runs eleven stored procedures that each return one fee commission statistics table as a
 * DataTable, one procedure per kind of entry in the region names. Every public method follows the
 * same path: it copies its filter arguments into a new DbParamters, names a procedure whose name
 * is the method name prefixed with Proc_, runs it through DAccess.DataTable, calls the class's
 * Dispose and returns the captured table. The methods share no state of their own, only the
 * DAccess member and the Dispose method of the VelneRo instance. Seven methods also send IsHis,
 * and four do not, so their argument lists differ by that one trailing parameter.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;


using KernelDev.DataAccess;


namespace BusinessRule
{
    public partial class VelneRo
    {
        #region 费用提成统计表

        #region 多缴数据出费用提成统计表（实际走表）
        /// <summary>
        /// 多缴数据出费用提成统计表过滤（实际走表）
        /// </summary>
        /// <param name="CommID">月份编号</param>
        /// <param name="FeeDueDate1">费用日期（应收日期） 开始</param>
        /// <param name="FeeDueDate2">费用日期（应收日期） 结束</param>
        /// <param name="ChargeDate1">费用日期（到账日期） 开始</param>
        /// <param name="ChargeDate2">费用日期（到账日期） 结束</param>
        /// <param name="RegionSNums">地区类型</param>
        /// <param name="CustTypeID">客户类型ID</param>
        /// <param name="ChargeTypeID">收费类型ID</param>
        /// <param name="RoomState">合约状态</param>
        /// <param name="CustID">客户ID</param>
        /// <param name="RoomID">房间ID</param>
        /// <param name="BuildSNums">楼栋编号</param>
        /// <param name="CarparkIDs">车场ID</param>
        /// <param name="ListType">列表类型(0:简单列表 1:合计 2: 表头 )</param>
        /// <param name="FeesDateType">费用日期类型(1、应收日期；2、到账日期)</param>
        /// <param name="PeriodType">统计单位（只对ListType=3有效）1：天 2：周 3：月 4：季 5：年</param>
        /// <param name="OptUserCode">操作人</param>
        /// <param name="OptCode">操作码</param>
        /// <returns></returns>
        public DataTable HSPR_FeesCommissColligateStatist_MultiPrecReceFilter(int CommID, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, string RegionSNums, long CustTypeID, long ChargeTypeID, int RoomState, long CustID, long RoomID, string BuildSNums, string CarparkIDs, int ListType, int FeesDateType, string PeriodType, string OptUserCode, string OptCode,int IsHis)
        {
            // A new DbParamters is built on every call, so no parameter from an earlier query on
            // this instance can carry over into this one.
            DbParamters paramters = new DbParamters();

            // The procedure name is the method name with the Proc_ prefix. Renaming either one
            // breaks nothing at compile time, so a mismatch only shows up when the procedure is
            // called.
            paramters.CommandText = "Proc_HSPR_FeesCommissColligateStatist_MultiPrecReceFilter";
            // Marks CommandText as a stored procedure name rather than SQL text. The filters
            // therefore reach the server only as parameters and are never spliced into a query
            // string.
            paramters.CommandType = CommandType.StoredProcedure;
            // The list names the same nineteen parameters as the Add calls below, in the same
            // order, ending with @IsHis. If a parameter is added, removed or renamed, the list and
            // the Add calls must change together.
            paramters.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@RegionSNums,@CustTypeID,@ChargeTypeID,@RoomState,@CustID,@RoomID,@BuildSNums,@CarparkIDs,@ListType,@FeesDateType,@PeriodType,@OptUserCode,@OptCode,@IsHis";

            // CommID goes out as Int, which matches the 32-bit int argument, so any value the
            // caller can pass fits.
            paramters.Add("CommID", CommID, SqlDbType.Int);
            // The four date bounds arrive as strings but are tagged DateTime, so this method
            // neither parses nor checks them. Both the due-date pair and the charge-date pair are
            // sent on every call, whatever FeesDateType holds; the C# side does not choose between
            // them.
            paramters.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            paramters.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            paramters.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            paramters.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
            // The text filters RegionSNums, BuildSNums and CarparkIDs use the Add overload that
            // takes a number (2000) instead of a SqlDbType. They are passed through as given, with
            // no splitting or trimming here.
            paramters.Add("RegionSNums", RegionSNums, 2000);
            // The ID filters are C# long values sent as BigInt, which has the same 64-bit range,
            // so no narrowing happens.
            paramters.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            paramters.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            paramters.Add("RoomState", RoomState, SqlDbType.Int);
            paramters.Add("CustID", CustID, SqlDbType.BigInt);
            paramters.Add("RoomID", RoomID, SqlDbType.BigInt);
            paramters.Add("BuildSNums", BuildSNums, 2000);
            paramters.Add("CarparkIDs", CarparkIDs, 2000);
            // ListType and FeesDateType are int in C# but go out as SmallInt, so only values from
            // -32768 to 32767 fit. The documented codes (0 to 2 for ListType, 1 or 2 for
            // FeesDateType) are well inside that range. For example, a call with ListType 1 and
            // FeesDateType 2 sends exactly 1 and 2.
            paramters.Add("ListType", ListType, SqlDbType.SmallInt);
            paramters.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
            // PeriodType is a string in C# even though its documented values are the digits 1 to
            // 5. It is sent as text through the numbered overload (20) and is never converted to a
            // number here.
            paramters.Add("PeriodType", PeriodType, 20);
            paramters.Add("OptUserCode", OptUserCode, 20);
            // OptCode is a string tagged UniqueIdentifier, so it has to be text that can be read
            // as a GUID. This method does not check it.
            paramters.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);
            // IsHis is the nineteenth parameter, sent as SmallInt. It has no param entry in the
            // doc comment above, and the caller's int value goes through unchanged.
            paramters.Add("IsHis", IsHis, SqlDbType.SmallInt);

            // DAccess.DataTable runs the procedure with the parameters above. The returned table
            // is stored in show before anything is released.
            DataTable show = DAccess.DataTable(paramters);
            // Dispose runs only after the table is held in show. If it were moved above the
            // DAccess call, the instance would be disposed before the query ran.
            Dispose();
            // The caller receives the table exactly as the procedure produced it; no rows or
            // columns are changed here.
            return show;
        }


        /// <summary>
        /// 多缴冲抵出费用提成统计表过滤（实际走表）
        /// </summary>
        /// <param name="CommID">月份编号</param>
        /// <param name="FeeDueDate1">费用日期（应收日期） 开始</param>
        /// <param name="FeeDueDate2">费用日期（应收日期） 结束</param>
        /// <param name="ChargeDate1">费用日期（到账日期） 开始</param>
        /// <param name="ChargeDate2">费用日期（到账日期） 结束</param>
        /// <param name="RegionSNums">地区类型</param>
        /// <param name="CustTypeID">客户类型ID</param>
        /// <param name="ChargeTypeID">收费类型ID</param>
        /// <param name="RoomState">合约状态</param>
        /// <param name="CustID">客户ID</param>
        /// <param name="RoomID">房间ID</param>
        /// <param name="BuildSNums">楼栋编号</param>
        /// <param name="CarparkIDs">车场ID</param>
        /// <param name="ListType">列表类型(0:简单列表 1:合计 2: 表头 )</param>
        /// <param name="FeesDateType">费用日期类型(1、应收日期；2、到账日期)</param>
        /// <param name="PeriodType">统计单位（只对ListType=3有效）1：天 2：周 3：月 4：季 5：年</param>
        /// <param name="OptUserCode">操作人</param>
        /// <param name="OptCode">操作码</param>
        /// <returns></returns>
        public DataTable HSPR_FeesCommissColligateStatist_MultiPrecOffsetFilter(int CommID, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, string RegionSNums, long CustTypeID, long ChargeTypeID, int RoomState, long CustID, long RoomID, string BuildSNums, string CarparkIDs, int ListType, int FeesDateType, string PeriodType, string OptUserCode, string OptCode,int IsHis)
        {
            // Same pattern as the method above, with its own fresh DbParamters, but aimed at the
            // offset procedure.
            DbParamters paramters = new DbParamters();

            // Only the procedure name differs from MultiPrecReceFilter; the parameter names, types
            // and order are identical.
            paramters.CommandText = "Proc_HSPR_FeesCommissColligateStatist_MultiPrecOffsetFilter";
            paramters.CommandType = CommandType.StoredProcedure;
            // Nineteen names with @IsHis last, matching the Add calls one for one.
            paramters.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@RegionSNums,@CustTypeID,@ChargeTypeID,@RoomState,@CustID,@RoomID,@BuildSNums,@CarparkIDs,@ListType,@FeesDateType,@PeriodType,@OptUserCode,@OptCode,@IsHis";

            paramters.Add("CommID", CommID, SqlDbType.Int);
            // Both date ranges are forwarded as DateTime-tagged strings with no check that a start
            // date falls before its end date.
            paramters.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            paramters.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            paramters.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            paramters.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
            paramters.Add("RegionSNums", RegionSNums, 2000);
            paramters.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            paramters.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            paramters.Add("RoomState", RoomState, SqlDbType.Int);
            paramters.Add("CustID", CustID, SqlDbType.BigInt);
            paramters.Add("RoomID", RoomID, SqlDbType.BigInt);
            paramters.Add("BuildSNums", BuildSNums, 2000);
            paramters.Add("CarparkIDs", CarparkIDs, 2000);
            // ListType and FeesDateType are narrowed from int to SmallInt, as in every method
            // here.
            paramters.Add("ListType", ListType, SqlDbType.SmallInt);
            paramters.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
            paramters.Add("PeriodType", PeriodType, 20);
            paramters.Add("OptUserCode", OptUserCode, 20);
            paramters.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);
            // IsHis is sent as SmallInt, just as in the other six methods that take it.
            paramters.Add("IsHis", IsHis, SqlDbType.SmallInt);

            // The result is captured before Dispose, so the returned table stays usable.
            DataTable show = DAccess.DataTable(paramters);
            // Dispose is called on this VelneRo instance after every query, not only on failure.
            Dispose();
            return show;
        }

        /// <summary>
        /// 多缴冲抵出费用提成统计表（删除）过滤（实际走表）
        /// </summary>
        /// <param name="CommID">月份编号</param>
        /// <param name="FeeDueDate1">费用日期（应收日期） 开始</param>
        /// <param name="FeeDueDate2">费用日期（应收日期） 结束</param>
        /// <param name="ChargeDate1">费用日期（到账日期） 开始</param>
        /// <param name="ChargeDate2">费用日期（到账日期） 结束</param>
        /// <param name="RegionSNums">地区类型</param>
        /// <param name="CustTypeID">客户类型ID</param>
        /// <param name="ChargeTypeID">收费类型ID</param>
        /// <param name="RoomState">合约状态</param>
        /// <param name="CustID">客户ID</param>
        /// <param name="RoomID">房间ID</param>
        /// <param name="BuildSNums">楼栋编号</param>
        /// <param name="CarparkIDs">车场ID</param>
        /// <param name="ListType">列表类型(0:简单列表 1:合计 2: 表头 )</param>
        /// <param name="FeesDateType">费用日期类型(1、应收日期；2、到账日期)</param>
        /// <param name="PeriodType">统计单位（只对ListType=3有效）1：天 2：周 3：月 4：季 5：年</param>
        /// <param name="OptUserCode">操作人</param>
        /// <param name="OptCode">操作码</param>
        /// <returns></returns>
        public DataTable HSPR_FeesCommissColligateStatist_MultiPrecOffsetDelFilter(int CommID, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, string RegionSNums, long CustTypeID, long ChargeTypeID, int RoomState, long CustID, long RoomID, string BuildSNums, string CarparkIDs, int ListType, int FeesDateType, string PeriodType, string OptUserCode, string OptCode,int IsHis)
        {
            // Builds the parameters for the Del variant of the offset query. Its argument list is
            // the same as MultiPrecOffsetFilter's.
            DbParamters paramters = new DbParamters();

            // The name ends in DelFilter. This is the only difference from the method above, so
            // the two must be kept apart when either procedure changes.
            paramters.CommandText = "Proc_HSPR_FeesCommissColligateStatist_MultiPrecOffsetDelFilter";
            paramters.CommandType = CommandType.StoredProcedure;
            // Nineteen names again, including @IsHis, in the same order as the Add calls.
            paramters.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@RegionSNums,@CustTypeID,@ChargeTypeID,@RoomState,@CustID,@RoomID,@BuildSNums,@CarparkIDs,@ListType,@FeesDateType,@PeriodType,@OptUserCode,@OptCode,@IsHis";

            paramters.Add("CommID", CommID, SqlDbType.Int);
            // The date strings are not parsed here; any bad format only shows up once DAccess runs
            // the command.
            paramters.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            paramters.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            paramters.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            paramters.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
            paramters.Add("RegionSNums", RegionSNums, 2000);
            // CustTypeID, ChargeTypeID, CustID and RoomID all travel as BigInt, matching the long
            // arguments.
            paramters.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            paramters.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            paramters.Add("RoomState", RoomState, SqlDbType.Int);
            paramters.Add("CustID", CustID, SqlDbType.BigInt);
            paramters.Add("RoomID", RoomID, SqlDbType.BigInt);
            paramters.Add("BuildSNums", BuildSNums, 2000);
            paramters.Add("CarparkIDs", CarparkIDs, 2000);
            paramters.Add("ListType", ListType, SqlDbType.SmallInt);
            paramters.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
            paramters.Add("PeriodType", PeriodType, 20);
            paramters.Add("OptUserCode", OptUserCode, 20);
            // OptCode is tagged UniqueIdentifier, so the string must be in GUID form.
            paramters.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);
            // IsHis goes out as SmallInt, the last of the nineteen.
            paramters.Add("IsHis", IsHis, SqlDbType.SmallInt);

            // The query runs once per call, and its table is kept in show.
            DataTable show = DAccess.DataTable(paramters);
            // Dispose runs after the table is captured and before return, the same order as in
            // every method in this class.
            Dispose();
            return show;
        }
        #endregion

        #region 多缴减免出费用提成统计表（实际走表）
        /// <summary>
        /// 多缴减免冲抵出费用提成统计表过滤（实际走表）
        /// </summary>
        /// <param name="CommID">月份编号</param>
        /// <param name="FeeDueDate1">费用日期（应收日期） 开始</param>
        /// <param name="FeeDueDate2">费用日期（应收日期） 结束</param>
        /// <param name="ChargeDate1">费用日期（到账日期） 开始</param>
        /// <param name="ChargeDate2">费用日期（到账日期） 结束</param>
        /// <param name="RegionSNums">地区类型</param>
        /// <param name="CustTypeID">客户类型ID</param>
        /// <param name="ChargeTypeID">收费类型ID</param>
        /// <param name="RoomState">合约状态</param>
        /// <param name="CustID">客户ID</param>
        /// <param name="RoomID">房间ID</param>
        /// <param name="BuildSNums">楼栋编号</param>
        /// <param name="CarparkIDs">车场ID</param>
        /// <param name="ListType">列表类型(0:简单列表 1:合计 2: 表头 )</param>
        /// <param name="FeesDateType">费用日期类型(1、应收日期；2、到账日期)</param>
        /// <param name="PeriodType">统计单位（只对ListType=3有效）1：天 2：周 3：月 4：季 5：年</param>
        /// <param name="OptUserCode">操作人</param>
        /// <param name="OptCode">操作码</param>
        /// <returns></returns>
        public DataTable HSPR_FeesCommissColligateStatist_MultiWaivOffsetFilter(int CommID, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, string RegionSNums, long CustTypeID, long ChargeTypeID, int RoomState, long CustID, long RoomID, string BuildSNums, string CarparkIDs, int ListType, int FeesDateType, string PeriodType, string OptUserCode, string OptCode,int IsHis)
        {
            // Starts the waiver offset query with a new parameter set, built the same way as in
            // the Prec methods above.
            DbParamters paramters = new DbParamters();

            // Names the MultiWaivOffsetFilter procedure; apart from this name, the body matches
            // the Prec offset methods.
            paramters.CommandText = "Proc_HSPR_FeesCommissColligateStatist_MultiWaivOffsetFilter";
            paramters.CommandType = CommandType.StoredProcedure;
            // Nineteen parameter names end with @IsHis; keep them aligned with the Add sequence.
            paramters.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@RegionSNums,@CustTypeID,@ChargeTypeID,@RoomState,@CustID,@RoomID,@BuildSNums,@CarparkIDs,@ListType,@FeesDateType,@PeriodType,@OptUserCode,@OptCode,@IsHis";

            paramters.Add("CommID", CommID, SqlDbType.Int);
            paramters.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            // FeeDueDate2 is the upper bound of the due-date range. It is forwarded unchanged,
            // just like FeeDueDate1.
            paramters.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            paramters.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            paramters.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
            paramters.Add("RegionSNums", RegionSNums, 2000);
            paramters.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            paramters.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            paramters.Add("RoomState", RoomState, SqlDbType.Int);
            paramters.Add("CustID", CustID, SqlDbType.BigInt);
            paramters.Add("RoomID", RoomID, SqlDbType.BigInt);
            paramters.Add("BuildSNums", BuildSNums, 2000);
            paramters.Add("CarparkIDs", CarparkIDs, 2000);
            // ListType goes out as SmallInt; per the doc comment, 0 selects the simple list, 1 the
            // totals and 2 the header.
            paramters.Add("ListType", ListType, SqlDbType.SmallInt);
            paramters.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
            paramters.Add("PeriodType", PeriodType, 20);
            paramters.Add("OptUserCode", OptUserCode, 20);
            paramters.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);
            // IsHis is included here, unlike in the four methods further down.
            paramters.Add("IsHis", IsHis, SqlDbType.SmallInt);

            DataTable show = DAccess.DataTable(paramters);
            // Dispose follows the query and comes before the return.
            Dispose();
            return show;
        }

        /// <summary>
        /// Sends the same nineteen filter arguments as MultiWaivOffsetFilter, with the same
        /// meanings, to the Del form of the waiver offset procedure. It has no XML comment, so the
        /// parameter notes on the method above apply to it as well.
        /// </summary>
        public DataTable HSPR_FeesCommissColligateStatist_MultiWaivOffsetDelFilter(int CommID, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, string RegionSNums, long CustTypeID, long ChargeTypeID, int RoomState, long CustID, long RoomID, string BuildSNums, string CarparkIDs, int ListType, int FeesDateType, string PeriodType, string OptUserCode, string OptCode,int IsHis)
        {
            // A new DbParamters is created, as in every method, so this query shares no parameters
            // with the waiver offset call.
            DbParamters paramters = new DbParamters();

            // The procedure name ends in DelFilter; the parameters and types below are identical
            // to those of MultiWaivOffsetFilter.
            paramters.CommandText = "Proc_HSPR_FeesCommissColligateStatist_MultiWaivOffsetDelFilter";
            paramters.CommandType = CommandType.StoredProcedure;
            // The same nineteen names as the Add calls, in the same order, ending with @IsHis.
            paramters.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@RegionSNums,@CustTypeID,@ChargeTypeID,@RoomState,@CustID,@RoomID,@BuildSNums,@CarparkIDs,@ListType,@FeesDateType,@PeriodType,@OptUserCode,@OptCode,@IsHis";

            paramters.Add("CommID", CommID, SqlDbType.Int);
            paramters.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            paramters.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            paramters.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            paramters.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
            paramters.Add("RegionSNums", RegionSNums, 2000);
            paramters.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            paramters.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            paramters.Add("RoomState", RoomState, SqlDbType.Int);
            paramters.Add("CustID", CustID, SqlDbType.BigInt);
            paramters.Add("RoomID", RoomID, SqlDbType.BigInt);
            paramters.Add("BuildSNums", BuildSNums, 2000);
            paramters.Add("CarparkIDs", CarparkIDs, 2000);
            paramters.Add("ListType", ListType, SqlDbType.SmallInt);
            // FeesDateType 1 or 2, per the documented codes, is sent as SmallInt. The date pairs
            // above are sent regardless of its value.
            paramters.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
            paramters.Add("PeriodType", PeriodType, 20);
            paramters.Add("OptUserCode", OptUserCode, 20);
            paramters.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);
            // IsHis is forwarded as SmallInt without a range check.
            paramters.Add("IsHis", IsHis, SqlDbType.SmallInt);

            // The procedure result comes back as a single DataTable.
            DataTable show = DAccess.DataTable(paramters);
            // Disposing after the query keeps the same release order as every other method here.
            Dispose();
            return show;
        }
        #endregion

        #region 退款出费用提成统计表过滤（实际走表）
        /// <summary>
        /// 退款出费用提成统计表过滤（实际走表）
        /// </summary>
        /// <param name="CommID">月份编号</param>
        /// <param name="FeeDueDate1">费用日期（应收日期） 开始</param>
        /// <param name="FeeDueDate2">费用日期（应收日期） 结束</param>
        /// <param name="ChargeDate1">费用日期（到账日期） 开始</param>
        /// <param name="ChargeDate2">费用日期（到账日期） 结束</param>
        /// <param name="RegionSNums">地区类型</param>
        /// <param name="CustTypeID">客户类型ID</param>
        /// <param name="ChargeTypeID">收费类型ID</param>
        /// <param name="RoomState">合约状态</param>
        /// <param name="CustID">客户ID</param>
        /// <param name="RoomID">房间ID</param>
        /// <param name="BuildSNums">楼栋编号</param>
        /// <param name="CarparkIDs">车场ID</param>
        /// <param name="ListType">列表类型(0:简单列表 1:合计 2: 表头 )</param>
        /// <param name="FeesDateType">费用日期类型(1、应收日期；2、到账日期)</param>
        /// <param name="PeriodType">统计单位（只对ListType=3有效）1：天 2：周 3：月 4：季 5：年</param>
        /// <param name="OptUserCode">操作人</param>
        /// <param name="OptCode">操作码</param>
        /// <returns></returns>
        public DataTable HSPR_FeesCommissColligateStatist_MultiRefundFilter(int CommID, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, string RegionSNums, long CustTypeID, long ChargeTypeID, int RoomState, long CustID, long RoomID, string BuildSNums, string CarparkIDs, int ListType, int FeesDateType, string PeriodType, string OptUserCode, string OptCode,int IsHis)
        {
            // Builds the parameters for the refund query, again with a fresh instance.
            DbParamters paramters = new DbParamters();

            // Names the MultiRefundFilter procedure; the argument list is the shared
            // nineteen-parameter form.
            paramters.CommandText = "Proc_HSPR_FeesCommissColligateStatist_MultiRefundFilter";
            paramters.CommandType = CommandType.StoredProcedure;
            // The list and the Add calls both hold nineteen entries with @IsHis last.
            paramters.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@RegionSNums,@CustTypeID,@ChargeTypeID,@RoomState,@CustID,@RoomID,@BuildSNums,@CarparkIDs,@ListType,@FeesDateType,@PeriodType,@OptUserCode,@OptCode,@IsHis";

            paramters.Add("CommID", CommID, SqlDbType.Int);
            paramters.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            paramters.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            paramters.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            paramters.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
            // RegionSNums is passed through as a single string, with any multiple values left to
            // the procedure.
            paramters.Add("RegionSNums", RegionSNums, 2000);
            paramters.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            paramters.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            paramters.Add("RoomState", RoomState, SqlDbType.Int);
            paramters.Add("CustID", CustID, SqlDbType.BigInt);
            paramters.Add("RoomID", RoomID, SqlDbType.BigInt);
            paramters.Add("BuildSNums", BuildSNums, 2000);
            paramters.Add("CarparkIDs", CarparkIDs, 2000);
            paramters.Add("ListType", ListType, SqlDbType.SmallInt);
            paramters.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
            paramters.Add("PeriodType", PeriodType, 20);
            paramters.Add("OptUserCode", OptUserCode, 20);
            paramters.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);
            // IsHis is the last parameter here, as in each method that carries it.
            paramters.Add("IsHis", IsHis, SqlDbType.SmallInt);

            // Runs the refund procedure and keeps its table.
            DataTable show = DAccess.DataTable(paramters);
            // Dispose comes after the table is captured, so the caller still receives the rows.
            Dispose();
            return show;
        }

        /// <summary>
        /// 退款出费用提成统计表过滤（实际走表）
        /// </summary>
        /// <param name="CommID">月份编号</param>
        /// <param name="FeeDueDate1">费用日期（应收日期） 开始</param>
        /// <param name="FeeDueDate2">费用日期（应收日期） 结束</param>
        /// <param name="ChargeDate1">费用日期（到账日期） 开始</param>
        /// <param name="ChargeDate2">费用日期（到账日期） 结束</param>
        /// <param name="RegionSNums">地区类型</param>
        /// <param name="CustTypeID">客户类型ID</param>
        /// <param name="ChargeTypeID">收费类型ID</param>
        /// <param name="RoomState">合约状态</param>
        /// <param name="CustID">客户ID</param>
        /// <param name="RoomID">房间ID</param>
        /// <param name="BuildSNums">楼栋编号</param>
        /// <param name="CarparkIDs">车场ID</param>
        /// <param name="ListType">列表类型(0:简单列表 1:合计 2: 表头 )</param>
        /// <param name="FeesDateType">费用日期类型(1、应收日期；2、到账日期)</param>
        /// <param name="PeriodType">统计单位（只对ListType=3有效）1：天 2：周 3：月 4：季 5：年</param>
        /// <param name="OptUserCode">操作人</param>
        /// <param name="OptCode">操作码</param>
        /// <returns></returns>
        public DataTable HSPR_FeesCommissColligateStatist_MultiPrecRefundFilter(int CommID, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, string RegionSNums, long CustTypeID, long ChargeTypeID, int RoomState, long CustID, long RoomID, string BuildSNums, string CarparkIDs, int ListType, int FeesDateType, string PeriodType, string OptUserCode, string OptCode,int IsHis)
        {
            // MultiPrecRefundFilter shares its doc comment text with MultiRefundFilter above but
            // builds parameters for a different procedure.
            DbParamters paramters = new DbParamters();

            // The procedure name includes Prec, which is what separates it from the previous
            // method; the inputs are the same.
            paramters.CommandText = "Proc_HSPR_FeesCommissColligateStatist_MultiPrecRefundFilter";
            paramters.CommandType = CommandType.StoredProcedure;
            // Nineteen names, including @IsHis, in the same order as below.
            paramters.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@RegionSNums,@CustTypeID,@ChargeTypeID,@RoomState,@CustID,@RoomID,@BuildSNums,@CarparkIDs,@ListType,@FeesDateType,@PeriodType,@OptUserCode,@OptCode,@IsHis";

            paramters.Add("CommID", CommID, SqlDbType.Int);
            paramters.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            paramters.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            paramters.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            paramters.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
            paramters.Add("RegionSNums", RegionSNums, 2000);
            paramters.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            paramters.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            paramters.Add("RoomState", RoomState, SqlDbType.Int);
            paramters.Add("CustID", CustID, SqlDbType.BigInt);
            paramters.Add("RoomID", RoomID, SqlDbType.BigInt);
            paramters.Add("BuildSNums", BuildSNums, 2000);
            // CarparkIDs uses the numbered Add overload like the other text filters and is not
            // split here.
            paramters.Add("CarparkIDs", CarparkIDs, 2000);
            paramters.Add("ListType", ListType, SqlDbType.SmallInt);
            paramters.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
            paramters.Add("PeriodType", PeriodType, 20);
            paramters.Add("OptUserCode", OptUserCode, 20);
            paramters.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);
            // This is the last method that sends IsHis; the four that follow do not take it.
            paramters.Add("IsHis", IsHis, SqlDbType.SmallInt);

            // Runs the query through DAccess and keeps the resulting table.
            DataTable show = DAccess.DataTable(paramters);
            // Dispose follows, in the same order as in the earlier methods.
            Dispose();
            return show;
        }
        #endregion

        #region 多缴支出费用提成统计表过滤（实际走表）
        /// <summary>
        /// 多缴支出费用提成统计表过滤（实际走表）
        /// </summary>
        /// <param name="CommID">月份编号</param>
        /// <param name="FeeDueDate1">费用日期（应收日期） 开始</param>
        /// <param name="FeeDueDate2">费用日期（应收日期） 结束</param>
        /// <param name="ChargeDate1">费用日期（到账日期） 开始</param>
        /// <param name="ChargeDate2">费用日期（到账日期） 结束</param>
        /// <param name="RegionSNums">地区类型</param>
        /// <param name="CustTypeID">客户类型ID</param>
        /// <param name="ChargeTypeID">收费类型ID</param>
        /// <param name="RoomState">合约状态</param>
        /// <param name="CustID">客户ID</param>
        /// <param name="RoomID">房间ID</param>
        /// <param name="BuildSNums">楼栋编号</param>
        /// <param name="CarparkIDs">车场ID</param>
        /// <param name="ListType">列表类型(0:简单列表 1:合计 2: 表头 )</param>
        /// <param name="FeesDateType">费用日期类型(1、应收日期；2、到账日期)</param>
        /// <param name="PeriodType">统计单位（只对ListType=3有效）1：天 2：周 3：月 4：季 5：年</param>
        /// <param name="OptUserCode">操作人</param>
        /// <param name="OptCode">操作码</param>
        /// <returns></returns>
        public DataTable HSPR_FeesCommissColligateStatist_MultiExpenseFilter(int CommID, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, string RegionSNums, long CustTypeID, long ChargeTypeID, int RoomState, long CustID, long RoomID, string BuildSNums, string CarparkIDs, int ListType, int FeesDateType, string PeriodType, string OptUserCode, string OptCode)
        {
            // The expense query takes no IsHis argument, so its parameter set stops at OptCode.
            DbParamters paramters = new DbParamters();

            // Names the MultiExpenseFilter procedure.
            paramters.CommandText = "Proc_HSPR_FeesCommissColligateStatist_MultiExpenseFilter";
            paramters.CommandType = CommandType.StoredProcedure;
            // Only eighteen names, with no @IsHis. Adding IsHis here would also require a new
            // method argument and a matching Add call.
            paramters.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@RegionSNums,@CustTypeID,@ChargeTypeID,@RoomState,@CustID,@RoomID,@BuildSNums,@CarparkIDs,@ListType,@FeesDateType,@PeriodType,@OptUserCode,@OptCode";

            paramters.Add("CommID", CommID, SqlDbType.Int);
            // The due-date and charge-date strings are forwarded as DateTime-tagged values without
            // validation.
            paramters.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            paramters.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            paramters.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            paramters.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
            paramters.Add("RegionSNums", RegionSNums, 2000);
            paramters.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            paramters.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            paramters.Add("RoomState", RoomState, SqlDbType.Int);
            paramters.Add("CustID", CustID, SqlDbType.BigInt);
            paramters.Add("RoomID", RoomID, SqlDbType.BigInt);
            paramters.Add("BuildSNums", BuildSNums, 2000);
            paramters.Add("CarparkIDs", CarparkIDs, 2000);
            paramters.Add("ListType", ListType, SqlDbType.SmallInt);
            // FeesDateType is narrowed to SmallInt as in the other methods.
            paramters.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
            paramters.Add("PeriodType", PeriodType, 20);
            paramters.Add("OptUserCode", OptUserCode, 20);
            // OptCode is the last parameter here, because this method has no IsHis.
            paramters.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);

            // Returns the expense table from DAccess before disposal.
            DataTable show = DAccess.DataTable(paramters);
            // Dispose runs here as well, after the result is held in show.
            Dispose();
            return show;
        }

        /// <summary>
        /// 多缴支出（还原）费用提成统计表过滤（实际走表）
        /// </summary>
        /// <param name="CommID">月份编号</param>
        /// <param name="FeeDueDate1">费用日期（应收日期） 开始</param>
        /// <param name="FeeDueDate2">费用日期（应收日期） 结束</param>
        /// <param name="ChargeDate1">费用日期（到账日期） 开始</param>
        /// <param name="ChargeDate2">费用日期（到账日期） 结束</param>
        /// <param name="RegionSNums">地区类型</param>
        /// <param name="CustTypeID">客户类型ID</param>
        /// <param name="ChargeTypeID">收费类型ID</param>
        /// <param name="RoomState">合约状态</param>
        /// <param name="CustID">客户ID</param>
        /// <param name="RoomID">房间ID</param>
        /// <param name="BuildSNums">楼栋编号</param>
        /// <param name="CarparkIDs">车场ID</param>
        /// <param name="ListType">列表类型(0:简单列表 1:合计 2: 表头 )</param>
        /// <param name="FeesDateType">费用日期类型(1、应收日期；2、到账日期)</param>
        /// <param name="PeriodType">统计单位（只对ListType=3有效）1：天 2：周 3：月 4：季 5：年</param>
        /// <param name="OptUserCode">操作人</param>
        /// <param name="OptCode">操作码</param>
        /// <returns></returns>
        public DataTable HSPR_FeesCommissColligateStatist_MultiExpenseRedoFilter(int CommID, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, string RegionSNums, long CustTypeID, long ChargeTypeID, int RoomState, long CustID, long RoomID, string BuildSNums, string CarparkIDs, int ListType, int FeesDateType, string PeriodType, string OptUserCode, string OptCode)
        {
            // The Redo variant of the expense query uses the same eighteen arguments as
            // MultiExpenseFilter.
            DbParamters paramters = new DbParamters();

            // Its procedure name ends in RedoFilter; the parameter set is otherwise identical to
            // the method above.
            paramters.CommandText = "Proc_HSPR_FeesCommissColligateStatist_MultiExpenseRedoFilter";
            paramters.CommandType = CommandType.StoredProcedure;
            // Eighteen names with no @IsHis, matching the Add calls that follow.
            paramters.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@RegionSNums,@CustTypeID,@ChargeTypeID,@RoomState,@CustID,@RoomID,@BuildSNums,@CarparkIDs,@ListType,@FeesDateType,@PeriodType,@OptUserCode,@OptCode";

            paramters.Add("CommID", CommID, SqlDbType.Int);
            paramters.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            paramters.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            paramters.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            paramters.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
            paramters.Add("RegionSNums", RegionSNums, 2000);
            paramters.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            paramters.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            paramters.Add("RoomState", RoomState, SqlDbType.Int);
            paramters.Add("CustID", CustID, SqlDbType.BigInt);
            paramters.Add("RoomID", RoomID, SqlDbType.BigInt);
            paramters.Add("BuildSNums", BuildSNums, 2000);
            paramters.Add("CarparkIDs", CarparkIDs, 2000);
            // ListType is sent as SmallInt; the documented codes 0 to 2 fit easily.
            paramters.Add("ListType", ListType, SqlDbType.SmallInt);
            paramters.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
            paramters.Add("PeriodType", PeriodType, 20);
            paramters.Add("OptUserCode", OptUserCode, 20);
            // The parameter list ends with OptCode, tagged UniqueIdentifier.
            paramters.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);

            // Captures the Redo result table.
            DataTable show = DAccess.DataTable(paramters);
            // Dispose comes after the query, as everywhere in this class.
            Dispose();
            return show;
        }
        #endregion

        #region 费用冲抵出费用提成统计表
        /// <summary>
        /// 费用冲抵出费用提成统计表过滤（实际走表）
        /// </summary>
        /// <param name="CommID">月份编号</param>
        /// <param name="FeeDueDate1">费用日期（应收日期） 开始</param>
        /// <param name="FeeDueDate2">费用日期（应收日期） 结束</param>
        /// <param name="ChargeDate1">费用日期（到账日期） 开始</param>
        /// <param name="ChargeDate2">费用日期（到账日期） 结束</param>
        /// <param name="RegionSNums">地区类型</param>
        /// <param name="CustTypeID">客户类型ID</param>
        /// <param name="ChargeTypeID">收费类型ID</param>
        /// <param name="RoomState">合约状态</param>
        /// <param name="CustID">客户ID</param>
        /// <param name="RoomID">房间ID</param>
        /// <param name="BuildSNums">楼栋编号</param>
        /// <param name="CarparkIDs">车场ID</param>
        /// <param name="ListType">列表类型(0:简单列表 1:合计 2: 表头 )</param>
        /// <param name="FeesDateType">费用日期类型(1、应收日期；2、到账日期)</param>
        /// <param name="PeriodType">统计单位（只对ListType=3有效）1：天 2：周 3：月 4：季 5：年</param>
        /// <param name="OptUserCode">操作人</param>
        /// <param name="OptCode">操作码</param>
        /// <returns></returns>
        public DataTable HSPR_FeesCommissColligateStatist_MultiPrecFilter(int CommID, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, string RegionSNums, long CustTypeID, long ChargeTypeID, int RoomState, long CustID, long RoomID, string BuildSNums, string CarparkIDs, int ListType, int FeesDateType, string PeriodType, string OptUserCode, string OptCode)
        {
            // Builds parameters for MultiPrecFilter, which also has no IsHis.
            DbParamters paramters = new DbParamters();

            // Note that MultiPrecFilter is a different procedure from MultiPrecReceFilter and
            // MultiPrecRefundFilter, even though the names start the same way.
            paramters.CommandText = "Proc_HSPR_FeesCommissColligateStatist_MultiPrecFilter";
            paramters.CommandType = CommandType.StoredProcedure;
            // Eighteen names in the same order as the Add calls, with no @IsHis.
            paramters.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@RegionSNums,@CustTypeID,@ChargeTypeID,@RoomState,@CustID,@RoomID,@BuildSNums,@CarparkIDs,@ListType,@FeesDateType,@PeriodType,@OptUserCode,@OptCode";

            paramters.Add("CommID", CommID, SqlDbType.Int);
            paramters.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            paramters.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            paramters.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            paramters.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
            // RegionSNums, BuildSNums and CarparkIDs go through the numbered overload (2000) as in
            // every method.
            paramters.Add("RegionSNums", RegionSNums, 2000);
            paramters.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            paramters.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            paramters.Add("RoomState", RoomState, SqlDbType.Int);
            paramters.Add("CustID", CustID, SqlDbType.BigInt);
            paramters.Add("RoomID", RoomID, SqlDbType.BigInt);
            paramters.Add("BuildSNums", BuildSNums, 2000);
            paramters.Add("CarparkIDs", CarparkIDs, 2000);
            paramters.Add("ListType", ListType, SqlDbType.SmallInt);
            paramters.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
            paramters.Add("PeriodType", PeriodType, 20);
            paramters.Add("OptUserCode", OptUserCode, 20);
            // OptCode is the final parameter for this procedure.
            paramters.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);

            // Runs MultiPrecFilter and keeps its table.
            DataTable show = DAccess.DataTable(paramters);
            // Dispose runs only after the result has been captured.
            Dispose();
            return show;
        }
        #endregion

        #region 预收冲费用提成统计表
        /// <summary>
        /// 预收冲费用提成统计表过滤（实际走表）
        /// </summary>
        /// <param name="CommID">月份编号</param>
        /// <param name="FeeDueDate1">费用日期（应收日期） 开始</param>
        /// <param name="FeeDueDate2">费用日期（应收日期） 结束</param>
        /// <param name="ChargeDate1">费用日期（到账日期） 开始</param>
        /// <param name="ChargeDate2">费用日期（到账日期） 结束</param>
        /// <param name="RegionSNums">地区类型</param>
        /// <param name="CustTypeID">客户类型ID</param>
        /// <param name="ChargeTypeID">收费类型ID</param>
        /// <param name="RoomState">合约状态</param>
        /// <param name="CustID">客户ID</param>
        /// <param name="RoomID">房间ID</param>
        /// <param name="BuildSNums">楼栋编号</param>
        /// <param name="CarparkIDs">车场ID</param>
        /// <param name="ListType">列表类型(0:简单列表 1:合计 2: 表头 )</param>
        /// <param name="FeesDateType">费用日期类型(1、应收日期；2、到账日期)</param>
        /// <param name="PeriodType">统计单位（只对ListType=3有效）1：天 2：周 3：月 4：季 5：年</param>
        /// <param name="OptUserCode">操作人</param>
        /// <param name="OptCode">操作码</param>
        /// <returns></returns>
        public DataTable HSPR_FeesCommissColligateStatist_MultiPreCostsFilter(int CommID, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, string RegionSNums, long CustTypeID, long ChargeTypeID, int RoomState, long CustID, long RoomID, string BuildSNums, string CarparkIDs, int ListType, int FeesDateType, string PeriodType, string OptUserCode, string OptCode)
        {
            // Builds parameters for the last query, MultiPreCostsFilter, which uses the
            // eighteen-argument form without IsHis.
            DbParamters paramters = new DbParamters();

            // The procedure name spells PreCosts, not Prec; it is the only procedure here with
            // that spelling.
            paramters.CommandText = "Proc_HSPR_FeesCommissColligateStatist_MultiPreCostsFilter";
            paramters.CommandType = CommandType.StoredProcedure;
            // The same eighteen names as MultiPrecFilter, kept in the same order as the Add calls
            // below.
            paramters.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@RegionSNums,@CustTypeID,@ChargeTypeID,@RoomState,@CustID,@RoomID,@BuildSNums,@CarparkIDs,@ListType,@FeesDateType,@PeriodType,@OptUserCode,@OptCode";

            paramters.Add("CommID", CommID, SqlDbType.Int);
            paramters.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            paramters.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            paramters.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            paramters.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
            paramters.Add("RegionSNums", RegionSNums, 2000);
            paramters.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            paramters.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            paramters.Add("RoomState", RoomState, SqlDbType.Int);
            paramters.Add("CustID", CustID, SqlDbType.BigInt);
            paramters.Add("RoomID", RoomID, SqlDbType.BigInt);
            paramters.Add("BuildSNums", BuildSNums, 2000);
            paramters.Add("CarparkIDs", CarparkIDs, 2000);
            paramters.Add("ListType", ListType, SqlDbType.SmallInt);
            // FeesDateType goes out as SmallInt, and both date ranges are still sent whatever its
            // value.
            paramters.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
            paramters.Add("PeriodType", PeriodType, 20);
            paramters.Add("OptUserCode", OptUserCode, 20);
            // OptCode closes the parameter set; there is no IsHis for this procedure.
            paramters.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);

            // DAccess runs MultiPreCostsFilter and returns its table.
            DataTable show = DAccess.DataTable(paramters);
            // Dispose follows the query, matching the order used by all eleven methods.
            Dispose();
            // The table is returned as the procedure produced it.
            return show;
        }
        #endregion

        #endregion

     
     
    }//End Class
}//End NameSpace

/*
 * Runs a family of month-fee statistics filters. Each public method packs one filter set into a
 * new DbParamters, names one stored procedure, runs it through this.DAccess.DataTable and returns
 * the DataTable it gets back. No parameter state is shared between calls; the methods share only
 * DAccess and the Dispose call each makes after reading its table. There are three signatures. The
 * due filter adds RoomStates for 19 parameters; seven filters add a trailing IsHis for 19; the
 * paid, advance-paid and expense filters use the 18-parameter core alone.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using KernelDev.DataAccess;

namespace BusinessRule
{
    public partial class VelneRo
    {
        /// <summary>
        /// 高础财务模块统计分析表-月收费应收筛选(公司,账单月,收费月,楼栋,车位)
        /// </summary>
        /// <param name="CommID">公司ID</param>
        /// <param name="FeeDueDate1">账单日期</param>
        /// <param name="FeeDueDate2">账单日期</param>
        /// <param name="ChargeDate1">收费日期</param>
        /// <param name="ChargeDate2">收费日期</param>
        /// <param name="RegionSNum">片区排序号</param>
        /// <param name="CustTypeID">用户类型ID</param>
        /// <param name="ChargeTypeID">收费项目ID</param>
        /// <param name="RoomState">租售状态,0:空置,1:已租,2:已售</param>
        /// <param name="CustID">客户ID</param>
        /// <param name="RoomID">房间ID</param>
        /// <param name="BuildSNums">楼栋排序号</param>
        /// <param name="CarparkIDs">车位ID</param>
        /// <param name="RoomStates">物业类型,1:住宅,2:商铺,3:公寓,4:别墅,5:车位</param>
        /// <param name="ListType">列表类型</param>
        /// <param name="FeesDateType">费用日期类型,1:收费日期,2:记录日期,3:账单日期</param>
        /// <param name="PeriodType">费用日期</param>
        /// <param name="OptUserCode">操作员编码(暂空)</param>
        /// <param name="OptCode">权限指令编码</param>
        /// <returns></returns>
        public DataTable HSPR_FeesCorpCommissColligateSecStatist_MultiDueFilter(int CommID, string FeeDueDate1, string FeeDueDate2, string ChargeDate1
            , string ChargeDate2, int RegionSNum, long CustTypeID, long ChargeTypeID, int RoomState, long CustID, long RoomID, string BuildSNums, string CarparkIDs, string RoomStates
            , int ListType, int FeesDateType, string PeriodType, string OptUserCode, string OptCode)
        {
            // A fresh DbParamters is built on every call, so filters set for one query cannot leak
            // into the next, even when several of these methods run one after another from the
            // same caller.
            DbParamters _dbParamters = new DbParamters();
            // Apart from the parameter list, this procedure name is what sets this method apart
            // from its siblings. If the procedure is renamed in the database, this string has to
            // change with it.
            _dbParamters.CommandText = "Proc_HSPR_FeesCorpCommissColligateSecStatist_MultiDueFilter";
            _dbParamters.CommandType = CommandType.StoredProcedure;
            // ProcParamters lists 19 names, each with a leading @, in the same order as the Add
            // calls below register them without the @. A new filter therefore belongs in both
            // places, at the same position, or the two lists drift apart.
            _dbParamters.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@RegionSNum,@CustTypeID,@ChargeTypeID,@RoomState,@CustID,@RoomID,@BuildSNums,@CarparkIDs,@RoomStates,@ListType,@FeesDateType,@PeriodType,@OptUserCode,@OptCode";
            _dbParamters.Add("CommID", CommID, SqlDbType.Int);
            // The four date bounds are strings declared as SqlDbType.DateTime, so each text value
            // is expected in a form convertible to a date. FeeDueDate1 and FeeDueDate2 bound the
            // bill date; ChargeDate1 and ChargeDate2 bound the charge date. No check is made here
            // that the first of a pair is not later than the second.
            _dbParamters.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            _dbParamters.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            _dbParamters.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            _dbParamters.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
            // RegionSNum is an int sent as Int, and the four long IDs below are sent as BigInt.
            // RoomState is an int but is also declared BigInt, which widens without loss: a
            // RoomState of 2 arrives as 2.
            _dbParamters.Add("RegionSNum", RegionSNum, SqlDbType.Int);
            _dbParamters.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            _dbParamters.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            _dbParamters.Add("RoomState", RoomState, SqlDbType.BigInt);
            _dbParamters.Add("CustID", CustID, SqlDbType.BigInt);
            _dbParamters.Add("RoomID", RoomID, SqlDbType.BigInt);
            // These calls pass the number 2000 where the typed calls pass a SqlDbType, so a
            // different Add overload is used, with 2000 as the given size. BuildSNums, CarparkIDs
            // and RoomStates each travel as one string despite their plural names, and no length
            // check is made before the call.
            _dbParamters.Add("BuildSNums", BuildSNums, 2000);
            _dbParamters.Add("CarparkIDs", CarparkIDs, 2000);
            // RoomStates is added only in this method; the other ten filters in the class do not
            // take it. Calls cannot be switched between this filter and its siblings without
            // dropping this argument.
            _dbParamters.Add("RoomStates", RoomStates, 2000);
            // ListType and FeesDateType are ints sent as SmallInt. The doc comment maps
            // FeesDateType 1, 2 and 3 to charge, record and bill date; for example, 3 selects the
            // bill date. Any other number is forwarded unchanged, because nothing here validates
            // it.
            _dbParamters.Add("ListType", ListType, SqlDbType.SmallInt);
            _dbParamters.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
            // PeriodType and OptUserCode use the sized overload with 20. OptCode is declared
            // UniqueIdentifier, so its string is expected in GUID form. These three close the list
            // in the same order as the last three ProcParamters names.
            _dbParamters.Add("PeriodType", PeriodType, 20);
            _dbParamters.Add("OptUserCode", OptUserCode, 20);
            _dbParamters.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);
            // The query runs here and the result is stored in a local variable. The table
            // reference is therefore already held when Dispose runs on the next line.
            DataTable _dt = this.DAccess.DataTable(_dbParamters);
            // Dispose is called on this object, not on the returned table. After a successful call
            // the instance has been disposed. If DataTable throws, there is no try/finally, so
            // this line is skipped and the exception reaches the caller.
            this.Dispose();
            return _dt;
        }

        /// <summary>
        /// 高础财务模块统计分析表-月收费收款筛选(公司,账单月,收费月,楼栋,车位)
        /// </summary>
        /// <param name="CommID">公司ID</param>
        /// <param name="FeeDueDate1">账单日期</param>
        /// <param name="FeeDueDate2">账单日期</param>
        /// <param name="ChargeDate1">收费日期</param>
        /// <param name="ChargeDate2">收费日期</param>
        /// <param name="RegionSNum">片区排序号</param>
        /// <param name="CustTypeID">用户类型ID</param>
        /// <param name="ChargeTypeID">收费项目ID</param>
        /// <param name="RoomState">租售状态,0:空置,1:已租,2:已售</param>
        /// <param name="CustID">客户ID</param>
        /// <param name="RoomID">房间ID</param>
        /// <param name="BuildSNums">楼栋排序号</param>
        /// <param name="CarparkIDs">车位ID</param>
        /// <param name="ListType">列表类型</param>
        /// <param name="FeesDateType">费用日期类型,1:收费日期,2:记录日期,3:账单日期</param>
        /// <param name="PeriodType">费用日期</param>
        /// <param name="OptUserCode">操作员编码(暂空)</param>
        /// <param name="OptCode">权限指令编码</param>
        /// <returns></returns>
        public DataTable HSPR_FeesCorpCommissColligateSecStatist_MultiPaidFilter(int CommID, string FeeDueDate1, string FeeDueDate2, string ChargeDate1
            , string ChargeDate2, int RegionSNum, long CustTypeID, long ChargeTypeID, int RoomState, long CustID, long RoomID, string BuildSNums, string CarparkIDs
            , int ListType, int FeesDateType, string PeriodType, string OptUserCode, string OptCode)
        {
            // This has the same shape as the due filter but takes 18 parameters: RoomStates is
            // absent, and nothing else changes in name or type. The advance-paid and expense
            // filters below share this exact argument list.
            DbParamters _dbParamters = new DbParamters();
            // All row selection is left to the named procedure. This method only forwards its
            // arguments and returns whatever table comes back, with no filtering or
            // post-processing on the C# side.
            _dbParamters.CommandText = "Proc_HSPR_FeesCorpCommissColligateSecStatist_MultiPaidFilter";
            _dbParamters.CommandType = CommandType.StoredProcedure;
            // The list omits @RoomStates, so @ListType follows @CarparkIDs directly. The Add
            // sequence below keeps the same gap, which keeps the two lists aligned position by
            // position.
            _dbParamters.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@RegionSNum,@CustTypeID,@ChargeTypeID,@RoomState,@CustID,@RoomID,@BuildSNums,@CarparkIDs,@ListType,@FeesDateType,@PeriodType,@OptUserCode,@OptCode";
            _dbParamters.Add("CommID", CommID, SqlDbType.Int);
            // The date strings pass through as given, typed DateTime. An empty or malformed string
            // is not caught in this method; whatever happens to it happens when the parameter is
            // used.
            _dbParamters.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            _dbParamters.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            _dbParamters.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            _dbParamters.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
            _dbParamters.Add("RegionSNum", RegionSNum, SqlDbType.Int);
            _dbParamters.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            _dbParamters.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            // As in every method of the class, RoomState is an int widened into a BigInt
            // parameter. The doc comment gives 0, 1 and 2 as vacant, rented and sold.
            _dbParamters.Add("RoomState", RoomState, SqlDbType.BigInt);
            _dbParamters.Add("CustID", CustID, SqlDbType.BigInt);
            _dbParamters.Add("RoomID", RoomID, SqlDbType.BigInt);
            // BuildSNums and CarparkIDs use the size-2000 overload. Each is a single string
            // holding whatever building or car-park selection the caller built.
            _dbParamters.Add("BuildSNums", BuildSNums, 2000);
            _dbParamters.Add("CarparkIDs", CarparkIDs, 2000);
            _dbParamters.Add("ListType", ListType, SqlDbType.SmallInt);
            _dbParamters.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
            _dbParamters.Add("PeriodType", PeriodType, 20);
            _dbParamters.Add("OptUserCode", OptUserCode, 20);
            // OptCode is the last value added, matching the final @OptCode in ProcParamters. Its
            // UniqueIdentifier type means the string must read as a GUID.
            _dbParamters.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);
            // The result is fetched and held before this instance is disposed, the same order as
            // in the due filter.
            DataTable _dt = this.DAccess.DataTable(_dbParamters);
            // Because the instance is disposed here, any further call on the same object runs
            // after Dispose.
            this.Dispose();
            return _dt;
        }

        /// <summary>
        /// 高础财务模块统计分析表-月收费预存筛选(公司,账单月,收费月,楼栋,车位)
        /// </summary>
        /// <param name="CommID">公司ID</param>
        /// <param name="FeeDueDate1">账单日期</param>
        /// <param name="FeeDueDate2">账单日期</param>
        /// <param name="ChargeDate1">收费日期</param>
        /// <param name="ChargeDate2">收费日期</param>
        /// <param name="RegionSNum">片区排序号</param>
        /// <param name="CustTypeID">用户类型ID</param>
        /// <param name="ChargeTypeID">收费项目ID</param>
        /// <param name="RoomState">租售状态,0:空置,1:已租,2:已售</param>
        /// <param name="CustID">客户ID</param>
        /// <param name="RoomID">房间ID</param>
        /// <param name="BuildSNums">楼栋排序号</param>
        /// <param name="CarparkIDs">车位ID</param>
        /// <param name="ListType">列表类型</param>
        /// <param name="FeesDateType">费用日期类型,1:收费日期,2:记录日期,3:账单日期</param>
        /// <param name="PeriodType">费用日期</param>
        /// <param name="OptUserCode">操作员编码(暂空)</param>
        /// <param name="OptCode">权限指令编码</param>
        /// <returns></returns>
        public DataTable HSPR_FeesCorpCommissColligateSecStatist_MultiAdvancePaidFilter(int CommID, string FeeDueDate1, string FeeDueDate2, string ChargeDate1
            , string ChargeDate2, int RegionSNum, long CustTypeID, long ChargeTypeID, int RoomState, long CustID, long RoomID, string BuildSNums, string CarparkIDs
            , int ListType, int FeesDateType, string PeriodType, string OptUserCode, string OptCode)
        {
            // The parameters match the paid filter name for name, type for type and position for
            // position. Only CommandText differs, so the two methods can be kept in step by
            // editing them side by side.
            DbParamters _dbParamters = new DbParamters();
            // Only this procedure name separates this method from the paid and expense filters.
            // Pointing it at another procedure with a different parameter list would desynchronise
            // it from the Add calls below.
            _dbParamters.CommandText = "Proc_HSPR_FeesCorpCommissColligateSecStatist_MultiAdvancePaidFilter";
            _dbParamters.CommandType = CommandType.StoredProcedure;
            // Like the paid filter, this list has 18 names and no @RoomStates. Its order runs from
            // the company and date bounds, through the scalar IDs and string filters, to the list
            // and date settings and operator codes.
            _dbParamters.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@RegionSNum,@CustTypeID,@ChargeTypeID,@RoomState,@CustID,@RoomID,@BuildSNums,@CarparkIDs,@ListType,@FeesDateType,@PeriodType,@OptUserCode,@OptCode";
            _dbParamters.Add("CommID", CommID, SqlDbType.Int);
            // FeeDueDate2 is the upper bill-date bound, paired with FeeDueDate1 just above. Both
            // strings are declared DateTime, like the charge-date pair that follows.
            _dbParamters.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            _dbParamters.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            _dbParamters.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            _dbParamters.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
            _dbParamters.Add("RegionSNum", RegionSNum, SqlDbType.Int);
            _dbParamters.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            // ChargeTypeID is a long sent as BigInt. A single value selects one charge item; the
            // signature gives no way to pass several.
            _dbParamters.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            _dbParamters.Add("RoomState", RoomState, SqlDbType.BigInt);
            _dbParamters.Add("CustID", CustID, SqlDbType.BigInt);
            _dbParamters.Add("RoomID", RoomID, SqlDbType.BigInt);
            // The building selection goes as one sized string of up to the declared 2000, the same
            // as in every sibling filter.
            _dbParamters.Add("BuildSNums", BuildSNums, 2000);
            _dbParamters.Add("CarparkIDs", CarparkIDs, 2000);
            _dbParamters.Add("ListType", ListType, SqlDbType.SmallInt);
            // FeesDateType picks which date the ranges apply to, as listed in the doc comment. The
            // value is passed as SmallInt with no range check, so 0 or 4 is sent as is.
            _dbParamters.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
            _dbParamters.Add("PeriodType", PeriodType, 20);
            _dbParamters.Add("OptUserCode", OptUserCode, 20);
            // The operator code goes as a UniqueIdentifier, while OptUserCode just above goes as a
            // size-20 string. The two are distinct values with distinct types.
            _dbParamters.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);
            // The table from DAccess is returned unchanged: no columns are renamed, and no rows
            // are sorted or removed in C#.
            DataTable _dt = this.DAccess.DataTable(_dbParamters);
            this.Dispose();
            return _dt;
        }

        /// <summary>
        /// 高础财务模块统计分析表-月收费预收冲抵筛选(公司,账单月,收费月,楼栋,车位)
        /// </summary>
        /// <param name="CommID">公司ID</param>
        /// <param name="FeeDueDate1">账单日期</param>
        /// <param name="FeeDueDate2">账单日期</param>
        /// <param name="ChargeDate1">收费日期</param>
        /// <param name="ChargeDate2">收费日期</param>
        /// <param name="RegionSNum">片区排序号</param>
        /// <param name="CustTypeID">用户类型ID</param>
        /// <param name="ChargeTypeID">收费项目ID</param>
        /// <param name="RoomState">租售状态,0:空置,1:已租,2:已售</param>
        /// <param name="CustID">客户ID</param>
        /// <param name="RoomID">房间ID</param>
        /// <param name="BuildSNums">楼栋排序号</param>
        /// <param name="CarparkIDs">车位ID</param>
        /// <param name="ListType">列表类型</param>
        /// <param name="FeesDateType">费用日期类型,1:收费日期,2:记录日期,3:账单日期</param>
        /// <param name="PeriodType">费用日期</param>
        /// <param name="OptUserCode">操作员编码(暂空)</param>
        /// <param name="OptCode">权限指令编码</param>
        /// <param name="IsHis">是否历史收费</param>
        /// <returns></returns>
        public DataTable HSPR_FeesCorpCommissColligateSecStatist_MultiPrecReceFilter(int CommID, string FeeDueDate1, string FeeDueDate2, string ChargeDate1
            , string ChargeDate2, int RegionSNum, long CustTypeID, long ChargeTypeID, int RoomState, long CustID, long RoomID, string BuildSNums, string CarparkIDs
            , int ListType, int FeesDateType, string PeriodType, string OptUserCode, string OptCode, int IsHis)
        {
            // This is the first of seven methods that extend the 18-parameter core with a trailing
            // IsHis, giving 19 parameters without RoomStates. The other six use exactly the same
            // signature.
            DbParamters _dbParamters = new DbParamters();
            // The procedure name is the only difference from the six other IsHis filters. Their
            // ProcParamters strings and Add sequences are identical.
            _dbParamters.CommandText = "Proc_HSPR_FeesCorpCommissColligateSecStatist_MultiPrecReceFilter";
            _dbParamters.CommandType = CommandType.StoredProcedure;
            // @IsHis is appended at the end of the list, after @OptCode, and the matching Add call
            // is likewise the last one below. Any new filter should be placed so the two orders
            // still agree.
            _dbParamters.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@RegionSNum,@CustTypeID,@ChargeTypeID,@RoomState,@CustID,@RoomID,@BuildSNums,@CarparkIDs,@ListType,@FeesDateType,@PeriodType,@OptUserCode,@OptCode,@IsHis";
            _dbParamters.Add("CommID", CommID, SqlDbType.Int);
            _dbParamters.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            _dbParamters.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            _dbParamters.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            _dbParamters.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
            _dbParamters.Add("RegionSNum", RegionSNum, SqlDbType.Int);
            _dbParamters.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            // The charge-item filter is a single BigInt. The doc comment calls it the charge item
            // ID, and no list form is offered here.
            _dbParamters.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            _dbParamters.Add("RoomState", RoomState, SqlDbType.BigInt);
            _dbParamters.Add("CustID", CustID, SqlDbType.BigInt);
            _dbParamters.Add("RoomID", RoomID, SqlDbType.BigInt);
            // BuildSNums and CarparkIDs both use the 2000-size overload. The pre-receipt filter
            // takes no RoomStates string, unlike the due filter.
            _dbParamters.Add("BuildSNums", BuildSNums, 2000);
            _dbParamters.Add("CarparkIDs", CarparkIDs, 2000);
            _dbParamters.Add("ListType", ListType, SqlDbType.SmallInt);
            _dbParamters.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
            _dbParamters.Add("PeriodType", PeriodType, 20);
            _dbParamters.Add("OptUserCode", OptUserCode, 20);
            _dbParamters.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);
            // IsHis is an int sent as SmallInt. The doc comment describes it as whether the
            // charges are historical. Any int is forwarded, so a caller passing 2 reaches the
            // procedure with 2.
            _dbParamters.Add("IsHis", IsHis, SqlDbType.SmallInt);
            // The query runs only after all 19 parameters are registered. Moving any Add call
            // after this line would leave that parameter out of the executed command.
            DataTable _dt = this.DAccess.DataTable(_dbParamters);
            // As in the other filters, the instance is disposed before returning, but the table
            // reference is already held in the local variable.
            this.Dispose();
            return _dt;
        }

        /// <summary>
        /// 高础财务模块统计分析表-月收费冲销应收筛选(公司,账单月,收费月,楼栋,车位)
        /// </summary>
        /// <param name="CommID">公司ID</param>
        /// <param name="FeeDueDate1">账单日期</param>
        /// <param name="FeeDueDate2">账单日期</param>
        /// <param name="ChargeDate1">收费日期</param>
        /// <param name="ChargeDate2">收费日期</param>
        /// <param name="RegionSNum">片区排序号</param>
        /// <param name="CustTypeID">用户类型ID</param>
        /// <param name="ChargeTypeID">收费项目ID</param>
        /// <param name="RoomState">租售状态,0:空置,1:已租,2:已售</param>
        /// <param name="CustID">客户ID</param>
        /// <param name="RoomID">房间ID</param>
        /// <param name="BuildSNums">楼栋排序号</param>
        /// <param name="CarparkIDs">车位ID</param>
        /// <param name="ListType">列表类型</param>
        /// <param name="FeesDateType">费用日期类型,1:收费日期,2:记录日期,3:账单日期</param>
        /// <param name="PeriodType">费用日期</param>
        /// <param name="OptUserCode">操作员编码(暂空)</param>
        /// <param name="OptCode">权限指令编码</param>
        /// <param name="IsHis">是否历史收费</param>
        /// <returns></returns>
        public DataTable HSPR_FeesCorpCommissColligateSecStatist_MultiPrecOffsetFilter(int CommID, string FeeDueDate1, string FeeDueDate2, string ChargeDate1
            , string ChargeDate2, int RegionSNum, long CustTypeID, long ChargeTypeID, int RoomState, long CustID, long RoomID, string BuildSNums, string CarparkIDs
            , int ListType, int FeesDateType, string PeriodType, string OptUserCode, string OptCode, int IsHis)
        {
            // This takes the same 19 arguments as the pre-receipt filter, and its Del counterpart
            // below takes the identical list. A caller can build one argument set and use it for
            // both.
            DbParamters _dbParamters = new DbParamters();
            // This procedure selects offset rows. The method itself does not distinguish offsets
            // from removed offsets; that split lives entirely in the two procedure names.
            _dbParamters.CommandText = "Proc_HSPR_FeesCorpCommissColligateSecStatist_MultiPrecOffsetFilter";
            _dbParamters.CommandType = CommandType.StoredProcedure;
            // The names and order match the pre-receipt filter exactly: 19 entries, ending with
            // @OptCode and @IsHis.
            _dbParamters.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@RegionSNum,@CustTypeID,@ChargeTypeID,@RoomState,@CustID,@RoomID,@BuildSNums,@CarparkIDs,@ListType,@FeesDateType,@PeriodType,@OptUserCode,@OptCode,@IsHis";
            _dbParamters.Add("CommID", CommID, SqlDbType.Int);
            // FeeDueDate1 and FeeDueDate2 are both declared DateTime even though the values are
            // strings. The charge-date pair below is handled the same way.
            _dbParamters.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            _dbParamters.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            _dbParamters.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            _dbParamters.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
            _dbParamters.Add("RegionSNum", RegionSNum, SqlDbType.Int);
            _dbParamters.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            _dbParamters.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            // RoomState travels as BigInt, as in every method here. The int argument is widened,
            // so a RoomState of 1 arrives as 1.
            _dbParamters.Add("RoomState", RoomState, SqlDbType.BigInt);
            _dbParamters.Add("CustID", CustID, SqlDbType.BigInt);
            _dbParamters.Add("RoomID", RoomID, SqlDbType.BigInt);
            // The plural-named string filters are sized at 2000 through the numeric overload, not
            // typed with a SqlDbType.
            _dbParamters.Add("BuildSNums", BuildSNums, 2000);
            _dbParamters.Add("CarparkIDs", CarparkIDs, 2000);
            _dbParamters.Add("ListType", ListType, SqlDbType.SmallInt);
            _dbParamters.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
            _dbParamters.Add("PeriodType", PeriodType, 20);
            _dbParamters.Add("OptUserCode", OptUserCode, 20);
            _dbParamters.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);
            // IsHis closes the parameter set as SmallInt, matching the last @IsHis in
            // ProcParamters.
            _dbParamters.Add("IsHis", IsHis, SqlDbType.SmallInt);
            // Whatever DAccess returns, including an empty table, is passed back unchanged; no
            // emptiness check is made here.
            DataTable _dt = this.DAccess.DataTable(_dbParamters);
            this.Dispose();
            return _dt;
        }

        /// <summary>
        /// 高础财务模块统计分析表-月收费冲销应收移除筛选(公司,账单月,收费月,楼栋,车位)
        /// </summary>
        /// <param name="CommID">公司ID</param>
        /// <param name="FeeDueDate1">账单日期</param>
        /// <param name="FeeDueDate2">账单日期</param>
        /// <param name="ChargeDate1">收费日期</param>
        /// <param name="ChargeDate2">收费日期</param>
        /// <param name="RegionSNum">片区排序号</param>
        /// <param name="CustTypeID">用户类型ID</param>
        /// <param name="ChargeTypeID">收费项目ID</param>
        /// <param name="RoomState">租售状态,0:空置,1:已租,2:已售</param>
        /// <param name="CustID">客户ID</param>
        /// <param name="RoomID">房间ID</param>
        /// <param name="BuildSNums">楼栋排序号</param>
        /// <param name="CarparkIDs">车位ID</param>
        /// <param name="ListType">列表类型</param>
        /// <param name="FeesDateType">费用日期类型,1:收费日期,2:记录日期,3:账单日期</param>
        /// <param name="PeriodType">费用日期</param>
        /// <param name="OptUserCode">操作员编码(暂空)</param>
        /// <param name="OptCode">权限指令编码</param>
        /// <param name="IsHis">是否历史收费</param>
        /// <returns></returns>
        public DataTable HSPR_FeesCorpCommissColligateSecStatist_MultiPrecOffsetDelFilter(int CommID, string FeeDueDate1, string FeeDueDate2, string ChargeDate1
            , string ChargeDate2, int RegionSNum, long CustTypeID, long ChargeTypeID, int RoomState, long CustID, long RoomID, string BuildSNums, string CarparkIDs
            , int ListType, int FeesDateType, string PeriodType, string OptUserCode, string OptCode, int IsHis)
        {
            // This has the same signature and parameter list as the offset filter above; only
            // CommandText differs, naming the removed-offset procedure.
            DbParamters _dbParamters = new DbParamters();
            // The Del suffix appears only in this procedure name. Every parameter sent is the same
            // as in the non-Del offset call.
            _dbParamters.CommandText = "Proc_HSPR_FeesCorpCommissColligateSecStatist_MultiPrecOffsetDelFilter";
            _dbParamters.CommandType = CommandType.StoredProcedure;
            // There are 19 names in the same order as the offset filter, so the two methods stay
            // interchangeable from the caller's side.
            _dbParamters.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@RegionSNum,@CustTypeID,@ChargeTypeID,@RoomState,@CustID,@RoomID,@BuildSNums,@CarparkIDs,@ListType,@FeesDateType,@PeriodType,@OptUserCode,@OptCode,@IsHis";
            _dbParamters.Add("CommID", CommID, SqlDbType.Int);
            _dbParamters.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            _dbParamters.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            _dbParamters.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            _dbParamters.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
            // RegionSNum is an int sent as Int. It is the one scalar filter besides CommID that is
            // not widened to BigInt.
            _dbParamters.Add("RegionSNum", RegionSNum, SqlDbType.Int);
            _dbParamters.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            _dbParamters.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            _dbParamters.Add("RoomState", RoomState, SqlDbType.BigInt);
            _dbParamters.Add("CustID", CustID, SqlDbType.BigInt);
            _dbParamters.Add("RoomID", RoomID, SqlDbType.BigInt);
            // BuildSNums is passed as one string through the size-2000 overload, the same
            // treatment it gets in all eleven methods.
            _dbParamters.Add("BuildSNums", BuildSNums, 2000);
            _dbParamters.Add("CarparkIDs", CarparkIDs, 2000);
            _dbParamters.Add("ListType", ListType, SqlDbType.SmallInt);
            _dbParamters.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
            _dbParamters.Add("PeriodType", PeriodType, 20);
            _dbParamters.Add("OptUserCode", OptUserCode, 20);
            _dbParamters.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);
            // IsHis is sent as SmallInt, as in the other six IsHis filters. No default is
            // supplied, so callers must always pass a value.
            _dbParamters.Add("IsHis", IsHis, SqlDbType.SmallInt);
            // This is where the procedure runs. The returned table is held before the instance is
            // disposed on the next line.
            DataTable _dt = this.DAccess.DataTable(_dbParamters);
            this.Dispose();
            return _dt;
        }

        /// <summary>
        /// 高础财务模块统计分析表-月收费减免冲销筛选(公司,账单月,收费月,楼栋,车位)
        /// </summary>
        /// <param name="CommID">公司ID</param>
        /// <param name="FeeDueDate1">账单日期</param>
        /// <param name="FeeDueDate2">账单日期</param>
        /// <param name="ChargeDate1">收费日期</param>
        /// <param name="ChargeDate2">收费日期</param>
        /// <param name="RegionSNum">片区排序号</param>
        /// <param name="CustTypeID">用户类型ID</param>
        /// <param name="ChargeTypeID">收费项目ID</param>
        /// <param name="RoomState">租售状态,0:空置,1:已租,2:已售</param>
        /// <param name="CustID">客户ID</param>
        /// <param name="RoomID">房间ID</param>
        /// <param name="BuildSNums">楼栋排序号</param>
        /// <param name="CarparkIDs">车位ID</param>
        /// <param name="ListType">列表类型</param>
        /// <param name="FeesDateType">费用日期类型,1:收费日期,2:记录日期,3:账单日期</param>
        /// <param name="PeriodType">费用日期</param>
        /// <param name="OptUserCode">操作员编码(暂空)</param>
        /// <param name="OptCode">权限指令编码</param>
        /// <param name="IsHis">是否历史收费</param>
        /// <returns></returns>
        public DataTable HSPR_FeesCorpCommissColligateSecStatist_MultiWaivOffsetFilter(int CommID, string FeeDueDate1, string FeeDueDate2, string ChargeDate1
            , string ChargeDate2, int RegionSNum, long CustTypeID, long ChargeTypeID, int RoomState, long CustID, long RoomID, string BuildSNums, string CarparkIDs
            , int ListType, int FeesDateType, string PeriodType, string OptUserCode, string OptCode, int IsHis)
        {
            // This is a waiver-offset filter with the same 19-parameter IsHis signature. A Del
            // counterpart follows with identical arguments.
            DbParamters _dbParamters = new DbParamters();
            // Only this name separates the waiver-offset query from the pre-receipt offset query
            // two methods up; the parameter sets match.
            _dbParamters.CommandText = "Proc_HSPR_FeesCorpCommissColligateSecStatist_MultiWaivOffsetFilter";
            _dbParamters.CommandType = CommandType.StoredProcedure;
            // Again 19 names, with @IsHis last. Keep this string in the same order as the Add
            // calls if either changes.
            _dbParamters.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@RegionSNum,@CustTypeID,@ChargeTypeID,@RoomState,@CustID,@RoomID,@BuildSNums,@CarparkIDs,@ListType,@FeesDateType,@PeriodType,@OptUserCode,@OptCode,@IsHis";
            _dbParamters.Add("CommID", CommID, SqlDbType.Int);
            _dbParamters.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            // FeeDueDate2 is added as a DateTime parameter directly after FeeDueDate1, which keeps
            // the pair adjacent in both lists.
            _dbParamters.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            _dbParamters.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            _dbParamters.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
            _dbParamters.Add("RegionSNum", RegionSNum, SqlDbType.Int);
            _dbParamters.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            // The long ChargeTypeID is sent as BigInt. Together with CustTypeID, CustID and
            // RoomID, it makes up the long-valued filters.
            _dbParamters.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            _dbParamters.Add("RoomState", RoomState, SqlDbType.BigInt);
            _dbParamters.Add("CustID", CustID, SqlDbType.BigInt);
            _dbParamters.Add("RoomID", RoomID, SqlDbType.BigInt);
            _dbParamters.Add("BuildSNums", BuildSNums, 2000);
            _dbParamters.Add("CarparkIDs", CarparkIDs, 2000);
            _dbParamters.Add("ListType", ListType, SqlDbType.SmallInt);
            _dbParamters.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
            // PeriodType is the sized string of 20. Any value longer than that is still handed to
            // Add as is.
            _dbParamters.Add("PeriodType", PeriodType, 20);
            _dbParamters.Add("OptUserCode", OptUserCode, 20);
            _dbParamters.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);
            // IsHis is the last parameter added, mirroring the end of ProcParamters.
            _dbParamters.Add("IsHis", IsHis, SqlDbType.SmallInt);
            // The table is read, then this instance is disposed, the same sequence as in the other
            // ten methods.
            DataTable _dt = this.DAccess.DataTable(_dbParamters);
            this.Dispose();
            return _dt;
        }

        /// <summary>
        /// 高础财务模块统计分析表-月收费减免冲销移除筛选(公司,账单月,收费月,楼栋,车位)
        /// </summary>
        /// <param name="CommID">公司ID</param>
        /// <param name="FeeDueDate1">账单日期</param>
        /// <param name="FeeDueDate2">账单日期</param>
        /// <param name="ChargeDate1">收费日期</param>
        /// <param name="ChargeDate2">收费日期</param>
        /// <param name="RegionSNum">片区排序号</param>
        /// <param name="CustTypeID">用户类型ID</param>
        /// <param name="ChargeTypeID">收费项目ID</param>
        /// <param name="RoomState">租售状态,0:空置,1:已租,2:已售</param>
        /// <param name="CustID">客户ID</param>
        /// <param name="RoomID">房间ID</param>
        /// <param name="BuildSNums">楼栋排序号</param>
        /// <param name="CarparkIDs">车位ID</param>
        /// <param name="ListType">列表类型</param>
        /// <param name="FeesDateType">费用日期类型,1:收费日期,2:记录日期,3:账单日期</param>
        /// <param name="PeriodType">费用日期</param>
        /// <param name="OptUserCode">操作员编码(暂空)</param>
        /// <param name="OptCode">权限指令编码</param>
        /// <param name="IsHis">是否历史收费</param>
        /// <returns></returns>
        public DataTable HSPR_FeesCorpCommissColligateSecStatist_MultiWaivOffsetDelFilter(int CommID, string FeeDueDate1, string FeeDueDate2, string ChargeDate1
            , string ChargeDate2, int RegionSNum, long CustTypeID, long ChargeTypeID, int RoomState, long CustID, long RoomID, string BuildSNums, string CarparkIDs
            , int ListType, int FeesDateType, string PeriodType, string OptUserCode, string OptCode, int IsHis)
        {
            // This has the same arguments as the waiver-offset filter. It differs only in calling
            // the removed-waiver-offset procedure.
            DbParamters _dbParamters = new DbParamters();
            // The Del suffix in this procedure name is the only thing separating it from the
            // waiver-offset filter above.
            _dbParamters.CommandText = "Proc_HSPR_FeesCorpCommissColligateSecStatist_MultiWaivOffsetDelFilter";
            _dbParamters.CommandType = CommandType.StoredProcedure;
            // The list matches the waiver-offset filter name for name, 19 entries with @IsHis
            // last.
            _dbParamters.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@RegionSNum,@CustTypeID,@ChargeTypeID,@RoomState,@CustID,@RoomID,@BuildSNums,@CarparkIDs,@ListType,@FeesDateType,@PeriodType,@OptUserCode,@OptCode,@IsHis";
            _dbParamters.Add("CommID", CommID, SqlDbType.Int);
            _dbParamters.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            _dbParamters.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            _dbParamters.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            _dbParamters.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
            // The region filter is an int sent as Int, as in every other method here.
            _dbParamters.Add("RegionSNum", RegionSNum, SqlDbType.Int);
            _dbParamters.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            _dbParamters.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            _dbParamters.Add("RoomState", RoomState, SqlDbType.BigInt);
            _dbParamters.Add("CustID", CustID, SqlDbType.BigInt);
            _dbParamters.Add("RoomID", RoomID, SqlDbType.BigInt);
            _dbParamters.Add("BuildSNums", BuildSNums, 2000);
            // CarparkIDs is a single sized string, like BuildSNums just above it.
            _dbParamters.Add("CarparkIDs", CarparkIDs, 2000);
            _dbParamters.Add("ListType", ListType, SqlDbType.SmallInt);
            _dbParamters.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
            _dbParamters.Add("PeriodType", PeriodType, 20);
            _dbParamters.Add("OptUserCode", OptUserCode, 20);
            _dbParamters.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);
            // The historical flag is sent as SmallInt, unchanged from the caller's int.
            _dbParamters.Add("IsHis", IsHis, SqlDbType.SmallInt);
            DataTable _dt = this.DAccess.DataTable(_dbParamters);
            // Dispose runs here whether or not the table has rows, but not if the query threw.
            this.Dispose();
            return _dt;
        }

        /// <summary>
        /// 高础财务模块统计分析表-月收费退款筛选(公司,账单月,收费月,楼栋,车位)
        /// </summary>
        /// <param name="CommID">公司ID</param>
        /// <param name="FeeDueDate1">账单日期</param>
        /// <param name="FeeDueDate2">账单日期</param>
        /// <param name="ChargeDate1">收费日期</param>
        /// <param name="ChargeDate2">收费日期</param>
        /// <param name="RegionSNum">片区排序号</param>
        /// <param name="CustTypeID">用户类型ID</param>
        /// <param name="ChargeTypeID">收费项目ID</param>
        /// <param name="RoomState">租售状态,0:空置,1:已租,2:已售</param>
        /// <param name="CustID">客户ID</param>
        /// <param name="RoomID">房间ID</param>
        /// <param name="BuildSNums">楼栋排序号</param>
        /// <param name="CarparkIDs">车位ID</param>
        /// <param name="ListType">列表类型</param>
        /// <param name="FeesDateType">费用日期类型,1:收费日期,2:记录日期,3:账单日期</param>
        /// <param name="PeriodType">费用日期</param>
        /// <param name="OptUserCode">操作员编码(暂空)</param>
        /// <param name="OptCode">权限指令编码</param>
        /// <param name="IsHis">是否历史收费</param>
        /// <returns></returns>
        public DataTable HSPR_FeesCorpCommissColligateSecStatist_MultiRefundFilter(int CommID, string FeeDueDate1, string FeeDueDate2, string ChargeDate1
            , string ChargeDate2, int RegionSNum, long CustTypeID, long ChargeTypeID, int RoomState, long CustID, long RoomID, string BuildSNums, string CarparkIDs
            , int ListType, int FeesDateType, string PeriodType, string OptUserCode, string OptCode, int IsHis)
        {
            // This is a refund filter using the 19-parameter IsHis signature shared by the six
            // filters above. A refund write-back variant follows with identical arguments.
            DbParamters _dbParamters = new DbParamters();
            // All refund-specific logic lives in this procedure. The C# side sends the same
            // parameters as the offset filters.
            _dbParamters.CommandText = "Proc_HSPR_FeesCorpCommissColligateSecStatist_MultiRefundFilter";
            _dbParamters.CommandType = CommandType.StoredProcedure;
            // The list is identical to the other IsHis filters, so all seven methods stay aligned
            // position by position.
            _dbParamters.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@RegionSNum,@CustTypeID,@ChargeTypeID,@RoomState,@CustID,@RoomID,@BuildSNums,@CarparkIDs,@ListType,@FeesDateType,@PeriodType,@OptUserCode,@OptCode,@IsHis";
            _dbParamters.Add("CommID", CommID, SqlDbType.Int);
            _dbParamters.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            _dbParamters.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            // ChargeDate1 and ChargeDate2 bound the charge date as DateTime parameters built from
            // strings. FeesDateType, added later, says which date the ranges apply to, according
            // to the doc comment.
            _dbParamters.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            _dbParamters.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
            _dbParamters.Add("RegionSNum", RegionSNum, SqlDbType.Int);
            _dbParamters.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            _dbParamters.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            // RoomState is declared BigInt here too. An int such as 0 goes through as 0.
            _dbParamters.Add("RoomState", RoomState, SqlDbType.BigInt);
            _dbParamters.Add("CustID", CustID, SqlDbType.BigInt);
            _dbParamters.Add("RoomID", RoomID, SqlDbType.BigInt);
            _dbParamters.Add("BuildSNums", BuildSNums, 2000);
            // CarparkIDs uses the 2000-size overload; no parsing or splitting of the string
            // happens in this method.
            _dbParamters.Add("CarparkIDs", CarparkIDs, 2000);
            _dbParamters.Add("ListType", ListType, SqlDbType.SmallInt);
            _dbParamters.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
            _dbParamters.Add("PeriodType", PeriodType, 20);
            _dbParamters.Add("OptUserCode", OptUserCode, 20);
            _dbParamters.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);
            // IsHis goes last as SmallInt, matching the end of ProcParamters.
            _dbParamters.Add("IsHis", IsHis, SqlDbType.SmallInt);
            // The table is captured before Dispose, so the reference survives the disposal that
            // follows.
            DataTable _dt = this.DAccess.DataTable(_dbParamters);
            this.Dispose();
            return _dt;
        }

        /// <summary>
        /// 高础财务模块统计分析表-月收费退款回冲筛选(公司,账单月,收费月,楼栋,车位)
        /// </summary>
        /// <param name="CommID">公司ID</param>
        /// <param name="FeeDueDate1">账单日期</param>
        /// <param name="FeeDueDate2">账单日期</param>
        /// <param name="ChargeDate1">收费日期</param>
        /// <param name="ChargeDate2">收费日期</param>
        /// <param name="RegionSNum">片区排序号</param>
        /// <param name="CustTypeID">用户类型ID</param>
        /// <param name="ChargeTypeID">收费项目ID</param>
        /// <param name="RoomState">租售状态,0:空置,1:已租,2:已售</param>
        /// <param name="CustID">客户ID</param>
        /// <param name="RoomID">房间ID</param>
        /// <param name="BuildSNums">楼栋排序号</param>
        /// <param name="CarparkIDs">车位ID</param>
        /// <param name="ListType">列表类型</param>
        /// <param name="FeesDateType">费用日期类型,1:收费日期,2:记录日期,3:账单日期</param>
        /// <param name="PeriodType">费用日期</param>
        /// <param name="OptUserCode">操作员编码(暂空)</param>
        /// <param name="OptCode">权限指令编码</param>
        /// <param name="IsHis">是否历史收费</param>
        /// <returns></returns>
        public DataTable HSPR_FeesCorpCommissColligateSecStatist_MultiPrecRefundFilter(int CommID, string FeeDueDate1, string FeeDueDate2, string ChargeDate1
            , string ChargeDate2, int RegionSNum, long CustTypeID, long ChargeTypeID, int RoomState, long CustID, long RoomID, string BuildSNums, string CarparkIDs
            , int ListType, int FeesDateType, string PeriodType, string OptUserCode, string OptCode, int IsHis)
        {
            // This is a refund write-back filter that takes the same arguments as the refund
            // filter above, differing only in CommandText.
            DbParamters _dbParamters = new DbParamters();
            // This procedure name is the only difference from the refund filter; both send the
            // same 19 parameters.
            _dbParamters.CommandText = "Proc_HSPR_FeesCorpCommissColligateSecStatist_MultiPrecRefundFilter";
            _dbParamters.CommandType = CommandType.StoredProcedure;
            // There are 19 names, identical to the refund filter, with @IsHis last.
            _dbParamters.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@RegionSNum,@CustTypeID,@ChargeTypeID,@RoomState,@CustID,@RoomID,@BuildSNums,@CarparkIDs,@ListType,@FeesDateType,@PeriodType,@OptUserCode,@OptCode,@IsHis";
            _dbParamters.Add("CommID", CommID, SqlDbType.Int);
            _dbParamters.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            _dbParamters.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            _dbParamters.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            // ChargeDate2 is the upper charge-date bound. It is declared DateTime, and its value
            // is a string like the other bounds.
            _dbParamters.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
            _dbParamters.Add("RegionSNum", RegionSNum, SqlDbType.Int);
            _dbParamters.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            _dbParamters.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            _dbParamters.Add("RoomState", RoomState, SqlDbType.BigInt);
            _dbParamters.Add("CustID", CustID, SqlDbType.BigInt);
            _dbParamters.Add("RoomID", RoomID, SqlDbType.BigInt);
            _dbParamters.Add("BuildSNums", BuildSNums, 2000);
            // CarparkIDs is sent as a single sized string of 2000, matching every sibling.
            _dbParamters.Add("CarparkIDs", CarparkIDs, 2000);
            _dbParamters.Add("ListType", ListType, SqlDbType.SmallInt);
            _dbParamters.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
            _dbParamters.Add("PeriodType", PeriodType, 20);
            _dbParamters.Add("OptUserCode", OptUserCode, 20);
            _dbParamters.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);
            // IsHis closes the set as SmallInt, without any range check on the int passed in.
            _dbParamters.Add("IsHis", IsHis, SqlDbType.SmallInt);
            // The query result is held in a local before this instance is disposed on the next
            // line.
            DataTable _dt = this.DAccess.DataTable(_dbParamters);
            this.Dispose();
            return _dt;
        }

        /// <summary>
        /// 高础财务模块统计分析表-月收费费用支出筛选(公司,账单月,收费月,楼栋,车位)
        /// </summary>
        /// <param name="CommID">公司ID</param>
        /// <param name="FeeDueDate1">账单日期</param>
        /// <param name="FeeDueDate2">账单日期</param>
        /// <param name="ChargeDate1">收费日期</param>
        /// <param name="ChargeDate2">收费日期</param>
        /// <param name="RegionSNum">片区排序号</param>
        /// <param name="CustTypeID">用户类型ID</param>
        /// <param name="ChargeTypeID">收费项目ID</param>
        /// <param name="RoomState">租售状态,0:空置,1:已租,2:已售</param>
        /// <param name="CustID">客户ID</param>
        /// <param name="RoomID">房间ID</param>
        /// <param name="BuildSNums">楼栋排序号</param>
        /// <param name="CarparkIDs">车位ID</param>
        /// <param name="ListType">列表类型</param>
        /// <param name="FeesDateType">费用日期类型,1:收费日期,2:记录日期,3:账单日期</param>
        /// <param name="PeriodType">费用日期</param>
        /// <param name="OptUserCode">操作员编码(暂空)</param>
        /// <param name="OptCode">权限指令编码</param>
        /// <returns></returns>
        public DataTable HSPR_FeesCorpCommissColligateSecStatist_MultiExpenseFilter(int CommID, string FeeDueDate1, string FeeDueDate2, string ChargeDate1
            , string ChargeDate2, int RegionSNum, long CustTypeID, long ChargeTypeID, int RoomState, long CustID, long RoomID, string BuildSNums, string CarparkIDs
            , int ListType, int FeesDateType, string PeriodType, string OptUserCode, string OptCode)
        {
            // This is an expense filter with the 18-parameter core: no RoomStates and no IsHis.
            // Its argument list matches the paid and advance-paid filters exactly.
            DbParamters _dbParamters = new DbParamters();
            // This procedure name alone separates the expense query from the paid and advance-paid
            // queries, which send the same parameters.
            _dbParamters.CommandText = "Proc_HSPR_FeesCorpCommissColligateSecStatist_MultiExpenseFilter";
            _dbParamters.CommandType = CommandType.StoredProcedure;
            // There are 18 names, ending with @OptCode. Adding IsHis here would mean appending it
            // to this list and adding a matching Add after OptCode.
            _dbParamters.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@RegionSNum,@CustTypeID,@ChargeTypeID,@RoomState,@CustID,@RoomID,@BuildSNums,@CarparkIDs,@ListType,@FeesDateType,@PeriodType,@OptUserCode,@OptCode";
            _dbParamters.Add("CommID", CommID, SqlDbType.Int);
            _dbParamters.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            _dbParamters.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            // ChargeDate1 is the lower charge-date bound, typed DateTime like the other three date
            // strings.
            _dbParamters.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            _dbParamters.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
            _dbParamters.Add("RegionSNum", RegionSNum, SqlDbType.Int);
            _dbParamters.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            _dbParamters.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            _dbParamters.Add("RoomState", RoomState, SqlDbType.BigInt);
            _dbParamters.Add("CustID", CustID, SqlDbType.BigInt);
            // RoomID is a long sent as BigInt, the last of the scalar ID filters before the sized
            // string filters.
            _dbParamters.Add("RoomID", RoomID, SqlDbType.BigInt);
            _dbParamters.Add("BuildSNums", BuildSNums, 2000);
            // CarparkIDs is sent as one string through the size-2000 overload.
            _dbParamters.Add("CarparkIDs", CarparkIDs, 2000);
            _dbParamters.Add("ListType", ListType, SqlDbType.SmallInt);
            _dbParamters.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
            _dbParamters.Add("PeriodType", PeriodType, 20);
            _dbParamters.Add("OptUserCode", OptUserCode, 20);
            // OptCode is the final parameter, typed UniqueIdentifier, so its string has to read as
            // a GUID.
            _dbParamters.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);
            // The table is fetched here and returned after this instance is disposed on the next
            // line. An exception from the query skips the Dispose call.
            DataTable _dt = this.DAccess.DataTable(_dbParamters);
            this.Dispose();
            return _dt;
        }

    }
}

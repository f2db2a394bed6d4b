/*
 * Runs SQL Server stored procedures behind public methods of the partial class VelneRo. Each
 * wrapper builds a KernelDev.DataAccess.DbParamters object, names the procedure, adds typed
 * parameters and hands the object to DAccess. The nine query and statistics wrappers return the
 * DataTable from DAccess.DataTable, and the three InsUpdate wrappers run their procedure through
 * DAccess.Excute and return nothing. The paging method passes a view name and a filter string to
 * GetProcCutPages instead. No method here passes data to another, and each stored-procedure
 * wrapper calls this.Dispose() after its database call, while the paging method does not.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using KernelDev.DataAccess;


namespace BusinessRule
{

	public partial class  VelneRo
	{
		/// <summary>
		/// 业主提成统计多级优惠冲销冲冲减_查询
		/// Proc_HSPR_FeesCorpCommissChargeRate_MultiPrecOffsetDelFilter
		/// </summary>
		/// <param name="CommID">小区ID</param>
		/// <param name="FeeDueDate1">费用应收日期1</param>
		/// <param name="FeeDueDate2">费用应收日期2</param>
		/// <param name="ChargeDate1">收费日期1</param>
		/// <param name="ChargeDate2">收费日期2</param>
		/// <param name="BuildSNum">单元SNum{4,5}</param>
		/// <param name="RegionSNum">区域SNum{3}</param>
		/// <param name="CustTypeID">客户类型</param>
		/// <param name="ChargeTypeID">客户来源</param>
		/// <param name="RoomStates">房间状态</param>
		/// <param name="ListType">提取方式{4,5}</param>
		/// <param name="PeriodType">计费时间方式</param>
		/// <param name="OptUserCode">操作者代码</param>
		/// <param name="OptCode">操作标识</param>
		/// <param name="IsHis">是否历史</param>
		public DataTable HSPR_FeesCorpCommissChargeRate_MultiPrecOffsetDelFilter(Int32 CommID,String FeeDueDate1,String FeeDueDate2,String ChargeDate1,String ChargeDate2,Int32 BuildSNum,Int32 RegionSNum,Int64 CustTypeID,Int64 ChargeTypeID,String RoomStates,Int32 ListType,String PeriodType,String OptUserCode,String OptCode,Int32 IsHis)
		{
			// Each call builds its own DbParamters, so no parameter from an earlier query carries
			// into this one; this one object carries the command text, command type, name list and
			// typed values to DAccess.
			KernelDev.DataAccess.DbParamters Params = new KernelDev.DataAccess.DbParamters();
			// CommandText holds only the procedure name, which is why CommandType is set to
			// StoredProcedure on the next line; renaming the procedure means changing this
			// literal.
			Params.CommandText = "Proc_HSPR_FeesCorpCommissChargeRate_MultiPrecOffsetDelFilter";
			Params.CommandType = System.Data.CommandType.StoredProcedure;
			// This comma-separated list gives the procedure's parameters as @-prefixed names, and
			// each must match a name passed to Params.Add below without the @. The Add calls come
			// in a different order (CommID, then the SNum and ID filters, then the dates), so when
			// adding or removing a parameter, change both places by name, not by position.
			Params.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@BuildSNum,@RegionSNum,@CustTypeID,@ChargeTypeID,@RoomStates,@ListType,@PeriodType,@OptUserCode,@OptCode,@IsHis";
			// CommID, BuildSNum and RegionSNum go as 32-bit Int to match their Int32 arguments;
			// the customer type and source IDs that follow go as BigInt for their Int64 arguments.
			Params.Add("CommID",CommID,System.Data.SqlDbType.Int);
			Params.Add("BuildSNum",BuildSNum,System.Data.SqlDbType.Int);
			Params.Add("RegionSNum",RegionSNum,System.Data.SqlDbType.Int);
			Params.Add("CustTypeID",CustTypeID,System.Data.SqlDbType.BigInt);
			Params.Add("ChargeTypeID",ChargeTypeID,System.Data.SqlDbType.BigInt);
			// RoomStates uses the Add overload that takes a number instead of a SqlDbType; in this
			// method that form carries the plain string inputs, with 1000 for RoomStates and 20
			// for PeriodType and OptUserCode.
			Params.Add("RoomStates",RoomStates,1000);
			// The four date bounds arrive as strings yet are declared DateTime, so callers must
			// pass text the database side can read as a date; this method does no parsing,
			// ordering check or defaulting of FeeDueDate1/2 or ChargeDate1/2.
			Params.Add("FeeDueDate1",FeeDueDate1,System.Data.SqlDbType.DateTime);
			Params.Add("FeeDueDate2",FeeDueDate2,System.Data.SqlDbType.DateTime);
			Params.Add("ChargeDate1",ChargeDate1,System.Data.SqlDbType.DateTime);
			Params.Add("ChargeDate2",ChargeDate2,System.Data.SqlDbType.DateTime);
			// ListType, like IsHis below, is an Int32 argument sent as SmallInt, so callers should
			// keep it within -32,768 to 32,767.
			Params.Add("ListType",ListType,System.Data.SqlDbType.SmallInt);
			Params.Add("PeriodType",PeriodType,20);
			Params.Add("OptUserCode",OptUserCode,20);
			// OptCode is a string declared UniqueIdentifier, so it must be GUID text of 32 hex
			// digits in 8-4-4-4-12 groups.
			Params.Add("OptCode",OptCode,System.Data.SqlDbType.UniqueIdentifier);
			Params.Add("IsHis",IsHis,System.Data.SqlDbType.SmallInt);
			// DAccess.DataTable executes the command described by Params, and its table is the
			// method's result; despite the variable name, it holds a single DataTable, not a
			// DataSet.
			System.Data.DataTable resultdataDataSet = DAccess.DataTable(Params);
			// Dispose runs on this object once the table is held in the local variable, and that
			// reference is what the method returns.
			this.Dispose();
			return resultdataDataSet;
		}

        /// <summary>
        /// 业主提成统计多级优惠冲销_查询
        /// Proc_HSPR_FeesCorpCommissChargeRate_MultiWaivOffsetFilter
        /// </summary>
        /// <param name="CommID">小区ID</param>
        /// <param name="FeeDueDate1">费用应收日期1</param>
        /// <param name="FeeDueDate2">费用应收日期2</param>
        /// <param name="ChargeDate1">收费日期1</param>
        /// <param name="ChargeDate2">收费日期2</param>
        /// <param name="BuildSNum">单元SNum{4,5}</param>
        /// <param name="RegionSNum">区域SNum{3}</param>
        /// <param name="CustTypeID">客户类型</param>
        /// <param name="ChargeTypeID">客户来源</param>
        /// <param name="RoomStates">房间状态</param>
        /// <param name="ListType">提取方式{4,5}</param>
        /// <param name="PeriodType">计费时间方式</param>
        /// <param name="OptUserCode">操作者代码</param>
        /// <param name="OptCode">操作标识</param>
        /// <param name="IsHis">是否历史</param>
        public DataTable HSPR_FeesCorpCommissChargeRate_MultiWaivOffsetFilter(Int32 CommID, String FeeDueDate1, String FeeDueDate2, String ChargeDate1, String ChargeDate2, Int32 BuildSNum, Int32 RegionSNum, Int64 CustTypeID, Int64 ChargeTypeID, String RoomStates, Int32 ListType, String PeriodType, String OptUserCode, String OptCode, Int32 IsHis)
        {
            // Same fifteen inputs, types and Add order as
            // HSPR_FeesCorpCommissChargeRate_MultiPrecOffsetDelFilter, and only the procedure name
            // on the next line differs. A change to the shared parameter set has to be copied by
            // hand into each sibling wrapper.
            KernelDev.DataAccess.DbParamters Params = new KernelDev.DataAccess.DbParamters();
            Params.CommandText = "Proc_HSPR_FeesCorpCommissChargeRate_MultiWaivOffsetFilter";
            Params.CommandType = System.Data.CommandType.StoredProcedure;
            // The @-name list matches the sibling wrappers exactly and ends with @IsHis, which is
            // added last below.
            Params.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@BuildSNum,@RegionSNum,@CustTypeID,@ChargeTypeID,@RoomStates,@ListType,@PeriodType,@OptUserCode,@OptCode,@IsHis";
            Params.Add("CommID", CommID, System.Data.SqlDbType.Int);
            Params.Add("BuildSNum", BuildSNum, System.Data.SqlDbType.Int);
            Params.Add("RegionSNum", RegionSNum, System.Data.SqlDbType.Int);
            Params.Add("CustTypeID", CustTypeID, System.Data.SqlDbType.BigInt);
            Params.Add("ChargeTypeID", ChargeTypeID, System.Data.SqlDbType.BigInt);
            // RoomStates keeps the 1000 numeric argument, while PeriodType and OptUserCode below
            // use 20; this method passes every value through without trimming or checking it.
            Params.Add("RoomStates", RoomStates, 1000);
            Params.Add("FeeDueDate1", FeeDueDate1, System.Data.SqlDbType.DateTime);
            Params.Add("FeeDueDate2", FeeDueDate2, System.Data.SqlDbType.DateTime);
            Params.Add("ChargeDate1", ChargeDate1, System.Data.SqlDbType.DateTime);
            Params.Add("ChargeDate2", ChargeDate2, System.Data.SqlDbType.DateTime);
            Params.Add("ListType", ListType, System.Data.SqlDbType.SmallInt);
            Params.Add("PeriodType", PeriodType, 20);
            Params.Add("OptUserCode", OptUserCode, 20);
            // OptCode must be GUID text here too, since it is declared UniqueIdentifier although
            // the method takes a string.
            Params.Add("OptCode", OptCode, System.Data.SqlDbType.UniqueIdentifier);
            // IsHis is the trailing Int32 flag, sent as SmallInt.
            Params.Add("IsHis", IsHis, System.Data.SqlDbType.SmallInt);
            // The procedure's table comes back as is; this wrapper adds no filtering, sorting or
            // post-processing.
            System.Data.DataTable resultdataDataSet = DAccess.DataTable(Params);
            // Dispose is called before the return, after the table reference has been taken.
            this.Dispose();
            return resultdataDataSet;
        }

        /// <summary>
		/// 业主提成统计多级优惠冲销冲减_查询
		/// Proc_HSPR_FeesCorpCommissChargeRate_MultiWaivOffsetDelFilter
		/// </summary>
		/// <param name="CommID">小区ID</param>
		/// <param name="FeeDueDate1">费用应收日期1</param>
		/// <param name="FeeDueDate2">费用应收日期2</param>
		/// <param name="ChargeDate1">收费日期1</param>
		/// <param name="ChargeDate2">收费日期2</param>
		/// <param name="BuildSNum">单元SNum{4,5}</param>
		/// <param name="RegionSNum">区域SNum{3}</param>
		/// <param name="CustTypeID">客户类型</param>
		/// <param name="ChargeTypeID">客户来源</param>
		/// <param name="RoomStates">房间状态</param>
		/// <param name="ListType">提取方式{4,5}</param>
		/// <param name="PeriodType">计费时间方式</param>
		/// <param name="OptUserCode">操作者代码</param>
		/// <param name="OptCode">操作标识</param>
		/// <param name="IsHis">是否历史</param>
		public DataTable HSPR_FeesCorpCommissChargeRate_MultiWaivOffsetDelFilter(Int32 CommID, String FeeDueDate1, String FeeDueDate2, String ChargeDate1, String ChargeDate2, Int32 BuildSNum, Int32 RegionSNum, Int64 CustTypeID, Int64 ChargeTypeID, String RoomStates, Int32 ListType, String PeriodType, String OptUserCode, String OptCode, Int32 IsHis)
		{
			// Third wrapper with the identical fifteen-parameter layout; it differs from
			// MultiWaivOffsetFilter only by calling the Del procedure named next.
			KernelDev.DataAccess.DbParamters Params = new KernelDev.DataAccess.DbParamters();
			Params.CommandText = "Proc_HSPR_FeesCorpCommissChargeRate_MultiWaivOffsetDelFilter";
			Params.CommandType = System.Data.CommandType.StoredProcedure;
			// Same name list as the two offset query wrappers above, ending with @IsHis.
			Params.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@BuildSNum,@RegionSNum,@CustTypeID,@ChargeTypeID,@RoomStates,@ListType,@PeriodType,@OptUserCode,@OptCode,@IsHis";
			Params.Add("CommID",CommID,System.Data.SqlDbType.Int);
			Params.Add("BuildSNum",BuildSNum,System.Data.SqlDbType.Int);
			Params.Add("RegionSNum",RegionSNum,System.Data.SqlDbType.Int);
			Params.Add("CustTypeID",CustTypeID,System.Data.SqlDbType.BigInt);
			Params.Add("ChargeTypeID",ChargeTypeID,System.Data.SqlDbType.BigInt);
			Params.Add("RoomStates",RoomStates,1000);
			Params.Add("FeeDueDate1",FeeDueDate1,System.Data.SqlDbType.DateTime);
			Params.Add("FeeDueDate2",FeeDueDate2,System.Data.SqlDbType.DateTime);
			Params.Add("ChargeDate1",ChargeDate1,System.Data.SqlDbType.DateTime);
			Params.Add("ChargeDate2",ChargeDate2,System.Data.SqlDbType.DateTime);
			Params.Add("ListType",ListType,System.Data.SqlDbType.SmallInt);
			Params.Add("PeriodType",PeriodType,20);
			Params.Add("OptUserCode",OptUserCode,20);
			Params.Add("OptCode",OptCode,System.Data.SqlDbType.UniqueIdentifier);
			// IsHis goes last as SmallInt, matching its place at the end of the name list.
			Params.Add("IsHis",IsHis,System.Data.SqlDbType.SmallInt);
			// The result is the single DataTable from DAccess.DataTable, returned after the
			// Dispose call below.
			System.Data.DataTable resultdataDataSet = DAccess.DataTable(Params);
			this.Dispose();
			return resultdataDataSet;
		}

		/// <summary>
		/// 业主提成统计多级优惠_查询
		/// Proc_HSPR_FeesCorpCommissChargeRate_MultiPrecFilter
		/// </summary>
		/// <param name="CommID">小区ID</param>
		/// <param name="FeeDueDate1">费用应收日期1</param>
		/// <param name="FeeDueDate2">费用应收日期2</param>
		/// <param name="ChargeDate1">收费日期1</param>
		/// <param name="ChargeDate2">收费日期2</param>
		/// <param name="BuildSNum">单元SNum{4,5}</param>
		/// <param name="RegionSNum">区域SNum{3}</param>
		/// <param name="CustTypeID">客户类型</param>
		/// <param name="ChargeTypeID">客户来源</param>
		/// <param name="RoomStates">房间状态</param>
		/// <param name="ListType">提取方式{4,5}</param>
		/// <param name="PeriodType">计费时间方式</param>
		/// <param name="OptUserCode">操作者代码</param>
		/// <param name="OptCode">操作标识</param>
		/// <param name="IsPrec">是否优惠</param>
		public DataTable HSPR_FeesCorpCommissChargeRate_MultiPrecFilter(Int32 CommID,String FeeDueDate1,String FeeDueDate2,String ChargeDate1,String ChargeDate2,Int32 BuildSNum,Int32 RegionSNum,Int64 CustTypeID,Int64 ChargeTypeID,String RoomStates,Int32 ListType,String PeriodType,String OptUserCode,String OptCode,Int32 IsPrec)
		{
			// Same fourteen leading parameters as the offset queries, but the fifteenth is IsPrec
			// rather than IsHis.
			KernelDev.DataAccess.DbParamters Params = new KernelDev.DataAccess.DbParamters();
			Params.CommandText = "Proc_HSPR_FeesCorpCommissChargeRate_MultiPrecFilter";
			Params.CommandType = System.Data.CommandType.StoredProcedure;
			// The list ends with @IsPrec, which must match the name in the last Add call; this
			// procedure gets no @IsHis.
			Params.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@BuildSNum,@RegionSNum,@CustTypeID,@ChargeTypeID,@RoomStates,@ListType,@PeriodType,@OptUserCode,@OptCode,@IsPrec";
			Params.Add("CommID",CommID,System.Data.SqlDbType.Int);
			Params.Add("BuildSNum",BuildSNum,System.Data.SqlDbType.Int);
			Params.Add("RegionSNum",RegionSNum,System.Data.SqlDbType.Int);
			Params.Add("CustTypeID",CustTypeID,System.Data.SqlDbType.BigInt);
			Params.Add("ChargeTypeID",ChargeTypeID,System.Data.SqlDbType.BigInt);
			Params.Add("RoomStates",RoomStates,1000);
			Params.Add("FeeDueDate1",FeeDueDate1,System.Data.SqlDbType.DateTime);
			Params.Add("FeeDueDate2",FeeDueDate2,System.Data.SqlDbType.DateTime);
			Params.Add("ChargeDate1",ChargeDate1,System.Data.SqlDbType.DateTime);
			Params.Add("ChargeDate2",ChargeDate2,System.Data.SqlDbType.DateTime);
			Params.Add("ListType",ListType,System.Data.SqlDbType.SmallInt);
			Params.Add("PeriodType",PeriodType,20);
			Params.Add("OptUserCode",OptUserCode,20);
			Params.Add("OptCode",OptCode,System.Data.SqlDbType.UniqueIdentifier);
			// IsPrec, an Int32 flag, is sent as SmallInt in the slot where the offset queries pass
			// IsHis.
			Params.Add("IsPrec",IsPrec,System.Data.SqlDbType.SmallInt);
			// The query result is held before Dispose runs and is then returned unchanged.
			System.Data.DataTable resultdataDataSet = DAccess.DataTable(Params);
			this.Dispose();
			return resultdataDataSet;
		}

		/// <summary>
		/// 业主提成统计多级优惠冲销_查询
		/// Proc_HSPR_FeesCorpCommissChargeRate_MultiPreCostsFilter
		/// </summary>
		/// <param name="CommID">小区ID</param>
		/// <param name="FeeDueDate1">费用应收日期1</param>
		/// <param name="FeeDueDate2">费用应收日期2</param>
		/// <param name="ChargeDate1">收费日期1</param>
		/// <param name="ChargeDate2">收费日期2</param>
		/// <param name="BuildSNum">单元SNum{4,5}</param>
		/// <param name="RegionSNum">区域SNum{3}</param>
		/// <param name="CustTypeID">客户类型</param>
		/// <param name="ChargeTypeID">客户来源</param>
		/// <param name="RoomStates">房间状态</param>
		/// <param name="ListType">提取方式{4,5}</param>
		/// <param name="PeriodType">统计方式</param>
		/// <param name="OptUserCode">操作者代码</param>
		/// <param name="OptCode">操作标识</param>
		public DataTable HSPR_FeesCorpCommissChargeRate_MultiPreCostsFilter(Int32 CommID,String FeeDueDate1,String FeeDueDate2,String ChargeDate1,String ChargeDate2,Int32 BuildSNum,Int32 RegionSNum,Int64 CustTypeID,Int64 ChargeTypeID,String RoomStates,Int32 ListType,String PeriodType,String OptUserCode,String OptCode)
		{
			// This wrapper takes fourteen parameters, the shared filter set without any trailing
			// IsHis or IsPrec flag.
			KernelDev.DataAccess.DbParamters Params = new KernelDev.DataAccess.DbParamters();
			Params.CommandText = "Proc_HSPR_FeesCorpCommissChargeRate_MultiPreCostsFilter";
			Params.CommandType = System.Data.CommandType.StoredProcedure;
			// The name list stops at @OptCode, matching the fourteen Add calls below.
			Params.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@BuildSNum,@RegionSNum,@CustTypeID,@ChargeTypeID,@RoomStates,@ListType,@PeriodType,@OptUserCode,@OptCode";
			Params.Add("CommID",CommID,System.Data.SqlDbType.Int);
			Params.Add("BuildSNum",BuildSNum,System.Data.SqlDbType.Int);
			Params.Add("RegionSNum",RegionSNum,System.Data.SqlDbType.Int);
			Params.Add("CustTypeID",CustTypeID,System.Data.SqlDbType.BigInt);
			Params.Add("ChargeTypeID",ChargeTypeID,System.Data.SqlDbType.BigInt);
			Params.Add("RoomStates",RoomStates,1000);
			Params.Add("FeeDueDate1",FeeDueDate1,System.Data.SqlDbType.DateTime);
			Params.Add("FeeDueDate2",FeeDueDate2,System.Data.SqlDbType.DateTime);
			Params.Add("ChargeDate1",ChargeDate1,System.Data.SqlDbType.DateTime);
			Params.Add("ChargeDate2",ChargeDate2,System.Data.SqlDbType.DateTime);
			Params.Add("ListType",ListType,System.Data.SqlDbType.SmallInt);
			// PeriodType and OptUserCode keep the 20 numeric argument used by the other wrappers
			// in this file.
			Params.Add("PeriodType",PeriodType,20);
			Params.Add("OptUserCode",OptUserCode,20);
			Params.Add("OptCode",OptCode,System.Data.SqlDbType.UniqueIdentifier);
			// The procedure's rows return as one DataTable, held before Dispose and then returned.
			System.Data.DataTable resultdataDataSet = DAccess.DataTable(Params);
			this.Dispose();
			return resultdataDataSet;
		}

		/// <summary>
		/// 业主提成统计多级优惠_统计
		/// Proc_HSPR_FeesCorpCommissChargeRate_MultiPrecStat
		/// </summary>
		/// <param name="CommID">小区ID</param>
		/// <param name="FeeDueDate1">费用应收日期1</param>
		/// <param name="FeeDueDate2">费用应收日期2</param>
		/// <param name="ChargeDate1">收费日期1</param>
		/// <param name="ChargeDate2">收费日期2</param>
		/// <param name="BuildSNum">单元SNum{4,5}</param>
		/// <param name="RegionSNum">区域SNum{3}</param>
		/// <param name="CustTypeID">客户类型</param>
		/// <param name="ChargeTypeID">客户来源</param>
		/// <param name="RoomStates">房间状态</param>
		/// <param name="ListType">提取方式{4,5}</param>
		/// <param name="PeriodType">计算周期</param>
		/// <param name="OptUserCode">操作者代码</param>
		/// <param name="OptCode">操作标识</param>
		public DataTable HSPR_FeesCorpCommissChargeRate_MultiPrecStat(Int32 CommID,String FeeDueDate1,String FeeDueDate2,String ChargeDate1,String ChargeDate2,Int32 BuildSNum,Int32 RegionSNum,Int64 CustTypeID,Int64 ChargeTypeID,String RoomStates,Int32 ListType,String PeriodType,String OptUserCode,String OptCode)
		{
			// First of the three Stat wrappers. All three take the same fourteen parameters as
			// MultiPreCostsFilter and differ only in the procedure they call.
			KernelDev.DataAccess.DbParamters Params = new KernelDev.DataAccess.DbParamters();
			Params.CommandText = "Proc_HSPR_FeesCorpCommissChargeRate_MultiPrecStat";
			Params.CommandType = System.Data.CommandType.StoredProcedure;
			// Name list identical to MultiPreCostsFilter's, with no trailing flag after @OptCode.
			Params.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@BuildSNum,@RegionSNum,@CustTypeID,@ChargeTypeID,@RoomStates,@ListType,@PeriodType,@OptUserCode,@OptCode";
			Params.Add("CommID",CommID,System.Data.SqlDbType.Int);
			Params.Add("BuildSNum",BuildSNum,System.Data.SqlDbType.Int);
			Params.Add("RegionSNum",RegionSNum,System.Data.SqlDbType.Int);
			Params.Add("CustTypeID",CustTypeID,System.Data.SqlDbType.BigInt);
			Params.Add("ChargeTypeID",ChargeTypeID,System.Data.SqlDbType.BigInt);
			Params.Add("RoomStates",RoomStates,1000);
			Params.Add("FeeDueDate1",FeeDueDate1,System.Data.SqlDbType.DateTime);
			Params.Add("FeeDueDate2",FeeDueDate2,System.Data.SqlDbType.DateTime);
			Params.Add("ChargeDate1",ChargeDate1,System.Data.SqlDbType.DateTime);
			Params.Add("ChargeDate2",ChargeDate2,System.Data.SqlDbType.DateTime);
			Params.Add("ListType",ListType,System.Data.SqlDbType.SmallInt);
			Params.Add("PeriodType",PeriodType,20);
			Params.Add("OptUserCode",OptUserCode,20);
			// OptCode is sent as UniqueIdentifier, so the string must be valid GUID text.
			Params.Add("OptCode",OptCode,System.Data.SqlDbType.UniqueIdentifier);
			// Statistics come back as a single DataTable from DAccess.DataTable, just like the
			// Filter wrappers.
			System.Data.DataTable resultdataDataSet = DAccess.DataTable(Params);
			this.Dispose();
			return resultdataDataSet;
		}

		/// <summary>
		/// 业主提成统计多级优惠冲销_统计
		/// Proc_HSPR_FeesCorpCommissChargeRate_MultiPrecOffsetStat
		/// </summary>
		/// <param name="CommID">小区ID</param>
		/// <param name="FeeDueDate1">费用应收日期1</param>
		/// <param name="FeeDueDate2">费用应收日期2</param>
		/// <param name="ChargeDate1">收费日期1</param>
		/// <param name="ChargeDate2">收费日期2</param>
		/// <param name="BuildSNum">单元SNum{4,5}</param>
		/// <param name="RegionSNum">区域SNum{3}</param>
		/// <param name="CustTypeID">客户类型</param>
		/// <param name="ChargeTypeID">客户来源</param>
		/// <param name="RoomStates">房间状态</param>
		/// <param name="ListType">提取方式{4,5}</param>
		/// <param name="PeriodType">计算周期</param>
		/// <param name="OptUserCode">操作者代码</param>
		/// <param name="OptCode">操作标识</param>
		public DataTable HSPR_FeesCorpCommissChargeRate_MultiPrecOffsetStat(Int32 CommID,String FeeDueDate1,String FeeDueDate2,String ChargeDate1,String ChargeDate2,Int32 BuildSNum,Int32 RegionSNum,Int64 CustTypeID,Int64 ChargeTypeID,String RoomStates,Int32 ListType,String PeriodType,String OptUserCode,String OptCode)
		{
			// Same fourteen-parameter layout as MultiPrecStat, pointed at the Offset statistics
			// procedure named next.
			KernelDev.DataAccess.DbParamters Params = new KernelDev.DataAccess.DbParamters();
			Params.CommandText = "Proc_HSPR_FeesCorpCommissChargeRate_MultiPrecOffsetStat";
			Params.CommandType = System.Data.CommandType.StoredProcedure;
			// The name list must stay in step with MultiPrecStat's if the shared filter set
			// changes.
			Params.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@BuildSNum,@RegionSNum,@CustTypeID,@ChargeTypeID,@RoomStates,@ListType,@PeriodType,@OptUserCode,@OptCode";
			Params.Add("CommID",CommID,System.Data.SqlDbType.Int);
			Params.Add("BuildSNum",BuildSNum,System.Data.SqlDbType.Int);
			Params.Add("RegionSNum",RegionSNum,System.Data.SqlDbType.Int);
			Params.Add("CustTypeID",CustTypeID,System.Data.SqlDbType.BigInt);
			Params.Add("ChargeTypeID",ChargeTypeID,System.Data.SqlDbType.BigInt);
			Params.Add("RoomStates",RoomStates,1000);
			Params.Add("FeeDueDate1",FeeDueDate1,System.Data.SqlDbType.DateTime);
			Params.Add("FeeDueDate2",FeeDueDate2,System.Data.SqlDbType.DateTime);
			Params.Add("ChargeDate1",ChargeDate1,System.Data.SqlDbType.DateTime);
			Params.Add("ChargeDate2",ChargeDate2,System.Data.SqlDbType.DateTime);
			Params.Add("ListType",ListType,System.Data.SqlDbType.SmallInt);
			Params.Add("PeriodType",PeriodType,20);
			Params.Add("OptUserCode",OptUserCode,20);
			Params.Add("OptCode",OptCode,System.Data.SqlDbType.UniqueIdentifier);
			// The table from DAccess.DataTable is the method's result, returned after Dispose.
			System.Data.DataTable resultdataDataSet = DAccess.DataTable(Params);
			this.Dispose();
			return resultdataDataSet;
		}

		/// <summary>
		/// 业主提成统计多级优惠冲销冲冲减_统计
		/// Proc_HSPR_FeesCorpCommissChargeRate_MultiPrecOffsetDelStat
		/// </summary>
		/// <param name="CommID">小区ID</param>
		/// <param name="FeeDueDate1">费用应收日期1</param>
		/// <param name="FeeDueDate2">费用应收日期2</param>
		/// <param name="ChargeDate1">收费日期1</param>
		/// <param name="ChargeDate2">收费日期2</param>
		/// <param name="BuildSNum">单元SNum{4,5}</param>
		/// <param name="RegionSNum">区域SNum{3}</param>
		/// <param name="CustTypeID">客户类型</param>
		/// <param name="ChargeTypeID">客户来源</param>
		/// <param name="RoomStates">房间状态</param>
		/// <param name="ListType">提取方式{4,5}</param>
		/// <param name="PeriodType">计算周期</param>
		/// <param name="OptUserCode">操作者代码</param>
		/// <param name="OptCode">操作标识</param>
		public DataTable HSPR_FeesCorpCommissChargeRate_MultiPrecOffsetDelStat(Int32 CommID,String FeeDueDate1,String FeeDueDate2,String ChargeDate1,String ChargeDate2,Int32 BuildSNum,Int32 RegionSNum,Int64 CustTypeID,Int64 ChargeTypeID,String RoomStates,Int32 ListType,String PeriodType,String OptUserCode,String OptCode)
		{
			// Last of the Stat wrappers, with the identical parameter set and the OffsetDel
			// procedure name.
			KernelDev.DataAccess.DbParamters Params = new KernelDev.DataAccess.DbParamters();
			Params.CommandText = "Proc_HSPR_FeesCorpCommissChargeRate_MultiPrecOffsetDelStat";
			Params.CommandType = System.Data.CommandType.StoredProcedure;
			// Same fourteen names, ending at @OptCode, as the other two Stat wrappers.
			Params.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@BuildSNum,@RegionSNum,@CustTypeID,@ChargeTypeID,@RoomStates,@ListType,@PeriodType,@OptUserCode,@OptCode";
			Params.Add("CommID",CommID,System.Data.SqlDbType.Int);
			Params.Add("BuildSNum",BuildSNum,System.Data.SqlDbType.Int);
			Params.Add("RegionSNum",RegionSNum,System.Data.SqlDbType.Int);
			Params.Add("CustTypeID",CustTypeID,System.Data.SqlDbType.BigInt);
			Params.Add("ChargeTypeID",ChargeTypeID,System.Data.SqlDbType.BigInt);
			Params.Add("RoomStates",RoomStates,1000);
			Params.Add("FeeDueDate1",FeeDueDate1,System.Data.SqlDbType.DateTime);
			Params.Add("FeeDueDate2",FeeDueDate2,System.Data.SqlDbType.DateTime);
			Params.Add("ChargeDate1",ChargeDate1,System.Data.SqlDbType.DateTime);
			Params.Add("ChargeDate2",ChargeDate2,System.Data.SqlDbType.DateTime);
			Params.Add("ListType",ListType,System.Data.SqlDbType.SmallInt);
			Params.Add("PeriodType",PeriodType,20);
			Params.Add("OptUserCode",OptUserCode,20);
			Params.Add("OptCode",OptCode,System.Data.SqlDbType.UniqueIdentifier);
			// The result table is taken before Dispose is called and is returned afterwards.
			System.Data.DataTable resultdataDataSet = DAccess.DataTable(Params);
			this.Dispose();
			return resultdataDataSet;
		}
		/// <summary>
		/// 计费项配置明细表_查询
		/// Proc_HSPR_FeesCommissChargeRateDetail_Filter
		/// </summary>
		/// <param name="SQLEx">SQL条件语句</param>
		public DataTable HSPR_FeesCommissChargeRateDetail_Filter(String SQLEx)
		{
			// Unlike the multi-criteria wrappers, this one hands the whole condition to the
			// procedure as a single string.
			KernelDev.DataAccess.DbParamters Params = new KernelDev.DataAccess.DbParamters();
			Params.CommandText = "Proc_HSPR_FeesCommissChargeRateDetail_Filter";
			Params.CommandType = System.Data.CommandType.StoredProcedure;
			// @SQLEx is the only parameter; this method passes SQLEx unchanged, including when it
			// is empty.
			Params.ProcParamters = "@SQLEx";
			// SQLEx uses the numeric-argument overload with 1000, the same figure RoomStates gets
			// in the other wrappers.
			Params.Add("SQLEx",SQLEx,1000);
			// The filtered detail rows return as one DataTable, held before Dispose runs.
			System.Data.DataTable resultdataDataSet = DAccess.DataTable(Params);
			this.Dispose();
			return resultdataDataSet;
		}

		/// <summary>
		/// 计费项配置明细表_分页
		/// </summary>
		/// <param name="pageCount">总页数</param>
		/// <param name="Counts">总记录数</param>
		/// <param name="SQLEx">SQL条件语句</param>
		/// <param name="PageNo">当前页码</param>
		/// <param name="PageSize">页面记录数</param>
		public DataTable HSPR_FeesCommissChargeRateDetail_CutPage(out int pageCount,out int Counts, string SQLEx,int PageNo, int PageSize)
		{
			// Paging is done by GetProcCutPages over a view rather than through a dedicated
			// procedure; DT starts null and is set only by that call.
			System.Data.DataTable DT=null;
			// The paged source is the view named here.
			string Tables="view_HSPR_FeesCommissChargeRateDetail_Filter";
			// PKey is "*", and both SortCname and Sort name the IID column; StrTF and Efield are
			// passed as 0.
			string PKey="*";
			string SortCname="IID";
			int StrTF=0;
			string SQLNot="";
			string Sort="IID";
			int Efield=0;
			// SQLNot becomes a single space followed by SQLEx. For SQLEx " and CommID=1", it is "
			// and CommID=1", and with an empty SQLEx it is just " ".
			SQLNot= " ";
			SQLNot+=SQLEx;
			// Counts is passed to GetProcCutPages before pageCount, while this method's own
			// signature lists pageCount first; both out values come from that call. PageSize also
			// precedes PageNo in the argument list.
			DT=this.GetProcCutPages(out Counts,out pageCount,Tables,PKey,PageSize,PageNo,SortCname,StrTF,SQLNot,Sort,Efield);
			// Unlike the stored-procedure wrappers, this method returns without calling Dispose.
			return DT;
		}
		/// <summary>
		/// 计费項配置明细表批量_生成
		/// Proc_HSPR_FeesCommissChargeRateDetail_MultiPaidInsUpdate
		/// </summary>
		/// <param name="CommID">公司ID</param>
		/// <param name="UserCode">生成用户代码</param>
		/// <param name="FeeDueDate1">费用应收日期1</param>
		/// <param name="FeeDueDate2">费用应收日期2</param>
		/// <param name="ChargeDate1">收费日期1</param>
		/// <param name="ChargeDate2">收费日期2</param>
		/// <param name="BuildSNums">单元SNum多选</param>
		/// <param name="CarparkIDs">车位SNum多选</param>
		/// <param name="RegionSNums">区域SNum多选</param>
		/// <param name="CustTypeID">客户类型</param>
		/// <param name="ChargeTypeID">客户来源</param>
		/// <param name="RoomStates">房间状态</param>
		/// <param name="IsProperty">是否有当前物业特色</param>
		/// <param name="OptUserCode">操作者代码</param>
		/// <param name="OptCode">操作标识</param>
		/// <param name="CostID">费用项目ID</param>
		/// <param name="PeriodType">统计方式</param>
		/// <param name="FeesType">数据类型</param>
		/// <param name="ChargeRateType">提成方式</param>
		/// <param name="StatID">统计ID</param>
		/// <param name="IsCommision">是否提成</param>
		/// <param name="IsHis">是否历史</param>
		public void HSPR_FeesCommissChargeRateDetail_MultiPaidInsUpdate(Int32 CommID,String UserCode,String FeeDueDate1,String FeeDueDate2,String ChargeDate1,String ChargeDate2,String BuildSNums,String CarparkIDs,String RegionSNums,Int64 CustTypeID,Int64 ChargeTypeID,String RoomStates,Int32 IsProperty,String OptUserCode,String OptCode,Int64 CostID,String PeriodType,String FeesType,Int32 ChargeRateType,Int64 StatID,Int32 IsCommision,Int32 IsHis)
		{
			// Runs the MultiPaidInsUpdate procedure with twenty-two parameters and returns nothing
			// to the caller.
			KernelDev.DataAccess.DbParamters Params = new KernelDev.DataAccess.DbParamters();
			Params.CommandText = "Proc_HSPR_FeesCommissChargeRateDetail_MultiPaidInsUpdate";
			Params.CommandType = System.Data.CommandType.StoredProcedure;
			// The name list places @ChargeRateType before @FeesType, the reverse of the method
			// signature and of the Add calls below, so match these by name when editing.
			Params.ProcParamters = "@CommID,@UserCode,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@BuildSNums,@CarparkIDs,@RegionSNums,@CustTypeID,@ChargeTypeID,@RoomStates,@IsProperty,@OptUserCode,@OptCode,@CostID,@PeriodType,@ChargeRateType,@FeesType,@StatID,@IsCommision,@IsHis";
			Params.Add("CommID",CommID,System.Data.SqlDbType.Int);
			// UserCode, OptUserCode, PeriodType and FeesType are strings sent with the numeric
			// argument 20.
			Params.Add("UserCode",UserCode,20);
			Params.Add("FeeDueDate1",FeeDueDate1,System.Data.SqlDbType.DateTime);
			Params.Add("FeeDueDate2",FeeDueDate2,System.Data.SqlDbType.DateTime);
			Params.Add("ChargeDate1",ChargeDate1,System.Data.SqlDbType.DateTime);
			Params.Add("ChargeDate2",ChargeDate2,System.Data.SqlDbType.DateTime);
			// The multi-select filters BuildSNums, CarparkIDs and RegionSNums are single strings
			// sent with 2000, wider than the 1000 of RoomStates; nothing here splits or checks
			// their contents.
			Params.Add("BuildSNums",BuildSNums,2000);
			Params.Add("CarparkIDs",CarparkIDs,2000);
			Params.Add("RegionSNums",RegionSNums,2000);
			Params.Add("CustTypeID",CustTypeID,System.Data.SqlDbType.BigInt);
			Params.Add("ChargeTypeID",ChargeTypeID,System.Data.SqlDbType.BigInt);
			Params.Add("RoomStates",RoomStates,1000);
			// IsProperty, like ChargeRateType, IsCommision and IsHis below, is an Int32 sent as
			// SmallInt, so it must stay within -32,768 to 32,767.
			Params.Add("IsProperty",IsProperty,System.Data.SqlDbType.SmallInt);
			Params.Add("OptUserCode",OptUserCode,20);
			Params.Add("OptCode",OptCode,System.Data.SqlDbType.UniqueIdentifier);
			// CostID, like StatID below, is an Int64 sent as BigInt.
			Params.Add("CostID",CostID,System.Data.SqlDbType.BigInt);
			Params.Add("PeriodType",PeriodType,20);
			Params.Add("FeesType",FeesType,20);
			Params.Add("ChargeRateType",ChargeRateType,System.Data.SqlDbType.SmallInt);
			Params.Add("StatID",StatID,System.Data.SqlDbType.BigInt);
			Params.Add("IsCommision",IsCommision,System.Data.SqlDbType.SmallInt);
			Params.Add("IsHis",IsHis,System.Data.SqlDbType.SmallInt);
			// DAccess.Excute is used instead of DAccess.DataTable because this method returns no
			// table.
			DAccess.Excute(Params);
			// Dispose follows the execute call, as in the query wrappers.
			this.Dispose();
		}

		/// <summary>
		/// 计费項配置明细表批量_生成
		/// Proc_HSPR_FeesCommissChargeRateDetail_MultiAdvancePaidInsUpdate
		/// </summary>
		/// <param name="CommID">公司ID</param>
		/// <param name="UserCode">操作用户编码</param>
		/// <param name="FeeDueDate1">费用应收日期1</param>
		/// <param name="FeeDueDate2">费用应收日期2</param>
		/// <param name="ChargeDate1">收费日期1</param>
		/// <param name="ChargeDate2">收费日期2</param>
		/// <param name="BuildSNums">单元SNum多选</param>
		/// <param name="CarparkIDs">车位CarparkID多选</param>
		/// <param name="RegionSNums">区域SNum多选</param>
		/// <param name="CustTypeID">客户类型</param>
		/// <param name="ChargeTypeID">客户来源</param>
		/// <param name="RoomStates">房间状态</param>
		/// <param name="IsProperty">是否有当前物业特色</param>
		/// <param name="OptUserCode">操作者代码</param>
		/// <param name="OptCode">操作标识</param>
		/// <param name="CostID">费用项目ID</param>
		/// <param name="PeriodType">统计方式</param>
		/// <param name="FeesType">数据类型</param>
		/// <param name="ChargeRateType">提成方式</param>
		/// <param name="StatID">统计ID</param>
		/// <param name="IsCommision">是否提成</param>
		/// <param name="IsHis">是否历史</param>
		public void HSPR_FeesCommissChargeRateDetail_MultiAdvancePaidInsUpdate(Int32 CommID,String UserCode,String FeeDueDate1,String FeeDueDate2,String ChargeDate1,String ChargeDate2,String BuildSNums,String CarparkIDs,String RegionSNums,Int64 CustTypeID,Int64 ChargeTypeID,String RoomStates,Int32 IsProperty,String OptUserCode,String OptCode,Int64 CostID,String PeriodType,String FeesType,Int32 ChargeRateType,Int64 StatID,Int32 IsCommision,Int32 IsHis)
		{
			// Identical signature and parameters to MultiPaidInsUpdate; only the AdvancePaid
			// procedure name on the next line differs.
			KernelDev.DataAccess.DbParamters Params = new KernelDev.DataAccess.DbParamters();
			Params.CommandText = "Proc_HSPR_FeesCommissChargeRateDetail_MultiAdvancePaidInsUpdate";
			Params.CommandType = System.Data.CommandType.StoredProcedure;
			// Same name order as MultiPaidInsUpdate, with @ChargeRateType ahead of @FeesType.
			Params.ProcParamters = "@CommID,@UserCode,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@BuildSNums,@CarparkIDs,@RegionSNums,@CustTypeID,@ChargeTypeID,@RoomStates,@IsProperty,@OptUserCode,@OptCode,@CostID,@PeriodType,@ChargeRateType,@FeesType,@StatID,@IsCommision,@IsHis";
			Params.Add("CommID",CommID,System.Data.SqlDbType.Int);
			Params.Add("UserCode",UserCode,20);
			Params.Add("FeeDueDate1",FeeDueDate1,System.Data.SqlDbType.DateTime);
			Params.Add("FeeDueDate2",FeeDueDate2,System.Data.SqlDbType.DateTime);
			Params.Add("ChargeDate1",ChargeDate1,System.Data.SqlDbType.DateTime);
			Params.Add("ChargeDate2",ChargeDate2,System.Data.SqlDbType.DateTime);
			// The three multi-select strings are sent with 2000 here as well.
			Params.Add("BuildSNums",BuildSNums,2000);
			Params.Add("CarparkIDs",CarparkIDs,2000);
			Params.Add("RegionSNums",RegionSNums,2000);
			Params.Add("CustTypeID",CustTypeID,System.Data.SqlDbType.BigInt);
			Params.Add("ChargeTypeID",ChargeTypeID,System.Data.SqlDbType.BigInt);
			Params.Add("RoomStates",RoomStates,1000);
			Params.Add("IsProperty",IsProperty,System.Data.SqlDbType.SmallInt);
			Params.Add("OptUserCode",OptUserCode,20);
			Params.Add("OptCode",OptCode,System.Data.SqlDbType.UniqueIdentifier);
			Params.Add("CostID",CostID,System.Data.SqlDbType.BigInt);
			Params.Add("PeriodType",PeriodType,20);
			Params.Add("FeesType",FeesType,20);
			Params.Add("ChargeRateType",ChargeRateType,System.Data.SqlDbType.SmallInt);
			Params.Add("StatID",StatID,System.Data.SqlDbType.BigInt);
			Params.Add("IsCommision",IsCommision,System.Data.SqlDbType.SmallInt);
			Params.Add("IsHis",IsHis,System.Data.SqlDbType.SmallInt);
			// Runs the procedure without reading rows back, then disposes this object.
			DAccess.Excute(Params);
			this.Dispose();
		}

		/// <summary>
		/// 计费項配置明细表批量_生成
		/// Proc_HSPR_FeesCommissChargeRateDetail_MultiDueInsUpdate
		/// </summary>
		/// <param name="CommID">公司ID</param>
		/// <param name="UserCode">操作用户编码</param>
		/// <param name="FeeDueDate1">费用应收日期1</param>
		/// <param name="FeeDueDate2">费用应收日期2</param>
		/// <param name="ChargeDate1">收费日期1</param>
		/// <param name="ChargeDate2">收费日期2</param>
		/// <param name="BuildSNums">单元SNum多选</param>
		/// <param name="CarparkIDs">车位CarparkID多选</param>
		/// <param name="RegionSNums">区域SNum多选</param>
		/// <param name="CustTypeID">客户类型</param>
		/// <param name="ChargeTypeID">客户来源</param>
		/// <param name="RoomStates">房间状态</param>
		/// <param name="IsProperty">是否有当前物业特色</param>
		/// <param name="OptUserCode">操作者代码</param>
		/// <param name="OptCode">操作标识</param>
		/// <param name="CostID">费用项目ID</param>
		/// <param name="PeriodType">统计方式</param>
		/// <param name="FeesType">数据类型</param>
		/// <param name="ChargeRateType">提成方式</param>
		/// <param name="StatID">统计ID</param>
		/// <param name="IsCommision">是否提成</param>
		/// <param name="IsHis">是否历史</param>
		public void HSPR_FeesCommissChargeRateDetail_MultiDueInsUpdate(Int32 CommID,String UserCode,String FeeDueDate1,String FeeDueDate2,String ChargeDate1,String ChargeDate2,String BuildSNums,String CarparkIDs,String RegionSNums,Int64 CustTypeID,Int64 ChargeTypeID,String RoomStates,Int32 IsProperty,String OptUserCode,String OptCode,Int64 CostID,String PeriodType,String FeesType,Int32 ChargeRateType,Int64 StatID,Int32 IsCommision,Int32 IsHis)
		{
			// Third InsUpdate wrapper with the same twenty-two parameters, calling the Due
			// procedure named next.
			KernelDev.DataAccess.DbParamters Params = new KernelDev.DataAccess.DbParamters();
			Params.CommandText = "Proc_HSPR_FeesCommissChargeRateDetail_MultiDueInsUpdate";
			Params.CommandType = System.Data.CommandType.StoredProcedure;
			// Name list identical to the other two InsUpdate wrappers, so a parameter change must
			// be copied into all three.
			Params.ProcParamters = "@CommID,@UserCode,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@BuildSNums,@CarparkIDs,@RegionSNums,@CustTypeID,@ChargeTypeID,@RoomStates,@IsProperty,@OptUserCode,@OptCode,@CostID,@PeriodType,@ChargeRateType,@FeesType,@StatID,@IsCommision,@IsHis";
			Params.Add("CommID",CommID,System.Data.SqlDbType.Int);
			Params.Add("UserCode",UserCode,20);
			Params.Add("FeeDueDate1",FeeDueDate1,System.Data.SqlDbType.DateTime);
			Params.Add("FeeDueDate2",FeeDueDate2,System.Data.SqlDbType.DateTime);
			Params.Add("ChargeDate1",ChargeDate1,System.Data.SqlDbType.DateTime);
			Params.Add("ChargeDate2",ChargeDate2,System.Data.SqlDbType.DateTime);
			Params.Add("BuildSNums",BuildSNums,2000);
			Params.Add("CarparkIDs",CarparkIDs,2000);
			Params.Add("RegionSNums",RegionSNums,2000);
			Params.Add("CustTypeID",CustTypeID,System.Data.SqlDbType.BigInt);
			Params.Add("ChargeTypeID",ChargeTypeID,System.Data.SqlDbType.BigInt);
			Params.Add("RoomStates",RoomStates,1000);
			Params.Add("IsProperty",IsProperty,System.Data.SqlDbType.SmallInt);
			Params.Add("OptUserCode",OptUserCode,20);
			Params.Add("OptCode",OptCode,System.Data.SqlDbType.UniqueIdentifier);
			Params.Add("CostID",CostID,System.Data.SqlDbType.BigInt);
			Params.Add("PeriodType",PeriodType,20);
			Params.Add("FeesType",FeesType,20);
			Params.Add("ChargeRateType",ChargeRateType,System.Data.SqlDbType.SmallInt);
			Params.Add("StatID",StatID,System.Data.SqlDbType.BigInt);
			Params.Add("IsCommision",IsCommision,System.Data.SqlDbType.SmallInt);
			Params.Add("IsHis",IsHis,System.Data.SqlDbType.SmallInt);
			// Executes the procedure with no table returned, after which Dispose is called.
			DAccess.Excute(Params);
			this.Dispose();
		}
	}
}

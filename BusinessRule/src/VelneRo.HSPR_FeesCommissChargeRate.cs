/*
 * Calls stored procedures for fee charge-rate statistics and for per-operator temporary room,
 * parking and cost-item tables, with one public method per procedure. Every method builds a fresh
 * DbParamters, names the procedure, lists the parameter names in ProcParamters and adds each value
 * with its SQL type or a number. It then runs the call through the DAccess member and calls
 * Dispose() before returning. Queries return the DataTable from DAccess.DataTable, and the other
 * commands go through DAccess.Excute and return nothing. HSPR_FeesCommissChargeRate_InsUpdateOne
 * instead reads back an output parameter.
 */
using System;

using System.Data;
using System.Data.Common;
using System.Data.SqlClient;

using KernelDev.DataAccess;


namespace BusinessRule
{
    //物业收费费用计费率信息表 ChargeRate
    public partial class VelneRo
    {
        #region 物业收费费用计费率信息：费用计费率分类过滤 【初始化的费用计费率】

        /// <summary>
        /// 物业收费费用计费率信息：费用计费率分类过滤 【初始化的费用计费率】
        /// </summary>
        /// <param name="CommID">商户ID</param>
        /// <param name="FeeDueDate1">费用应付账期开始</param>
        /// <param name="FeeDueDate2">费用应付账期结束</param>
        /// <param name="ChargeDate1">计费期开始</param>
        /// <param name="ChargeDate2">计费期结束</param>
        /// <param name="BuildSNum">楼宇编号</param>
        /// <param name="RegionSNum">区域</param>
        /// <param name="CustTypeID">客户分类</param>
        /// <param name="ChargeTypeID">业态类型</param>
        /// <param name="PeriodType">费用计费期间</param>
        /// <param name="CostID">费用项目ID</param>
        /// <param name="CostCode">费用项目编号</param>
        /// <returns></returns>
        public System.Data.DataTable HSPR_FeesCommissChargeRate_PrecFilter(int CommID
            , string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2
            , int BuildSNum, int RegionSNum, long CustTypeID, long ChargeTypeID, int PeriodType
            , long CostID, string CostCode)
        {
            // A new DbParamters is made on every call, so no parameter from an earlier call
            // carries over. Within this method, only DAccess and Dispose() are shared with the
            // other methods of the class.
            DbParamters _params = new DbParamters();

            // This procedure takes the same twelve inputs as PreCostsFilter, PrecStat,
            // PrecOffsetStat and PrecOffsetDelStat below. The five methods differ only in the
            // procedure name, so a change to the parameter list must be repeated in all five.
            _params.CommandText = "Proc_HSPR_FeesCommissChargeRate_PrecFilter";
            // With CommandType.StoredProcedure, CommandText is read as a procedure name rather
            // than as SQL text.
            _params.CommandType = CommandType.StoredProcedure;
            //参数
            _params.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2"
                                    + ",@BuildSNum,@RegionSNum,@CustTypeID,@ChargeTypeID,@PeriodType"
                                    + ",@CostID,@CostCode";

            // The Add calls do not follow the ProcParamters order: integer and ID filters come
            // first, then the four dates. Each of the twelve listed names is added exactly once,
            // without the @ prefix used in the list.
            _params.Add("CommID", CommID, SqlDbType.Int);
            // BuildSNum and RegionSNum are single int values here, so this query filters on one
            // building and one region at a time; the Multi methods take sets instead.
            _params.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            _params.Add("RegionSNum", RegionSNum, SqlDbType.Int);
            // CustTypeID and ChargeTypeID are long and go as BigInt, which holds the full Int64
            // range.
            _params.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            _params.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);

            // The four period bounds arrive as strings but are declared DateTime; this method does
            // no parsing and passes the text on as given.
            _params.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            _params.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            _params.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            _params.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);

            // PeriodType is an int in the signature but is declared SmallInt, whose range is
            // -32768 to 32767.
            _params.Add("PeriodType", PeriodType, SqlDbType.SmallInt);

            // CostID and CostCode are both sent on every call; this method never chooses between
            // them.
            _params.Add("CostID", CostID, SqlDbType.BigInt);   
            // CostCode uses the Add overload that takes a number (20) instead of a SqlDbType.
            // Every string parameter in this class that is neither a date nor a GUID uses that
            // form.
            _params.Add("CostCode", CostCode, 20);


            //返回结果数据集
            DataTable dt = DAccess.DataTable(_params);
            //释放资源
            Dispose();
            // dt is fetched before Dispose() is called and returned afterwards. No null or
            // row-count check is made, so an empty result reaches the caller exactly as
            // DAccess.DataTable produced it.
            return dt;
        }

        #endregion


        #region 物业收费费用计费率信息：预收入账过滤非收费的费用 【初始化的费用计费率】

        /// <summary>
        /// 物业收费费用计费率信息：预收入账过滤非收费的费用 【初始化的费用计费率】
        /// </summary>
        /// <param name="CommID">商户ID</param>
        /// <param name="FeeDueDate1">费用应付账期开始</param>
        /// <param name="FeeDueDate2">费用应付账期结束</param>
        /// <param name="ChargeDate1">计费期开始</param>
        /// <param name="ChargeDate2">计费期结束</param>
        /// <param name="BuildSNum">楼宇编号</param>
        /// <param name="RegionSNum">区域</param>
        /// <param name="CustTypeID">客户分类</param>
        /// <param name="ChargeTypeID">业态类型</param>
        /// <param name="PeriodType">费用计费期间</param>
        /// <param name="CostID">费用项目ID</param>
        /// <param name="CostCode">费用项目编号</param>
        /// <returns></returns>
        public System.Data.DataTable HSPR_FeesCommissChargeRate_PreCostsFilter(int CommID
            , string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2
            , int BuildSNum, int RegionSNum, long CustTypeID, long ChargeTypeID, int PeriodType
            , long CostID, string CostCode)
        {
            // Built the same way as HSPR_FeesCommissChargeRate_PrecFilter; only the procedure name
            // on the next line differs.
            DbParamters _params = new DbParamters();

            // Targets the procedure whose name pairs it with pre-receipt posting. Its inputs match
            // the PrecFilter call one for one.
            _params.CommandText = "Proc_HSPR_FeesCommissChargeRate_PreCostsFilter";
            _params.CommandType = CommandType.StoredProcedure;
            //参数
            _params.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2"
                                    + ",@BuildSNum,@RegionSNum,@CustTypeID,@ChargeTypeID,@PeriodType"
                                    + ",@CostID,@CostCode";

            // The Add order matches PrecFilter: int filters, then the two BigInt type IDs.
            _params.Add("CommID", CommID, SqlDbType.Int);
            _params.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            _params.Add("RegionSNum", RegionSNum, SqlDbType.Int);
            _params.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            _params.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);

            // The date strings are declared DateTime and passed on unparsed.
            _params.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            _params.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            _params.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            _params.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);

            // SmallInt limits PeriodType to -32768 to 32767 even though the argument is an int.
            _params.Add("PeriodType", PeriodType, SqlDbType.SmallInt);

            // CostID goes as BigInt to hold the full long value.
            _params.Add("CostID", CostID, SqlDbType.BigInt);
            // CostCode is passed with the numeric argument 20, like the other plain string inputs.
            _params.Add("CostCode", CostCode, 20);


            //返回结果数据集
            DataTable dt = DAccess.DataTable(_params);
            //释放资源
            Dispose();
            // The table is captured before Dispose() and returned unchanged, with no check for
            // null or zero rows.
            return dt;
        }

        #endregion


        #region 物业收费费用计费率信息：计算预收 【初始化的费用计费率】

        /// <summary>
        /// 物业收费费用计费率信息：计算预收 【初始化的费用计费率】
        /// </summary>
        /// <param name="CommID">商户ID</param>
        /// <param name="FeeDueDate1">费用应付账期开始</param>
        /// <param name="FeeDueDate2">费用应付账期结束</param>
        /// <param name="ChargeDate1">计费期开始</param>
        /// <param name="ChargeDate2">计费期结束</param>
        /// <param name="BuildSNum">楼宇编号</param>
        /// <param name="RegionSNum">区域</param>
        /// <param name="CustTypeID">客户分类</param>
        /// <param name="ChargeTypeID">业态类型</param>
        /// <param name="PeriodType">费用计费期间</param>
        /// <param name="CostID">费用项目ID</param>
        /// <param name="CostCode">费用项目编号</param>
        /// <returns></returns>
        public System.Data.DataTable HSPR_FeesCommissChargeRate_PrecStat(int CommID
            , string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2
            , int BuildSNum, int RegionSNum, long CustTypeID, long ChargeTypeID, int PeriodType
            , long CostID, string CostCode)
        {
            // Same parameter set and order as the two filter methods above. Only the procedure it
            // calls differs.
            DbParamters _params = new DbParamters();

            // Calls the pre-receipt calculation procedure, with the same twelve filters as
            // PrecFilter.
            _params.CommandText = "Proc_HSPR_FeesCommissChargeRate_PrecStat";
            _params.CommandType = CommandType.StoredProcedure;
            //参数
            _params.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2"
                                    + ",@BuildSNum,@RegionSNum,@CustTypeID,@ChargeTypeID,@PeriodType"
                                    + ",@CostID,@CostCode";

            // CommID is the only input typed plain Int apart from BuildSNum and RegionSNum.
            _params.Add("CommID", CommID, SqlDbType.Int);
            _params.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            _params.Add("RegionSNum", RegionSNum, SqlDbType.Int);
            _params.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            _params.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);

            // All four period strings are declared DateTime; the method does not validate their
            // order or format.
            _params.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            _params.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            _params.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            _params.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);

            // PeriodType is narrowed to SmallInt here.
            _params.Add("PeriodType", PeriodType, SqlDbType.SmallInt);

            _params.Add("CostID", CostID, SqlDbType.BigInt);
            // CostCode uses the numeric-argument overload with 20.
            _params.Add("CostCode", CostCode, 20);


            //返回结果数据集
            DataTable dt = DAccess.DataTable(_params);
            //释放资源
            Dispose();
            // The returned table comes straight from DAccess.DataTable, fetched before Dispose().
            return dt;
        }

        #endregion


        #region 物业收费费用计费率信息：计算冲销 【初始化的费用计费率】

        /// <summary>
        /// 物业收费费用计费率信息：计算冲销 【初始化的费用计费率】
        /// </summary>
        /// <param name="CommID">商户ID</param>
        /// <param name="FeeDueDate1">费用应付账期开始</param>
        /// <param name="FeeDueDate2">费用应付账期结束</param>
        /// <param name="ChargeDate1">计费期开始</param>
        /// <param name="ChargeDate2">计费期结束</param>
        /// <param name="BuildSNum">楼宇编号</param>
        /// <param name="RegionSNum">区域</param>
        /// <param name="CustTypeID">客户分类</param>
        /// <param name="ChargeTypeID">业态类型</param>
        /// <param name="PeriodType">费用计费期间</param>
        /// <param name="CostID">费用项目ID</param>
        /// <param name="CostCode">费用项目编号</param>
        /// <returns></returns>
        public System.Data.DataTable HSPR_FeesCommissChargeRate_PrecOffsetStat(int CommID
            , string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2
            , int BuildSNum, int RegionSNum, long CustTypeID, long ChargeTypeID, int PeriodType
            , long CostID, string CostCode)
        {
            // Fourth of the five twelve-input methods; the construction is identical to
            // PrecFilter.
            DbParamters _params = new DbParamters();

            // Calls the offset-calculation procedure; the parameter values are unchanged from
            // PrecStat.
            _params.CommandText = "Proc_HSPR_FeesCommissChargeRate_PrecOffsetStat";
            _params.CommandType = CommandType.StoredProcedure;
            //参数
            _params.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2"
                                    + ",@BuildSNum,@RegionSNum,@CustTypeID,@ChargeTypeID,@PeriodType"
                                    + ",@CostID,@CostCode";

            // The Add sequence is the same as in the four sibling methods, so all five can be
            // compared line by line.
            _params.Add("CommID", CommID, SqlDbType.Int);
            _params.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            _params.Add("RegionSNum", RegionSNum, SqlDbType.Int);
            _params.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            _params.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);

            // The date bounds pass through as strings declared DateTime.
            _params.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            _params.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            _params.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            _params.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);

            // PeriodType goes as SmallInt.
            _params.Add("PeriodType", PeriodType, SqlDbType.SmallInt);

            _params.Add("CostID", CostID, SqlDbType.BigInt);
            // CostCode is passed with 20 as its numeric argument.
            _params.Add("CostCode", CostCode, 20);


            //返回结果数据集
            DataTable dt = DAccess.DataTable(_params);
            //释放资源
            Dispose();
            // dt is read first and returned after Dispose(); the method adds no rows and filters
            // none.
            return dt;
        }

        #endregion


        #region 物业收费费用计费率信息：费用计费率分类【初始化预收冲销的费用计费率】

        /// <summary>
        /// 物业收费费用计费率信息：费用计费率分类【初始化预收冲销的费用计费率】
        /// </summary>
        /// <param name="CommID">商户ID</param>
        /// <param name="FeeDueDate1">费用应付账期开始</param>
        /// <param name="FeeDueDate2">费用应付账期结束</param>
        /// <param name="ChargeDate1">计费期开始</param>
        /// <param name="ChargeDate2">计费期结束</param>
        /// <param name="BuildSNum">楼宇编号</param>
        /// <param name="RegionSNum">区域</param>
        /// <param name="CustTypeID">客户分类</param>
        /// <param name="ChargeTypeID">业态类型</param>
        /// <param name="PeriodType">费用计费期间</param>
        /// <param name="CostID">费用项目ID</param>
        /// <param name="CostCode">费用项目编号</param>
        /// <returns></returns>
        public System.Data.DataTable HSPR_FeesCommissChargeRate_PrecOffsetDelStat(int CommID
            , string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2
            , int BuildSNum, int RegionSNum, long CustTypeID, long ChargeTypeID, int PeriodType
            , long CostID, string CostCode)
        {
            // Last of the five methods sharing the twelve-input signature.
            DbParamters _params = new DbParamters();

            // Calls the procedure whose summary is the classification for initialising pre-receipt
            // offsets. Its inputs are the same as PrecOffsetStat.
            _params.CommandText = "Proc_HSPR_FeesCommissChargeRate_PrecOffsetDelStat";
            _params.CommandType = CommandType.StoredProcedure;
            //参数
            _params.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2"
                                    + ",@BuildSNum,@RegionSNum,@CustTypeID,@ChargeTypeID,@PeriodType"
                                    + ",@CostID,@CostCode";

            // Same Add order as the other four methods.
            _params.Add("CommID", CommID, SqlDbType.Int);
            _params.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            _params.Add("RegionSNum", RegionSNum, SqlDbType.Int);
            _params.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            _params.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);

            // The four date strings are declared DateTime and are not checked here.
            _params.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            _params.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            _params.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            _params.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);

            // PeriodType is sent as SmallInt.
            _params.Add("PeriodType", PeriodType, SqlDbType.SmallInt);

            _params.Add("CostID", CostID, SqlDbType.BigInt);
            // CostCode is sent with 20 as its numeric argument.
            _params.Add("CostCode", CostCode, 20);


            //返回结果数据集
            DataTable dt = DAccess.DataTable(_params);
            //释放资源
            Dispose();
            // The fetched table is returned after Dispose(), with no post-processing.
            return dt;
        }

        #endregion



        #region 物业收费费用项目临时计算表：插入一条记录

        /// <summary>
        /// 物业收费费用项目临时计算表：插入一条记录
        /// </summary>
        /// <param name="CostID">费用项目ID</param>
        /// <param name="StanID">标准ID</param>
        /// <param name="OptUserCode">操作员编码</param>
        /// <param name="OptCode">操作唯一号</param>
        public void HSPR_CostItemOpt_Insert(long CostID, long StanID, string OptUserCode, string OptCode)
        {
            // A fresh parameter set is built for this single command; nothing is returned to the
            // caller.
            DbParamters _params = new DbParamters();

            // The matching HSPR_CostItemOpt_DeleteMain receives only OptUserCode, not OptCode, so
            // its procedure gets no value that separates one run of an operator from another.
            _params.CommandText = "Proc_HSPR_CostItemOpt_Insert";
            _params.CommandType = CommandType.StoredProcedure;

            //参数
            _params.ProcParamters = "@CostID,@StanID,@OptUserCode,@OptCode";

            // CostID and StanID are both long and go as BigInt.
            _params.Add("CostID", CostID, SqlDbType.BigInt);
            _params.Add("StanID", StanID, SqlDbType.BigInt);
            // OptUserCode uses the numeric-argument overload with 20.
            _params.Add("OptUserCode", OptUserCode, 20);
            // OptCode is a string declared UniqueIdentifier, so it must hold GUID text. The method
            // then runs DAccess.Excute and reads nothing back, so the caller gets no row count.
            _params.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);

            //执行存储过程或SQL语句
            DAccess.Excute(_params);
            //释放资源
            Dispose();
        }

        #endregion


        #region 物业收费费用项目临时计算表：清除已经完成的计算信息

        /// <summary>
        /// 物业收费费用项目临时计算表：清除已经完成的计算信息
        /// </summary>
        /// <param name="OptUserCode">操作员编码</param>
        public void HSPR_CostItemOpt_DeleteMain(string OptUserCode)
        {
            // Takes only the operator code and returns nothing.
            DbParamters _params = new DbParamters();

            // Pairs with HSPR_CostItemOpt_Insert; both pass OptUserCode with the same numeric
            // argument of 20.
            _params.CommandText = "Proc_HSPR_CostItemOpt_DeleteMain";
            _params.CommandType = CommandType.StoredProcedure;

            //参数
            _params.ProcParamters = "@OptUserCode";

            // OptUserCode is the only input; no OptCode or CommID is sent.
            _params.Add("OptUserCode", OptUserCode, 20);

            //执行存储过程或SQL语句
            DAccess.Excute(_params);
            //释放资源
            Dispose();
        }

        #endregion


        #region 物业预租临时计算表：插入一条记录

        /// <summary>
        /// 物业预租临时计算表：插入一条记录
        /// </summary>
        /// <param name="RoomID">房屋ID</param>
        /// <param name="OptUserCode">操作员编码</param>
        /// <param name="OptCode">操作唯一号</param>
        public void HSPR_RoomOpt_Insert(long RoomID, string OptUserCode, string OptCode)
        {
            // Same shape as HSPR_CostItemOpt_Insert, with one RoomID in place of the CostID and
            // StanID pair.
            DbParamters _params = new DbParamters();

            // Each call sends one RoomID, so a set of rooms takes one call per room.
            _params.CommandText = "Proc_HSPR_RoomOpt_Insert";
            _params.CommandType = CommandType.StoredProcedure;

            //参数
            _params.ProcParamters = "@RoomID,@OptUserCode,@OptCode";

            // RoomID is long and goes as BigInt.
            _params.Add("RoomID", RoomID, SqlDbType.BigInt);
            // OptUserCode uses 20 as its numeric argument, matching HSPR_RoomOpt_DeleteMain.
            _params.Add("OptUserCode", OptUserCode, 20);
            // OptCode must be GUID text because it is declared UniqueIdentifier. The command runs
            // through DAccess.Excute with no result read.
            _params.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);

            //执行存储过程或SQL语句
            DAccess.Excute(_params);
            //释放资源
            Dispose();
        }

        #endregion


        #region 物业预租临时计算表：清除已经完成的计算信息

        /// <summary>
        /// 物业预租临时计算表：清除已经完成的计算信息
        /// </summary>
        /// <param name="OptUserCode">操作员编码</param>
        public void HSPR_RoomOpt_DeleteMain(string OptUserCode)
        {
            // Clears by operator code alone, mirroring the other DeleteMain methods.
            DbParamters _params = new DbParamters();

            // Receives only OptUserCode, so the procedure gets nothing that separates runs sharing
            // one operator code.
            _params.CommandText = "Proc_HSPR_RoomOpt_DeleteMain";
            _params.CommandType = CommandType.StoredProcedure;

            //参数
            _params.ProcParamters = "@OptUserCode";

            // OptUserCode is the single input, with 20 as its numeric argument.
            _params.Add("OptUserCode", OptUserCode, 20);

            //执行存储过程或SQL语句
            DAccess.Excute(_params);
            //释放资源
            Dispose();
        }

        #endregion


        #region 物业车位临时计算表：插入一条记录

        /// <summary>
        /// 物业车位临时计算表：插入一条记录
        /// </summary>
        /// <param name="ParkID">车位ID</param>
        /// <param name="OptUserCode">操作员编码</param>
        /// <param name="OptCode">操作唯一号</param>
        public void HSPR_ParkingOpt_Insert(long ParkID, string OptUserCode, string OptCode)
        {
            // Same shape as HSPR_RoomOpt_Insert, with ParkID in place of RoomID.
            DbParamters _params = new DbParamters();

            // Each call sends one ParkID; a set of parking spaces takes one call each.
            _params.CommandText = "Proc_HSPR_ParkingOpt_Insert";
            _params.CommandType = CommandType.StoredProcedure;

            //参数
            _params.ProcParamters = "@ParkID,@OptUserCode,@OptCode";

            // ParkID is long and goes as BigInt.
            _params.Add("ParkID", ParkID, SqlDbType.BigInt);
            // OptUserCode uses 20 as its numeric argument, as in HSPR_ParkingOpt_DeleteMain.
            _params.Add("OptUserCode", OptUserCode, 20);
            // OptCode is declared UniqueIdentifier and so must hold GUID text. DAccess.Excute runs
            // the insert and nothing is returned.
            _params.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);

            //执行存储过程或SQL语句
            DAccess.Excute(_params);
            //释放资源
            Dispose();
        }

        #endregion


        #region 物业车位临时计算表：清除已经完成的计算信息

        /// <summary>
        /// 物业车位临时计算表：清除已经完成的计算信息
        /// </summary>
        /// <param name="OptUserCode">操作员编码</param>
        public void HSPR_ParkingOpt_DeleteMain(string OptUserCode)
        {
            // Third DeleteMain of the same form; it sends only the operator code.
            DbParamters _params = new DbParamters();

            // Calls the parking-space cleanup procedure with OptUserCode as its only input.
            _params.CommandText = "Proc_HSPR_ParkingOpt_DeleteMain";
            _params.CommandType = CommandType.StoredProcedure;

            //参数
            _params.ProcParamters = "@OptUserCode";

            // OptUserCode is sent with 20 as its numeric argument.
            _params.Add("OptUserCode", OptUserCode, 20);

            //执行存储过程或SQL语句
            DAccess.Excute(_params);
            //释放资源
            Dispose();
        }

        #endregion





        #region 物业收费费用计费率信息：插入(修改) 单条记录

        /// <summary>
        /// 物业收费费用计费率信息：插入(修改) 单条记录
        /// </summary>
        /// <param name="CommID">商户ID</param>
        /// <param name="UserCode">操作员编码</param>
        /// <param name="FeeDueDate1">费用应付账期开始</param>
        /// <param name="FeeDueDate2">费用应付账期结束</param>
        /// <param name="ChargeDate1">计费期开始</param>
        /// <param name="ChargeDate2">计费期结束</param>
        /// <param name="ChargeRateType">计费方式类型0发生1预收2预收冲销3其他收入</param>
        /// <param name="CostID">费用项目id</param>
        /// <param name="PeriodType">费用计费期间类别1月2季3半年4年5预收月6预收季7预收半年8预收年99其他</param>
        /// <param name="FeesType">费用产生 费用预收 费用预收冲销</param>
        /// <param name="Amount">金额</param>
        /// <returns></returns>
        public long HSPR_FeesCommissChargeRate_InsUpdateOne(int CommID, string UserCode
            , string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2
            , int ChargeRateType, long CostID, string PeriodType, string FeesType, decimal Amount)
        {
            // StatID starts at 0 and is overwritten by the output value read after the call runs.
            long StatID = 0;

            // This method is the only one here that prepares the call on DAccess first and then
            // registers an output parameter, instead of handing _params straight to DataTable or
            // Excute.
            DbParamters _params = new DbParamters();
            //proc名称 SQL语句
            _params.CommandText = "Proc_HSPR_FeesCommissChargeRate_InsUpdateOne";
            // A stored procedure call, as in the rest of the class.
            _params.CommandType = CommandType.StoredProcedure;
            //参数
            _params.ProcParamters = "@CommID,@UserCode"
                                    + ",@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2"
                                    + ",@ChargeRateType,@CostID,@PeriodType,@FeesType,@Amount";

            // Unlike the filter methods, the Add order here follows the ProcParamters list
            // exactly, all eleven inputs.
            _params.Add("CommID", CommID, SqlDbType.Int);
            // UserCode uses 20 as its numeric argument.
            _params.Add("UserCode", UserCode, 20);
            // The dates go in as strings declared DateTime.
            _params.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            _params.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            _params.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            _params.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
            // ChargeRateType is an int narrowed to SmallInt; the codes listed in its summary (0 to
            // 3) fit that range.
            _params.Add("ChargeRateType", ChargeRateType, SqlDbType.SmallInt);
            _params.Add("CostID", CostID, SqlDbType.BigInt);
            // PeriodType is a string here, declared with 20, while the filter methods send it as
            // SmallInt. A numeric code such as 1 must therefore be passed as the text "1".
            _params.Add("PeriodType", PeriodType, 20);
            // FeesType is free text with 20 as its numeric argument.
            _params.Add("FeesType", FeesType, 20);
            // Amount is declared Decimal with no precision or scale given in this call.
            _params.Add("Amount", Amount, SqlDbType.Decimal);
            // PrepareCall loads the inputs into DAccess so that @StatID can be registered on the
            // same call before it runs.
            DAccess.PrepareCall(_params);

            // @StatID is registered with its @ prefix and is not part of ProcParamters. It is
            // BigInt to match the long this method returns.
            DAccess.RegisterOutParameter("@StatID", SqlDbType.BigInt, 0);
            // The parameterless DataTable() executes the prepared call. The output value is read
            // only after this line.
            DataTable dtPara = DAccess.DataTable();

            // GetInt64 reads the output by the bare name StatID, without the @ used when
            // registering it. This happens before Dispose().
            StatID = DAccess.GetInt64("StatID");

            //释放资源
            Dispose();

            // Returns the value read from the output parameter.
            return StatID;
        }

        #endregion


        #region 物业收费费用计费率信息：删除一批记录

        /// <summary>
        /// 物业收费费用计费率信息：删除一批记录
        /// </summary>
        /// <param name="CommID">商户ID</param>
        /// <param name="UserCode">操作员编码</param>
        public void HSPR_FeesCommissChargeRate_MultiDeleteMain(int CommID, string UserCode)
        {
            // Sends the merchant ID and the operator code, and returns nothing.
            DbParamters _params = new DbParamters();

            // Only CommID and UserCode are sent; no date, cost or period value narrows the call.
            _params.CommandText = "Proc_HSPR_FeesCommissChargeRate_MultiDeleteMain";
            _params.CommandType = CommandType.StoredProcedure;

            //参数
            _params.ProcParamters = "@CommID,@UserCode";

            // CommID goes as Int.
            _params.Add("CommID", CommID, SqlDbType.Int);
            // UserCode uses 20 as its numeric argument, like OptUserCode in the Opt methods.
            _params.Add("UserCode", UserCode, 20);


            //执行存储过程或SQL语句
            DAccess.Excute(_params);
            //释放资源
            Dispose();
        }

        #endregion


        #region 物业收费费用计费率信息：查询符合对应条件的费用信息 已收款

        /// <summary>
        /// 物业收费费用计费率信息：查询符合对应条件的费用信息 已收款
        /// </summary>
        /// <param name="CommID">商户ID</param>
        /// <param name="FeeDueDate1">费用应付账期开始</param>
        /// <param name="FeeDueDate2">费用应付账期结束</param>
        /// <param name="ChargeDate1">计费期开始</param>
        /// <param name="ChargeDate2">计费期结束</param>
        /// <param name="BuildSNums">楼宇编号集合</param>
        /// <param name="CarparkIDs">车场ID集合</param>
        /// <param name="RegionSNums">区域集合</param>
        /// <param name="CustTypeID">客户分类,0全部</param>
        /// <param name="ChargeTypeID">业态类型,0全部</param>
        /// <param name="RoomStates">客户/单位的状态集合</param>
        /// <param name="PeriodType">费用计费期间</param>
        /// <param name="OptUserCode">操作员编码</param>
        /// <param name="OptCode">操作唯一号</param>
        /// <returns></returns>
        public System.Data.DataTable HSPR_FeesCommissChargeRate_MultiPaidFilter(int CommID
            , string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2
            , string BuildSNums, string CarparkIDs, string RegionSNums, long CustTypeID, long ChargeTypeID
            , string RoomStates, string PeriodType, string OptUserCode, string OptCode)
        {
            // The Multi filters take sets (building numbers, car park IDs, region numbers, room
            // states) as single strings instead of the single int filters of the Prec methods.
            // They also take OptUserCode and OptCode, the same pair the Opt insert methods take.
            DbParamters _params = new DbParamters();

            // This procedure and MultiAdvancePaidFilter take fourteen inputs. The other four Multi
            // filters add a fifteenth, IsHis.
            _params.CommandText = "Proc_HSPR_FeesCommissChargeRate_MultiPaidFilter";
            _params.CommandType = CommandType.StoredProcedure;
            //参数
            _params.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2"
                                    + ",@BuildSNums,@CarparkIDs,@RegionSNums,@CustTypeID,@ChargeTypeID"
                                    + ",@RoomStates,@PeriodType,@OptUserCode,@OptCode";

            // CommID is added first; the remaining Adds follow the ProcParamters order.
            _params.Add("CommID", CommID, SqlDbType.Int);

            // The four period bounds are declared DateTime and passed as received.
            _params.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            _params.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            _params.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            _params.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);

            // Each set travels as one string with 2000 as its numeric argument. No splitting or
            // checking is done here.
            _params.Add("BuildSNums", BuildSNums, 2000);
            _params.Add("CarparkIDs", CarparkIDs, 2000);
            _params.Add("RegionSNums", RegionSNums, 2000);

            // CustTypeID and ChargeTypeID stay single BigInt values even in the Multi methods; per
            // their summaries, 0 selects all.
            _params.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            _params.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);

            // RoomStates is one string with 1000 as its numeric argument.
            _params.Add("RoomStates", RoomStates, 1000);

            // PeriodType is a string with 20, not the SmallInt used by the twelve-input methods.
            _params.Add("PeriodType", PeriodType, 20);

            // OptUserCode and OptCode are the same kinds of value passed to the Opt insert
            // methods.
            _params.Add("OptUserCode", OptUserCode, 20);
            // OptCode must be GUID text because it is declared UniqueIdentifier.
            _params.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);


            //返回结果数据集
            DataTable dt = DAccess.DataTable(_params);
            //释放资源
            Dispose();
            // The table is fetched before Dispose() and returned without changes.
            return dt;
        }

        #endregion


        #region 物业收费费用计费率信息：查询符合对应条件的费用信息 预收款

        /// <summary>
        /// 物业收费费用计费率信息：查询符合对应条件的费用信息 预收款
        /// </summary>
        /// <param name="CommID">商户ID</param>
        /// <param name="FeeDueDate1">费用应付账期开始</param>
        /// <param name="FeeDueDate2">费用应付账期结束</param>
        /// <param name="ChargeDate1">计费期开始</param>
        /// <param name="ChargeDate2">计费期结束</param>
        /// <param name="BuildSNums">楼宇编号集合</param>
        /// <param name="CarparkIDs">车场ID集合</param>
        /// <param name="RegionSNums">区域集合</param>
        /// <param name="CustTypeID">客户分类,0全部</param>
        /// <param name="ChargeTypeID">业态类型,0全部</param>
        /// <param name="RoomStates">客户/单位的状态集合</param>
        /// <param name="PeriodType">费用计费期间</param>
        /// <param name="OptUserCode">操作员编码</param>
        /// <param name="OptCode">操作唯一号</param>
        /// <returns></returns>
        public System.Data.DataTable HSPR_FeesCommissChargeRate_MultiAdvancePaidFilter(int CommID
            , string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2
            , string BuildSNums, string CarparkIDs, string RegionSNums, long CustTypeID, long ChargeTypeID
            , string RoomStates, string PeriodType, string OptUserCode, string OptCode)
        {
            // Identical inputs to MultiPaidFilter; only the procedure name differs.
            DbParamters _params = new DbParamters();

            // Calls the advance-payment filter procedure with the fourteen inputs shared with
            // MultiPaidFilter.
            _params.CommandText = "Proc_HSPR_FeesCommissChargeRate_MultiAdvancePaidFilter";
            _params.CommandType = CommandType.StoredProcedure;
            //参数
            _params.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2"
                                    + ",@BuildSNums,@CarparkIDs,@RegionSNums,@CustTypeID,@ChargeTypeID"
                                    + ",@RoomStates,@PeriodType,@OptUserCode,@OptCode";

            // CommID is added first, followed by the dates in list order.
            _params.Add("CommID", CommID, SqlDbType.Int);

            // Period strings are declared DateTime and are not checked in this method.
            _params.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            _params.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            _params.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            _params.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);

            // Building, car park and region sets are each sent as a single string with 2000 as the
            // numeric argument.
            _params.Add("BuildSNums", BuildSNums, 2000);
            _params.Add("CarparkIDs", CarparkIDs, 2000);
            _params.Add("RegionSNums", RegionSNums, 2000);

            // Both type IDs go as BigInt.
            _params.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            _params.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);

            // RoomStates uses 1000 as its numeric argument.
            _params.Add("RoomStates", RoomStates, 1000);

            // PeriodType is text with 20.
            _params.Add("PeriodType", PeriodType, 20);

            // OptUserCode uses 20 as its numeric argument.
            _params.Add("OptUserCode", OptUserCode, 20);
            // OptCode is declared UniqueIdentifier.
            _params.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);


            //返回结果数据集
            DataTable dt = DAccess.DataTable(_params);
            //释放资源
            Dispose();
            // The fetched table is returned after Dispose().
            return dt;
        }

        #endregion


        #region 物业收费费用计费率信息：查询符合对应条件的费用信息 预收冲销

        /// <summary>
        /// 物业收费费用计费率信息：查询符合对应条件的费用信息 预收冲销
        /// </summary>
        /// <param name="CommID">商户ID</param>
        /// <param name="FeeDueDate1">费用应付账期开始</param>
        /// <param name="FeeDueDate2">费用应付账期结束</param>
        /// <param name="ChargeDate1">计费期开始</param>
        /// <param name="ChargeDate2">计费期结束</param>
        /// <param name="BuildSNums">楼宇编号集合</param>
        /// <param name="CarparkIDs">车场ID集合</param>
        /// <param name="RegionSNums">区域集合</param>
        /// <param name="CustTypeID">客户分类,0全部</param>
        /// <param name="ChargeTypeID">业态类型,0全部</param>
        /// <param name="RoomStates">客户/单位的状态集合</param>
        /// <param name="PeriodType">费用计费期间</param>
        /// <param name="OptUserCode">操作员编码</param>
        /// <param name="OptCode">操作唯一号</param>
        /// <param name="IsHis">是否历史0否1是</param>
        /// <returns></returns>
        public System.Data.DataTable HSPR_FeesCommissChargeRate_MultiPrecReceFilter(int CommID
            , string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2
            , string BuildSNums, string CarparkIDs, string RegionSNums, long CustTypeID, long ChargeTypeID
            , string RoomStates, string PeriodType, string OptUserCode, string OptCode, int IsHis)
        {
            // First of the four Multi filters that add IsHis to the fourteen inputs of
            // MultiPaidFilter.
            DbParamters _params = new DbParamters();

            // Calls the pre-receipt offset filter procedure.
            _params.CommandText = "Proc_HSPR_FeesCommissChargeRate_MultiPrecReceFilter";
            _params.CommandType = CommandType.StoredProcedure;
            //参数
            _params.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2"
                                    + ",@BuildSNums,@CarparkIDs,@RegionSNums,@CustTypeID,@ChargeTypeID"
                                    + ",@RoomStates,@PeriodType,@OptUserCode,@OptCode,@IsHis";

            // CommID goes as Int; the Adds then follow the list order.
            _params.Add("CommID", CommID, SqlDbType.Int);

            // Date strings are declared DateTime.
            _params.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            _params.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            _params.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            _params.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);

            // The sets are single strings sent with 2000 as the numeric argument.
            _params.Add("BuildSNums", BuildSNums, 2000);
            _params.Add("CarparkIDs", CarparkIDs, 2000);
            _params.Add("RegionSNums", RegionSNums, 2000);

            // CustTypeID and ChargeTypeID go as BigInt.
            _params.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            _params.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);

            // RoomStates is sent with 1000 as its numeric argument.
            _params.Add("RoomStates", RoomStates, 1000);

            // PeriodType is text with 20.
            _params.Add("PeriodType", PeriodType, 20);

            // The operator code is sent with 20 as its numeric argument.
            _params.Add("OptUserCode", OptUserCode, 20);
            // OptCode must be GUID text.
            _params.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);

            // IsHis is an int sent as SmallInt; its summary gives 0 and 1 as the values.
            _params.Add("IsHis", IsHis, SqlDbType.SmallInt);


            //返回结果数据集
            DataTable dt = DAccess.DataTable(_params);
            //释放资源
            Dispose();
            // dt is captured before Dispose() and returned as is.
            return dt;
        }

        #endregion


        #region 物业收费费用计费率信息：查询符合对应条件的费用信息 冲退款

        /// <summary>
        /// 物业收费费用计费率信息：查询符合对应条件的费用信息 冲退款
        /// </summary>
        /// <param name="CommID">商户ID</param>
        /// <param name="FeeDueDate1">费用应付账期开始</param>
        /// <param name="FeeDueDate2">费用应付账期结束</param>
        /// <param name="ChargeDate1">计费期开始</param>
        /// <param name="ChargeDate2">计费期结束</param>
        /// <param name="BuildSNums">楼宇编号集合</param>
        /// <param name="CarparkIDs">车场ID集合</param>
        /// <param name="RegionSNums">区域集合</param>
        /// <param name="CustTypeID">客户分类,0全部</param>
        /// <param name="ChargeTypeID">业态类型,0全部</param>
        /// <param name="RoomStates">客户/单位的状态集合</param>
        /// <param name="PeriodType">费用计费期间</param>
        /// <param name="OptUserCode">操作员编码</param>
        /// <param name="OptCode">操作唯一号</param>
        /// <param name="IsHis">是否历史0否1是</param>
        /// <returns></returns>
        public System.Data.DataTable HSPR_FeesCommissChargeRate_MultiPrecRefundFilter(int CommID
            , string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2
            , string BuildSNums, string CarparkIDs, string RegionSNums, long CustTypeID, long ChargeTypeID
            , string RoomStates, string PeriodType, string OptUserCode, string OptCode, int IsHis)
        {
            // Same fifteen inputs as MultiPrecReceFilter; only the procedure differs.
            DbParamters _params = new DbParamters();

            // Calls the refund filter procedure.
            _params.CommandText = "Proc_HSPR_FeesCommissChargeRate_MultiPrecRefundFilter";
            _params.CommandType = CommandType.StoredProcedure;
            //参数
            _params.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2"
                                    + ",@BuildSNums,@CarparkIDs,@RegionSNums,@CustTypeID,@ChargeTypeID"
                                    + ",@RoomStates,@PeriodType,@OptUserCode,@OptCode,@IsHis";

            // CommID is added first.
            _params.Add("CommID", CommID, SqlDbType.Int);

            // The date strings go as DateTime.
            _params.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            _params.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            _params.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            _params.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);

            // Each set is one string sent with 2000 as the numeric argument.
            _params.Add("BuildSNums", BuildSNums, 2000);
            _params.Add("CarparkIDs", CarparkIDs, 2000);
            _params.Add("RegionSNums", RegionSNums, 2000);

            // Both type IDs are BigInt.
            _params.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            _params.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);

            // RoomStates is sent with 1000 as its numeric argument.
            _params.Add("RoomStates", RoomStates, 1000);

            // PeriodType is text with 20.
            _params.Add("PeriodType", PeriodType, 20);

            // OptUserCode uses 20 as its numeric argument.
            _params.Add("OptUserCode", OptUserCode, 20);
            // OptCode is declared UniqueIdentifier.
            _params.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);

            // IsHis is narrowed to SmallInt.
            _params.Add("IsHis", IsHis, SqlDbType.SmallInt);


            //返回结果数据集
            DataTable dt = DAccess.DataTable(_params);
            //释放资源
            Dispose();
            // Returns the table fetched before Dispose().
            return dt;
        }

        #endregion


        #region 物业收费费用计费率信息：查询符合对应条件的费用信息 未收款

        /// <summary>
        /// 物业收费费用计费率信息：查询符合对应条件的费用信息 未收款
        /// </summary>
        /// <param name="CommID">商户ID</param>
        /// <param name="FeeDueDate1">费用应付账期开始</param>
        /// <param name="FeeDueDate2">费用应付账期结束</param>
        /// <param name="ChargeDate1">计费期开始</param>
        /// <param name="ChargeDate2">计费期结束</param>
        /// <param name="BuildSNums">楼宇编号集合</param>
        /// <param name="CarparkIDs">车场ID集合</param>
        /// <param name="RegionSNums">区域集合</param>
        /// <param name="CustTypeID">客户分类,0全部</param>
        /// <param name="ChargeTypeID">业态类型,0全部</param>
        /// <param name="RoomStates">客户/单位的状态集合</param>
        /// <param name="PeriodType">费用计费期间</param>
        /// <param name="OptUserCode">操作员编码</param>
        /// <param name="OptCode">操作唯一号</param>
        /// <param name="IsHis">是否历史0否1是</param>
        /// <returns></returns>
        public System.Data.DataTable HSPR_FeesCommissChargeRate_MultiDueFilter(int CommID
            , string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2
            , string BuildSNums, string CarparkIDs, string RegionSNums, long CustTypeID, long ChargeTypeID
            , string RoomStates, string PeriodType, string OptUserCode, string OptCode, int IsHis)
        {
            // Same fifteen inputs as the two methods above, aimed at unpaid fees.
            DbParamters _params = new DbParamters();

            // Calls the due-fee filter procedure.
            _params.CommandText = "Proc_HSPR_FeesCommissChargeRate_MultiDueFilter";
            _params.CommandType = CommandType.StoredProcedure;
            //参数
            _params.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2"
                                    + ",@BuildSNums,@CarparkIDs,@RegionSNums,@CustTypeID,@ChargeTypeID"
                                    + ",@RoomStates,@PeriodType,@OptUserCode,@OptCode,@IsHis";

            // CommID goes as Int.
            _params.Add("CommID", CommID, SqlDbType.Int);

            // Period strings are declared DateTime.
            _params.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            _params.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            _params.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            _params.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);

            // The sets are single strings sent with 2000 as the numeric argument.
            _params.Add("BuildSNums", BuildSNums, 2000);
            _params.Add("CarparkIDs", CarparkIDs, 2000);
            _params.Add("RegionSNums", RegionSNums, 2000);

            // Type IDs go as BigInt.
            _params.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            _params.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);

            // RoomStates uses 1000 as its numeric argument.
            _params.Add("RoomStates", RoomStates, 1000);

            // PeriodType is text with 20.
            _params.Add("PeriodType", PeriodType, 20);

            // OptUserCode uses 20 as its numeric argument.
            _params.Add("OptUserCode", OptUserCode, 20);
            // OptCode must be GUID text.
            _params.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);

            // IsHis goes as SmallInt.
            _params.Add("IsHis", IsHis, SqlDbType.SmallInt);


            //返回结果数据集
            DataTable dt = DAccess.DataTable(_params);
            //释放资源
            Dispose();
            // The fetched table is returned after Dispose().
            return dt;
        }

        #endregion



        #region 物业收费费用计费率信息：查询符合对应条件的费用信息 预收冲销

        /// <summary>
        /// 物业收费费用计费率信息：查询符合对应条件的费用信息 预收冲销
        /// </summary>
        /// <param name="CommID">商户ID</param>
        /// <param name="FeeDueDate1">费用应付账期开始</param>
        /// <param name="FeeDueDate2">费用应付账期结束</param>
        /// <param name="ChargeDate1">计费期开始</param>
        /// <param name="ChargeDate2">计费期结束</param>
        /// <param name="BuildSNums">楼宇编号集合</param>
        /// <param name="CarparkIDs">车场ID集合</param>
        /// <param name="RegionSNums">区域集合</param>
        /// <param name="CustTypeID">客户分类,0全部</param>
        /// <param name="ChargeTypeID">业态类型,0全部</param>
        /// <param name="RoomStates">客户/单位的状态集合</param>
        /// <param name="PeriodType">费用计费期间</param>
        /// <param name="OptUserCode">操作员编码</param>
        /// <param name="OptCode">操作唯一号</param>
        /// <param name="IsHis">是否历史0否1是</param>
        /// <returns></returns>
        public System.Data.DataTable HSPR_FeesCommissChargeRate_MultiPrecOffsetFilter(int CommID
            , string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2
            , string BuildSNums, string CarparkIDs, string RegionSNums, long CustTypeID, long ChargeTypeID
            , string RoomStates, string PeriodType, string OptUserCode, string OptCode, int IsHis)
        {
            // Its summary matches MultiPrecReceFilter's, but it calls a different procedure; the
            // two share all fifteen inputs.
            DbParamters _params = new DbParamters();

            // Calls the pre-receipt offset filter procedure whose name ends in OffsetFilter rather
            // than ReceFilter.
            _params.CommandText = "Proc_HSPR_FeesCommissChargeRate_MultiPrecOffsetFilter";
            _params.CommandType = CommandType.StoredProcedure;
            //参数
            _params.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2"
                                    + ",@BuildSNums,@CarparkIDs,@RegionSNums,@CustTypeID,@ChargeTypeID"
                                    + ",@RoomStates,@PeriodType,@OptUserCode,@OptCode,@IsHis";

            // CommID is added first.
            _params.Add("CommID", CommID, SqlDbType.Int);

            // The four dates go as DateTime.
            _params.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            _params.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            _params.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            _params.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);

            // Each set is a single string sent with 2000 as the numeric argument.
            _params.Add("BuildSNums", BuildSNums, 2000);
            _params.Add("CarparkIDs", CarparkIDs, 2000);
            _params.Add("RegionSNums", RegionSNums, 2000);

            // Type IDs go as BigInt.
            _params.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            _params.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);

            // RoomStates uses 1000 as its numeric argument.
            _params.Add("RoomStates", RoomStates, 1000);

            // PeriodType is text with 20.
            _params.Add("PeriodType", PeriodType, 20);

            // OptUserCode uses 20 as its numeric argument.
            _params.Add("OptUserCode", OptUserCode, 20);
            // OptCode is declared UniqueIdentifier.
            _params.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);

            // IsHis goes as SmallInt.
            _params.Add("IsHis", IsHis, SqlDbType.SmallInt);


            //返回结果数据集
            DataTable dt = DAccess.DataTable(_params);
            //释放资源
            Dispose();
            // Returns the table read before Dispose().
            return dt;
        }

        #endregion


    }
}

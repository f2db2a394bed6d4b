/*
 * Reads and writes public meter readings, the charges shared out from them, meter usage
 * statistics, and several summary reports, all through database calls. Most methods build a
 * DbParamters by hand for one stored procedure. The others either let an RDA accessor build the
 * parameters from a Tb item, or page a view through GetProcCutPages. Each method then runs the
 * call through DAccess: Excute when nothing comes back, DataTable when rows are returned. Apart
 * from the paging methods, each then calls this.Dispose. Methods share no fields and never call
 * one another, so any order between them, such as auditing readings before generating shares, is
 * left to callers.
 */
using System;
using System.Data;
using KernelDev.DataAccess;
using DBComTables.House;
using RuleDataAchieve;
using RuleDataAchieve.House;

namespace BusinessRule
{
    /// <summary>
    /// BusinRule 的摘要说明		
    /// </summary>
    public partial class VelneRo
    {
        #region  公共表计读数表计算记录 HSPR_PublicMeterResult

        /// <summary>
        /// 公共表计录入,eg:甲表，乙表，差表
        /// </summary>
        public void HSPR_PublicMeterResult_InsUpdate(
            long MeterID, DateTime ListDate, int MeterStyle, decimal StartDegree, decimal EndDegree, decimal NewStartDegree, decimal NewEndDegree, decimal ExtraDosage, decimal AdjustAmount, string UserCode, string MeterSource, string MeterPerson)
        {
            // Every hand-built method below follows this pattern: a new DbParamters, the procedure
            // name, the StoredProcedure command type, a name list, one Add call per parameter,
            // then the DAccess call and Dispose.
            DbParamters paras = new DbParamters();

            paras.CommandText = "Proc_HSPR_PublicMeterResult_InsUpdate";
            paras.CommandType = CommandType.StoredProcedure;

            // The twelve names in this list match the twelve Add calls below one for one and in
            // the same order, without the leading @ in the Add calls.
            paras.ProcParamters = "@MeterID,@ListDate,@MeterStyle,@StartDegree,@EndDegree,@NewStartDegree,@NewEndDegree,@ExtraDosage,@AdjustAmount,@UserCode,@MeterSource,@MeterPerson";

            paras.Add("MeterID", MeterID, SqlDbType.BigInt);
            paras.Add("ListDate", ListDate, SqlDbType.DateTime);
            // MeterStyle is declared int but is sent as SmallInt, so the value has to fit
            // SmallInt's range of -32768 to 32767.
            paras.Add("MeterStyle", MeterStyle, SqlDbType.SmallInt);
            paras.Add("StartDegree", StartDegree, SqlDbType.Decimal);
            paras.Add("EndDegree", EndDegree, SqlDbType.Decimal);
            paras.Add("NewStartDegree", NewStartDegree, SqlDbType.Decimal);
            paras.Add("NewEndDegree", NewEndDegree, SqlDbType.Decimal);
            paras.Add("ExtraDosage", ExtraDosage, SqlDbType.Decimal);
            paras.Add("AdjustAmount", AdjustAmount, SqlDbType.Decimal);
            // Text parameters go through the Add overload that takes an integer instead of a
            // SqlDbType: 20 for UserCode, and 50 for MeterSource and MeterPerson.
            paras.Add("UserCode", UserCode, 20);
            paras.Add("MeterSource", MeterSource, 50);
            paras.Add("MeterPerson", MeterPerson, 50);

            // Nothing is kept from Excute, so the caller gets no count or key back from this
            // method.
            DAccess.Excute(paras);
            // Dispose runs only after Excute returns, and no try/finally wraps the call, so an
            // exception thrown by Excute skips it. The same holds for every Dispose call in this
            // class.
            this.Dispose();
        }

        /// <summary>
        /// 应收公共表计
        /// </summary>
        public DataTable HSPR_PublicMeterResult_ListShare(
            int CommID, string StartDate, string EndDate)
        {
            DbParamters paras = new DbParamters();

            paras.CommandText = "Proc_HSPR_PublicMeterResult_ListShare";
            paras.CommandType = CommandType.StoredProcedure;
            paras.ProcParamters = "@CommID,@StartDate,@EndDate";

            paras.Add("CommID", CommID, SqlDbType.Int);
            // StartDate and EndDate arrive as strings but are added as DateTime parameters, so no
            // date parsing happens in this method.
            paras.Add("StartDate", StartDate, SqlDbType.DateTime);
            paras.Add("EndDate", EndDate, SqlDbType.DateTime);

            // dt is taken from DAccess before Dispose runs and is then returned to the caller
            // unchanged.
            DataTable dt = DAccess.DataTable(paras);
            this.Dispose();
            return dt;
        }

        /// <summary>
        /// 列表批量打印数据
        /// </summary>
        public DataTable HSPR_PublicMeterResult_ListBatch(
            int CommID, int MeterType)
        {
            DbParamters paras = new DbParamters();

            paras.CommandText = "Proc_HSPR_PublicMeterResult_ListBatch";
            paras.CommandType = CommandType.StoredProcedure;
            paras.ProcParamters = "@CommID,@MeterType";

            paras.Add("CommID", CommID, SqlDbType.Int);
            // MeterType is sent as Int here, while MeterStyle in the reading insert above is sent
            // as SmallInt.
            paras.Add("MeterType", MeterType, SqlDbType.Int);

            DataTable dt = DAccess.DataTable(paras);
            this.Dispose();
            return dt;
        }

        #endregion

        #region  公共表计历史记录 HSPR_PublicMeterResultHis


        /// <summary>
        /// 分页查询公共表计读数历史
        /// </summary>
        public DataTable HSPR_PublicMeterResultHis_CutPage(
            out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // Paging goes through GetProcCutPages over a view instead of a procedure built here,
            // and this method never calls this.Dispose.
            System.Data.DataTable dt = null;

            string TableName = "view_HSPR_PublicMeterResultHis_Filter";
            string ReFieldsStr = "*";
            string IDFldName = "HisID";
            // Sort is 1 here, while the other three paging methods in this class pass 0. What each
            // value means is decided inside GetProcCutPages.
            int Sort = 1;
            string Addition = "";
            string OrderBy = "HisID";
            int ParLevel = 0;
            // Addition is reset to one space and then SQLEx is appended. For example, "and
            // CommID=12" becomes " and CommID=12". An empty SQLEx leaves just " ", and so does a
            // null one, because C# string concatenation treats null as empty.
            Addition = " ";
            Addition += SQLEx;

            // Counts goes into the first out slot of GetProcCutPages and pageCount into the
            // second, the reverse of this method's own parameter order. PageSize is likewise
            // passed before PageNo.
            dt = GetProcCutPages(
                out Counts, out pageCount, TableName, ReFieldsStr, PageSize, PageNo, IDFldName, Sort, Addition, OrderBy, ParLevel);

            return dt;


        }



        /// <summary>
        /// 查询历史表统计
        /// </summary>
        public DataTable HSPR_PublicMeterResultHis_Filter(
            string SQLEx)
        {
            DbParamters paras = new DbParamters();

            paras.CommandText = "Proc_HSPR_PublicMeterResultHis_Filter";
            paras.CommandType = CommandType.StoredProcedure;
            paras.ProcParamters = "@SQLEx";

            // The whole condition string travels as the single SQLEx parameter, with 1000 in the
            // integer slot of Add.
            paras.Add("SQLEx", SQLEx, 1000);

            DataTable dt = DAccess.DataTable(paras);
            this.Dispose();
            return dt;

        }

        #endregion

        #region  应收公共表计 HSPR_PublicMeterShare


        /// <summary>
        /// 审核公共表计生成应收费用
        /// </summary>
        public void HSPR_PublicMeterResult_AuditUpdate(
            string SQLEx, int IsAudit)
        {
            // No reading ID is passed. The procedure receives only the SQLEx text and the IsAudit
            // flag, so the rows it touches depend on SQLEx.
            DbParamters paras = new DbParamters();

            paras.CommandText = "Proc_HSPR_PublicMeterResult_AuditUpdate";
            paras.CommandType = CommandType.StoredProcedure;
            paras.ProcParamters = "@SQLEx,@IsAudit";

            paras.Add("SQLEx", SQLEx, 1000);
            // IsAudit is an int sent as SmallInt, so it must fit SmallInt's range.
            paras.Add("IsAudit", IsAudit, SqlDbType.SmallInt);

            DAccess.Excute(paras);

            this.Dispose();

        }


        /// <summary>
        /// 增加(不含事物)
        /// </summary>
        public void HSPR_PublicMeterShare_Base_Insert(ref TbHSPRPublicMeterShare Item)
        {
            // 实例化业务数据访问层
            RDAHSPRPublicMeterShare da = new RDAHSPRPublicMeterShare();

            // 设置查询的参数
            da.Item = Item;
            // SQLParamters(Insert) builds the whole parameter set from da.Item, so the fields set
            // on Item before this call are the only source of the values sent. Item is taken by
            // ref but never reassigned in this method.
            DbParamters paras = da.SQLParamters(DbParamtersEnum.Insert);

            // 执行操作
            DAccess.Excute(paras);

            // As with the hand-built methods, this Dispose is reached only if Excute returns
            // without throwing.
            this.Dispose();
        }


        /// <summary>
        /// 修改(不含事物)
        /// </summary>
        public void HSPR_PublicMeterShare_Base_Update(ref TbHSPRPublicMeterShare Item)
        {
            //  实例化业务数据访问层
            RDAHSPRPublicMeterShare da = new RDAHSPRPublicMeterShare();

            // 设置查询的参数
            da.Item = Item;
            // Only the enum value differs from the insert method above. Every value sent,
            // including whatever identifies the row, comes from the fields of Item.
            DbParamters paras = da.SQLParamters(DbParamtersEnum.Update);

            // 执行操作
            DAccess.Excute(paras);

            this.Dispose();
        }

        /// <summary>
        /// 删除(不含事物)
        /// </summary>
        public void HSPR_PublicMeterShare_Base_Delete(Int64 ShareID)
        {
            // 实例化业务数据访问层
            RDAHSPRPublicMeterShare da = new RDAHSPRPublicMeterShare();

            // 设置参数
            da.Item.ShareID = ShareID;

            // 设置查询的参数
            DbParamters paras = da.SQLParamters(DbParamtersEnum.Delete);

            // 执行操作
            DAccess.Excute(paras);

            // Before this point, the only field this method set on the accessor's fresh Item was
            // ShareID, so the Delete parameters came from that one value.
            this.Dispose();
        }

        /// <summary>
        /// 查询
        /// </summary>
        public System.Data.DataTable HSPR_PublicMeterShare_Base_Filter(ref TbHSPRPublicMeterShare Item)
        {
            // 实例化业务数据访问层
            RDAHSPRPublicMeterShare da = new RDAHSPRPublicMeterShare();

            // 设置查询的参数
            da.Item = Item;
            // SQLParamters(Filter) takes its criteria from Item, and DataTable returns the
            // procedure's rows. Item is passed by ref but left as the caller's reference.
            DbParamters paras = da.SQLParamters(DbParamtersEnum.Filter);

            // 执行操作
            DataTable dt = DAccess.DataTable(paras);

            this.Dispose();

            return dt;
        }

        #endregion

        #region view_HSPR_PublicMeterShare_Filter

        /// <summary>
        /// 分页查询公共表计应收
        /// </summary>
        public DataTable HSPR_PublicMeterShare_CutPage(
            out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            System.Data.DataTable dt = null;

            // This view is keyed and ordered by ShareID, and Sort is 0, unlike the history paging
            // above, which passes 1.
            string TableName = "view_HSPR_PublicMeterShare_Filter";
            string ReFieldsStr = "*";
            string IDFldName = "ShareID";
            int Sort = 0;
            string Addition = "";
            string OrderBy = "ShareID";
            int ParLevel = 0;
            Addition = " ";
            Addition += SQLEx;

            // The out slots are filled in the same order as in the other paging methods: Counts
            // first, then pageCount.
            dt = GetProcCutPages(
                out Counts, out pageCount, TableName, ReFieldsStr, PageSize, PageNo, IDFldName, Sort, Addition, OrderBy, ParLevel);

            return dt;

        }


        #endregion

        #region 公共表计生成应收费用

        /// <summary>
        /// 清除未计费用户应收
        /// </summary>
        public void HSPR_PublicMeterShare_DeleteMain(
            int CommID, string UserCode)
        {
            // Only CommID and UserCode are sent, so which share rows are cleared is decided
            // entirely inside the procedure.
            DbParamters paras = new DbParamters();

            paras.CommandText = "Proc_HSPR_PublicMeterShare_DeleteMain";
            paras.CommandType = CommandType.StoredProcedure;
            paras.ProcParamters = "@CommID,@UserCode";

            paras.Add("CommID", CommID, SqlDbType.Int);
            paras.Add("UserCode", UserCode, 20);

            DAccess.Excute(paras);
            this.Dispose();

        }


        /// <summary>
        /// 写入公共表计费用合计
        /// </summary>
        public void HSPR_PublicMeterShare_InsUpdate(
            int CommID, string UserCode, long MeterID, string ListDate, string LastListDate, decimal SumAmount, decimal TotalDosage, decimal Price)
        {
            DbParamters paras = new DbParamters();

            // The procedure name ends in "1", which the method name does not, so the procedure
            // cannot be found by searching for the method name alone.
            paras.CommandText = "Proc_HSPR_PublicMeterShare_InsUpdate1";
            paras.CommandType = CommandType.StoredProcedure;
            paras.ProcParamters = "@CommID,@UserCode,@MeterID,@ListDate,@LastListDate,@SumAmount,@TotalDosage,@Price";

            paras.Add("CommID", CommID, SqlDbType.Int);
            paras.Add("UserCode", UserCode, 20);
            paras.Add("MeterID", MeterID, SqlDbType.BigInt);
            // ListDate and LastListDate are strings added as DateTime parameters, as with the
            // other date strings in this class.
            paras.Add("ListDate", ListDate, SqlDbType.DateTime);
            paras.Add("LastListDate", LastListDate, SqlDbType.DateTime);
            // SumAmount, TotalDosage and Price are sent as separate decimals and nothing here
            // checks how they relate. For example, SumAmount 100 with TotalDosage 60 and Price 2
            // is passed exactly as given.
            paras.Add("SumAmount", SumAmount, SqlDbType.Decimal);
            paras.Add("TotalDosage", TotalDosage, SqlDbType.Decimal);
            paras.Add("Price", Price, SqlDbType.Decimal);

            DAccess.Excute(paras);
            this.Dispose();

        }

        /// <summary>
        /// 分配公共表计费用
        /// </summary>
        public DataTable HSPR_PublicMeterShare_ListFees(
            int CommID, string UserCode, long CustID, long RoomID, long MeterID, int CreYear, int CreMonth)
        {
            DbParamters paras = new DbParamters();

            paras.CommandText = "Proc_HSPR_PublicMeterShare_ListFees";
            paras.CommandType = CommandType.StoredProcedure;
            // Seven inputs are sent: CommID, UserCode, the customer, room and meter IDs, and the
            // period as two separate ints, CreYear and CreMonth, rather than as a date.
            paras.ProcParamters = "@CommID,@UserCode,@CustID,@RoomID,@MeterID,@CreYear,@CreMonth";

            paras.Add("CommID", CommID, SqlDbType.Int);
            paras.Add("UserCode", UserCode, 20);
            paras.Add("CustID", CustID, SqlDbType.BigInt);
            paras.Add("RoomID", RoomID, SqlDbType.BigInt);
            paras.Add("MeterID", MeterID, SqlDbType.BigInt);
            paras.Add("CreYear", CreYear, SqlDbType.Int);
            paras.Add("CreMonth", CreMonth, SqlDbType.Int);

            DataTable dt = DAccess.DataTable(paras);
            this.Dispose();
            return dt;


        }

        /// <summary>
        /// 判断是否可以计费
        /// </summary>
        public Boolean HSPR_PublicMeterShare_CheckCost(int CommID)
        {
            // bl starts as false, so an empty result from the procedure gives false.
            Boolean bl = false;

            DbParamters paras = new DbParamters();

            paras.CommandText = "Proc_HSPR_PublicMeterShare_CheckCost";
            paras.CommandType = CommandType.StoredProcedure;
            paras.ProcParamters = "@CommID";

            paras.Add("CommID", CommID, SqlDbType.Int);

            DataTable dt = DAccess.DataTable(paras);
            // Only the row count is tested and no column is read. One or more rows gives true, and
            // zero rows leaves false.
            if (dt.Rows.Count > 0)
            {
                bl = true;

            }

            // dt is disposed here because only its row count was needed, and it is not returned.
            dt.Dispose();

            this.Dispose();

            return bl;

        }


        #endregion

        #region  相关更新

        /// <summary>
        /// 更新为已打印
        /// </summary>
        public void HSPR_PublicMeterShare_UpdateHint(long ShareID)
        {
            DbParamters paras = new DbParamters();

            paras.CommandText = "Proc_HSPR_PublicMeterShare_UpdateHint";
            paras.CommandType = CommandType.StoredProcedure;
            paras.ProcParamters = "@ShareID";

            // ShareID is the only input, so the procedure acts on that single share row.
            paras.Add("ShareID", ShareID, SqlDbType.BigInt);

            DAccess.Excute(paras);
            this.Dispose();
        }




        /// <summary>
        /// 更新已收费标记
        /// </summary>
        public void HSPR_PublicMeterShare_UpdateIsPay(
            long ShareID, int IsPay)
        {
            DbParamters paras = new DbParamters();

            paras.CommandText = "Proc_HSPR_PublicMeterShare_UpdateIsPay";
            paras.CommandType = CommandType.StoredProcedure;
            paras.ProcParamters = "@ShareID,@IsPay";

            paras.Add("ShareID", ShareID, SqlDbType.BigInt);
            // IsPay is an int sent as SmallInt, the same as IsAudit in the audit method.
            paras.Add("IsPay", IsPay, SqlDbType.SmallInt);

            DAccess.Excute(paras);
            this.Dispose();
        }

        /// <summary>
        /// 更新已收费标记
        /// </summary>
        public void HSPR_PublicMeterShare_UpdateAllIsPay(
            string SQLEx, int IsPay)
        {
            DbParamters paras = new DbParamters();

            paras.CommandText = "Proc_HSPR_PublicMeterShare_UpdateAllIsPay";
            paras.CommandType = CommandType.StoredProcedure;
            paras.ProcParamters = "@SQLEx,@IsPay";

            // This SQLEx is added with SqlDbType.VarChar. Every other SQLEx parameter in this
            // class is added with the integer overload and 1000.
            paras.Add("SQLEx", SQLEx, SqlDbType.VarChar);
            paras.Add("IsPay", IsPay, SqlDbType.SmallInt);

            DAccess.Excute(paras);
            this.Dispose();

        }
        #endregion




        #region 表计抄表用量统计记录 HSPR_CustomerMeterStatistics

        /// <summary>
        /// 查询抄表统计数据
        /// </summary>
        public DataTable HSPR_CustomerMeterStatistics_Base_Filter(
            ref TbHSPRCustomerMeterStatistics Item)
        {
            // 实例化业务数据访问层
            RDAHSPRCustomerMeterStatistics da = new RDAHSPRCustomerMeterStatistics();

            // 设置查询的参数
            da.Item = Item;
            // This works like the share filter above, but uses the statistics accessor and item
            // type.
            DbParamters paras = da.SQLParamters(DbParamtersEnum.Filter);

            // 执行操作
            DataTable dt = DAccess.DataTable(paras);

            this.Dispose();

            return dt;
        }


        /// <summary>
        /// 分页查询抄表统计
        /// </summary>
        public DataTable HSPR_CustomerMeterStatistics_CutPage(
            out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            System.Data.DataTable dt = null;

            // This paging view is keyed and ordered by StatID, with Sort 0.
            string TableName = "view_HSPR_CustomerMeterStatistics_Filter";
            string ReFieldsStr = "*";
            string IDFldName = "StatID";
            int Sort = 0;
            string Addition = "";
            string OrderBy = "StatID";
            int ParLevel = 0;
            Addition = " ";
            Addition += SQLEx;

            // As in the other paging methods, Counts fills the first out slot and pageCount the
            // second, and no Dispose follows.
            dt = GetProcCutPages(
                out Counts, out pageCount, TableName, ReFieldsStr, PageSize, PageNo, IDFldName, Sort, Addition, OrderBy, ParLevel);

            return dt;

        }



        #endregion

        #region  抄表用量统计 HSPR_CustomerMeter_Statistics



        /// <summary>
        /// 抄表用量统计条件查询
        /// </summary>
        public DataTable HSPR_CustomerMeterStatistics_Filter(
            string SQLEx)
        {
            DbParamters paras = new DbParamters();

            paras.CommandText = "Proc_HSPR_CustomerMeterStatistics_Filter";
            paras.CommandType = CommandType.StoredProcedure;
            paras.ProcParamters = "@SQLEx";

            // The condition text goes in as one parameter with 1000 in the integer slot, and the
            // rows come back as a table.
            paras.Add("SQLEx", SQLEx, 1000);

            DataTable dt = DAccess.DataTable(paras);
            this.Dispose();
            return dt;

        }



        /// <summary>
        /// 抄表报表 下拉表计列表
        /// </summary>
        public DataTable HSPR_CustomerMeterResult_MeterFilter(
            int CommID)
        {
            DbParamters paras = new DbParamters();

            paras.CommandText = "Proc_HSPR_CustomerMeterResult_MeterFilter";
            paras.CommandType = CommandType.StoredProcedure;
            paras.ProcParamters = "@CommID";

            // CommID is the only input, so every row returned comes from that one procedure call
            // keyed by CommID.
            paras.Add("CommID", CommID, SqlDbType.Int);
            DataTable dt = DAccess.DataTable(paras);
            this.Dispose();
            return dt;


        }

        /// <summary>
        /// 抄表报表
        /// </summary>
        public DataTable HSPR_CustomerMeterResult_MonthFilter(
            int CommID, int BuildSNum, long ChargeTypeID, string StatStartDate, string StatEndDate, int DateType)
        {
            DbParamters paras = new DbParamters();

            paras.CommandText = "Proc_HSPR_CustomerMeterResult_MonthFilter";
            paras.CommandType = CommandType.StoredProcedure;
            paras.ProcParamters = "@CommID,@BuildSNum,@ChargeTypeID,@StatStartDate,@StatEndDate,@DateType";

            // The report is keyed by CommID, BuildSNum, ChargeTypeID and DateType as numbers. The
            // statistics range arrives as two strings sent as DateTime.
            paras.Add("CommID", CommID, SqlDbType.Int);
            paras.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            paras.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            paras.Add("StatStartDate", StatStartDate, SqlDbType.DateTime);
            paras.Add("StatEndDate", StatEndDate, SqlDbType.DateTime);
            paras.Add("DateType", DateType, SqlDbType.Int);

            DataTable dt = DAccess.DataTable(paras);
            this.Dispose();
            return dt;


        }


        /// <summary>
        /// 抄表统计
        /// </summary>
        public void HSPR_CustomerMeter_Statistics(
            int CommID, string UserCode, int BuildSNum, long ChargeTypeID, string StatStartDate, string StatEndDate)
        {
            DbParamters paras = new DbParamters();

            // This takes the same six inputs as HSPR_CustomerMeterPreStatistics_Init further down,
            // in the same order and with the same types, but names a different procedure and
            // returns nothing.
            paras.CommandText = "Proc_HSPR_CustomerMeter_Statistics";
            paras.CommandType = CommandType.StoredProcedure;
            paras.ProcParamters = "@CommID,@UserCode,@BuildSNum,@ChargeTypeID,@StatStartDate,@StatEndDate";

            paras.Add("CommID", CommID, SqlDbType.Int);
            paras.Add("UserCode", UserCode, 20);
            paras.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            paras.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            paras.Add("StatStartDate", StatStartDate, SqlDbType.DateTime);
            paras.Add("StatEndDate", StatEndDate, SqlDbType.DateTime);

            DAccess.Excute(paras);
            this.Dispose();

        }

        #endregion

        #region 抄表用量统计详细 StatisticsDetail

        /// <summary>
        /// 抄表用量统计详细
        /// </summary>
        public void HSPR_CustomerMeter_StatisticsDetail(
            int CommID, string UserCode, Int64 MeterID, Int32 SerialNum, string MinListDate, string MaxListDate, Int32 DateType)
        {
            DbParamters paras = new DbParamters();

            // Unlike HSPR_CustomerMeterPreStatistics_StatDetail below, this sends SerialNum as an
            // extra Int parameter between MeterID and the date range.
            paras.CommandText = "Proc_HSPR_CustomerMeter_StatisticsDetail";
            paras.CommandType = CommandType.StoredProcedure;
            paras.ProcParamters = "@CommID,@UserCode,@MeterID,@SerialNum,@MinListDate,@MaxListDate,@DateType";

            paras.Add("CommID", CommID, SqlDbType.Int);
            paras.Add("UserCode", UserCode, 20);
            paras.Add("MeterID", MeterID, SqlDbType.BigInt);
            paras.Add("SerialNum", SerialNum, SqlDbType.Int);
            paras.Add("MinListDate", MinListDate, SqlDbType.DateTime);
            paras.Add("MaxListDate", MaxListDate, SqlDbType.DateTime);
            paras.Add("DateType", DateType, SqlDbType.Int);

            DAccess.Excute(paras);
            this.Dispose();


        }

        /// <summary>
        /// 修改抄表统计状态
        /// </summary>
        public void HSPR_CustomerMeter_StatisticsUpdate(int CommID, string UserCode)
        {
            DbParamters paras = new DbParamters();

            // Only CommID and UserCode are sent, the same pair used by
            // HSPR_CustomerMeterPreStatistics_UpdateStat and HSPR_PublicMeterShare_DeleteMain.
            paras.CommandText = "Proc_HSPR_CustomerMeter_StatisticsUpdate";
            paras.CommandType = CommandType.StoredProcedure;
            paras.ProcParamters = "@CommID,@UserCode";

            paras.Add("CommID", CommID, SqlDbType.Int);
            paras.Add("UserCode", UserCode, 20);

            DAccess.Excute(paras);
            this.Dispose();




        }

        #endregion


        #region 表计抄表用量统计 view_HSPR_CustomerMeterPreStatistics_Filter

        /// <summary>
        /// 分页查询抄表统计
        /// </summary>
        public DataTable HSPR_CustomerMeterPreStatistics_CutPage(
            out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            System.Data.DataTable dt = null;

            // This is the same paging setup as the statistics paging above, over the
            // pre-statistics view, keyed and ordered by StatID with Sort 0.
            string TableName = "view_HSPR_CustomerMeterPreStatistics_Filter";
            string ReFieldsStr = "*";
            string IDFldName = "StatID";
            int Sort = 0;
            string Addition = "";
            string OrderBy = "StatID";
            int ParLevel = 0;
            Addition = " ";
            Addition += SQLEx;

            dt = GetProcCutPages(
                out Counts, out pageCount, TableName, ReFieldsStr, PageSize, PageNo, IDFldName, Sort, Addition, OrderBy, ParLevel);

            return dt;

        }





        /// <summary>
        /// 抄表用量统计条件查询
        /// </summary>
        public DataTable HSPR_CustomerMeterPreStatistics_Filter(
            string SQLEx)
        {
            DbParamters paras = new DbParamters();

            paras.CommandText = "Proc_HSPR_CustomerMeterPreStatistics_Filter";
            paras.CommandType = CommandType.StoredProcedure;
            paras.ProcParamters = "@SQLEx";

            // Same shape as the other SQLEx-only filters: one text parameter, the rows returned,
            // and Dispose before the return.
            paras.Add("SQLEx", SQLEx, 1000);

            DataTable dt = DAccess.DataTable(paras);
            this.Dispose();
            return dt;

        }


        #endregion



        #region  抄表用量统计初始化 HSPR_CustomerMeterPreStatistics_Init



        /// <summary>
        /// 抄表用量初始化
        /// </summary>
        public void HSPR_CustomerMeterPreStatistics_Init(
            int CommID, string UserCode, int BuildSNum, long ChargeTypeID, string StatStartDate, string StatEndDate)
        {
            DbParamters paras = new DbParamters();

            // The name list and the Add calls carry six parameters each, in the same order.
            paras.CommandText = "Proc_HSPR_CustomerMeterPreStatistics_Init";
            paras.CommandType = CommandType.StoredProcedure;
            paras.ProcParamters = "@CommID,@UserCode,@BuildSNum,@ChargeTypeID,@StatStartDate,@StatEndDate";

            paras.Add("CommID", CommID, SqlDbType.Int);
            paras.Add("UserCode", UserCode, 20);
            paras.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            paras.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            paras.Add("StatStartDate", StatStartDate, SqlDbType.DateTime);
            paras.Add("StatEndDate", StatEndDate, SqlDbType.DateTime);

            DAccess.Excute(paras);
            this.Dispose();

        }




        /// <summary>
        /// 抄表统计详细
        /// </summary>
        public void HSPR_CustomerMeterPreStatistics_StatDetail(
            int CommID, string UserCode, Int64 MeterID, string MinListDate, string MaxListDate, Int32 DateType)
        {
            DbParamters paras = new DbParamters();

            // There is no SerialNum here, and the number of names in the list matches the Add
            // calls below.
            paras.CommandText = "Proc_HSPR_CustomerMeterPreStatistics_StatDetail";
            paras.CommandType = CommandType.StoredProcedure;
            paras.ProcParamters = "@CommID,@UserCode,@MeterID,@MinListDate,@MaxListDate,@DateType";

            paras.Add("CommID", CommID, SqlDbType.Int);
            paras.Add("UserCode", UserCode, 20);
            paras.Add("MeterID", MeterID, SqlDbType.BigInt);

            paras.Add("MinListDate", MinListDate, SqlDbType.DateTime);
            paras.Add("MaxListDate", MaxListDate, SqlDbType.DateTime);
            paras.Add("DateType", DateType, SqlDbType.Int);

            DAccess.Excute(paras);
            this.Dispose();


        }


        #endregion

        #region 应收水电费 合计 PreCosts_SumFilter

        /// <summary>
        /// 应收水电费 合计
        /// </summary>
        public DataTable HSPR_PreCosts_SumFilter(
            string SQLEx)
        {
            DbParamters paras = new DbParamters();

            // This procedure takes only the condition text, so callers must put any community or
            // date limits inside SQLEx.
            paras.CommandText = "Proc_HSPR_PreCosts_SumFilter";
            paras.CommandType = CommandType.StoredProcedure;
            paras.ProcParamters = "@SQLEx";

            paras.Add("SQLEx", SQLEx, 1000);

            DataTable dt = DAccess.DataTable(paras);
            this.Dispose();
            return dt;

        }






        #endregion



        #region 缴费录入视图 AuditingInputFees_SumFilter



        /// <summary>
        /// 缴费录入视图
        /// </summary>
        public DataTable AuditingInputFees_SumFilter(
            string SQLEx)
        {
            DbParamters paras = new DbParamters();

            // Of the SQLEx-only report methods here, this and the three after it differ from each
            // other only in the procedure name.
            paras.CommandText = "Proc_AuditingInputFees_SumFilter";
            paras.CommandType = CommandType.StoredProcedure;
            paras.ProcParamters = "@SQLEx";

            paras.Add("SQLEx", SQLEx, 1000);

            DataTable dt = DAccess.DataTable(paras);
            this.Dispose();
            return dt;

        }





        #endregion

        #region 折扣扣减视图 WaiversFeeOffSet_SumFilter


        /// <summary>
        /// 折扣扣减视图
        /// </summary>
        public DataTable WaiversFeeOffSet_SumFilter(
            string SQLEx)
        {
            DbParamters paras = new DbParamters();

            // The condition text is handed over unchanged, with 1000 in the integer slot of Add.
            paras.CommandText = "Proc_WaiversFeeOffSet_SumFilter";
            paras.CommandType = CommandType.StoredProcedure;
            paras.ProcParamters = "@SQLEx";

            paras.Add("SQLEx", SQLEx, 1000);

            DataTable dt = DAccess.DataTable(paras);
            this.Dispose();
            return dt;

        }





        #endregion




        #region 预交款录入标准入账 AuditingInputPreCosts_SumFilter


        /// <summary>
        /// 预交款录入标准入账视图
        /// </summary>
        public DataTable AuditingInputPreCosts_SumFilter(
            string SQLEx)
        {
            DbParamters paras = new DbParamters();

            // Nothing is added to SQLEx here, so an empty string is sent as it is.
            paras.CommandText = "Proc_AuditingInputPreCosts_SumFilter";
            paras.CommandType = CommandType.StoredProcedure;
            paras.ProcParamters = "@SQLEx";

            paras.Add("SQLEx", SQLEx, 1000);

            DataTable dt = DAccess.DataTable(paras);
            this.Dispose();
            return dt;

        }





        #endregion


        #region 应退预交款查询 FeesDueRefundSeach_SumFilter

        /// <summary>
        /// 应退预交款查询
        /// </summary>
        public DataTable FeesDueRefundSeach_SumFilter(
            string SQLEx)
        {
            DbParamters paras = new DbParamters();

            // The rows come back exactly as the procedure returns them, and only Dispose runs
            // before the return.
            paras.CommandText = "Proc_FeesDueRefundSeach_SumFilter";
            paras.CommandType = CommandType.StoredProcedure;
            paras.ProcParamters = "@SQLEx";

            paras.Add("SQLEx", SQLEx, 1000);

            DataTable dt = DAccess.DataTable(paras);
            this.Dispose();
            return dt;

        }





        #endregion

        #region 预收水电统计表 HSPR_CustomerMeterPreStatistics_UpdateStat



        /// <summary>
        /// 预收水电统计表
        /// </summary>
        public void HSPR_CustomerMeterPreStatistics_UpdateStat(int CommID, string UserCode)
        {
            DbParamters paras = new DbParamters();

            // Only CommID and UserCode are sent, and nothing comes back to the caller.
            paras.CommandText = "Proc_HSPR_CustomerMeterPreStatistics_UpdateStat";
            paras.CommandType = CommandType.StoredProcedure;
            paras.ProcParamters = "@CommID,@UserCode";

            paras.Add("CommID", CommID, SqlDbType.Int);
            paras.Add("UserCode", UserCode, 20);

            DAccess.Excute(paras);
            this.Dispose();




        }

        #endregion



        #region 公摊费用 合计数据统计视图PublicMeterShare_SumFilter



        /// <summary>
        /// 公摊费用 合计数据统计视图
        /// </summary>
        public DataTable PublicMeterShare_SumFilter(
            string SQLEx)
        {
            DbParamters paras = new DbParamters();

            // This sends SQLEx like the other summary filters, with 1000 in the integer slot of
            // Add.
            paras.CommandText = "Proc_PublicMeterShare_SumFilter";
            paras.CommandType = CommandType.StoredProcedure;
            paras.ProcParamters = "@SQLEx";

            paras.Add("SQLEx", SQLEx, 1000);

            DataTable dt = DAccess.DataTable(paras);
            this.Dispose();
            return dt;

        }





        #endregion


        #region 预收水电根据数量、单价直接更新 HSPR_CustomerMeterPreStatistics_MultiInsUpdate



        /// <summary>
        /// 预收水电根据数量、单价直接更新
        /// </summary>
        public Int64 HSPR_CustomerMeterPreStatistics_MultiInsUpdate(
            int CommID, string UserCode, string StatStartDate, string StatEndDate, Int64 CustID, Int64 RoomID, Int64 CostID, string PeriodType, string FeesType, decimal Amount)
        {
            // StatID starts at 0 and stays 0 whenever the procedure is not called.
            Int64 StatID = 0;


            // An Amount of exactly 0 skips the database and returns 0. Any non-zero value,
            // negative ones such as -30.5 included, goes to the procedure.
            if (Amount != 0)
            {


                DbParamters paras = new DbParamters();

                paras.CommandText = "Proc_HSPR_CustomerMeterPreStatistics_MultiInsUpdate";
                paras.CommandType = CommandType.StoredProcedure;
                // Ten inputs are listed here. StatID is not among them because it is registered
                // separately as an output after PrepareCall.
                paras.ProcParamters = "@CommID,@UserCode,@StatStartDate,@StatEndDate,@CustID,@RoomID,@CostID,@PeriodType,@FeesType,@Amount";

                paras.Add("CommID", CommID, SqlDbType.Int);
                paras.Add("UserCode", UserCode, 20);
                paras.Add("StatStartDate", StatStartDate, SqlDbType.DateTime);
                paras.Add("StatEndDate", StatEndDate, SqlDbType.DateTime);
                paras.Add("CustID", CustID, SqlDbType.BigInt);
                paras.Add("RoomID", RoomID, SqlDbType.BigInt);
                paras.Add("CostID", CostID, SqlDbType.BigInt);
                paras.Add("PeriodType", PeriodType, 20);
                paras.Add("FeesType", FeesType, 20);
                paras.Add("Amount", Amount, SqlDbType.Decimal);

                // The call runs in this order: PrepareCall takes the parameters, @StatID is
                // registered as a BigInt output with 0 as the last argument, DataTable() runs
                // without arguments, and GetInt64 reads StatID afterwards.
                DAccess.PrepareCall(paras);
                DAccess.RegisterOutParameter("@StatID", SqlDbType.BigInt, 0);
                DataTable dt = DAccess.DataTable();
                // StatID is read by name without the @ prefix it was registered with.
                StatID = DAccess.GetInt64("StatID");

                // Dispose sits inside the if block, so an Amount of 0 returns without calling it.
                this.Dispose();
            }
            // The returned value is the procedure's StatID output when it was called, otherwise 0.
            return StatID;



        }

        #endregion

        #region 预交支出对帐报表_按到款支票分组 主数据集

        /// <summary>
        /// 预交支出对帐报表_按到款支票分组 主数据集 HSPR_CustomerMeterPreStatistics_MultiPayPrecAccountStat
        /// </summary>
        public DataTable HSPR_CustomerMeterPreStatistics_MultiPayPrecAccountStat(
            int CommID, int BuildSNum, Int64 ChargeTypeID, int IsHis)
        {
            DbParamters paras = new DbParamters();

            paras.CommandText = "Proc_HSPR_CustomerMeterPreStatistics_MultiPayPrecAccountStat";
            paras.CommandType = CommandType.StoredProcedure;
            paras.ProcParamters = "@CommID,@BuildSNum,@ChargeTypeID,@IsHis";

            paras.Add("CommID", CommID, SqlDbType.Int);
            paras.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            paras.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            // IsHis is an int sent as SmallInt, so it must fit SmallInt's range.
            paras.Add("IsHis", IsHis, SqlDbType.SmallInt);
            DataTable dt = DAccess.DataTable(paras);
            this.Dispose();
            return dt;


        }



        #endregion

        #region 预交支出对帐报表_按到款支票分组  子报表
        /// <summary>
        /// 预交支出对帐报表_按到款支票分组 预交款子报表 HSPR_CustomerMeterPreStatistics_MultiPayPrecPaidStat
        /// </summary>
        public DataTable HSPR_CustomerMeterPreStatistics_MultiPayPrecPaidStat(
            int CommID, int BuildSNum, Int64 ChargeTypeID, string StatStartDate, string StatEndDate, string PeriodType, int IsHis)
        {
            DbParamters paras = new DbParamters();

            paras.CommandText = "Proc_HSPR_CustomerMeterPreStatistics_MultiPayPrecPaidStat";
            paras.CommandType = CommandType.StoredProcedure;
            // Besides the IsHis flag and the keys used by the main dataset above, this takes a
            // date range and PeriodType.
            paras.ProcParamters = "@CommID,@BuildSNum,@ChargeTypeID,@StatStartDate,@StatEndDate,@PeriodType,@IsHis";

            paras.Add("CommID", CommID, SqlDbType.Int);
            paras.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            paras.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            paras.Add("StatStartDate", StatStartDate, SqlDbType.DateTime);
            paras.Add("StatEndDate", StatEndDate, SqlDbType.DateTime);
            // PeriodType is text sent through the integer overload with 20, the same as in the
            // MultiInsUpdate method.
            paras.Add("PeriodType", PeriodType, 20);
            paras.Add("IsHis", IsHis, SqlDbType.SmallInt);
            DataTable dt = DAccess.DataTable(paras);
            this.Dispose();
            return dt;


        }



        #endregion

    }
}

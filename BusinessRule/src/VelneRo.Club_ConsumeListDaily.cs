/*
 * Wraps the club consumption-list and bill stored procedures behind plain method calls. Most
 * methods fill a new DbParamters with a procedure name, a comma-separated list of @-names and one
 * Add per value. They then run it through DAccess, using DataTable when rows come back or Excute
 * when nothing does, and call Dispose once the result is held. The two CutPage methods build no
 * DbParamters; they hand a view name, key column, sort type and filter text to the shared
 * GetProcCutPages helper. The write methods and the filters that take dates are all scoped by
 * CommID and an operator code.
 */
using System;
using System.Data;
using DBComTables;
using RuleDataAchieve;
using KernelDev.DataAccess;

namespace BusinessRule
{
    /// <summary>
    /// 会馆收费管理－TB综合业务－会员卡退款管理
    /// </summary>
    public partial class VelneRo
    {
        #region 管理报表-消费清单
        /// <summary>
        ///【Club_ConsumeListDaily.Proc_Club_ConsumeListDaily_Filter】(Auth:1576)
        /// </summary>
        /// <param name="SQLEx">条件</param>
        /// <returns>返回filter(0-40)</returns>
        public DataTable Club_ConsumeListDaily_Base_Filter(string SQLEx)
        {
            // Every procedure wrapper here follows the same order: create the parameter holder,
            // set CommandText and CommandType, list the @-names in ProcParamters, then Add each
            // value under that name without the @ sign.
            DbParamters Para = new DbParamters();
            Para.CommandText = "Proc_Club_ConsumeListDaily_Filter";
            // CommandType.StoredProcedure marks CommandText as the name of a stored procedure
            // rather than a SQL statement, so the string above must match the procedure's name
            // exactly.
            Para.CommandType = CommandType.StoredProcedure;
            // Only @SQLEx is listed, matching the single Add below; SQLEx is raw condition text
            // with a declared size of 1000, so the caller supplies the whole condition.
            Para.ProcParamters = "@SQLEx";
            //条件
            Para.Add("SQLEx",SQLEx, 1000);
            // The table is assigned to dt before Dispose runs and is returned afterwards; folding
            // the two lines into return DAccess.DataTable(Para) would leave the Dispose call
            // unreachable.
            DataTable dt = DAccess.DataTable(Para);
            Dispose();
            return dt;
        }
        /// <summary>
        ///【Club.proc_Club_ConsumeListDaily_CutPage】分页(Auth:1576)
        /// </summary>
        /// <param name="pageCount">总页数</param>
        /// <param name="Counts">记录数量</param>
        /// <param name="SQLEx">过滤条件</param>
        /// <param name="PageNo">当前页码</param>
        /// <param name="PageSize">每页记录数,默认15行</param>
        /// <returns>返回filter(0-40)</returns>
        public DataTable Club_ConsumeListDaily_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)//分页
        {
            DataTable dt = null;
            // Paging builds no DbParamters. It names the view view_Club_ConsumeListDaily_Filter,
            // selects every column, and uses DailyID as both the order-by and the group-by column,
            // with OrderType 0 as the sort type.
            string TbName = "view_Club_ConsumeListDaily_Filter";
            string Fields = "*";
            string OrderBy = "DailyID";
            int OrderType = 0;
            string FilterKey = "";
            string GroupBy = "DailyID";
            int CategFlag = 0;
            // FilterKey ends up as one space followed by SQLEx, so SQLEx "AND CommID=3" gives "
            // AND CommID=3". A null SQLEx gives just " " because concatenating null adds nothing,
            // and the "" assigned above is overwritten here.
            FilterKey = " ";
            FilterKey += SQLEx;
            // GetProcCutPages takes Counts before pageCount and PageSize before PageNo, the
            // reverse of this method's signature. Both pairs are ints, so swapped positions would
            // still compile while mixing up record count and page count, or page size and page
            // number.
            dt = GetProcCutPages(out Counts, out pageCount, TbName, Fields, PageSize, PageNo, OrderBy, OrderType, FilterKey, GroupBy, CategFlag);
            // dt is returned as the helper gave it; no Dispose call follows here, unlike the
            // procedure wrappers.
            return dt;
        }
        /// <summary>
        ///【Proc_Club_ConsumeListDaily_DeleteMain】删除(Auth:Club38)
        /// </summary>
        /// <param name="CommID">商户编号</param>
        /// <param name="SearchUserCode">查询操作员OPUserCode</param>
        public void Club_ConsumeListDaily_DeleteMain(int CommID, string SearchUserCode)
        {
            DbParamters Para = new DbParamters();
            Para.CommandText = "Proc_Club_ConsumeListDaily_DeleteMain";
            Para.CommandType = CommandType.StoredProcedure;
            // Deletes are scoped by merchant and operator only, and no date range is sent. String
            // values such as SearchUserCode are added with a length (20) as the third argument,
            // numeric ones with a SqlDbType.
            Para.ProcParamters = "@CommID,@SearchUserCode";
            //商户编号
            Para.Add("CommID",CommID, SqlDbType.Int);
            //查询操作员OPUserCode
            Para.Add("SearchUserCode",SearchUserCode, 20);
            // Excute is used because nothing is read back, so the caller gets no count of deleted
            // rows and no sign of whether any matched.
            DAccess.Excute(Para);
            Dispose();
        }
        /// <summary>
        ///【Club_ConsumeListDaily】回车计算[没有使用时段字段]
        /// </summary>
        /// <param name="CommID">商户编号</param>
        /// <param name="StartDate">查询会馆消费清单起始时间</param>
        /// <param name="EndDate">	查询会馆消费清单结束时间</param>
        public void Club_ConsumeListDaily_InsUpdate(int CommID,
                                                    string StartDate, string EndDate,
                                                    Int64 CostID, decimal ChargeAmount, decimal OffsetPrecAmount, decimal RefundAmount,
                                                    string ChargeMode, string UserCode, int DailyType,
                                                    decimal BeforePrecAmount, decimal CurrPrecAmount, decimal RefundPrecAmount,
                                                    decimal AfterPrecAmount, decimal PerSurplusAmount, decimal ExpenseAmount, decimal OffsetPrecDelAmount)
        {
            // Sends a whole row of daily figures in one call, whereas InsUpdateOne below sends a
            // single FieldName/Amount pair; both go to procedures under the same
            // Club_ConsumeListDaily name stem.
            DbParamters Para = new DbParamters();
            Para.CommandText = "Proc_Club_ConsumeListDaily_InsUpdate";
            Para.CommandType = CommandType.StoredProcedure;
            // The 17 names listed here match the 17 Add calls below in the same order, so adding a
            // value means changing the method signature, this list and the Add calls together.
            // ChargeMode is the only value added with neither a length nor a SqlDbType.
            Para.ProcParamters = "@CommID,@StartDate,@EndDate,@CostID,@ChargeAmount,@OffsetPrecAmount,@RefundAmount,@ChargeMode,@UserCode,@DailyType,@BeforePrecAmount,@CurrPrecAmount,@RefundPrecAmount,@AfterPrecAmount,@PerSurplusAmount,@ExpenseAmount,@OffsetPrecDelAmount";
            //商户编号
            Para.Add("CommID",CommID, SqlDbType.Int);
            //查询会馆消费清单起始时间
            Para.Add("StartDate",StartDate, SqlDbType.DateTime);
            //	查询会馆消费清单结束时间
            Para.Add("EndDate",EndDate, SqlDbType.DateTime);
            //消费类型ID[--ChargeModeCateg/KeyAutoID--]
            Para.Add("CostID",CostID, SqlDbType.BigInt);
            //缴款额
            Para.Add("ChargeAmount",ChargeAmount, SqlDbType.Decimal);
            //领预付款
            Para.Add("OffsetPrecAmount",OffsetPrecAmount, SqlDbType.Decimal);
            //退款
            Para.Add("RefundAmount",RefundAmount, SqlDbType.Decimal);
            //缴款方式[现金--CASH;支票--CHECK;会员卡--CMCARD;划账--ACCOUNTPAY;签单--SIGNBILL;其他--OTHER][--ChargeModeCateg/ChargeModeCateg--]
            Para.Add("ChargeMode",ChargeMode);
            //操作员
            Para.Add("UserCode",UserCode, 20);
            //计算类型[1--每天首次计算;0--查询计算;2--今日日结/新消费统计;3--今日日结/新预付统计;4--今日日结/新退款统计]
            Para.Add("DailyType",DailyType, SqlDbType.Int);
            //期初预付款
            Para.Add("BeforePrecAmount",BeforePrecAmount, SqlDbType.Decimal);
            //本日进账
            Para.Add("CurrPrecAmount",CurrPrecAmount, SqlDbType.Decimal);
            //本日领取
            Para.Add("RefundPrecAmount",RefundPrecAmount, SqlDbType.Decimal);
            //期末结余
            Para.Add("AfterPrecAmount",AfterPrecAmount, SqlDbType.Decimal);
            //单一结余额
            Para.Add("PerSurplusAmount",PerSurplusAmount, SqlDbType.Decimal);
            //单一消费总额
            Para.Add("ExpenseAmount",ExpenseAmount, SqlDbType.Decimal);
            //扣订金额
            Para.Add("OffsetPrecDelAmount",OffsetPrecDelAmount, SqlDbType.Decimal);
            // Every amount is sent as SqlDbType.Decimal and nothing is returned, so whatever the
            // procedure inserts or updates is not read back here; seeing the figures needs a
            // separate call to one of the filter methods.
            DAccess.Excute(Para);
            Dispose();
        }
        /// <summary>
        ///【Club_ConsumeListDaily】回车计算[没有使用时段字段]
        /// </summary>
        /// <param name="CommID">商户编号</param>
        /// <param name="StartDate">查询会馆消费清单起始时间</param>
        /// <param name="EndDate">	查询会馆消费清单结束时间</param>
        /// <param name="CostID">消费类型ID[--ChargeModeCateg/KeyAutoID--]</param>
        /// <param name="ChargeMode">缴款方式[现金--CASH;支票--CHECK;会员卡--CMCARD;划账--ACCOUNTPAY;签单--SIGNBILL;其他--OTHER]</param>
        /// <param name="SearchUserCode">查询操作员OPUserCode</param>
        /// <param name="DailyType">日结类别表主键--ClubDailyTypeCode</param>
        /// <param name="FieldName">统计栏目名</param>
        /// <param name="Amount">统计值</param>
        public void Club_ConsumeListDaily_InsUpdateOne(int CommID,
                                                    string StartDate,
                                                    string EndDate,
                                                    Int64 CostID,
                                                    string ChargeMode,
                                                    string SearchUserCode,
                                                    int DailyType,
                                                    string FieldName,
                                                    decimal Amount)
        {
            // Unlike InsUpdate, this takes SearchUserCode rather than UserCode and sends one
            // statistic at a time, named by FieldName, instead of the full set of amounts.
            DbParamters Para = new DbParamters();
            Para.CommandText = "Proc_Club_ConsumeListDaily_InsUpdateOne";
            Para.CommandType = CommandType.StoredProcedure;
            // Nine names, matching the nine Add calls in order. FieldName has a declared length of
            // 50 and Amount goes as Decimal, so one call carries one figure, for example a column
            // name with 120.50; filling three columns takes three calls.
            Para.ProcParamters = "@CommID,@StartDate,@EndDate,@CostID,@ChargeMode,@SearchUserCode,@DailyType,@FieldName,@Amount";
            //商户编号
            Para.Add("CommID",CommID, SqlDbType.Int);
            //查询会馆消费清单起始时间
            Para.Add("StartDate",StartDate, SqlDbType.DateTime);
            //	查询会馆消费清单结束时间
            Para.Add("EndDate",EndDate, SqlDbType.DateTime);
            //消费类型ID[--ChargeModeCateg/KeyAutoID--]
            Para.Add("CostID",CostID, SqlDbType.BigInt);
            //缴款方式[现金--CASH;支票--CHECK;会员卡--CMCARD;划账--ACCOUNTPAY;签单--SIGNBILL;其他--OTHER]
            Para.Add("ChargeMode",ChargeMode);
            //查询操作员OPUserCode
            Para.Add("SearchUserCode",SearchUserCode, 20);
            //日结类别表主键--ClubDailyTypeCode
            Para.Add("DailyType", DailyType, SqlDbType.Int);
            //统计栏目名
            Para.Add("FieldName",FieldName, 50);
            //统计值
            Para.Add("Amount",Amount, SqlDbType.Decimal);
            // As with InsUpdate, the result stays in the database and the method returns void.
            DAccess.Excute(Para);
            Dispose();
        }
        /// <summary>
        ///【Club_ConsumeListDaily】更新DailyLog
        /// </summary>
        /// <param name="CommID">商户编号</param>
        /// <param name="SearchUserCode">查询操作员OPUserCode</param>
        /// <param name="StartDate">查询会馆消费清单起始时间</param>
        /// <param name="EndDate">	查询会馆消费清单结束时间</param>
        public void Club_ConsumeListDaily_UpdateDaily(int CommID,
                                                    string SearchUserCode,
                                                    string StartDate, string EndDate)
        {
            // Carries no amounts, only merchant, operator and the date window, so whatever the
            // update writes is worked out inside the procedure.
            DbParamters Para = new DbParamters();
            Para.CommandText = "Proc_Club_ConsumeListDaily_UpdateDaily";
            Para.CommandType = CommandType.StoredProcedure;
            // The four names run CommID, SearchUserCode, StartDate, EndDate, with the operator
            // before the dates, unlike InsUpdate; the Add calls follow this list's order.
            Para.ProcParamters = "@CommID,@SearchUserCode,@StartDate,@EndDate";
            //商户编号
            Para.Add("CommID", CommID, SqlDbType.Int);
            //查询操作员OPUserCode
            Para.Add("SearchUserCode",SearchUserCode, 20);
            //查询会馆消费清单起始时间
            Para.Add("StartDate",StartDate, SqlDbType.DateTime);
            //	查询会馆消费清单结束时间
            Para.Add("EndDate",EndDate, SqlDbType.DateTime);
            // StartDate and EndDate arrive as strings but are added as SqlDbType.DateTime, so
            // their text has to be convertible to a date when the command runs.
            DAccess.Excute(Para);
            Dispose();
        }
        /// <summary>
        ///【Proc_Club_ConsumeListDaily_PaidFilter】会员卡缴费(Auth:Club38)
        /// </summary>
        /// <param name="CommID">商户编号</param>
        /// <param name="UserCode">查询会员卡缴款OPUserCode</param>
        /// <param name="StartDate">查询会员卡缴款起始时间</param>
        /// <param name="EndDate">	查询会员卡缴款结束时间</param>
        /// <param name="CardMerchTypeCode">会员卡类型--[CARDMERCHTYPEZT]--CardMerchType[KeyAutoID]</param>
        /// <param name="FlagKeyAll">查询标识[1--全部查询;0--会员卡缴款明细查询;2--明细分组快速统计]</param>
        public DataTable Club_ConsumeListDaily_PaidFilter(int CommID, string UserCode, string StartDate, string EndDate, string CardMerchTypeCode, string FlagKeyAll)
        {
            DbParamters Para = new DbParamters();
            Para.CommandText = "Proc_Club_ConsumeListDaily_PaidFilter";
            Para.CommandType = CommandType.StoredProcedure;
            // FlagKeyAll is a string sent with length 20 even though its documented values are the
            // digits 1, 0 and 2, so callers pass "1", "0" or "2" as text.
            Para.ProcParamters = "@CommID,@UserCode,@ChargeMode,@StartDate,@EndDate,@CardMerchTypeCode,@FlagKeyAll";
            //商户编号
            Para.Add("CommID",CommID, SqlDbType.Int);
            //查询会员卡缴款OPUserCode
            Para.Add("UserCode",UserCode, 20);
            //查询会员卡缴款起始时间
            Para.Add("StartDate",StartDate, SqlDbType.DateTime);
            //	查询会员卡缴款结束时间
            Para.Add("EndDate",EndDate, SqlDbType.DateTime);
            //会员卡类型--[CARDMERCHTYPEZT]--CardMerchType[KeyAutoID]
            Para.Add("CardMerchTypeCode",CardMerchTypeCode, 30);
            //查询标识[1--全部查询;0--会员卡缴款明细查询;2--明细分组快速统计]
            Para.Add("FlagKeyAll",FlagKeyAll, 20);
            // This method, AdvancePaidFilter, FeesRefundCardFilter and MemberCardBalanceFilter
            // take identical arguments and differ only in CommandText. A change to a shared
            // parameter, such as CardMerchTypeCode's length of 30, has to be repeated in each.
            DataTable dt = DAccess.DataTable(Para);
            Dispose();
            return dt;
        }
        /// <summary>
        ///【Proc_Club_ConsumeListDaily_AdvancePaidFilter】会员卡预付款(Auth:Club38)
        /// </summary>
        /// <param name="CommID">商户编号</param>
        /// <param name="UserCode">查询会员卡预付款OPUserCode</param>
        /// <param name="StartDate">查询会员卡预付款起始时间</param>
        /// <param name="EndDate">	查询会员卡预付款结束时间</param>
        /// <param name="CardMerchTypeCode">会员卡类型--[CARDMERCHTYPEZT]--CardMerchType[KeyAutoID]</param>
        /// <param name="FlagKeyAll">查询标识[1--全部查询;0--会员卡预付款明细查询;2--明细分组快速统计]</param>
        public DataTable Club_ConsumeListDaily_AdvancePaidFilter(int CommID, string UserCode, string StartDate, string EndDate, string CardMerchTypeCode, string FlagKeyAll)
        {
            // Same parameter set and flow as PaidFilter, aimed at card prepayments through
            // Proc_Club_ConsumeListDaily_AdvancePaidFilter.
            DbParamters Para = new DbParamters();
            Para.CommandText = "Proc_Club_ConsumeListDaily_AdvancePaidFilter";
            Para.CommandType = CommandType.StoredProcedure;
            Para.ProcParamters = "@CommID,@UserCode,@ChargeMode,@StartDate,@EndDate,@CardMerchTypeCode,@FlagKeyAll";
            //商户编号
            Para.Add("CommID",CommID, SqlDbType.Int);
            //查询会员卡预付款OPUserCode
            Para.Add("UserCode",UserCode, 20);
            //查询会员卡预付款起始时间
            Para.Add("StartDate",StartDate, SqlDbType.DateTime);
            //	查询会员卡预付款结束时间
            Para.Add("EndDate",EndDate, SqlDbType.DateTime);
            //会员卡类型--[CARDMERCHTYPEZT]--CardMerchType[KeyAutoID]
            Para.Add("CardMerchTypeCode",CardMerchTypeCode, 30);
            //查询标识[1--全部查询;0--会员卡预付款明细查询;2--明细分组快速统计]
            Para.Add("FlagKeyAll",FlagKeyAll, 20);
            // The returned table is held in dt before Dispose, the same order as in every
            // DataTable wrapper in this file.
            DataTable dt = DAccess.DataTable(Para);
            Dispose();
            return dt;
        }
        /// <summary>
        ///【Proc_Club_ConsumeListDaily_FeesRefundCardFilter】领取预付款(Auth:Club38)
        /// </summary>
        /// <param name="CommID">商户编号</param>
        /// <param name="UserCode">查询会员卡退款OPUserCode</param>
        /// <param name="StartDate">查询会员卡退款起始时间</param>
        /// <param name="EndDate">	查询会员卡退款结束时间</param>
        /// <param name="CardMerchTypeCode">会员卡类型--[CARDMERCHTYPEZT]--CardMerchType[KeyAutoID]</param>
        /// <param name="FlagKeyAll">查询标识[1--全部查询;0--会员卡会员卡退款明细查询;2--明细分组快速统计]</param>
        public DataTable Club_ConsumeListDaily_FeesRefundCardFilter(int CommID, string UserCode, string StartDate, string EndDate, string CardMerchTypeCode, string FlagKeyAll)
        {
            // Same shape as PaidFilter through Proc_Club_ConsumeListDaily_FeesRefundCardFilter;
            // only CommandText distinguishes it.
            DbParamters Para = new DbParamters();
            Para.CommandText = "Proc_Club_ConsumeListDaily_FeesRefundCardFilter";
            Para.CommandType = CommandType.StoredProcedure;
            Para.ProcParamters = "@CommID,@UserCode,@ChargeMode,@StartDate,@EndDate,@CardMerchTypeCode,@FlagKeyAll";
            //商户编号
            Para.Add("CommID",CommID, SqlDbType.Int);
            //查询会员卡退款OPUserCode
            Para.Add("UserCode",UserCode, 20);
            //查询会员卡退款起始时间
            Para.Add("StartDate",StartDate, SqlDbType.DateTime);
            //	查询会员卡退款结束时间
            Para.Add("EndDate",EndDate, SqlDbType.DateTime);
            //会员卡类型--[CARDMERCHTYPEZT]--CardMerchType[KeyAutoID]
            Para.Add("CardMerchTypeCode",CardMerchTypeCode, 30);
            //查询标识[1--全部查询;0--会员卡会员卡退款明细查询;2--明细分组快速统计]
            Para.Add("FlagKeyAll",FlagKeyAll, 20);
            DataTable dt = DAccess.DataTable(Para);
            Dispose();
            return dt;
        }
        /// <summary>
        ///【Proc_Club_ConsumeListDaily_ModeDetailFilter】统计(Auth:Club38)
        /// </summary>
        /// <param name="CommID">商户编号</param>
        /// <param name="UserCode">查询统计OPUserCode</param>
        /// <param name="StartDate">查询统计起始时间</param>
        /// <param name="EndDate">	查询统计结束时间</param>
        /// <param name="FlagKeyAll">查询标识[1--全部查询;0--统计明细查询;2--明细分组快速统计]</param>
        public DataTable Club_ConsumeListDaily_ModeDetailFilter(int CommID, string UserCode, string StartDate, string EndDate, string FlagKeyAll)
        {
            // Unlike the card filters this takes no CardMerchTypeCode, so the name list and the
            // Add calls stop at five values: CommID, UserCode, StartDate, EndDate and FlagKeyAll.
            DbParamters Para = new DbParamters();
            Para.CommandText = "Proc_Club_ConsumeListDaily_ModeDetailFilter";
            Para.CommandType = CommandType.StoredProcedure;
            Para.ProcParamters = "@CommID,@UserCode,@StartDate,@EndDate,@FlagKeyAll";
            //商户编号
            Para.Add("CommID",CommID, SqlDbType.Int);
            //查询统计OPUserCode
            Para.Add("UserCode",UserCode, 20);
            //查询统计起始时间
            Para.Add("StartDate",StartDate, SqlDbType.DateTime);
            //	查询统计结束时间
            Para.Add("EndDate",EndDate, SqlDbType.DateTime);
            //查询标识[1--全部查询;0--统计明细查询;2--明细分组快速统计]
            Para.Add("FlagKeyAll",FlagKeyAll, 20);
            // No check for an empty or missing table is made here; whatever DAccess returns goes
            // straight back to the caller.
            DataTable dt = DAccess.DataTable(Para);
            Dispose();
            return dt;
        }
        /// <summary>
        ///【Proc_Club_ConsumeListDaily_MemberCardBalanceFilter】(Auth:Club38)
        /// </summary>
        /// <param name="CommID">商户编号</param>
        /// <param name="UserCode">查询会员卡统计OPUserCode</param>
        /// <param name="StartDate">查询会员卡统计起始时间</param>
        /// <param name="EndDate">	查询会员卡统计结束时间</param>
        /// <param name="CardMerchTypeCode">会员卡类型过滤选择</param>
        /// <param name="FlagKeyAll">查询标识[1--全部查询;0--会员卡统计明细查询;2--明细分组快速统计]</param>
        public DataTable Club_ConsumeListDaily_MemberCardBalanceFilter(int CommID, string UserCode, string StartDate, string EndDate, string CardMerchTypeCode, string FlagKeyAll)
        {
            // Same six values as PaidFilter, through the MemberCardBalanceFilter procedure and
            // with no period selector; the three balance-change variants below add PeriodType.
            DbParamters Para = new DbParamters();
            Para.CommandText = "Proc_Club_ConsumeListDaily_MemberCardBalanceFilter";
            Para.CommandType = CommandType.StoredProcedure;
            Para.ProcParamters = "@CommID,@UserCode,@ChargeMode,@StartDate,@EndDate,@CardMerchTypeCode,@FlagKeyAll";
            //商户编号
            Para.Add("CommID",CommID, SqlDbType.Int);
            //查询会员卡统计OPUserCode
            Para.Add("UserCode",UserCode, 20);
            //查询会员卡统计起始时间
            Para.Add("StartDate",StartDate, SqlDbType.DateTime);
            //	查询会员卡统计结束时间
            Para.Add("EndDate",EndDate, SqlDbType.DateTime);
            //会员卡类型过滤选择
            Para.Add("CardMerchTypeCode",CardMerchTypeCode, 30);
            //查询标识[1--全部查询;0--会员卡统计明细查询;2--明细分组快速统计]
            Para.Add("FlagKeyAll",FlagKeyAll, 20);
            DataTable dt = DAccess.DataTable(Para);
            Dispose();
            return dt;
        }
        /// <summary>
        ///【Proc_Club_ConsumeListDaily_MemberCardBalanceRechargeFilter】会员卡权益余额变动表(Auth:Club38)
        /// </summary>
        /// <param name="CommID">商户编号</param>
        /// <param name="UserCode">查询会员卡充值OPUserCode</param>
        /// <param name="StartDate">查询会员卡充值起始时间</param>
        /// <param name="EndDate">	查询会员卡充值结束时间</param>
        /// <param name="CardMerchTypeCode">会员卡类型过滤选择</param>
        /// <param name="FlagKeyAll">查询标识[1--全部查询;0--会员卡统计明细查询;2--明细分组快速统计]</param>
        /// <param name="PeriodType">会员卡期间类型[1--今日;2--昨日;3--本周;4--本月;5--本年;6--按关联查询条件]</param>
        public DataTable Club_ConsumeListDaily_MemberCardBalanceRechargeFilter(int CommID, string UserCode, string StartDate, string EndDate, string CardMerchTypeCode, string FlagKeyAll, int PeriodType)
        {
            // Adds PeriodType to the six card-filter values, giving eight parameters in all.
            DbParamters Para = new DbParamters();
            Para.CommandText = "Proc_Club_ConsumeListDaily_MemberCardBalanceRechargeFilter";
            Para.CommandType = CommandType.StoredProcedure;
            // PeriodType is an int in C# but is sent as SmallInt; the documented values 1 to 6 fit
            // easily, while anything above 32767 does not fit that type.
            Para.ProcParamters = "@CommID,@UserCode,@ChargeMode,@StartDate,@EndDate,@CardMerchTypeCode,@FlagKeyAll,@PeriodType";
            //商户编号
            Para.Add("CommID",CommID, SqlDbType.Int);
            //查询会员卡充值OPUserCode
            Para.Add("UserCode",UserCode, 20);
            //查询会员卡充值起始时间
            Para.Add("StartDate",StartDate, SqlDbType.DateTime);
            //	查询会员卡充值结束时间
            Para.Add("EndDate",EndDate, SqlDbType.DateTime);
            //会员卡类型过滤选择
            Para.Add("CardMerchTypeCode",CardMerchTypeCode, 30);
            //查询标识[1--全部查询;0--会员卡统计明细查询;2--明细分组快速统计]
            Para.Add("FlagKeyAll",FlagKeyAll, 20);
            //会员卡期间类型[1--今日;2--昨日;3--本周;4--本月;5--本年;6--按关联查询条件]
            Para.Add("PeriodType",PeriodType, SqlDbType.SmallInt);
            // The recharge, consumer and refund balance variants share this exact argument list,
            // so one set of report inputs can be passed to all three.
            DataTable dt = DAccess.DataTable(Para);
            Dispose();
            return dt;
        }
        /// <summary>
        ///【Proc_Club_ConsumeListDaily_MemberCardBalanceConsumerFilter】会员卡权益余额变动表(Auth:Club38)
        /// </summary>
        /// <param name="CommID">商户编号</param>
        /// <param name="UserCode">查询会员卡消费OPUserCode</param>
        /// <param name="StartDate">查询会员卡消费起始时间</param>
        /// <param name="EndDate">	查询会员卡消费结束时间</param>
        /// <param name="CardMerchTypeCode">会员卡类型过滤选择</param>
        /// <param name="FlagKeyAll">查询标识[1--全部查询;0--会员卡统计明细查询;2--明细分组快速统计]</param>
        /// <param name="PeriodType">会员卡期间类型[1--今日;2--昨日;3--本周;4--本月;5--本年;6--按关联查询条件]</param>
        public DataTable Club_ConsumeListDaily_MemberCardBalanceConsumerFilter(int CommID, string UserCode, string StartDate, string EndDate, string CardMerchTypeCode, string FlagKeyAll, int PeriodType)
        {
            // Same eight values as the recharge variant, through the
            // MemberCardBalanceConsumerFilter procedure.
            DbParamters Para = new DbParamters();
            Para.CommandText = "Proc_Club_ConsumeListDaily_MemberCardBalanceConsumerFilter";
            Para.CommandType = CommandType.StoredProcedure;
            Para.ProcParamters = "@CommID,@UserCode,@ChargeMode,@StartDate,@EndDate,@CardMerchTypeCode,@FlagKeyAll,@PeriodType";
            //商户编号
            Para.Add("CommID",CommID, SqlDbType.Int);
            //查询会员卡消费OPUserCode
            Para.Add("UserCode",UserCode, 20);
            //查询会员卡消费起始时间
            Para.Add("StartDate",StartDate, SqlDbType.DateTime);
            //	查询会员卡消费结束时间
            Para.Add("EndDate",EndDate, SqlDbType.DateTime);
            //会员卡类型过滤选择
            Para.Add("CardMerchTypeCode",CardMerchTypeCode, 30);
            //查询标识[1--全部查询;0--会员卡统计明细查询;2--明细分组快速统计]
            Para.Add("FlagKeyAll",FlagKeyAll, 20);
            //会员卡期间类型[1--今日;2--昨日;3--本周;4--本月;5--本年;6--按关联查询条件]
            Para.Add("PeriodType",PeriodType, SqlDbType.SmallInt);
            DataTable dt = DAccess.DataTable(Para);
            Dispose();
            return dt;
        }
        /// <summary>
        ///【Proc_Club_ConsumeListDaily_MemberCardBalanceRefundFilter】会员卡权益余额变动表(Auth:Club38)
        /// </summary>
        /// <param name="CommID">商户编号</param>
        /// <param name="UserCode">查询会员卡领取OPUserCode</param>
        /// <param name="StartDate">查询会员卡领取起始时间</param>
        /// <param name="EndDate">	查询会员卡领取结束时间</param>
        /// <param name="CardMerchTypeCode">会员卡类型过滤选择</param>
        /// <param name="FlagKeyAll">查询标识[1--全部查询;0--会员卡统计明细查询;2--明细分组快速统计]</param>
        /// <param name="PeriodType">会员卡期间类型[1--今日;2--昨日;3--本周;4--本月;5--本年;6--按关联查询条件]</param>
        public DataTable Club_ConsumeListDaily_MemberCardBalanceRefundFilter(int CommID, string UserCode, string StartDate, string EndDate, string CardMerchTypeCode, string FlagKeyAll, int PeriodType)
        {
            // Third balance-change variant, with the same eight values; only CommandText differs
            // from the two above.
            DbParamters Para = new DbParamters();
            Para.CommandText = "Proc_Club_ConsumeListDaily_MemberCardBalanceRefundFilter";
            Para.CommandType = CommandType.StoredProcedure;
            Para.ProcParamters = "@CommID,@UserCode,@ChargeMode,@StartDate,@EndDate,@CardMerchTypeCode,@FlagKeyAll,@PeriodType";
            //商户编号
            Para.Add("CommID",CommID, SqlDbType.Int);
            //查询会员卡领取OPUserCode
            Para.Add("UserCode",UserCode, 20);
            //查询会员卡领取起始时间
            Para.Add("StartDate",StartDate, SqlDbType.DateTime);
            //	查询会员卡领取结束时间
            Para.Add("EndDate",EndDate, SqlDbType.DateTime);
            //会员卡类型过滤选择
            Para.Add("CardMerchTypeCode",CardMerchTypeCode, 30);
            //查询标识[1--全部查询;0--会员卡统计明细查询;2--明细分组快速统计]
            Para.Add("FlagKeyAll",FlagKeyAll, 20);
            //会员卡期间类型[1--今日;2--昨日;3--本周;4--本月;5--本年;6--按关联查询条件]
            Para.Add("PeriodType",PeriodType, SqlDbType.SmallInt);
            DataTable dt = DAccess.DataTable(Para);
            Dispose();
            return dt;
        }

        /// <summary>
        ///【Proc_Club_ConsumeListDaily_ModeMemberCardRechargeFilter】会员卡充值(Auth:Club38)
        /// </summary>
        /// <param name="CommID">商户编号</param>
        /// <param name="UserCode">查询会员卡充值OPUserCode</param>
        /// <param name="StartDate">查询会员卡充值起始时间</param>
        /// <param name="EndDate">	查询会员卡充值结束时间</param>
        /// <param name="FlagKeyAll">查询标识[1--全部查询;0--会员卡消费明细查询;2--明细分组快速统计]</param>
        public DataTable Club_ConsumeListDaily_ModeMemberCardRechargeFilter(int CommID, string UserCode, string StartDate, string EndDate, string FlagKeyAll)
        {
            // Five-value shape like ModeDetailFilter: no card type and no period, just merchant,
            // operator, dates and FlagKeyAll.
            DbParamters Para = new DbParamters();
            Para.CommandText = "Proc_Club_ConsumeListDaily_ModeMemberCardRechargeFilter";
            Para.CommandType = CommandType.StoredProcedure;
            Para.ProcParamters = "@CommID,@UserCode,@StartDate,@EndDate,@FlagKeyAll";
            //商户编号
            Para.Add("CommID",CommID, SqlDbType.Int);
            //查询会员卡充值OPUserCode
            Para.Add("UserCode",UserCode, 20);
            //查询会员卡充值起始时间
            Para.Add("StartDate",StartDate, SqlDbType.DateTime);
            //	查询会员卡充值结束时间
            Para.Add("EndDate",EndDate, SqlDbType.DateTime);
            //查询标识[1--全部查询;0--会员卡消费明细查询;2--明细分组快速统计]
            Para.Add("FlagKeyAll",FlagKeyAll, 20);
            DataTable dt = DAccess.DataTable(Para);
            Dispose();
            return dt;
        }
        /// <summary>
        ///【Proc_Club_ConsumeListDaily_ModeMemberCardRefundFilter】会员卡退款(Auth:Club38)
        /// </summary>
        /// <param name="CommID">商户编号</param>
        /// <param name="UserCode">查询会员卡退款OPUserCode</param>
        /// <param name="StartDate">查询会员卡退款起始时间</param>
        /// <param name="EndDate">	查询会员卡退款结束时间</param>
        /// <param name="FlagKeyAll">查询标识[1--全部查询;0--会员卡消费记录查询;2--统计查询]</param>
        public DataTable Club_ConsumeListDaily_ModeMemberCardRefundFilter(int CommID, string UserCode, string StartDate, string EndDate, string FlagKeyAll)
        {
            // Same five values as ModeMemberCardRechargeFilter, sent to the card-refund procedure
            // instead.
            DbParamters Para = new DbParamters();
            Para.CommandText = "Proc_Club_ConsumeListDaily_ModeMemberCardRefundFilter";
            Para.CommandType = CommandType.StoredProcedure;
            Para.ProcParamters = "@CommID,@UserCode,@StartDate,@EndDate,@FlagKeyAll";
            //商户编号
            Para.Add("CommID",CommID, SqlDbType.Int);
            //查询会员卡退款OPUserCode
            Para.Add("UserCode",UserCode, 20);
            //查询会员卡退款起始时间
            Para.Add("StartDate",StartDate, SqlDbType.DateTime);
            //	查询会员卡退款结束时间
            Para.Add("EndDate",EndDate, SqlDbType.DateTime);
            //查询标识[1--全部查询;0--会员卡消费记录查询;2--统计查询]
            Para.Add("FlagKeyAll",FlagKeyAll, 20);
            DataTable dt = DAccess.DataTable(Para);
            Dispose();
            return dt;
        }
        /// <summary>
        ///【Club_ConsumeListDaily_Bill】插入单据统计
        /// </summary>
        public void Club_ConsumeListDaily_Bill_Insert(int CommID, string SearchUserCode, string StartDate, string EndDate, Int64 BillTypeID, int BillNum, decimal BillAmount, int BillUseCase, int IsRevo,string BillsSigns)
        {
            // Inserts one bill statistic row for a merchant, operator and date window. It shares
            // CommID and SearchUserCode with Bill_DeleteMain, and the same Bill name stem with
            // Bill_Filter and Bill_CutPage.
            DbParamters Para = new DbParamters();
            Para.CommandText = "Proc_Club_ConsumeListDaily_Bill_Insert";
            Para.CommandType = CommandType.StoredProcedure;
            // Ten names, matched in order by the ten Add calls that follow.
            Para.ProcParamters = "@CommID,@SearchUserCode,@StartDate,@EndDate,@BillTypeID,@BillNum,@BillAmount,@BillUseCase,@IsRevo,@BillsSigns";
            Para.Add("CommID", CommID, SqlDbType.Int);
            Para.Add("SearchUserCode", SearchUserCode, 20);
            Para.Add("StartDate", StartDate, SqlDbType.DateTime);
            Para.Add("EndDate", EndDate, SqlDbType.DateTime);
            // BillTypeID is an Int64 and goes as BigInt; BillNum and BillUseCase go as Int.
            Para.Add("BillTypeID", BillTypeID, SqlDbType.BigInt);
            Para.Add("BillNum", BillNum, SqlDbType.Int);
            Para.Add("BillAmount", BillAmount, SqlDbType.Decimal);
            Para.Add("BillUseCase", BillUseCase, SqlDbType.Int);
            // IsRevo is an int in C# but goes as SmallInt, so values must stay within -32768 to
            // 32767.
            Para.Add("IsRevo", IsRevo, SqlDbType.SmallInt);
            // BillsSigns is sent as NText with no length argument, unlike the 20- and 30-length
            // strings elsewhere in this file.
            Para.Add("BillsSigns", BillsSigns, SqlDbType.NText);
            DAccess.Excute(Para);
            Dispose();
        }
        /// <summary>
        ///【Club_ConsumeListDaily_Bill】分页
        /// </summary>
        /// <param name="pageCount">总页数</param>
        /// <param name="Counts">记录数量</param>
        /// <param name="SQLEx">过滤条件</param>
        /// <param name="PageNo">当前页码</param>
        /// <param name="PageSize">每页记录数,默认15行</param>
        /// <returns>返回filter(0-40)</returns>
        public DataTable Club_ConsumeListDaily_Bill_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)//分页
        {
            // Same paging setup as Club_ConsumeListDaily_CutPage, but over
            // view_Club_ConsumeListDaily_Bill_Filter, with IID as the order-by and group-by column
            // and OrderType 0.
            DataTable dt = null;
            string TbName = "view_Club_ConsumeListDaily_Bill_Filter";
            string Fields = "*";
            string OrderBy = "IID";
            int OrderType = 0;
            string FilterKey = "";
            string GroupBy = "IID";
            int CategFlag = 0;
            // FilterKey becomes a space plus SQLEx, as in the other CutPage methods, so a null
            // SQLEx leaves just " ".
            FilterKey = " ";
            FilterKey += SQLEx;
            // Argument order again differs from the signature: Counts then pageCount, PageSize
            // then PageNo.
            dt = GetProcCutPages(out Counts, out pageCount, TbName, Fields, PageSize, PageNo, OrderBy, OrderType, FilterKey, GroupBy, CategFlag);
            return dt;
        }
        /// <summary>
        ///【Club_ConsumeListDaily_Bill】过滤(BASE6.0 存储过程)
        /// </summary>
        /// <param name="SQLEx">条件</param>
        /// <returns>返回filter(0-40)</returns>
        public DataTable Club_ConsumeListDaily_Bill_Filter(string SQLEx)
        {
            // Raw-condition read like Club_ConsumeListDaily_Base_Filter: one SQLEx value with
            // declared size 1000, with the result fetched into dt before Dispose.
            DbParamters Para = new DbParamters();
            Para.CommandText = "Proc_Club_ConsumeListDaily_Bill_Filter";
            Para.CommandType = CommandType.StoredProcedure;
            Para.ProcParamters = "@SQLEx";
            //条件
            Para.Add("SQLEx", SQLEx, 1000);
            DataTable dt = DAccess.DataTable(Para);
            Dispose();
            return dt;
        }
        /// <summary>
        ///【Club_ConsumeListDaily_Bill】删除
        /// </summary>
        /// <param name="CommID">商户编号</param>
        /// <param name="SearchUserCode">查询操作员OPUserCode</param>
        public void Club_ConsumeListDaily_Bill_DeleteMain(int CommID, string SearchUserCode)
        {
            // Scoped like Club_ConsumeListDaily_DeleteMain, by CommID and SearchUserCode only,
            // with no date window and no result returned.
            DbParamters Para = new DbParamters();
            Para.CommandText = "Proc_Club_ConsumeListDaily_Bill_DeleteMain";
            Para.CommandType = CommandType.StoredProcedure;
            Para.ProcParamters = "@CommID,@SearchUserCode";
            //商户编号
            Para.Add("CommID", CommID, SqlDbType.Int);
            //查询操作员OPUserCode
            Para.Add("SearchUserCode", SearchUserCode, 20);
            DAccess.Excute(Para);
            Dispose();
        }


        #endregion
    }
}

/*
 * Wraps a set of SQL Server stored procedures for club consumption, card-payment, sales and
 * deposit statistics, each behind one method of the partial TWMaterial class. Every method except
 * the two paging ones follows the same path: build a DbParamters object, name the procedure, list
 * its parameters, add each value, run it through DAccess, then call Dispose. Query methods return
 * the DataTable from DAccess.DataTable, and write methods call DAccess.Excute and return nothing.
 * The paging methods instead pass a view name and a condition to GetProcCutPages. No method here
 * calls another report method, so callers decide the order of clear, insert and summary calls.
 */
using System;
using KernelDev.DataAccess;
using System.Data;

using System.Data.SqlClient;
using DBComTables;


namespace BusinessRule
{
    public partial class TWMaterial
    {
        /// <summary>
        /// 收费余额抵费统计
        /// </summary>
        public DataTable Club_ConsumeListDailyFees_OffsetPreDelStat(int CommID, string UserCode, string ChargeMode, long CustTypeID, long ChargeTypeID, string StateDate, string EndDate, string FlagKeyAll, int BuildSNum, int PeriodType)
        {

            // A new parameter object is built on every call, so no parameter state carries over
            // between calls on the same TWMaterial instance. The four DailyFees statistics methods
            // take the same ten arguments and send them the same way; only the procedure name
            // differs.
            KernelDev.DataAccess.DbParamters para = new KernelDev.DataAccess.DbParamters();
            // This name ends in "Stat". A separate method below calls the procedure whose name
            // ends in "Stats", so the single letter decides which procedure runs.
            para.CommandText = "Proc_Club_ConsumeListDailyFees_OffsetPreDelStat";
            para.CommandType = CommandType.StoredProcedure;
            // This comma-separated list names the same ten parameters, in the same order, as the
            // Add calls that follow. A parameter added to one must also be added to the other.
            para.ProcParamters = "@CommID,@UserCode,@ChargeMode,@CustTypeID,@ChargeTypeID,@StateDate,@EndDate,@FlagKeyAll,@BuildSNum,@PeriodType";
            para.Add("CommID", CommID, SqlDbType.Int);
            // String values use the Add overload that takes a number, here 20, instead of an
            // SqlDbType. Every string parameter in this class is added this way with its own
            // number.
            para.Add("UserCode", UserCode, 20);
            para.Add("ChargeMode", ChargeMode, 20);
            para.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            para.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            // The dates arrive as strings but are declared as DateTime. Nothing in this method
            // parses or checks them, so any conversion of the text happens in the parameter layer
            // or on the server.
            para.Add("StateDate", StateDate, SqlDbType.DateTime);
            para.Add("EndDate", EndDate, SqlDbType.DateTime);
            para.Add("FlagKeyAll", FlagKeyAll, 20);
            para.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            // PeriodType is an int in C# but is declared as SmallInt. Only values from -32768 to
            // 32767 fit the declared type.
            para.Add("PeriodType", PeriodType, SqlDbType.SmallInt);

            // DAccess.DataTable runs the procedure and hands back its rows. The table is kept in a
            // local variable before Dispose runs, and that local is what the method returns.
            DataTable dTable = DAccess.DataTable(para);
            // There is no try/finally here. If DAccess throws, the exception leaves the method and
            // this Dispose call is never reached.
            Dispose();
            return dTable;
        }


        /// <summary>
        /// 预收款统计
        /// </summary>
        public DataTable Club_ConsumeListDailyFees_PrecPaidStats(int CommID, string UserCode, string ChargeMode, long CustTypeID, long ChargeTypeID, string StateDate, string EndDate, string FlagKeyAll, int BuildSNum, int PeriodType)
        {

            KernelDev.DataAccess.DbParamters para = new KernelDev.DataAccess.DbParamters();
            // The arguments and their order match the other DailyFees methods exactly. A caller
            // can therefore switch between these reports by changing only the method it calls.
            para.CommandText = "Proc_Club_ConsumeListDailyFees_PrecPaidStats";
            para.CommandType = CommandType.StoredProcedure;
            para.ProcParamters = "@CommID,@UserCode,@ChargeMode,@CustTypeID,@ChargeTypeID,@StateDate,@EndDate,@FlagKeyAll,@BuildSNum,@PeriodType";
            para.Add("CommID", CommID, SqlDbType.Int);
            para.Add("UserCode", UserCode, 20);
            para.Add("ChargeMode", ChargeMode, 20);
            para.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            para.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            para.Add("StateDate", StateDate, SqlDbType.DateTime);
            para.Add("EndDate", EndDate, SqlDbType.DateTime);
            para.Add("FlagKeyAll", FlagKeyAll, 20);
            para.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            para.Add("PeriodType", PeriodType, SqlDbType.SmallInt);

            // The DataTable comes straight from the procedure without filtering or reshaping. Its
            // columns are whatever Proc_Club_ConsumeListDailyFees_PrecPaidStats selects.
            DataTable dTable = DAccess.DataTable(para);
            Dispose();
            return dTable;
        }


        /// <summary>
        /// 预收款抵费统计
        /// </summary>
        public DataTable Club_ConsumeListDailyFees_OffsetPreStats(int CommID, string UserCode, string ChargeMode, long CustTypeID, long ChargeTypeID, string StateDate, string EndDate, string FlagKeyAll, int BuildSNum, int PeriodType)
        {

            KernelDev.DataAccess.DbParamters para = new KernelDev.DataAccess.DbParamters();
            // The third of the four statistics calls that share the ten-parameter shape. Only this
            // procedure name tells it apart from the others.
            para.CommandText = "Proc_Club_ConsumeListDailyFees_OffsetPreStats";
            para.CommandType = CommandType.StoredProcedure;
            para.ProcParamters = "@CommID,@UserCode,@ChargeMode,@CustTypeID,@ChargeTypeID,@StateDate,@EndDate,@FlagKeyAll,@BuildSNum,@PeriodType";
            para.Add("CommID", CommID, SqlDbType.Int);
            para.Add("UserCode", UserCode, 20);
            para.Add("ChargeMode", ChargeMode, 20);
            para.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            para.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            para.Add("StateDate", StateDate, SqlDbType.DateTime);
            para.Add("EndDate", EndDate, SqlDbType.DateTime);
            para.Add("FlagKeyAll", FlagKeyAll, 20);
            para.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            para.Add("PeriodType", PeriodType, SqlDbType.SmallInt);

            // As with the other statistics methods, the result is read before Dispose runs.
            DataTable dTable = DAccess.DataTable(para);
            Dispose();
            return dTable;
        }


        /// <summary>
        /// 撤消抵费统计
        /// </summary>
        public DataTable Club_ConsumeListDailyFees_OffsetPreDelStats(int CommID, string UserCode, string ChargeMode, long CustTypeID, long ChargeTypeID, string StateDate, string EndDate, string FlagKeyAll, int BuildSNum, int PeriodType)
        {

            KernelDev.DataAccess.DbParamters para = new KernelDev.DataAccess.DbParamters();
            // This name ends in "Stats" and is a different procedure from the "Stat" one called by
            // the first method, even though both take the same ten parameters.
            para.CommandText = "Proc_Club_ConsumeListDailyFees_OffsetPreDelStats";
            para.CommandType = CommandType.StoredProcedure;
            para.ProcParamters = "@CommID,@UserCode,@ChargeMode,@CustTypeID,@ChargeTypeID,@StateDate,@EndDate,@FlagKeyAll,@BuildSNum,@PeriodType";
            para.Add("CommID", CommID, SqlDbType.Int);
            para.Add("UserCode", UserCode, 20);
            para.Add("ChargeMode", ChargeMode, 20);
            para.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            para.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            para.Add("StateDate", StateDate, SqlDbType.DateTime);
            para.Add("EndDate", EndDate, SqlDbType.DateTime);
            para.Add("FlagKeyAll", FlagKeyAll, 20);
            para.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            para.Add("PeriodType", PeriodType, SqlDbType.SmallInt);

            DataTable dTable = DAccess.DataTable(para);
            Dispose();
            return dTable;
        }


        /// <summary>
        /// 筛选每日缴卡情况-基准
        /// </summary>
        public DataTable Club_ConsumeListCardStatist_Base_Filter(string SQLEx)
        {
            // SQLEx is sent whole, as the single string parameter of the procedure, with the
            // number 1000 given to Add. This method does not build or inspect the condition text;
            // composing it is left to the caller.
            KernelDev.DataAccess.DbParamters para = new KernelDev.DataAccess.DbParamters();
            para.CommandText = "Proc_Club_ConsumeListCardStatist_Filter";
            para.CommandType = CommandType.StoredProcedure;
            para.ProcParamters = "@SQLEx";
            para.Add("SQLEx", SQLEx, 1000);

            DataTable dTable = DAccess.DataTable(para);
            Dispose();
            return dTable;
        }


        /// <summary>
        /// 存储过程分页-每日缴卡情况-基准
        /// </summary>
        public DataTable Club_ConsumeListCardStatist_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // dTable starts as null and is replaced by whatever GetProcCutPages returns. The
            // method returns that value unchanged.
            DataTable dTable = null;

            #region 存储过程分页参数
            //获取/设置参数
            //要显示的表或多表连接语句
            string pvcTables = "view_Club_ConsumeListCardStatist_Filter";

            //要显示的列或计算列
            string pvcFields = "*";

            //主表的主键
            string pvcOrderField = "DailyID";

            //当前页号
            int pviCurrentPage = 0;

            //查询条件 (注意: 不要加 where)
            string pvcCondition = "";

            //排序条件 代替pvcOrderField 可以多字段排序
            string pvcOrderType = "DailyID";

            //设置获取行数
            int pviPageSize = 0;

            #endregion

            // A space is placed before the caller's condition. In C#, appending null to a string
            // adds nothing, so a null SQLEx gives a condition of just " ", and "CommID = 1"
            // becomes " CommID = 1".
            pvcCondition = " ";
            pvcCondition += SQLEx;
            // The caller's PageSize and PageNo are passed along with pviCurrentPage and
            // pviPageSize, which are both still 0. Counts and pageCount are filled only by
            // GetProcCutPages through its out parameters. This method makes no Dispose call of its
            // own.
            dTable = GetProcCutPages(out Counts, out pageCount, pvcTables, pvcFields, PageSize, PageNo, pvcOrderField, pviCurrentPage, pvcCondition, pvcOrderType, pviPageSize);

            return dTable;
        }


        /// <summary>
        /// 清理当日的每日缴卡情况
        /// </summary>
        public void Club_ConsumeListCardStatist_DeleteMain(int CommID, string SearchUserCode)
        {

            // This method only deletes; nothing is returned to the caller. The scope of the delete
            // is given by CommID and SearchUserCode.
            KernelDev.DataAccess.DbParamters para = new KernelDev.DataAccess.DbParamters();
            para.CommandText = "Proc_Club_ConsumeListCardStatist_DeleteMain";
            para.CommandType = CommandType.StoredProcedure;
            para.ProcParamters = "@CommID,@SearchUserCode";
            para.Add("CommID", CommID, SqlDbType.Int);
            para.Add("SearchUserCode", SearchUserCode, 20);

            // DAccess.Excute runs the procedure without reading rows back. Any result the
            // procedure produces is not seen by this method.
            DAccess.Excute(para);
            Dispose();
        }


        /// <summary>
        /// 插入更新每日缴卡情况
        /// </summary>
        public void Club_ConsumeListCardStatist_InsUpdate(int CommID, string StartDate, string EndDate, long CostID, decimal ChargeAmount, decimal OffsetPrecAmount, decimal RefundAmount, string ChargeMode, string UserCode, int DailyType, decimal BeforePrecAmount, decimal CurrPrecAmount, decimal RefundPrecAmount, decimal AfterPrecAmount, decimal PerSurplusAmount, decimal ExpenseAmount, decimal OffsetPrecDelAmount)
        {

            // These seventeen values are sent as parameters of one procedure call. The @ list
            // below names them in the same order as the Add calls, so both lists must change
            // together.
            KernelDev.DataAccess.DbParamters para = new KernelDev.DataAccess.DbParamters();
            para.CommandText = "Proc_Club_ConsumeListCardStatist_InsUpdate";
            para.CommandType = CommandType.StoredProcedure;
            para.ProcParamters = "@CommID,@StartDate,@EndDate,@CostID,@ChargeAmount,@OffsetPrecAmount,@RefundAmount,@ChargeMode,@UserCode,@DailyType,@BeforePrecAmount,@CurrPrecAmount,@RefundPrecAmount,@AfterPrecAmount,@PerSurplusAmount,@ExpenseAmount,@OffsetPrecDelAmount";
            para.Add("CommID", CommID, SqlDbType.Int);
            para.Add("StartDate", StartDate, SqlDbType.DateTime);
            para.Add("EndDate", EndDate, SqlDbType.DateTime);
            para.Add("CostID", CostID, SqlDbType.BigInt);
            // The amounts are declared only as SqlDbType.Decimal, with no precision or scale set
            // in this method.
            para.Add("ChargeAmount", ChargeAmount, SqlDbType.Decimal);
            para.Add("OffsetPrecAmount", OffsetPrecAmount, SqlDbType.Decimal);
            para.Add("RefundAmount", RefundAmount, SqlDbType.Decimal);
            para.Add("ChargeMode", ChargeMode, 20);
            para.Add("UserCode", UserCode, 20);
            // DailyType is sent as a plain Int. Its meaning and allowed values are decided by the
            // procedure, not checked here.
            para.Add("DailyType", DailyType, SqlDbType.Int);
            para.Add("BeforePrecAmount", BeforePrecAmount, SqlDbType.Decimal);
            para.Add("CurrPrecAmount", CurrPrecAmount, SqlDbType.Decimal);
            para.Add("RefundPrecAmount", RefundPrecAmount, SqlDbType.Decimal);
            para.Add("AfterPrecAmount", AfterPrecAmount, SqlDbType.Decimal);
            para.Add("PerSurplusAmount", PerSurplusAmount, SqlDbType.Decimal);
            para.Add("ExpenseAmount", ExpenseAmount, SqlDbType.Decimal);
            para.Add("OffsetPrecDelAmount", OffsetPrecDelAmount, SqlDbType.Decimal);

            DAccess.Excute(para);
            Dispose();
        }


        /// <summary>
        /// 统计收卡缴费情况当日的明细统计,一次更新一个字段(目的,减少代码量)
        /// </summary>
        public void Club_ConsumeListCardStatist_InsUpdateOne(int CommID, string StartDate, string EndDate, long CostID, string ChargeMode, string SearchUserCode, int DailyType, string FieldName, decimal Amount)
        {

            // This is a narrower form of InsUpdate that carries one amount at a time instead of
            // thirteen separate amount arguments.
            KernelDev.DataAccess.DbParamters para = new KernelDev.DataAccess.DbParamters();
            para.CommandText = "Proc_Club_ConsumeListCardStatist_InsUpdateOne";
            para.CommandType = CommandType.StoredProcedure;
            para.ProcParamters = "@CommID,@StartDate,@EndDate,@CostID,@ChargeMode,@SearchUserCode,@DailyType,@FieldName,@Amount";
            para.Add("CommID", CommID, SqlDbType.Int);
            para.Add("StartDate", StartDate, SqlDbType.DateTime);
            para.Add("EndDate", EndDate, SqlDbType.DateTime);
            para.Add("CostID", CostID, SqlDbType.BigInt);
            para.Add("ChargeMode", ChargeMode, 20);
            para.Add("SearchUserCode", SearchUserCode, 20);
            para.Add("DailyType", DailyType, SqlDbType.Int);
            // FieldName travels as an ordinary string value next to Amount, with the number 50
            // given to Add. One procedure can serve many columns this way, and any check on the
            // name happens inside the procedure, not here.
            para.Add("FieldName", FieldName, 50);
            para.Add("Amount", Amount, SqlDbType.Decimal);

            DAccess.Excute(para);
            Dispose();
        }


        /// <summary>
        /// 汇总数据(查询 的,now_PrecBalanceAmount 储值余额(现值)，now_PrecLargessBalanceAmount 管理费余额(现值);方法二)
        /// </summary>
        public void Club_ConsumeListCardStatist_UpdateDaily(int CommID, string SearchUserCode, string StartDate, string EndDate)
        {

            // Only the range and the user code are sent. Any totals the procedure works out come
            // from data already stored on the server.
            KernelDev.DataAccess.DbParamters para = new KernelDev.DataAccess.DbParamters();
            para.CommandText = "Proc_Club_ConsumeListCardStatist_UpdateDaily";
            para.CommandType = CommandType.StoredProcedure;
            para.ProcParamters = "@CommID,@SearchUserCode,@StartDate,@EndDate";
            para.Add("CommID", CommID, SqlDbType.Int);
            para.Add("SearchUserCode", SearchUserCode, 20);
            para.Add("StartDate", StartDate, SqlDbType.DateTime);
            para.Add("EndDate", EndDate, SqlDbType.DateTime);

            DAccess.Excute(para);
            Dispose();
        }


        /// <summary>
        /// 筛选每日缴卡情况(储值费+缴纳费+续费费用)
        /// </summary>
        public DataTable Club_ConsumeListCardStatist_PaidFilter(int CommID, string UserCode, string StartDate, string EndDate, string CardMerchTypeCode, string FlagKeyAll)
        {
            // Six arguments are taken, and CardMerchTypeCode is added with the number 30 instead
            // of the 20 used for the other strings.
            KernelDev.DataAccess.DbParamters para = new KernelDev.DataAccess.DbParamters();
            para.CommandText = "Proc_Club_ConsumeListCardStatist_PaidFilter";
            para.CommandType = CommandType.StoredProcedure;
            para.ProcParamters = "@CommID,@UserCode,@ChargeMode,@StartDate,@EndDate,@CardMerchTypeCode,@FlagKeyAll";
            para.Add("CommID", CommID, SqlDbType.Int);
            para.Add("UserCode", UserCode, 20);
            para.Add("StartDate", StartDate, SqlDbType.DateTime);
            para.Add("EndDate", EndDate, SqlDbType.DateTime);
            para.Add("CardMerchTypeCode", CardMerchTypeCode, 30);
            para.Add("FlagKeyAll", FlagKeyAll, 20);

            // The rows come back unchanged from Proc_Club_ConsumeListCardStatist_PaidFilter, and
            // this method then calls Dispose.
            DataTable dTable = DAccess.DataTable(para);
            Dispose();
            return dTable;
        }


        /// <summary>
        /// 筛选每日缴卡情况(退卡退款情况)
        /// </summary>
        public DataTable Club_ConsumeListCardStatist_FeesRefundCardFilter(int CommID, string UserCode, string StartDate, string EndDate, string CardMerchTypeCode, string FlagKeyAll)
        {
            // This method takes the same six arguments as PaidFilter and differs only in the
            // procedure it calls.
            KernelDev.DataAccess.DbParamters para = new KernelDev.DataAccess.DbParamters();
            para.CommandText = "Proc_Club_ConsumeListCardStatist_FeesRefundCardFilter";
            para.CommandType = CommandType.StoredProcedure;
            para.ProcParamters = "@CommID,@UserCode,@ChargeMode,@StartDate,@EndDate,@CardMerchTypeCode,@FlagKeyAll";
            para.Add("CommID", CommID, SqlDbType.Int);
            para.Add("UserCode", UserCode, 20);
            para.Add("StartDate", StartDate, SqlDbType.DateTime);
            para.Add("EndDate", EndDate, SqlDbType.DateTime);
            para.Add("CardMerchTypeCode", CardMerchTypeCode, 30);
            para.Add("FlagKeyAll", FlagKeyAll, 20);

            DataTable dTable = DAccess.DataTable(para);
            Dispose();
            return dTable;
        }


        /// <summary>
        /// 筛选每日缴卡情况(原交费方式合计)
        /// </summary>
        public DataTable Club_ConsumeListCardStatist_ModeDetailFilter(int CommID, string UserCode, string StartDate, string EndDate, string FlagKeyAll)
        {
            // Unlike the card-type filters, this one takes no CardMerchTypeCode, so five
            // parameters are added.
            KernelDev.DataAccess.DbParamters para = new KernelDev.DataAccess.DbParamters();
            para.CommandText = "Proc_Club_ConsumeListCardStatist_ModeDetailFilter";
            para.CommandType = CommandType.StoredProcedure;
            para.ProcParamters = "@CommID,@UserCode,@StartDate,@EndDate,@FlagKeyAll";
            para.Add("CommID", CommID, SqlDbType.Int);
            para.Add("UserCode", UserCode, 20);
            para.Add("StartDate", StartDate, SqlDbType.DateTime);
            para.Add("EndDate", EndDate, SqlDbType.DateTime);
            para.Add("FlagKeyAll", FlagKeyAll, 20);

            DataTable dTable = DAccess.DataTable(para);
            Dispose();
            return dTable;
        }

        /// <summary>
        /// 筛选每日缴卡情况(会员卡余额统计---产生金额)
        /// </summary>
        public DataTable Club_ConsumeListCardStatist_MemberCardBalanceFilter(int CommID, string UserCode, string StartDate, string EndDate, string CardMerchTypeCode, string FlagKeyAll)
        {
            // The arguments and the way they are added match PaidFilter, but this method calls the
            // MemberCardBalance procedure instead.
            KernelDev.DataAccess.DbParamters para = new KernelDev.DataAccess.DbParamters();
            para.CommandText = "Proc_Club_ConsumeListCardStatist_MemberCardBalanceFilter";
            para.CommandType = CommandType.StoredProcedure;
            para.ProcParamters = "@CommID,@UserCode,@ChargeMode,@StartDate,@EndDate,@CardMerchTypeCode,@FlagKeyAll";
            para.Add("CommID", CommID, SqlDbType.Int);
            para.Add("UserCode", UserCode, 20);
            para.Add("StartDate", StartDate, SqlDbType.DateTime);
            para.Add("EndDate", EndDate, SqlDbType.DateTime);
            para.Add("CardMerchTypeCode", CardMerchTypeCode, 30);
            para.Add("FlagKeyAll", FlagKeyAll, 20);

            DataTable dTable = DAccess.DataTable(para);
            Dispose();
            return dTable;
        }


        /// <summary>
        ///  筛选每日缴卡情况(会员卡充值统计---会员卡支付金额)-会员储值费
        /// </summary>
        public DataTable Club_ConsumeListCardStatist_MemberCardBalanceRechargeFilter(int CommID, string UserCode, string StartDate, string EndDate, string CardMerchTypeCode, string FlagKeyAll, int PeriodType)
        {
            // This one adds PeriodType as SmallInt on top of the six-argument filter shape, giving
            // seven parameters in all.
            KernelDev.DataAccess.DbParamters para = new KernelDev.DataAccess.DbParamters();
            para.CommandText = "Proc_Club_ConsumeListCardStatist_MemberCardBalanceRechargeFilter";
            para.CommandType = CommandType.StoredProcedure;
            para.ProcParamters = "@CommID,@UserCode,@ChargeMode,@StartDate,@EndDate,@CardMerchTypeCode,@FlagKeyAll,@PeriodType";
            para.Add("CommID", CommID, SqlDbType.Int);
            para.Add("UserCode", UserCode, 20);
            para.Add("StartDate", StartDate, SqlDbType.DateTime);
            para.Add("EndDate", EndDate, SqlDbType.DateTime);
            para.Add("CardMerchTypeCode", CardMerchTypeCode, 30);
            para.Add("FlagKeyAll", FlagKeyAll, 20);
            // As with the other methods, an int PeriodType only fits the declared SmallInt within
            // -32768 to 32767.
            para.Add("PeriodType", PeriodType, SqlDbType.SmallInt);

            DataTable dTable = DAccess.DataTable(para);
            Dispose();
            return dTable;
        }


        /// <summary>
        ///  筛选每日缴卡情况(会员卡充值统计---会员卡支付金额)-会员消费
        /// </summary>
        public DataTable Club_ConsumeListCardStatist_MemberCardBalanceConsumerFilter(int CommID, string UserCode, string StartDate, string EndDate, string CardMerchTypeCode, string FlagKeyAll, int PeriodType)
        {
            // This matches the recharge method argument for argument, and only the procedure name
            // differs.
            KernelDev.DataAccess.DbParamters para = new KernelDev.DataAccess.DbParamters();
            para.CommandText = "Proc_Club_ConsumeListCardStatist_MemberCardBalanceConsumerFilter";
            para.CommandType = CommandType.StoredProcedure;
            para.ProcParamters = "@CommID,@UserCode,@ChargeMode,@StartDate,@EndDate,@CardMerchTypeCode,@FlagKeyAll,@PeriodType";
            para.Add("CommID", CommID, SqlDbType.Int);
            para.Add("UserCode", UserCode, 20);
            para.Add("StartDate", StartDate, SqlDbType.DateTime);
            para.Add("EndDate", EndDate, SqlDbType.DateTime);
            para.Add("CardMerchTypeCode", CardMerchTypeCode, 30);
            para.Add("FlagKeyAll", FlagKeyAll, 20);
            para.Add("PeriodType", PeriodType, SqlDbType.SmallInt);

            DataTable dTable = DAccess.DataTable(para);
            Dispose();
            return dTable;
        }


        /// <summary>
        ///  筛选每日缴卡情况(会员卡充值统计---会员卡支付金额)-会员退款
        /// </summary>
        public DataTable Club_ConsumeListCardStatist_MemberCardBalanceRefundFilter(int CommID, string UserCode, string StartDate, string EndDate, string CardMerchTypeCode, string FlagKeyAll, int PeriodType)
        {
            // This is the third method in the recharge, consumer and refund group. All three send
            // the same seven parameters.
            KernelDev.DataAccess.DbParamters para = new KernelDev.DataAccess.DbParamters();
            para.CommandText = "Proc_Club_ConsumeListCardStatist_MemberCardBalanceRefundFilter";
            para.CommandType = CommandType.StoredProcedure;
            para.ProcParamters = "@CommID,@UserCode,@ChargeMode,@StartDate,@EndDate,@CardMerchTypeCode,@FlagKeyAll,@PeriodType";
            para.Add("CommID", CommID, SqlDbType.Int);
            para.Add("UserCode", UserCode, 20);
            para.Add("StartDate", StartDate, SqlDbType.DateTime);
            para.Add("EndDate", EndDate, SqlDbType.DateTime);
            para.Add("CardMerchTypeCode", CardMerchTypeCode, 30);
            para.Add("FlagKeyAll", FlagKeyAll, 20);
            para.Add("PeriodType", PeriodType, SqlDbType.SmallInt);

            DataTable dTable = DAccess.DataTable(para);
            Dispose();
            return dTable;
        }


        /// <summary>
        ///  筛选每日缴卡情况(交费方式中 会员卡充值合计)
        /// </summary>
        public DataTable Club_ConsumeListCardStatist_ModeMemberCardRechargeFilter(int CommID, string UserCode, string StartDate, string EndDate, string FlagKeyAll)
        {
            // These five arguments follow the ModeDetailFilter shape, with no card type and no
            // PeriodType.
            KernelDev.DataAccess.DbParamters para = new KernelDev.DataAccess.DbParamters();
            para.CommandText = "Proc_Club_ConsumeListCardStatist_ModeMemberCardRechargeFilter";
            para.CommandType = CommandType.StoredProcedure;
            para.ProcParamters = "@CommID,@UserCode,@StartDate,@EndDate,@FlagKeyAll";
            para.Add("CommID", CommID, SqlDbType.Int);
            para.Add("UserCode", UserCode, 20);
            para.Add("StartDate", StartDate, SqlDbType.DateTime);
            para.Add("EndDate", EndDate, SqlDbType.DateTime);
            para.Add("FlagKeyAll", FlagKeyAll, 20);

            DataTable dTable = DAccess.DataTable(para);
            Dispose();
            return dTable;
        }


        /// <summary>
        ///  筛选每日缴卡情况(交费方式中 会员卡退款合计)
        /// </summary>
        public DataTable Club_ConsumeListCardStatist_ModeMemberCardRefundFilter(int CommID, string UserCode, string StartDate, string EndDate, string FlagKeyAll)
        {
            // This uses the same five-parameter shape as the recharge method just above.
            KernelDev.DataAccess.DbParamters para = new KernelDev.DataAccess.DbParamters();
            para.CommandText = "Proc_Club_ConsumeListCardStatist_ModeMemberCardRefundFilter";
            para.CommandType = CommandType.StoredProcedure;
            para.ProcParamters = "@CommID,@UserCode,@StartDate,@EndDate,@FlagKeyAll";
            para.Add("CommID", CommID, SqlDbType.Int);
            para.Add("UserCode", UserCode, 20);
            para.Add("StartDate", StartDate, SqlDbType.DateTime);
            para.Add("EndDate", EndDate, SqlDbType.DateTime);
            para.Add("FlagKeyAll", FlagKeyAll, 20);

            DataTable dTable = DAccess.DataTable(para);
            Dispose();
            return dTable;
        }

        /// <summary>
        /// 筛选消耗记录(销售情况)
        /// </summary>
        public DataTable Club_ConsumeListSale_Filter(string SQLEx)
        {
            // The whole condition is forwarded as one SQLEx string of size 1000, the same pattern
            // as the card statistics filter.
            KernelDev.DataAccess.DbParamters para = new KernelDev.DataAccess.DbParamters();
            para.CommandText = "Proc_Club_ConsumeListSale_Filter";
            para.CommandType = CommandType.StoredProcedure;
            para.ProcParamters = "@SQLEx";
            para.Add("SQLEx", SQLEx, 1000);

            DataTable dTable = DAccess.DataTable(para);
            Dispose();
            return dTable;
        }

        /// <summary>
        /// 清理当日销售数据
        /// </summary>
        public void Club_ConsumeListSale_DeleteMain(int CommID, string SearchUserCode)
        {

            // This follows the same pattern as the card statistics delete, scoped by CommID and
            // SearchUserCode, but calls the sales procedure instead.
            KernelDev.DataAccess.DbParamters para = new KernelDev.DataAccess.DbParamters();
            para.CommandText = "Proc_Club_ConsumeListSale_DeleteMain";
            para.CommandType = CommandType.StoredProcedure;
            para.ProcParamters = "@CommID,@SearchUserCode";
            para.Add("CommID", CommID, SqlDbType.Int);
            para.Add("SearchUserCode", SearchUserCode, 20);

            DAccess.Excute(para);
            Dispose();
        }


        /// <summary>
        /// 存储过程分页-销售情况
        /// </summary>
        public DataTable Club_ConsumeListSale_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // As in the card statistics pager, dTable is only ever set from the GetProcCutPages
            // result.
            DataTable dTable = null;

            #region 存储过程分页参数
            //获取/设置参数
            //要显示的表或多表连接语句
            string pvcTables = "view_Club_ConsumeListSale_Filter";

            //要显示的列或计算列
            string pvcFields = "*";

            //主表的主键
            string pvcOrderField = "DailyID";

            //当前页号
            int pviCurrentPage = 0;

            //查询条件 (注意: 不要加 where)
            string pvcCondition = "";

            //排序条件 代替pvcOrderField 可以多字段排序
            string pvcOrderType = "DailyID";

            //设置获取行数
            int pviPageSize = 0;

            #endregion

            // A space goes before SQLEx, so a null SQLEx still leaves a condition of " ".
            pvcCondition = " ";
            pvcCondition += SQLEx;
            // The only differences from the card statistics pager are the view name in pvcTables
            // and this call's results. Counts and pageCount again come only from GetProcCutPages.
            dTable = GetProcCutPages(out Counts, out pageCount, pvcTables, pvcFields, PageSize, PageNo, pvcOrderField, pviCurrentPage, pvcCondition, pvcOrderType, pviPageSize);

            return dTable;
        }


        /// <summary>
        /// UserCode and SearchUserCode are separate arguments and are sent as two separate
        /// parameters, both added with the number 20. The method returns nothing, so any rows the
        /// procedure writes are not seen here.
        /// </summary>
        public void Club_ConsumeListSale_PaidIns(int CommID, string UserCode, string StartDate, string EndDate, string SearchUserCode, string FlagKeyAll)
        {

            // The @ list and the Add calls name the same six parameters in the same order.
            KernelDev.DataAccess.DbParamters para = new KernelDev.DataAccess.DbParamters();
            para.CommandText = "Proc_Club_ConsumeListSale_PaidIns";
            para.CommandType = CommandType.StoredProcedure;
            para.ProcParamters = "@CommID,@UserCode,@StartDate,@EndDate,@SearchUserCode,@FlagKeyAll";
            para.Add("CommID", CommID, SqlDbType.Int);
            para.Add("UserCode", UserCode, 20);
            para.Add("StartDate", StartDate, SqlDbType.DateTime);
            para.Add("EndDate", EndDate, SqlDbType.DateTime);
            para.Add("SearchUserCode", SearchUserCode, 20);
            para.Add("FlagKeyAll", FlagKeyAll, 20);

            DAccess.Excute(para);
            Dispose();
        }


        /// <summary>
        /// StartDate comes before SearchUserCode here, while the sales delete method takes only
        /// CommID and SearchUserCode. Callers must match each signature when chaining these calls.
        /// </summary>
        public void Club_ConsumeListSale_UpdateStatist(int CommID, string StartDate, string EndDate, string SearchUserCode)
        {
            // The parameter object is built from scratch, then run through DAccess.Excute and
            // disposed, as in the other write methods.
            KernelDev.DataAccess.DbParamters para = new KernelDev.DataAccess.DbParamters();
            para.CommandText = "Proc_Club_ConsumeListSale_UpdateStatist";
            para.CommandType = CommandType.StoredProcedure;
            para.ProcParamters = "@CommID,@StartDate,@EndDate,@SearchUserCode";
            para.Add("CommID", CommID, SqlDbType.Int);
            para.Add("StartDate", StartDate, SqlDbType.DateTime);
            para.Add("EndDate", EndDate, SqlDbType.DateTime);
            para.Add("SearchUserCode", SearchUserCode, 20);

            DAccess.Excute(para);
            Dispose();
        }


        /// <summary>
        /// This filter uses the same single-string pattern as the others: the condition text in
        /// SQLEx goes to the deposit-receive procedure unchanged.
        /// </summary>
        public DataTable Club_ConsumeDepositReceive_Filter(string SQLEx)
        {
            KernelDev.DataAccess.DbParamters para = new KernelDev.DataAccess.DbParamters();

            para.CommandText = "Proc_Club_ConsumeDepositReceive_Filter";
            para.CommandType = CommandType.StoredProcedure;
            para.ProcParamters = "@SQLEx";
            para.Add("SQLEx", SQLEx, 1000);

            // The rows are returned as the procedure produced them, and Dispose follows the read.
            DataTable dTable = DAccess.DataTable(para);
            Dispose();
            return dTable;
        }


        /// <summary>
        /// 更新收款次数
        /// </summary>
        public void Club_ConsumeDepositReceive_UpdateTimes(long ReceiveID)
        {

            // Only the record key is sent, as a BigInt. The procedure decides which count changes
            // and by how much.
            KernelDev.DataAccess.DbParamters para = new KernelDev.DataAccess.DbParamters();
            para.CommandText = "Proc_Club_ConsumeDepositReceive_UpdateTimes";
            para.CommandType = CommandType.StoredProcedure;
            para.ProcParamters = "@ReceiveID";
            para.Add("ReceiveID", ReceiveID, SqlDbType.BigInt);

            DAccess.Excute(para);
            Dispose();
        }


        /// <summary>
        /// 筛选押金退款
        /// </summary>
        public DataTable Club_ConsumeDepositRefund_Filter(string SQLEx)
        {
            // The refund filter passes SQLEx through in the same way as the receive filter, to its
            // own procedure.
            KernelDev.DataAccess.DbParamters para = new KernelDev.DataAccess.DbParamters();

            para.CommandText = "Proc_Club_ConsumeDepositRefund_Filter";
            para.CommandType = CommandType.StoredProcedure;
            para.ProcParamters = "@SQLEx";
            para.Add("SQLEx", SQLEx, 1000);

            DataTable dTable = DAccess.DataTable(para);
            Dispose();
            return dTable;
        }


        /// <summary>
        /// 更新打印次数
        /// </summary>
        public void Club_ConsumeDepositRefund_UpdateTimes(long RefundID)
        {

            // Like the receive counterpart, only the RefundID key is sent. Nothing is returned,
            // and nothing in this method reports whether a row matched.
            KernelDev.DataAccess.DbParamters para = new KernelDev.DataAccess.DbParamters();
            para.CommandText = "Proc_Club_ConsumeDepositRefund_UpdateTimes";
            para.CommandType = CommandType.StoredProcedure;
            para.ProcParamters = "@RefundID";
            para.Add("RefundID", RefundID, SqlDbType.BigInt);

            DAccess.Excute(para);
            Dispose();
        }


        /// <summary>
        /// 删除押金减免
        /// </summary>
        public void Club_ConsumeDepositWaiv_Delete(long WaivID, string DelUserCode)
        {

            // Both the record key and the user code are sent together, so the procedure receives
            // who made the delete along with what to delete.
            KernelDev.DataAccess.DbParamters para = new KernelDev.DataAccess.DbParamters();
            para.CommandText = "Proc_Club_ConsumeDepositWaiv_Delete";
            para.CommandType = CommandType.StoredProcedure;
            para.ProcParamters = "@WaivID,@DelUserCode";
            para.Add("WaivID", WaivID, SqlDbType.BigInt);
            para.Add("DelUserCode", DelUserCode, 20);

            // DAccess.Excute returns nothing to this method, so the caller gets no sign of how
            // many rows were affected.
            DAccess.Excute(para);
            Dispose();
        }


        /// <summary>
        /// 筛选押金减免
        /// </summary>
        public DataTable Club_ConsumeDepositWaiv_Filter(string SQLEx)
        {
            // This is the last single-string filter. It follows the same steps as every other
            // Filter method and returns the procedure's rows directly.
            KernelDev.DataAccess.DbParamters para = new KernelDev.DataAccess.DbParamters();

            para.CommandText = "Proc_Club_ConsumeDepositWaiv_Filter";
            para.CommandType = CommandType.StoredProcedure;
            para.ProcParamters = "@SQLEx";
            para.Add("SQLEx", SQLEx, 1000);

            DataTable dTable = DAccess.DataTable(para);
            Dispose();
            return dTable;
        }
    }
}

/*
 * Reads and writes club data for repair and fault reports, the daily consumption report, the
 * receipt bill table and a daily bill summary shared with residential charges. It does so through
 * the partial TWMaterial class, using three call shapes. RDA objects turn an item plus a
 * DbParamtersEnum operation into a DbParamters command. Other methods fill a DbParamters by hand
 * for a named stored procedure. Paging methods pass a view name, key and condition to
 * GetProcCutPages. DAccess.Excute runs commands that return nothing and DAccess.DataTable runs
 * queries that return a table; most methods then call this object's Dispose.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace BusinessRule
{
    public partial class TWMaterial
    {
        #region 报修报障登记
        /// <summary>
        /// 删除(会所 报修报障登记)
        /// </summary>
        /// <param name="UseRepID"></param>
        /// <returns></returns>
        public void Club_ReportUse_Base_Delete(long UseRepID)
        {
            // A fresh RDA object is built and only UseRepID is set on its Item, so every other
            // field keeps whatever value the RDA constructor gives it, and the Delete command is
            // built from that state.
            RuleDataAchieve.Club.RDAClubReportUse rda = new RuleDataAchieve.Club.RDAClubReportUse();
            rda.Item.UseRepID = UseRepID;
            // The enum value picks which command the RDA builds from the same Item; the other
            // delete overload uses DeleteMain with different keys.
            KernelDev.DataAccess.DbParamters dbParamters = rda.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            // Excute runs the command and returns nothing, so the caller gets no count of deleted
            // rows.
            DAccess.Excute(dbParamters);
            // Dispose runs only after Excute returns; there is no try/finally, so an exception
            // from Excute leaves this line unreached.
            Dispose();
        }

        /// <summary>
        /// 对象查询(会所 报修报障登记)
        /// </summary>
        /// <param name="Item"></param>
        /// <returns></returns>
        public DataTable Club_ReportUse_Base_Filter(
            ref DBComTables.Club.TbClubReportUse Item)
        {
            // The caller's whole Item becomes the RDA's Item, so every field set on it can shape
            // the Filter query. The method never assigns to Item, so the ref parameter comes back
            // pointing at the same object.
            RuleDataAchieve.Club.RDAClubReportUse rda = new RuleDataAchieve.Club.RDAClubReportUse();
            rda.Item = Item;
            KernelDev.DataAccess.DbParamters dbParamters = rda.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            // The result is held in tab before Dispose is called, and that same reference is
            // returned.
            DataTable tab = DAccess.DataTable(dbParamters);
            Dispose();
            return tab;
        }

        /// <summary>
        /// 会所 会籍管理 报修报障登记
        /// </summary>
        /// <param name="pageCount">总页数</param>
        /// <param name="Counts">总记录数</param>
        /// <param name="SQLEx">扩展SQL</param>
        /// <param name="PageNo">当前页</param>
        /// <param name="PageSize">每页的记录数</param>
        /// <returns>一个已指定当前页应该显示数据的数据集</returns>
        public DataTable Club_ReportUse_CutPage(out int pageCount, out int Counts, 
            string SQLEx, int PageNo, int PageSize)
        {
            // Pages over the view view_Club_ReportUse_Filter with UseRepID as both the primary key
            // and the page key, and selects all columns.
            DataTable DT = null;
            // 获取分页数据表
            string Tables = "view_Club_ReportUse_Filter";
            string FieldList = "*";
            string PrimaryKey = "UseRepID";
            // Sort is 1 here, while the other paging methods in this class pass 0; the value goes
            // straight to GetProcCutPages.
            int Sort = 1;
            string Condition = "";
            string PageKey = "UseRepID";	// 页码索引
            int flg = 0;
            // A single space is put before the caller's fragment so it stays apart from whatever
            // GetProcCutPages puts before it. For example, SQLEx " and CommID=5" becomes "  and
            // CommID=5", and a null SQLEx gives just " " because string concatenation treats null
            // as empty.
            Condition = " " + SQLEx;
            // Argument order differs from this method's own: the out values go as Counts then
            // pageCount, and PageSize comes before PageNo, so swapping them when editing would mix
            // up the totals or the page numbers.
            DT = GetProcCutPages(out Counts, out pageCount, Tables, FieldList, PageSize, PageNo,
                PrimaryKey, Sort, Condition, PageKey, flg);
            // Unlike the single-query methods, no Dispose call comes before this return.
            return DT;
        }

        /// <summary>
        /// 删除(会所 报修报障登记)
        /// </summary>
        /// <param name="RepID"></param>
        /// <param name="CommID"></param>
        /// <returns></returns>
        public void Club_ReportUse_Base_Delete(long RepID, int CommID)
        {
            // This overload is chosen by its two-argument signature (long, int) and deletes by
            // RepID together with CommID through the DeleteMain command, not by UseRepID.
            RuleDataAchieve.Club.RDAClubReportUse rda = new RuleDataAchieve.Club.RDAClubReportUse();
            rda.Item.RepID = RepID;
            rda.Item.CommID = CommID;
            KernelDev.DataAccess.DbParamters dbParamters = rda.SQLParamters(RuleDataAchieve.DbParamtersEnum.DeleteMain);
            DAccess.Excute(dbParamters);
            Dispose();
        }

        #endregion

        //费用日报表S
        #region

        /// <summary>
        /// 【会所】费用日报表 消费日报查询
        /// </summary>
        /// <returns></returns>
        public DataTable Club_ConsumeListDaily_Base_Filter(string SQLEx)
        {
            // 用存储过程查询

            KernelDev.DataAccess.DbParamters dbParamters = new KernelDev.DataAccess.DbParamters();
            // The whole filter is sent as one text parameter to the stored procedure, so the shape
            // of the SQLEx fragment must suit what that procedure does with it.
            dbParamters.CommandText = "Proc_Club_ConsumeListDaily_Filter";
            dbParamters.CommandType = System.Data.CommandType.StoredProcedure;
            // ProcParamters names carry the @ prefix, while the matching Add calls below use the
            // bare name.
            dbParamters.ProcParamters = "@SQLEx";
            // The 1000 passed here is a length argument of the same kind as the 20 and 30 used for
            // the varchar parameters elsewhere.
            dbParamters.Add("SQLEx", SQLEx, 1000);
            DataTable tab = DAccess.DataTable(dbParamters);
            Dispose();
            return tab;
        }

        /// <summary>
        /// 【会所】费用日报表 分页
        /// </summary>
        /// <param name="pageCount">总页数</param>
        /// <param name="Counts">总记录数</param>
        /// <param name="SQLEx">扩展SQL</param>
        /// <param name="PageNo">当前页</param>
        /// <param name="PageSize">每页的记录数</param>
        /// <returns>一个已指定当前页应该显示数据的数据集</returns>
        public DataTable Club_ConsumeListDaily_CutPage(out int pageCount, out int Counts,
            string SQLEx, int PageNo, int PageSize)
        {
            // Pages over view_Club_ConsumeListDaily_Filter keyed on DailyID, with Sort 0 and all
            // columns.
            DataTable DT = null;
            // 获取分页数据表
            string Tables = "view_Club_ConsumeListDaily_Filter";
            string FieldList = "*";
            string PrimaryKey = "DailyID";
            int Sort = 0;
            string Condition = "";
            string PageKey = "DailyID";	// 页码索引
            int flg = 0;
            // As in the other paging methods, the fragment gets a leading space. An empty SQLEx
            // leaves a condition of one space.
            Condition = " " + SQLEx;
            // Counts goes before pageCount, and PageSize before PageNo, in this call.
            DT = GetProcCutPages(out Counts, out pageCount, Tables, FieldList, PageSize, PageNo,
                PrimaryKey, Sort, Condition, PageKey, flg);
            return DT;
        }

        /// <summary>
        /// 删除 【会所】费用日报表主表 按当前操作员的
        /// </summary>
        /// <returns></returns>
        public void Club_ConsumeListDaily_DeleteMain(int CommID, string SearchUserCode)
        {
            // Removes daily-report main rows for one community and one operator code through
            // Proc_Club_ConsumeListDaily_DeleteMain.
            KernelDev.DataAccess.DbParamters dbParamters = new KernelDev.DataAccess.DbParamters();
            dbParamters.CommandText = "Proc_Club_ConsumeListDaily_DeleteMain";
            dbParamters.CommandType = System.Data.CommandType.StoredProcedure;
            dbParamters.ProcParamters = "@CommID,@SearchUserCode";
            // CommID is sent with an explicit Int type, while the string SearchUserCode uses the
            // length overload.
            dbParamters.Add("CommID",CommID,System.Data.SqlDbType.Int);
            // The 20 matches the varchar(20) noted for operator codes in the other methods'
            // parameter comments.
            dbParamters.Add("SearchUserCode", SearchUserCode, 20);

            DAccess.Excute(dbParamters);
            Dispose();
        }

        /// <summary>
        /// 插入或更新【会所】费用日报表 消费日报查询
        /// </summary>
        /// <returns></returns>
        public void Club_ConsumeListDaily_InsUpdate(
            int CommID,		//	int(4)	物业公司ID
            string StartDate,	//	datetime(8)	开始时间
            string EndDate,	//	datetime(8)	结束时间
            long CostID,	//	bigint(8)	费用项目ID
            decimal ChargeAmount,	//	money(8)	消费金额
            decimal OffsetPrecAmount,	//	money(8)	冲抵预收金额
            decimal RefundAmount,	//	money(8)	退款金额
            string ChargeMode,	//	varchar(20)	收费方式
            string UserCode,	//	varchar(20)	操作员
            int DailyType,	//	int(4)	类型 1日报2月报3年报
            decimal BeforePrecAmount,	//	money(8)	以前预收帐
            decimal CurrPrecAmount,	//	money(8)	本期预收帐
            decimal RefundPrecAmount,	//	money(8)	退款预收帐
            decimal AfterPrecAmount,	//	money(8)	预收总账
            decimal PerSurplusAmount,		//	money(8)	责任人剩余金额
            decimal ExpenseAmount,		//	money(8)	实际使用金额
            decimal OffsetPrecDelAmount		//	money(8)	冲抵预收金额(排除卡冲收费金额)
            )
        {
            // Sends seventeen values, one per parameter of this method, to
            // Proc_Club_ConsumeListDaily_InsUpdate and returns nothing. Any decision between
            // inserting and updating is left to that procedure.
            KernelDev.DataAccess.DbParamters dbParamters = new KernelDev.DataAccess.DbParamters();
            dbParamters.CommandText = "Proc_Club_ConsumeListDaily_InsUpdate";
            dbParamters.CommandType = System.Data.CommandType.StoredProcedure;
            // The names here follow the same order as the Add calls below, so a new parameter
            // should be added to both places in the same position.
            dbParamters.ProcParamters = "@CommID,@StartDate,@EndDate,@CostID,@ChargeAmount,@OffsetPrecAmount,@RefundAmount,@ChargeMode,@UserCode,@DailyType,@BeforePrecAmount,@CurrPrecAmount,@RefundPrecAmount,@AfterPrecAmount,@PerSurplusAmount,@ExpenseAmount,@OffsetPrecDelAmount";
            dbParamters.Add("CommID", CommID,System.Data.SqlDbType.Int);
            // StartDate and EndDate arrive as strings but are typed DateTime, so they must be text
            // the data layer can read as a date.
            dbParamters.Add("StartDate", StartDate, System.Data.SqlDbType.DateTime);
            dbParamters.Add("EndDate", EndDate, System.Data.SqlDbType.DateTime);
            dbParamters.Add("CostID", CostID, System.Data.SqlDbType.BigInt);
            // Every money amount below is sent as Decimal, matching the decimal C# parameters and
            // the money columns in the comments.
            dbParamters.Add("ChargeAmount", ChargeAmount, System.Data.SqlDbType.Decimal);
            dbParamters.Add("OffsetPrecAmount", OffsetPrecAmount, System.Data.SqlDbType.Decimal);
            dbParamters.Add("RefundAmount", RefundAmount, System.Data.SqlDbType.Decimal);
            dbParamters.Add("ChargeMode", ChargeMode, 20);
            dbParamters.Add("UserCode", UserCode, 20);
            dbParamters.Add("DailyType", DailyType, System.Data.SqlDbType.Int);
            dbParamters.Add("BeforePrecAmount", BeforePrecAmount, System.Data.SqlDbType.Decimal);
            dbParamters.Add("CurrPrecAmount",CurrPrecAmount, System.Data.SqlDbType.Decimal);
            dbParamters.Add("RefundPrecAmount", RefundPrecAmount, System.Data.SqlDbType.Decimal);
            dbParamters.Add("AfterPrecAmount", AfterPrecAmount, System.Data.SqlDbType.Decimal);
            dbParamters.Add("PerSurplusAmount", PerSurplusAmount, System.Data.SqlDbType.Decimal); //责任人剩余金额
            dbParamters.Add("ExpenseAmount", ExpenseAmount, System.Data.SqlDbType.Decimal);
            dbParamters.Add("OffsetPrecDelAmount", OffsetPrecDelAmount, System.Data.SqlDbType.Decimal);
            // Runs the procedure with all amounts at once; a caller that only needs to change one
            // column can use the InsUpdateOne method below instead.
            DAccess.Excute(dbParamters);
            Dispose();
        }

        /// <summary>
        /// 更新（增加）【会所】费用日报表 费用明细（收费方式 字段更新）
        /// </summary>
        /// <returns></returns>
        public void Club_ConsumeListDaily_InsUpdateOne(
            int CommID,		//	int(4)	物业公司ID
            string StartDate,	//	datetime(8)	开始时间
            string EndDate,	//	datetime(8)	结束时间
            long CostID,	//	bigint(8)	费用项目ID
            string ChargeMode,	//	varchar(20)	收费方式
            string SearchUserCode,	//	varchar(20)	操作员
            int DailyType,	//	int(4)	类型 1日报2月报3年报
            string FieldName,
            decimal Amount
            )
        {
            // Sends one amount at a time, with FieldName and Amount telling the procedure which
            // value to change for the row found by community, dates, cost item, charge mode,
            // operator and report type.
            KernelDev.DataAccess.DbParamters dbParamters = new KernelDev.DataAccess.DbParamters();
            dbParamters.CommandText = "Proc_Club_ConsumeListDaily_InsUpdateOne";
            dbParamters.CommandType = System.Data.CommandType.StoredProcedure;
            dbParamters.ProcParamters = "@CommID,@StartDate,@EndDate,@CostID,@ChargeMode,@SearchUserCode,@DailyType,@FieldName,@Amount";
            dbParamters.Add("CommID", CommID, System.Data.SqlDbType.Int);
            dbParamters.Add("StartDate", StartDate, System.Data.SqlDbType.DateTime);
            dbParamters.Add("EndDate", EndDate, System.Data.SqlDbType.DateTime);
            dbParamters.Add("CostID", CostID, System.Data.SqlDbType.BigInt);
            dbParamters.Add("ChargeMode", ChargeMode, 20);
            dbParamters.Add("SearchUserCode", SearchUserCode, 20);
            dbParamters.Add("DailyType", DailyType, System.Data.SqlDbType.Int);
            // FieldName is passed as plain text data of length 50 and is not checked here, so its
            // allowed values are set by the procedure.
            dbParamters.Add("FieldName", FieldName, 50);
            // Amount is the single decimal value tied to FieldName, in place of the many amount
            // parameters of InsUpdate.
            dbParamters.Add("Amount", Amount, System.Data.SqlDbType.Decimal);
            DAccess.Excute(dbParamters);
            Dispose();
        }

        /// <summary>
        /// 更新 【会所】费用日报表主表日报收款金额
        /// </summary>
        /// <returns></returns>
        public void Club_ConsumeListDaily_UpdateDaily(
            int CommID,		//	int(4)	物业公司ID
            string SearchUserCode,	//	varchar(20)	操作员条件 Foxtable 操作员条件全为*
            string StartDate,	//	datetime(8)	开始时间
            string EndDate	//	datetime(8)	结束时间
            )
        {
            // Calls Proc_Club_ConsumeListDaily_UpdateDaily with community, operator condition and
            // date range, and returns nothing.
            KernelDev.DataAccess.DbParamters dbParamters = new KernelDev.DataAccess.DbParamters();
            dbParamters.CommandText = "Proc_Club_ConsumeListDaily_UpdateDaily";
            dbParamters.CommandType = System.Data.CommandType.StoredProcedure;
            dbParamters.ProcParamters = "@CommID,@SearchUserCode,@StartDate,@EndDate";
            dbParamters.Add("CommID", CommID, System.Data.SqlDbType.Int);
            dbParamters.Add("SearchUserCode", SearchUserCode, 20);
            // The dates come after SearchUserCode here, in the same order as the ProcParamters
            // string above.
            dbParamters.Add("StartDate", StartDate, System.Data.SqlDbType.DateTime);
            dbParamters.Add("EndDate", EndDate, System.Data.SqlDbType.DateTime);
            DAccess.Excute(dbParamters);
            Dispose();
        }

        /// <summary>
        /// 会所 费用日报 预收收款方式info 是没有预收的
        /// </summary>
        public DataTable Club_ConsumeListDaily_PaidFilter(
            int CommID,		//	int(4)	物业公司ID
            string UserCode,	//	varchar(20)	操作员条件 Foxtable 操作员条件全为*
            string StartDate,	//	datetime(8)	开始时间
            string EndDate,	//	datetime(8)	结束时间
            string CardMerchTypeCode,	//	varchar(30)	卡种(卡项目代码)
            string FlagKeyAll	//	varchar(20)	备用字段 统一取*号
            )
        {
            // Returns the table produced by Proc_Club_ConsumeListDaily_PaidFilter for one
            // community, operator condition, date range, card type code and FlagKeyAll value.
            KernelDev.DataAccess.DbParamters dbParamters = new KernelDev.DataAccess.DbParamters();
            dbParamters.CommandText = "Proc_Club_ConsumeListDaily_PaidFilter";
            dbParamters.CommandType = System.Data.CommandType.StoredProcedure;
            dbParamters.ProcParamters = "@CommID,@UserCode,@ChargeMode,@StartDate,@EndDate,@CardMerchTypeCode,@FlagKeyAll";
            dbParamters.Add("CommID", CommID, System.Data.SqlDbType.Int);
            dbParamters.Add("UserCode", UserCode, 20);
            dbParamters.Add("StartDate", StartDate, System.Data.SqlDbType.DateTime);
            dbParamters.Add("EndDate", EndDate, System.Data.SqlDbType.DateTime);
            // The card type code is given length 30, unlike the 20 used for the operator and flag
            // strings.
            dbParamters.Add("CardMerchTypeCode", CardMerchTypeCode, 30);
            dbParamters.Add("FlagKeyAll", FlagKeyAll, 20);
            // The table is read into dtab before Dispose, then returned as is, with no changes
            // made here.
            DataTable dtab = DAccess.DataTable(dbParamters);
            Dispose();
            return dtab;
        }

        /// <summary>
        /// 会所 费用日报 预收收款方式info
        /// </summary>
        public DataTable Club_ConsumeListDaily_AdvancePaidFilter(
            int CommID,		//	int(4)	物业公司ID
            string UserCode,	//	varchar(20)	操作员条件 Foxtable 操作员条件全为*
            string StartDate,	//	datetime(8)	开始时间
            string EndDate,	//	datetime(8)	结束时间
            string CardMerchTypeCode,	//	varchar(30)	卡种(卡项目代码)
            string FlagKeyAll	//	varchar(20)	备用字段 统一取*号
            )
        {
            // Same parameters and body as PaidFilter; only the stored procedure name differs, so
            // changes to one call shape usually belong in its sibling too.
            KernelDev.DataAccess.DbParamters dbParamters = new KernelDev.DataAccess.DbParamters();
            dbParamters.CommandText = "Proc_Club_ConsumeListDaily_AdvancePaidFilter";
            dbParamters.CommandType = System.Data.CommandType.StoredProcedure;
            dbParamters.ProcParamters = "@CommID,@UserCode,@ChargeMode,@StartDate,@EndDate,@CardMerchTypeCode,@FlagKeyAll";
            dbParamters.Add("CommID", CommID, System.Data.SqlDbType.Int);
            dbParamters.Add("UserCode", UserCode, 20);
            dbParamters.Add("StartDate", StartDate, System.Data.SqlDbType.DateTime);
            dbParamters.Add("EndDate", EndDate, System.Data.SqlDbType.DateTime);
            dbParamters.Add("CardMerchTypeCode", CardMerchTypeCode, 30);
            dbParamters.Add("FlagKeyAll", FlagKeyAll, 20);
            // A procedure that matches nothing still yields whatever table DAccess.DataTable
            // builds; this method adds no null or empty check.
            DataTable dtab = DAccess.DataTable(dbParamters);
            Dispose();
            return dtab;
        }

        /// <summary>
        /// 会所 费用日报 费用冲预收info
        /// </summary>
        public DataTable Club_ConsumeListDaily_FeesRefundCardFilter(
            int CommID,		//	int(4)	物业公司ID
            string UserCode,	//	varchar(20)	操作员条件 Foxtable 操作员条件全为*
            string StartDate,	//	datetime(8)	开始时间
            string EndDate,	//	datetime(8)	结束时间
            string CardMerchTypeCode,	//	varchar(30)	卡种(卡项目代码)
            string FlagKeyAll	//	varchar(20)	备用字段 统一取*号
            )
        {
            // Same call shape as the two paid filters, aimed at
            // Proc_Club_ConsumeListDaily_FeesRefundCardFilter.
            KernelDev.DataAccess.DbParamters dbParamters = new KernelDev.DataAccess.DbParamters();
            dbParamters.CommandText = "Proc_Club_ConsumeListDaily_FeesRefundCardFilter";
            dbParamters.CommandType = System.Data.CommandType.StoredProcedure;
            dbParamters.ProcParamters = "@CommID,@UserCode,@ChargeMode,@StartDate,@EndDate,@CardMerchTypeCode,@FlagKeyAll";
            dbParamters.Add("CommID", CommID, System.Data.SqlDbType.Int);
            dbParamters.Add("UserCode", UserCode, 20);
            dbParamters.Add("StartDate", StartDate, System.Data.SqlDbType.DateTime);
            dbParamters.Add("EndDate", EndDate, System.Data.SqlDbType.DateTime);
            dbParamters.Add("CardMerchTypeCode", CardMerchTypeCode, 30);
            dbParamters.Add("FlagKeyAll", FlagKeyAll, 20);
            DataTable dtab = DAccess.DataTable(dbParamters);
            Dispose();
            return dtab;
        }

        /// <summary>
        /// 会所 费用日报 费用明细  写在 FooTable 上的明细费用balance
        /// </summary>
        public DataTable Club_ConsumeListDaily_ModeDetailFilter(
            int CommID,		//	int(4)	物业公司ID
            string UserCode,	//	varchar(20)	操作员条件 Foxtable 操作员条件全为*
            string StartDate,	//	datetime(8)	开始时间
            string EndDate,	//	datetime(8)	结束时间
            string FlagKeyAll	//	varchar(20)	备用字段 统一取*号
            )
        {
            // Takes no card type code, so only community, operator, date range and FlagKeyAll
            // reach Proc_Club_ConsumeListDaily_ModeDetailFilter.
            KernelDev.DataAccess.DbParamters dbParamters = new KernelDev.DataAccess.DbParamters();
            dbParamters.CommandText = "Proc_Club_ConsumeListDaily_ModeDetailFilter";
            dbParamters.CommandType = System.Data.CommandType.StoredProcedure;
            // Five names are listed here, and five Add calls follow in the same order.
            dbParamters.ProcParamters = "@CommID,@UserCode,@StartDate,@EndDate,@FlagKeyAll";
            dbParamters.Add("CommID", CommID, System.Data.SqlDbType.Int);
            dbParamters.Add("UserCode", UserCode, 20);
            dbParamters.Add("StartDate", StartDate, System.Data.SqlDbType.DateTime);
            dbParamters.Add("EndDate", EndDate, System.Data.SqlDbType.DateTime);
            dbParamters.Add("FlagKeyAll", FlagKeyAll, 20);
            DataTable dtab = DAccess.DataTable(dbParamters);
            Dispose();
            return dtab;
        }

        /// <summary>
        /// 会所 费用日报 会员卡充值消费退卡 卡余额(实收+赠卡)
        /// </summary>
        public DataTable Club_ConsumeListDaily_MemberCardBalanceFilter(
            int CommID,		//	int(4)	物业公司ID
            string UserCode,	//	varchar(20)	操作员条件 Foxtable 操作员条件全为*
            string StartDate,	//	datetime(8)	开始时间
            string EndDate,	//	datetime(8)	结束时间
            string CardMerchTypeCode,	//	varchar(30)	卡种(卡项目代码)
            string FlagKeyAll	//	varchar(20)	备用字段 统一取*号
            )
        {
            // Same six values as the paid filters, sent to
            // Proc_Club_ConsumeListDaily_MemberCardBalanceFilter.
            KernelDev.DataAccess.DbParamters dbParamters = new KernelDev.DataAccess.DbParamters();
            dbParamters.CommandText = "Proc_Club_ConsumeListDaily_MemberCardBalanceFilter";
            dbParamters.CommandType = System.Data.CommandType.StoredProcedure;
            dbParamters.ProcParamters = "@CommID,@UserCode,@ChargeMode,@StartDate,@EndDate,@CardMerchTypeCode,@FlagKeyAll";
            dbParamters.Add("CommID", CommID, System.Data.SqlDbType.Int);
            dbParamters.Add("UserCode", UserCode, 20);
            dbParamters.Add("StartDate", StartDate, System.Data.SqlDbType.DateTime);
            dbParamters.Add("EndDate", EndDate, System.Data.SqlDbType.DateTime);
            dbParamters.Add("CardMerchTypeCode", CardMerchTypeCode, 30);
            dbParamters.Add("FlagKeyAll", FlagKeyAll, 20);
            DataTable dtab = DAccess.DataTable(dbParamters);
            Dispose();
            return dtab;
        }

        /// <summary>
        /// 会所 会员卡余额info 卡充值
        /// </summary>
        public DataTable Club_ConsumeListDaily_MemberCardBalanceRechargeFilter(
            int CommID,		//	int(4)	物业公司ID
            string UserCode,	//	varchar(20)	操作员条件 Foxtable 操作员条件全为*
            string StartDate,	//	datetime(8)	开始时间
            string EndDate,	//	datetime(8)	结束时间
            string CardMerchTypeCode,	//	varchar(30)	卡种(卡项目代码)
            string FlagKeyAll,	//	varchar(20)	备用字段 统一取*号
            int PeriodType //是否需要计提
            )
        {
            // Adds PeriodType to the card filter shape; the recharge, consumer and refund balance
            // methods share this exact parameter set.
            KernelDev.DataAccess.DbParamters dbParamters = new KernelDev.DataAccess.DbParamters();
            dbParamters.CommandText = "Proc_Club_ConsumeListDaily_MemberCardBalanceRechargeFilter";
            dbParamters.CommandType = System.Data.CommandType.StoredProcedure;
            dbParamters.ProcParamters = "@CommID,@UserCode,@ChargeMode,@StartDate,@EndDate,@CardMerchTypeCode,@FlagKeyAll,@PeriodType";
            dbParamters.Add("CommID", CommID, System.Data.SqlDbType.Int);
            dbParamters.Add("UserCode", UserCode, 20);
            dbParamters.Add("StartDate", StartDate, System.Data.SqlDbType.DateTime);
            dbParamters.Add("EndDate", EndDate, System.Data.SqlDbType.DateTime);
            dbParamters.Add("CardMerchTypeCode", CardMerchTypeCode, 30);
            dbParamters.Add("FlagKeyAll", FlagKeyAll, 20);
            // PeriodType is an int in C# but is sent as SmallInt, so only values from -32768 to
            // 32767 fit the declared type.
            dbParamters.Add("PeriodType", PeriodType, System.Data.SqlDbType.SmallInt);
            DataTable dtab = DAccess.DataTable(dbParamters);
            Dispose();
            return dtab;
        }

        /// <summary>
        /// 会所 会员卡余额info  会员消费
        /// </summary>
        public DataTable Club_ConsumeListDaily_MemberCardBalanceConsumerFilter(
            int CommID,		//	int(4)	物业公司ID
            string UserCode,	//	varchar(20)	操作员条件 Foxtable 操作员条件全为*
            string StartDate,	//	datetime(8)	开始时间
            string EndDate,	//	datetime(8)	结束时间
            string CardMerchTypeCode,	//	varchar(30)	卡种(卡项目代码)
            string FlagKeyAll,	//	varchar(20)	备用字段 统一取*号
            int PeriodType //是否需要计提
           )
        {
            // Same body as the recharge balance filter, with
            // Proc_Club_ConsumeListDaily_MemberCardBalanceConsumerFilter as the target.
            KernelDev.DataAccess.DbParamters dbParamters = new KernelDev.DataAccess.DbParamters();
            dbParamters.CommandText = "Proc_Club_ConsumeListDaily_MemberCardBalanceConsumerFilter";
            dbParamters.CommandType = System.Data.CommandType.StoredProcedure;
            dbParamters.ProcParamters = "@CommID,@UserCode,@ChargeMode,@StartDate,@EndDate,@CardMerchTypeCode,@FlagKeyAll,@PeriodType";
            dbParamters.Add("CommID", CommID, System.Data.SqlDbType.Int);
            dbParamters.Add("UserCode", UserCode, 20);
            dbParamters.Add("StartDate", StartDate, System.Data.SqlDbType.DateTime);
            dbParamters.Add("EndDate", EndDate, System.Data.SqlDbType.DateTime);
            dbParamters.Add("CardMerchTypeCode", CardMerchTypeCode, 30);
            dbParamters.Add("FlagKeyAll", FlagKeyAll, 20);
            // PeriodType again goes as SmallInt, so a caller value such as 1 passes through
            // unchanged, while 40000 would exceed the declared range.
            dbParamters.Add("PeriodType", PeriodType, System.Data.SqlDbType.SmallInt);
            DataTable dtab = DAccess.DataTable(dbParamters);
            Dispose();
            return dtab;
        }

        /// <summary>
        /// 会所 会员卡余额info  会员退卡
        /// </summary>
        public DataTable Club_ConsumeListDaily_MemberCardBalanceRefundFilter(
            int CommID,		//	int(4)	物业公司ID
            string UserCode,	//	varchar(20)	操作员条件 Foxtable 操作员条件全为*
            string StartDate,	//	datetime(8)	开始时间
            string EndDate,	//	datetime(8)	结束时间
            string CardMerchTypeCode,	//	varchar(30)	卡种(卡项目代码)
            string FlagKeyAll,	//	varchar(20)	备用字段 统一取*号
            int PeriodType //是否需要计提
            )
        { 
            // Same body as the recharge and consumer balance filters, calling
            // Proc_Club_ConsumeListDaily_MemberCardBalanceRefundFilter.
            KernelDev.DataAccess.DbParamters dbParamters = new KernelDev.DataAccess.DbParamters();
            dbParamters.CommandText = "Proc_Club_ConsumeListDaily_MemberCardBalanceRefundFilter";
            dbParamters.CommandType = System.Data.CommandType.StoredProcedure;
            dbParamters.ProcParamters = "@CommID,@UserCode,@ChargeMode,@StartDate,@EndDate,@CardMerchTypeCode,@FlagKeyAll,@PeriodType";
            dbParamters.Add("CommID", CommID, System.Data.SqlDbType.Int);
            dbParamters.Add("UserCode", UserCode, 20);
            dbParamters.Add("StartDate", StartDate, System.Data.SqlDbType.DateTime);
            dbParamters.Add("EndDate", EndDate, System.Data.SqlDbType.DateTime);
            dbParamters.Add("CardMerchTypeCode", CardMerchTypeCode, 30);
            dbParamters.Add("FlagKeyAll", FlagKeyAll, 20);
            dbParamters.Add("PeriodType", PeriodType, System.Data.SqlDbType.SmallInt);
            DataTable dtab = DAccess.DataTable(dbParamters);
            Dispose();
            return dtab;
        }

        /// <summary>
        /// 会所 费用日报 费用明细 会员卡充值
        /// </summary>
        public DataTable Club_ConsumeListDaily_ModeMemberCardRechargeFilter(
            int CommID,		//	int(4)	物业公司ID
            string UserCode,	//	varchar(20)	操作员条件 Foxtable 操作员条件全为*
            string StartDate,	//	datetime(8)	开始时间
            string EndDate,	//	datetime(8)	结束时间
            string FlagKeyAll	//	varchar(20)	备用字段 统一取*号
            )
        {
            // Same five-value shape as ModeDetailFilter, with no card type and no PeriodType,
            // calling Proc_Club_ConsumeListDaily_ModeMemberCardRechargeFilter.
            KernelDev.DataAccess.DbParamters dbParamters = new KernelDev.DataAccess.DbParamters();
            dbParamters.CommandText = "Proc_Club_ConsumeListDaily_ModeMemberCardRechargeFilter";
            dbParamters.CommandType = System.Data.CommandType.StoredProcedure;
            dbParamters.ProcParamters = "@CommID,@UserCode,@StartDate,@EndDate,@FlagKeyAll";
            dbParamters.Add("CommID", CommID, System.Data.SqlDbType.Int);
            dbParamters.Add("UserCode", UserCode, 20);
            dbParamters.Add("StartDate", StartDate, System.Data.SqlDbType.DateTime);
            dbParamters.Add("EndDate", EndDate, System.Data.SqlDbType.DateTime);
            dbParamters.Add("FlagKeyAll", FlagKeyAll, 20);
            DataTable dtab = DAccess.DataTable(dbParamters);
            Dispose();
            return dtab;
        }

        /// <summary>
        /// 会所 费用日报 费用明细 会员卡退卡
        /// </summary>
        public DataTable Club_ConsumeListDaily_ModeMemberCardRefundFilter(
            int CommID,		//	int(4)	物业公司ID
            string UserCode,	//	varchar(20)	操作员条件 Foxtable 操作员条件全为*
            string StartDate,	//	datetime(8)	开始时间
            string EndDate,	//	datetime(8)	结束时间
            string FlagKeyAll	//	varchar(20)	备用字段 统一取*号
            )
        {
            // Twin of the recharge mode filter, calling
            // Proc_Club_ConsumeListDaily_ModeMemberCardRefundFilter with the same five values.
            KernelDev.DataAccess.DbParamters dbParamters = new KernelDev.DataAccess.DbParamters();
            dbParamters.CommandText = "Proc_Club_ConsumeListDaily_ModeMemberCardRefundFilter";
            dbParamters.CommandType = System.Data.CommandType.StoredProcedure;
            dbParamters.ProcParamters = "@CommID,@UserCode,@StartDate,@EndDate,@FlagKeyAll";
            dbParamters.Add("CommID", CommID, System.Data.SqlDbType.Int);
            dbParamters.Add("UserCode", UserCode, 20);
            dbParamters.Add("StartDate", StartDate, System.Data.SqlDbType.DateTime);
            dbParamters.Add("EndDate", EndDate, System.Data.SqlDbType.DateTime);
            dbParamters.Add("FlagKeyAll", FlagKeyAll, 20);
            DataTable dtab = DAccess.DataTable(dbParamters);
            Dispose();
            return dtab;
        }





        #endregion
        //费用日报表E

        //费用票据表S
        #region

        /// <summary>
        /// 【会所】费用票据表 插入
        /// </summary>
        /// <returns></returns>
        public void Club_ConsumeListDaily_Bill_Insert(
            int CommID,		//	int(4)	物业公司ID
            string SearchUserCode,	//	varchar(20)	操作员条件 Foxtable 操作员条件全为*
            string StartDate,	//	datetime(8)	开始时间
            string EndDate,	//	datetime(8)	结束时间
            long BillTypeID,	//	bigint(8)	票据类型
            int BillNum,	//	int(4)	本期领用
            decimal BillAmount,	//	money(8)	票据金额
            int BillUseCase,	//	int(4)	使用情况
            int IsRevo,	//	smallint(2)	验收标记1已验收
            string BillsSigns		//	ntext(16)	备忘		
             )
        {
            // Inserts one bill row per call through Proc_Club_ConsumeListDaily_Bill_Insert, keyed
            // by community, operator condition, date range and BillTypeID.
            KernelDev.DataAccess.DbParamters dbParamters = new KernelDev.DataAccess.DbParamters();
            dbParamters.CommandText = "Proc_Club_ConsumeListDaily_Bill_Insert";
            dbParamters.CommandType = System.Data.CommandType.StoredProcedure;
            dbParamters.ProcParamters = "@CommID,@SearchUserCode,@StartDate,@EndDate,@BillTypeID,@BillNum,@BillAmount,@BillUseCase,@IsRevo,@BillsSigns";
            dbParamters.Add("CommID", CommID, System.Data.SqlDbType.Int);
            dbParamters.Add("SearchUserCode", SearchUserCode, 20);
            dbParamters.Add("StartDate", StartDate, System.Data.SqlDbType.DateTime);
            dbParamters.Add("EndDate", EndDate, System.Data.SqlDbType.DateTime);
            dbParamters.Add("BillTypeID", BillTypeID, System.Data.SqlDbType.BigInt);
            // BillNum and BillUseCase are sent as Int, while BillAmount is sent as Decimal.
            dbParamters.Add("BillNum", BillNum, System.Data.SqlDbType.Int);
            dbParamters.Add("BillAmount", BillAmount, System.Data.SqlDbType.Decimal);
            dbParamters.Add("BillUseCase", BillUseCase, System.Data.SqlDbType.Int);
            // IsRevo is an int in C# but typed SmallInt here, so it must stay within -32768 to
            // 32767.
            dbParamters.Add("IsRevo", IsRevo, System.Data.SqlDbType.SmallInt);
            // BillsSigns uses the NText type rather than a length, so it carries no size limit
            // from this call.
            dbParamters.Add("BillsSigns", BillsSigns, System.Data.SqlDbType.NText);

            DAccess.Excute(dbParamters);
            Dispose();
        }

        /// <summary>
        /// 【会所】费用票据表 分页
        /// </summary>
        /// <param name="pageCount">总页数</param>
        /// <param name="Counts">总记录数</param>
        /// <param name="SQLEx">扩展SQL</param>
        /// <param name="PageNo">当前页</param>
        /// <param name="PageSize">每页的记录数</param>
        /// <returns>一个已指定当前页应该显示数据的数据集</returns>
        public DataTable Club_ConsumeListDaily_Bill_CutPage(out int pageCount, out int Counts,
            string SQLEx, int PageNo, int PageSize)
        {
            // Pages over view_Club_ConsumeListDaily_Bill_Filter using IID as the primary and page
            // key, Sort 0.
            DataTable DT = null;
            // 获取分页数据表
            string Tables = "view_Club_ConsumeListDaily_Bill_Filter";
            string FieldList = "*";
            string PrimaryKey = "IID";
            int Sort = 0;
            string Condition = "";
            string PageKey = "IID";	// 页码索引
            int flg = 0;
            // The same leading-space rule as the other paging methods applies to SQLEx here.
            Condition = " " + SQLEx;
            DT = GetProcCutPages(out Counts, out pageCount, Tables, FieldList, PageSize, PageNo,
                PrimaryKey, Sort, Condition, PageKey, flg);
            return DT;
        }

        /// <summary>
        /// 【会所】【住宅】费用票据表 消费小票查询
        /// </summary>
        /// <returns></returns>
        public DataTable Club_ConsumeListDaily_Bill_Filter(string SQLEx)
        {
            // 用存储过程查询

            KernelDev.DataAccess.DbParamters dbParamters = new KernelDev.DataAccess.DbParamters();
            // Same single-parameter shape as Club_ConsumeListDaily_Base_Filter, but it calls the
            // bill procedure.
            dbParamters.CommandText = "Proc_Club_ConsumeListDaily_Bill_Filter";
            dbParamters.CommandType = System.Data.CommandType.StoredProcedure;
            dbParamters.ProcParamters = "@SQLEx";
            dbParamters.Add("SQLEx", SQLEx, 1000);
            DataTable tab = DAccess.DataTable(dbParamters);
            Dispose();
            return tab;
        }

        /// <summary>
        /// 删除 【会所】费用票据表主表  按当前操作员的
        /// </summary>
        /// <returns></returns>
        public void Club_ConsumeListDaily_Bill_DeleteMain(int CommID, string SearchUserCode)
        {
            // Removes bill main rows for one community and operator code; the same pair of keys is
            // used by the daily-report DeleteMain above.
            KernelDev.DataAccess.DbParamters dbParamters = new KernelDev.DataAccess.DbParamters();
            dbParamters.CommandText = "Proc_Club_ConsumeListDaily_Bill_DeleteMain";
            dbParamters.CommandType = System.Data.CommandType.StoredProcedure;
            dbParamters.ProcParamters = "@CommID,@SearchUserCode";
            dbParamters.Add("CommID", CommID,System.Data.SqlDbType.Int);
            dbParamters.Add("SearchUserCode", SearchUserCode, 20);
            DAccess.Excute(dbParamters);
            Dispose();
        }




        #endregion
        //费用票据表E

        //-----住宅 会所都共享S-----
        /// <summary>
        /// 会所 会住宅共享 【费用日报】费用票据汇总表 添加
        /// </summary>
        /// <param name="Item"></param>
        /// <returns></returns>
        public void Club_ConsumeListDailyBill_Base_Insert(
            ref DBComTables.Charges.TbHSPRCustDaily Item
            )
        {
            // Uses the RDAHSPRCustDaily builder from the Charges namespace, so this club method
            // writes through the same item type, TbHSPRCustDaily, as the residential code.
            RuleDataAchieve.Charges.RDAHSPRCustDaily rda = new RuleDataAchieve.Charges.RDAHSPRCustDaily();
            rda.Item = Item;
            // The Insert enum builds the command from whatever fields the caller set on Item.
            KernelDev.DataAccess.DbParamters dbParamters = rda.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
            DAccess.Excute(dbParamters);
            Dispose();
        }


        /// <summary>
        /// 会所 会住宅共享 【费用日报】费用票据汇总表 修改
        /// </summary>
        /// <param name="Item"></param>
        /// <returns></returns>
        public void Club_ConsumeListDailyBill_Base_Update(
            ref DBComTables.Charges.TbHSPRCustDaily Item
            )
        {
            // Same pattern as the insert, with the Update enum; which fields locate the row is
            // decided inside the RDA.
            RuleDataAchieve.Charges.RDAHSPRCustDaily rda = new RuleDataAchieve.Charges.RDAHSPRCustDaily();
            rda.Item = Item;
            KernelDev.DataAccess.DbParamters dbParamters = rda.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
            DAccess.Excute(dbParamters);
            Dispose();
        }


        /// <summary>
        /// 会所 会住宅共享 【费用日报】费用票据汇总表 删除
        /// </summary>
        /// <param name="DailyID"></param>
        /// <returns></returns>
        public void Club_ConsumeListDailyBill_Base_Delete(
            long DailyID
            )
        {
            // Only DailyID is set on the RDA's own Item; other fields keep their constructor
            // defaults.
            RuleDataAchieve.Charges.RDAHSPRCustDaily rda = new RuleDataAchieve.Charges.RDAHSPRCustDaily();
            rda.Item.DailyID = DailyID;
            KernelDev.DataAccess.DbParamters dbParamters = rda.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            DAccess.Excute(dbParamters);
            Dispose();
        }


        /// <summary>
        /// 会所 会住宅共享 【费用日报】费用票据汇总表信息（新系统替代）
        /// </summary>
        /// <param name="Item"></param>
        /// <returns></returns>
        public System.Data.DataTable Club_ConsumeListDailyBill_Base_Filter(
            ref DBComTables.Charges.TbHSPRCustDaily Item
            )
        {
            // Filter query built from the caller's Item; the returned table is read before
            // Dispose.
            RuleDataAchieve.Charges.RDAHSPRCustDaily rda = new RuleDataAchieve.Charges.RDAHSPRCustDaily();
            rda.Item = Item;
            KernelDev.DataAccess.DbParamters dbParamters = rda.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            System.Data.DataTable tab = DAccess.DataTable(dbParamters);
            Dispose();
            return tab;
        }

        /// <summary>
        /// Returns a single number read from the GetMaxNum query of RDAHSPRCustDaily for one
        /// community and an extra SQL fragment.
        /// </summary>
        private long Club_ConsumeListDailyBill_GetMaxNum(int CommID, string strSQL)
        {
            long ls_Num = 0;
            RuleDataAchieve.Charges.RDAHSPRCustDaily rda = new RuleDataAchieve.Charges.RDAHSPRCustDaily();
            // CommID and SQLEx are the only Item fields set, so the query sees only these two
            // inputs.
            rda.Item.CommID = CommID;
            rda.Item.SQLEx = strSQL;

            KernelDev.DataAccess.DbParamters dbParamters = rda.SQLParamters(RuleDataAchieve.DbParamtersEnum.GetMaxNum);

            System.Data.DataTable mytable = DAccess.DataTable(dbParamters);
            // With no rows, ls_Num stays 0 and 0 is returned.
            if (mytable.Rows.Count > 0)
            {
                try
                {
                    // The first cell is turned into text and then into a long. A cell of 1234
                    // gives "1234" and then 1234. A DBNull cell gives "", which Convert.ToInt64
                    // rejects; that exception is caught, so 0 is returned.
                    ls_Num = Convert.ToInt64(mytable.Rows[0][0].ToString());
                }
                catch
                {
                }
            }
            // Only the local table is disposed here; unlike the public methods, this one does not
            // call this object's Dispose.
            mytable.Dispose();
            return ls_Num;
        }

        /// <summary>
        /// 会所 会住宅共享 【费用日报】费用票据汇总表信息 查询（分页store）
        /// </summary>
        /// <param name="pageCount">总页数</param>
        /// <param name="Counts">总记录数</param>
        /// <param name="SQLEx">扩展SQL</param>
        /// <param name="PageNo">当前页</param>
        /// <param name="PageSize">每页的记录数</param>
        /// <returns></returns>
        public DataTable Club_ConsumeListDailyBill_CutPage(out int pageCount, out int Counts,
            string SQLEx, int PageNo, int PageSize)
        {
            // Pages over view_Club_ConsumeListDailyBill_Filter keyed on DailyID with Sort 0, the
            // same shape as the daily report paging method.
            DataTable DT = null;
            // 获取分页数据表
            string Tables = "view_Club_ConsumeListDailyBill_Filter";
            string FieldList = "*";
            string PrimaryKey = "DailyID";
            int Sort = 0;
            string Condition = "";
            string PageKey = "DailyID";	// 页码索引
            int flg = 0;
            Condition = " " + SQLEx;
            // As elsewhere, Counts comes before pageCount and PageSize before PageNo in this call.
            DT = GetProcCutPages(out Counts, out pageCount, Tables, FieldList, PageSize, PageNo,
                PrimaryKey, Sort, Condition, PageKey, flg);
            return DT;
        }



        /// <summary>
        /// 会所 会住宅共享 【费用日报】费用票据汇总表 批量删除,按当前操作员
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="UserCode"></param>
        /// <returns></returns>
        public void Club_ConsumeListDailyBill_Base_DeleteMain(
            int CommID,
            string UserCode)
        {
            // Sets CommID and UserCode on the RDA item and runs DeleteMain, so the delete is
            // limited to one operator's rows within the community.
            RuleDataAchieve.Charges.RDAHSPRCustDaily rda = new RuleDataAchieve.Charges.RDAHSPRCustDaily();
            rda.Item.CommID = CommID;
            rda.Item.UserCode = UserCode;
            KernelDev.DataAccess.DbParamters dbParamters = rda.SQLParamters(RuleDataAchieve.DbParamtersEnum.DeleteMain);
            DAccess.Excute(dbParamters);
            Dispose();
        }

        /// <summary>
        /// 会所 会住宅共享 【费用日报】费用票据汇总表 批量删除
        /// </summary>
        /// <param name="CommID"></param>
        /// <returns></returns>
        public void Club_ConsumeListDailyBill_Base_DeleteMain(
            int CommID)
        {
            // Same DeleteMain command as the overload above, but only CommID is set, so UserCode
            // keeps the RDA's default value; the C# compiler picks between the two overloads by
            // argument count.
            RuleDataAchieve.Charges.RDAHSPRCustDaily rda = new RuleDataAchieve.Charges.RDAHSPRCustDaily();
            rda.Item.CommID = CommID;
            KernelDev.DataAccess.DbParamters dbParamters = rda.SQLParamters(RuleDataAchieve.DbParamtersEnum.DeleteMain);
            DAccess.Excute(dbParamters);
            Dispose();
        }

        /// <summary>
        /// 会所 会住宅共享 【费用日报】费用票据汇总表信息（新系统替代）
        /// </summary>
        /// <returns></returns>
        public System.Data.DataTable Club_ConsumeListDailyBill_CreFilter(
            int CommID,		//	int(4)	物业公司ID
            string UserCode,	//	varchar(20)	操作员
            string ChargeMode,	//	varchar(20)	收款方式
            long CustTypeID,	//	bigint(8)	客户代码
            long ChargeTypeID,	//	bigint(8)
            string StateDate,	//	datetime(8)	开始时间
            string EndDate,	//	datetime(8)	结束时间
            string FlagKeyAll,	//	varchar(20)	备用字段 统一传*号
            int IDel			//	int(4)	已过人工删除的1不显示
            )
        {

            // Sends nine values to Proc_Club_ConsumeListDailyBill_CreFilter and returns the
            // resulting table. The CustTypeID and ChargeTypeID values are sent as BigInt.
            KernelDev.DataAccess.DbParamters dbParamters = new KernelDev.DataAccess.DbParamters();
            dbParamters.CommandText = "Proc_Club_ConsumeListDailyBill_CreFilter";
            dbParamters.CommandType = System.Data.CommandType.StoredProcedure;
            dbParamters.ProcParamters = "@CommID,@UserCode,@ChargeMode,@CustTypeID,@ChargeTypeID,@StateDate,@EndDate,@FlagKeyAll,@IDel";
            dbParamters.Add("CommID", CommID, System.Data.SqlDbType.Int);
            dbParamters.Add("UserCode", UserCode, 20);
            dbParamters.Add("ChargeMode", ChargeMode, 20);
            dbParamters.Add("CustTypeID", CustTypeID, System.Data.SqlDbType.BigInt);
            dbParamters.Add("ChargeTypeID", ChargeTypeID, System.Data.SqlDbType.BigInt);
            // The start date goes under the name StateDate, matching the parameter name in the
            // ProcParamters string, not StartDate as in the other methods.
            dbParamters.Add("StateDate", StateDate, System.Data.SqlDbType.DateTime);
            dbParamters.Add("EndDate", EndDate, System.Data.SqlDbType.DateTime);
            dbParamters.Add("FlagKeyAll", FlagKeyAll, 20);
            // IDel is sent as Int, and it is the only value here that AdvanceCreFilter below does
            // not send.
            dbParamters.Add("IDel", IDel, System.Data.SqlDbType.Int);
            System.Data.DataTable tab = DAccess.DataTable(dbParamters);
            Dispose();
            return tab;
        }

        /// <summary>
        /// 会所 会住宅共享 【费用日报】费用票据汇总表信息（新系统替代）
        /// </summary>
        /// <returns></returns>
        public System.Data.DataTable Club_ConsumeListDailyBill_AdvanceCreFilter(
            int CommID,		//	int(4)	物业公司ID
            string UserCode,	//	varchar(20)	操作员
            string ChargeMode,	//	varchar(20)	收款方式
            long CustTypeID,	//	bigint(8)	客户代码
            long ChargeTypeID,	//	bigint(8)
            string StateDate,	//	datetime(8)	开始时间
            string EndDate,	//	datetime(8)	结束时间
            string FlagKeyAll//	varchar(20)	备用字段 统一传*号
            )
        {

            // Same as CreFilter without IDel, calling
            // Proc_Club_ConsumeListDailyBill_AdvanceCreFilter with the same eight values in the
            // same order.
            KernelDev.DataAccess.DbParamters dbParamters = new KernelDev.DataAccess.DbParamters();
            dbParamters.CommandText = "Proc_Club_ConsumeListDailyBill_AdvanceCreFilter";
            dbParamters.CommandType = System.Data.CommandType.StoredProcedure;
            dbParamters.ProcParamters = "@CommID,@UserCode,@ChargeMode,@CustTypeID,@ChargeTypeID,@StateDate,@EndDate,@FlagKeyAll";
            dbParamters.Add("CommID", CommID, System.Data.SqlDbType.Int);
            dbParamters.Add("UserCode", UserCode, 20);
            dbParamters.Add("ChargeMode", ChargeMode, 20);
            dbParamters.Add("CustTypeID", CustTypeID, System.Data.SqlDbType.BigInt);
            dbParamters.Add("ChargeTypeID", ChargeTypeID, System.Data.SqlDbType.BigInt);
            dbParamters.Add("StateDate", StateDate, System.Data.SqlDbType.DateTime);
            dbParamters.Add("EndDate", EndDate, System.Data.SqlDbType.DateTime);
            dbParamters.Add("FlagKeyAll", FlagKeyAll, 20);
            // The procedure's table is captured before Dispose and then returned unchanged.
            System.Data.DataTable tab = DAccess.DataTable(dbParamters);
            Dispose();
            return tab;
        }

        //-----住宅 会所都共享E-----
    }
}

/*
 * JDE voucher heads, entries, cancellation files and agency commission rows are created, filtered,
 * paged and flagged here through stored procedures and paged views. Most methods build a
 * DbParamters by hand: a procedure name, a comma-separated ProcParamters list, and one Add per
 * name. They then run it with DAccess.Excute for writes or DAccess.DataTable for reads, and call
 * Dispose afterwards. The head insert/update works differently: it prepares the call, registers an
 * @VID output, executes, and reads VID back. The five CutPage methods never call Dispose; each
 * hands a view name, sort field, sort type and key column, plus the caller's where-text, to
 * GetProcCutPages.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using RuleDataAchieve;
using KernelDev.DataAccess;

namespace BusinessRule
{
    public partial class VelneRo
    {
        #region JDEVoucher_Head
        /// <summary>
        /// 主表插入更新接口
        /// </summary>
        /// <param name="OrganCode">凭证生成公司代字</param>
        /// <param name="CommID">公司ID</param>
        /// <param name="UserCode">制单人编号</param>
        /// <param name="StartDate">起始日期</param>
        /// <param name="EndDate">结束时间</param>
        /// <param name="Company">账套</param>
        /// <param name="Voucher_Type">凭证类型：0为费用计提凭证，1=佣金计提凭证,2=费用付款凭证,3=佣金付款凭证</param>
        /// <param name="Fiscal_Year">会计年度</param>
        /// <param name="Accounting_Period">会计月份</param>
        /// <param name="Enter">录入人编号</param>
        /// <returns></returns>
        public Int64 JDEVoucher_Head_InsUpdateDetail(string OrganCode, int CommID, string UserCode, string StartDate, string EndDate, string Company, string Voucher_Type, string Fiscal_Year, string Accounting_Period, string PreparedDate, Int64 Voucher_ID, string Enter, int IsComm)
        {
            Int64 VID = 0;

            DbParamters Param = new DbParamters();
            Param.CommandText = "Proc_JDEVoucher_Head_InsUpdateDetail";
            Param.CommandType = CommandType.StoredProcedure;
            // The name list is built in two statements, and the second starts with a comma, so the
            // joined string reads ...,@Accounting_Period,@PreparedDate,... with no gap. Each name
            // in it has a matching Add below, in the same order.
            Param.ProcParamters = "@OrganCode,@CommID,@UserCode,@StartDate,@EndDate,@Company,@Voucher_Type,@Fiscal_Year,@Accounting_Period";
            Param.ProcParamters += ",@PreparedDate,@Voucher_ID,@Enter,@IsComm";
            // Text values are added with a numeric third argument and typed values with an
            // explicit SqlDbType. StartDate and EndDate arrive as strings but are declared
            // DateTime rather than text.
            Param.Add("OrganCode", OrganCode, 20);
            Param.Add("CommID", CommID, SqlDbType.Int);
            Param.Add("UserCode", UserCode, 20);
            Param.Add("StartDate", StartDate, SqlDbType.DateTime);
            Param.Add("EndDate", EndDate, SqlDbType.DateTime);
            Param.Add("Company", Company, 100);
            Param.Add("Voucher_Type", Voucher_Type, 20);
            Param.Add("Fiscal_Year", Fiscal_Year, 10);
            Param.Add("Accounting_Period", Accounting_Period, 10);
            Param.Add("PreparedDate", PreparedDate, 30);
            // Voucher_ID is an input only; the value this method returns comes from the separate
            // @VID output registered below.
            Param.Add("Voucher_ID", Voucher_ID, SqlDbType.BigInt);
            Param.Add("Enter", Enter, 20);
            Param.Add("IsComm", IsComm, SqlDbType.SmallInt);

            // Unlike the other methods, this one does not pass Param straight to Excute or
            // DataTable. It prepares the call first and then registers @VID as a BigInt output.
            DAccess.PrepareCall(Param);
            DAccess.RegisterOutParameter("@VID", SqlDbType.BigInt, 0);

            // The argument-less DataTable call runs the prepared command after the output is
            // registered. The table it returns is not used; the call is only there to execute the
            // command.
            DataTable dt = DAccess.DataTable();
            // VID is read only after execution, and it is looked up as "VID" without the @ used
            // when it was registered.
            VID = DAccess.GetInt64("VID");

            Dispose();

            return VID;
        }
        /// <summary>
        /// 分录筛选接口
        /// </summary>
        /// <param name="SQLEx">筛选字段</param>
        /// <param name="Cols">筛选列</param>
        /// <param name="IsComm">是否为佣金凭证 0为否 1为是</param>
        /// <returns>数据表</returns>
        public DataTable JDEVoucher_Entry_Filter(string SQLEx, string Cols, int IsComm)
        {
            DbParamters Param = new DbParamters();
            Param.CommandText = "Proc_JDEVoucher_Entry_Filter";
            Param.CommandType = CommandType.StoredProcedure;
            Param.ProcParamters = "@SQLEx,@Cols,@IsComm";
            // SQLEx and Cols are passed through as text to the procedure and are not checked or
            // parsed here. IsComm goes as SmallInt.
            Param.Add("SQLEx", SQLEx, 1000);
            Param.Add("Cols", Cols, 1000);
            Param.Add("IsComm", IsComm, SqlDbType.SmallInt);
            DataTable dt = DAccess.DataTable(Param);
            Dispose();
            return dt;
        }
        /// <summary>
        /// 生成凭证分录数据 分页
        /// </summary>
        /// <param name="pageCount"> 总页码</param>
        /// <param name="Counts">总记录数</param>
        /// <param name="SQLEx">Where语句</param>
        /// <param name="PageNo">当前页码</param>
        /// <param name="PageSize">每页记录数</param>
        /// <returns>数据表</returns>
        public DataTable JDEVoucher_Entry_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            string TableName = "view_JDEVoucher_Entry_Filter";
            string ps_FldName = "*";
            // The sort field is Entry_ID while the key column is IID, unlike the head pager where
            // both are VID.
            string OrderfldName = "Entry_ID";
            int OrderType = 0; // 排序类型   0=为不排序 1=为升序 2=为降序
            string strWhere = "";
            string ID = "IID";
            // 排序类型 0=为单字段排序 1=为多字段排序
            int SortType = 0;

            // One leading space is put in front of SQLEx; a null SQLEx leaves strWhere as just
            // that space.
            StringBuilder sbSQLEx = new StringBuilder();
            sbSQLEx.Append(" ");
            sbSQLEx.Append(SQLEx);

            strWhere = sbSQLEx.ToString();

            // GetProcCutPages takes Counts before pageCount and PageSize before PageNo, the
            // reverse of this method's signature; the outs are filled by that call.
            dt = GetProcCutPages(out Counts, out pageCount, TableName, ps_FldName,
                PageSize, PageNo, OrderfldName, OrderType, strWhere, ID, SortType);
            return dt;
        }
        /// <summary>
        /// 付款到JDE凭证后发送邮件
        /// </summary>
        public void JDEVoucher_Send_Insert(string VoucherID, string VouVersionSec, string Receiver, string VouContent)
        {
            DbParamters Param = new DbParamters();
            Param.CommandText = "Proc_JDEVoucher_Send_Insert";
            Param.CommandType = CommandType.StoredProcedure;
            Param.ProcParamters = "@VoucherID,@VouVersionSec,@Receiver,@VouContent";
            Param.Add("VoucherID", VoucherID, 40);
            Param.Add("VouVersionSec", VouVersionSec, 20);
            Param.Add("Receiver", Receiver, 20);
            // VouContent is the only NText parameter in this file and is added with a type instead
            // of the numeric third argument the other strings use.
            Param.Add("VouContent", VouContent, SqlDbType.NText);

            DAccess.Excute(Param);

            Dispose();
        }
        /// <summary>
        /// 更改发送标识
        /// </summary>
        /// <param name="VID">主键ID</param>
        public void JDEVoucher_Head_UpdateIsSend(Int64 VID)
        {
            DbParamters Param = new DbParamters();
            Param.CommandText = "Proc_JDEVoucher_Head_UpdateIsSend";
            Param.CommandType = CommandType.StoredProcedure;
            Param.ProcParamters = "@VID";
            // Only the key is sent; the flag's new value is decided inside
            // Proc_JDEVoucher_Head_UpdateIsSend.
            Param.Add("VID", VID, SqlDbType.BigInt);

            DAccess.Excute(Param);

            Dispose();
        }
        /// <summary>
        /// 主表筛选接口
        /// </summary>
        /// <param name="SQLEx">筛选字段</param>
        /// <returns>数据表</returns>
        public DataTable JDEVoucher_Head_Filter(string SQLEx)
        {
            DbParamters Param = new DbParamters();
            Param.CommandText = "Proc_JDEVoucher_Head_Filter";
            Param.CommandType = CommandType.StoredProcedure;
            Param.ProcParamters = "@SQLEx";
            Param.Add("SQLEx", SQLEx, 1000);

            // The result table is taken from DAccess before Dispose runs and is then returned to
            // the caller.
            DataTable dt = DAccess.DataTable(Param);

            Dispose();
            return dt;
        }
        /// <summary>
        /// 生成凭证主表数据 分页
        /// </summary>
        /// <param name="pageCount"> 总页码</param>
        /// <param name="Counts">总记录数</param>
        /// <param name="SQLEx">Where语句</param>
        /// <param name="PageNo">当前页码</param>
        /// <param name="PageSize">每页记录数</param>
        /// <returns>数据表</returns>
        public DataTable JDEVoucher_Head_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            string TableName = "view_JDEVoucher_Head_Filter";
            string ps_FldName = "*";
            string OrderfldName = "VID";	// 排序字段（必须是数据库中的真实字段名）
            int OrderType = 0; // 排序类型   0=为不排序 1=为升序 2=为降序
            string strWhere = "";
            string ID = "VID";
            // 排序类型 0=为单字段排序 1=为多字段排序
            int SortType = 0;

            StringBuilder sbSQLEx = new StringBuilder();
            sbSQLEx.Append(" ");
            sbSQLEx.Append(SQLEx);

            strWhere = sbSQLEx.ToString();

            dt = GetProcCutPages(out Counts, out pageCount, TableName, ps_FldName,
                PageSize, PageNo, OrderfldName, OrderType, strWhere, ID, SortType);
            return dt;
        }
        #endregion

        #region JDEVoucherFiles_Head
        /// <summary>
        /// 取消并做沖銷筛选接口
        /// </summary>
        /// <param name="SQLEx">筛选字段</param>
        /// <returns>数据表</returns>
        public DataTable JDEVoucherFiles_Head_Filter(string SQLEx)
        {
            DbParamters Param = new DbParamters();
            Param.CommandText = "Proc_JDEVoucherFiles_Head_Filter";
            Param.CommandType = CommandType.StoredProcedure;
            Param.ProcParamters = "@SQLEx";
            Param.Add("SQLEx", SQLEx, 1000);

            // This has the same shape as JDEVoucher_Head_Filter but reads through
            // Proc_JDEVoucherFiles_Head_Filter.
            DataTable dt = DAccess.DataTable(Param);

            Dispose();
            return dt;
        }
        /// <summary>
        /// 取消並做沖銷凭证主表数据 分页
        /// </summary>
        /// <param name="pageCount"> 总页码</param>
        /// <param name="Counts">总记录数</param>
        /// <param name="SQLEx">Where语句</param>
        /// <param name="PageNo">当前页码</param>
        /// <param name="PageSize">每页记录数</param>
        /// <returns>数据表</returns>
        public DataTable JDEVoucherFiles_Head_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            string TableName = "view_JDEVoucherFiles_Head_Filter";
            string ps_FldName = "*";
            string OrderfldName = "VID";	// 排序字段（必须是数据库中的真实字段名）
            // Only this pager in the file passes OrderType 1; the other four pass 0.
            int OrderType = 1; // 排序类型   0=为不排序 1=为升序 2=为降序
            string strWhere = "";
            string ID = "VID";
            // 排序类型 0=为单字段排序 1=为多字段排序
            int SortType = 0;

            StringBuilder sbSQLEx = new StringBuilder();
            sbSQLEx.Append(" ");
            sbSQLEx.Append(SQLEx);

            strWhere = sbSQLEx.ToString();

            dt = GetProcCutPages(out Counts, out pageCount, TableName, ps_FldName,
                PageSize, PageNo, OrderfldName, OrderType, strWhere, ID, SortType);
            return dt;
        }
        /// <summary>
        /// 生成并做沖銷凭证分录数据 分页
        /// </summary>
        /// <param name="pageCount"> 总页码</param>
        /// <param name="Counts">总记录数</param>
        /// <param name="SQLEx">Where语句</param>
        /// <param name="PageNo">当前页码</param>
        /// <param name="PageSize">每页记录数</param>
        /// <returns>数据表</returns>
        public DataTable JDEVoucherFiles_Entry_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            string TableName = "view_JDEVoucherFiles_Entry_Filter";
            string ps_FldName = "*";
            string OrderfldName = "Entry_ID";
            int OrderType = 0; // 排序类型   0=为不排序 1=为升序 2=为降序
            string strWhere = "";
            // Like JDEVoucher_Entry_CutPage, this sorts by Entry_ID but uses IID as the key
            // column, only over the files view.
            string ID = "IID";
            // 排序类型 0=为单字段排序 1=为多字段排序
            int SortType = 0;

            StringBuilder sbSQLEx = new StringBuilder();
            sbSQLEx.Append(" ");
            sbSQLEx.Append(SQLEx);

            strWhere = sbSQLEx.ToString();

            dt = GetProcCutPages(out Counts, out pageCount, TableName, ps_FldName,
                PageSize, PageNo, OrderfldName, OrderType, strWhere, ID, SortType);
            return dt;
        }
        /// <summary>
        /// 更改删除发送标识
        /// </summary>
        /// <param name="VID">主键ID</param>
        public void JDEVoucherFiles_Head_UpdateIsDelSend(Int64 VID, string CancelReason, string DelUserCode, string CancelDate)
        {
            DbParamters Param = new DbParamters();
            Param.CommandText = "Proc_JDEVoucherFiles_Head_UpdateIsDelSend";
            Param.CommandType = CommandType.StoredProcedure;
            // VID selects the head, and the cancellation reason, user code and date go with it.
            // CancelDate arrives as a string and is declared DateTime, like the other date
            // parameters here.
            Param.ProcParamters = "@VID,@CancelReason,@DelUserCode,@CancelDate";
            Param.Add("VID", VID, SqlDbType.BigInt);
            Param.Add("CancelReason", CancelReason, 50);
            Param.Add("DelUserCode", DelUserCode, 20);
            Param.Add("CancelDate", CancelDate, SqlDbType.DateTime);

            DAccess.Excute(Param);

            Dispose();
        }
        /// <summary>
        /// 凭证月份筛选数据
        /// </summary>
        /// <param name="CommID">公司ID</param>
        /// <returns>数据表</returns>
        public DataTable JDEVoucherFiles_Head_MonthFileter(int CommID, string StartDate, string EndDate)
        {
            // Unlike the SQLEx-based filters, this one takes structured inputs: a company ID and a
            // date range sent as DateTime parameters.
            DbParamters Param = new DbParamters();
            Param.CommandText = "Proc_JDEVoucherFiles_Head_MonthFileter";
            Param.CommandType = CommandType.StoredProcedure;
            Param.ProcParamters = "@CommID,@StartDate,@EndDate";
            Param.Add("CommID", CommID, SqlDbType.Int);
            Param.Add("StartDate", StartDate, SqlDbType.DateTime);
            Param.Add("EndDate", EndDate, SqlDbType.DateTime);
            DataTable dt = DAccess.DataTable(Param);
            Dispose();
            return dt;
        }
        #endregion

        #region  付款到 JDE 房屋中介凭证表
        /// <summary>
        /// 付款到 JDE 房屋中介凭证表 筛选接口
        /// </summary>
        /// <param name="SQLEx">筛选字段</param>
        /// <returns>数据表</returns>
        public DataTable JDEVoucher_FeesDailyCorpCommiss_Filter(string SQLEx)
        {
            DbParamters Param = new DbParamters();
            Param.CommandText = "Proc_JDEVoucher_FeesDailyCorpCommiss_Filter";
            Param.CommandType = CommandType.StoredProcedure;
            Param.ProcParamters = "@SQLEx";
            Param.Add("SQLEx", SQLEx, 1000);

            DataTable dt = DAccess.DataTable(Param);

            Dispose();
            return dt;
        }
        /// <summary>
        /// 付款到 JDE 房屋中介凭证表数据 分页
        /// </summary>
        /// <param name="pageCount"> 总页码</param>
        /// <param name="Counts">总记录数</param>
        /// <param name="SQLEx">Where语句</param>
        /// <param name="PageNo">当前页码</param>
        /// <param name="PageSize">每页记录数</param>
        /// <returns>数据表</returns>
        public DataTable JDEVoucher_FeesDailyCorpCommiss_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            // Rows are sorted by DailySNum but keyed by DailyID.
            string TableName = "view_JDEVoucher_FeesDailyCorpCommiss_Filter";
            string ps_FldName = "*";
            string OrderfldName = "DailySNum";	// 排序字段（必须是数据库中的真实字段名）
            int OrderType = 0; // 排序类型   0=为不排序 1=为升序 2=为降序
            string strWhere = "";
            string ID = "DailyID";
            // 排序类型 0=为单字段排序 1=为多字段排序
            int SortType = 0;

            StringBuilder sbSQLEx = new StringBuilder();
            sbSQLEx.Append(" ");
            sbSQLEx.Append(SQLEx);

            strWhere = sbSQLEx.ToString();

            dt = GetProcCutPages(out Counts, out pageCount, TableName, ps_FldName,
                PageSize, PageNo, OrderfldName, OrderType, strWhere, ID, SortType);
            return dt;
        }
        /// <summary>
        /// 付款到 JDE 房屋中介凭证表删除
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="UserCode"></param>
        public void JDEVoucher_FeesDailyCorpCommiss_DeleteMain(int CommID, string UserCode)
        {
            DbParamters Param = new DbParamters();
            Param.CommandText = "Proc_JDEVoucher_FeesDailyCorpCommiss_DeleteMain";
            Param.CommandType = CommandType.StoredProcedure;
            // Only CommID and UserCode are sent; no date range goes with this call, unlike
            // UpdateDaily and the detail insert below.
            Param.ProcParamters = "@CommID,@UserCode";
            Param.Add("CommID", CommID, SqlDbType.Int);
            Param.Add("UserCode", UserCode, 20);

            DAccess.Excute(Param);

            Dispose();
        }
        /// <summary>
        /// 付款到 JDE 房屋中介凭证表插入修改
        /// </summary>
        /// <param name="CommID">公司ID</param>
        /// <param name="StartDate">起始时间</param>
        /// <param name="EndDate">结束时间</param>
        /// <param name="CostID">费用类型</param>
        /// <param name="ChargeMode">费用扣除方式</param>
        /// <param name="UserCode">制单人</param>
        /// <param name="DailyType">保收佣金=0</param>
        /// <param name="FieldName">列名称</param>
        /// <param name="Amount">值</param>
        public void JDEVoucher_FeesDailyCorpCommiss_InsUpdateOne(int CommID, string StartDate, string EndDate, Int64 CostID,
                                   string ChargeMode, string UserCode, int DailyType,
                                   string FieldName, decimal Amount)
        {
            DbParamters Param = new DbParamters();
            Param.CommandText = "Proc_JDEVoucher_FeesDailyCorpCommiss_InsUpdateOne";
            Param.CommandType = CommandType.StoredProcedure;
            // Each call carries one FieldName and Amount pair, so setting several columns takes
            // one call per column. Amount is the only Decimal parameter in the file.
            Param.ProcParamters = "@CommID,@StartDate,@EndDate,@CostID,@ChargeMode";
            Param.ProcParamters += ",@UserCode,@DailyType,@FieldName,@Amount";
            Param.Add("CommID", CommID, SqlDbType.Int);
            Param.Add("StartDate", StartDate, SqlDbType.DateTime);
            Param.Add("EndDate", EndDate, SqlDbType.DateTime);
            Param.Add("CostID", CostID, SqlDbType.BigInt);
            Param.Add("ChargeMode", ChargeMode, 20);
            Param.Add("UserCode", UserCode, 20);
            // DailyType is sent as Int here but as SmallInt in
            // JDEVoucher_FeesDailyCorpCommissDetail_InsUpdate.
            Param.Add("DailyType", DailyType, SqlDbType.Int);
            Param.Add("FieldName", FieldName, 50);
            Param.Add("Amount", Amount, SqlDbType.Decimal);

            // Excute is used because nothing is read back; each write method in this region
            // follows it with Dispose.
            DAccess.Excute(Param);

            Dispose();
        }
        /// <summary>
        /// 付款到 JDE 房屋中介凭证表修无删缺保划改
        /// </summary>
        /// <param name="CommID">公司ID</param>
        /// <param name="UserCode">制单人</param>
        public void JDEVoucher_FeesDailyCorpCommiss_UpdateDaily(int CommID, string UserCode, string StartDate,
                                   string EndDate)
        {
            DbParamters Param = new DbParamters();
            Param.CommandText = "Proc_JDEVoucher_FeesDailyCorpCommiss_UpdateDaily";
            Param.CommandType = CommandType.StoredProcedure;
            // This takes the same CommID, UserCode and date range as the detail insert, but no
            // cost, field or amount values.
            Param.ProcParamters = "@CommID,@UserCode,@StartDate,@EndDate";
            Param.Add("CommID", CommID, SqlDbType.Int);
            Param.Add("UserCode", UserCode, 20);
            Param.Add("StartDate", StartDate, SqlDbType.DateTime);
            Param.Add("EndDate", EndDate, SqlDbType.DateTime);

            DAccess.Excute(Param);

            Dispose();
        }
        /// <summary>
        /// 付款到 JDE 房屋中介凭证表 明细(按起始日期)插入修改
        /// </summary>
        /// <param name="CommID">公司ID</param>
        /// <param name="StartDate">起始时间</param>
        /// <param name="EndDate">结束时间</param>
        /// <param name="DailyType">保收佣金=0</param>
        public void JDEVoucher_FeesDailyCorpCommissDetail_InsUpdate(int CommID, string SearchUserCode, string StartDate,
                                              string EndDate, int DailyType, int IsCommision, int FlagType, int IsHis)
        {
            DbParamters Param = new DbParamters();
            Param.CommandText = "Proc_JDEVoucher_FeesDailyCorpCommissDetail_InsUpdate";
            Param.CommandType = CommandType.StoredProcedure;
            // There are eight parameters; DailyType, IsCommision, FlagType and IsHis all go as
            // SmallInt, and SearchUserCode takes the place of UserCode used elsewhere.
            Param.ProcParamters = "@CommID,@SearchUserCode,@StartDate,@EndDate,@DailyType,@IsCommision,@FlagType,@IsHis";
            Param.Add("CommID", CommID, SqlDbType.Int);
            Param.Add("SearchUserCode", SearchUserCode, 20);
            Param.Add("StartDate", StartDate, SqlDbType.DateTime);
            Param.Add("EndDate", EndDate, SqlDbType.DateTime);
            Param.Add("DailyType", DailyType, SqlDbType.SmallInt);
            Param.Add("IsCommision", IsCommision, SqlDbType.SmallInt);
            Param.Add("FlagType", FlagType, SqlDbType.SmallInt);
            Param.Add("IsHis", IsHis, SqlDbType.SmallInt);

            DAccess.Excute(Param);

            Dispose();
        }
        #endregion
    }
}

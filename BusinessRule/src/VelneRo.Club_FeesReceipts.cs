/*
 * Wraps a set of stored procedures for club consumption records: reservations, bill-number
 * sequences, cashier queries, cost allocation, settlement receipts, offsets against prepaid money,
 * deposits and timed cards, and reverse settlement. Most methods follow one pattern: they fill a
 * fresh DbParamters with a procedure name, CommandType.StoredProcedure, a comma-separated
 * ProcParamters list and matching Add calls, run it through the instance's DAccess, read any
 * result, and then call Dispose(). The two receipt inserts and CheckRepeal instead use
 * PrepareCall, RegisterOutParameter, the argument-less DataTable() and a Get call, in that order,
 * to read an output parameter. The three CutPage methods skip DAccess and hand a view name, key
 * column, sort column and caller condition to GetProcCutPages. Nothing here checks arguments, so
 * values reach the procedures exactly as given.
 */
using System;
using System.Data;

using KernelDev.DataAccess;


namespace BusinessRule
{
    public partial class VelneRo
    {
        #region 预约降级功能续费预约模块
        /// <summary>
        /// 获取预约功能分页记录数
        /// </summary>
        /// <param name="pageCount">返回总页数</param>
        /// <param name="Counts">返回总记录数</param>
        /// <param name="SQLEx">额外添加的查询条件（始终以AND开头）</param>
        /// <param name="PageNo">页码</param>
        /// <param name="PageSize">每页显示记录个数</param>
        /// <returns></returns>
        public DataTable Club_ConsumeListReserve_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // Starts as null and is replaced by whatever GetProcCutPages returns; this method adds
            // no row check, so an empty page comes back exactly as the helper produced it.
            DataTable TmpTable = null;

            // Paging runs against this view, so any column named in SQLEx must exist in
            // view_Club_ConsumeListReserve_Filter.
            string TableName = "view_Club_ConsumeListReserve_Filter";             //数据表名
            string FieldList = "*";                                               //键码的顺序字段列表
            // ReserveID serves both as the unique key handed to the pager and as the sort column
            // below, so the rows on each page come out in ReserveID order.
            string IDField = "ReserveID";                                     //唯一标识字段名
            int Distinct = 0;                                                      //去重开关0：不去重1：去重  
            string Condition = "";                                                //额外添加的查询条件（始终以AND开头）
            string OrderCondition = "ReserveID";                              //额外添加的排序条件（始终以ASC或DESC结尾）
            int ShowRecordCount = 0;                                               //最多显示记录数控制

            // Condition becomes a single space followed by SQLEx. For example, SQLEx " AND
            // State=1" gives "  AND State=1". An empty or null SQLEx leaves just " ", because C#
            // string concatenation treats null as an empty string.
            Condition = " ";
            Condition += SQLEx;

            // GetProcCutPages takes the total record count before the page count, which is the
            // reverse of this method's own out parameters. It also takes PageSize before PageNo,
            // so swapping either pair would mix the values up.
            TmpTable = GetProcCutPages(out Counts, out pageCount, TableName, FieldList, PageSize, PageNo, IDField, Distinct, Condition, OrderCondition, ShowRecordCount);

            return TmpTable;
        }

        /// <summary>
        /// 更新主单预约功能信息
        /// </summary>
        /// <param name="CommID"></param>
        public void Club_ConsumeListReserve_UpStateMain(int CommID)
        {
            // Each call builds its own DbParamters, so parameters never carry over from one
            // procedure call to the next.
            DbParamters DbPara = new DbParamters();
            DbPara.CommandText = "Proc_Club_ConsumeListReserve_UpStateMain";
            DbPara.CommandType = CommandType.StoredProcedure;

            // ProcParamters names the parameters with an @ prefix, while Add uses the bare names.
            // The two must list the same parameters, so change them together.
            DbPara.ProcParamters = "@CommID";

            DbPara.Add("CommID", CommID, SqlDbType.Int);

            // Runs the procedure through Excute and reads nothing back. Dispose() is called only
            // after DAccess has finished, the same order used in every DAccess-based method in
            // this class.
            DAccess.Excute(DbPara);
            Dispose();
        }

        /// <summary>
        /// 判断预约是否已经存在预约订单
        /// </summary>
        /// <param name="OrganCode"></param>
        /// <param name="ConsumeType"></param>
        /// <param name="MerchID"></param>
        /// <param name="ReserveID"></param>
        /// <param name="ReserveDate"></param>
        /// <param name="KeepDate"></param>
        /// <returns></returns>
        public bool Club_ConsumeListReserve_FilterIsReserve(string OrganCode, int ConsumeType, long MerchID, long ReserveID, string ReserveDate, string KeepDate)
        {
            // Stays false unless the procedure returns at least one row. Only the row count
            // matters; no column is read.
            bool result = false;
            DbParamters DbPara = new DbParamters();
            DbPara.CommandText = "Proc_Club_ConsumeListReserve_FilterIsReserve";
            DbPara.CommandType = CommandType.StoredProcedure;

            DbPara.ProcParamters = "@OrganCode,@ConsumeType,@MerchID,@ReserveID,@ReserveDate,@KeepDate";

            // OrganCode is a string and is added with the numeric-argument overload (20) rather
            // than a SqlDbType, the same style used for the other string parameters in this class.
            DbPara.Add("OrganCode", OrganCode, 20);
            DbPara.Add("ConsumeType", ConsumeType, SqlDbType.SmallInt);
            DbPara.Add("MerchID", MerchID, SqlDbType.BigInt);
            DbPara.Add("ReserveID", ReserveID, SqlDbType.BigInt);
            // ReserveDate and KeepDate arrive as strings but are declared DateTime. No parsing
            // happens here, so text that cannot be converted fails only when the call runs.
            DbPara.Add("ReserveDate", ReserveDate, SqlDbType.DateTime);
            DbPara.Add("KeepDate", KeepDate, SqlDbType.DateTime);

            // The row count must be checked before Dispose() below. The table itself is not
            // returned.
            DataTable dtTmp = DAccess.DataTable(DbPara);
            if (dtTmp.Rows.Count > 0)
            {
                result = true;
            }
            Dispose();
            return result;
        }

        /// <summary>
        /// 预约续费次卡消费按钮调用
        /// </summary>
        /// <param name="ReserveID">预约ID</param>
        /// <param name="UserCode">当前操作员</param>
        /// <param name="ConsumeSCode"></param>
        public void Club_ConsumeListReserve_Open(long ReserveID, string UserCode, string ConsumeSCode)
        {
            // Runs the open procedure for a reservation and returns nothing, so the caller gets no
            // sign of the outcome other than an exception from the data layer.
            DbParamters DbPara = new DbParamters();
            DbPara.CommandText = "Proc_Club_ConsumeListReserve_Open";
            DbPara.CommandType = CommandType.StoredProcedure;

            DbPara.ProcParamters = "@ReserveID,@UserCode,@ConsumeSCode";

            DbPara.Add("ReserveID", ReserveID, SqlDbType.BigInt);
            DbPara.Add("UserCode", UserCode, 20);
            // ConsumeSCode is a string declared UniqueIdentifier, so it must hold text that
            // converts to a GUID.
            DbPara.Add("ConsumeSCode", ConsumeSCode, SqlDbType.UniqueIdentifier);

            DAccess.Excute(DbPara);
            Dispose();
        }
        #endregion

        #region 获取-设置开单序号的最大值
        /// <summary>
        /// 生成开单序号
        /// </summary>
        /// <param name="CommID">院区标识</param>
        /// <param name="BillType">单号类型</param>
        /// <param name="BillHead">前缀</param>
        /// <param name="BillTail">后缀</param>
        /// <returns></returns>
        public string Club_BillAuto_InsUpdate(int CommID, int BillType, string BillHead, string BillTail)
        {
            // Stays an empty string when the procedure returns no rows. Otherwise it takes the
            // first column of the first row.
            string result = "";
            DbParamters DbPara = new DbParamters();
            DbPara.CommandText = "Proc_Club_BillAuto_InsUpdate";
            DbPara.CommandType = CommandType.StoredProcedure;
            DbPara.ProcParamters = "@CommID,@BillType,@BillHead,@BillTail";
            DbPara.Add("CommID", CommID, SqlDbType.Int);
            DbPara.Add("BillType", BillType, SqlDbType.SmallInt);
            // BillHead and BillTail go in with the numeric overload (10), and the same four values
            // also feed Club_BillAuto_UpdateSNum.
            DbPara.Add("BillHead", BillHead, 10);
            DbPara.Add("BillTail", BillTail, 10);

            DataTable dtTmp = DAccess.DataTable(DbPara);
            if (dtTmp.Rows.Count > 0)
            {
                // Only the cell at row 0, column 0 is read and turned into text. A database NULL
                // there becomes an empty string, because DBNull.ToString() returns "", so callers
                // cannot tell it apart from the no-row case.
                result = dtTmp.Rows[0][0].ToString();
            }

            Dispose();
            return result;
        }

        /// <summary>
        /// 更新自动开单的序号
        /// </summary>
        /// <param name="CommID">院区标识</param>
        /// <param name="BillType">单号类型</param>
        /// <param name="BillHead">前缀</param>
        /// <param name="BillTail">后缀</param>
        public void Club_BillAuto_UpdateSNum(int CommID, int BillType, string BillHead, string BillTail)
        {
            // Takes the same four arguments with the same types and lengths as
            // Club_BillAuto_InsUpdate, but runs Proc_Club_BillAuto_UpdateSNum through Excute and
            // returns nothing.
            DbParamters DbPara = new DbParamters();
            DbPara.CommandText = "Proc_Club_BillAuto_UpdateSNum";
            DbPara.CommandType = CommandType.StoredProcedure;
            DbPara.ProcParamters = "@CommID,@BillType,@BillHead,@BillTail";
            DbPara.Add("CommID", CommID, SqlDbType.Int);
            DbPara.Add("BillType", BillType, SqlDbType.SmallInt);
            DbPara.Add("BillHead", BillHead, 10);
            DbPara.Add("BillTail", BillTail, 10);
            DAccess.Excute(DbPara);
            Dispose();
        }
        #endregion

        #region 收银台
        /// <summary>
        /// 获取支付账单
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="ConsumeID"></param>
        /// <returns></returns>
        public DataTable Club_Fees_ReceiveFilter(int CommID, long ConsumeID)
        {
            // Returns the procedure's table as it is, without checking rows, and takes the table
            // from DAccess before Dispose() runs.
            DbParamters DbPara = new DbParamters();
            DbPara.CommandText = "Proc_Club_Fees_ReceiveFilter";
            DbPara.CommandType = CommandType.StoredProcedure;

            DbPara.ProcParamters = "@CommID,@ConsumeID";
            DbPara.Add("CommID", CommID, SqlDbType.Int);
            DbPara.Add("ConsumeID", ConsumeID, SqlDbType.BigInt);

            DataTable dt = DAccess.DataTable(DbPara);
            Dispose();
            return dt;
        }

        /// <summary>
        /// 一卡通抵扣
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="FeesIDs"></param>
        /// <param name="IsOffset"></param>
        /// <param name="RenderType"></param>
        /// <returns></returns>
        public DataTable Club_Fees_ReceivePreAll(int CommID, string FeesIDs, int IsOffset, int RenderType)
        {
            // FeesIDs is a single string parameter of up to 4000 characters. How the IDs inside it
            // are separated is up to the procedure and is not checked here.
            DbParamters DbPara = new DbParamters();
            DbPara.CommandText = "Proc_Club_Fees_ReceivePreAll";
            DbPara.CommandType = CommandType.StoredProcedure;

            DbPara.ProcParamters = "@CommID,@FeesIDs,@IsOffset,@RenderType";
            DbPara.Add("CommID", CommID, SqlDbType.Int);
            DbPara.Add("FeesIDs", FeesIDs, 4000);
            // IsOffset and RenderType are C# ints but declared SmallInt, so meaningful values lie
            // between -32768 and 32767.
            DbPara.Add("IsOffset", IsOffset, SqlDbType.SmallInt);
            DbPara.Add("RenderType", RenderType, SqlDbType.SmallInt);

            DataTable dt = DAccess.DataTable(DbPara);
            Dispose();
            return dt;
        }

        /// <summary>
        /// 一卡通已选合计
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="ConsumeID"></param>
        /// <param name="FeesIDs"></param>
        /// <param name="IsOffset"></param>
        /// <returns></returns>
        public DataTable Club_Fees_ReceivePreCard(int CommID, long ConsumeID, string FeesIDs, int IsOffset)
        {
            // Takes the same FeesIDs string and IsOffset flag as Club_Fees_ReceivePreAll, plus
            // ConsumeID, and returns the procedure's table unchanged.
            DbParamters DbPara = new DbParamters();
            DbPara.CommandText = "Proc_Club_Fees_ReceivePreCard";
            DbPara.CommandType = CommandType.StoredProcedure;

            DbPara.ProcParamters = "@CommID,@ConsumeID,@FeesIDs,@IsOffset";
            DbPara.Add("CommID", CommID, SqlDbType.Int);
            DbPara.Add("ConsumeID", ConsumeID, SqlDbType.BigInt);
            DbPara.Add("FeesIDs", FeesIDs, 4000);
            DbPara.Add("IsOffset", IsOffset, SqlDbType.SmallInt);

            DataTable dt = DAccess.DataTable(DbPara);
            Dispose();
            return dt;
        }

        /// <summary>
        /// 获取预开消费记录
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="ConsumeID"></param>
        /// <param name="FeesIDs"></param>
        /// <returns></returns>
        public DataTable Club_Fees_ReceivePreConsumeList(int CommID, long ConsumeID, string FeesIDs)
        {
            // Passes CommID, ConsumeID and the FeesIDs string, and returns the procedure's result
            // set without any checks.
            DbParamters DbPara = new DbParamters();
            DbPara.CommandText = "Proc_Club_Fees_ReceivePreConsumeList";
            DbPara.CommandType = CommandType.StoredProcedure;

            DbPara.ProcParamters = "@CommID,@ConsumeID,@FeesIDs";
            DbPara.Add("CommID", CommID, SqlDbType.Int);
            DbPara.Add("ConsumeID", ConsumeID, SqlDbType.BigInt);
            DbPara.Add("FeesIDs", FeesIDs, 4000);

            DataTable dt = DAccess.DataTable(DbPara);
            Dispose();
            return dt;
        }
        #endregion

        #region 单据分摊
        /// <summary>
        /// 单据分摊
        /// </summary>
        /// <param name="SQLEx"></param>
        /// <returns></returns>
        public DataTable Club_ConsumeListPrecDetail_Filter(string SQLEx)
        {
            // Unlike the CutPage methods, SQLEx is sent here as a parameter value of up to 1000
            // characters rather than being concatenated into a condition string on the C# side.
            DbParamters DbPara = new DbParamters();
            DbPara.CommandText = "Proc_Club_ConsumeListPrecDetail_Filter";
            DbPara.CommandType = CommandType.StoredProcedure;

            DbPara.ProcParamters = "@SQLEx";
            DbPara.Add("SQLEx", SQLEx, 1000);

            DataTable dt = DAccess.DataTable(DbPara);
            Dispose();
            return dt;
        }

        /// <summary>
        /// Pages through view_Club_ConsumeListPrecDetail_Filter, keyed and sorted by RecdID. It
        /// builds its condition the same way as Club_ConsumeListReserve_CutPage.
        /// </summary>
        public DataTable Club_ConsumeListPrecDetail_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable TmpTable = null;

            string TableName = "view_Club_ConsumeListPrecDetail_Filter";             //数据表名
            string FieldList = "*";                                               //键码的顺序字段列表
            string IDField = "RecdID";                                     //唯一标识字段名
            int Distinct = 0;                                                      //去重开关0：不去重1：去重  
            string Condition = "";                                                //额外添加的查询条件（始终以AND开头）
            string OrderCondition = "RecdID";                              //额外添加的排序条件（始终以ASC或DESC结尾）
            int ShowRecordCount = 0;                                               //最多显示记录数控制

            // As in the reservation pager, a leading space is prepended and SQLEx is appended as
            // given, so a null SQLEx yields " ".
            Condition = " ";
            Condition += SQLEx;

            // Same argument order as the other pagers: Counts before pageCount, and PageSize
            // before PageNo.
            TmpTable = GetProcCutPages(out Counts, out pageCount, TableName, FieldList, PageSize, PageNo, IDField, Distinct, Condition, OrderCondition, ShowRecordCount);

            return TmpTable;
        }
        #endregion

        #region 结算
        /// <summary>
        /// 插入收费记录表
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="ConsumeID"></param>
        /// <param name="MemberID"></param>
        /// <param name="CardID"></param>
        /// <param name="BillsSign"></param>
        /// <param name="PrintTimes"></param>
        /// <param name="BillsDate"></param>
        /// <param name="UserCode"></param>
        /// <param name="ChargeMode"></param>
        /// <param name="AccountWay"></param>
        /// <param name="ReceMemo"></param>
        /// <param name="BalanceAmount"></param>
        /// <param name="RefundAmount"></param>
        /// <param name="TotalDueAmount"></param>
        /// <param name="TotalDiscountAmount"></param>
        /// <param name="TotalSumAmount"></param>
        /// <param name="TotalPaidAmount"></param>
        /// <param name="TotalSurplusAmount"></param>
        /// <param name="LastCardBalanceAmount"></param>
        /// <param name="ThisCardRechargeAmount"></param>
        /// <param name="ThisCardConsumeAmount"></param>
        /// <param name="ThisCardBalanceAmount"></param>
        /// <param name="IsDelete"></param>
        /// <param name="UseRepID"></param>
        /// <param name="InvoiceBill"></param>
        /// <param name="InvoiceUnit"></param>
        /// <param name="RemitterUnit"></param>
        /// <param name="BankName"></param>
        /// <param name="BankAccount"></param>
        /// <param name="ChequeBill"></param>
        /// <param name="ReceCode"></param>
        /// <param name="BillTypeID"></param>
        /// <param name="SQLEx1"></param>
        /// <param name="SQLEx2"></param>
        /// <param name="SQLEx3"></param>
        /// <param name="SQLEx4"></param>
        /// <param name="SQLEx5"></param>
        /// <returns></returns>
        public long Club_FeesReceipts_InsertAuto(int CommID, long ConsumeID, long MemberID, long CardID, string BillsSign, int PrintTimes, string BillsDate, string UserCode, string ChargeMode, int AccountWay, string ReceMemo, decimal BalanceAmount, decimal RefundAmount, decimal TotalDueAmount, decimal TotalDiscountAmount, decimal TotalSumAmount, decimal TotalPaidAmount, decimal TotalSurplusAmount, decimal LastCardBalanceAmount, decimal ThisCardRechargeAmount, decimal ThisCardConsumeAmount, decimal ThisCardBalanceAmount, int IsDelete, long UseRepID, string InvoiceBill, string InvoiceUnit, string RemitterUnit, string BankName, string BankAccount, string ChequeBill, string ReceCode, long BillTypeID, string SQLEx1, string SQLEx2, string SQLEx3, string SQLEx4, string SQLEx5)
        {
            // Stays 0 only until it is overwritten by the @ReceID output read after the call.
            long result = 0;

            DbParamters DbPara = new DbParamters();
            DbPara.CommandText = "Proc_Club_FeesReceipts_InsertAuto";
            DbPara.CommandType = CommandType.StoredProcedure;

            // Lists 37 input names, one for each Add call below, in the method's own argument
            // order. @ReceID is not in this list because it is registered separately as an output
            // parameter.
            DbPara.ProcParamters = "@CommID,@ConsumeID,@MemberID,@CardID,@BillsSign,@PrintTimes,@BillsDate,@UserCode,@ChargeMode,@AccountWay,@ReceMemo,@BalanceAmount,@RefundAmount,@TotalDueAmount,@TotalDiscountAmount,@TotalSumAmount,@TotalPaidAmount,@TotalSurplusAmount,@LastCardBalanceAmount,@ThisCardRechargeAmount,@ThisCardConsumeAmount,@ThisCardBalanceAmount,@IsDelete,@UseRepID,@InvoiceBill,@InvoiceUnit,@RemitterUnit,@BankName,@BankAccount,@ChequeBill,@ReceCode,@BillTypeID,@SQLEx1,@SQLEx2,@SQLEx3,@SQLEx4,@SQLEx5";
            DbPara.Add("CommID", CommID, SqlDbType.Int);
            DbPara.Add("ConsumeID", ConsumeID, SqlDbType.BigInt);
            DbPara.Add("MemberID", MemberID, SqlDbType.BigInt);
            DbPara.Add("CardID", CardID, SqlDbType.BigInt);
            DbPara.Add("BillsSign", BillsSign, 20);
            DbPara.Add("PrintTimes", PrintTimes, SqlDbType.Int);
            DbPara.Add("BillsDate", BillsDate, SqlDbType.DateTime);
            DbPara.Add("UserCode", UserCode, 20);
            // ChargeMode uses the two-argument Add overload, so no SqlDbType or length is given on
            // this side.
            DbPara.Add("ChargeMode", ChargeMode);
            DbPara.Add("AccountWay", AccountWay, SqlDbType.SmallInt);
            DbPara.Add("ReceMemo", ReceMemo, 500);
            // Every amount is declared SqlDbType.Decimal, and no precision or scale is set in this
            // method.
            DbPara.Add("BalanceAmount", BalanceAmount, SqlDbType.Decimal);
            DbPara.Add("RefundAmount", RefundAmount, SqlDbType.Decimal);
            DbPara.Add("TotalDueAmount", TotalDueAmount, SqlDbType.Decimal);
            DbPara.Add("TotalDiscountAmount", TotalDiscountAmount, SqlDbType.Decimal);
            DbPara.Add("TotalSumAmount", TotalSumAmount, SqlDbType.Decimal);
            DbPara.Add("TotalPaidAmount", TotalPaidAmount, SqlDbType.Decimal);
            DbPara.Add("TotalSurplusAmount", TotalSurplusAmount, SqlDbType.Decimal);
            DbPara.Add("LastCardBalanceAmount", LastCardBalanceAmount, SqlDbType.Decimal);
            DbPara.Add("ThisCardRechargeAmount", ThisCardRechargeAmount, SqlDbType.Decimal);
            DbPara.Add("ThisCardConsumeAmount", ThisCardConsumeAmount, SqlDbType.Decimal);
            DbPara.Add("ThisCardBalanceAmount", ThisCardBalanceAmount, SqlDbType.Decimal);
            DbPara.Add("IsDelete", IsDelete, SqlDbType.SmallInt);
            DbPara.Add("UseRepID", UseRepID, SqlDbType.BigInt);
            DbPara.Add("InvoiceBill", InvoiceBill, 20);
            DbPara.Add("InvoiceUnit", InvoiceUnit, 100);
            DbPara.Add("RemitterUnit", RemitterUnit, 100);
            DbPara.Add("BankName", BankName, 50);
            DbPara.Add("BankAccount", BankAccount, 30);
            DbPara.Add("ChequeBill", ChequeBill, 30);
            // ReceCode is a string declared UniqueIdentifier, so it must convert to a GUID when
            // the call runs.
            DbPara.Add("ReceCode", ReceCode, SqlDbType.UniqueIdentifier);
            DbPara.Add("BillTypeID", BillTypeID, SqlDbType.BigInt);
            // SQLEx1 to SQLEx5 are passed as parameter values of up to 4000 characters each. This
            // method does not read or combine them.
            DbPara.Add("SQLEx1", SQLEx1, 4000);
            DbPara.Add("SQLEx2", SQLEx2, 4000);
            DbPara.Add("SQLEx3", SQLEx3, 4000);
            DbPara.Add("SQLEx4", SQLEx4, 4000);
            DbPara.Add("SQLEx5", SQLEx5, 4000);

            // The order matters. PrepareCall binds DbPara, RegisterOutParameter adds @ReceID as
            // BigInt, DataTable() with no argument runs the prepared call, and GetInt64 reads the
            // output. Registering after the run, or reading before it, would not pick up the
            // value.
            DAccess.PrepareCall(DbPara);
            DAccess.RegisterOutParameter("@ReceID", SqlDbType.BigInt, 0);
            DataTable dtTmp = DAccess.DataTable();
            // The output is read by its bare name "ReceID", without the @ used when it was
            // registered, and is returned as the method's long result.
            result = DAccess.GetInt64("ReceID");
            Dispose();

            return result;
        }

        /// <summary>
        /// 插入一条超急收收费
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="ConsumeID"></param>
        /// <param name="MemberID"></param>
        /// <param name="CardID"></param>
        /// <param name="BillsSign"></param>
        /// <param name="PrintTimes"></param>
        /// <param name="BillsDate"></param>
        /// <param name="UserCode"></param>
        /// <param name="ChargeMode"></param>
        /// <param name="AccountWay"></param>
        /// <param name="ReceMemo"></param>
        /// <param name="BalanceAmount"></param>
        /// <param name="RefundAmount"></param>
        /// <param name="TotalDueAmount"></param>
        /// <param name="TotalDiscountAmount"></param>
        /// <param name="TotalSumAmount"></param>
        /// <param name="TotalPaidAmount"></param>
        /// <param name="TotalSurplusAmount"></param>
        /// <param name="LastCardBalanceAmount"></param>
        /// <param name="ThisCardRechargeAmount"></param>
        /// <param name="ThisCardConsumeAmount"></param>
        /// <param name="ThisCardBalanceAmount"></param>
        /// <param name="IsDelete"></param>
        /// <param name="UseRepID"></param>
        /// <param name="InvoiceBill"></param>
        /// <param name="InvoiceUnit"></param>
        /// <param name="RemitterUnit"></param>
        /// <param name="BankName"></param>
        /// <param name="BankAccount"></param>
        /// <param name="ChequeBill"></param>
        /// <param name="ReceCode"></param>
        /// <param name="BillTypeID"></param>
        /// <param name="SQLEx1"></param>
        /// <param name="SQLEx2"></param>
        /// <param name="SQLEx3"></param>
        /// <param name="SQLEx4"></param>
        /// <param name="SQLEx5"></param>
        /// <returns></returns>
        public long Club_AdvanceFeesReceipts_InsertAuto(int CommID, long ConsumeID, long MemberID, long CardID, string BillsSign, int PrintTimes, string BillsDate, string UserCode, string ChargeMode, int AccountWay, string ReceMemo, decimal BalanceAmount, decimal RefundAmount, decimal TotalDueAmount, decimal TotalDiscountAmount, decimal TotalSumAmount, decimal TotalPaidAmount, decimal TotalSurplusAmount, decimal LastCardBalanceAmount, decimal ThisCardRechargeAmount, decimal ThisCardConsumeAmount, decimal ThisCardBalanceAmount, int IsDelete, long UseRepID, string InvoiceBill, string InvoiceUnit, string RemitterUnit, string BankName, string BankAccount, string ChequeBill, string ReceCode, long BillTypeID, string SQLEx1, string SQLEx2, string SQLEx3, string SQLEx4, string SQLEx5)
        {
            // Mirrors Club_FeesReceipts_InsertAuto line for line: the same 37 inputs, the same
            // @ReceID output and the same call order. Only CommandText differs.
            long result = 0;

            DbParamters DbPara = new DbParamters();
            DbPara.CommandText = "Proc_Club_AdvanceFeesReceipts_InsertAuto";
            DbPara.CommandType = CommandType.StoredProcedure;

            // Any change to this list or to the Add calls below has to match
            // Proc_Club_AdvanceFeesReceipts_InsertAuto, whose parameter list is kept separately
            // from the other insert's.
            DbPara.ProcParamters = "@CommID,@ConsumeID,@MemberID,@CardID,@BillsSign,@PrintTimes,@BillsDate,@UserCode,@ChargeMode,@AccountWay,@ReceMemo,@BalanceAmount,@RefundAmount,@TotalDueAmount,@TotalDiscountAmount,@TotalSumAmount,@TotalPaidAmount,@TotalSurplusAmount,@LastCardBalanceAmount,@ThisCardRechargeAmount,@ThisCardConsumeAmount,@ThisCardBalanceAmount,@IsDelete,@UseRepID,@InvoiceBill,@InvoiceUnit,@RemitterUnit,@BankName,@BankAccount,@ChequeBill,@ReceCode,@BillTypeID,@SQLEx1,@SQLEx2,@SQLEx3,@SQLEx4,@SQLEx5";
            DbPara.Add("CommID", CommID, SqlDbType.Int);
            DbPara.Add("ConsumeID", ConsumeID, SqlDbType.BigInt);
            DbPara.Add("MemberID", MemberID, SqlDbType.BigInt);
            DbPara.Add("CardID", CardID, SqlDbType.BigInt);
            DbPara.Add("BillsSign", BillsSign, 20);
            DbPara.Add("PrintTimes", PrintTimes, SqlDbType.Int);
            DbPara.Add("BillsDate", BillsDate, SqlDbType.DateTime);
            DbPara.Add("UserCode", UserCode, 20);
            DbPara.Add("ChargeMode", ChargeMode);
            DbPara.Add("AccountWay", AccountWay, SqlDbType.SmallInt);
            DbPara.Add("ReceMemo", ReceMemo, 500);
            DbPara.Add("BalanceAmount", BalanceAmount, SqlDbType.Decimal);
            DbPara.Add("RefundAmount", RefundAmount, SqlDbType.Decimal);
            DbPara.Add("TotalDueAmount", TotalDueAmount, SqlDbType.Decimal);
            DbPara.Add("TotalDiscountAmount", TotalDiscountAmount, SqlDbType.Decimal);
            DbPara.Add("TotalSumAmount", TotalSumAmount, SqlDbType.Decimal);
            DbPara.Add("TotalPaidAmount", TotalPaidAmount, SqlDbType.Decimal);
            DbPara.Add("TotalSurplusAmount", TotalSurplusAmount, SqlDbType.Decimal);
            DbPara.Add("LastCardBalanceAmount", LastCardBalanceAmount, SqlDbType.Decimal);
            DbPara.Add("ThisCardRechargeAmount", ThisCardRechargeAmount, SqlDbType.Decimal);
            DbPara.Add("ThisCardConsumeAmount", ThisCardConsumeAmount, SqlDbType.Decimal);
            DbPara.Add("ThisCardBalanceAmount", ThisCardBalanceAmount, SqlDbType.Decimal);
            DbPara.Add("IsDelete", IsDelete, SqlDbType.SmallInt);
            DbPara.Add("UseRepID", UseRepID, SqlDbType.BigInt);
            DbPara.Add("InvoiceBill", InvoiceBill, 20);
            DbPara.Add("InvoiceUnit", InvoiceUnit, 100);
            DbPara.Add("RemitterUnit", RemitterUnit, 100);
            DbPara.Add("BankName", BankName, 50);
            DbPara.Add("BankAccount", BankAccount, 30);
            DbPara.Add("ChequeBill", ChequeBill, 30);
            DbPara.Add("ReceCode", ReceCode, SqlDbType.UniqueIdentifier);
            DbPara.Add("BillTypeID", BillTypeID, SqlDbType.BigInt);
            DbPara.Add("SQLEx1", SQLEx1, 4000);
            DbPara.Add("SQLEx2", SQLEx2, 4000);
            DbPara.Add("SQLEx3", SQLEx3, 4000);
            DbPara.Add("SQLEx4", SQLEx4, 4000);
            DbPara.Add("SQLEx5", SQLEx5, 4000);

            // Same sequence as the other insert: prepare, register @ReceID, run with DataTable(),
            // and then read it with GetInt64 before Dispose().
            DAccess.PrepareCall(DbPara);
            DAccess.RegisterOutParameter("@ReceID", SqlDbType.BigInt, 0);
            DataTable dtTmp = DAccess.DataTable();
            result = DAccess.GetInt64("ReceID");
            Dispose();

            return result;
        }

        /// <summary>
        /// 结算计算费用
        /// </summary>
        /// <param name="ConsumeID">消费ID</param>
        /// <param name="CommID">院区标识</param>
        /// <param name="MerchID">诊疗项目ID</param>
        /// <param name="CardID">卡ID</param>
        /// <param name="CostID">价格项目</param>
        /// <param name="StanID">价格标准ID</param>
        /// <param name="FeesStateDate">开始日期</param>
        /// <param name="FeesEndDate">结束日期</param>
        /// <param name="IsEndDate">1结束日期有效0无效</param>
        /// <param name="FeesCount">开单数量</param>
        /// <returns></returns>
        public DataTable Club_Fees_MerchCalculate(long ConsumeID, int CommID, long MerchID, long CardID, long CostID, long StanID, string FeesStateDate, string FeesEndDate, int IsEndDate, decimal FeesCount)
        {
            // Returns the procedure's calculation table unchanged. Here ConsumeID comes before
            // CommID in both the signature and ProcParamters, unlike most methods in this class.
            DbParamters DbPara = new DbParamters();
            DbPara.CommandText = "Proc_Club_Fees_MerchCalculate";
            DbPara.CommandType = CommandType.StoredProcedure;

            DbPara.ProcParamters = "@ConsumeID,@CommID,@MerchID,@CardID,@CostID,@StanID,@FeesStateDate,@FeesEndDate,@IsEndDate,@FeesCount";
            DbPara.Add("ConsumeID", ConsumeID, SqlDbType.BigInt);
            DbPara.Add("CommID", CommID, SqlDbType.Int);
            DbPara.Add("MerchID", MerchID, SqlDbType.BigInt);
            DbPara.Add("CardID", CardID, SqlDbType.BigInt);
            DbPara.Add("CostID", CostID, SqlDbType.BigInt);
            DbPara.Add("StanID", StanID, SqlDbType.BigInt);
            // Both dates are strings declared DateTime and are not parsed here. IsEndDate is sent
            // alongside, so the end date is passed even when the flag is 0.
            DbPara.Add("FeesStateDate", FeesStateDate, SqlDbType.DateTime);
            DbPara.Add("FeesEndDate", FeesEndDate, SqlDbType.DateTime);
            DbPara.Add("IsEndDate", IsEndDate, SqlDbType.SmallInt);
            // FeesCount is a decimal, so fractional quantities such as 1.5 reach the procedure
            // unchanged.
            DbPara.Add("FeesCount", FeesCount, SqlDbType.Decimal);

            DataTable dt = DAccess.DataTable(DbPara);
            Dispose();
            return dt;
        }
        #endregion

        #region 预开抵扣实现/退预交金实现/次卡抵消实现
        /// <summary>
        /// 预开抵扣实现
        /// </summary>
        /// <param name="CommID">院区标识</param>
        /// <param name="FeesID">账单ID</param>
        /// <param name="ThisAmount">本次消费金额</param>
        /// <param name="UserCode">操作人</param>
        /// <returns></returns>
        public decimal Club_Fees_OffsetPreOne(int CommID, long FeesID, decimal ThisAmount, string UserCode)
        {
            // Defaults to 0. It stays 0 when no row comes back or when the first cell cannot be
            // read as a decimal.
            decimal result = 0;
            DbParamters DbPara = new DbParamters();
            DbPara.CommandText = "Proc_Club_Fees_OffsetPreOne";
            DbPara.CommandType = CommandType.StoredProcedure;

            // FeesID comes before CommID here, which is the reverse of the method's parameters.
            // Add calls follow this list order, so keep it that way.
            DbPara.ProcParamters = "@FeesID,@CommID,@ThisAmount,@UserCode";
            DbPara.Add("FeesID", FeesID, SqlDbType.BigInt);
            DbPara.Add("CommID", CommID, SqlDbType.Int);
            DbPara.Add("ThisAmount", ThisAmount, SqlDbType.Decimal);
            DbPara.Add("UserCode", UserCode, 20);
            DataTable dt = DAccess.DataTable(DbPara);
            if (dt.Rows.Count > 0)
            {
                try
                {
                    // Takes the first cell as text and converts it. For example, a cell holding
                    // 12.50 becomes "12.50" and then 12.50m, with both steps using the current
                    // culture. A NULL cell becomes "", the conversion throws, and the empty catch
                    // leaves result at 0.
                    result = Convert.ToDecimal(dt.Rows[0][0].ToString());
                }
                catch
                {

                }
            }
            // The result is read from dt before dt.Dispose(), and the instance Dispose() runs
            // last.
            dt.Dispose();
            Dispose();

            return result;
        }


        /// <summary>
        /// 退预交金实现
        /// </summary>
        /// <param name="CommID">院区标识</param>
        /// <param name="FeesID">账单ID</param>
        /// <param name="ThisAmount">本次消费金额</param>
        /// <param name="UserCode">操作人</param>
        /// <returns></returns>
        public decimal Club_Fees_OffsetDepositOne(int CommID, long FeesID, decimal ThisAmount, string UserCode)
        {
            // Same shape as Club_Fees_OffsetPreOne but calls the deposit procedure. A returned 0
            // cannot be told apart from an empty or unreadable result, because both leave result
            // at 0.
            decimal result = 0;
            DbParamters DbPara = new DbParamters();
            DbPara.CommandText = "Proc_Club_Fees_OffsetDepositOne";
            DbPara.CommandType = CommandType.StoredProcedure;

            DbPara.ProcParamters = "@FeesID,@CommID,@ThisAmount,@UserCode";
            DbPara.Add("FeesID", FeesID, SqlDbType.BigInt);
            DbPara.Add("CommID", CommID, SqlDbType.Int);
            DbPara.Add("ThisAmount", ThisAmount, SqlDbType.Decimal);
            DbPara.Add("UserCode", UserCode, 20);
            DataTable dt = DAccess.DataTable(DbPara);
            if (dt.Rows.Count > 0)
            {
                try
                {
                    // Same parse as the pre-open offset: first cell to string to decimal, with any
                    // conversion failure swallowed so the method returns 0.
                    result = Convert.ToDecimal(dt.Rows[0][0].ToString());
                }
                catch
                {

                }
            }
            dt.Dispose();
            Dispose();

            return result;
        }


        /// <summary>
        /// 次卡抵消实现
        /// </summary>
        /// <param name="CommID">院区标识</param>
        /// <param name="FeesID">账单ID</param>
        /// <param name="UseCardID">使用次卡ID</param>
        /// <param name="UseCardTimes">使用次卡次数</param>
        /// <param name="UserCode">操作人</param>
        /// <returns></returns>
        public decimal Club_Fees_OffsetCardTOne(int CommID, long FeesID, long UseCardID, int UseCardTimes, string UserCode)
        {
            // Sends a timed-card ID and a use count instead of an amount, but still returns a
            // decimal read from the first cell. It falls back to 0 the same way the other two
            // offsets do.
            decimal result = 0;
            DbParamters DbPara = new DbParamters();
            DbPara.CommandText = "Proc_Club_Fees_OffsetCardTOne";
            DbPara.CommandType = CommandType.StoredProcedure;

            DbPara.ProcParamters = "@FeesID,@CommID,@UseCardID,@UseCardTimes,@UserCode";
            DbPara.Add("FeesID", FeesID, SqlDbType.BigInt);
            DbPara.Add("CommID", CommID, SqlDbType.Int);
            DbPara.Add("UseCardID", UseCardID, SqlDbType.BigInt);
            // UseCardTimes is declared Int, so the whole C# int range can be passed. Any limit on
            // the count lies with the procedure.
            DbPara.Add("UseCardTimes", UseCardTimes, SqlDbType.Int);
            DbPara.Add("UserCode", UserCode, 20);

            DataTable dt = DAccess.DataTable(DbPara);
            if (dt.Rows.Count > 0)
            {
                try
                {
                    // Conversion failures, including a NULL first cell, are caught and leave
                    // result at 0.
                    result = Convert.ToDecimal(dt.Rows[0][0].ToString());
                }
                catch
                {

                }
            }
            dt.Dispose();
            Dispose();

            return result;
        }

        #endregion

        #region 反结算
        /// <summary>
        /// 结算凭证查询
        /// </summary>
        /// <param name="pageCount">返回总页数</param>
        /// <param name="Counts">返回总记录数</param>
        /// <param name="SQLEx">额外添加的查询条件（始终以AND开头）</param>
        /// <param name="PageNo">页码</param>
        /// <param name="PageSize">每页显示记录个数</param>
        /// <returns></returns>
        public DataTable Club_FeesReceipts_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // Pages settlement receipts from view_Club_FeesReceipts_Filter.
            DataTable TmpTable = null;

            string TableName = "view_Club_FeesReceipts_Filter";             //数据表名
            string FieldList = "*";                                               //键码的顺序字段列表
            // The key passed to the pager is BillsSign, while the sort column below is ReceID, so
            // key and sort differ here, unlike the other two pagers.
            string IDField = "BillsSign";                                     //唯一标识字段名
            int Distinct = 0;                                                      //去重开关0：不去重1：去重  
            string Condition = "";                                                //额外添加的查询条件（始终以AND开头）
            string OrderCondition = "ReceID";                              //额外添加的排序条件（始终以ASC或DESC结尾）
            int ShowRecordCount = 0;                                               //最多显示记录数控制

            // The condition is built exactly as in the other pagers: a space plus SQLEx as given.
            Condition = " ";
            Condition += SQLEx;

            // Counts comes before pageCount in the helper's arguments, the reverse of this
            // method's out parameters.
            TmpTable = GetProcCutPages(out Counts, out pageCount, TableName, FieldList, PageSize, PageNo, IDField, Distinct, Condition, OrderCondition, ShowRecordCount);

            return TmpTable;
        }

        /// <summary>
        /// 更新打印次数
        /// </summary>
        /// <param name="ReceID"></param>
        /// <param name="UserCode"></param>
        public void Club_FeesReceipts_UpdateTimes(long ReceID, string UserCode)
        {
            // Updates the print count for one receipt and returns nothing, so the caller gets no
            // new count back.
            DbParamters DbPara = new DbParamters();
            DbPara.CommandText = "Proc_Club_FeesReceipts_UpdateTimes";
            DbPara.CommandType = CommandType.StoredProcedure;

            DbPara.ProcParamters = "@ReceID,@UserCode";
            DbPara.Add("ReceID", ReceID, SqlDbType.BigInt);
            // UserCode here goes through the SqlDbType overload with NVarChar and no length,
            // whereas other methods pass UserCode with 20.
            DbPara.Add("UserCode", UserCode, SqlDbType.NVarChar);

            DAccess.Excute(DbPara);
            Dispose();
        }

        /// <summary>
        /// 查询凭证
        /// </summary>
        /// <param name="SQLEx"></param>
        /// <returns></returns>
        public DataTable Club_FeesReceipts_Filter(string SQLEx)
        {
            // SQLEx is passed as a value of up to 1000 characters to the filter procedure. The
            // returned table is not checked for rows.
            DbParamters DbPara = new DbParamters();
            DbPara.CommandText = "Proc_Club_FeesReceipts_Filter";
            DbPara.CommandType = CommandType.StoredProcedure;

            DbPara.ProcParamters = "@SQLEx";
            DbPara.Add("SQLEx", SQLEx, 1000);

            DataTable dt = DAccess.DataTable(DbPara);
            Dispose();
            return dt;
        }

        /// <summary>
        /// 查询汇款单位
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="MemberID"></param>
        /// <param name="RemitterUnit"></param>
        /// <returns></returns>
        public DataTable Club_FeesReceipts_GetRemitterUnit(int CommID, long MemberID, string RemitterUnit)
        {
            // RemitterUnit uses the same length, 100, as in the receipt inserts, and the result
            // table is returned unchanged.
            DbParamters DbPara = new DbParamters();
            DbPara.CommandText = "Proc_Club_FeesReceipts_GetRemitterUnit";
            DbPara.CommandType = CommandType.StoredProcedure;

            DbPara.ProcParamters = "@CommID,@MemberID,@RemitterUnit";
            DbPara.Add("CommID", CommID, SqlDbType.Int);
            DbPara.Add("MemberID", MemberID, SqlDbType.BigInt);
            DbPara.Add("RemitterUnit", RemitterUnit, 100);

            DataTable dt = DAccess.DataTable(DbPara);
            Dispose();
            return dt;
        }

        /// <summary>
        /// 查询凭证
        /// </summary>
        /// <param name="SQLEx"></param>
        /// <returns></returns>
        public DataTable Club_FeesReceipts_DetailFilter(string SQLEx)
        {
            // Same pattern as Club_FeesReceipts_Filter but calls the detail procedure, so the two
            // can return different columns for the same SQLEx.
            DbParamters DbPara = new DbParamters();
            DbPara.CommandText = "Proc_Club_FeesReceipts_DetailFilter";
            DbPara.CommandType = CommandType.StoredProcedure;

            DbPara.ProcParamters = "@SQLEx";
            DbPara.Add("SQLEx", SQLEx, 1000);

            DataTable dt = DAccess.DataTable(DbPara);
            Dispose();
            return dt;
        }

        /// <summary>
        /// 判断是否可以交款
        /// </summary>
        /// <param name="ReceID"></param>
        /// <returns></returns>
        public bool Club_FeesReceipts_IsCheck(long ReceID)
        {
            // iTmp starts at 1. With no rows, or a first cell that cannot be parsed as an int, it
            // stays 1 and the method returns true.
            bool result = false;
            int iTmp = 1;
            DbParamters DbPara = new DbParamters();
            DbPara.CommandText = "Proc_Club_FeesReceipts_IsCheck";
            DbPara.CommandType = CommandType.StoredProcedure;

            DbPara.ProcParamters = "@ReceID";
            DbPara.Add("ReceID", ReceID, SqlDbType.BigInt);

            DataTable dt = DAccess.DataTable(DbPara);
            if (dt.Rows.Count > 0)
            {
                try
                {
                    // Only an exact 1 after parsing gives true. For example, "0" or "2" gives
                    // false, and "abc" throws, is caught, and keeps the default 1.
                    iTmp = Convert.ToInt32(dt.Rows[0][0].ToString());
                }
                catch
                {

                }
            }
            dt.Dispose();
            Dispose();

            // This if/else reduces to result = (iTmp == 1), so there is no case besides 1 versus
            // everything else.
            if (iTmp == 1)
            {
                result = true;
            }
            else
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// 检查结算凭证是否可以反结算
        /// </summary>
        /// <param name="ReceID"></param>
        /// <returns></returns>
        public string Club_FeesReceipts_CheckRepeal(long ReceID)
        {
            // Stays an empty string until it is overwritten by the @ErrorMsg output.
            string result = "";
            DbParamters DbPara = new DbParamters();
            DbPara.CommandText = "Proc_Club_FeesReceipts_CheckRepeal";
            DbPara.CommandType = CommandType.StoredProcedure;

            DbPara.ProcParamters = "@ReceID";
            DbPara.Add("ReceID", ReceID, SqlDbType.BigInt);

            DAccess.PrepareCall(DbPara);
            // @ErrorMsg is registered as NVarChar of length 200 before the call runs. The method
            // passes that text back without interpreting it.
            DAccess.RegisterOutParameter("@ErrorMsg", SqlDbType.NVarChar, 200);
            DataTable dtTmp = DAccess.DataTable();
            // Read by the bare name "ErrorMsg" after DataTable() has run the prepared call.
            result = DAccess.GetString("ErrorMsg");
            Dispose();

            return result;
        }

        /// <summary>
        /// 反结算申请记录
        /// </summary>
        /// <param name="ReceID"></param>
        /// <param name="IsRefer"></param>
        /// <param name="ReferReason"></param>
        /// <param name="ReferUserCode"></param>
        /// <param name="ReferDate"></param>
        public void Club_FeesReceipts_UpdateRefer(long ReceID, int IsRefer, string ReferReason, string ReferUserCode, string ReferDate)
        {
            // Records a reverse-settlement request with no return value. Nothing in this class
            // requires Club_FeesReceipts_CheckRepeal to be called first.
            DbParamters DbPara = new DbParamters();
            DbPara.CommandText = "Proc_Club_FeesReceipts_UpdateRefer";
            DbPara.CommandType = CommandType.StoredProcedure;

            DbPara.ProcParamters = "@ReceID,@IsRefer,@ReferReason,@ReferUserCode,@ReferDate";
            DbPara.Add("ReceID", ReceID, SqlDbType.BigInt);
            DbPara.Add("IsRefer", IsRefer, SqlDbType.SmallInt);
            DbPara.Add("ReferReason", ReferReason, 200);
            DbPara.Add("ReferUserCode", ReferUserCode, 20);
            // ReferDate is a string declared DateTime and is not parsed here. ReferReason is sent
            // with length 200 and IsRefer as SmallInt.
            DbPara.Add("ReferDate", ReferDate, SqlDbType.DateTime);

            DAccess.Excute(DbPara);
            Dispose();
        }

        /// <summary>
        /// 反结算审核记录
        /// </summary>
        /// <param name="ReceID"></param>
        /// <param name="IsAudit"></param>
        /// <param name="AuditUserCode"></param>
        /// <param name="AuditDate"></param>
        public void Club_FeesReceipts_UpdateAudit(long ReceID, int IsAudit, string AuditUserCode, string AuditDate)
        {
            // Records the audit step for a receipt. Like UpdateRefer, it runs independently of
            // CheckRepeal and UpdateRefer, with no ordering enforced here.
            DbParamters DbPara = new DbParamters();
            DbPara.CommandText = "Proc_Club_FeesReceipts_UpdateAudit";
            DbPara.CommandType = CommandType.StoredProcedure;

            DbPara.ProcParamters = "@ReceID,@IsAudit,@AuditUserCode,@AuditDate";
            DbPara.Add("ReceID", ReceID, SqlDbType.BigInt);
            DbPara.Add("IsAudit", IsAudit, SqlDbType.SmallInt);
            DbPara.Add("AuditUserCode", AuditUserCode, 20);
            // AuditDate is a string declared DateTime, so its conversion happens only when Excute
            // runs the procedure.
            DbPara.Add("AuditDate", AuditDate, SqlDbType.DateTime);

            DAccess.Excute(DbPara);
            Dispose();
        }

        #endregion
    }
}

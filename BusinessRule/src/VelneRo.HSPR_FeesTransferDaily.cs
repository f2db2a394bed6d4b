/*
 * Wraps database work for fee reconciliation and daily charge summaries as methods of the partial
 * class VelneRo, each either calling one stored procedure or reading one page of a view. A
 * procedure call builds a DbParamters object: the procedure name, CommandType.StoredProcedure, a
 * comma-separated string of @-names, and then typed values through Add. That object goes to
 * DAccess.DataTable when rows come back, or to DAccess.Excute when they do not. The Base_Filter
 * and Base_DeleteMain methods instead let an RDA object build the DbParamters from an Item record,
 * and the CutPage methods pass a view name, sort keys and a caller-built condition to
 * GetProcCutPages. Every method except the CutPage ones calls this.Dispose() after its database
 * call returns.
 */
using System;
using System.Data;
using RuleDataAchieve;
using RuleDataAchieve.Charges;
using System.Data.Sql;
using System.Data.SqlClient;
using KernelDev.DataAccess;
using DBComTables.Charges;

namespace BusinessRule
{
    public partial class VelneRo
    {
        #region 客户对账(退费单)

        /// <summary>
        /// 生成退费单
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="UserCode"></param>
        /// <param name="ChargeMode"></param>
        /// <param name="CustTypeID"></param>
        /// <param name="ChargeTypeID"></param>
        /// <param name="StateDate"></param>
        /// <param name="EndDate"></param>
        /// <param name="FlagKeyAll"></param>
        public DataTable HSPR_CustDaily_RefundProcFilter(int CommID, string UserCode,
             string ChargeMode, long CustTypeID, long ChargeTypeID, string StateDate, string EndDate, string FlagKeyAll)
        {
            // The bare braces after this line are only a statement block that groups the setup;
            // they do not limit DbParam, which is used after the block closes.
            DbParamters DbParam = new DbParamters();
            {
                // CommandText holds the stored procedure name, and it is read as a procedure name
                // only because CommandType is set to StoredProcedure on the next line.
                DbParam.CommandText = "Proc_HSPR_CustDaily_RefundProcFilter";
                DbParam.CommandType = CommandType.StoredProcedure;
                // ProcParamters lists the @-names as one comma-separated string, separate from the
                // Add calls. Here there are eight names and eight Add calls, so adding or renaming
                // a parameter means editing both places and the procedure itself.
                DbParam.ProcParamters = "@CommID,@UserCode,@ChargeMode,@CustTypeID,@ChargeTypeID,@StateDate,@EndDate,@FlagKeyAll";
                // Numeric IDs carry an explicit SqlDbType (Int for CommID, BigInt for the long
                // CustTypeID and ChargeTypeID). Text values such as UserCode and FlagKeyAll go
                // through the Add overload that takes the number 20, and ChargeMode goes through
                // the overload with no type or number.
                DbParam.Add("CommID", CommID, SqlDbType.Int);
                DbParam.Add("UserCode", UserCode, 20);
                DbParam.Add("ChargeMode", ChargeMode);
                DbParam.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
                DbParam.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
                // StateDate and EndDate arrive as strings but are tagged SqlDbType.DateTime.
                // Nothing in this method parses or checks them, so a malformed date only fails
                // when the data layer or the server converts it.
                DbParam.Add("StateDate", StateDate, SqlDbType.DateTime);
                DbParam.Add("EndDate", EndDate, SqlDbType.DateTime);
                DbParam.Add("FlagKeyAll", FlagKeyAll, 20);
            }

            // DAccess.DataTable runs the procedure and returns its rows. The result is held in a
            // local variable so that Dispose can run before the table is returned.
            DataTable DataResult = DAccess.DataTable(DbParam);
            // Dispose runs only after DAccess has returned. There is no try/finally, so if the
            // database call throws, this line is skipped and the exception reaches the caller.
            this.Dispose();
            return DataResult;
        }

        /// <summary>
        /// 取得可以生成对账单的所有计费模式
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="UserCode"></param>
        /// <returns></returns>
        public DataTable HSPR_CustDaily_AllChargeModeFilter(int CommID, string UserCode)
        {
            // Takes only CommID and UserCode, with no date range or charge filters, unlike the
            // refund filter above.
            DbParamters DbParam = new DbParamters();
            {
                DbParam.CommandText = "Proc_HSPR_CustDaily_AllChargeModeFilter";
                DbParam.CommandType = CommandType.StoredProcedure;
                // Two names in the string, matched one for one by the two Add calls below.
                DbParam.ProcParamters = "@CommID,@UserCode";
                DbParam.Add("CommID", CommID, SqlDbType.Int);
                DbParam.Add("UserCode", UserCode, 20);
            }

            // Rows come back through DataTable, the same path as the refund filter, and the table
            // is returned unchanged.
            DataTable DataResult = DAccess.DataTable(DbParam);
            this.Dispose();
            return DataResult;
        }

        #endregion

        #region 计费对账

        /// <summary>
        /// 基础方法-客户对账(按收费项目结算)
        /// </summary>
        /// <returns></returns>
        public DataTable HSPR_FeesTransferDaily_Base_Filter(ref TbHSPRFeesTransferDaily Item)
        {
            // The RDA object turns the caller's Item into a parameter set, so the procedure name
            // and its parameters are chosen inside RDAHSPRFeesTransferDaily rather than in this
            // method.
            RDAHSPRFeesTransferDaily RDAHSPRFeesTransferDaily = new RDAHSPRFeesTransferDaily();
            {
                // The method never assigns to Item, so the ref parameter leaves the caller's
                // variable as it was passed in.
                RDAHSPRFeesTransferDaily.Item = Item;
            }

            // DbParamtersEnum.Filter selects which parameter set SQLParamters builds. DeleteMain
            // is the only other value used in this file.
            DbParamters DbParam = RDAHSPRFeesTransferDaily.SQLParamters(DbParamtersEnum.Filter);
            DataTable DataResult = DAccess.DataTable(DbParam);
            // As in the hand-built wrappers, Dispose follows the query and runs only if DataTable
            // returns normally.
            this.Dispose();
            return DataResult;
        }

        #region 分页

        /// <summary>
        /// 客户对账(按收费项目结算)
        /// </summary>
        /// <param name="pageCount"></param>
        /// <param name="Counts"></param>
        /// <param name="SQLEx"></param>
        /// <param name="PageNo"></param>
        /// <param name="PageSize"></param>
        /// <returns></returns>
        public DataTable HSPR_FeesTransferDaily_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // DataResult starts as null but is always overwritten by the GetProcCutPages result
            // before it is returned.
            DataTable DataResult = null;
            // Pages are read from the view view_HSPR_FeesTransferDaily_Filter, and Fields "*"
            // selects every column.
            string srcTables = @"view_HSPR_FeesTransferDaily_Filter";
            string Fields = @"*";
            // DailyID is the order key with OrderType 0. The same column is also passed as viceKey
            // with viceOrder 0, so the two sort keys coincide.
            string orderKey = "DailyID";
            int OrderType = 0;
            // Between is first set to an empty string and then replaced at once, so only the later
            // assignments take effect.
            string Between = "";
            string viceKey = "DailyID";
            int viceOrder = 0;

            // A single leading space goes before SQLEx. For example, SQLEx "X" gives Between " X".
            // If SQLEx is null, C# concatenation treats it as empty and Between stays " ".
            Between = " ";
            Between += SQLEx;
            // GetProcCutPages fills Counts and pageCount through out parameters. Its argument
            // order puts Counts before pageCount and PageSize before PageNo, the reverse of this
            // method's own signature, so keep the positions straight when editing.
            DataResult = GetProcCutPages(out Counts, out pageCount, srcTables, Fields, PageSize, PageNo, orderKey, OrderType, Between, viceKey, viceOrder);

            // Unlike the procedure wrappers, the paged methods return without calling
            // this.Dispose().
            return DataResult;
        }

        #endregion

        #endregion

        #region 计费对账(开始对账、开始账单、结束对账)

        /// <summary>
        /// 开始对账
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="UserCode"></param>
        /// <param name="OperatorCode"></param>
        /// <param name="StateDate"></param>
        /// <param name="EndDate"></param>
        public void HSPR_FeesTransferDaily_Start(int CommID, string UserCode, string OperatorCode, string StateDate, string EndDate)
        {
            // Each of the reconciliation calls (Start, Process_1, Process_2, End) is a separate
            // procedure execution. Nothing in these methods checks which of them ran before.
            DbParamters DbParam = new DbParamters();
            {
                DbParam.CommandText = "Proc_HSPR_FeesTransferDaily_Start";
                DbParam.CommandType = CommandType.StoredProcedure;
                // Five names matched by five Add calls. OperatorCode and UserCode both go through
                // the overload taking 20.
                DbParam.ProcParamters = "@CommID,@UserCode,@OperatorCode,@StateDate,@EndDate";
                DbParam.Add("CommID", CommID, SqlDbType.Int);
                DbParam.Add("UserCode", UserCode, 20);
                DbParam.Add("OperatorCode", OperatorCode, 20);
                // The date range is passed as strings tagged DateTime, as in the refund filter,
                // with no parsing in this method.
                DbParam.Add("StateDate", StateDate, SqlDbType.DateTime);
                DbParam.Add("EndDate", EndDate, SqlDbType.DateTime);
            }

            // Excute is used because no rows are read back. The method returns void and exposes no
            // affected-row count to its caller.
            DAccess.Excute(DbParam);
            this.Dispose();
        }

        /// <summary>
        /// 开始账单(数据转移)
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="UserCode"></param>
        /// <param name="OperatorCode"></param>
        /// <param name="ChargeMode"></param>
        /// <param name="CustTypeID"></param>
        /// <param name="ChargeTypeID"></param>
        /// <param name="StateDate"></param>
        /// <param name="EndDate"></param>
        public void HSPR_FeesTransferDaily_Process_1(int CommID, string UserCode, string OperatorCode, string ChargeMode,
            long CustTypeID, long ChargeTypeID, string StateDate, string EndDate)
        {
            // Process_1 and Process_2 build identical eight-parameter sets and differ only in the
            // procedure name they call.
            DbParamters DbParam = new DbParamters();
            {
                DbParam.CommandText = "Proc_HSPR_FeesTransferDaily_Process_1";
                DbParam.CommandType = CommandType.StoredProcedure;
                // The names string lists ChargeMode before OperatorCode, while the Add calls below
                // add OperatorCode first.
                DbParam.ProcParamters = "@CommID,@UserCode,@ChargeMode,@OperatorCode,@CustTypeID,@ChargeTypeID,@StateDate,@EndDate";
                DbParam.Add("CommID", CommID, SqlDbType.Int);
                DbParam.Add("UserCode", UserCode, 20);
                DbParam.Add("OperatorCode", OperatorCode, 20);
                // ChargeMode is added with no SqlDbType or number, so its type is left to the
                // default Add overload.
                DbParam.Add("ChargeMode", ChargeMode);
                DbParam.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
                DbParam.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
                DbParam.Add("StateDate", StateDate, SqlDbType.DateTime);
                // EndDate is the last value added; the eight Add calls match the eight names in
                // the string above.
                DbParam.Add("EndDate", EndDate, SqlDbType.DateTime);
            }

            // No result is read, so whatever the procedure changes is seen only through later
            // filter or page queries.
            DAccess.Excute(DbParam);
            this.Dispose();
        }

        /// <summary>
        /// 开始账单(转移操作员及转移金额)
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="UserCode"></param>
        /// <param name="OperatorCode"></param>
        /// <param name="ChargeMode"></param>
        /// <param name="CustTypeID"></param>
        /// <param name="ChargeTypeID"></param>
        /// <param name="StateDate"></param>
        /// <param name="EndDate"></param>
        public void HSPR_FeesTransferDaily_Process_2(int CommID, string UserCode, string OperatorCode, string ChargeMode, long CustTypeID, long ChargeTypeID, string StateDate, string EndDate)
        {
            DbParamters DbParam = new DbParamters();
            {
                // Same arguments and Add calls as Process_1; only this procedure name differs.
                DbParam.CommandText = "Proc_HSPR_FeesTransferDaily_Process_2";
                DbParam.CommandType = CommandType.StoredProcedure;
                DbParam.ProcParamters = "@CommID,@UserCode,@ChargeMode,@OperatorCode,@CustTypeID,@ChargeTypeID,@StateDate,@EndDate";
                DbParam.Add("CommID", CommID, SqlDbType.Int);
                DbParam.Add("UserCode", UserCode, 20);
                DbParam.Add("OperatorCode", OperatorCode, 20);
                DbParam.Add("ChargeMode", ChargeMode);
                DbParam.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
                DbParam.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
                DbParam.Add("StateDate", StateDate, SqlDbType.DateTime);
                DbParam.Add("EndDate", EndDate, SqlDbType.DateTime);
            }

            // Runs without reading rows and disposes afterwards, like Process_1.
            DAccess.Excute(DbParam);
            this.Dispose();
        }

        /// <summary>
        /// 结束对账
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="UserCode"></param>
        /// <param name="OperatorCode"></param>
        public void HSPR_FeesTransferDaily_End(int CommID, string UserCode, string OperatorCode)
        {
            // Takes no dates or charge filters, only CommID, UserCode and OperatorCode.
            DbParamters DbParam = new DbParamters();
            {
                DbParam.CommandText = "Proc_HSPR_FeesTransferDaily_End";
                DbParam.CommandType = CommandType.StoredProcedure;
                // Three names, matching the three Add calls that follow.
                DbParam.ProcParamters = "@CommID,@UserCode,@OperatorCode";
                DbParam.Add("CommID", CommID, SqlDbType.Int);
                DbParam.Add("UserCode", UserCode, 20);
                DbParam.Add("OperatorCode", OperatorCode, 20);
            }

            // Executed without reading rows, and Dispose is skipped if the call throws.
            DAccess.Excute(DbParam);
            this.Dispose();
        }

        #endregion

        #region 计费对账结算单

        /// <summary>
        /// 计费对账结算单
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="StartChargeDate"></param>
        /// <param name="EndChargeDate"></param>
        /// <param name="UserCode"></param>
        /// <returns></returns>
        public DataTable HSPR_FeesReceipts_Base_GetBillsSign(int CommID, string StartChargeDate,
            string EndChargeDate, string UserCode)
        {
            // The dates here are named StartChargeDate and EndChargeDate rather than StateDate and
            // EndDate. The names in ProcParamters and Add must match the procedure's own names.
            DbParamters DbParam = new DbParamters();
            {
                DbParam.CommandText = "Proc_HSPR_FeesReceipts_GetBillsSign";
                DbParam.CommandType = CommandType.StoredProcedure;
                // UserCode comes last in this list, after the two dates, unlike the reconciliation
                // calls where it follows CommID.
                DbParam.ProcParamters = "@CommID,@StartChargeDate,@EndChargeDate,@UserCode";
                DbParam.Add("CommID", CommID, SqlDbType.Int);
                DbParam.Add("StartChargeDate", StartChargeDate, SqlDbType.DateTime);
                DbParam.Add("EndChargeDate", EndChargeDate, SqlDbType.DateTime);
                DbParam.Add("UserCode", UserCode, 20);
            }

            // Rows are returned directly through DataTable, with no shaping in this method.
            DataTable DataResult = DAccess.DataTable(DbParam);
            this.Dispose();

            return DataResult;
        }

        #endregion

        #region 计费对账前现金明细

        /// <summary>
        /// 用于冲预交明细明细
        /// </summary>
        /// <returns></returns>
        public DataTable HSPR_FeesTransferDailyPaidDetail_Filter(string SQLEx)
        {
            // The SQLEx text is passed to the procedure as one parameter value through the
            // overload taking 1000. It is not concatenated into the command text here.
            DbParamters DbParam = new DbParamters();
            {
                DbParam.CommandText = "Proc_HSPR_FeesTransferDailyPaidDetail_Filter";
                DbParam.CommandType = CommandType.StoredProcedure;
                // A single name, matching the single Add call.
                DbParam.ProcParamters = "@SQLEx";
                DbParam.Add("SQLEx", SQLEx, 1000);
            }

            // Returns every row the procedure yields for that condition, with no paging, unlike
            // the CutPage method below.
            DataTable DataResult = DAccess.DataTable(DbParam);
            this.Dispose();
            return DataResult;
        }

        #region 分页
        /// <summary>
        /// 用于冲预交明细明细
        /// </summary>
        /// <param name="pageCount"></param>
        /// <param name="Counts"></param>
        /// <param name="SQLEx"></param>
        /// <param name="PageNo"></param>
        /// <param name="PageSize"></param>
        /// <returns></returns>
        public DataTable HSPR_FeesTransferDailyPaidDetail_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // Same shape as the other paged methods. Only the view, the sort keys and OrderType
            // differ.
            DataTable DataResult = null;
            // Reads the view view_HSPR_FeesTransferDailyPaidDetail_Filter rather than calling
            // Proc_HSPR_FeesTransferDailyPaidDetail_Filter as the Filter method does.
            string srcTables = @"view_HSPR_FeesTransferDailyPaidDetail_Filter";
            string Fields = @"*";
            // Ordered by StatID with OrderType 1, unlike the DailyID pages, which pass 0. viceKey
            // is also StatID, but viceOrder stays 0.
            string orderKey = "StatID";
            int OrderType = 1;
            string Between = "";
            string viceKey = "StatID";
            int viceOrder = 0;

            // Between becomes a space plus SQLEx; a null SQLEx leaves just " ".
            Between = " ";
            Between += SQLEx;
            // Counts and pageCount are filled by GetProcCutPages and passed straight back through
            // this method's out parameters.
            DataResult = GetProcCutPages(out Counts, out pageCount, srcTables, Fields, PageSize, PageNo, orderKey, OrderType, Between, viceKey, viceOrder);

            return DataResult;
        }
        #endregion

        /// <summary>
        /// 用于冲欠费明细明细
        /// </summary>
        /// <returns></returns>
        public DataTable HSPR_FeesTransferDailyOffsetDetail_Filter(string SQLEx)
        {
            // Same pattern as the paid-detail filter, but it calls
            // Proc_HSPR_FeesTransferDailyOffsetDetail_Filter.
            DbParamters DbParam = new DbParamters();
            {
                DbParam.CommandText = "Proc_HSPR_FeesTransferDailyOffsetDetail_Filter";
                DbParam.CommandType = CommandType.StoredProcedure;
                DbParam.ProcParamters = "@SQLEx";
                // SQLEx goes through the overload taking 1000, the same as the other SQLEx filters
                // in this file.
                DbParam.Add("SQLEx", SQLEx, 1000);
            }

            // DataTable returns the full result, and Dispose follows only on success.
            DataTable DataResult = DAccess.DataTable(DbParam);
            this.Dispose();
            return DataResult;
        }

        #region 分页
        /// <summary>
        /// 用于冲欠费明细明细
        /// </summary>
        /// <param name="pageCount"></param>
        /// <param name="Counts"></param>
        /// <param name="SQLEx"></param>
        /// <param name="PageNo"></param>
        /// <param name="PageSize"></param>
        /// <returns></returns>
        public DataTable HSPR_FeesTransferDailyOffsetDetail_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // Pages the offset detail view with the same sort settings as the paid-detail page.
            DataTable DataResult = null;
            // The source is view_HSPR_FeesTransferDailyOffsetDetail_Filter, with every column
            // selected.
            string srcTables = @"view_HSPR_FeesTransferDailyOffsetDetail_Filter";
            string Fields = @"*";
            // StatID with OrderType 1 and viceOrder 0, matching the paid-detail page.
            string orderKey = "StatID";
            int OrderType = 1;
            string Between = "";
            string viceKey = "StatID";
            int viceOrder = 0;

            // The condition is prefixed with one space before it is handed on as Between.
            Between = " ";
            Between += SQLEx;
            // The out values come from GetProcCutPages, and no Dispose follows.
            DataResult = GetProcCutPages(out Counts, out pageCount, srcTables, Fields, PageSize, PageNo, orderKey, OrderType, Between, viceKey, viceOrder);

            return DataResult;
        }
        #endregion


        #endregion

        #region 每日总收费统计汇总表

        #region 分页(分析表`HSPR_FeesDailyCorp`依次新建保存、修改、删除;HSPR_FeesDailyCorp_Base_Filter)

        #region Base

        /// <summary>
        /// 基础方法-每日总收费统计汇总表
        /// </summary>
        /// <returns></returns>
        public DataTable HSPR_FeesDailyCorp_Base_Filter(ref TbHSPRFeesDailyCorp Item)
        {
            // Builds the parameter set from the caller's Item through RDAHSPRFeesDailyCorp, in the
            // same way as the transfer-daily base filter.
            RDAHSPRFeesDailyCorp RDAHSPRFeesDailyCorp = new RDAHSPRFeesDailyCorp();
            {
                // The method does not assign to Item, so the ref leaves the caller's variable as
                // it was.
                RDAHSPRFeesDailyCorp.Item = Item;
            }

            // The Filter set is chosen here, and DeleteMain is used by the delete method below.
            DbParamters DbParam = RDAHSPRFeesDailyCorp.SQLParamters(DbParamtersEnum.Filter);
            DataTable DataResult = DAccess.DataTable(DbParam);
            this.Dispose();
            return DataResult;
        }

        #endregion

        #region 分页
        /// <summary>
        /// 每日总收费统计汇总表
        /// </summary>
        /// <param name="pageCount"></param>
        /// <param name="Counts"></param>
        /// <param name="SQLEx"></param>
        /// <param name="PageNo"></param>
        /// <param name="PageSize"></param>
        /// <returns></returns>
        public DataTable HSPR_FeesDailyCorp_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // Paged read of view_HSPR_FeesDailyCorp_Filter with every column selected.
            DataTable DataResult = null;
            string srcTables = @"view_HSPR_FeesDailyCorp_Filter";
            string Fields = @"*";
            // DailyID is both the order key and viceKey, with OrderType 0 and viceOrder 0.
            string orderKey = "DailyID";
            int OrderType = 0;
            string Between = "";
            string viceKey = "DailyID";
            int viceOrder = 0;

            // The space-prefixed SQLEx becomes Between; a null SQLEx leaves " ".
            Between = " ";
            Between += SQLEx;
            // Argument order puts Counts before pageCount and PageSize before PageNo, as in the
            // other paged calls.
            DataResult = GetProcCutPages(out Counts, out pageCount, srcTables, Fields, PageSize, PageNo, orderKey, OrderType, Between, viceKey, viceOrder);

            return DataResult;
        }
        #endregion

        #endregion

        #region 删除

        /// <summary>
        /// 基础方法-每日总收费统计汇总表
        /// </summary>
        public void HSPR_FeesDailyCorp_Base_DeleteMain(int CommID, string UserCode)
        {
            // The new RDA's Item is used without being assigned, so this relies on the
            // RDAHSPRFeesDailyCorp constructor creating a non-null Item. Otherwise the assignments
            // below throw NullReferenceException.
            RDAHSPRFeesDailyCorp RDAHSPRFeesDailyCorp = new RDAHSPRFeesDailyCorp();
            {
                // Only CommID and UserCode are set. Every other Item field keeps whatever value it
                // had when SQLParamters reads the record.
                RDAHSPRFeesDailyCorp.Item.CommID = CommID;
                RDAHSPRFeesDailyCorp.Item.UserCode = UserCode;
            }

            // DbParamtersEnum.DeleteMain makes SQLParamters build the delete parameter set from
            // those two fields.
            DbParamters DbParam = RDAHSPRFeesDailyCorp.SQLParamters(DbParamtersEnum.DeleteMain);
            // Executed without reading rows, then disposed.
            DAccess.Excute(DbParam);
            this.Dispose();
        }

        #endregion

        #region 修改

        /// <summary>
        /// 每日总收费统计汇总表
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="StartDate"></param>
        /// <param name="EndDate"></param>
        /// <param name="CostID"></param>
        /// <param name="ChargeAmount"></param>
        /// <param name="OffsetPrecAmount"></param>
        /// <param name="RefundAmount"></param>
        /// <param name="ChargeMode"></param>
        /// <param name="UserCode"></param>
        /// <param name="DailyType"></param>
        /// <param name="BeforePrecAmount"></param>
        /// <param name="CurrPrecAmount"></param>
        /// <param name="RefundPrecAmount"></param>
        /// <param name="AfterPrecAmount"></param>
        /// <param name="PerSurplusAmount"></param>
        /// <param name="ExpenseAmount"></param>
        public void HSPR_FeesDailyCorp_InsUpdate(int CommID, string StartDate, string EndDate, long CostID,
            decimal ChargeAmount, decimal OffsetPrecAmount, decimal RefundAmount, string ChargeMode, string UserCode,
            int DailyType, decimal BeforePrecAmount, decimal CurrPrecAmount, decimal RefundPrecAmount, decimal AfterPrecAmount,
            decimal PerSurplusAmount, decimal ExpenseAmount)
        {
            // Sixteen values are sent in a fixed order: the date range, CostID, three amounts,
            // ChargeMode, UserCode, DailyType and six more amounts.
            DbParamters DbParam = new DbParamters();
            {
                DbParam.CommandText = "Proc_HSPR_FeesDailyCorp_InsUpdate";
                DbParam.CommandType = CommandType.StoredProcedure;
                // The names string is split over two concatenated literals but must still list all
                // sixteen names, one for each Add call.
                DbParam.ProcParamters = "@CommID,@StartDate,@EndDate,@CostID,@ChargeAmount,@OffsetPrecAmount,@RefundAmount,@ChargeMode,@UserCode,@DailyType,@BeforePrecAmount,"
                    + "@CurrPrecAmount,@RefundPrecAmount,@AfterPrecAmount,@PerSurplusAmount,@ExpenseAmount";
                DbParam.Add("CommID", CommID, SqlDbType.Int);
                // StartDate and EndDate are strings tagged DateTime, with no parsing in this
                // method.
                DbParam.Add("StartDate", StartDate, SqlDbType.DateTime);
                DbParam.Add("EndDate", EndDate, SqlDbType.DateTime);
                DbParam.Add("CostID", CostID, SqlDbType.BigInt);
                // Every amount is tagged SqlDbType.Decimal. No precision or scale is set in this
                // method.
                DbParam.Add("ChargeAmount", ChargeAmount, SqlDbType.Decimal);
                DbParam.Add("OffsetPrecAmount", OffsetPrecAmount, SqlDbType.Decimal);
                DbParam.Add("RefundAmount", RefundAmount, SqlDbType.Decimal);
                // ChargeMode again uses the Add overload without a type.
                DbParam.Add("ChargeMode", ChargeMode);
                DbParam.Add("UserCode", UserCode, 20);
                // DailyType is an int sent as SqlDbType.Int; this method gives no meaning to its
                // values.
                DbParam.Add("DailyType", DailyType, SqlDbType.Int);
                DbParam.Add("BeforePrecAmount", BeforePrecAmount, SqlDbType.Decimal);
                DbParam.Add("CurrPrecAmount", CurrPrecAmount, SqlDbType.Decimal);
                DbParam.Add("RefundPrecAmount", RefundPrecAmount, SqlDbType.Decimal);
                DbParam.Add("AfterPrecAmount", AfterPrecAmount, SqlDbType.Decimal);
                DbParam.Add("PerSurplusAmount", PerSurplusAmount, SqlDbType.Decimal);
                DbParam.Add("ExpenseAmount", ExpenseAmount, SqlDbType.Decimal);
            }

            // Executed without reading rows; the procedure's result is not checked here.
            DAccess.Excute(DbParam);
            this.Dispose();
        } 
        #endregion

        #endregion

        #region 每日总收费统计汇总表(集团委托)

        #region 分页(分析表`HSPR_FeesDailyCorpCommiss`依次新建保存、修改、删除;HSPR_FeesDailyCorpCommiss_Base_Filter)

        #region Base

        /// <summary>
        /// 基础方法-每日总收费统计汇总表(集团委托)
        /// </summary>
        /// <returns></returns>
        public DataTable HSPR_FeesDailyCorpCommiss_Base_Filter(ref TbHSPRFeesDailyCorpCommiss Item)
        {
            // Builds the filter parameters from the caller's Item through
            // RDAHSPRFeesDailyCorpCommiss.
            RDAHSPRFeesDailyCorpCommiss RDAHSPRFeesDailyCorpCommiss = new RDAHSPRFeesDailyCorpCommiss();
            {
                RDAHSPRFeesDailyCorpCommiss.Item = Item;
            }

            // The Filter value selects the query set, as for the other Base_Filter methods.
            DbParamters DbParam = RDAHSPRFeesDailyCorpCommiss.SQLParamters(DbParamtersEnum.Filter);
            DataTable DataResult = DAccess.DataTable(DbParam);
            this.Dispose();
            return DataResult;
        }

        #endregion

        #region 分页
        /// <summary>
        /// 每日总收费统计汇总表(集团委托)
        /// </summary>
        /// <param name="pageCount"></param>
        /// <param name="Counts"></param>
        /// <param name="SQLEx"></param>
        /// <param name="PageNo"></param>
        /// <param name="PageSize"></param>
        /// <returns></returns>
        public DataTable HSPR_FeesDailyCorpCommiss_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // Paged read of view_HSPR_FeesDailyCorpCommiss_Filter.
            DataTable DataResult = null;
            string srcTables = @"view_HSPR_FeesDailyCorpCommiss_Filter";
            string Fields = @"*";
            // DailySNum is passed as orderKey and DailyID as viceKey. This is the only page in
            // this file where the two keys differ.
            string orderKey = "DailySNum";
            int OrderType = 0;
            string Between = "";
            string viceKey = "DailyID";
            int viceOrder = 0;

            // Between is a space followed by SQLEx, as on the other pages.
            Between = " ";
            Between += SQLEx;
            // Counts and pageCount come back from GetProcCutPages, and no Dispose follows.
            DataResult = GetProcCutPages(out Counts, out pageCount, srcTables, Fields, PageSize, PageNo, orderKey, OrderType, Between, viceKey, viceOrder);

            return DataResult;
        }
        #endregion

        #endregion

        #region 删除

        /// <summary>
        /// 基础方法-每日总收费统计汇总表(集团委托)
        /// </summary>
        public void HSPR_FeesDailyCorpCommiss_Base_DeleteMain(int CommID, string UserCode)
        {
            // As in the FeesDailyCorp delete, this relies on the RDAHSPRFeesDailyCorpCommiss
            // constructor supplying a non-null Item.
            RDAHSPRFeesDailyCorpCommiss RDAHSPRFeesDailyCorpCommiss = new RDAHSPRFeesDailyCorpCommiss();
            {
                RDAHSPRFeesDailyCorpCommiss.Item.CommID = CommID;
                // Only CommID and UserCode are set before the DeleteMain parameters are built.
                RDAHSPRFeesDailyCorpCommiss.Item.UserCode = UserCode;
            }

            // The DeleteMain set is executed through Excute on the next line.
            DbParamters DbParam = RDAHSPRFeesDailyCorpCommiss.SQLParamters(DbParamtersEnum.DeleteMain);
            DAccess.Excute(DbParam);
            this.Dispose();
        }

        #endregion

        #region 修改

        /// <summary>
        /// 每日总收费统计汇总表(集团委托)
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="StartDate"></param>
        /// <param name="EndDate"></param>
        /// <param name="CostID"></param>
        /// <param name="ChargeAmount"></param>
        /// <param name="OffsetPrecAmount"></param>
        /// <param name="RefundAmount"></param>
        /// <param name="ChargeMode"></param>
        /// <param name="UserCode"></param>
        /// <param name="DailyType"></param>
        /// <param name="BeforePrecAmount"></param>
        /// <param name="CurrPrecAmount"></param>
        /// <param name="RefundPrecAmount"></param>
        /// <param name="AfterPrecAmount"></param>
        /// <param name="PerSurplusAmount"></param>
        /// <param name="ExpenseAmount"></param>
        public void HSPR_FeesDailyCorpCommiss_InsUpdate(int CommID, string StartDate, string EndDate, long CostID,
            decimal ChargeAmount, decimal OffsetPrecAmount, decimal RefundAmount, string ChargeMode, string UserCode,
            int DailyType, decimal BeforePrecAmount, decimal CurrPrecAmount, decimal RefundPrecAmount, decimal AfterPrecAmount,
            decimal PerSurplusAmount, decimal ExpenseAmount, decimal OffsetPrecDelAmount)
        {
            // Same as HSPR_FeesDailyCorp_InsUpdate plus OffsetPrecDelAmount, which makes seventeen
            // parameters.
            DbParamters DbParam = new DbParamters();
            {
                DbParam.CommandText = "Proc_HSPR_FeesDailyCorpCommiss_InsUpdate";
                DbParam.CommandType = CommandType.StoredProcedure;
                // Seventeen names across two literals, matching the seventeen Add calls below.
                DbParam.ProcParamters = "@CommID,@StartDate,@EndDate,@CostID,@ChargeAmount,@OffsetPrecAmount,@RefundAmount,@ChargeMode,@UserCode,@DailyType,"
                    + "@BeforePrecAmount,@CurrPrecAmount,@RefundPrecAmount,@AfterPrecAmount,@PerSurplusAmount,@ExpenseAmount,@OffsetPrecDelAmount";
                DbParam.Add("CommID", CommID, SqlDbType.Int);
                DbParam.Add("StartDate", StartDate, SqlDbType.DateTime);
                DbParam.Add("EndDate", EndDate, SqlDbType.DateTime);
                DbParam.Add("CostID", CostID, SqlDbType.BigInt);
                DbParam.Add("ChargeAmount", ChargeAmount, SqlDbType.Decimal);
                DbParam.Add("OffsetPrecAmount", OffsetPrecAmount, SqlDbType.Decimal);
                DbParam.Add("RefundAmount", RefundAmount, SqlDbType.Decimal);
                DbParam.Add("ChargeMode", ChargeMode);
                DbParam.Add("UserCode", UserCode, 20);
                DbParam.Add("DailyType", DailyType, SqlDbType.Int);
                DbParam.Add("BeforePrecAmount", BeforePrecAmount, SqlDbType.Decimal);
                DbParam.Add("CurrPrecAmount", CurrPrecAmount, SqlDbType.Decimal);
                DbParam.Add("RefundPrecAmount", RefundPrecAmount, SqlDbType.Decimal);
                DbParam.Add("AfterPrecAmount", AfterPrecAmount, SqlDbType.Decimal);
                DbParam.Add("PerSurplusAmount", PerSurplusAmount, SqlDbType.Decimal);
                DbParam.Add("ExpenseAmount", ExpenseAmount, SqlDbType.Decimal);
                // OffsetPrecDelAmount is the extra decimal added last, matching its position at
                // the end of the names string.
                DbParam.Add("OffsetPrecDelAmount", OffsetPrecDelAmount, SqlDbType.Decimal);
            }

            // Executed without reading rows, then disposed.
            DAccess.Excute(DbParam);
            this.Dispose();
        }

        /// <summary>
        /// 每日总收费统计汇总表(集团委托)
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="StartDate"></param>
        /// <param name="EndDate"></param>
        /// <param name="CostID"></param>
        /// <param name="ChargeMode"></param>
        /// <param name="UserCode"></param>
        /// <param name="DailyType"></param>
        /// <param name="FieldName"></param>
        /// <param name="Amount"></param>
        public void HSPR_FeesDailyCorpCommiss_InsUpdateOne(int CommID, string StartDate, string EndDate, long CostID,
            string ChargeMode, string UserCode, int DailyType, string FieldName, decimal Amount)
        {
            // Sends only a FieldName string and a single Amount, where InsUpdate sends every
            // amount.
            DbParamters DbParam = new DbParamters();
            {
                DbParam.CommandText = "Proc_HSPR_FeesDailyCorpCommiss_InsUpdateOne";
                DbParam.CommandType = CommandType.StoredProcedure;
                // Nine names, with FieldName and Amount at the end.
                DbParam.ProcParamters = "@CommID,@StartDate,@EndDate,@CostID,@ChargeMode,@UserCode,@DailyType,@FieldName,@Amount";
                DbParam.Add("CommID", CommID, SqlDbType.Int);
                DbParam.Add("StartDate", StartDate, SqlDbType.DateTime);
                DbParam.Add("EndDate", EndDate, SqlDbType.DateTime);
                DbParam.Add("CostID", CostID, SqlDbType.BigInt);
                DbParam.Add("ChargeMode", ChargeMode);
                DbParam.Add("UserCode", UserCode, 20);
                DbParam.Add("DailyType", DailyType, SqlDbType.Int);
                // FieldName goes through the overload taking 50. This method does not check it
                // against any list; it is forwarded only as a parameter value.
                DbParam.Add("FieldName", FieldName, 50);
                // Amount is tagged Decimal like the amounts in InsUpdate.
                DbParam.Add("Amount", Amount, SqlDbType.Decimal);
            }

            // Runs through Excute; no result is returned to the caller.
            DAccess.Excute(DbParam);
            this.Dispose();
        }

        /// <summary>
        /// 每日总收费统计汇总表(集团委托)
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="UserCode"></param>
        /// <param name="StartDate"></param>
        /// <param name="EndDate"></param>
        public void HSPR_FeesDailyCorpCommiss_UpdateDaily(int CommID, string UserCode, string StartDate, string EndDate)
        {
            // Takes the same CommID, UserCode and date range as the InsUpdate methods, but no
            // CostID, ChargeMode or amounts.
            DbParamters DbParam = new DbParamters();
            {
                DbParam.CommandText = "Proc_HSPR_FeesDailyCorpCommiss_UpdateDaily";
                DbParam.CommandType = CommandType.StoredProcedure;
                // Four names; here UserCode comes before the dates.
                DbParam.ProcParamters = "@CommID,@UserCode,@StartDate,@EndDate";
                DbParam.Add("CommID", CommID, SqlDbType.Int);
                DbParam.Add("UserCode", UserCode, 20);
                DbParam.Add("StartDate", StartDate, SqlDbType.DateTime);
                DbParam.Add("EndDate", EndDate, SqlDbType.DateTime);
            }

            // Executed without reading rows, then disposed.
            DAccess.Excute(DbParam);
            this.Dispose();
        }

        #endregion

        #endregion

        #region 每日收费统计汇总表

        #region 分页

        /// <summary>
        /// 每日收费统计汇总表
        /// </summary>
        /// <param name="SQLEx"></param>
        /// <returns></returns>
        public DataTable HSPR_FeesDailyRece_Filter(string SQLEx)
        {
            // Calls Proc_HSPR_FeesDailyRece_Filter with the caller's SQLEx as its only parameter.
            DbParamters DbParam = new DbParamters();
            {
                DbParam.CommandText = "Proc_HSPR_FeesDailyRece_Filter";
                DbParam.CommandType = CommandType.StoredProcedure;
                DbParam.ProcParamters = "@SQLEx";
                // SQLEx uses the overload taking 1000.
                DbParam.Add("SQLEx", SQLEx, 1000);
            }

            // The full result comes back through DataTable, with no paging.
            DataTable DataResult = DAccess.DataTable(DbParam);
            this.Dispose();
            return DataResult;
        }

        /// <summary>
        /// 每日收费统计汇总表
        /// </summary>
        /// <param name="pageCount"></param>
        /// <param name="Counts"></param>
        /// <param name="SQLEx"></param>
        /// <param name="PageNo"></param>
        /// <param name="PageSize"></param>
        /// <returns></returns>
        public DataTable HSPR_FeesDailyRece_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // Paged read of view_HSPR_FeesDailyRece_Filter with every column selected.
            DataTable DataResult = null;
            string srcTables = @"view_HSPR_FeesDailyRece_Filter";
            string Fields = @"*";
            // DailyID with OrderType 0, and the same column as viceKey with viceOrder 0.
            string orderKey = "DailyID";
            int OrderType = 0;
            string Between = "";
            string viceKey = "DailyID";
            int viceOrder = 0;

            // The space-prefixed SQLEx becomes Between.
            Between = " ";
            Between += SQLEx;
            // GetProcCutPages fills Counts and pageCount; this method adds no Dispose.
            DataResult = GetProcCutPages(out Counts, out pageCount, srcTables, Fields, PageSize, PageNo, orderKey, OrderType, Between, viceKey, viceOrder);

            return DataResult;
        }

        #endregion

        #endregion

        #region 删除

        /// <summary>
        /// 删除主表资料
        /// </summary>
        public void HSPR_FeesDailyRece_DeleteMain(int CommID, string SearchUserCode)
        {
            // This delete builds its parameters by hand with SearchUserCode, instead of going
            // through an RDA object like the FeesDailyCorp deletes.
            DbParamters DbParam = new DbParamters();
            {
                DbParam.CommandText = "Proc_HSPR_FeesDailyRece_DeleteMain";
                DbParam.CommandType = CommandType.StoredProcedure;
                DbParam.ProcParamters = "@CommID,@SearchUserCode";
                DbParam.Add("CommID", CommID, SqlDbType.Int);
                // The code is passed under the name SearchUserCode, not UserCode, so the name in
                // ProcParamters and Add must stay SearchUserCode.
                DbParam.Add("SearchUserCode", SearchUserCode, 20);
            }

            // Executed without reading rows, then disposed.
            DAccess.Excute(DbParam);
            this.Dispose();
        }

        #endregion

        #region 收费项目明细表-每日收费统计汇总表-View

        /// <summary>
        /// 收费项目明细表-每日收费统计汇总表-View
        /// </summary>
        /// <returns></returns>
        public DataTable HSPR_FeesDailyReceItem_Filter(string SQLEx)
        {
            // Item-level filter; it takes only the SQLEx string, like the other detail filters.
            DbParamters DbParam = new DbParamters();
            {
                DbParam.CommandText = "Proc_HSPR_FeesDailyReceItem_Filter";
                DbParam.CommandType = CommandType.StoredProcedure;
                DbParam.ProcParamters = "@SQLEx";
                DbParam.Add("SQLEx", SQLEx, 1000);
            }

            // Returns every row the procedure yields, without paging.
            DataTable DataResult = DAccess.DataTable(DbParam);
            this.Dispose();
            return DataResult;
        }

        #endregion

        #region 修改

        /// <summary>
        /// 每日收费统计汇总表
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="SearchUserCode"></param>
        public void HSPR_FeesDailyRece_Update(int CommID, string SearchUserCode)
        {
            // Two parameters, CommID and SearchUserCode, the same pair as DeleteMain.
            DbParamters DbParam = new DbParamters();
            {
                DbParam.CommandText = "Proc_HSPR_FeesDailyRece_Update";
                DbParam.CommandType = CommandType.StoredProcedure;
                DbParam.ProcParamters = "@CommID,@SearchUserCode";
                DbParam.Add("CommID", CommID, SqlDbType.Int);
                DbParam.Add("SearchUserCode", SearchUserCode, 20);
            }

            // Executed without a result set, then disposed.
            DAccess.Excute(DbParam);
            this.Dispose();
        }

        #endregion

        #region 生成每日收费数据

        /// <summary>
        /// 生成每日收费数据
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="SearchUserCode"></param>
        /// <param name="UserCode"></param>
        /// <param name="ChargeMode"></param>
        /// <param name="CustTypeID"></param>
        /// <param name="ChargeTypeID"></param>
        /// <param name="StartDate"></param>
        /// <param name="EndDate"></param>
        /// <param name="FlagKeyAll"></param>
        /// <param name="BuildSNum"></param>
        /// <param name="RegionSNum"></param>
        /// <param name="RoomState"></param>
        public void HSPR_FeesDailyRece_CreItem(int CommID, string SearchUserCode, string UserCode, string ChargeMode,
            long CustTypeID, long ChargeTypeID, string StartDate, string EndDate, string FlagKeyAll,
            int BuildSNum, int RegionSNum, int RoomState)
        {
            // Twelve parameters: the two user codes, the charge filters, the date range,
            // FlagKeyAll and three ints, BuildSNum, RegionSNum and RoomState. The three Insert
            // methods below take exactly the same list.
            DbParamters DbParam = new DbParamters();
            {
                DbParam.CommandText = "Proc_HSPR_FeesDailyRece_CreItem";
                DbParam.CommandType = CommandType.StoredProcedure;
                // Twelve names across two literals, in the same order as the Add calls below.
                DbParam.ProcParamters = "@CommID,@SearchUserCode,@UserCode,@ChargeMode,@CustTypeID,@ChargeTypeID,@StartDate,@EndDate,"
                    + "@FlagKeyAll,@BuildSNum,@RegionSNum,@RoomState";
                DbParam.Add("CommID", CommID, SqlDbType.Int);
                // SearchUserCode and UserCode are separate string parameters, both going through
                // the overload taking 20. Swapping them at a call site compiles without error.
                DbParam.Add("SearchUserCode", SearchUserCode, 20);
                DbParam.Add("UserCode", UserCode, 20);
                DbParam.Add("ChargeMode", ChargeMode);
                DbParam.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
                DbParam.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
                DbParam.Add("StartDate", StartDate, SqlDbType.DateTime);
                DbParam.Add("EndDate", EndDate, SqlDbType.DateTime);
                // FlagKeyAll uses the overload taking 20, as in the refund filter.
                DbParam.Add("FlagKeyAll", FlagKeyAll, 20);
                // BuildSNum, RegionSNum and RoomState are ints tagged SqlDbType.Int; this method
                // gives them no meaning.
                DbParam.Add("BuildSNum", BuildSNum, SqlDbType.Int);
                DbParam.Add("RegionSNum", RegionSNum, SqlDbType.Int);
                DbParam.Add("RoomState", RoomState, SqlDbType.Int);
            }

            // Executed without reading rows; results appear only through later filter queries.
            DAccess.Excute(DbParam);
            this.Dispose();
        }

        #region 刷新

        /// <summary>
        /// 在收费项目明细表-每日收费统计汇总表生成 预交款 信息
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="SearchUserCode"></param>
        /// <param name="UserCode"></param>
        /// <param name="ChargeMode"></param>
        /// <param name="CustTypeID"></param>
        /// <param name="ChargeTypeID"></param>
        /// <param name="StartDate"></param>
        /// <param name="EndDate"></param>
        /// <param name="FlagKeyAll"></param>
        /// <param name="BuildSNum"></param>
        /// <param name="RegionSNum"></param>
        /// <param name="RoomState"></param>
        public void HSPR_FeesDailyRece_PaidInsert(int CommID, string SearchUserCode, string UserCode, string ChargeMode,
            long CustTypeID, long ChargeTypeID, string StartDate, string EndDate, string FlagKeyAll,
            int BuildSNum, int RegionSNum, int RoomState)
        {
            // Same twelve parameters as CreItem; only the procedure name differs.
            DbParamters DbParam = new DbParamters();
            {
                DbParam.CommandText = "Proc_HSPR_FeesDailyRece_PaidInsert";
                DbParam.CommandType = CommandType.StoredProcedure;
                // The names string is identical to the one in CreItem.
                DbParam.ProcParamters = "@CommID,@SearchUserCode,@UserCode,@ChargeMode,@CustTypeID,@ChargeTypeID,@StartDate,@EndDate,"
                    + "@FlagKeyAll,@BuildSNum,@RegionSNum,@RoomState";
                DbParam.Add("CommID", CommID, SqlDbType.Int);
                DbParam.Add("SearchUserCode", SearchUserCode, 20);
                DbParam.Add("UserCode", UserCode, 20);
                DbParam.Add("ChargeMode", ChargeMode);
                DbParam.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
                DbParam.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
                DbParam.Add("StartDate", StartDate, SqlDbType.DateTime);
                DbParam.Add("EndDate", EndDate, SqlDbType.DateTime);
                DbParam.Add("FlagKeyAll", FlagKeyAll, 20);
                DbParam.Add("BuildSNum", BuildSNum, SqlDbType.Int);
                DbParam.Add("RegionSNum", RegionSNum, SqlDbType.Int);
                DbParam.Add("RoomState", RoomState, SqlDbType.Int);
            }

            // Executed without reading rows, then disposed.
            DAccess.Excute(DbParam);
            this.Dispose();
        }

        /// <summary>
        /// 在收费项目明细表-每日收费统计汇总表生成 预存款 信息
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="SearchUserCode"></param>
        /// <param name="UserCode"></param>
        /// <param name="ChargeMode"></param>
        /// <param name="CustTypeID"></param>
        /// <param name="ChargeTypeID"></param>
        /// <param name="StartDate"></param>
        /// <param name="EndDate"></param>
        /// <param name="FlagKeyAll"></param>
        /// <param name="BuildSNum"></param>
        /// <param name="RegionSNum"></param>
        /// <param name="RoomState"></param>
        public void HSPR_FeesDailyRece_AdvancePaidInsert(int CommID, string SearchUserCode, string UserCode, string ChargeMode,
            long CustTypeID, long ChargeTypeID, string StartDate, string EndDate, string FlagKeyAll,
            int BuildSNum, int RegionSNum, int RoomState)
        {
            // Same twelve parameters again, sent to Proc_HSPR_FeesDailyRece_AdvancePaidInsert.
            DbParamters DbParam = new DbParamters();
            {
                DbParam.CommandText = "Proc_HSPR_FeesDailyRece_AdvancePaidInsert";
                DbParam.CommandType = CommandType.StoredProcedure;
                // Same names string as the other Insert methods, kept in step with the Add calls.
                DbParam.ProcParamters = "@CommID,@SearchUserCode,@UserCode,@ChargeMode,@CustTypeID,@ChargeTypeID,@StartDate,@EndDate,"
                    + "@FlagKeyAll,@BuildSNum,@RegionSNum,@RoomState";
                DbParam.Add("CommID", CommID, SqlDbType.Int);
                DbParam.Add("SearchUserCode", SearchUserCode, 20);
                DbParam.Add("UserCode", UserCode, 20);
                DbParam.Add("ChargeMode", ChargeMode);
                DbParam.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
                DbParam.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
                DbParam.Add("StartDate", StartDate, SqlDbType.DateTime);
                DbParam.Add("EndDate", EndDate, SqlDbType.DateTime);
                DbParam.Add("FlagKeyAll", FlagKeyAll, 20);
                DbParam.Add("BuildSNum", BuildSNum, SqlDbType.Int);
                DbParam.Add("RegionSNum", RegionSNum, SqlDbType.Int);
                DbParam.Add("RoomState", RoomState, SqlDbType.Int);
            }

            // Runs through Excute, with Dispose skipped if the call throws.
            DAccess.Excute(DbParam);
            this.Dispose();
        }

        /// <summary>
        /// 在收费项目明细表-每日收费统计汇总表生成 预存款返款 信息
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="SearchUserCode"></param>
        /// <param name="UserCode"></param>
        /// <param name="ChargeMode"></param>
        /// <param name="CustTypeID"></param>
        /// <param name="ChargeTypeID"></param>
        /// <param name="StartDate"></param>
        /// <param name="EndDate"></param>
        /// <param name="FlagKeyAll"></param>
        /// <param name="BuildSNum"></param>
        /// <param name="RegionSNum"></param>
        /// <param name="RoomState"></param>
        public void HSPR_FeesDailyRece_PrecInsert(int CommID, string SearchUserCode, string UserCode, string ChargeMode,
            long CustTypeID, long ChargeTypeID, string StartDate, string EndDate, string FlagKeyAll,
            int BuildSNum, int RegionSNum, int RoomState)
        {
            // The last of the four twelve-parameter calls; only its procedure name sets it apart.
            DbParamters DbParam = new DbParamters();
            {
                DbParam.CommandText = "Proc_HSPR_FeesDailyRece_PrecInsert";
                DbParam.CommandType = CommandType.StoredProcedure;
                // Same names string as CreItem, in the same order.
                DbParam.ProcParamters = "@CommID,@SearchUserCode,@UserCode,@ChargeMode,@CustTypeID,@ChargeTypeID,@StartDate,@EndDate,"
                    + "@FlagKeyAll,@BuildSNum,@RegionSNum,@RoomState";
                DbParam.Add("CommID", CommID, SqlDbType.Int);
                DbParam.Add("SearchUserCode", SearchUserCode, 20);
                DbParam.Add("UserCode", UserCode, 20);
                DbParam.Add("ChargeMode", ChargeMode);
                DbParam.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
                DbParam.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
                DbParam.Add("StartDate", StartDate, SqlDbType.DateTime);
                DbParam.Add("EndDate", EndDate, SqlDbType.DateTime);
                DbParam.Add("FlagKeyAll", FlagKeyAll, 20);
                DbParam.Add("BuildSNum", BuildSNum, SqlDbType.Int);
                DbParam.Add("RegionSNum", RegionSNum, SqlDbType.Int);
                DbParam.Add("RoomState", RoomState, SqlDbType.Int);
            }

            // Executed without reading rows.
            DAccess.Excute(DbParam);
            // Dispose follows the call here, as in every non-paged method.
            this.Dispose();
        }

        #endregion

        #endregion
    }
}

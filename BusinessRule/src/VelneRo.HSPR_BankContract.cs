/*
 * Business-rule methods of the partial VelneRo class that read and write records for call
 * accounts, fee-waiver reasons, bank contracts and their item dictionary, async jobs,
 * temporary-parking cashier records, package parking, Gocar parking fees, fee due dates, bank
 * reconciliation, incident roles, shared fields, room signing dates and voucher accounts and
 * departments. Entity-based methods hand the caller's row object to a RuleDataAchieve wrapper,
 * whose SQLParamters call builds a DbParamters for a chosen mode such as Insert, Update, Delete,
 * DeleteAll, Filter or ListFilter. The other methods build a DbParamters by hand from a stored
 * procedure name, a comma-separated parameter list and one Add per value. The command then goes to
 * DAccess through Excute or DataTable, and each non-paging method calls Dispose() on this instance
 * after that call and before returning. Paging methods only supply a view name, key columns, a
 * sort flag and where text, and delegate the rest to GetProcCutPages.
 */
using KernelDev.DataAccess;
using System;
using System.Data;
using System.Text;

namespace BusinessRule
{
    /// <summary>
    /// 规则核心类，所有交互都已经write
    /// </summary>
    public partial class VelneRo
    {
        #region 系统 - 话务账户
        /// <summary>
        /// 系统话务账号-基础-筛选 - 完成
        /// </summary>
        /// <param name="Item"></param>
        /// <returns></returns>
        public DataTable System_CallAccount_Base_Filter(ref DBComTables.BackSys.TbSystemCallAccount Item)
        {
            // A fresh RDASystemCallAccount wraps the caller's entity, and the Filter-mode command
            // is built from Tb.Item by SQLParamters rather than by this method.
            RuleDataAchieve.BackSys.RDASystemCallAccount Tb = new RuleDataAchieve.BackSys.RDASystemCallAccount();
            Tb.Item = Item;
            DbParamters DP = Tb.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            DataTable dt = DAccess.DataTable(DP);
            // Dispose() runs only after the rows are already held in dt, so the table returned is
            // the one fetched above. The Item passed by ref is only read, never reassigned, so the
            // caller's variable is left as it was.
            Dispose();
            return dt;
        }
        /// <summary>
        /// 系统话务账号-分页-筛选- 完成
        /// </summary>
        /// <param name="pageCount"></param>
        /// <param name="Counts"></param>
        /// <param name="SQLEx"></param>
        /// <param name="PageNo"></param>
        /// <param name="PageSize"></param>
        /// <returns></returns>
        public DataTable System_CallAccount_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            // This is the view the paging procedure reads. Rows are keyed by IID, which serves as
            // both pkname and xzkey.
            string tablename = "view_System_CallAccount_Filter";
            //参数列表
            string fildstr = "*";
            string pkname = "IID";
            // The sort flag is passed through unchanged. This list uses 1, while the waiver-reason
            // and bank-contract lists use 0.
            int OrderType = 1;
            string SQLstr = "";
            string xzkey = "IID";
            int flag = 0;
            //分页过程调用
            SQLstr = " ";
            // The where text gets one leading space, so SQLEx "where IID>5" becomes " where
            // IID>5". A null or empty SQLEx leaves just " ", because string concatenation treats
            // null as empty.
            SQLstr += SQLEx;
            // The argument order differs from this method's signature: GetProcCutPages receives
            // out Counts before out pageCount, and PageSize before PageNo. Since all four are
            // ints, swapping them still compiles but mixes up totals, page counts and page
            // numbers.
            dt = GetProcCutPages(out Counts, out pageCount, tablename, fildstr, PageSize, PageNo, pkname, OrderType, SQLstr, xzkey, flag);
            return dt;
        }


        /// <summary>
        /// 系统话务账号-验证分机号是否存在 等于 true 存在 - 完成
        /// </summary>
        /// <param name="IID">ID</param>
        /// <param name="Callee">分机号</param>
        /// <returns></returns>
        public bool System_CallAccount_CheckIsExist(long IID, string Callee)
        {
            // This starts false and only becomes true when the procedure returns at least one row.
            // An empty result reads as "not existing".
            bool IsExist = false;
            DbParamters p = new DbParamters();
            p.CommandText = "Proc_System_CallAccount_CheckIsExist";
            p.CommandType = CommandType.StoredProcedure;
            // The names in ProcParamters match the Add calls below in the same order: IID as
            // BigInt, then Callee as a string with 30 given as the third argument.
            p.ProcParamters = "@IID,@Callee";
            p.Add("IID", IID, SqlDbType.BigInt);
            p.Add("Callee", Callee, 30);
            DataTable dt = DAccess.DataTable(p);
            // Any row count above zero counts as a match; the contents of the rows are not
            // inspected.
            if (dt.Rows.Count > 0) { IsExist = true; }
            this.Dispose();
            return IsExist;
        }
        #endregion

        #region 费用-免收费原因-团体
        
        #region 费用-免收费原因-团体-基础
        /// <summary>
        /// Insert, Update, Delete and Filter for corporate waiver reasons share one shape. Each
        /// builds an RDAHSPRCorpWaiversFeeReason, sets its Item, asks SQLParamters for the command
        /// in the wanted mode, runs it and then calls Dispose().
        /// </summary>
        public void HSPR_CorpWaiversFeeReason_Base_Insert(ref DBComTables.Charges.TbHSPRCorpWaiversFeeReason Item)
        {
            RuleDataAchieve.Charges.RDAHSPRCorpWaiversFeeReason Tb = new RuleDataAchieve.Charges.RDAHSPRCorpWaiversFeeReason();
            Tb.Item = Item;
            DbParamters DP = Tb.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
            // Excute is used, so no rows come back. The method returns void, and nothing the
            // database produces for the new row is read back here.
            DAccess.Excute(DP);
            Dispose();
        }

        /// <summary>
        /// Update hands over the whole entity, so every field the caller leaves at its current
        /// value goes to SQLParamters as it is.
        /// </summary>
        public void HSPR_CorpWaiversFeeReason_Base_Update(ref DBComTables.Charges.TbHSPRCorpWaiversFeeReason Item)
        {
            RuleDataAchieve.Charges.RDAHSPRCorpWaiversFeeReason Tb = new RuleDataAchieve.Charges.RDAHSPRCorpWaiversFeeReason();
            Tb.Item = Item;
            DbParamters DP = Tb.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
            DAccess.Excute(DP);
            Dispose();
        }

        /// <summary>
        /// Delete needs only the key. A new wrapper is created and only Item.IID is set, which
        /// relies on the wrapper constructor supplying a non-null Item; the other fields keep the
        /// values the new Item starts with.
        /// </summary>
        public void HSPR_CorpWaiversFeeReason_Base_Delete(long IID)
        {
            RuleDataAchieve.Charges.RDAHSPRCorpWaiversFeeReason Tb = new RuleDataAchieve.Charges.RDAHSPRCorpWaiversFeeReason();
            Tb.Item.IID = IID;
            DbParamters DP = Tb.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            DAccess.Excute(DP);
            Dispose();
        }

        /// <summary>
        /// The Filter variant returns the DataTable from DAccess directly to the caller after
        /// Dispose().
        /// </summary>
        public DataTable HSPR_CorpWaiversFeeReason_Base_Filter(ref DBComTables.Charges.TbHSPRCorpWaiversFeeReason Item)
        {
            RuleDataAchieve.Charges.RDAHSPRCorpWaiversFeeReason Tb = new RuleDataAchieve.Charges.RDAHSPRCorpWaiversFeeReason();
            Tb.Item = Item;
            DbParamters DP = Tb.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            DataTable dt = DAccess.DataTable(DP);
            Dispose();
            return dt;
        }
        #endregion
        #endregion

        #region 费用-免收费原因

        #region 费用-免收费原因-基础
        /// <summary>
        /// 费用-免收费原因-新增
        /// </summary>
        /// <param name="Item">实体</param>
        public void HSPR_WaiversFeeReason_Base_Insert(ref DBComTables.Charges.TbHSPRWaiversFeeReason Item)
        {
            // This is the same wrapper-based insert as the corporate reasons, but it uses
            // RDAHSPRWaiversFeeReason with the Charges TbHSPRWaiversFeeReason entity.
            RuleDataAchieve.Charges.RDAHSPRWaiversFeeReason Tb = new RuleDataAchieve.Charges.RDAHSPRWaiversFeeReason();
            Tb.Item = Item;
            DbParamters DP = Tb.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
            DAccess.Excute(DP);
            Dispose();
        }

        /// <summary>
        /// 费用-免收费原因-删除
        /// </summary>
        /// <param name="CommID">小区ID</param>
        /// <param name="CWFIID">原因代码</param>
        public void HSPR_WaiversFeeReason_Base_Delete(long CommID, long CWFIID)
        {
            // This overload sets CWFIID and CommID instead of IID. Both Delete overloads use the
            // same Delete mode, so which Item fields the generated command uses is decided inside
            // SQLParamters, not here.
            RuleDataAchieve.Charges.RDAHSPRWaiversFeeReason Tb = new RuleDataAchieve.Charges.RDAHSPRWaiversFeeReason();
            Tb.Item.CWFIID = CWFIID;
            Tb.Item.CommID = CommID;
            DbParamters DP = Tb.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            DAccess.Excute(DP);
            Dispose();
        }

        /// <summary>
        /// 费用-免收费原因-修改
        /// </summary>
        /// <param name="Item">实体</param>
        public void HSPR_WaiversFeeReason_Base_Update(ref DBComTables.Charges.TbHSPRWaiversFeeReason Item)
        {
            // The caller's full entity is assigned to the wrapper, so the command is built from
            // whatever values it currently holds.
            RuleDataAchieve.Charges.RDAHSPRWaiversFeeReason Tb = new RuleDataAchieve.Charges.RDAHSPRWaiversFeeReason();
            Tb.Item = Item;
            DbParamters DP = Tb.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
            DAccess.Excute(DP);
            Dispose();
        }

        /// <summary>
        /// 费用-免收费原因-删除
        /// </summary>
        /// <param name="IID">主健ID</param>
        public void HSPR_WaiversFeeReason_Base_Delete(long IID)
        {
            // In this single-key overload only Item.IID is set; CommID and CWFIID keep whatever
            // the new Item starts with.
            RuleDataAchieve.Charges.RDAHSPRWaiversFeeReason Tb = new RuleDataAchieve.Charges.RDAHSPRWaiversFeeReason();
            Tb.Item.IID = IID;
            DbParamters DP = Tb.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            DAccess.Excute(DP);
            Dispose();
        }

        /// <summary>
        /// 费用-免收费原因-筛选
        /// </summary>
        /// <param name="Item">实体</param>
        /// <returns></returns>
        public DataTable HSPR_WaiversFeeReason_Base_Filter(ref DBComTables.Charges.TbHSPRWaiversFeeReason Item)
        {
            // Filter mode uses the caller's entity as the holder of the criteria, and the
            // resulting table is returned unchanged.
            RuleDataAchieve.Charges.RDAHSPRWaiversFeeReason Tb = new RuleDataAchieve.Charges.RDAHSPRWaiversFeeReason();
            Tb.Item = Item;
            DbParamters DP = Tb.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            DataTable dt = DAccess.DataTable(DP);
            Dispose();
            return dt;
        }
        #endregion
        #region 费用-免收费原因-分页

        /// <summary>
        /// 费用-免收费原因-View-过程调用分页获取数据
        /// </summary>
        /// <param name="pageCount"></param>
        /// <param name="Counts"></param>
        /// <param name="SQLEx"></param>
        /// <param name="PageNo"></param>
        /// <param name="PageSize"></param>
        /// <returns></returns>
        public DataTable HSPR_WaiversFeeReason_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            // The paged list reads view_HSPR_WaiversFeeReason_Filter and uses IID for both key
            // arguments.
            string tablename = "view_HSPR_WaiversFeeReason_Filter";
            //参数列表
            string fildstr = "*";
            string pkname = "IID";
            // OrderType is 0 here, unlike the 1 used by the call account list.
            int OrderType = 0;
            string SQLstr = "";
            string xzkey = "IID";
            int flag = 0;
            //分页过程调用
            SQLstr = " ";
            SQLstr += SQLEx;
            // This is the same hand-off as the other paging methods. Counts and pageCount are
            // filled by GetProcCutPages, and this method itself calls no Dispose().
            dt = GetProcCutPages(out Counts, out pageCount, tablename, fildstr, PageSize, PageNo, pkname, OrderType, SQLstr, xzkey, flag);
            return dt;
        }
        #endregion
        #endregion


        #region 交易 - 银行合同
        #region 银行合同-基础
        /// <summary>
        ///交易-银行合同- 新增
        /// </summary>
        /// <param name="Item">实体</param>
        public string HSPR_BankContract_Base_Insert(ref DBComTables.House.TbHSPRBankContract Item)
        {
            // This starts empty and is replaced by the output parameter read after the call. The
            // OrderSeq returned is the same string key that HSPR_BankContract_Base_Delete takes
            // and that the contract paging method uses as its key.
            string OrderSeq = "";
            RuleDataAchieve.House.RDAHSPRBankContract Tb = new RuleDataAchieve.House.RDAHSPRBankContract();
            Tb.Item = Item;
            // The Insert command is built but not run directly. It is loaded into DAccess with
            // PrepareCall so an output parameter can be attached before execution.
            DbParamters DP = Tb.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
            DAccess.PrepareCall(DP);
            // This must come after PrepareCall and before the call executes. @OrderSeq is
            // registered as NVarChar with length 20.
            DAccess.RegisterOutParameter("@OrderSeq", SqlDbType.NVarChar, 20);
            DataTable dt = null;
            // The parameterless DataTable() executes the prepared call. Its result table is not
            // used; the call matters for the output parameter it fills.
            dt = DAccess.DataTable();
            // The output is read after execution and before Dispose(). The name is given here
            // without the @ that was used when registering it.
            OrderSeq = DAccess.GetString("OrderSeq");
            Dispose();
            return OrderSeq;
        }
        /// <summary>
        /// 交易-银行合同- 修改
        /// </summary>
        /// <param name="Item">实体</param>
        public void HSPR_BankContract_Base_Update(ref DBComTables.House.TbHSPRBankContract Item)
        {
            // Update registers no output parameter, so it goes straight through Excute like the
            // other wrapper writes.
            RuleDataAchieve.House.RDAHSPRBankContract Tb = new RuleDataAchieve.House.RDAHSPRBankContract();
            Tb.Item = Item;
            DbParamters DP = Tb.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
            DAccess.Excute(DP);
            Dispose();
        }
        /// <summary>
        /// 交易-银行合同- 删除
        /// </summary>
        /// <param name="OrderSeq">主健ID</param>
        public void HSPR_BankContract_Base_Delete(string OrderSeq)
        {
            RuleDataAchieve.House.RDAHSPRBankContract Tb = new RuleDataAchieve.House.RDAHSPRBankContract();
            // Bank contracts are keyed by the string OrderSeq rather than a numeric IID, and only
            // that field is set before the Delete command is built.
            Tb.Item.OrderSeq = OrderSeq;
            DbParamters DP = Tb.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            DAccess.Excute(DP);
            Dispose();
        }
        /// <summary>
        /// 交易-银行合同- 筛选
        /// </summary>
        /// <param name="Item">实体</param>
        /// <returns></returns>
        public DataTable HSPR_BankContract_Base_Filter(ref DBComTables.House.TbHSPRBankContract Item)
        {
            // Filter mode builds its command from the caller's contract entity and returns the
            // rows DAccess produces.
            RuleDataAchieve.House.RDAHSPRBankContract Tb = new RuleDataAchieve.House.RDAHSPRBankContract();
            Tb.Item = Item;
            DbParamters DP = Tb.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            DataTable dt = DAccess.DataTable(DP);
            Dispose();
            return dt;
        }
        #endregion

        #region 交易-银行合同-分页
        /// <summary>
        /// 交易-银行合同- View-过程调用分页获取数据-完成
        /// </summary>
        /// <param name="pageCount"></param>
        /// <param name="Counts"></param>
        /// <param name="SQLEx"></param>
        /// <param name="PageNo"></param>
        /// <param name="PageSize"></param>
        /// <returns></returns>
        public DataTable HSPR_BankContract_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            //表名称
            string tablename = "view_HSPR_BankContract_Filter";
            //参数列表
            string fildstr = "*";
            // OrderSeq serves as both pkname and xzkey, matching the string key used by Delete and
            // returned by Insert.
            string pkname = "OrderSeq";
            int OrderType = 0;
            string SQLstr = "";
            string xzkey = "OrderSeq";
            int flag = 0;
            //分页过程调用
            SQLstr = " ";
            SQLstr += SQLEx;
            dt = GetProcCutPages(out Counts, out pageCount, tablename, fildstr, PageSize, PageNo, pkname, OrderType, SQLstr, xzkey, flag);
            return dt;
        }
        #endregion
        #region 交易-银行合同-业务流程-获取当前时间生成的合同单号
        /// <summary>
        /// 交易-银行合同-获取当前时间生成的合同单号-完成
        /// </summary>
        /// <param name="DiffDate"></param>
        /// <returns></returns>
        public int HSPR_BankContract_GetMaxNum(int DiffDate)
        {
            // This default is kept when the procedure returns no rows or a value that does not
            // convert to int.
            int Max = 1;
            DbParamters p = new DbParamters();
            p.CommandText = "Proc_HSPR_BankContract_GetMaxNum";
            p.CommandType = CommandType.StoredProcedure;
            p.ProcParamters = "@DiffDate";
            // DiffDate is forwarded unchanged as an Int parameter; the method does no date
            // arithmetic of its own.
            p.Add("DiffDate", DiffDate, SqlDbType.Int);
            DataTable dt = DAccess.DataTable(p);
            // The first column of the first row is read as text and then converted. "17" gives 17;
            // a DBNull becomes "" and throws FormatException; "3000000000" throws
            // OverflowException. Both exceptions are swallowed, so Max stays 1.
            if (dt.Rows.Count > 0) { try { Max = Convert.ToInt32(dt.Rows[0][0].ToString()); } catch { } }
            this.Dispose();
            // The value is returned whether or not the conversion succeeded, so a result of 1
            // cannot be told apart from a fallback.
            return Max;
        }
        #endregion
        #endregion

        #region 交易 - 银行合同明细条目字典
        #region 交易-银行合同明细条目字典-基础
        /// <summary>
        /// 交易-银行合同明细条目字典-新增
        /// </summary>
        /// <param name="Item">实体</param>
        public void HSPR_BankContractDict_Base_Insert(ref DBComTables.House.TbHSPRBankContractDict Item)
        {
            // The contract item dictionary methods mirror the contract ones, but they use a
            // numeric IID key and Excute for every write, with no output parameter.
            RuleDataAchieve.House.RDAHSPRBankContractDict Tb = new RuleDataAchieve.House.RDAHSPRBankContractDict();
            Tb.Item = Item;
            DbParamters DP = Tb.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
            DAccess.Excute(DP);
            Dispose();
        }
        /// <summary>
        /// 交易-银行合同明细条目字典-修改
        /// </summary>
        /// <param name="Item">实体</param>
        public void HSPR_BankContractDict_Base_Update(ref DBComTables.House.TbHSPRBankContractDict Item)
        {
            // Update passes the caller's dictionary entity unchanged into the Update-mode command.
            RuleDataAchieve.House.RDAHSPRBankContractDict Tb = new RuleDataAchieve.House.RDAHSPRBankContractDict();
            Tb.Item = Item;
            DbParamters DP = Tb.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
            DAccess.Excute(DP);
            Dispose();
        }
        /// <summary>
        /// 交易-银行合同明细条目字典-删除
        /// </summary>
        /// <param name="IID">主健ID</param>
        public void HSPR_BankContractDict_Base_Delete(long IID)
        {
            // Only IID is set; the remaining Item fields stay as constructed.
            RuleDataAchieve.House.RDAHSPRBankContractDict Tb = new RuleDataAchieve.House.RDAHSPRBankContractDict();
            Tb.Item.IID = IID;
            DbParamters DP = Tb.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            DAccess.Excute(DP);
            Dispose();
        }
        /// <summary>
        /// 交易-银行合同明细条目字典-筛选
        /// </summary>
        /// <param name="Item">实体</param>
        /// <returns></returns>
        public DataTable HSPR_BankContractDict_Base_Filter(ref DBComTables.House.TbHSPRBankContractDict Item)
        {
            // The Filter result is held in dt before Dispose() and then returned.
            RuleDataAchieve.House.RDAHSPRBankContractDict Tb = new RuleDataAchieve.House.RDAHSPRBankContractDict();
            Tb.Item = Item;
            DbParamters DP = Tb.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            DataTable dt = DAccess.DataTable(DP);
            Dispose();
            return dt;
        }
        #endregion
        #endregion

        #region 系统 - 异步作业-对账处理
        #region 系统 - 异步作业-对账处理-i
        /// <summary>
        /// 系统-异步作业表- 新增-完成
        /// </summary>
        public void System_WorkAuto_Insert(string WorkCode, string WorkType, int WorkLevel, int CorpID, string WorkParam, string WorkParam2, string UserCode, string WorkFileName)
        {
            // The async job insert builds its stored-procedure call by hand instead of through a
            // RuleDataAchieve wrapper.
            DbParamters p = new DbParamters();
            p.CommandText = "Proc_System_WorkAuto_Insert";
            p.CommandType = CommandType.StoredProcedure;
            // The names here and the Add calls below are in the same order. Add receives a
            // SqlDbType for the GUID and int values, and a number only next to string values: 2000
            // for WorkParam, 100 for WorkParam2 and WorkFileName, and 20 for UserCode.
            p.ProcParamters = "@WorkCode,@WorkType,@WorkLevel,@CorpID,@WorkParam,@WorkParam2,@UserCode,@WorkFileName";
            // WorkCode arrives as a string but is declared UniqueIdentifier.
            // System_WorkAuto_Update declares it the same way, so both methods must receive the
            // job code in the same form.
            p.Add("WorkCode", WorkCode, SqlDbType.UniqueIdentifier);
            p.Add("WorkType", WorkType, 50);
            p.Add("WorkLevel", WorkLevel, SqlDbType.Int);
            p.Add("CorpID", CorpID, SqlDbType.Int);
            p.Add("WorkParam", WorkParam, 2000);
            p.Add("WorkParam2", WorkParam2, 100);
            p.Add("UserCode", UserCode, 20);
            p.Add("WorkFileName", WorkFileName, 100);

            DAccess.Excute(p);
            Dispose();
        }
        #endregion

        #region 系统 - 异步作业-对账处理-查询
        /// <summary>
        /// 系统-异步作业表-修改state
        /// </summary>
        /// <param name="WorkCode">异步作业编码</param>
        /// <param name="WorkState">状态</param>
        public void System_WorkAuto_Update(string WorkCode, int WorkState)
        {
            // The state change sends only the job code and the new state, and no rows are read
            // back.
            DbParamters p = new DbParamters();
            p.CommandText = "Proc_System_WorkAuto_Update";
            p.CommandType = CommandType.StoredProcedure;
            p.ProcParamters = "@WorkCode,@WorkState";
            p.Add("WorkCode", WorkCode, SqlDbType.UniqueIdentifier);
            // WorkState is an int in C# but is declared SmallInt, whose range of -32768 to 32767
            // is narrower than int.
            p.Add("WorkState", WorkState, SqlDbType.SmallInt);
            DAccess.Excute(p);
            Dispose();
        }

        /// <summary>
        /// 系统-异步作业表- 分页:获取前几条数据-未清场-完成
        /// </summary>
        /// <param name="Count">查询记录条数(-1为全部)</param>
        /// <param name="SQLEx">筛选条件-格式如:where A=1 and B=2 and C=3</param>
        /// <returns></returns>
        public DataTable System_WorkAuto_FilterTop(int Count, string SQLEx)
        {
            // FilterTop sends a count and a where text to Proc_System_WorkAuto_FilterTop and
            // returns its rows.
            DbParamters p = new DbParamters();
            p.CommandText = "Proc_System_WorkAuto_FilterTop";
            p.CommandType = CommandType.StoredProcedure;
            p.ProcParamters = "@Count,@SQLEx";
            // Count is passed through unchanged, including negative values, and SQLEx is added
            // with 1000 as its third argument.
            p.Add("Count", Count, SqlDbType.Int);
            p.Add("SQLEx", SQLEx, 1000);
            DataTable dt = DAccess.DataTable(p);
            Dispose();
            return dt;
        }
        /// <summary>
        /// 系统-异步作业表-筛选
        /// </summary>
        /// <param name="SQLEx">筛选条件-格式如:where A=1 and B=2 and C=3</param>
        /// <returns></returns>
        public DataTable System_WorkAuto_Filter(string SQLEx)
        {
            // Unlike FilterTop, no count is sent here; the where text is the only value added.
            DbParamters p = new DbParamters();
            p.CommandText = "Proc_System_WorkAuto_Filter";
            p.CommandType = CommandType.StoredProcedure;
            p.ProcParamters = ",@SQLEx";
            p.Add("SQLEx", SQLEx, 1000);
            DataTable dt = DAccess.DataTable(p);
            Dispose();
            return dt;
        }
        #endregion
        #endregion

        #region 账目收银作业

        #region 账目收银作业-基础
        /// <summary>
        /// 账目收银作业-基础-新增-完成
        /// </summary>
        /// <param name="Item">实体</param>
        public void HSPR_Carpark_CarPrecosts_Insert(ref DBComTables.TELTEVIA.TbHSPRTemporaryCarPrecostsDetail Item)
        {
            // The temporary parking cashier records use RDAHSPRTemporaryCarPrecostsDetail.
            RuleDataAchieve.HSPR.RDAHSPRTemporaryCarPrecostsDetail Tb = new RuleDataAchieve.HSPR.RDAHSPRTemporaryCarPrecostsDetail();
            Tb.Item = Item;
            DbParamters DP = Tb.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
            // Unlike most wrapper writes above, insert, update and delete here run through
            // DAccess.DataTable and discard the returned table, so none of these methods returns
            // anything.
            DataTable dt = DAccess.DataTable(DP);
            Dispose();
        }
        /// <summary>
        /// 账目收银作业-基础-修改-完成
        /// </summary>
        /// <param name="Item">实体</param>
        public void HSPR_Carpark_CarPrecosts_Update(ref DBComTables.TELTEVIA.TbHSPRTemporaryCarPrecostsDetail Item)
        {
            // Update takes the caller's entity as it is and runs the Update-mode command the same
            // way as the insert.
            RuleDataAchieve.HSPR.RDAHSPRTemporaryCarPrecostsDetail Tb = new RuleDataAchieve.HSPR.RDAHSPRTemporaryCarPrecostsDetail();
            Tb.Item = Item;
            DbParamters DP = Tb.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
            DataTable dt = DAccess.DataTable(DP);
            Dispose();
        }
        /// <summary>
        /// 账目收银作业-基础-删除
        /// </summary>
        /// <param name="infoCode">主健ID</param>
        public void HSPR_Carpark_CarPrecosts_Delete(string infoCode)
        {
            RuleDataAchieve.HSPR.RDAHSPRTemporaryCarPrecostsDetail Tb = new RuleDataAchieve.HSPR.RDAHSPRTemporaryCarPrecostsDetail();
            // Records are keyed by the string InfoCode, and only that field is set before the
            // Delete command is built.
            Tb.Item.InfoCode = infoCode;
            DbParamters DP = Tb.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            DataTable dt = DAccess.DataTable(DP);
            Dispose();
        }
        /// <summary>
        /// 账目收银作业-基础-筛选-完成
        /// </summary>
        /// <param name="Item">实体</param>
        /// <returns></returns>
        public DataTable HSPR_Carpark_CarPrecosts_Filter(ref DBComTables.TELTEVIA.TbHSPRTemporaryCarPrecostsDetail Item)
        {
            // The plain Filter over cashier records uses the caller's entity and returns the rows.
            RuleDataAchieve.HSPR.RDAHSPRTemporaryCarPrecostsDetail Tb = new RuleDataAchieve.HSPR.RDAHSPRTemporaryCarPrecostsDetail();
            Tb.Item = Item;
            DbParamters DP = Tb.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            DataTable dt = DAccess.DataTable(DP);
            Dispose();
            return dt;
        }
        #endregion
        #region 账目收取作业-功能
        /// <summary>
        /// 账目收取作业-功能-获取每个车牌的最大时间数据-完成
        /// </summary>
        /// <param name="Item">实体</param>
        /// <returns></returns>
        public DataTable HSPR_Carpark_CarPrecostsMaxgoDate_Filter(ref DBComTables.TELTEVIA.TbHSPRTemporaryCarPrecostsDetail Item)
        {
            RuleDataAchieve.HSPR.RDAHSPRTemporaryCarPrecostsDetail Tb = new RuleDataAchieve.HSPR.RDAHSPRTemporaryCarPrecostsDetail();
            Tb.Item = Item;
            // The ListFilter mode, rather than Filter, is what distinguishes this query from
            // HSPR_Carpark_CarPrecosts_Filter; both start from the caller's entity.
            DbParamters DP = Tb.SQLParamters(RuleDataAchieve.DbParamtersEnum.ListFilter);
            DataTable dt = DAccess.DataTable(DP);
            Dispose();
            return dt;
        }

        #endregion
        #endregion
        
        #region 套餐停车-通卡
        /// <summary>
        /// 费用-聚和停车-收费项目列表-筛选-完成
        /// </summary>
        /// <param name="SQLstr">筛选条件-格式如:where A=1 and B=2 and C=3</param>
        /// <returns></returns>
        public DataTable Dc_CostSignGroppCard_Filter(string SQLstr)
        {
            DbParamters p = new DbParamters();
            // The method parameter SQLstr is sent under the procedure parameter name @SQLEx, with
            // 1000 as its third argument.
            p.CommandText = "Proc_DC_NCostSignGroppCard_Filter";
            p.CommandType = CommandType.StoredProcedure;
            p.ProcParamters = "@SQLEx";
            p.Add("SQLEx", SQLstr, 1000);
            DataTable dt = DAccess.DataTable(p);
            Dispose();
            return dt;
        }
        /// <summary>
        /// 获取套餐停车
        /// </summary>
        /// <param name="SQLstr"></param>
        /// <returns></returns>
        public DataTable Dc_ParkingHand_Filter(string SQLstr)
        {
            // This follows the same single-parameter pattern as the method above, but calls
            // Proc_Dc_ParkingHand_Filter.
            DbParamters p = new DbParamters();
            p.CommandText = "Proc_Dc_ParkingHand_Filter";
            p.CommandType = CommandType.StoredProcedure;
            p.ProcParamters = "@SQLEx";
            p.Add("SQLEx", SQLstr, 1000);
            DataTable dt = DAccess.DataTable(p);
            Dispose();
            return dt;
        }

        /// <summary>
        /// 费用-聚和停车-收费项目列表-分页
        /// </summary>
        /// <param name="pageCount">输出总页数</param>
        /// <param name="Counts">输出总条数</param>
        /// <param name="SQLEx">筛选条件-格式如:where A=1 and B=2 and C=3</param>
        /// <param name="PageNo">要获取第几页数据</param>
        /// <param name="PageSize">分页大小</param>
        /// <returns></returns>
        public DataTable Dc_CostSignGroppCard_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // Despite the method's name, this pages over view_HSPR_ParkingHand_Filter.
            DataTable dt = null;
            //表名称
            string tablename = "view_HSPR_ParkingHand_Filter";
            //参数列表
            string fildstr = "*";
            // Unlike the other paging methods, the two key arguments differ here. ParkEndDate is
            // passed as pkname with OrderType 1, and HandID is passed as xzkey.
            string pkname = "ParkEndDate";
            int OrderType = 1;
            string SQLstr = "";
            string xzkey = "HandID";
            int flag = 0;
            //分页过程调用
            SQLstr = " ";
            SQLstr += SQLEx;
            // The ordering of the argument list matches the other paging methods, with out Counts
            // first and PageSize before PageNo.
            dt = GetProcCutPages(out Counts, out pageCount, tablename, fildstr, PageSize, PageNo, pkname, OrderType, SQLstr, xzkey, flag);
            int rowCount = dt.Rows.Count;
            return dt;
        }
        #endregion

        #region 费用-业务付款-优惠券
        /// <summary>
        /// 费用-业务付款-优惠券-应收记录应收信息筛选过程，导需方帐-完成
        /// </summary>
        /// <returns></returns>
        public DataTable FS_ParkingtempWorkInfo_Filter(string strSQL)
        {
            //读取下的表
            DbParamters p = new DbParamters();
            p.CommandType = CommandType.StoredProcedure;
            // This reads through Proc_FS_Gocar_Filter, the filter procedure whose insert
            // counterpart, Proc_FS_Gocar_Insert, is called by FS_ParkingWordInfo_Insert below.
            p.CommandText = "Proc_FS_Gocar_Filter";
            p.ProcParamters = "@SQLEx";
            p.Add("SQLEx", strSQL, 1000);
            
            // The whole where text in strSQL is sent as the single @SQLEx parameter.
            DataTable Dt = DAccess.DataTable(p);
            Dispose();
            return Dt;

        }

        #region 二维码
        /// <summary>
        /// 二维码
        /// </summary>
        /// <param name="G_Money"></param>
        /// <param name="G_Date"></param>
        /// <param name="G_StartDate"></param>
        /// <param name="G_EndDate"></param>
        /// <param name="G_FeesType"></param>
        /// <param name="G_Card"></param>
        public void FS_ParkingWordInfo_Insert(string G_Money, string G_Date, string G_StartDate, string G_EndDate, string G_FeesType, string G_Card)
        {
            DbParamters p = new DbParamters();
            p.CommandType = CommandType.StoredProcedure;
            p.CommandText = "Proc_FS_Gocar_Insert";
            p.ProcParamters = "@G_Money,@G_Date,@G_StartDate,@G_EndDate,@G_FeesType,@G_Card";
            // All six values arrive as strings. G_Money is declared Money and the three dates
            // DateTime, so the text passed in has to convert to those types.
            p.Add("G_Money", G_Money, SqlDbType.Money);
            p.Add("G_Date", G_Date, SqlDbType.DateTime);
            p.Add("G_StartDate", G_StartDate, SqlDbType.DateTime);
            p.Add("G_EndDate", G_EndDate, SqlDbType.DateTime);
            p.Add("G_FeesType", G_FeesType, 100);
            p.Add("G_Card", G_Card, 30);
            // The insert runs through DataTable and leaves the result unused; nothing is returned
            // to the caller.
            DataTable Dt = DAccess.DataTable(p);

            Dispose();
        }
        #endregion
        #endregion

        #region 费用-实收单-修改账单到期日

        #region 费用-实收单-修改账单到期日-完成
        /// <summary>
        /// 费用-实收单-修改账单到期日-完成
        /// </summary>
        /// <param name="FeesID">实收ID</param>
        /// <param name="AccountsDueDate">账单到期日</param>
        /// <param name="UserCode">操作员编号</param>
        public void HSPR_Fees_UpdateAccountsDueDate(long FeesID, string AccountsDueDate, string UserCode)
        {
            // This hand-built call passes the fee ID, the new due date and the operator code to
            // Proc_HSPR_Fees_UpdateAccountsDueDate.
            DbParamters p = new DbParamters();
            p.CommandText = "Proc_HSPR_Fees_UpdateAccountsDueDate";
            p.CommandType = CommandType.StoredProcedure;
            p.ProcParamters = "@FeesID,@AccountsDueDate,@UserCode";
            p.Add("FeesID", FeesID, SqlDbType.BigInt);
            // The due date arrives as a string but is declared DateTime, and UserCode follows with
            // 20 as its third argument.
            p.Add("AccountsDueDate", AccountsDueDate, SqlDbType.DateTime);
            p.Add("UserCode", UserCode, 20);
            DAccess.Excute(p);
            Dispose();
        }
        #endregion


        #endregion

        #region 费用-中国银行-回盘对账

        #region 费用-中国银行-回盘对账-View-过程调用分页获取数据-完成
        /// <summary>
        /// 费用-中国银行-回盘对账-View-过程调用分页获取数据
        /// </summary>
        /// <param name="pageCount"></param>
        /// <param name="Counts"></param>
        /// <param name="SQLEx"></param>
        /// <param name="PageNo"></param>
        /// <param name="PageSize"></param>
        /// <returns></returns>
        public DataTable HSPR_FeesDetail_ZGYH_Recon_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // Reconciliation paging reads view_HSPR_FeesDetail_ZGYH_ReconFilter, with RecdID as
            // both key arguments and OrderType 1.
            DataTable dt = null;
            //表名称
            string tablename = "view_HSPR_FeesDetail_ZGYH_ReconFilter";
            //参数列表
            string fildstr = "*";
            string pkname = "RecdID";
            int OrderType = 1;
            string SQLstr = "";
            string xzkey = "RecdID";
            int flag = 0;
            //分页过程调用
            SQLstr = " ";
            SQLstr += SQLEx;
            // As in the other paging methods, the first out argument here fills Counts and the
            // second fills pageCount.
            dt = GetProcCutPages(out Counts, out pageCount, tablename, fildstr, PageSize, PageNo, pkname, OrderType, SQLstr, xzkey, flag);
            return dt;
        }
        #endregion
        #endregion

        #region 报事报修-事件理由/事件-角色
        #region 报事报修-事件理由
        #region 报事报修-事件角色-基础-新增
        /// <summary>
        /// 事件职能角色-新增
        /// </summary>
        /// <param name="Item"></param>
        public void Incident_ReasonRole_Insert(ref DBComTables.Incident.TbIncidentReasonRole Item)
        {
            // The incident reason-role writes run through DAccess.DataTable with the result
            // ignored, as the cashier record methods do.
            RuleDataAchieve.Incident.RDAIncidentReasonRole Tb = new RuleDataAchieve.Incident.RDAIncidentReasonRole();
            Tb.Item = Item;
            DbParamters DP = Tb.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
            DataTable dt = DAccess.DataTable(DP);
            Dispose();
        }
        /// <summary>
        /// 事件职能角色-修改
        /// </summary>
        /// <param name="Item"></param>
        public void Incident_ReasonRole_Update(ref DBComTables.Incident.TbIncidentReasonRole Item)
        {
            RuleDataAchieve.Incident.RDAIncidentReasonRole Tb = new RuleDataAchieve.Incident.RDAIncidentReasonRole();
            Tb.Item = Item;
            DbParamters DP = Tb.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
            // Update passes the caller's TbIncidentReasonRole entity unchanged into the
            // Update-mode command.
            DataTable dt = DAccess.DataTable(DP);
            Dispose();
        }
        /// <summary>
        /// 事件职能角色-根据事件理由删除
        /// </summary>
        /// <param name="ReasonCode"></param>
        public void Incident_ReasonRole_DeleteAll(string ReasonCode)
        {
            RuleDataAchieve.Incident.RDAIncidentReasonRole Tb = new RuleDataAchieve.Incident.RDAIncidentReasonRole();
            Tb.Item.ReasonCode = ReasonCode;
            // DeleteAll mode is keyed by ReasonCode. By contrast, Incident_ReasonRole_Delete below
            // sets only DealCode and uses Delete mode.
            DbParamters DP = Tb.SQLParamters(RuleDataAchieve.DbParamtersEnum.DeleteAll);
            DataTable dt = DAccess.DataTable(DP);
            Dispose();
        }
        /// <summary>
        /// 事件职能角色-删除
        /// </summary>
        /// <param name="DealCode"></param>
        public void Incident_ReasonRole_Delete(string DealCode)
        {
            RuleDataAchieve.Incident.RDAIncidentReasonRole Tb = new RuleDataAchieve.Incident.RDAIncidentReasonRole();
            // Only DealCode is set on the new Item before the single Delete command is built.
            Tb.Item.DealCode = DealCode;
            DbParamters DP = Tb.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            DataTable dt = DAccess.DataTable(DP);
            Dispose();
        }

        #endregion
        #endregion 

        #region 报事报修-事件角色-事件角色
        #region 事件角色-基础-删除
        /// <summary>
        /// 事件任务角色-根据根据任务权限标识删除
        /// </summary>
        /// <param name="RdCode">任务角色标识码</param>
        public void Incident_TaskLevelRole_DeleteALL(string RdCode)
        {
            RuleDataAchieve.Incident.RDAIncidentTaskLevelRole Tb = new RuleDataAchieve.Incident.RDAIncidentTaskLevelRole();
            Tb.Item.RdCode = RdCode;
            // DeleteAll is keyed on RdCode, and only that field of the new Item is set.
            DbParamters DP = Tb.SQLParamters(RuleDataAchieve.DbParamtersEnum.DeleteAll);
            DataTable dt = DAccess.DataTable(DP);
            Dispose();
        }
        #endregion
        #region 事件角色-基础-新增
        /// <summary>
        /// 事件任务角色-新增
        /// </summary>
        /// <param name="Item"></param>
        public void Incident_TaskLevelRole_Insert(ref DBComTables.Incident.TbIncidentTaskLevelRole Item)
        {
            RuleDataAchieve.Incident.RDAIncidentTaskLevelRole Tb = new RuleDataAchieve.Incident.RDAIncidentTaskLevelRole();
            Tb.Item = Item;
            // Insert mode uses the caller's TbIncidentTaskLevelRole entity, with the returned
            // table left unused.
            DbParamters DP = Tb.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
            DataTable dt = DAccess.DataTable(DP);
            Dispose();
        }
        #endregion
        #endregion
        #endregion

        #region 维修-系统-通用字段
        #region 系统-通用字段-基础
        /// <summary>
        /// 通用字段-新增
        /// </summary>
        /// <param name="Item">实体</param>
        public void FieldsInsert(ref DBComTables.Sys.TbSysFields Item)
        {
            // The shared field definitions use RDASysFields, with Excute for writes and DataTable
            // for Filter.
            RuleDataAchieve.Sys.RDASysFields Tb = new RuleDataAchieve.Sys.RDASysFields();
            Tb.Item = Item;
            DbParamters DP = Tb.SQLParamters(RuleDataAchieve.DbParamtersEnum.Insert);
            DAccess.Excute(DP);
            Dispose();
        }
        /// <summary>
        /// 通用字段-修改
        /// </summary>
        /// <param name="Item">实体</param>
        public void FieldsUpdate(ref DBComTables.Sys.TbSysFields Item)
        {
            RuleDataAchieve.Sys.RDASysFields Tb = new RuleDataAchieve.Sys.RDASysFields();
            Tb.Item = Item;
            DbParamters DP = Tb.SQLParamters(RuleDataAchieve.DbParamtersEnum.Update);
            DAccess.Excute(DP);
            Dispose();
        }
        /// <summary>
        /// 通用字段-删除
        /// </summary>
        /// <param name="ID">主健ID</param>
        public void FieldsDelete(string ID)
        {
            RuleDataAchieve.Sys.RDASysFields Tb = new RuleDataAchieve.Sys.RDASysFields();
            // ID is a string key here, unlike the numeric IID used by most other entities in this
            // class.
            Tb.Item.ID = ID;
            DbParamters DP = Tb.SQLParamters(RuleDataAchieve.DbParamtersEnum.Delete);
            DAccess.Excute(DP);
            Dispose();
        }
        /// <summary>
        /// 通用字段-筛选
        /// </summary>
        /// <param name="Item">实体</param>
        /// <returns></returns>
        public DataTable FieldsFilter(ref DBComTables.Sys.TbSysFields Item)
        {
            RuleDataAchieve.Sys.RDASysFields Tb = new RuleDataAchieve.Sys.RDASysFields();
            Tb.Item = Item;
            // Filter mode is built from the caller's TbSysFields entity, and the rows are returned
            // after Dispose().
            DbParamters DP = Tb.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
            DataTable dt = DAccess.DataTable(DP);
            Dispose();
            return dt;
        }

        #endregion
        #endregion

        #region 销售-//写字楼 -  签约到期日


        public DataTable Tb_HSPR_Room_ContSubDate(string RoomID)
        {
            DbParamters p = new DbParamters();
            p.CommandText = "Proc_Tb_HSPR_Room_ContSubDate";
            p.CommandType = CommandType.StoredProcedure;
            p.ProcParamters = "@RoomID";
            // RoomID is passed as a string with 4000 as its third argument, and the procedure's
            // rows are returned as they come.
            p.Add("RoomID", RoomID, 4000);
            DataTable dt = DAccess.DataTable(p);

            Dispose();
            return dt;
        }

        #endregion

        #region U8集团凭证-账户信息
        public void RALLETORVoucher_Account_Delete(long IID)
        {
            // Voucher account rows are handled by hand-built procedure calls rather than a
            // wrapper, and delete takes the numeric IID as BigInt.
            DbParamters p = new DbParamters();
            p.CommandText = "Proc_RALLETORVoucher_Account_Delete";
            p.CommandType = CommandType.StoredProcedure;
            p.ProcParamters = "@IID";
            p.Add("IID", IID, SqlDbType.BigInt);
            DAccess.Excute(p);
            Dispose();
        }
        /// <summary>
        ///  UFJD凭证-账户信息-新增
        /// </summary>
        /// <param name="IID">主健</param>
        /// <param name="OrganCode">组织机构代码</param>
        /// <param name="CommID">小区ID</param>
        /// <param name="CompanyCode">公司编码</param>
        /// <param name="CompanyName">公司名称</param>
        /// <param name="UFCorpID">UFCorpID</param>
        /// <param name="TaxNo">纳税识别号</param>
        /// <param name="TaxBody">纳税实体</param>
        public void RALLETORVoucher_Account_Insert(long IID, string OrganCode, int CommID, string CompanyCode, string CompanyName, string UFCorpID, string TaxNo, string TaxBody)
        {
            DbParamters p = new DbParamters();
            p.CommandText = "Proc_RALLETORVoucher_Account_Insert";
            p.CommandType = CommandType.StoredProcedure;
            // The order in ProcParamters matches both the method signature and the Add calls
            // below.
            p.ProcParamters = "@IID,@OrganCode,@CommID,@CompanyCode,@CompanyName,@UFCorpID,@TaxNo,@TaxBody";
            p.Add("IID", IID, SqlDbType.BigInt);
            p.Add("OrganCode", OrganCode, 20);
            p.Add("CommID", CommID, SqlDbType.Int);
            p.Add("CompanyCode", CompanyCode, 50);
            p.Add("CompanyName", CompanyName, 200);
            p.Add("UFCorpID", UFCorpID, 50);
            p.Add("TaxNo", TaxNo, 50);
            p.Add("TaxBody", TaxBody, 50);
            DAccess.Excute(p);
            Dispose();
        }


        /// <summary>
        /// UFJD凭证-账户信息-筛选
        /// </summary>
        /// <param name="SQLEx">筛选条件-格式如:where A=1 and B=2 and C=3</param>
        /// <returns></returns>
        public DataTable RALLETORVoucher_Account_Filter(string SQLEx)
        {
            DbParamters p = new DbParamters();
            p.CommandText = "Proc_RALLETORVoucher_Account_Filter";
            p.CommandType = CommandType.StoredProcedure;
            p.ProcParamters = "@SQLEx";
            // SQLEx is passed whole as the single @SQLEx parameter, with 1000 as its third
            // argument.
            p.Add("SQLEx", SQLEx, 1000);
            DataTable dt = DAccess.DataTable(p);
            Dispose();
            return dt;
        }
        #endregion

        #region U8集团凭证-部门信息
        /// <summary>
        /// UFJD凭证-部门信息-删除
        /// </summary>
        /// <param name="IID">主健</param>
        public void RALLETORVoucher_Dept_Delete(long IID)
        {
            // The department delete mirrors the account delete, sending only IID as BigInt to
            // Proc_RALLETORVoucher_Dept_Delete.
            DbParamters p = new DbParamters();
            p.CommandText = "Proc_RALLETORVoucher_Dept_Delete";
            p.CommandType = CommandType.StoredProcedure;
            p.ProcParamters = "@IID";
            p.Add("IID", IID, SqlDbType.BigInt);
            DAccess.Excute(p);
            Dispose();
        }
        /// <summary>
        ///  UFJD凭证-部门信息-新增
        /// </summary>
        /// <param name="IID">主健</param>
        /// <param name="OrganCode">组织机构代码</param>
        /// <param name="CommID">小区ID</param>
        /// <param name="DepCode">部门编码</param>
        /// <param name="DepName">部门名称</param>
        public void RALLETORVoucher_Dept_Insert(long IID, string OrganCode, int CommID, string DepCode, string DepName)
        {
            DbParamters p = new DbParamters();
            p.CommandText = "Proc_RALLETORVoucher_Dept_Insert";
            p.CommandType = CommandType.StoredProcedure;
            // The ProcParamters order here (IID, OrganCode, DepCode, DepName, CommID) differs from
            // the method signature, which takes CommID third. The Add calls follow this list, so a
            // change to one must be matched in the other.
            p.ProcParamters = "@IID,@OrganCode,@DepCode,@DepName,@CommID";
            p.Add("IID", IID, SqlDbType.BigInt);
            p.Add("OrganCode", OrganCode, 20);
            p.Add("DepCode", DepCode, 20);
            p.Add("DepName", DepName, 30);
            p.Add("CommID", CommID, SqlDbType.Int);
            DAccess.Excute(p);
            Dispose();
        }


        /// <summary>
        /// UFJD凭证-部门信息-筛选
        /// </summary>
        /// <param name="SQLEx">筛选条件-格式如:where A=1 and B=2 and C=3</param>
        /// <returns></returns>
        public DataTable RALLETORVoucher_Dept_Filter(string SQLEx)
        {
            // The department filter mirrors the account filter, sending SQLEx as its one parameter
            // to Proc_RALLETORVoucher_Dept_Filter and returning the rows.
            DbParamters p = new DbParamters();
            p.CommandText = "Proc_RALLETORVoucher_Dept_Filter";
            p.CommandType = CommandType.StoredProcedure;
            p.ProcParamters = "@SQLEx";
            p.Add("SQLEx", SQLEx, 1000);
            DataTable dt = DAccess.DataTable(p);
            Dispose();
            return dt;
        }
        #endregion
    }
}

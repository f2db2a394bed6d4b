/*
 * Business-rule methods that read and write daily consumption and fee-list records. Every method
 * builds a DbParamters object and runs it through DAccess. The basic insert, update, delete,
 * filter and DeleteMain methods let RDAHSPRCustDaily build the command from a TbHSPRCustDaily item
 * and a DbParamtersEnum value. The report, processing and accounting-statistics methods name a
 * stored procedure directly and add typed parameters by hand. Commands with no result go through
 * DAccess.Excute, and queries go through DAccess.DataTable and hand the table back. All public
 * methods except the two paging methods call this.Dispose() after the database call and before
 * returning.
 */
using System;
using System.Data;
using System.Data.Sql;
using KernelDev.DataAccess;//引用数据访问类

using DBComTables.Charges; //引用数据库表实体类库
using DBComTables;
using RuleDataAchieve; //引用数据访问实现类库  //这样的设计原因是为了保护数据库访问类库,也就是必须使用业务实现类库来操作
using RuleDataAchieve.Charges;

namespace BusinessRule
{
    /// <summary>
    ///本账记录业务操作类
    ///</summary>
    public partial class VelneRo
    {
        #region 消费清单日报-基本操作
        /// <summary>
        /// 业务操作方法:新增
        /// </summary>
        public void Club_ConsumeListDailyBill_Base_Insert(ref TbHSPRCustDaily Item)
        {
            //实例化数据访问层
            RDAHSPRCustDaily aRDAHSPRCustDaily = new RDAHSPRCustDaily();
            // The caller's object is handed over as is. Item is never reassigned here, so the ref
            // argument still refers to the same instance afterwards. The insert command is built
            // from whatever field values that instance holds at this point.
            aRDAHSPRCustDaily.Item = Item;
            //执行返回参数对象
            DbParamters aDbParamters = aRDAHSPRCustDaily.SQLParamters(DbParamtersEnum.Insert);
            //执行操作
            DAccess.Excute(aDbParamters);
            // This only runs after DAccess.Excute returns. There is no try/finally, so if the
            // database call throws, Dispose is not reached and the exception goes straight to the
            // caller.
            this.Dispose();
        }
        /// <summary>
        /// 业务操作方法:修改
        /// </summary>
        public void Club_ConsumeListDailyBill_Base_Update(ref TbHSPRCustDaily Item)
        {
            //实例化数据访问层
            RDAHSPRCustDaily aRDAHSPRCustDaily = new RDAHSPRCustDaily();
            // Same sequence as the insert method; only the DbParamtersEnum value differs. Any
            // field the update command relies on must already be set on the passed item.
            aRDAHSPRCustDaily.Item = Item;
            //执行返回参数对象
            DbParamters aDbParamters = aRDAHSPRCustDaily.SQLParamters(DbParamtersEnum.Update);
            //执行操作
            DAccess.Excute(aDbParamters);
            this.Dispose();
        }

        /// <summary>
        /// 业务操作方法:删除
        /// </summary>
        public void Club_ConsumeListDailyBill_Base_Delete(long DailyID)
        {
            //实例化数据访问层
            RDAHSPRCustDaily aRDAHSPRCustDaily = new RDAHSPRCustDaily();
            // Unlike insert and update, no caller item is used here. Only DailyID is written into
            // the Item the new data-access object already holds; every other field keeps its value
            // from construction.
            aRDAHSPRCustDaily.Item.DailyID = DailyID;//添加关键字
            //执行返回参数对象
            DbParamters aDbParamters = aRDAHSPRCustDaily.SQLParamters(DbParamtersEnum.Delete);
            //执行操作
            DAccess.Excute(aDbParamters);
            this.Dispose();
        }

        /// <summary>
        /// 业务操作方法:查找
        /// </summary>
        public DataTable Club_ConsumeListDailyBill_Base_Filter(ref TbHSPRCustDaily Item)
        {
            //实例化数据访问层
            RDAHSPRCustDaily aRDAHSPRCustDaily = new RDAHSPRCustDaily();
            // The passed item supplies the criteria for the Filter command. The command is read
            // back with DAccess.DataTable rather than executed with Excute, so its result rows
            // reach the caller.
            aRDAHSPRCustDaily.Item = Item;
            //执行返回参数对象
            DbParamters aDbParamters = aRDAHSPRCustDaily.SQLParamters(DbParamtersEnum.Filter);
            //执行操作
            DataTable aDataTable = DAccess.DataTable(aDbParamters);
            this.Dispose();
            // Dispose above targets this business object, not the table, so the DataTable is
            // handed to the caller.
            return aDataTable;
        }


        /// <summary>
        /// 业务操作方法:得到当前字段表的最大编号
        /// </summary>
        private long Club_ConsumeListDailyBill_GetMaxNum(int CommID, string strSQL)
        {
            // Starts at 0 and stays 0 whenever the query yields no row or its first cell cannot be
            // converted. A return of 0 therefore also means no usable number was found.
            long LngRet = 0;
            //实例化数据访问层
            RDAHSPRCustDaily aRDAHSPRCustDaily = new RDAHSPRCustDaily();
            // Only CommID and the caller's SQL text are set for the GetMaxNum command. strSQL is
            // copied into Item.SQLEx unchanged.
            aRDAHSPRCustDaily.Item.CommID = CommID;
            aRDAHSPRCustDaily.Item.SQLEx = strSQL;
            //执行返回参数对象
            DbParamters aDbParamters = aRDAHSPRCustDaily.SQLParamters(DbParamtersEnum.GetMaxNum);
            //执行操作
            DataTable aDataTable = DAccess.DataTable(aDbParamters);
            // With zero rows the conversion is skipped and 0 is returned.
            if (aDataTable.Rows.Count > 0)
            {
                try
                {
                    // Only row 0, column 0 is read, through its string form. Example: a cell
                    // holding 57 gives 57. A DBNull cell turns into an empty string,
                    // Convert.ToInt64 throws FormatException, and 0 remains. Text such as 12.5, or
                    // a number above long.MaxValue, also throws (FormatException or
                    // OverflowException) and likewise leaves 0.
                    LngRet = Convert.ToInt64(aDataTable.Rows[0][0].ToString());
                }
                catch
                {
                    // Every conversion exception is swallowed, so a bad cell never escapes as an
                    // exception. The caller cannot tell a failed conversion from a real 0.
                    ;
                }
            }
            // This private helper disposes the DataTable it read instead of calling
            // this.Dispose(), unlike the public methods.
            aDataTable.Dispose();
            return LngRet;
        }


        #region 分页
        /// <summary>
        /// This method declares pageCount before Counts, but GetProcCutPages below takes Counts
        /// first. The two are passed crosswise by name, so keep that mapping when editing either
        /// signature.
        /// </summary>
        public DataTable Club_ConsumeListDailyBill_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // Starts null and is replaced by whatever GetProcCutPages returns.
            DataTable aDataTable = null;

            #region 参数初始化
            string TableView = "view_Club_ConsumeListDailyBill_Filter";
            string ColumnsView = "*";
            string KeyView = "DailyID";//定义主关键字标识
            int KeyIdViewDelClone = 0;//删除同意重复数据检查标识：0不检查，1检查
            string SQLWhere = "";
            string strStartKey = "DailyID";
            int Isdesc = 0;
            // SQLEx is used as a raw condition fragment with a single space in front. A null SQLEx
            // yields just " ", because string concatenation treats null as empty. Example: "and
            // CommID=1" becomes " and CommID=1".
            SQLWhere = " " + SQLEx;
            #endregion

            // Paging is delegated to GetProcCutPages on this class with the view, all columns, key
            // DailyID and Isdesc 0. Note that PageSize is passed before PageNo, the reverse of
            // this method's own parameter order.
            aDataTable = this.GetProcCutPages(out Counts, out pageCount,
                             TableView, ColumnsView,
                             PageSize, PageNo,
                             KeyView, KeyIdViewDelClone,
                             SQLWhere, strStartKey, Isdesc);

            // Unlike the other public methods, this one returns without calling this.Dispose().
            return aDataTable;
        }
        #endregion

        /// <summary>
        /// 业务操作方法:删除主账户下的会费每消费
        /// </summary>
        public void Club_ConsumeListDailyBill_Base_DeleteMain(int CommID, string UserCode)
        {
            //实例化数据访问层
            RDAHSPRCustDaily aRDAHSPRCustDaily = new RDAHSPRCustDaily();
            // Both CommID and UserCode are set here. The one-argument overload below builds the
            // same DeleteMain command with only CommID set.
            aRDAHSPRCustDaily.Item.CommID = CommID;
            aRDAHSPRCustDaily.Item.UserCode = UserCode;
            //执行返回参数对象
            DbParamters aDbParamters = aRDAHSPRCustDaily.SQLParamters(DbParamtersEnum.DeleteMain);
            //执行操作
            DAccess.Excute(aDbParamters);
            this.Dispose();
        }
        /// <summary>
        /// This overload sets only CommID. UserCode on Item keeps whatever value the newly created
        /// data-access object gave it, and the same DbParamtersEnum.DeleteMain command is built
        /// from that.
        /// </summary>
        public void Club_ConsumeListDailyBill_Base_DeleteMain(int CommID)
        {
            //实例化数据访问层
            RDAHSPRCustDaily aRDAHSPRCustDaily = new RDAHSPRCustDaily();
            aRDAHSPRCustDaily.Item.CommID = CommID;
            //执行返回参数对象
            DbParamters aDbParamters = aRDAHSPRCustDaily.SQLParamters(DbParamtersEnum.DeleteMain);
            //执行操作
            DAccess.Excute(aDbParamters);
            this.Dispose();
        }
        #endregion

        #region 费用清单日报查询统计
        /// <summary>
        /// 业务操作方法:清单
        /// </summary>
        public DataTable Club_ConsumeListDailyBill_CreFilter(int CommID, string UserCode,
                     string ChargeMode, long CustTypeID, long ChargeTypeID, string StateDate, string EndDate,
                     string FlagKeyAll, int IDel)
        {
            // From here on, methods bypass RDAHSPRCustDaily and name the stored procedure
            // themselves, so each parameter list is written by hand.
            DbParamters aDbParamters = new DbParamters();
            aDbParamters.CommandText = "Proc_Club_ConsumeListDailyBill_CreFilter";
            aDbParamters.CommandType = CommandType.StoredProcedure;
            // Each name in this comma-separated list has a matching Add call below, in the same
            // order. Adding or removing a procedure parameter means changing both places.
            aDbParamters.ProcParamters = "@CommID,@UserCode,@ChargeMode,@CustTypeID,@ChargeTypeID,@StateDate,@EndDate,@FlagKeyAll,@IDel";

            aDbParamters.Add("CommID", CommID, SqlDbType.Int);//小区
            // String parameters use the size overload, with 20 for account codes and keyword text.
            // ChargeMode uses the overload that gives neither a size nor a type.
            aDbParamters.Add("UserCode", UserCode, 20);//客户账号
            aDbParamters.Add("ChargeMode", ChargeMode);//费用方式
            aDbParamters.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);//客户属性Type字段
            aDbParamters.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);//费用属性Type字段
            // Both dates arrive as strings but are declared SqlDbType.DateTime, so they are
            // expected to hold text that converts to a date.
            aDbParamters.Add("StateDate", StateDate, SqlDbType.DateTime);//起始消费日期
            aDbParamters.Add("EndDate", EndDate, SqlDbType.DateTime);//截止消费日期
            aDbParamters.Add("FlagKeyAll", FlagKeyAll, 20);//关键字模糊查询  
            aDbParamters.Add("IDel", IDel, SqlDbType.Int);//0传统清单　１新清单
            //执行操作
            DataTable aDataTable = DAccess.DataTable(aDbParamters);
            // Disposed after the query and before the return, the same pattern every
            // stored-procedure method below follows.
            this.Dispose();
            return aDataTable;
        }

        /// <summary>
        /// Same filters as the list query above but without IDel, sent to the AdvanceCreFilter
        /// procedure. The table comes straight from DAccess.DataTable.
        /// </summary>
        public DataTable Club_ConsumeListDailyBill_AdvanceCreFilter(int CommID, string UserCode,
                     string ChargeMode, long CustTypeID, long ChargeTypeID, string StateDate, string EndDate,
                     string FlagKeyAll)
        {
            DbParamters aDbParamters = new DbParamters();
            aDbParamters.CommandText = "Proc_Club_ConsumeListDailyBill_AdvanceCreFilter";
            aDbParamters.CommandType = CommandType.StoredProcedure;
            aDbParamters.ProcParamters = "@CommID,@UserCode,@ChargeMode,@CustTypeID,@ChargeTypeID,@StateDate,@EndDate,@FlagKeyAll";

            aDbParamters.Add("CommID", CommID, SqlDbType.Int);//小区
            aDbParamters.Add("UserCode", UserCode, 20);//客户账号
            aDbParamters.Add("ChargeMode", ChargeMode);//费用方式
            aDbParamters.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);//客户属性Type字段
            aDbParamters.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);//费用属性Type字段
            aDbParamters.Add("StateDate", StateDate, SqlDbType.DateTime);//起始消费日期
            aDbParamters.Add("EndDate", EndDate, SqlDbType.DateTime);//截止消费日期
            aDbParamters.Add("FlagKeyAll", FlagKeyAll, 20);//关键字模糊查询  
            //执行操作
            DataTable aDataTable = DAccess.DataTable(aDbParamters);
            this.Dispose();
            return aDataTable;
        }
        /// <summary>
        /// Identical parameter set to AdvanceCreFilter; only the procedure name, ProcFilter,
        /// differs.
        /// </summary>
        public DataTable Club_ConsumeListDailyBill_ProcFilter(int CommID, string UserCode,
                     string ChargeMode, long CustTypeID, long ChargeTypeID, string StateDate, string EndDate,
                     string FlagKeyAll)
        {
            DbParamters aDbParamters = new DbParamters();
            aDbParamters.CommandText = "Proc_Club_ConsumeListDailyBill_ProcFilter";
            aDbParamters.CommandType = CommandType.StoredProcedure;
            aDbParamters.ProcParamters = "@CommID,@UserCode,@ChargeMode,@CustTypeID,@ChargeTypeID,@StateDate,@EndDate,@FlagKeyAll";

            aDbParamters.Add("CommID", CommID, SqlDbType.Int);//小区
            aDbParamters.Add("UserCode", UserCode, 20);//客户账号
            aDbParamters.Add("ChargeMode", ChargeMode);//费用方式
            aDbParamters.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);//客户属性Type字段
            aDbParamters.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);//费用属性Type字段
            aDbParamters.Add("StateDate", StateDate, SqlDbType.DateTime);//起始消费日期
            aDbParamters.Add("EndDate", EndDate, SqlDbType.DateTime);//截止消费日期
            aDbParamters.Add("FlagKeyAll", FlagKeyAll, 20);//关键字模糊查询  
            //执行操作
            DataTable aDataTable = DAccess.DataTable(aDbParamters);
            this.Dispose();
            return aDataTable;
        }
        /// <summary>
        /// Same eight-parameter shape again, aimed at the bill-list RefundFilter procedure.
        /// </summary>
        public DataTable Club_ConsumeListDailyBill_RefundFilter(int CommID, string UserCode,
                     string ChargeMode, long CustTypeID, long ChargeTypeID, string StateDate, string EndDate,
                     string FlagKeyAll)
        {
            DbParamters aDbParamters = new DbParamters();
            aDbParamters.CommandText = "Proc_Club_ConsumeListDailyBill_RefundFilter";
            aDbParamters.CommandType = CommandType.StoredProcedure;
            aDbParamters.ProcParamters = "@CommID,@UserCode,@ChargeMode,@CustTypeID,@ChargeTypeID,@StateDate,@EndDate,@FlagKeyAll";

            aDbParamters.Add("CommID", CommID, SqlDbType.Int);//小区
            aDbParamters.Add("UserCode", UserCode, 20);//客户账号
            aDbParamters.Add("ChargeMode", ChargeMode);//费用方式
            aDbParamters.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);//客户属性Type字段
            aDbParamters.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);//费用属性Type字段
            aDbParamters.Add("StateDate", StateDate, SqlDbType.DateTime);//起始消费日期
            aDbParamters.Add("EndDate", EndDate, SqlDbType.DateTime);//截止消费日期
            aDbParamters.Add("FlagKeyAll", FlagKeyAll, 20);//关键字模糊查询  
            //执行操作
            DataTable aDataTable = DAccess.DataTable(aDbParamters);
            this.Dispose();
            return aDataTable;
        }
        /// <summary>
        /// Same parameters as the bill-list RefundFilter; it calls the RefundProcFilter procedure
        /// instead.
        /// </summary>
        public DataTable Club_ConsumeListDailyBill_RefundProcFilter(int CommID, string UserCode,
                     string ChargeMode, long CustTypeID, long ChargeTypeID, string StateDate, string EndDate,
                     string FlagKeyAll)
        {
            DbParamters aDbParamters = new DbParamters();
            aDbParamters.CommandText = "Proc_Club_ConsumeListDailyBill_RefundProcFilter";
            aDbParamters.CommandType = CommandType.StoredProcedure;
            aDbParamters.ProcParamters = "@CommID,@UserCode,@ChargeMode,@CustTypeID,@ChargeTypeID,@StateDate,@EndDate,@FlagKeyAll";

            aDbParamters.Add("CommID", CommID, SqlDbType.Int);//小区
            aDbParamters.Add("UserCode", UserCode, 20);//客户账号
            aDbParamters.Add("ChargeMode", ChargeMode);//费用方式
            aDbParamters.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);//客户属性Type字段
            aDbParamters.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);//费用属性Type字段
            aDbParamters.Add("StateDate", StateDate, SqlDbType.DateTime);//起始消费日期
            aDbParamters.Add("EndDate", EndDate, SqlDbType.DateTime);//截止消费日期
            aDbParamters.Add("FlagKeyAll", FlagKeyAll, 20);//关键字模糊查询  
            //执行操作
            DataTable aDataTable = DAccess.DataTable(aDbParamters);
            this.Dispose();
            return aDataTable;
        }


        /// <summary>
        /// Only community and account code are sent, so no date, type or keyword filter is applied
        /// at this layer.
        /// </summary>
        public DataTable Club_ConsumeListDailyBill_AllChargeModeFilter(int CommID, string UserCode)
        {
            DbParamters aDbParamters = new DbParamters();
            aDbParamters.CommandText = "Proc_Club_ConsumeListDailyBill_AllChargeModeFilter";
            aDbParamters.CommandType = CommandType.StoredProcedure;
            aDbParamters.ProcParamters = "@CommID,@UserCode";

            aDbParamters.Add("CommID", CommID, SqlDbType.Int);//小区
            aDbParamters.Add("UserCode", UserCode, 20);//客户账号
            //执行操作
            DataTable aDataTable = DAccess.DataTable(aDbParamters);
            this.Dispose();
            return aDataTable;
        }
        #endregion

        #region 消费清单日报-处理区
        /// <summary>
        /// 员工客户费用清单（每日生成） -清单查询
        /// </summary>
        public DataTable Club_ConsumeListDailyFees_Filter(string SQLEx)
        {
            // The SQLEx text travels unchanged as a single procedure parameter value, without the
            // leading space the paging methods add.
            DbParamters aDbParamters = new DbParamters();
            aDbParamters.CommandText = "Proc_Club_ConsumeListDailyFees_Filter";
            aDbParamters.CommandType = CommandType.StoredProcedure;
            aDbParamters.ProcParamters = "@SQLEx";

            // Declared with size 1000, the largest size used in this class; codes and keywords
            // elsewhere use 20.
            aDbParamters.Add("SQLEx", SQLEx, 1000);
            //执行操作
            DataTable aDataTable = DAccess.DataTable(aDbParamters);
            this.Dispose();
            return aDataTable;
        }
        /// <summary>
        /// 员工客户费用清单（每日生成） -清除每日明细
        /// </summary>
        public void Club_ConsumeListDailyFees_DeleteMain(int CommID, string SearchUserCode)
        {
            // Clears daily rows through a stored procedure and returns nothing.
            // Club_ConsumeListDailyBill_Base_DeleteMain, by contrast, builds its command through
            // RDAHSPRCustDaily.
            DbParamters aDbParamters = new DbParamters();
            aDbParamters.CommandText = "Proc_Club_ConsumeListDailyFees_DeleteMain";
            aDbParamters.CommandType = CommandType.StoredProcedure;
            aDbParamters.ProcParamters = "@CommID,@SearchUserCode";

            aDbParamters.Add("CommID", CommID, SqlDbType.Int);
            aDbParamters.Add("SearchUserCode", SearchUserCode, 20);

            // Runs with DAccess.Excute, so no row count comes back and the caller cannot see how
            // many rows were removed.
            DAccess.Excute(aDbParamters);
            this.Dispose();
        }

        #region 分页
        /// <summary>
        /// 每日客户费用清单
        /// </summary>
        public DataTable Club_ConsumeListDailyFees_CutPage(out int pageCount, out int Counts,
                    string SQLEx, int PageNo, int PageSize)
        {
            DataTable aDataTable = null;

            #region 参数初始化
            string TableView = "view_Club_ConsumeListDailyFees_Filter";
            string ColumnsView = "*";
            string KeyView = "DailyID";//定义主关键字标识
            int KeyIdViewDelClone = 0;//删除同意重复数据检查标识：0不检查，1检查
            string SQLWhere = "";
            string strStartKey = "DailyID";
            int Isdesc = 0;
            SQLWhere = " " + SQLEx;
            #endregion

            // Same paging setup as the bill list; only the view name differs. The pageCount/Counts
            // crossing and the PageSize-before-PageNo order apply here too, and this method also
            // returns without this.Dispose().
            aDataTable = this.GetProcCutPages(out Counts, out pageCount,
                             TableView, ColumnsView,
                             PageSize, PageNo,
                             KeyView, KeyIdViewDelClone,
                             SQLWhere, strStartKey, Isdesc);

            return aDataTable;
        }
        #endregion

        /// <summary>
        /// Sends one fee line's thirteen values to the InsUpdate procedure in a single call. The
        /// two account codes, SearchUserCode and UserCode, are separate parameters, each sized 20.
        /// </summary>
        public void Club_ConsumeListDailyFees_InsUpdate(int CommID, string SearchUserCode, string StartDate, string EndDate, int DailyType, long CostID, string Period, decimal ChargeAmount, int AccountWay, string ChargeMode, string UserCode, long CustTypeID, long ChargeTypeID)
        {
            DbParamters aDbParamters = new DbParamters();
            aDbParamters.CommandText = "Proc_Club_ConsumeListDailyFees_InsUpdate";
            aDbParamters.CommandType = CommandType.StoredProcedure;
            aDbParamters.ProcParamters = "@CommID,@SearchUserCode,@StartDate,@EndDate,@DailyType,@CostID,@Period,@ChargeAmount,@AccountWay,@ChargeMode,@UserCode,@CustTypeID,@ChargeTypeID";

            aDbParamters.Add("CommID", CommID, SqlDbType.Int);
            aDbParamters.Add("SearchUserCode", SearchUserCode, 20);
            aDbParamters.Add("StartDate", StartDate, SqlDbType.DateTime);
            aDbParamters.Add("EndDate", EndDate, SqlDbType.DateTime);
            aDbParamters.Add("DailyType", DailyType, SqlDbType.Int);
            aDbParamters.Add("CostID", CostID, SqlDbType.BigInt);
            aDbParamters.Add("Period", Period, 20);
            // The amount is sent typed as Decimal; this call gives no precision or scale.
            aDbParamters.Add("ChargeAmount", ChargeAmount, SqlDbType.Decimal);
            // AccountWay is an int in C# but is declared SmallInt, so only values from -32768 to
            // 32767 fit the declared type.
            aDbParamters.Add("AccountWay", AccountWay, SqlDbType.SmallInt);
            aDbParamters.Add("ChargeMode", ChargeMode);
            aDbParamters.Add("UserCode", UserCode, 20);
            aDbParamters.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            aDbParamters.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            //执行操作
            DAccess.Excute(aDbParamters);
            this.Dispose();
        }
        #endregion

        #region 消费清单日报-账务统计
        /// <summary>
        /// 业务操作方法:已收
        /// </summary>
        public DataTable Club_ConsumeListDailyFees_PaidFilter(int CommID, string UserCode,
                    string ChargeMode, long CustTypeID, long ChargeTypeID, string StateDate, string EndDate,
                    string FlagKeyAll, int BuildSNum)
        {
            // The accounting-statistics methods share the eight filters of the list queries plus
            // BuildSNum. This one calls the PaidFilter procedure.
            DbParamters aDbParamters = new DbParamters();
            aDbParamters.CommandText = "Proc_Club_ConsumeListDailyFees_PaidFilter";
            aDbParamters.CommandType = CommandType.StoredProcedure;
            aDbParamters.ProcParamters = "@CommID,@UserCode,@ChargeMode,@CustTypeID,@ChargeTypeID,@StateDate,@EndDate,@FlagKeyAll,@BuildSNum";

            aDbParamters.Add("CommID", CommID, SqlDbType.Int);//小区
            aDbParamters.Add("UserCode", UserCode, 20);//客户账号
            aDbParamters.Add("ChargeMode", ChargeMode);//费用方式
            aDbParamters.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);//客户属性Type字段
            aDbParamters.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);//费用属性Type字段
            aDbParamters.Add("StateDate", StateDate, SqlDbType.DateTime);//起始消费日期
            aDbParamters.Add("EndDate", EndDate, SqlDbType.DateTime);//截止消费日期
            aDbParamters.Add("FlagKeyAll", FlagKeyAll, 20);//关键字模糊查询 
            aDbParamters.Add("BuildSNum", BuildSNum, SqlDbType.Int);//建筑物功能类型Type类型
            //执行操作
            DataTable aDataTable = DAccess.DataTable(aDbParamters);
            this.Dispose();
            return aDataTable;
        }

        /// <summary>
        /// Extends the PaidFilter parameter set with IsHis, which is declared SmallInt although it
        /// is taken as int.
        /// </summary>
        public DataTable Club_ConsumeListDailyFees_PrecPaidFilter(int CommID, string UserCode,
                    string ChargeMode, long CustTypeID, long ChargeTypeID, string StateDate, string EndDate,
                    string FlagKeyAll, int BuildSNum, int IsHis)
        {
            DbParamters aDbParamters = new DbParamters();
            aDbParamters.CommandText = "Proc_Club_ConsumeListDailyFees_PrecPaidFilter";
            aDbParamters.CommandType = CommandType.StoredProcedure;
            aDbParamters.ProcParamters = "@CommID,@UserCode,@ChargeMode,@CustTypeID,@ChargeTypeID,@StateDate,@EndDate,@FlagKeyAll,@BuildSNum,@IsHis";

            aDbParamters.Add("CommID", CommID, SqlDbType.Int);//小区
            aDbParamters.Add("UserCode", UserCode, 20);//客户账号
            aDbParamters.Add("ChargeMode", ChargeMode);//费用方式
            aDbParamters.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);//客户属性Type字段
            aDbParamters.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);//费用属性Type字段
            aDbParamters.Add("StateDate", StateDate, SqlDbType.DateTime);//起始消费日期
            aDbParamters.Add("EndDate", EndDate, SqlDbType.DateTime);//截止消费日期
            aDbParamters.Add("FlagKeyAll", FlagKeyAll, 20);//关键字模糊查询 
            aDbParamters.Add("BuildSNum", BuildSNum, SqlDbType.Int);//建筑物功能类型Type类型
            aDbParamters.Add("IsHis", IsHis, SqlDbType.SmallInt);//是否是查询历史数据0当前使用数据,1历史数据
            //执行操作
            DataTable aDataTable = DAccess.DataTable(aDbParamters);
            this.Dispose();
            return aDataTable;
        }
        /// <summary>
        /// 预付退款
        /// </summary>
        public DataTable Club_ConsumeListDailyFees_PrecRefundFilter(int CommID, string UserCode,
                    string ChargeMode, long CustTypeID, long ChargeTypeID, string StateDate, string EndDate,
                    string FlagKeyAll, int BuildSNum, int IsHis)
        {
            // Same ten parameters as PrecPaidFilter, including IsHis, for the PrecRefundFilter
            // procedure.
            DbParamters aDbParamters = new DbParamters();
            aDbParamters.CommandText = "Proc_Club_ConsumeListDailyFees_PrecRefundFilter";
            aDbParamters.CommandType = CommandType.StoredProcedure;
            aDbParamters.ProcParamters = "@CommID,@UserCode,@ChargeMode,@CustTypeID,@ChargeTypeID,@StateDate,@EndDate,@FlagKeyAll,@BuildSNum,@IsHis";

            aDbParamters.Add("CommID", CommID, SqlDbType.Int);//小区
            aDbParamters.Add("UserCode", UserCode, 20);//客户账号
            aDbParamters.Add("ChargeMode", ChargeMode);//费用方式
            aDbParamters.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);//客户属性Type字段
            aDbParamters.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);//费用属性Type字段
            aDbParamters.Add("StateDate", StateDate, SqlDbType.DateTime);//起始消费日期
            aDbParamters.Add("EndDate", EndDate, SqlDbType.DateTime);//截止消费日期
            aDbParamters.Add("FlagKeyAll", FlagKeyAll, 20);//关键字模糊查询 
            aDbParamters.Add("BuildSNum", BuildSNum, SqlDbType.Int);//建筑物功能类型Type类型
            aDbParamters.Add("IsHis", IsHis, SqlDbType.SmallInt);//是否是查询历史数据0当前使用数据,1历史数据
            //执行操作
            DataTable aDataTable = DAccess.DataTable(aDbParamters);
            this.Dispose();
            return aDataTable;
        }
        /// <summary>
        /// Differs from PrecRefundFilter on the C# side only in the procedure name,
        /// PrecRefundFilterCash; the ten parameters are the same.
        /// </summary>
        public DataTable Club_ConsumeListDailyFees_PrecRefundFilterCash(int CommID, string UserCode,
                    string ChargeMode, long CustTypeID, long ChargeTypeID, string StateDate, string EndDate,
                    string FlagKeyAll, int BuildSNum, int IsHis)
        {
            DbParamters aDbParamters = new DbParamters();
            aDbParamters.CommandText = "Proc_Club_ConsumeListDailyFees_PrecRefundFilterCash";
            aDbParamters.CommandType = CommandType.StoredProcedure;
            aDbParamters.ProcParamters = "@CommID,@UserCode,@ChargeMode,@CustTypeID,@ChargeTypeID,@StateDate,@EndDate,@FlagKeyAll,@BuildSNum,@IsHis";

            aDbParamters.Add("CommID", CommID, SqlDbType.Int);//小区
            aDbParamters.Add("UserCode", UserCode, 20);//客户账号
            aDbParamters.Add("ChargeMode", ChargeMode);//费用方式
            aDbParamters.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);//客户属性Type字段
            aDbParamters.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);//费用属性Type字段
            aDbParamters.Add("StateDate", StateDate, SqlDbType.DateTime);//起始消费日期
            aDbParamters.Add("EndDate", EndDate, SqlDbType.DateTime);//截止消费日期
            aDbParamters.Add("FlagKeyAll", FlagKeyAll, 20);//关键字模糊查询 
            aDbParamters.Add("BuildSNum", BuildSNum, SqlDbType.Int);//建筑物功能类型Type类型
            aDbParamters.Add("IsHis", IsHis, SqlDbType.SmallInt);//是否是查询历史数据0当前使用数据,1历史数据
            //执行操作
            DataTable aDataTable = DAccess.DataTable(aDbParamters);
            this.Dispose();
            return aDataTable;
        }

        /// <summary>
        /// Nine parameters with no IsHis, sent to AdvancePaidFilter.
        /// </summary>
        public DataTable Club_ConsumeListDailyFees_AdvancePaidFilter(int CommID, string UserCode,
                    string ChargeMode, long CustTypeID, long ChargeTypeID, string StateDate, string EndDate,
                    string FlagKeyAll, int BuildSNum)
        {
            DbParamters aDbParamters = new DbParamters();
            aDbParamters.CommandText = "Proc_Club_ConsumeListDailyFees_AdvancePaidFilter";
            aDbParamters.CommandType = CommandType.StoredProcedure;
            aDbParamters.ProcParamters = "@CommID,@UserCode,@ChargeMode,@CustTypeID,@ChargeTypeID,@StateDate,@EndDate,@FlagKeyAll,@BuildSNum";

            aDbParamters.Add("CommID", CommID, SqlDbType.Int);//小区
            aDbParamters.Add("UserCode", UserCode, 20);//客户账号
            aDbParamters.Add("ChargeMode", ChargeMode);//费用方式
            aDbParamters.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);//客户属性Type字段
            aDbParamters.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);//费用属性Type字段
            aDbParamters.Add("StateDate", StateDate, SqlDbType.DateTime);//起始消费日期
            aDbParamters.Add("EndDate", EndDate, SqlDbType.DateTime);//截止消费日期
            aDbParamters.Add("FlagKeyAll", FlagKeyAll, 20);//关键字模糊查询 
            aDbParamters.Add("BuildSNum", BuildSNum, SqlDbType.Int);//建筑物功能类型Type类型
            //执行操作
            DataTable aDataTable = DAccess.DataTable(aDbParamters);
            this.Dispose();
            return aDataTable;
        }
        /// <summary>
        /// Same nine parameters as AdvancePaidFilter. This targets the fee-statistics RefundFilter
        /// procedure, a different procedure from the bill-list
        /// Club_ConsumeListDailyBill_RefundFilter above.
        /// </summary>
        public DataTable Club_ConsumeListDailyFees_RefundFilter(int CommID, string UserCode,
                    string ChargeMode, long CustTypeID, long ChargeTypeID, string StateDate, string EndDate,
                    string FlagKeyAll, int BuildSNum)
        {
            DbParamters aDbParamters = new DbParamters();
            aDbParamters.CommandText = "Proc_Club_ConsumeListDailyFees_RefundFilter";
            aDbParamters.CommandType = CommandType.StoredProcedure;
            aDbParamters.ProcParamters = "@CommID,@UserCode,@ChargeMode,@CustTypeID,@ChargeTypeID,@StateDate,@EndDate,@FlagKeyAll,@BuildSNum";

            aDbParamters.Add("CommID", CommID, SqlDbType.Int);//小区
            aDbParamters.Add("UserCode", UserCode, 20);//客户账号
            aDbParamters.Add("ChargeMode", ChargeMode);//费用方式
            aDbParamters.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);//客户属性Type字段
            aDbParamters.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);//费用属性Type字段
            aDbParamters.Add("StateDate", StateDate, SqlDbType.DateTime);//起始消费日期
            aDbParamters.Add("EndDate", EndDate, SqlDbType.DateTime);//截止消费日期
            aDbParamters.Add("FlagKeyAll", FlagKeyAll, 20);//关键字模糊查询 
            aDbParamters.Add("BuildSNum", BuildSNum, SqlDbType.Int);//建筑物功能类型Type类型
            //执行操作
            DataTable aDataTable = DAccess.DataTable(aDbParamters);
            this.Dispose();
            return aDataTable;
        }
        /// <summary>
        /// Cash counterpart of RefundFilter with identical parameters, calling RefundFilterCash.
        /// Unlike the prepaid Cash variant, it has no IsHis.
        /// </summary>
        public DataTable Club_ConsumeListDailyFees_RefundFilterCash(int CommID, string UserCode,
                    string ChargeMode, long CustTypeID, long ChargeTypeID, string StateDate, string EndDate,
                    string FlagKeyAll, int BuildSNum)
        {
            DbParamters aDbParamters = new DbParamters();
            aDbParamters.CommandText = "Proc_Club_ConsumeListDailyFees_RefundFilterCash";
            aDbParamters.CommandType = CommandType.StoredProcedure;
            aDbParamters.ProcParamters = "@CommID,@UserCode,@ChargeMode,@CustTypeID,@ChargeTypeID,@StateDate,@EndDate,@FlagKeyAll,@BuildSNum";

            aDbParamters.Add("CommID", CommID, SqlDbType.Int);//小区
            aDbParamters.Add("UserCode", UserCode, 20);//客户账号
            aDbParamters.Add("ChargeMode", ChargeMode);//费用方式
            aDbParamters.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);//客户属性Type字段
            aDbParamters.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);//费用属性Type字段
            aDbParamters.Add("StateDate", StateDate, SqlDbType.DateTime);//起始消费日期
            aDbParamters.Add("EndDate", EndDate, SqlDbType.DateTime);//截止消费日期
            aDbParamters.Add("FlagKeyAll", FlagKeyAll, 20);//关键字模糊查询 
            aDbParamters.Add("BuildSNum", BuildSNum, SqlDbType.Int);//建筑物功能类型Type类型
            //执行操作
            DataTable aDataTable = DAccess.DataTable(aDbParamters);
            this.Dispose();
            return aDataTable;
        }
        /// <summary>
        /// Ten parameters including IsHis, sent to the OffsetPreFilter procedure.
        /// </summary>
        public DataTable Club_ConsumeListDailyFees_OffsetPreFilter(int CommID, string UserCode,
                    string ChargeMode, long CustTypeID, long ChargeTypeID, string StateDate, string EndDate,
                    string FlagKeyAll, int BuildSNum, int IsHis)
        {
            DbParamters aDbParamters = new DbParamters();
            aDbParamters.CommandText = "Proc_Club_ConsumeListDailyFees_OffsetPreFilter";
            aDbParamters.CommandType = CommandType.StoredProcedure;
            aDbParamters.ProcParamters = "@CommID,@UserCode,@ChargeMode,@CustTypeID,@ChargeTypeID,@StateDate,@EndDate,@FlagKeyAll,@BuildSNum,@IsHis";

            aDbParamters.Add("CommID", CommID, SqlDbType.Int);//小区
            aDbParamters.Add("UserCode", UserCode, 20);//客户账号
            aDbParamters.Add("ChargeMode", ChargeMode);//费用方式
            aDbParamters.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);//客户属性Type字段
            aDbParamters.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);//费用属性Type字段
            aDbParamters.Add("StateDate", StateDate, SqlDbType.DateTime);//起始消费日期
            aDbParamters.Add("EndDate", EndDate, SqlDbType.DateTime);//截止消费日期
            aDbParamters.Add("FlagKeyAll", FlagKeyAll, 20);//关键字模糊查询 
            aDbParamters.Add("BuildSNum", BuildSNum, SqlDbType.Int);//建筑物功能类型Type类型
            aDbParamters.Add("IsHis", IsHis, SqlDbType.SmallInt);//是否是查询历史数据0当前使用数据,1历史数据
            //执行操作
            DataTable aDataTable = DAccess.DataTable(aDbParamters);
            this.Dispose();
            return aDataTable;
        }
        /// <summary>
        /// Same parameters as OffsetPreFilter; only the procedure name, OffsetPreDelFilter,
        /// differs.
        /// </summary>
        public DataTable Club_ConsumeListDailyFees_OffsetPreDelFilter(int CommID, string UserCode,
                    string ChargeMode, long CustTypeID, long ChargeTypeID, string StateDate, string EndDate,
                    string FlagKeyAll, int BuildSNum, int IsHis)
        {
            DbParamters aDbParamters = new DbParamters();
            aDbParamters.CommandText = "Proc_Club_ConsumeListDailyFees_OffsetPreDelFilter";
            aDbParamters.CommandType = CommandType.StoredProcedure;
            aDbParamters.ProcParamters = "@CommID,@UserCode,@ChargeMode,@CustTypeID,@ChargeTypeID,@StateDate,@EndDate,@FlagKeyAll,@BuildSNum,@IsHis";

            aDbParamters.Add("CommID", CommID, SqlDbType.Int);//小区
            aDbParamters.Add("UserCode", UserCode, 20);//客户账号
            aDbParamters.Add("ChargeMode", ChargeMode);//费用方式
            aDbParamters.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);//客户属性Type字段
            aDbParamters.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);//费用属性Type字段
            aDbParamters.Add("StateDate", StateDate, SqlDbType.DateTime);//起始消费日期
            aDbParamters.Add("EndDate", EndDate, SqlDbType.DateTime);//截止消费日期
            aDbParamters.Add("FlagKeyAll", FlagKeyAll, 20);//关键字模糊查询 
            aDbParamters.Add("BuildSNum", BuildSNum, SqlDbType.Int);//建筑物功能类型Type类型
            aDbParamters.Add("IsHis", IsHis, SqlDbType.SmallInt);//是否是查询历史数据0当前使用数据,1历史数据
            //执行操作
            DataTable aDataTable = DAccess.DataTable(aDbParamters);
            this.Dispose();
            return aDataTable;
        }

        /// <summary>
        /// 业务操作方法:按客户统计
        /// </summary>
        public DataTable Club_ConsumeListDailyFees_PrecAccountStat(int CommID, string UserCode,
                    string ChargeMode, long CustTypeID, long ChargeTypeID, string StateDate, string EndDate,
                    string FlagKeyAll, int BuildSNum)
        {
            // Nine parameters with no IsHis, for the PrecAccountStat procedure. Like every query
            // here, it disposes this object before returning the table.
            DbParamters aDbParamters = new DbParamters();
            aDbParamters.CommandText = "Proc_Club_ConsumeListDailyFees_PrecAccountStat";
            aDbParamters.CommandType = CommandType.StoredProcedure;
            aDbParamters.ProcParamters = "@CommID,@UserCode,@ChargeMode,@CustTypeID,@ChargeTypeID,@StateDate,@EndDate,@FlagKeyAll,@BuildSNum";

            aDbParamters.Add("CommID", CommID, SqlDbType.Int);//小区
            aDbParamters.Add("UserCode", UserCode, 20);//客户账号
            aDbParamters.Add("ChargeMode", ChargeMode);//费用方式
            aDbParamters.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);//客户属性Type字段
            aDbParamters.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);//费用属性Type字段
            aDbParamters.Add("StateDate", StateDate, SqlDbType.DateTime);//起始消费日期
            aDbParamters.Add("EndDate", EndDate, SqlDbType.DateTime);//截止消费日期
            aDbParamters.Add("FlagKeyAll", FlagKeyAll, 20);//关键字模糊查询 
            aDbParamters.Add("BuildSNum", BuildSNum, SqlDbType.Int);//建筑物功能类型Type类型
            //执行操作
            DataTable aDataTable = DAccess.DataTable(aDbParamters);
            this.Dispose();
            return aDataTable;
        }

        #endregion
    }
}

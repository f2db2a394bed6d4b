/*
 * Reads and writes daily fee preset records, and runs a set of stored-procedure filters over
 * charge data for a community. The update, delete, filter, max-number and main-delete methods put
 * values on an RDAHSPRFeesDaily helper's Item. They then ask the helper for a DbParamters built
 * for one DbParamtersEnum operation, and pass it to DAccess either to execute or to fill a
 * DataTable. The paging method goes through the GetProcCutPages helper against a fixed view
 * instead. The methods in the Charge region build their DbParamters by hand: each names one
 * procedure and sends a shared core of arguments, and some add building, region and room-state
 * numbers. Every public method except the paging one calls the instance Dispose after its database
 * call.
 */
using System;
using System.Data;
using KernelDev.DataAccess;
using DBComTables.Charges;
using RuleDataAchieve.Charges;
using DBComTables;
using RuleDataAchieve;
namespace BusinessRule
{
    /// <summary>
    /// 台湾项目业务实现层
    /// </summary>
    public partial class VelneRo 
    {
        /// <summary>
        /// 更新费用预设项
        /// </summary>
        /// <param name="Item">费用预设项实体</param>
        public void HSPR_FeesDaily_Base_Update(ref TbHSPRFeesDaily Item)
        {
            // A new helper is created on each call, so no entity or parameter state carries over
            // between calls on this instance.
            RDAHSPRFeesDaily RDAHSPRFeesDailyClass = new RDAHSPRFeesDaily();
            // The helper builds the update from the fields Item holds when SQLParamters runs. The
            // method never reassigns Item, so after the call the caller's ref variable still
            // points at the same entity.
            RDAHSPRFeesDailyClass.Item = Item;
            // The operation enum picks the statement shape the helper produces. The same helper
            // class serves update, delete, filter, max-number and main-delete in this file.
            DbParamters DBParams =  RDAHSPRFeesDailyClass.SQLParamters(DbParamtersEnum.Update);
            // There is no try/finally, so if Excute throws, the exception leaves the method before
            // Dispose runs.
            DAccess.Excute(DBParams);
            Dispose();
        }

        /// <summary>
        /// 删除费用预设项
        /// </summary>
        public void HSPR_FeesDaily_Base_Delete(long DailyID)
        {
            // The new helper's default Item is used as it is, so this line needs the helper's
            // constructor to create a non-null Item. Every field other than DailyID keeps its
            // default value.
            RDAHSPRFeesDaily RDAHSPRFeesDailyClass = new RDAHSPRFeesDaily();
            RDAHSPRFeesDailyClass.Item.DailyID = DailyID;
            // DailyID is the only value this method sets before the delete parameters are built.
            DbParamters DBParams = RDAHSPRFeesDailyClass.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(DBParams);
            Dispose();
        }

        /// <summary>
        /// 过滤记录
        /// </summary>
        /// <param name="Item">费用预设项实体</param>
        public DataTable HSPR_FeesDaily_Base_Filter(ref TbHSPRFeesDaily Item)
        {
            // Filter uses the caller's whole entity to carry the criteria, as update does, but
            // reads rows back instead of executing.
            RDAHSPRFeesDaily RDAHSPRFeesDailyClass = new RDAHSPRFeesDaily();
            RDAHSPRFeesDailyClass.Item = Item;
            DbParamters DBParams = RDAHSPRFeesDailyClass.SQLParamters(DbParamtersEnum.Filter);
            // The result is held in a local so that Dispose can run before the table is handed
            // back.
            DataTable FilterTable = DAccess.DataTable(DBParams);
            Dispose();
            return FilterTable;
        }

        //取最大值
        private long HSPR_FeesDaily_GetMaxNum(int CommID, string strSQL)
        {
            // Starts at 0, which is also the value returned when the query yields no rows or a
            // value that cannot be converted.
            long maxnum = 0;
            RDAHSPRFeesDaily RDAHSPRFeesDailyClass = new RDAHSPRFeesDaily();
            // Only CommID and SQLEx are set on the helper's default Item. strSQL reaches the query
            // only through the helper's GetMaxNum parameter building.
            RDAHSPRFeesDailyClass.Item.CommID = CommID;
            RDAHSPRFeesDailyClass.Item.SQLEx = strSQL;
            DbParamters DBParams = RDAHSPRFeesDailyClass.SQLParamters(DbParamtersEnum.GetMaxNum);
            // Only the first cell of the first row is read; other rows and columns are ignored.
            DataTable NumTable = DAccess.DataTable(DBParams);
            // With an empty result the conversion is skipped and 0 is returned.
            if (NumTable.Rows.Count > 0)
            {
                try
                {
                    // The cell is converted through its string form. A database NULL gives an
                    // empty string and throws FormatException, text such as 42.5 throws
                    // FormatException too, and a number beyond long's range throws
                    // OverflowException. All of these are swallowed and leave maxnum at 0. For
                    // example, a cell of 42 becomes "42" and returns 42, and a NULL cell returns
                    // 0.
                    maxnum = Convert.ToInt64(NumTable.Rows[0][0].ToString());
                }
                catch
                {
                }
            }
            // Unlike the public methods, this one disposes only its result table and does not call
            // the instance Dispose.
            NumTable.Dispose();
            return maxnum;
        }

        /// <summary>
        /// 获取表数据[分页]
        /// </summary>
        public DataTable HSPR_FeesDaily_CutPage(out int pageCount,out int Counts, string SQLEx,int PageNo,int PageSize)
        {
            DataTable dt = null;
            // Paging reads every column from view_HSPR_FeesDaily_Filter, ordered by DailyID, and
            // DailyID is also the name passed for the overall ordering field.
            string TBName = "view_HSPR_FeesDaily_Filter";
            string FieldName = "*";
            string OrderFieldName = "DailyID";
            // Both order-type arguments are passed to GetProcCutPages as 0; that helper decides
            // their meaning.
            int FieldOrderType = 0;
            string FilterSQL = "";
            string FilterAllFieldName = "DailyID";
            int FilterAllFieldOrderType = 0;
            // FilterSQL becomes a single space followed by SQLEx. An SQLEx of "X" gives " X", and
            // a null SQLEx leaves just " ", because concatenating null adds nothing.
            FilterSQL = " ";
            FilterSQL += SQLEx;
            // Counts is bound to the helper's first out argument and pageCount to its second, the
            // reverse of this method's own parameter order. PageSize is passed before PageNo.
            dt = GetProcCutPages(out Counts, out pageCount,
                                                                        TBName, FieldName,
                                                                        PageSize, PageNo,
                                                                        OrderFieldName,
                                                                        FieldOrderType, FilterSQL,
                                                                        FilterAllFieldName,
                                                                        FilterAllFieldOrderType);    

            // No Dispose call here, unlike the other public methods in this file.
            return dt;
        }

        /// <summary>
        /// 删除现有记录
        /// </summary>
        /// <param name="CommID">社区ID</param>
        /// <param name="UserCode">用户账号</param>
        public void HSPR_FeesDaily_Base_DeleteMain(int CommID, string UserCode)
        {
            // The fully qualified names refer to the same helper and parameter types the other
            // methods reach through the using directives.
            RuleDataAchieve.Charges.RDAHSPRFeesDaily RDAHSPRFeesDailyClass = new RuleDataAchieve.Charges.RDAHSPRFeesDaily();
            // The delete is scoped by community and user code together; the helper's default Item
            // supplies every other field.
            RDAHSPRFeesDailyClass.Item.CommID = CommID;
            RDAHSPRFeesDailyClass.Item.UserCode = UserCode;
            // DeleteMain is a separate operation from the single-record Delete above, which is
            // keyed by DailyID instead.
            KernelDev.DataAccess.DbParamters DbParams = RDAHSPRFeesDailyClass.SQLParamters(DbParamtersEnum.DeleteMain);
            // Same order as the other writes: execute first, then Dispose, which is skipped if
            // Excute throws.
            DAccess.Excute(DbParams);
            Dispose();
        }

        #region //[Charge][HSPR_FeesDaily]   

        /// <summary>
        /// 创建条件
        /// </summary>
        public DataTable HSPR_FeesDaily_CreFilter(int CommID, string UserCode,  string ChargeMode, long CustTypeID, long ChargeTypeID,
                      string StateDate, string EndDate, string FlagKeyAll)
        {
            // Every method in this region builds its command by hand rather than through
            // RDAHSPRFeesDaily, with a new DbParamters each time.
            DbParamters cmd = new DbParamters();            
            cmd.CommandText = "Proc_HSPR_FeesDaily_CreFilter";
            cmd.CommandType = CommandType.StoredProcedure;
            // ProcParamters lists the procedure's arguments as one comma-separated string. The Add
            // calls below use the same names in the same order, so keep both in step when an
            // argument is added, removed or moved.
            cmd.ProcParamters = "@CommID,@UserCode,@ChargeMode,@CustTypeID,@ChargeTypeID,@StateDate,@EndDate,@FlagKeyAll";

            // Names are added without the @ prefix that ProcParamters uses.
            cmd.Add("CommID",CommID,SqlDbType.Int);
            // UserCode and FlagKeyAll go through the Add overload that takes the integer 20
            // instead of an SqlDbType.
            cmd.Add("UserCode", UserCode, 20);
            // ChargeMode uses the two-argument Add, with no type or size given.
            cmd.Add("ChargeMode", ChargeMode);
            cmd.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            cmd.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            // Both dates arrive as strings but are declared SqlDbType.DateTime. Conversion is left
            // to DbParamters and the data layer, so callers must pass text that converts to a
            // date.
            cmd.Add("StateDate",StateDate,SqlDbType.DateTime);
            cmd.Add("EndDate",EndDate,SqlDbType.DateTime);
            cmd.Add("FlagKeyAll",FlagKeyAll,20);
           
            // This eight-argument shape ends at FlagKeyAll and is shared with the
            // offset-prepayment and refund filters.
            DataTable Table = DAccess.DataTable(cmd);
            // Dispose runs after the rows are read and before the table is returned.
            Dispose();
            return Table;
        }

        //住户预收账满足条件生成过滤
        public DataTable HSPR_FeesDaily_OffsetPreFilter(int CommID, string UserCode, string ChargeMode, long CustTypeID, long ChargeTypeID,
                      string StateDate, string EndDate, string FlagKeyAll)
        {
            // Same eight arguments, in the same order, as the create filter above; only the
            // procedure name differs.
            DbParamters cmd = new DbParamters();
            cmd.CommandText = "Proc_HSPR_FeesDaily_OffsetPreFilter";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.ProcParamters = "@CommID,@UserCode,@ChargeMode,@CustTypeID,@ChargeTypeID,@StateDate,@EndDate,@FlagKeyAll";

            cmd.Add("CommID", CommID, SqlDbType.Int);
            cmd.Add("UserCode", UserCode, 20);
            cmd.Add("ChargeMode", ChargeMode);
            cmd.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            cmd.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            cmd.Add("StateDate", StateDate, SqlDbType.DateTime);
            cmd.Add("EndDate", EndDate, SqlDbType.DateTime);
            cmd.Add("FlagKeyAll", FlagKeyAll, 20);

            // The table comes straight from the procedure's result set, with no shaping in this
            // layer.
            DataTable Table = DAccess.DataTable(cmd);
            Dispose();
            return Table;
        }

        //转入预收账满足条件生成过滤
        public DataTable HSPR_FeesDaily_ProcFilter(int CommID, string UserCode, string ChargeMode, long CustTypeID, long ChargeTypeID,
                      string StateDate, string EndDate, string FlagKeyAll, int BuildSNum)
        {
            // Adds BuildSNum as a ninth argument after FlagKeyAll. The second surplus filter uses
            // this same nine-argument shape.
            DbParamters cmd = new DbParamters();
            cmd.CommandText = "Proc_HSPR_FeesDaily_ProcFilter";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.ProcParamters = "@CommID,@UserCode,@ChargeMode,@CustTypeID,@ChargeTypeID,@StateDate,@EndDate,@FlagKeyAll,@BuildSNum";

            cmd.Add("CommID", CommID, SqlDbType.Int);
            cmd.Add("UserCode", UserCode, 20);
            cmd.Add("ChargeMode", ChargeMode);
            cmd.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            cmd.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            cmd.Add("StateDate", StateDate, SqlDbType.DateTime);
            cmd.Add("EndDate", EndDate, SqlDbType.DateTime);
            cmd.Add("FlagKeyAll", FlagKeyAll, 20);
            // BuildSNum is added last, matching its last place in ProcParamters.
            cmd.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            DataTable Table = DAccess.DataTable(cmd);
            Dispose();
            return Table;
        }

        /// <summary>
        /// 预收到帐生成过滤
        /// </summary>
        public DataTable HSPR_FeesDaily_PrecFilter(int CommID, string UserCode, string ChargeMode, long CustTypeID, long ChargeTypeID,
                     string StateDate, string EndDate, string FlagKeyAll, int BuildSNum,int RegionSNum,int RoomState)
        {
            // Adds RegionSNum and RoomState after BuildSNum, for eleven arguments in all. Nine
            // methods in this region share this eleven-argument list.
            DbParamters cmd = new DbParamters();
            cmd.CommandText = "Proc_HSPR_FeesDaily_PrecFilter";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.ProcParamters = "@CommID,@UserCode,@ChargeMode,@CustTypeID,@ChargeTypeID,@StateDate,@EndDate,@FlagKeyAll,@BuildSNum,@RegionSNum,@RoomState";

            cmd.Add("CommID", CommID, SqlDbType.Int);
            cmd.Add("UserCode", UserCode, 20);
            cmd.Add("ChargeMode", ChargeMode);
            cmd.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            cmd.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            cmd.Add("StateDate", StateDate, SqlDbType.DateTime);
            cmd.Add("EndDate", EndDate, SqlDbType.DateTime);
            cmd.Add("FlagKeyAll", FlagKeyAll, 20);
            cmd.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            cmd.Add("RegionSNum", RegionSNum, SqlDbType.Int);
            // RoomState is sent as an int, like the two numbers before it.
            cmd.Add("RoomState", RoomState, SqlDbType.Int);
            DataTable Table = DAccess.DataTable(cmd);
            Dispose();
            return Table;
        }

        /// <summary>
        /// 预收到帐生成过滤
        /// </summary>
        public DataTable HSPR_FeesDaily_PrecAutoFilter(int CommID, string UserCode, string ChargeMode, long CustTypeID, long ChargeTypeID,
                     string StateDate, string EndDate, string FlagKeyAll, int BuildSNum, int RegionSNum,int RoomState)
        {
            DbParamters cmd = new DbParamters();
            // Same arguments as the preceding method; only the procedure changes, to
            // Proc_HSPR_FeesDaily_PrecAutoFilter.
            cmd.CommandText = "Proc_HSPR_FeesDaily_PrecAutoFilter";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.ProcParamters = "@CommID,@UserCode,@ChargeMode,@CustTypeID,@ChargeTypeID,@StateDate,@EndDate,@FlagKeyAll,@BuildSNum,@RegionSNum,@RoomState";

            cmd.Add("CommID", CommID, SqlDbType.Int);
            cmd.Add("UserCode", UserCode, 20);
            cmd.Add("ChargeMode", ChargeMode);
            cmd.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            cmd.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            cmd.Add("StateDate", StateDate, SqlDbType.DateTime);
            cmd.Add("EndDate", EndDate, SqlDbType.DateTime);
            cmd.Add("FlagKeyAll", FlagKeyAll, 20);
            cmd.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            cmd.Add("RegionSNum", RegionSNum, SqlDbType.Int);
            cmd.Add("RoomState", RoomState, SqlDbType.Int);
            // Results are returned as the procedure produced them; any difference from the
            // non-auto variant lies inside the procedure.
            DataTable Table = DAccess.DataTable(cmd);
            Dispose();
            return Table;
        }

        /// <summary>
        /// 收费记录满足条件生成过滤
        /// </summary>
        public DataTable HSPR_FeesDaily_ModeFilter(int CommID, string UserCode, string ChargeMode, long CustTypeID, long ChargeTypeID,
            string StateDate, string EndDate, string FlagKeyAll, int BuildSNum,int RegionSNum,int RoomState)
        {
            DbParamters cmd = new DbParamters();
            
            // The same eleven-argument list, sent to Proc_HSPR_FeesDaily_ModeFilter.
            cmd.CommandText = "Proc_HSPR_FeesDaily_ModeFilter";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.ProcParamters = "@CommID,@UserCode,@ChargeMode,@CustTypeID,@ChargeTypeID,@StateDate,@EndDate,@FlagKeyAll,@BuildSNum,@RegionSNum,@RoomState";

            cmd.Add("CommID", CommID, SqlDbType.Int);
            cmd.Add("UserCode", UserCode, 20);
            cmd.Add("ChargeMode", ChargeMode);
            cmd.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            cmd.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            cmd.Add("StateDate", StateDate, SqlDbType.DateTime);
            cmd.Add("EndDate", EndDate, SqlDbType.DateTime);
            cmd.Add("FlagKeyAll", FlagKeyAll, 20);
            cmd.Add("BuildSNum",BuildSNum,SqlDbType.Int);
            cmd.Add("RegionSNum", RegionSNum, SqlDbType.Int);
            cmd.Add("RoomState", RoomState, SqlDbType.Int);
            DataTable Table = DAccess.DataTable(cmd);
            Dispose();
            return Table;
        }

        /// <summary>
        /// 收费记录满足条件生成过滤
        /// </summary>
        public DataTable HSPR_FeesDaily_ModeSecFilter(int CommID, string UserCode, string ChargeMode, long CustTypeID, long ChargeTypeID,
            string StateDate, string EndDate, string FlagKeyAll, int BuildSNum, int RegionSNum, int RoomState)
        {
            DbParamters cmd = new DbParamters();

            // Repeats ModeFilter's arguments exactly. Which rows each method returns is decided
            // inside its own procedure.
            cmd.CommandText = "Proc_HSPR_FeesDaily_ModeSecFilter";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.ProcParamters = "@CommID,@UserCode,@ChargeMode,@CustTypeID,@ChargeTypeID,@StateDate,@EndDate,@FlagKeyAll,@BuildSNum,@RegionSNum,@RoomState";

            cmd.Add("CommID", CommID, SqlDbType.Int);
            cmd.Add("UserCode", UserCode, 20);
            cmd.Add("ChargeMode", ChargeMode);
            cmd.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            cmd.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            cmd.Add("StateDate", StateDate, SqlDbType.DateTime);
            cmd.Add("EndDate", EndDate, SqlDbType.DateTime);
            cmd.Add("FlagKeyAll", FlagKeyAll, 20);
            cmd.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            cmd.Add("RegionSNum", RegionSNum, SqlDbType.Int);
            cmd.Add("RoomState", RoomState, SqlDbType.Int);
            DataTable Table = DAccess.DataTable(cmd);
            Dispose();
            return Table;
        }

        /// <summary>
        /// 收费记录满足条件生成过滤
        /// </summary>
        public DataTable HSPR_FeesDaily_AdvanceModeFilter(int CommID, string UserCode, string ChargeMode, long CustTypeID, long ChargeTypeID,
            string StateDate, string EndDate, string FlagKeyAll, int BuildSNum, int RegionSNum, int RoomState)
        {
            DbParamters cmd = new DbParamters();

            // Eleven arguments again, for the advance-mode procedure. Its detail variant below
            // takes the same list without RoomState.
            cmd.CommandText = "Proc_HSPR_FeesDaily_AdvanceModeFilter";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.ProcParamters = "@CommID,@UserCode,@ChargeMode,@CustTypeID,@ChargeTypeID,@StateDate,@EndDate,@FlagKeyAll,@BuildSNum,@RegionSNum,@RoomState";

            cmd.Add("CommID", CommID, SqlDbType.Int);
            cmd.Add("UserCode", UserCode, 20);
            cmd.Add("ChargeMode", ChargeMode);
            cmd.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            cmd.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            cmd.Add("StateDate", StateDate, SqlDbType.DateTime);
            cmd.Add("EndDate", EndDate, SqlDbType.DateTime);
            cmd.Add("FlagKeyAll", FlagKeyAll, 20);
            cmd.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            cmd.Add("RegionSNum", RegionSNum, SqlDbType.Int);
            cmd.Add("RoomState", RoomState, SqlDbType.Int);
            DataTable Table = DAccess.DataTable(cmd);
            Dispose();
            return Table;
        }

        /// <summary>
        /// 明细记录生成过滤
        /// </summary>
        public DataTable HSPR_FeesDaily_ModeDetailFilter(int CommID, string UserCode, string ChargeMode, long CustTypeID, long ChargeTypeID,
            string StateDate, string EndDate, string FlagKeyAll, int BuildSNum, int RegionSNum)
        {
            DbParamters cmd = new DbParamters();
            // Ten arguments: the eleven-argument list without RoomState. The three detail filters
            // in this region use this shape.
            cmd.CommandText = "Proc_HSPR_FeesDaily_ModeDetailFilter";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.ProcParamters = "@CommID,@UserCode,@ChargeMode,@CustTypeID,@ChargeTypeID,@StateDate,@EndDate,@FlagKeyAll,@BuildSNum,@RegionSNum";

            cmd.Add("CommID", CommID, SqlDbType.Int);
            cmd.Add("UserCode", UserCode, 20);
            cmd.Add("ChargeMode", ChargeMode);
            cmd.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            cmd.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            cmd.Add("StateDate", StateDate, SqlDbType.DateTime);
            cmd.Add("EndDate", EndDate, SqlDbType.DateTime);
            cmd.Add("FlagKeyAll", FlagKeyAll, 20);
            cmd.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            cmd.Add("RegionSNum", RegionSNum, SqlDbType.Int);
            // As in the other filters, the date strings and numbers reach the procedure only
            // through the typed parameters added above.
            DataTable Table = DAccess.DataTable(cmd);
            Dispose();
            return Table;
        }

        /// <summary>
        /// 住户预收生成过滤
        /// </summary>
        public DataTable HSPR_FeesDaily_ModePreDetailFilter(int CommID, string UserCode, string ChargeMode, long CustTypeID, long ChargeTypeID,
            string StateDate, string EndDate, string FlagKeyAll, int BuildSNum, int RegionSNum)
        {
            DbParamters cmd = new DbParamters();

            // Same ten arguments as the mode detail filter above, for the prepayment detail
            // procedure.
            cmd.CommandText = "Proc_HSPR_FeesDaily_ModePreDetailFilter";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.ProcParamters = "@CommID,@UserCode,@ChargeMode,@CustTypeID,@ChargeTypeID,@StateDate,@EndDate,@FlagKeyAll,@BuildSNum,@RegionSNum";

            cmd.Add("CommID", CommID, SqlDbType.Int);
            cmd.Add("UserCode", UserCode, 20);
            cmd.Add("ChargeMode", ChargeMode);
            cmd.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            cmd.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            cmd.Add("StateDate", StateDate, SqlDbType.DateTime);
            cmd.Add("EndDate", EndDate, SqlDbType.DateTime);
            cmd.Add("FlagKeyAll", FlagKeyAll, 20);
            cmd.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            cmd.Add("RegionSNum", RegionSNum, SqlDbType.Int);
            DataTable Table = DAccess.DataTable(cmd);
            Dispose();
            return Table;
        }

        /// <summary>
        /// 包干收费生成过滤
        /// </summary>
        public DataTable HSPR_FeesDaily_AdvanceModeDetailFilter(int CommID, string UserCode, string ChargeMode, long CustTypeID, long ChargeTypeID,
            string StateDate, string EndDate, string FlagKeyAll, int BuildSNum, int RegionSNum)
        {
            DbParamters cmd = new DbParamters();

            // Same ten arguments. It pairs with AdvanceModeFilter, which takes RoomState as well.
            cmd.CommandText = "Proc_HSPR_FeesDaily_AdvanceModeDetailFilter";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.ProcParamters = "@CommID,@UserCode,@ChargeMode,@CustTypeID,@ChargeTypeID,@StateDate,@EndDate,@FlagKeyAll,@BuildSNum,@RegionSNum";

            cmd.Add("CommID", CommID, SqlDbType.Int);
            cmd.Add("UserCode", UserCode, 20);
            cmd.Add("ChargeMode", ChargeMode);
            cmd.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            cmd.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            cmd.Add("StateDate", StateDate, SqlDbType.DateTime);
            cmd.Add("EndDate", EndDate, SqlDbType.DateTime);
            cmd.Add("FlagKeyAll", FlagKeyAll, 20);
            cmd.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            cmd.Add("RegionSNum", RegionSNum, SqlDbType.Int);
            DataTable Table = DAccess.DataTable(cmd);
            Dispose();
            return Table;
        }

        /// <summary>
        /// 余额收费满足条件生成过滤
        /// </summary>
        public DataTable HSPR_FeesDaily_SurplusFilter(int CommID, string UserCode, string ChargeMode, long CustTypeID, long ChargeTypeID,
            string StateDate, string EndDate, string FlagKeyAll, int BuildSNum, int RegionSNum, int RoomState)
        {
            DbParamters cmd = new DbParamters();
            
            // Back to eleven arguments, including RoomState.
            cmd.CommandText = "Proc_HSPR_FeesDaily_SurplusFilter";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.ProcParamters = "@CommID,@UserCode,@ChargeMode,@CustTypeID,@ChargeTypeID,@StateDate,@EndDate,@FlagKeyAll,@BuildSNum,@RegionSNum,@RoomState";

            cmd.Add("CommID", CommID, SqlDbType.Int);
            cmd.Add("UserCode", UserCode, 20);
            cmd.Add("ChargeMode", ChargeMode);
            cmd.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            cmd.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            cmd.Add("StateDate", StateDate, SqlDbType.DateTime);
            cmd.Add("EndDate", EndDate, SqlDbType.DateTime);
            cmd.Add("FlagKeyAll", FlagKeyAll, 20);
            cmd.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            cmd.Add("RegionSNum", RegionSNum, SqlDbType.Int);
            cmd.Add("RoomState", RoomState, SqlDbType.Int);
            DataTable Table = DAccess.DataTable(cmd);
            Dispose();
            return Table;
        }

        /// <summary>
        /// 余额收费满足条件生成过滤
        /// </summary>
        public DataTable HSPR_FeesDaily_SurplusSecFilter(int CommID, string UserCode, string ChargeMode, long CustTypeID, long ChargeTypeID,
            string StateDate, string EndDate, string FlagKeyAll, int BuildSNum)
        {
            DbParamters cmd = new DbParamters();

            // Nine arguments ending at BuildSNum, with no region or room-state argument, although
            // the two neighbouring surplus filters take both.
            cmd.CommandText = "Proc_HSPR_FeesDaily_SurplusSecFilter";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.ProcParamters = "@CommID,@UserCode,@ChargeMode,@CustTypeID,@ChargeTypeID,@StateDate,@EndDate,@FlagKeyAll,@BuildSNum";


            cmd.Add("CommID", CommID, SqlDbType.Int);
            cmd.Add("UserCode", UserCode, 20);
            cmd.Add("ChargeMode", ChargeMode);
            cmd.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            cmd.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            cmd.Add("StateDate", StateDate, SqlDbType.DateTime);
            cmd.Add("EndDate", EndDate, SqlDbType.DateTime);
            cmd.Add("FlagKeyAll", FlagKeyAll, 20);
            cmd.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            DataTable Table = DAccess.DataTable(cmd);
            Dispose();
            return Table;
        }

        /// <summary>
        /// 余额收费满足条件生成过滤
        /// </summary>
        public DataTable HSPR_FeesDaily_SurplusChangeFilter(int CommID, string UserCode, string ChargeMode, long CustTypeID, long ChargeTypeID,
            string StateDate, string EndDate, string FlagKeyAll, int BuildSNum, int RegionSNum, int RoomState)
        {
            DbParamters cmd = new DbParamters();

            // Eleven arguments, the same as SurplusFilter, for the surplus change procedure.
            cmd.CommandText = "Proc_HSPR_FeesDaily_SurplusChangeFilter";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.ProcParamters = "@CommID,@UserCode,@ChargeMode,@CustTypeID,@ChargeTypeID,@StateDate,@EndDate,@FlagKeyAll,@BuildSNum,@RegionSNum,@RoomState";

            cmd.Add("CommID", CommID, SqlDbType.Int);
            cmd.Add("UserCode", UserCode, 20);
            cmd.Add("ChargeMode", ChargeMode);
            cmd.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            cmd.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            cmd.Add("StateDate", StateDate, SqlDbType.DateTime);
            cmd.Add("EndDate", EndDate, SqlDbType.DateTime);
            cmd.Add("FlagKeyAll", FlagKeyAll, 20);
            cmd.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            cmd.Add("RegionSNum", RegionSNum, SqlDbType.Int);
            cmd.Add("RoomState", RoomState, SqlDbType.Int);
            DataTable Table = DAccess.DataTable(cmd);
            Dispose();
            return Table;
        }
        //应退账满足条款生成过滤
        public DataTable HSPR_FeesDaily_RefundFilter(int CommID, string UserCode, string ChargeMode, long CustTypeID, long ChargeTypeID,
            string StateDate, string EndDate, string FlagKeyAll)
        {
            DbParamters cmd = new DbParamters();

            // Eight arguments only, ending at FlagKeyAll: the same shape as the create and
            // offset-prepayment filters.
            cmd.CommandText = "Proc_HSPR_FeesDaily_RefundFilter";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.ProcParamters = "@CommID,@UserCode,@ChargeMode,@CustTypeID,@ChargeTypeID,@StateDate,@EndDate,@FlagKeyAll";

            cmd.Add("CommID", CommID, SqlDbType.Int);
            cmd.Add("UserCode", UserCode, 20);
            cmd.Add("ChargeMode", ChargeMode);
            cmd.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            cmd.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            cmd.Add("StateDate", StateDate, SqlDbType.DateTime);
            cmd.Add("EndDate", EndDate, SqlDbType.DateTime);
            cmd.Add("FlagKeyAll", FlagKeyAll, 20);
            // No building, region or room-state number is sent, so any narrowing beyond the core
            // arguments happens inside the procedure.
            DataTable Table = DAccess.DataTable(cmd);
            Dispose();
            return Table;
        }

        /// <summary>
        /// 收入预收账收费生成过滤
        /// </summary>
        public DataTable HSPR_FeesDaily_ModePreFilter(int CommID, string UserCode, string ChargeMode, long CustTypeID, long ChargeTypeID,
            string StateDate, string EndDate, string FlagKeyAll, int BuildSNum, int RegionSNum, int RoomState)
        {
            DbParamters cmd = new DbParamters();

            // Eleven arguments, for the income prepayment procedure.
            cmd.CommandText = "Proc_HSPR_FeesDaily_ModePreFilter";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.ProcParamters = "@CommID,@UserCode,@ChargeMode,@CustTypeID,@ChargeTypeID,@StateDate,@EndDate,@FlagKeyAll,@BuildSNum,@RegionSNum,@RoomState";

            cmd.Add("CommID", CommID, SqlDbType.Int);
            cmd.Add("UserCode", UserCode, 20);
            cmd.Add("ChargeMode", ChargeMode);
            cmd.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            cmd.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            cmd.Add("StateDate", StateDate, SqlDbType.DateTime);
            cmd.Add("EndDate", EndDate, SqlDbType.DateTime);
            cmd.Add("FlagKeyAll", FlagKeyAll, 20);
            cmd.Add("BuildSNum",BuildSNum,SqlDbType.Int);
            cmd.Add("RegionSNum", RegionSNum, SqlDbType.Int);
            cmd.Add("RoomState", RoomState, SqlDbType.Int);
            DataTable Table = DAccess.DataTable(cmd);
            Dispose();
            return Table;
        }

        /// <summary>
        /// 收入预收账收费生成过滤
        /// </summary>
        public DataTable HSPR_FeesDaily_ModePreAutoFilter(int CommID, string UserCode, string ChargeMode, long CustTypeID, long ChargeTypeID,
            string StateDate, string EndDate, string FlagKeyAll, int BuildSNum, int RegionSNum, int RoomState)
        {
            DbParamters cmd = new DbParamters();

            // Same eleven arguments as ModePreFilter, sent to its auto procedure.
            cmd.CommandText = "Proc_HSPR_FeesDaily_ModePreAutoFilter";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.ProcParamters = "@CommID,@UserCode,@ChargeMode,@CustTypeID,@ChargeTypeID,@StateDate,@EndDate,@FlagKeyAll,@BuildSNum,@RegionSNum,@RoomState";

            cmd.Add("CommID", CommID, SqlDbType.Int);
            cmd.Add("UserCode", UserCode, 20);
            cmd.Add("ChargeMode", ChargeMode);
            cmd.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            cmd.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            cmd.Add("StateDate", StateDate, SqlDbType.DateTime);
            cmd.Add("EndDate", EndDate, SqlDbType.DateTime);
            cmd.Add("FlagKeyAll", FlagKeyAll, 20);
            cmd.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            cmd.Add("RegionSNum", RegionSNum, SqlDbType.Int);
            cmd.Add("RoomState", RoomState, SqlDbType.Int);
            // As in every method of this region, an exception from DAccess.DataTable leaves before
            // Dispose runs. Otherwise Dispose runs after the read and before the return.
            DataTable Table = DAccess.DataTable(cmd);
            Dispose();
            return Table;
        }

        #endregion

    }
}

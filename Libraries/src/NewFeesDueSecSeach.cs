/*
 * Computes a receivable-fees report for the logged-in community and returns one page of it as an
 * EasyUI grid. For the "SelectFeesDueSeach" request with hiIsSQLData "1", it first stores the
 * chosen cost, room and parking IDs under a new search GUID. It then runs a fixed chain of fifteen
 * VelneRo procedure calls that fill and adjust result rows, reporting each step through
 * BaseRunProcProcess. Both request types then read the rows back from
 * view_HSPR_FeesDueSecCutSearch_Filter, filtered by community and user; StatType 0 holds detail
 * rows and StatType 1 holds summary rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Web.Services;
using System.Xml.Serialization;
using ELBELIA.Model;
using BusinessRule;
using DBComTables.House;
using DBComTables;
using DapperExtensions;
using Common;
using System.Linq;
using ELBELIA.DBUtility;

namespace Libraries
{
    /// <summary>
    /// 应收费用明细
    /// </summary>
    public class NewFeesDueSecSeach : PubInfo
    {
        /// <summary>
        /// Returns "" for an unknown OpType. Every path reads Data.Rows[0] first, so Data must hold
        /// at least one row, and it must have an hiIsSQLData column.
        /// </summary>
        public override string Operate(string OpType, DataTable Data)
        {
            string outPara = "";
            DataRow dr = Data.Rows[0];
            EasyUiTree ztree = new EasyUiTree();
            DataSet ds; //查询返回的DataSet
            string strWhere = "";//查询条件
            int PageCount = 0;//总的页数
            int Counts = 0;//总的记录数

            // Selects the path: "1" recalculates and then queries, "-1" skips both and returns a
            // placeholder row, and any other value queries the rows left by an earlier run.
            string hiIsSQLData = dr["hiIsSQLData"].ToString();
            string strConn = Bp.LoginSQLConnStr;
            switch (OpType)
            {
                case "SelectFeesDueSeach":
                    #region 统计
                    //公司ID
                    int CommID = AppGlobal.StrToInt(Bp.LoginCommID);
                    //租户ID
                    int CorpID = AppGlobal.StrToInt(Bp.LoginCorpID); ;
                    //登录用户编码
                    string LoginUserCode = Bp.LoginUserCode;

                    string EditBeginDate = "";
                    if (Data.Columns.Contains("EditBeginDate"))
                    {
                        // Appending the time makes a day-only input cover the whole day, from
                        // midnight here to 23:59:59 in the end and cut-off dates. A missing column
                        // leaves the value "" with no time added.
                        EditBeginDate = dr["EditBeginDate"].ToString() + " 0:00:00"; //开始查询时间
                    }

                    string EditEndDate = "";
                    if (Data.Columns.Contains("EditEndDate"))
                    {
                        EditEndDate = dr["EditEndDate"].ToString() + " 23:59:59";//结束查询时间
                    }

                    string CutEndDate = "";
                    if (Data.Columns.Contains("CutEndDate"))
                    {
                        CutEndDate = dr["CutEndDate"].ToString() + " 23:59:59";//截至查询时间
                    }
                    
                    // Defaults to 1 when the request has no FeesDateType column. It is passed
                    // unchanged to every update procedure except UpdateStatist.
                    int FeesDateType = 1;//按什么时间区间统计
                    if (Data.Columns.Contains("FeesDateType"))
                    {
                        FeesDateType = AppGlobal.StrToInt(dr["FeesDateType"].ToString());
                    }

                    // Each request gets a fresh GUID. The inserted cost, room and parking IDs are
                    // written under it, and InsInitFees receives it, which ties the ID lists to
                    // this run.
                    string SearchCTLID = Guid.NewGuid().ToString();//查询控制ID
                    string UserCode = Bp.LoginUserCode;//用户编码
                    //用费ID
                    string CostIDs = dr["CostIDs"].ToString();
                    //计费标准ID
                    string StanIDs = dr["StanIDs"].ToString();

                    //物业ID
                    string RoomIDs = dr["RoomIDs"].ToString();

                    //车位ID
                    string ParkIDs = dr["ParkIDs"].ToString();

                    string BuildSNums = "";
                    if (Data.Columns.Contains("BuildSNums"))
                    {
                        BuildSNums = dr["BuildSNums"].ToString();
                    }


                    
                    
                    // Seeds the progress record with 0 of 99 before the branch, so it is set even
                    // when no calculation runs. The calculation branch resets it to a total of 15.
                    BaseRunProcProcess.Current.SetProcess(Bp.LoginUserCode, 0, 99, AppGlobal.StrToInt(Bp.LoginCorpID), CommID);

                    if (hiIsSQLData == "1")//原生数据库时走老接口
                    {
                        // Room numbers from the selected buildings are used only when no rooms
                        // were picked. Each one is prefixed with a comma, so rows 101 and 102 turn
                        // "" into ",101,102".
                        if (RoomIDs == "")//客户端未选择物业
                        {
                            if (BuildSNums != "")
                            {
                                TbHSPRRoom modelroom = new TbHSPRRoom();
                                // ToSafeInList rewrites the building list before it is placed in
                                // the IN clause; see that method for how each entry is converted.
                                modelroom.SQLEx = " and CommID= " + Bp.LoginCommID + " and BuildSNum in (" + ToSafeInList(BuildSNums) + ")";
                                DataTable dtroom = new VelneRo(strConn).HSPR_Room_Base_Filter(ref modelroom);
                                if (dtroom.Rows.Count > 0)
                                {
                                    foreach (DataRow item in dtroom.Rows)
                                    {
                                        RoomIDs = RoomIDs + "," + item["RoomID"].ToString();
                                    }
                                }
                            }
                        }
                        #region 插入数据
                        //插入费用ID
                        AppGlobal.InsCostID(CostIDs, StanIDs, UserCode, SearchCTLID, strConn);
                        //插入物业ID
                        AppGlobal.InsRoomID(RoomIDs, UserCode, SearchCTLID, strConn);
                        //插入车位ID
                        AppGlobal.InsParkID(ParkIDs, UserCode, SearchCTLID, strConn);
                        #endregion

                        // Computed here but not passed to any call that follows.
                        string IsViewSearch = AppGlobal.GetViewSearchFlag(CostIDs, RoomIDs, ParkIDs);
                        #region 统计插入

                        // A separate GUID registers this run with Statist_Insert, and the same
                        // value is handed to Statist_Del once all procedures have finished.
                        string StatVPSID = Guid.NewGuid().ToString();

                        AppGlobal.Statist_Insert(StatVPSID, CorpID, CommID, LoginUserCode, "应收费用查询");
                        #endregion

                        #region 处理数据
                        
                        DateTime DateTimeEditBeginDate = AppGlobal.StrToDate(EditBeginDate);
                        DateTime DateTimeEditEndDate = AppGlobal.StrToDate(EditEndDate);

                        string RegionIDs = dr["RegionSNums"].ToString();//区域ID

                        string CustTypeID = "";
                        if (Data.Columns.Contains("CustTypeID"))
                        {
                            CustTypeID = dr["CustTypeID"].ToString();//客户类型
                        }

                        string ChargeTypeID = "";

                        if (Data.Columns.Contains("ChargeTypeID"))
                        {
                            ChargeTypeID = dr["ChargeTypeID"].ToString();//收费类型
                        }

                        string RoomState = "";
                        if (Data.Columns.Contains("RoomState"))
                        {
                            RoomState = dr["RoomState"].ToString();//物业状态
                        }

                        string RoomID = dr["RoomID"].ToString();//物业ID

                        string CustID = dr["CustID"].ToString();//客户ID

                        string CarparkIDs = dr["CarparkIDs"].ToString();//车位ID

                        string IsFreeze = "";

                        if (Data.Columns.Contains("IsFreeze"))
                        {
                            IsFreeze = dr["IsFreeze"].ToString();//是否冻结
                        }

                        int ProcesItem;
                        #region 计算
                        //记录进度
                        int step = 0; //必须手工维护总步骤数
                        // Must equal the number of UpdateProcess calls before the final one. That
                        // is 4 single steps, then 2 loop passes of 4, then 3 more: 4 + 8 + 3 = 15.
                        // Adding or removing a procedure call means changing this value.
                        ProcesItem = 15;

                        // Each UpdateProcess call reports the step index before its procedure
                        // runs, so the steps report as 0 through 14.
                        BaseRunProcProcess.Current.SetProcess(Bp.LoginUserCode, step, ProcesItem, AppGlobal.StrToInt(Bp.LoginCorpID), CommID);
                        //基本费用与统计表插入
                        BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, step, ProcesItem, "Proc_HSPR_FeesDueSecCutSearch_InsInitFees");
                        // Creates the base fee rows and statistics rows that the later procedures
                        // adjust, so it must run first. It is the only call given the filters and
                        // the SearchCTLID.
                        new VelneRo(strConn).HSPR_FeesDueSecCutSearch_InsInitFees(CommID, LoginUserCode, EditBeginDate, EditEndDate, CutEndDate, RegionIDs, CustTypeID, ChargeTypeID, RoomState, RoomID, CustID, StanIDs, CarparkIDs, IsFreeze, SearchCTLID, UserCode, FeesDateType);
                        step++;

                        //更新已缴
                        BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, step, ProcesItem, "Proc_HSPR_FeesDueSecCutSearch_PaidUpdate");
                        //更新已缴
                        new VelneRo(strConn).HSPR_FeesDueSecCutSearch_PaidUpdate(CommID, LoginUserCode, EditBeginDate, EditEndDate, CutEndDate,FeesDateType);
                        step++;

                        //更新已退预缴存转账
                        BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, step, ProcesItem, "Proc_HSPR_FeesDueSecCutSearch_AdvancePaidUpdate");
                        //更新预收抵用
                        new VelneRo(strConn).HSPR_FeesDueSecCutSearch_AdvancePaidUpdate(CommID, LoginUserCode, EditBeginDate, EditEndDate, CutEndDate,FeesDateType);
                        step++;

                        //更新已退预缴存转账
                        BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, step, ProcesItem, "Proc_HSPR_FeesDueSecCutSearch_PrecPaidUpdate");
                        //更新预收抵用
                        new VelneRo(strConn).HSPR_FeesDueSecCutSearch_PrecPaidUpdate(CommID, LoginUserCode, EditBeginDate, EditEndDate, CutEndDate, FeesDateType);
                        step++;

                        // Runs the four offset procedures twice, first with i = 0 and then with i
                        // = 1. The pass number goes to each procedure and into its progress label,
                        // for example "_0" and then "_1". This accounts for 8 of the 15 steps.
                        for (int i = 0; i <= 1; i++)
                        {
                            //更新预收抵用
                            BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, step, ProcesItem, "Proc_HSPR_FeesDueSecCutSearch_OffsetPreUpdate_" + i.ToString());
                            //更新预收抵用
                            new VelneRo(strConn).HSPR_FeesDueSecCutSearch_OffsetPreUpdate(CommID, LoginUserCode, EditBeginDate, EditEndDate, CutEndDate, FeesDateType,i);
                            step++;

                            //更新预收抵用
                            BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, step, ProcesItem, "Proc_HSPR_FeesDueSecCutSearch_OffsetPreDelUpdate_" + i.ToString());
                            //更新预收抵用
                            new VelneRo(strConn).HSPR_FeesDueSecCutSearch_OffsetPreDelUpdate(CommID, LoginUserCode, EditBeginDate, EditEndDate, CutEndDate, FeesDateType,i);
                            step++;

                            //更新预收抵用
                            BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, step, ProcesItem, "Proc_HSPR_FeesDueSecCutSearch_OffsetWaivUpdate_" + i.ToString());
                            //更新预收抵用
                            new VelneRo(strConn).HSPR_FeesDueSecCutSearch_OffsetWaivUpdate(CommID, LoginUserCode, EditBeginDate, EditEndDate, CutEndDate, FeesDateType,i);
                            step++;

                            //更新预收抵用
                            BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, step, ProcesItem, "Proc_HSPR_FeesDueSecCutSearch_OffsetWaivDelUpdate_" + i.ToString());
                            //更新预收抵用
                            new VelneRo(strConn).HSPR_FeesDueSecCutSearch_OffsetWaivDelUpdate(CommID, LoginUserCode, EditBeginDate, EditEndDate, CutEndDate, FeesDateType, i);
                            step++;
                        }
                        

                        //更新已退预缴存转账
                        BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, step, ProcesItem, "Proc_HSPR_FeesDueSecCutSearch_RefundUpdate");
                        //更新已退预缴存转账
                        new VelneRo(strConn).HSPR_FeesDueSecCutSearch_RefundUpdate(CommID, LoginUserCode, EditBeginDate, EditEndDate, CutEndDate,FeesDateType);
                        step++;

                        //更新已退预缴存转账
                        BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, step, ProcesItem, "Proc_HSPR_FeesDueSecCutSearch_RefundNoUpdate");
                        //更新已退预缴存转账
                        new VelneRo(strConn).HSPR_FeesDueSecCutSearch_RefundNoUpdate(CommID, LoginUserCode, EditBeginDate, EditEndDate, CutEndDate,FeesDateType);
                        step++;

                        //更新统计
                        BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, step, ProcesItem, "Proc_HSPR_FeesDueSecCutSearch_UpdateStatist");
                        //更新统计
                        new VelneRo(strConn).HSPR_FeesDueSecCutSearch_UpdateStatist(CommID, LoginUserCode, EditBeginDate, EditEndDate, CutEndDate);
                        // UpdateStatist runs last, after every paid, advance, offset and refund
                        // update, and is not given FeesDateType.
                        step++;
                        #endregion

                        #region 统计删除
                        AppGlobal.Statist_Del(StatVPSID);
                        #endregion
                        #endregion
                        //记录进度
                        BaseRunProcProcess.Current.UpdateProcess(Bp.LoginUserCode, ProcesItem, ProcesItem, "");
                    }


                    // The filter is built from Bp.LoginCommID and Bp.LoginUserCode by string
                    // concatenation. The user filter limits the view to rows stored for the
                    // current user.
                    strWhere = "AND CommID = " + Bp.LoginCommID + " ";
                    strWhere = strWhere + " AND UserCode = '" + Bp.LoginUserCode + "' and StatType = 0 ";

                    // When this is "-1", no query runs and LoginExcelSQL is cleared. The result is
                    // one default-valued row plus a TotalSize table that holds "0".
                    if (hiIsSQLData == "-1")
                    {
                        Bp.LoginExcelSQL = "";
                        List<M_view_HSPR_FeesDueSecCutSearch_Filter> ls = new List<M_view_HSPR_FeesDueSecCutSearch_Filter>();
                        M_view_HSPR_FeesDueSecCutSearch_Filter model = new M_view_HSPR_FeesDueSecCutSearch_Filter();
                        ls.Add(model);
                        ds = Common.AppUitls.Current.ToDataSet1(ls, "RetDataSet");
                        ds.Tables.Add(DataTableTotalSize());
                    }
                    else
                    {
                        // The same WHERE fragment is stored in LoginExcelSQL before the paged
                        // read.
                        Bp.LoginExcelSQL = strWhere;
                        // The page number and page size come from the request's "page" and "rows"
                        // columns, and Convert.ToInt32 throws if either is missing or not numeric.
                        // Rows are sorted by building, room, cost and fee ID.
                        ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, strWhere, Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "BuildSNum,RoomSign,CostSNum,FeesID", 0, "view_HSPR_FeesDueSecCutSearch_Filter", "FeesID");
                    }
                    
                    
                    //字段页面显示顺序
                    outPara = JSONHelper.ToEasyUiGrid(ds);
                    break;
                #endregion
                //统计查询 按任意一种费用查询
                case "SelectFeesDueSeachSum":
                    // Reads only the summary rows (StatType 1) that the calculation produced. It
                    // never recalculates, so it shows whatever the user's last calculation left.
                    strWhere = "AND CommID = " + Bp.LoginCommID + " ";
                    strWhere = strWhere + " AND UserCode = '" + Bp.LoginUserCode + "' and StatType = 1 ";
                    // Always reads page 1 with a page size of 10.
                    ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, strWhere, 1, 10, "BuildSNum,RoomSign,CostSNum,FeesID", 0, "view_HSPR_FeesDueSecCutSearch_Filter", "FeesID");
                    outPara = JSONHelper.ToEasyUiGrid(ds);
                    break;
                default:
                    break;
            }
            return outPara;
        }

        /// <summary>
        /// Runs the Proc_System_TurnPage procedure on PubConstant.PrivateConnectionString and
        /// returns the "RetDataSet" result. The total page count and total row count come back
        /// through the two out parameters.
        /// </summary>
        public DataSet GetList(out int PageCount, out int Counts, string StrCondition, int PageIndex, int PageSize, string SortField, int Sort, string SQLView, string SQLParaKey)
        {
            // Sets the shared static connection string on DbHelperSQL, but the query below runs
            // through a DbHelperSQLP built from PubConstant.PrivateConnectionString.
            BusinessRule.DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr.ToString();
            SqlParameter[] parameters =
	    {
                new SqlParameter("@FldName", SqlDbType.VarChar, 255),
		        new SqlParameter("@PageSize", SqlDbType.Int),
		        new SqlParameter("@PageIndex", SqlDbType.Int),
		        new SqlParameter("@FldSort", SqlDbType.VarChar,1000),
                new SqlParameter("@Sort", SqlDbType.Int),
                new SqlParameter("@StrCondition", SqlDbType.VarChar,8000),
                new SqlParameter("@Id", SqlDbType.VarChar,50),
		        new SqlParameter("@PageCount", SqlDbType.Int,4),
		        new SqlParameter("@Counts", SqlDbType.Int,4)
	 };
            // Parameters 7 and 8 return the page count and row count, and they can only be read
            // after RunProcedure has finished.
            parameters[7].Direction = ParameterDirection.Output;
            parameters[8].Direction = ParameterDirection.Output;
            parameters[0].Value = "*";
            parameters[1].Value = PageSize;
            parameters[2].Value = PageIndex;
            parameters[3].Value = SortField;
            parameters[4].Value = Sort;
            // The condition is appended after "WHERE 1=1", so it must start with AND. For example,
            // view "V" with "AND CommID = 5" becomes "SELECT * FROM V WHERE 1=1 AND CommID = 5".
            parameters[5].Value = "SELECT * FROM " + SQLView +" WHERE 1=1 " + StrCondition;
            parameters[6].Value = SQLParaKey;
            DbHelperSQLP helper = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            DataSet list = helper.RunProcedure("Proc_System_TurnPage", parameters, "RetDataSet");
            // Convert.ToInt32 throws if the procedure leaves either output parameter as DBNull.
            PageCount = Convert.ToInt32(parameters[7].Value);
            Counts = Convert.ToInt32(parameters[8].Value);
            return list;
        }

        /// <summary>
        /// Builds a one-row, one-column table whose TotalSize value is the string "0". It is added
        /// as the second table of the placeholder DataSet.
        /// </summary>
        private DataTable DataTableTotalSize()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("TotalSize", typeof(string));
            DataRow DataR = dt.NewRow();
            DataR["TotalSize"] = "0";
            dt.Rows.Add(DataR);
            return dt;
        }

        /// <summary>
        /// Converts a comma-separated list into SQL IN-list items. Entries that parse as a long are
        /// written back as plain numbers, so "007" becomes "7". Any other entry has surrounding
        /// quotes removed, inner quotes doubled, and is wrapped in single quotes. For example, "7,
        /// B'2, 'C'" becomes "7,'B''2','C'", and an empty input becomes "''".
        /// </summary>
        private static string ToSafeInList(string values)
        {
            List<string> items = new List<string>();
            foreach (string raw in values.Split(','))
            {
                string item = raw.Trim();
                long number;
                if (long.TryParse(item, out number))
                {
                    items.Add(number.ToString());
                }
                else
                {
                    items.Add("'" + item.Trim('\'').Replace("'", "''") + "'");
                }
            }
            return string.Join(",", items);
        }
    }
}

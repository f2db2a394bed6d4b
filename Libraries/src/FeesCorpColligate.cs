/*
 * Produces the composite statistics report using the same four-action flow, but on the main
 * connection Bp.LoginSQLConnStr. StartTask inserts or resets the user's Tb_Task row. ExecuteStat
 * then builds an exec statement for Proc_HSPR_FeesCorpColligate_Static_New from many optional
 * request columns, falling back to Bp.LoginCommID and Bp.LoginOrganCode when those columns are
 * absent. That text goes to Proc_Job_Begin together with the company ID and a database name from
 * AppGlobal.GetDBName. TakeProgress calls Proc_Job_End once Curr reads 100, and LoadData and
 * LoadDataDetail page the user's result rows, with the detail filter switching DetailType sets on
 * hiIsPrec.
 */
using System;
using System.Linq;
using System.Text;
using ELBELIA.Model;
using System.Data;
using System.Data.SqlClient;
using ELBELIA.DBUtility;
using BusinessRule;

using System.Data.Sql;
using ELBELIA.Model.Task;
using ELBELIA.BLL.Task;
using Dapper;
using Newtonsoft.Json;
namespace Libraries
{
    public class FeesCorpColligate : PubInfo
    {
        public override String Operate(string OpType, DataTable Data)
        {
            string OutParam = "";
            EasyUiTree et = new EasyUiTree();
            DataSet ds = new DataSet();
            // Data.Rows[0] is read before dispatching, so an empty request table throws whatever
            // OpType is given.
            DataRow dr = Data.Rows[0];
            StringBuilder sb = new StringBuilder();

            // An OpType matching no case returns an empty string.
            switch (OpType)
            {
                case "LoadData": OutParam = LoadData(Data); break;
                case "StartTask": OutParam = StartTask(Data); break;
                case "TakeProgress": OutParam = TakeProgress(Data); break;
                case "LoadDataDetail": OutParam = LoadDataDetail(Data); break;
            }
            return OutParam;
        }

        /// <summary>
        /// 主表数据
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string LoadData(DataTable Data)
        {
            int pageCount, recordCount;
            DataRow dr = Data.Rows[0];
            string IsGather = "";
            if (Data.Columns.Contains("IsGather"))
            {
                IsGather = dr["IsGather"].ToString();
            }
            int iIsGather = AppGlobal.StrToInt(IsGather);
            // Result rows are filtered by SearchUserCode, the same session value ExecuteStat
            // passes as @SearchUserCode.
            string sWhere = " and SearchUserCode ='" + Bp.LoginUserCode + "' ";
            // IsGather 1 keeps only CorpCostID 0 rows; for user U the filter reads " and
            // SearchUserCode ='U'  and CorpCostID = 0 ".
            if (iIsGather == 1)
            {
                sWhere += " and CorpCostID = 0 ";
            }
            // A first load swaps the whole filter for a never-true clause, so the grid opens empty
            // without reading any rows.
            if (Data.Columns.Contains("IsFirstLoad") && dr["IsFirstLoad"].ToString() == "1")
            {
                sWhere = " AND 1<0 ";
            }
            DataSet ds = new DataSet();
            // This reads the main connection, orders by OrderCode and uses StatID as the key
            // column. Page and rows must be present and numeric or the conversion throws.
            ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, sWhere, Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "OrderCode", 0, "view_HSPR_FeesCorpColligate_Filter", "StatID");

            // The total count is taken from the first row of the second result table that GetList
            // returns.
            string OutParam = JSONHelper.DataTableToEasyUiJson(AppGlobal.StrToInt(ds.Tables[1].Rows[0]["TotalSize"].ToString()), ds.Tables[0]);
            return OutParam;
        }

        private string LoadDataDetail(DataTable Data)
        {
            int pageCount, recordCount;
            DataRow dr = Data.Rows[0];
            string sWhere = " and SearchUserCode ='" + Bp.LoginUserCode + "' ";
            DataSet ds = new DataSet();
            string hiStatID = ""; string hiDetailType = ""; string hiValue = "";
            if (Data.Columns.Contains("hiStatID")) { hiStatID = dr["hiStatID"].ToString(); }
            if (Data.Columns.Contains("hiDetailType")) { hiDetailType = dr["hiDetailType"].ToString(); }
            // hiIsPrec defaults to 1 when absent, so the type sets chosen for any non-zero value
            // apply unless the request sends 0.
            int hiIsPrec = 1;
            if (Data.Columns.Contains("hiIsPrec"))
            {
                hiIsPrec = AppGlobal.StrToInt(dr["hiIsPrec"].ToString());
            }
            long lStatID;
            lStatID = AppGlobal.StrToLong(hiStatID);
            // Unlike the charge-rate detail, the StatID condition is always applied. StatID goes
            // through StrToLong, so only numeric text reaches the SQL.
            sWhere += " and StatID = " + lStatID.ToString() + " ";
            switch (hiDetailType)
            {
                case "AftPaidAmount":
                    //优惠后实收
                    if (hiIsPrec == 0)
                    {
                        sWhere += " and (DetailType = 'Fb_Ccd_PaidAmount' or DetailType = 'Fa_Ccd_PaidAmount1' or DetailType = 'Fab_Ccd_PaidAmount1' or DetailType = 'Fb_Ccd_PaidAmount1') ";
                    }
                    else
                    {
                        sWhere += " and (DetailType = 'Fb_Ccd_PaidAmount' or DetailType = 'Fa_Ccd_PaidAmount1' or DetailType = 'Fb_Ccd_PaidAmount1') ";
                    }
                    break;
                case "AftRefundAmount":
                    //优惠后退款 
                    sWhere += " and (DetailType = 'Fb_Ccd_RefundAmount' or DetailType = 'Fa_Ccd_RefundAmount1' or DetailType = 'Fab_Ccd_RefundAmount1' or DetailType = 'Fb_Ccd_RefundAmount1') ";
                    break;
                case "BefPrecThisAmount":
                    //之前预存实收账目 
                    if (hiIsPrec == 0)
                    {
                        sWhere += " and (DetailType = 'Fab_Cc_PrecAmount' or DetailType = 'Fab_Cc_PrecPayOffAmount') ";
                    }
                    else
                    {
                        sWhere += " and (DetailType = 'Fab_Cc_PrecAmount') ";
                    }
                    break;
                case "BefPrecAmount":
                    //之前预存实收账目 
                    if (hiIsPrec == 0)
                    {
                        sWhere += " and (DetailType = 'Fa_Ccd_PrecAmount' or DetailType = 'Fa_Ccd_PrecPayOffAmount') ";
                    }
                    else
                    {
                        sWhere += " and (DetailType = 'Fa_Ccd_PrecAmount') ";
                    }
                    break;
                case "CurPrecAmount":
                    //当期预存实收账目 
                    if (hiIsPrec == 0)
                    {
                        sWhere += " and (DetailType = 'Fab_Ccd_PrecAmount' or DetailType = 'Fab_Ccd_PrecPayOffAmount') ";
                    }
                    else
                    {
                        sWhere += " and (DetailType = 'Fab_Ccd_PrecAmount') ";
                    }
                    break;
                case "AftPrecAmount":
                    //优惠后预存实收账目 
                    if (hiIsPrec == 0)
                    {
                        sWhere += " and (DetailType = 'Fb_Ccd_PrecAmount' or DetailType = 'Fb_Ccd_PrecPayOffAmount') ";
                    }
                    else
                    {
                        sWhere += " and (DetailType = 'Fb_Ccd_PrecAmount') ";
                    }
                    break;
                case "BefPaidThisAmount":
                    //之前费用实收总计 
                    if (hiIsPrec == 0)
                    {
                        sWhere += " and (DetailType = 'Fab_Cc_PaidAmount') ";
                    }
                    else
                    {
                        sWhere += " and (DetailType = 'Fab_Cc_PaidAmount' or DetailType = 'Fab_Cc_PaidAmount1') ";
                    }
                    break;
                case "CurPaidAmount":
                    //当期实收 
                    if (hiIsPrec == 0)
                    {
                        sWhere += " and (DetailType = 'Fab_Ccd_PaidAmount') ";
                    }
                    else
                    {
                        sWhere += " and (DetailType = 'Fab_Ccd_PaidAmount' or DetailType = 'Fab_Ccd_PaidAmount1') ";
                    }
                    break;
                default:
                    // Any other name, empty included, becomes the DetailType directly with single
                    // quotes doubled, so O'x is sent as 'O''x'.
                    sWhere += " and DetailType = '" + hiDetailType.ToString().Replace("'", "''") + "' ";

                    break;
            }

            // Detail rows come from the merged detail view on the main connection, ordered by
            // OrderCode with StatID as the key column.
            ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, sWhere, Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()), "OrderCode", 0, "view_HSPR_FeesCommissColligateStatistDetail_MergeFilter", "StatID");

            string OutParam = JSONHelper.ToEasyUiGrid(ds);
            return OutParam;
        }

        private string RlpColName(string ColName)
        {
            // Turns ASCII round brackets into full-width ones, so "A(B)" becomes "A（B）".
            ColName = ColName.Replace("(", "（");
            ColName = ColName.Replace(")", "）");
            return ColName;
        }

        /// <summary>
        /// 获取进度
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string TakeProgress(DataTable Data)
        {
            DataRow dr = Data.Rows[0];
            // Only UserCode and TaskName of this model are used, as the lookup key for the task
            // row.
            Tb_Task model = new Tb_Task();
            model.Id = Guid.NewGuid().ToString();
            model.UserCode = Bp.LoginUserCode.ToString();
            model.StartDate = DateTime.Now;
            model.TaskName = "综合统计报表";
            // The task row is read from the main connection, the same one StartTask writes to, by
            // user code and report name.
            DataTable dt = new DbHelperSQLP(Bp.LoginSQLConnStr).Query("SELECT  * FROM Tb_Task WHERE UserCode='" + model.UserCode.ToString() + "' AND TaskName='" + model.TaskName.ToString() + "'").Tables[0];
            if (dt.Rows.Count > 0)
            {
                // Only the first matching row is checked, and Proc_Job_End runs only when its Curr
                // equals 100, the Amount StartTask sets.
                if (AppGlobal.StrToInt(dt.Rows[0]["Curr"].ToString()) == 100)
                {
                    using (IDbConnection conn = new SqlConnection(Bp.LoginSQLConnStr))
                    {
                        // The job name is built as company ID, underscore, user code, underscore,
                        // then the report name.
                        string sJobName = Bp.LoginCorpID + "_" + Bp.LoginUserCode + "_综合统计报表";
                        var parameters = new DynamicParameters();
                        parameters.Add("@UserCode", Bp.LoginUserCode);
                        parameters.Add("@JobName", sJobName);
                        var ResultStr = conn.Execute("Proc_Job_End", parameters, null, 120, CommandType.StoredProcedure);
                    }
                }
            }
            // The JSON is the row as read before Proc_Job_End, so it still shows Curr 100. It has
            // no rows if StartTask has never run for this user.
            return JSONHelper.FromDataTable(dt);

        }

        private string StartTask(DataTable Data)
        {
            // The user code and connection string here come from a new BasePage, not from Bp as in
            // the other methods.
            BasePage bp = new BasePage();
            DataRow dr = Data.Rows[0];
            Tb_Task model = new Tb_Task();
            model.Id = Guid.NewGuid().ToString();
            model.UserCode = bp.LoginUserCode.ToString();
            model.StartDate = DateTime.Now;
            model.TaskName = "综合统计报表";
            model.MessageInfo = "初始化报表";
            model.SqlEx = "";
            // Amount 100 with Curr 0 sets the scale that TakeProgress checks for completion.
            model.Amount = 100;
            model.Curr = 0;

            IDbConnection conn = new SqlConnection(bp.LoginSQLConnStr);
            string IsSuccess = "true";
            DataTable dt = new DbHelperSQLP(bp.LoginSQLConnStr).Query("SELECT  * FROM Tb_Task WHERE UserCode='" + model.UserCode.ToString() + "' AND TaskName='" + model.TaskName.ToString() + "'").Tables[0];
            // The first run inserts the task row; later runs reset that same row, so each user
            // keeps a single row for this report name.
            if (dt.Rows.Count == 0)
            {
                var resultTask = DapperExtensions.DapperExtensions.Insert<Tb_Task>(conn, model);
                IsSuccess = "true";
            }
            else
            {
                string strSql = "SELECT * FROM [Tb_Task] A WHERE Id=@Id";
                // Reloading by Id gives a typed model whose stored fields stay as they are, with
                // only Curr, IsComplete and MessageInfo reset.
                Tb_Task Model = conn.Query<Tb_Task>(strSql, new { Id = dt.Rows[0]["Id"].ToString() }, buffered: true).SingleOrDefault();
                Model.Curr = 0;
                Model.IsComplete = 0;
                Model.MessageInfo = "初始化报表";
                var resultTask = DapperExtensions.DapperExtensions.Update<Tb_Task>(conn, Model);
            }
            // ExecuteStat is called after the reset, so a stale Curr 100 from a previous run is
            // cleared before the new job begins.
            ExecuteStat(Data);
            // The result is "true" on both branches; errors only surface as exceptions.
            return IsSuccess;
        }

        #region [多线]
        private void ExecuteStat(DataTable Data)
        {
            string SearchUserCode = "";
            int CorpID = 0;
            string CommIDs = "";
            string OrganCode = "";
            string EditBeginDate = "";
            string EditEndDate = "";
            string ChargeBeginDate = "";
            string ChargeEndDate = "";
            string CorpCostIDs = "";
            //数组。用|隔开。格式：“,111,222,|,333,”
            //20170830添加。
            string CostIDs = "";
            string StanIDs = "";
            string RoomIDs = "";
            string ParkIDs = "";

            //20171121
            string RegionSNums = "";//楼宇ID（寻址）
            string RoomStates = "";//20180103
            string BuildSNums = "";//区域（寻址）
            string CarparkIDs = "";
            //20170922
            string CustTypeID = "";
            string ChargeTypeID = "";
            string CustID = "";
            string RoomID = "";

            string ListType = "0";//0排楼宇1排收费项
            string FeesDateType = "1";//收费日期类型。0：发生日期;1：业务日期；
            string IsDetail = "0";
            string hiIsPrec = "0";
            string IsGather = "0";
            DataRow dr = Data.Rows[0];
            // The search user comes from the session and is the value LoadData and LoadDataDetail
            // later filter on.
            SearchUserCode = Bp.LoginUserCode;
            CorpID = AppGlobal.StrToInt(Bp.LoginCorpID);
            // Unlike the other optional lists, CommIDs and OrganCode fall back to the session's
            // Bp.LoginCommID and Bp.LoginOrganCode when the column is absent, and those fallbacks
            // are used without quote doubling.
            if (Data.Columns.Contains("CommIDs") == true)
            {
                CommIDs = dr["CommIDs"].ToString().Replace("'", "''");
            }
            else
            {
                CommIDs = Bp.LoginCommID;
            }
            if (Data.Columns.Contains("OrganCode") == true)
            {
                OrganCode = dr["OrganCode"].ToString().Replace("'", "''");
            }
            else
            {
                //管理处
                OrganCode = Bp.LoginOrganCode;
            }
            if (Data.Columns.Contains("EditBeginDate") == true)
            {
                // The edit dates go through StrDateToDate without a time part and become the
                // due-date range @FeeDueDate1 and @FeeDueDate2.
                EditBeginDate = AppGlobal.StrDateToDate(dr["EditBeginDate"].ToString());
            }
            if (Data.Columns.Contains("EditEndDate") == true)
            {
                EditEndDate = AppGlobal.StrDateToDate(dr["EditEndDate"].ToString());
            }
            //修改日期，带时分秒
            if (Data.Columns.Contains("EditBeginDate") == true)
            {
                // The charge range is derived from the same edit dates widened to whole days: a
                // date D gives D 00:00:00 as the start and D 23:59:59 as the end. No
                // ChargeBeginDate or ChargeEndDate column is read here.
                ChargeBeginDate = AppGlobal.StrDateToDate(dr["EditBeginDate"].ToString()) + " 00:00:00";
            }
            if (Data.Columns.Contains("EditEndDate") == true)
            {
                ChargeEndDate = AppGlobal.StrDateToDate(dr["EditEndDate"].ToString()) + " 23:59:59";
            }
            if (Data.Columns.Contains("CorpCostIDs") == true)
            {
                CorpCostIDs = dr["CorpCostIDs"].ToString().Replace("'", "''");
            }
            //20170830添加。
            if (Data.Columns.Contains("CostIDs") == true)
            {
                // These lists keep the pipe-separated format described above; only quotes are
                // doubled, and the text is otherwise sent unchanged.
                CostIDs = dr["CostIDs"].ToString().Replace("'", "''");
            }
            if (Data.Columns.Contains("StanIDs") == true)
            {
                StanIDs = dr["StanIDs"].ToString().Replace("'", "''");
            }
            if (Data.Columns.Contains("RoomIDs") == true)
            {
                RoomIDs = dr["RoomIDs"].ToString().Replace("'", "''");
            }
            if (Data.Columns.Contains("ParkIDs") == true)
            {
                ParkIDs = dr["ParkIDs"].ToString().Replace("'", "''");
            }
            //20171121
            if (Data.Columns.Contains("RegionSNums") == true)
            {
                RegionSNums = dr["RegionSNums"].ToString().Replace("'", "''");
            }
            //20180103添加
            if (Data.Columns.Contains("RoomStates") == true)
            {
                RoomStates = dr["RoomStates"].ToString().Replace("'", "''");
            }
            if (Data.Columns.Contains("BuildSNums") == true)
            {
                BuildSNums = dr["BuildSNums"].ToString().Replace("'", "''");
            }
            if (Data.Columns.Contains("CarparkIDs") == true)
            {
                CarparkIDs = dr["CarparkIDs"].ToString().Replace("'", "''");
            }

            //20170922
            if (Data.Columns.Contains("CustTypeID") == true)
            {
                // These IDs are read without quote doubling because each one is converted to a
                // number before it enters the exec text.
                CustTypeID = dr["CustTypeID"].ToString();
            }
            if (Data.Columns.Contains("ChargeTypeID") == true)
            {
                ChargeTypeID = dr["ChargeTypeID"].ToString();
            }
            if (Data.Columns.Contains("CustID") == true)
            {
                CustID = dr["CustID"].ToString();
            }
            if (Data.Columns.Contains("RoomID") == true)
            {
                RoomID = dr["RoomID"].ToString();
            }
            if (Data.Columns.Contains("ListType") == true)
            {
                ListType = dr["ListType"].ToString();
            }
            if (Data.Columns.Contains("FeesDateType") == true)
            {
                FeesDateType = dr["FeesDateType"].ToString();
            }
            if (Data.Columns.Contains("IsDetail") == true)
            {
                IsDetail = dr["IsDetail"].ToString();
            }
            // hiIsPrec defaults to 0 here when absent and is sent as @IsPrec.
            if (Data.Columns.Contains("hiIsPrec") == true)
            {
                hiIsPrec = dr["hiIsPrec"].ToString();
            }
            if (Data.Columns.Contains("IsGather") == true)
            {
                IsGather = dr["IsGather"].ToString();
            }
            long lCustTypeID;
            long lChargeTypeID;
            lCustTypeID = AppGlobal.StrToLong(CustTypeID);
            lChargeTypeID = AppGlobal.StrToLong(ChargeTypeID);

            using (IDbConnection conn = new SqlConnection(Bp.LoginSQLConnStr))
            {
                var parameters = new DynamicParameters();
                // String lists are quoted literals, while IDs and flags are written bare because
                // they pass through StrToLong or StrToInt. For example, CommIDs 1,2 with ListType
                // 1 gives "@CommIDs='1,2',...,@ListType=1,...".
                string sExec = "exec Proc_HSPR_FeesCorpColligate_Static_New @CommIDs='" + CommIDs + "',"
                              + "@OrganCode='" + OrganCode + "',"
                              + "@SearchUserCode='" + SearchUserCode + "',"
                              + "@FeeDueDate1 ='" + EditBeginDate + "',"
                              + "@FeeDueDate2='" + EditEndDate + "',"
                              + "@ChargeDate1='" + ChargeBeginDate + "',"
                              + "@ChargeDate2='" + ChargeEndDate + "',"
                              + "@CorpCostIDs='" + CorpCostIDs + "',"
                              + "@CostIDs='" + CostIDs + "',"//20170830临时加上
                              + "@StanIDs='" + StanIDs + "',"//20170830临时加上
                              + "@RoomIDs='" + RoomIDs + "',"//20170830临时加上
                              + "@ParkIDs='" + ParkIDs + "',"//20170830临时加上
                              //20171121
                              + "@RegionSNums='" + RegionSNums + "',"//楼宇
                              + "@RoomStates='" + RoomStates + "',"//客户状态ID
                              + "@BuildSNums='" + BuildSNums + "',"//区域
                              + "@CarparkIDs='" + CarparkIDs + "',"//车位
                              + "@CustTypeID=" + AppGlobal.StrToLong(CustTypeID).ToString() + ","
                              + "@ChargeTypeID=" + AppGlobal.StrToLong(ChargeTypeID).ToString() + ","
                              + "@CustID=" + AppGlobal.StrToLong(CustID).ToString() + ","
                              + "@RoomID=" + AppGlobal.StrToLong(RoomID).ToString() + ","
                              + "@ListType=" + AppGlobal.StrToInt(ListType).ToString() + ","
                              + "@FeesDateType=" + AppGlobal.StrToInt(FeesDateType).ToString() + ","
                              + "@IsDetail=" + AppGlobal.StrToInt(IsDetail).ToString() + ","
                              + "@IsPrec=" + AppGlobal.StrToInt(hiIsPrec).ToString() + ","
                              + "@IsGather=" + AppGlobal.StrToInt(IsGather).ToString() + "";

                parameters = new DynamicParameters();
                // Besides the exec text, Proc_Job_Begin here receives the company ID and the
                // database name that AppGlobal.GetDBName returns for it.
                parameters.Add("@CorpID", Bp.LoginCorpID);
                parameters.Add("@UserCode", Bp.LoginUserCode);
                // ReportName is the same string as the TaskName used by StartTask and TakeProgress
                // for this report.
                parameters.Add("@ReportName", "综合统计报表");
                parameters.Add("@ExecuteSQL", sExec);
                parameters.Add("@DbName", AppGlobal.GetDBName(Bp.LoginCorpID));
                // The exec text is not run directly; it is only handed over as @ExecuteSQL, with a
                // 120-second timeout on this call.
                var ResultStr = conn.Execute("Proc_Job_Begin", parameters, null, 120, CommandType.StoredProcedure);

            }
        }
        #endregion //多线

    }
}

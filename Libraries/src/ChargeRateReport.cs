/*
 * Serves a charge-rate report that is computed in the background. Operate routes each request by
 * its op type to one of four handlers, and each handler reads the first row of the request table.
 * StartTask creates or resets the current user's Tb_Task row, then queues the report procedure
 * through Proc_Job_Begin. TakeProgress reads that row and calls Proc_Job_End once its Curr value
 * reaches 100. LoadData pages the user's summary rows from a filtered view, and LoadDataDetail
 * pages the detail rows for one selected summary line. Task rows are found by login user code plus
 * the task name literal, which StartTask, TakeProgress and the report name given to Proc_Job_Begin
 * all share.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Web;
using System.Web.Mail;
using System.Data.SqlTypes;

using ICSharpCode.SharpZipLib.Zip;
using Dapper;
using Newtonsoft.Json;

using Common;
using ELBELIA.Model.Sys;
using System.Linq;
using ELBELIA.Model;
using ELBELIA.Model.Task;
using ELBELIA.DBUtility;
using DapperExtensions;

namespace Libraries
{
    #region 收费率统计报表、new

    public class ChargeRateReport : PubInfo
    {
        /// <summary>
        /// 系统系统查询
        /// </summary>
        /// <param name="OpType"></param>
        /// <param name="Data"></param> 
        public override string Operate(String opType, DataTable attribute)
        {
            // An op type that matches no case leaves the result as an empty string.
            String ReturnValue = String.Empty;
            // Rows[0] is read even for TakeProgress, which does not use it, so the request table
            // needs at least one row for every op type.
            DataRow dr = attribute.Rows[0];
            switch (opType)
            {
                case "LoadData":
                    ReturnValue = LoadData(dr);
                    break;
                case "LoadDataDetail":
                    ReturnValue = LoadDataDetail(dr);
                    break;
                case "StartTask":
                    ReturnValue = StartTask(dr);
                    break;
                case "TakeProgress":
                    ReturnValue = TakeProgress();
                    break;
            }
            return ReturnValue;
        }

        #region 进度条
        /// <summary>
        /// 进度条
        /// </summary>
        /// <returns></returns>
        string TakeProgress()
        {
            // Only UserCode and TaskName of this object feed the lookup below; the new Id and
            // StartDate are not used by this method.
            Tb_Task t = new Tb_Task();
            t.Id = System.Guid.NewGuid().ToString();
            t.UserCode = Bp.LoginUserCode.ToString();
            t.StartDate = DateTime.Now;
            t.TaskName = "收费率统计报表_新";
            string sql = "SELECT  * FROM Tb_Task WHERE UserCode='" + t.UserCode.ToString() + "" + "' AND TaskName='" + t.TaskName.ToString() + "" + "'";
            DataTable dt = new DbHelperSQLP(Bp.LoginSQLRpConnStr).Query(sql).Tables[0];
            if (dt.Rows.Count > 0)
            {
                // Curr is compared with 100, the Amount that StartTask stores. This method does
                // not change Curr itself, so each call that sees 100 runs Proc_Job_End again.
                if (AppGlobal.StrToInt(dt.Rows[0]["Curr"].ToString()) == 100)//进度完成
                {
                    using (IDbConnection AppConn = new SqlConnection(Bp.LoginSQLRpConnStr))
                    {
                        // The job name joins corp id, user code and task name with underscores;
                        // for example, corp 12 and user admin give 12_admin_ followed by the task
                        // name.
                        string JobName = Bp.LoginCorpID + "_" + Bp.LoginUserCode + "_" + t.TaskName;
                        var spParm = new DynamicParameters();
                        spParm.Add("@UserCode", Bp.LoginUserCode);
                        spParm.Add("@JobName", JobName);
                        AppConn.Execute("Proc_Job_End", spParm, commandTimeout: 120, commandType: CommandType.StoredProcedure);
                    }
                }
            }
            // The task rows are returned whether or not the job was ended; with no matching task
            // the table passed in is empty.
            return JSONHelper.FromDataTable(dt);

        }
        #endregion

        /// <summary>
        /// 加载数据
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        string LoadData(DataRow row)
        {
            int pages, totalCount;
            string isgather = "";
            if (row.Table.Columns.Contains("IsGather"))
            {
                isgather = row["IsGather"].ToString();
            }
            int isgatherint = AppGlobal.StrToInt(isgather);
            // Every summary query is scoped through OptUserCode to rows written for the logged-in
            // operator.
            string strwhere = " and OptUserCode ='" + Bp.LoginUserCode + "' ";
            // IsGather is filtered only when that column was sent with a non-empty value;
            // otherwise gathered and non-gathered rows are both returned.
            if (isgather != "")
            {
                strwhere = strwhere + " and IsGather = " + isgatherint + " ";
            }

            // On a first load the filter is replaced, not extended, by a condition that is never
            // true, so the grid receives an empty page before any statistics have run.
            if (row.Table.Columns.Contains("IsFirstLoad") && row["IsFirstLoad"].ToString() == "1")
            {
                strwhere = " AND 1<0 ";
            }
            DataSet ds = new DataSet();
            // Paging uses the request's page and rows values, sorting and keying on SerialNum;
            // Convert.ToInt32 throws when either value is not numeric text.
            ds = BaseGetData.GetList(Bp.LoginSQLRpConnStr, out pages, out totalCount, strwhere,
                Convert.ToInt32(row["page"]), Convert.ToInt32(row["rows"].ToString()), "SerialNum", 0, "View_Stat_ChargeRateReport_Filter", "SerialNum");
            // The grid total is read from the TotalSize column of the second table that GetList
            // returns, not from the totalCount out value.
            string jsonStrs = JSONHelper.DataTableToEasyUiJson(AppGlobal.StrToInt(
                    ds.Tables[1].Rows[0]["TotalSize"].ToString()), ds.Tables[0]);
            return jsonStrs;
        }

        /// <summary>
        /// 加载明细数据
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        string LoadDataDetail(DataRow row)
        {
            int pages, totalCount;
            DataSet ds = new DataSet();
            string statisMome = "";
            string companyID = "";
            string corpCostID = "";
            string detailType = "";
            // Each hidden field is optional and falls back to an empty string before it goes
            // through the conversions below.
            if (row.Table.Columns.Contains("hiStatisMome"))
            {
                statisMome = row["hiStatisMome"].ToString();
            }
            if (row.Table.Columns.Contains("hiCompanyID"))
            {
                companyID = row["hiCompanyID"].ToString();
            }
            if (row.Table.Columns.Contains("hiCorpCostID"))
            {
                corpCostID = row["hiCorpCostID"].ToString();
            }
            if (row.Table.Columns.Contains("hiDetailType"))
            {
                detailType = row["hiDetailType"].ToString();
            }
            int statisMomeint = AppGlobal.StrToInt(statisMome);
            long nComapanIDlong = AppGlobal.StrToLong(companyID);
            long nCorpCostIDlong = AppGlobal.StrToLong(corpCostID);
            string strwhere = " and SearchUserCode ='" + Bp.LoginUserCode + "' ";
            // StatisMome selects which column the hiCompanyID value filters: 1 gives BuildSNum, 2
            // gives RoomID and 3 gives CustID. For example, mode 2 with id 1005 appends " and
            // RoomID = 1005 ". An id of 0 or less, or any other mode, adds no such filter.
            if (statisMomeint == 1)
            {
                if (nComapanIDlong > 0)
                {
                    strwhere = strwhere + " and BuildSNum = " + nComapanIDlong + " ";
                }
            }
            if (statisMomeint == 2)
            {
                if (nComapanIDlong > 0)
                {
                    strwhere = strwhere + " and RoomID = " + nComapanIDlong + " ";
                }
            }
            if (statisMomeint == 3)
            {
                if (nComapanIDlong > 0)
                {
                    strwhere = strwhere + " and CustID = " + nComapanIDlong + " ";
                }
            }
            // The cost filter is likewise applied only for a positive id.
            if (nCorpCostIDlong > 0)
            {
                strwhere = strwhere + " and CostID = " + nCorpCostIDlong + " ";
            }

            // DetailType is always constrained, so a missing hiDetailType matches only rows whose
            // DetailType is the empty string; quotes are doubled to keep the value inside its SQL
            // literal.
            strwhere = strwhere + " and DetailType = '" + detailType.Replace("'", "''") + "' ";
            ds = BaseGetData.GetList(Bp.LoginSQLRpConnStr, out pages, out totalCount, strwhere,
                Convert.ToInt32(row["page"]), Convert.ToInt32(row["rows"].ToString()), "IID", 0, "Tb_HSPR_FeesCorpChargeRateDetail", "IID");

            // Unlike LoadData, this passes the whole DataSet to ToEasyUiGrid and does not read
            // TotalSize itself.
            string jsonStr = JSONHelper.ToEasyUiGrid(ds);
            return jsonStr;
        }

        /// <summary>
        /// 开始统计
        /// </summary>
        /// <returns></returns>
        string StartTask(DataRow row)
        {
            // These values describe a fresh task at progress 0 of 100, and they are stored only
            // when the user has no task row under this name yet.
            Tb_Task t = new Tb_Task();
            t.Id = System.Guid.NewGuid().ToString();
            t.UserCode = Bp.LoginUserCode.ToString();
            t.StartDate = DateTime.Now;
            t.TaskName = "收费率统计报表_新";
            t.MessageInfo = "初始化报表";
            t.SqlEx = "";
            t.Amount = 100;
            t.Curr = 0;

            IDbConnection cn = new SqlConnection(Bp.LoginSQLRpConnStr);
            string _result = "true";
            string sql = "SELECT  * FROM Tb_Task WHERE UserCode='" + t.UserCode.ToString() + "" + "' AND TaskName='" + t.TaskName.ToString() + "" + "'";
            DataTable dt = new DbHelperSQLP(Bp.LoginSQLRpConnStr).Query(sql).Tables[0];
            // A first run inserts the row. A rerun reloads the existing row by its Id, resets
            // Curr, IsComplete and the message, and keeps its other columns. This reset happens
            // before the job is queued, so TakeProgress does not read a finished Curr of 100 left
            // over from the previous run.
            if (dt.Rows.Count <= 0)
            {
                DapperExtensions.DapperExtensions.Insert(cn, t);
                _result = "true";
            }
            else
            {
                string sqlM = @"SELECT * FROM [Tb_Task] A WHERE Id=@Id";
                Tb_Task tt = cn.Query<Tb_Task>(sqlM, new { Id = dt.Rows[0]["Id"].ToString() }).SingleOrDefault();
                tt.Curr = 0;
                tt.IsComplete = 0;
                tt.MessageInfo = "初始化报表";
                DapperExtensions.DapperExtensions.Update(cn, tt);
            }

            // Runs only after the task row exists and has been reset; the method returns "true" on
            // both branches.
            ExecuteStat(row);//执行报表计算
            return _result;
        }

        /// <summary>
        /// 执行统计
        /// </summary>
        /// <param name="row"></param>
        void ExecuteStat(DataRow row)
        {
            // Community ids come from CommIDs with leading and trailing commas trimmed and quotes
            // doubled, so ",5,8," becomes "5,8". Without that column the login community id is
            // used.
            string commids = row.Table.Columns.Contains("CommIDs") ? row["CommIDs"].ToString().Trim(',').Replace("'", "''") : Bp.LoginCommID; //小区编号，多个逗号分隔
            // The reference month defaults to one month before now. A CutYearMonth value in
            // year-month form gets "-1" appended so it parses as the first day of that month.
            DateTime chargeDateStart = DateTime.Now.AddMonths(-1);
            var cutYM = row.Table.Columns.Contains("CutYearMonth") ? row["CutYearMonth"].ToString() : string.Empty;
            if (row.Table.Columns.Contains("CutYearMonth")) chargeDateStart = AppGlobal.StrToDate(cutYM + "-1");

            // The fee due range runs from January 1 of the reference year to the value
            // AppGlobal.CheckDate returns for day 31 of the reference month.
            string currYearFirstDay = AppGlobal.CheckDate(chargeDateStart.Year, 1, 1).ToString("yyyy-MM-dd");
            string currYearLastDay = AppGlobal.CheckDate(chargeDateStart.Year, chargeDateStart.Month, 31).ToString("yyyy-MM-dd");
            string chargeBeginDate = row.Table.Columns.Contains("ChargeBeginDate") ? AppGlobal.StrDateToDateHMS(row["ChargeBeginDate"].ToString()) : string.Empty;
            string chargeEndDate = row.Table.Columns.Contains("ChargeEndDate") ? AppGlobal.StrDateToDateHMS(row["ChargeEndDate"].ToString()) : string.Empty;
            string corpCostIds = row.Table.Columns.Contains("CorpCostIDs") ? row["CorpCostIDs"].ToString() : string.Empty;
            // ToNumberList keeps only entries that parse as whole numbers, which lets these lists
            // go straight into the IN clauses below.
            string regionSNums = row.Table.Columns.Contains("RegionSNums") ? ToNumberList(row["RegionSNums"].ToString()) : string.Empty;
            string buildSNums = row.Table.Columns.Contains("BuildSNums") ? ToNumberList(row["BuildSNums"].ToString()) : string.Empty;
            string carparkIds = row.Table.Columns.Contains("CarparkIDs") ? ToNumberList(row["CarparkIDs"].ToString()) : string.Empty;
            string roomStates = row.Table.Columns.Contains("RoomStates") ? ToNumberList(row["RoomStates"].ToString()) : string.Empty;
            int isFreeze = row.Table.Columns.Contains("IsFreeze") ? AppGlobal.StrToInt(row["IsFreeze"].ToString()) : 0;
            string custTypeId = row.Table.Columns.Contains("CustTypeID") ? row["CustTypeID"].ToString() : string.Empty;
            string chargeMode = row.Table.Columns.Contains("ChargeMode") ? row["ChargeMode"].ToString() : string.Empty;
            int ListType = row.Table.Columns.Contains("ListType") ? AppGlobal.StrToInt(row["ListType"].ToString()) : 0;
            int IsPrec = row.Table.Columns.Contains("hiIsPrec") ? AppGlobal.StrToInt(row["hiIsPrec"].ToString()) : 0;
            int IsRefund = row.Table.Columns.Contains("hiIsRefund") ? AppGlobal.StrToInt(row["hiIsRefund"].ToString()) : 0;
            int statisMome = row.Table.Columns.Contains("StatisMome") ? AppGlobal.StrToInt(row["StatisMome"].ToString()) : -1;
            string ex = string.Empty;
            string corpCostIdsTp = "";
            // Each list adds its clause only when something other than commas remains. The corp
            // cost id list is not added to ex; it is sent to the procedure as its own parameter.
            if (!string.IsNullOrWhiteSpace(corpCostIds.Trim(','))) corpCostIdsTp = corpCostIds;
            if (!string.IsNullOrWhiteSpace(regionSNums.Trim(','))) ex += " AND RegionSNum IN (" + regionSNums + ") ";
            if (!string.IsNullOrWhiteSpace(buildSNums.Trim(','))) ex += " AND BuildSNum IN (" + buildSNums + ") ";
            if (!string.IsNullOrWhiteSpace(carparkIds.Trim(','))) ex += " AND CarparkID IN (" + carparkIds + ") ";
            if (!string.IsNullOrWhiteSpace(roomStates.Trim(','))) ex += " AND RoomState IN (" + roomStates + ") ";
            // A positive IsFreeze value restricts rows to those where IsFreeze = 0.
            if (isFreeze > 0) ex += " AND IsFreeze = 0 ";
            // ex is later placed inside the N'...' literal for @SqlCondition, so literals inside
            // it need one extra level of quoting. The '''' in the EXEC text reaches the procedure
            // as '', which is an empty-string literal, and each quote in the value is written four
            // times so it arrives doubled. The clause keeps rows whose name occurs within the
            // selected text, and it is skipped when the selection contains 全部.
            if (!string.IsNullOrWhiteSpace(custTypeId.Trim(',')) && custTypeId.IndexOf("全部") < 0) ex += " AND CHARINDEX(ISNULL(CustTypeName,''''),''" + custTypeId.Replace("'", "''''") + "'') > 0 ";
            if (!string.IsNullOrWhiteSpace(chargeMode.Trim(',')) && chargeMode.IndexOf("全部") < 0) ex += " AND CHARINDEX(ISNULL(ChargeMode,''''),''" + chargeMode.Replace("'", "''''") + "'') > 0 ";

            using (IDbConnection AppConn = new SqlConnection(Bp.LoginSQLRpConnStr))
            {
                // The whole EXEC statement is built as text and handed to Proc_Job_Begin as
                // @ExecuteSQL, together with the user code and a report name equal to the Tb_Task
                // name. @IsHigh carries ListType, and @IsProjLevel is 1 when the login community
                // id is positive.
                string exc = string.Format(@"
                    EXEC dbo.Proc_ChargeRateReport_Gather_New @CommIds = N'{0}'
                       ,@IsHigh = {1}
                       ,@FeesDueStartDate = N'{2}'
                       ,@FeesDueEndDate = N'{3}'
                       ,@ChargeStartDate = N'{4}'
                       ,@ChargeEndDate = N'{5}'
                       ,@OptUserCode = N'{6}'
                       ,@CorpCostIDs =  N'{7}'
                       ,@SqlCondition = N' {8} '                       
                       ,@OrganCode = '{9}' 
                       ,@IsProjLevel = {10} "

                    , commids
                    , ListType
                    , currYearFirstDay
                    , currYearLastDay
                    , chargeBeginDate
                    , chargeEndDate
                    , Bp.LoginUserCode
                    , corpCostIds.Replace("'", "''")
                    , ex
                    , Bp.LoginOrganCode
                    , AppGlobal.StrToInt(Bp.LoginCommID) > 0 ? 1 : 0//方法内部要使用

                    );
                var spParm = new DynamicParameters();
                spParm.Add("@UserCode", Bp.LoginUserCode);
                spParm.Add("@ReportName", "收费率统计报表_新");
                spParm.Add("@ExecuteSQL", exc);
                AppConn.Execute("Proc_Job_Begin", spParm, commandTimeout: 120, commandType: CommandType.StoredProcedure);
            }
        }

        /// <summary>
        /// 逗号分隔的数字编号列表
        /// </summary>
        private static string ToNumberList(string value)
        {
            // Splits on commas, trims each entry and keeps those that long.TryParse accepts, so "
            // 3, x,,12" becomes "3,12"; if no entry survives, the result is an empty string.
            return string.Join(",", value.Split(',')
                .Select(s => s.Trim())
                .Where(s => { long n; return long.TryParse(s, out n); }));
        }
    }
    #endregion

}

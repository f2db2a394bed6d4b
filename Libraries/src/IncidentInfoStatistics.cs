/*
 * Serves a paged grid, a start action and a progress poll for one statistics report, and Operate
 * picks among them by OpType. StartTask creates or resets the caller's Tb_Task row under the
 * report's task name. ExecuteStat then resolves the chosen communities and passes a built exec
 * statement to Proc_Job_Begin. TakeProgress reads that same Tb_Task row back, and LoadData pages
 * Tb_Statis_IncidentInfoStatistics for the login user. The task name literal must match across
 * StartTask, TakeProgress and the @ReportName sent to Proc_Job_Begin.
 */
using Dapper;
using ELBELIA.DBUtility;
using ELBELIA.Model.Task;
using System;
using System.Data;
using System.Text;
using System.Collections.Generic;
using System.Linq;
using DapperExtensions;
namespace Libraries
{


    public class IncidentInfoStatistics : PubInfo
    {
        /// <summary>
        /// Row 0 of Data is read before dispatch, so Data must hold at least one row or Rows[0]
        /// throws. An OpType not listed returns an empty string.
        /// </summary>
        public override string Operate(string OpType, DataTable Data)
        {
            string Result = "";
            EasyUiTree RetJson = new EasyUiTree();
            DataSet DsComTable = new DataSet();
            DataRow Dr = Data.Rows[0];
            StringBuilder sb = new StringBuilder();
            switch (OpType)
            {
                case "LoadData":
                    Result = LoadData(Data);
                    break;
                case "StartTask":
                    Result = StartTask(Data);
                    break;
                case "TakeProgress":
                    Result = TakeProgress(Data);
                    break;
                default:
                    break;
            }
            return Result;
        }

        /// <summary>
        /// Returns EasyUI grid JSON. When hiIsSQLData is "-1" no query runs: the grid is built from
        /// one model instance plus a TotalSize of 0, and Bp.LoginExcelSQL is cleared. Otherwise the
        /// built filter is saved to Bp.LoginExcelSQL and used to page the result table.
        /// </summary>
        private string LoadData(DataTable data)
        {
            DataRow dr = data.Rows[0];
            string filter = "";
            string cols = "";
            DataSet ds = new DataSet();
            int pageCount;
            int recordCount;
            string IsSqlResult = dr["hiIsSQLData"].ToString();
            string tbName = "";
            //权限
            if (dr["ViewType"].ToString() == "Corp")
            {
                // Each check compares the same ViewType value, so at most one of these clauses is
                // appended, and any other value adds none.
                filter = filter + " and ViewType='Corp'";
            }
            if (dr["ViewType"].ToString() == "Organ")
            {
                filter = filter + " and ViewType='Organ'";
            }
            if (dr["ViewType"].ToString() == "Comm")
            {
                filter = filter + " and ViewType='Comm'";
            }
            //用户
            filter = filter + " and UserCode='" + Bp.LoginUserCode.ToString() + "'";
            if (IsSqlResult == "-1")
            {
                filter = "AND 1<0 ";
                Bp.LoginExcelSQL = "";
                var vT = new ELBELIA.Model.M_view_HSPR_FeesDebtsCutMultiSearch_FilterABC();
                GetEasyUiDs(vT, ref ds);
                cols = JSONHelper.ToEasyUiGrid(ds);
            }
            else
            {
                Bp.LoginExcelSQL = filter;
                 tbName = "Tb_Statis_IncidentInfoStatistics";

                // page and rows come from the request row, and Convert.ToInt32 throws on text that
                // is not numeric. Rows are ordered by SortID and keyed on ID.
                ds = BaseGetData.GetList(Bp.LoginSQLRpConnStr, out pageCount, out recordCount, filter, Convert.ToInt32(dr["page"]),
            Convert.ToInt32(dr["rows"].ToString()), "SortID", 0, tbName
            , "ID");
                cols = JSONHelper.ToEasyUiGrid(ds);
            }
            return cols;
        }

        #region 将List<T>集合转化为DataTable,TotalSize计数集合
        /// <summary>
        /// 修正TotalSize为0
        /// </summary>
        /// <returns></returns>
        private DataTable DataTableTotalSize()
        {
            // Builds a one-row table whose TotalSize column holds the string "0". It is added
            // after the model table so the grid reports a zero total.
            var TotalSizeTab = new DataTable();
            TotalSizeTab.Columns.Add("TotalSize", typeof(string));
            var drNew = TotalSizeTab.NewRow();
            drNew["TotalSize"] = "0";
            TotalSizeTab.Rows.Add(drNew);
            return TotalSizeTab;
        }
        private void GetEasyUiDs<T>(T t, ref DataSet Ds)
        {
            // Wrapping the single object in a list lets the list-to-DataSet converter build the
            // grid's columns from that one instance, under the name RetDataSet.
            var list = new List<T>();
            list.Add(t);
            Ds = Common.AppUitls.Current.ToDataSet1(list, "RetDataSet");//此处获取的Ds是克隆的
            Ds.Tables.Add(DataTableTotalSize());//此处必须先获取Ds再加计数集合
        }
        #endregion
        /// <summary>
        /// 开始任务
        /// </summary>
        /// <returns></returns>
        string StartTask(DataTable data)
        {
            DataRow dr = data.Rows[0];
            // M is inserted only when the user has no task row with this name. Otherwise the row
            // found first is reused: it keeps its Id and StartDate, and only Curr, IsComplete and
            // MessageInfo are reset.
            Tb_Task M = new Tb_Task();
            M.Id = Guid.NewGuid().ToString();
            M.UserCode = Bp.LoginUserCode.ToString();
            M.StartDate = System.DateTime.Now;
            M.TaskName = "社区增值服务业务服务单位及服务单统计报表";
            M.MessageInfo = "初始化报表";
            M.SqlEx = "";
            M.Amount = 100;
            M.Curr = 0;
            IDbConnection conn = new System.Data.SqlClient.SqlConnection(Bp.LoginSQLRpConnStr);
            string RetStr = "true";

            // The lookup is by user code and task name, the same key that TakeProgress uses to
            // read progress.
            DataTable dt = new DbHelperSQLP(Bp.LoginSQLRpConnStr).Query("SELECT  * FROM Tb_Task WHERE UserCode='" + M.UserCode.ToString() + "' AND TaskName='" + M.TaskName.ToString() + "'").Tables[0];
            if (dt.Rows.Count > 0)
            {
                string strSql = "SELECT * FROM [Tb_Task] A WHERE Id=@Id";
                // The row is reloaded by Id as a typed Tb_Task, so the DapperExtensions Update
                // writes back a complete entity.
                Tb_Task existM = conn.Query<Tb_Task>(strSql, new { Id = dt.Rows[0]["Id"].ToString() }).SingleOrDefault();
                existM.Curr = 0;
                existM.IsComplete = 0;
                existM.MessageInfo = "初始化报表";
                //更新任务
                conn.Update(existM);
            }
            else
            {
                conn.Insert(M);
            }
            // The job is started only after the task row is inserted or reset to Curr 0. The
            // method returns "true" whenever no exception is raised.
            ExecuteStat(data);

            return RetStr;
        }

        void ExecuteStat(DataTable data)
        {
            #region 解析数据行
            // DBNull.ToString() gives an empty string, so blank and null fields both stay "". A
            // column missing from the row throws instead.
            DataRow dr = data.Rows[0];
            string StartDate = "";
            string EndDate = "";
            string CommIDs = "";
            string KfMain = "";
            string CommStatu = "";
            if (!string.IsNullOrEmpty(dr["StartDate"].ToString()))
                StartDate = dr["StartDate"].ToString();
            if (!string.IsNullOrEmpty(dr["EndDate"].ToString()))
                EndDate = dr["EndDate"].ToString();
            if (!string.IsNullOrEmpty(dr["CommIDs"].ToString()))
                CommIDs = dr["CommIDs"].ToString();
            if (!string.IsNullOrEmpty(dr["KfMain"].ToString()))
                KfMain = dr["KfMain"].ToString();
            if (!string.IsNullOrEmpty(dr["CommStatu"].ToString()))
                CommStatu = dr["CommStatu"].ToString();
            #endregion
            //执行条件 
            List<string> commIdList = CommIDs.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(s => s.Trim().Trim('\''))
                .Where(s => s != "")
                .ToList();
            // CommIDs arrives as text such as "'01', '02',,". Splitting, trimming spaces and
            // single quotes and dropping empty entries gives ["01","02"]. Dapper expands that list
            // in "in @CommIDs" into one parameter per item.
            string filter = " and a.CommID in @CommIDs";
            if (KfMain != "")
            {
                filter = filter + " and b.DevelopmentSubject  = @KfMain";
            }
            if (CommStatu != "")
            {
                filter = filter + " and b.StateProperty  = @CommStatu";
            }
            string comidlist = "";
            //查询社区列表
            DataTable dtComList = new DataTable();
            using (IDbConnection connCom = new System.Data.SqlClient.SqlConnection(Bp.ContionString_Burst_Charge_Read))
            {
                // Ids are resolved against Tb_HSPR_Community on the read connection, so only ids
                // found there reach the job. When KfMain or CommStatu is set, the condition on b
                // also drops communities that have no matching BasicInfo row.
                using (IDataReader reader = connCom.ExecuteReader("SELECT  A.CommID FROM Tb_HSPR_Community as a  left join " + ELBELIA.DBUtility.PubConstant.DbName_Hm_wygl_new_1853 + ".dbo.Tb_HSPR_BasicInfo b on a.CommId =  b.CommId   WHERE 1>0" + filter,
                    new { CommIDs = commIdList, KfMain = KfMain, CommStatu = CommStatu }))
                {
                    dtComList.Load(reader);
                }
            }
            // Joins the ids with commas and cuts the trailing one, so rows 101 and 102 become
            // "101,102". With no rows, comidlist stays empty and '' is sent.
            if(dtComList.Rows.Count>0)
            {
                foreach(DataRow drCom in dtComList.Rows)
                {
                    comidlist = comidlist + drCom["CommID"].ToString() + ",";
                }
                comidlist = comidlist.Substring(0, comidlist.Length - 1);
            }

            using (IDbConnection conn = new System.Data.SqlClient.SqlConnection(Bp.LoginSQLRpConnStr))
            {
                DynamicParameters p = new DynamicParameters();
                // The statement is built as text and passed as @ExecuteSQL. The dates have single
                // quotes doubled because they sit inside string literals of that text.
                string TgName = ELBELIA.DBUtility.PubConstant.GetDbServerName("Rts");
                //执行存储之前必须读取配置库上链接Rts
                string ExecuteSQL = @"exec " + TgName + ".dbo.Proc_HSPR_IncidentInfoStatistics_Brataren_ForJob " +
    "@UserCode='" + Bp.LoginUserCode + "'," +
    "@CommIDs='" + comidlist + "'," +
    "@StartMoth='" + StartDate.Replace("'", "''") + "'," +
    "@EndMoth='" + EndDate.Replace("'", "''") + "'";
                //给主表字段赋值

                p = new DynamicParameters();
                p.Add("@UserCode", Bp.LoginUserCode);
                p.Add("@ReportName", "社区增值服务业务服务单位及服务单统计报表");
                p.Add("@ExecuteSQL", ExecuteSQL);
                // Proc_Job_Begin receives the user, a report name equal to the TaskName used in
                // Tb_Task, and the statement text, with a 120-second command timeout.
                var rt = conn.Execute("Proc_Job_Begin", p, null, 120, commandType: CommandType.StoredProcedure);
            }
        }

        /// <summary>
        /// 进度条
        /// </summary>
        string TakeProgress(DataTable data)
        {

            DataRow dr = data.Rows[0];
            // Only UserCode and TaskName of M are used, to select this user's task rows for the
            // report. Every matching row is returned as JSON, carrying the Curr, IsComplete and
            // MessageInfo values that StartTask resets.
            Tb_Task M = new Tb_Task();
            M.Id = Guid.NewGuid().ToString();
            M.UserCode = Bp.LoginUserCode.ToString();
            M.StartDate = System.DateTime.Now;
            M.TaskName = "社区增值服务业务服务单位及服务单统计报表";
            DataTable dt = new DbHelperSQLP(Bp.LoginSQLRpConnStr).Query("SELECT  * FROM Tb_Task WHERE UserCode='" + M.UserCode.ToString() + "' AND TaskName='" + M.TaskName.ToString() + "'").Tables[0];
            string RetStr = JSONHelper.FromDataTable(dt);
            return RetStr;
        }
    }
}

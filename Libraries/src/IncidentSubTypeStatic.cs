/*
 * Runs a per-user incident sub-type statistics report as a background job and returns its results
 * as tree JSON. Operate dispatches on OpType. StartTask creates or resets the caller's Tb_Task
 * row, keyed by user code and task name, and ExecuteStat then hands a prepared stored-procedure
 * call to Proc_Job_Begin. TakeProgress polls that same Tb_Task row and calls Proc_Job_End once
 * Curr reaches 100, the Amount that StartTask writes. LoadData returns the top tree level from
 * view_Tb_StatisReport_IncidentSub_Filter, and LoadChildData returns the rows under one expanded
 * TreeCode.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Transactions;//事务
using System.Xml;//xml
using System.Data.SqlClient;
using Dapper;
using DapperExtensions;


namespace Libraries
{
    /// <summary>
    /// 报事分类统计
    /// </summary>
    public  class IncidentSubTypeStatic : PubInfo
    {
       

        /// <summary>
        /// 数据操作
        /// </summary>
        public override string Operate(string OpType, DataTable Data)
        {
            string result = ""; //返回值
            EasyUiTree Tree = new EasyUiTree();
            DataSet ds = new DataSet();

            // Every operation reads only the first row of Data. An empty table throws here before
            // dispatch, and an OpType that matches no case returns the empty string.
            DataRow row = Data.Rows[0];
            StringBuilder sbCode = new StringBuilder();
            switch (OpType)
            {
                case "LoadData":
                    result = LoadData(Data);
                    break;
                case "StartTask":
                    result = StartTask(Data);
                    break;
                case "TakeProgress":
                    result = TakeProgress(Data);
                    break;
                case "LoadChildData":
                    result = LoadChildData(Data);
                    break;
               
            }

            return result;
        }

        private string LoadData(DataTable Data)
        {
            int pageCount, recordCount;

            DataRow row = Data.Rows[0];
            // Limits the view to the caller's rows whose 报事类别 equals a fixed value. The same text
            // is kept in Bp.LoginExcelSQL, which LoadChildData also overwrites with its own
            // filter.
            string a = " AND UserCode='" + Bp.LoginUserCode.ToString() + "'  AND 报事类别 = '合计' ";//报事类别
            Bp.LoginExcelSQL = a;
            // Orders by TreeCode with ID as the key column. The 1 and 9999 fill the same argument
            // slots that LoadCorpData in JHNewIncidentReport1 fills from the request's page and
            // rows.
            DataTable dt = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, a.ToString(), 1, 9999, "TreeCode", 0, "view_Tb_StatisReport_IncidentSub_Filter", "ID").Tables[0];

            EasyUiTree Tree = new EasyUiTree();
            // The empty fifth argument is where LoadChildData passes the expanded node's TreeCode.
            // The long final list names the columns carried into each tree node.
            string result = Tree.GetTreeJsonByTable_Asynchronous(dt, "TreeCode", "报事类别", "ParentTreeCode", "", "ID,OrganCode,CommID,TreeCode,TypeCode,CorpTypeID,IsBigClass,UserCode,报事类别,报事总数发生量,报事总数占比,报事类型书面报事件,报事类型书面报事率,报事类型口派报事件,报事类型口派报事率,报事来源客户报事件,报事来源客户报事率,报事来源自查报事件,报事来源自查报事率,报事位置户内报事件,报事位置户内报事率,报事位置公区报事件,报事位置公区报事率,报事责任物业类件,报事责任物业类率,报事责任地产类件,报事责任地产类率");
            return result;
        }
        private string LoadChildData(DataTable Data)
        {
            int pageCount, recordCount;
            DataRow row = Data.Rows[0];

            string treecode = row["TreeCode"].ToString();//树编码
            // Matches every descendant by code prefix but not the node itself. For TreeCode 01,
            // the codes 0101 and 010203 match while 01 is excluded. Rows are further limited to
            // Bp.LoginCommID.
            string a = " AND UserCode='" + Bp.LoginUserCode.ToString() + "' and TreeCode like '" + EscapeSql(treecode) + "%' AND TreeCode <> '" + EscapeSql(treecode) + "' and CommID = " + Bp.LoginCommID;///条件
            Bp.LoginExcelSQL = a;
            DataTable dt = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, a.ToString(), 1, 9999, "TreeCode", 0, "view_Tb_StatisReport_IncidentSub_Filter", "ID").Tables[0];//获取数据

            EasyUiTree Tree = new EasyUiTree();
            string result = Tree.GetTreeJsonByTable_Asynchronous(dt, "TreeCode", "报事类别", "ParentTreeCode", treecode, "ID,OrganCode,CommID,TreeCode,TypeCode,CorpTypeID,IsBigClass,UserCode,报事类别,报事总数发生量,报事总数占比,报事类型书面报事件,报事类型书面报事率,报事类型口派报事件,报事类型口派报事率,报事来源客户报事件,报事来源客户报事率,报事来源自查报事件,报事来源自查报事率,报事位置户内报事件,报事位置户内报事率,报事位置公区报事件,报事位置公区报事率,报事责任物业类件,报事责任物业类率,报事责任地产类件,报事责任地产类率");
            return result;
        }


        /// <summary>
        ///  取进度
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        public string TakeProgress(DataTable Data)
        {
            DataRow dr = Data.Rows[0];

            //添加
            ELBELIA.Model.Task.Tb_Task info = new ELBELIA.Model.Task.Tb_Task();
            info.Id = Guid.NewGuid().ToString();
            info.UserCode = Bp.LoginUserCode.ToString();
            info.StartDate = DateTime.Now;
            info.TaskName = "报事分类统计";
            // Only UserCode and TaskName from info feed this lookup, which finds the row StartTask
            // inserted or reset. Before any StartTask the table comes back empty and is serialized
            // as it is.
            DataTable dt = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr).Query("SELECT  * FROM Tb_Task WHERE UserCode='" + info.UserCode.ToString() + "' AND TaskName='" + info.TaskName.ToString() + "'").Tables[0];

            if (dt.Rows.Count > 0)
            {
                // A Curr of 100 matches the Amount that StartTask writes, so only a finished job
                // triggers Proc_Job_End. Any lower value just returns the current row.
                if (AppGlobal.StrToInt(dt.Rows[0]["Curr"].ToString()) == 100)
                {//判断任务是否执行成功 


                    using (IDbConnection conn = new SqlConnection(Bp.LoginSQLConnStr))
                    {
                        // The job name joins the user code and the task name with an underscore.
                        // Proc_Job_End runs with a 120-second command timeout.
                        string JobName = Bp.LoginUserCode + "_" + "报事分类统计";
                        var param2 = new DynamicParameters();
                        param2.Add("@UserCode", Bp.LoginUserCode);
                        param2.Add("@JobName", JobName);
                        conn.Execute("Proc_Job_End", param2, null, 120, CommandType.StoredProcedure);
                    }
                }
            }
            // The row was read before Proc_Job_End ran, so the client sees Curr and MessageInfo as
            // they stood at the lookup.
            return JSONHelper.FromDataTable(dt);
        }

        /// <summary>
        ///  起动任务
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string StartTask(DataTable Data)
        {
            // Unlike the other methods, this one takes the connection string and user code from a
            // new BasePage instance rather than from Bp.
            BasePage basePage = new BasePage();
            DataRow row = Data.Rows[0];
            //创建新任务
            ELBELIA.Model.Task.Tb_Task info = new ELBELIA.Model.Task.Tb_Task();
            info.Id = Guid.NewGuid().ToString();
            info.UserCode = basePage.LoginUserCode.ToString();
            info.StartDate = DateTime.Now;
            info.TaskName = "报事分类统计";
            info.MessageInfo = "初始化报表";
            info.SqlEx = "";
            info.Amount = 100;
            info.Curr = 0;

            IDbConnection conn = new SqlConnection(basePage.LoginSQLConnStr);
            string result = "true";

            //进度条
            DataTable dt = new ELBELIA.DBUtility.DbHelperSQLP(basePage.LoginSQLConnStr).Query("SELECT  * FROM Tb_Task WHERE UserCode='" + info.UserCode.ToString() + "' AND TaskName='" + info.TaskName.ToString() + "'").Tables[0];

            // The first run inserts a fresh row with Curr 0 out of Amount 100. Later runs reuse
            // the existing row, so each user and task name keeps one row, and TakeProgress reads
            // Rows[0] of it.
            if (dt.Rows.Count <= 0)
            {//当不存在在进度中
                conn.Insert(info);
                result = "true";
            }
            else
            {
                string sql = "SELECT * FROM [Tb_Task] A WHERE Id=@Id";
                // Reloads the row as a typed entity by its Id, then resets progress, the
                // completion flag and the message before writing it back.
                var task = conn.Query<ELBELIA.Model.Task.Tb_Task>(sql, new { Id = dt.Rows[0]["Id"].ToString() }).SingleOrDefault();
                task.Curr = 0;//当前
                task.IsComplete = 0;//作业状态
                task.MessageInfo = "初始化报表";
                conn.Update<ELBELIA.Model.Task.Tb_Task>(task);

            }

            // The task row is reset before the job is queued, so a poll right after StartTask sees
            // Curr 0 rather than the previous run's 100.
            ExecuteStat(Data);
            return result;
        }

        private void ExecuteStat(DataTable Data)
        {
            DataRow dr = Data.Rows[0];
            #region SQL临时时间及子类型角度的统计SQL

            using (IDbConnection conn = new SqlConnection(Bp.LoginSQLConnStr))
            {
           

                //组件过虑条件
                string strWherelist = @" 
                                      @UserCode='" + Bp.LoginUserCode.ToString() + "',@CommIDs='" + Bp.LoginCommID.ToString() + "'," +
                                                " @ParentCode='" + EscapeSql(dr["ParentCode"].ToString()) + "',@CorpTypeID='" + EscapeSql(dr["CorpTypeID"].ToString()) + "'," +
                                                " @IsTousu='" + EscapeSql(dr["IsTousu"].ToString()) + "',@BeginIncidentDate='" + EscapeSql(dr["BeginIncidentDate"].ToString()) + "',@EndIncidentDate='" + EscapeSql(dr["EndIncidentDate"].ToString()) + "'" +
                                                ",@BeginReserveDate='" + EscapeSql(dr["BeginReserveDate"].ToString()) + "',@EndReserveDate='" + EscapeSql(dr["EndReserveDate"].ToString()) + "'" +
                                                " ,@BeginMainEndDate='" + EscapeSql(dr["BeginMainEndDate"].ToString()) + "',@EndMainEndDate='" + EscapeSql(dr["EndMainEndDate"].ToString()) + "'" +
                                                "";


                string strSQL = @" exec Proc_HSPR_IncidentStatic_JH_IncidentSubType " + strWherelist;

                var param = new DynamicParameters();
                param = new DynamicParameters();
                param.Add("@CorpID", Bp.LoginCorpID.ToString());
                param.Add("@UserCode", Bp.LoginUserCode);
                param.Add("@ReportName", "报事分类统计");
                param.Add("@ExecuteSQL", strSQL);//临时执行统计语句集合
                param.Add("@DbName", AppGlobal.GetDBName(Bp.LoginCorpID));//统计数据库
                // Queues the run: Proc_Job_Begin receives the exec text, the report name and the
                // database name from AppGlobal.GetDBName, with a 120-second command timeout.
                conn.Execute("Proc_Job_Begin", param, null, 120, CommandType.StoredProcedure);

            }
            #endregion 
        }

        /// <summary>
        /// Doubles each single quote so the value stays inside its quoted literal: a'b becomes
        /// a''b, and null becomes the empty string.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }
    }
}

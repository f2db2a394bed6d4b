/*
 * Backs the scheduling and attendance-summary screens of the CSPerson partial class: each method
 * takes one DataRow of request values and returns a string, which is either JSON built from a
 * DataTable, the literal "true", or a message. The attendance summary runs as a background job.
 * The start method records a Tb_Task row for the current user and passes a stored-procedure call
 * to Proc_Job_Begin; the progress method reads that same row back and ends the job when Curr
 * reaches 100; the detail, adjustment and audit methods then read and edit the resulting detail
 * rows. Rest rules are listed, soft-deleted by setting State to -1, edited and added, and the list
 * returns only State=0 rows. Scheduling plans are read as one row per person with 31 day columns,
 * changed one cell at a time, or reset for a whole month from shift settings and template rest
 * days.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web.Security;
using System.Transactions;



using System.Data.SqlClient;
using ELBELIA.DBUtility;
using Newtonsoft.Json.Linq;
using ELBELIA.BLL.Pm;
using System.Data.OleDb;
using Newtonsoft.Json;
using Dapper;
using DapperExtensions;
namespace Libraries
{
    public partial class CSPerson : PubInfo
    {
        /// <summary>
        /// 开始任务信息
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string StartZKEcoSummaryTask(DataRow Row)
        {
            // Built fresh on every call, but inserted only when no task row exists yet for this
            // user and task name; otherwise only its UserCode and TaskName are used, as the lookup
            // key.
            ELBELIA.Model.Task.Tb_Task TaskModel = new ELBELIA.Model.Task.Tb_Task();
            TaskModel.Id = System.Guid.NewGuid().ToString();//主键
            TaskModel.UserCode = Bp.LoginUserCode.ToString();//用户编码
            TaskModel.StartDate = System.DateTime.Now;//开始日期
            TaskModel.TaskName = "ZKEco-考勤汇总数据统计";//任务名称
            TaskModel.MessageInfo = "初始化报表";//提示信息
            TaskModel.SqlEx = "";//执行sql
            // Amount and Curr start at 100 and 0, and the progress method treats a Curr of exactly
            // 100 as finished.
            TaskModel.Amount = 100;
            TaskModel.Curr = 0;
            //--------------检测任务是否存在-------
            string flase = "true";
            using (IDbConnection conn = new SqlConnection(Bp.LoginSQLConnStr))
            {
                DbHelperSQLP helper = new DbHelperSQLP(Bp.LoginSQLConnStr);//数据库访问组件
                flase = "true";
                // Looks up the existing task by user code and task name. Only the first matching
                // row is reset below, and any further rows with the same key are left untouched.
                DataTable dt = helper.Query("SELECT  * FROM Tb_Task WHERE UserCode='"+TaskModel.UserCode.ToString()+"' AND TaskName='"+TaskModel.TaskName.ToString()+"'").Tables[0];
                if (dt.Rows.Count > 0)
                {
                    //修改
                    var Requery = @"SELECT * FROM [Tb_Task] A WHERE Id=@Id";
                    // Reloads the full entity by Id through Dapper, so the Update below writes
                    // back every column with only the progress fields reset.
                    var TaskModelData = conn.Query<ELBELIA.Model.Task.Tb_Task>(Requery,
                        new { Id = dt.Rows[0]["Id"].ToString() }).SingleOrDefault();
                    // Resetting Curr to 0 stops the progress method from ending the new job at
                    // once on a value of 100 left over from an earlier run.
                    TaskModelData.Curr = 0;
                    TaskModelData.IsComplete = 0;
                    TaskModelData.MessageInfo = "初始化报表";//提示信息
                    conn.Update(TaskModelData);
                    flase = "true";
                }
                else
                {
                    conn.Insert(TaskModel);
                    flase = "true";
                }
                    
            }

            // These four values come straight from the request row. A missing column throws here,
            // after the task row has already been inserted or reset.
            string DepCode = Row["DepCode"].ToString();//所属机构
            string PersonID = Row["PersonID"].ToString();
            string YearStr = Row["YearStr"].ToString();
            string MonthStr = Row["MonthStr"].ToString();
            // Pads a one-digit month to two digits, so "3" becomes "03"; longer values pass
            // through unchanged.
            if (MonthStr.Length == 1)
            {
                MonthStr = "0" + MonthStr;
            }
            string Uid = Bp.LoginUserCode;
            using (IDbConnection conn = new SqlConnection(Bp.LoginSQLConnStr))
            {
                DynamicParameters Dppar = new DynamicParameters();
                // The procedure call is built as text, with single quotes doubled in the request
                // values, because it is handed to Proc_Job_Begin as a string in @ExecuteSQL
                // instead of being run here.
                string ExecuteSQL = "exec Proc_pm_ZKEcoCheckWorkSummary @DepCode='" + DepCode.Replace("'", "''") + "',@PersonID='" + PersonID.Replace("'", "''") + "',@YearStr='" + YearStr.Replace("'", "''") + "',@MonthStr='" + MonthStr.Replace("'", "''") + "',@UserCode='" + Uid + "'";
                Dppar = new DynamicParameters();
                Dppar.Add("@CorpID", Bp.LoginCorpID);
                Dppar.Add("@UserCode", Bp.LoginUserCode);
                // The report name repeats TaskModel.TaskName. The progress method builds its job
                // name from LoginCorpID, LoginUserCode and this same text, so all three must stay
                // in step.
                Dppar.Add("@ReportName", "ZKEco-考勤汇总数据统计");
                Dppar.Add("@ExecuteSQL", ExecuteSQL);
                Dppar.Add("@DbName", AppGlobal.GetDBName(Bp.LoginCorpID));
                // Runs with a 120-second command timeout. An exception here reaches the caller
                // after the task row has already been written.
                conn.Execute("Proc_Job_Begin", Dppar,
                    commandTimeout: 120,
                    commandType: System.Data.CommandType.StoredProcedure);
            }
            // Every branch above leaves flase as "true", so a normal return is always "true".
            return flase;
            
        }

        /// <summary>
        /// 获取任务进度信息
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string ZKEcoSummaryTakeProgress(DataRow Row)
        {
            // Only UserCode and TaskName of this model are used, as the lookup key shared with the
            // start method.
            ELBELIA.Model.Task.Tb_Task TaskModel = new ELBELIA.Model.Task.Tb_Task();
            TaskModel.Id = System.Guid.NewGuid().ToString();//主键
            TaskModel.UserCode = Bp.LoginUserCode.ToString();//用户编码
            TaskModel.StartDate = System.DateTime.Now;//开始日期
            TaskModel.TaskName = "ZKEco-考勤汇总数据统计";//任务名称
            //--------------检测任务是否存在-------
            DbHelperSQLP helper = new DbHelperSQLP(Bp.LoginSQLConnStr);//数据库访问组件
            // Reads the task row written by the start method. The caller receives this table
            // whether or not the job has finished.
            DataTable dt = helper.Query("SELECT  * FROM Tb_Task WHERE UserCode='" + TaskModel.UserCode.ToString() + "' AND TaskName='" + TaskModel.TaskName.ToString() + "'").Tables[0];
            if (dt.Rows.Count > 0)
            {
                // A Curr of exactly 100 means the job is done, so Proc_Job_End is called; any
                // other value leaves the job as it is.
                if (AppGlobal.StrToInt(dt.Rows[0]["Curr"].ToString()) == 100 )//执行完成
                {
                    using (IDbConnection conn = new SqlConnection(Bp.LoginSQLConnStr))
                    {
                        // For corp C1 and user U7, the job name is C1_U7_ followed by the report
                        // name.
                        string JobName = Bp.LoginCorpID + "_"+Bp.LoginUserCode + "_" + "ZKEco-考勤汇总数据统计";
                        DynamicParameters Dppar = new DynamicParameters();
                        Dppar.Add("@UserCode", Bp.LoginUserCode);
                        Dppar.Add("@JobName", JobName);
                        conn.Execute("Proc_Job_End", Dppar,
                           commandTimeout: 120,
                           commandType: System.Data.CommandType.StoredProcedure);//更改任务状态
                    }
                }
            }
            // dt was read before Proc_Job_End ran, so the JSON shows the row as it stood at the
            // start of this call.
            return JSONHelper.FromDataTable(dt);
        }
        /// <summary>
        /// 详情数据
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string ZKEcoCheckWorkSummaryDetailData(DataRow Row)
        {
            // The stored procedure selects detail rows by year, month, organisation, person ID and
            // name, and the first result table is returned as EasyUI grid JSON.
            string flase = "true";
            string YearStr = Row["YearStr"].ToString();//年份
            string MonthStr = Row["MonthStr"].ToString();//月份
            string DepCode = Row["DepCode"].ToString();//机构
            string PersonName = Row["Name"].ToString();

            string PersonID = Row["PersonID"].ToString();
            DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr;
            // Each parameter has a fixed VarChar size. SqlParameter truncates longer input values,
            // so a name over 30 characters is sent cut down to 30.
            SqlParameter[] parameters = {
					new SqlParameter("@YearStr", SqlDbType.VarChar,30),
					new SqlParameter("@MonthStr", SqlDbType.VarChar,30),
					new SqlParameter("@DepCode", SqlDbType.VarChar,30),
                    new SqlParameter("@PersonID", SqlDbType.VarChar,100),
                    new SqlParameter("@PersonName", SqlDbType.VarChar,30)					};
            

            parameters[0].Value = YearStr;//年份
            parameters[1].Value = MonthStr;//月份
            parameters[2].Value = DepCode;//公司编码
            parameters[3].Value = PersonID;//人员编码
            parameters[4].Value = PersonName;//人员名称
            var sqll = @"Proc_Tb_pm_ZKESumWorkLeave_GetDetails";
            // Runs on PubConstant.PrivateConnectionString, not on the login connection string
            // assigned above.
            DataTable dt = new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure(sqll, parameters, "RetDataSet").Tables[0];//取数据
            flase = JSONHelper.DataTableToEasyUiJson(dt);
            return flase;
        }

        /// <summary>
        /// 排版统计明细数据调整
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string ZKEcoCheckWorkSummaryDetailDataAdjustment(DataRow Row)
        {
            string flase = "true";
            // SumWorkDetailsID picks the detail row, LeavehType names the column to change, and
            // LeavehValue is the new value.
            string SumWorkDetailsID = Row["SumWorkDetailsID"].ToString();//积分明细ID
            string LeavehType = Row["LeavehType"].ToString();//修改类型
            string LeavehValue = Row["LeavehValue"].ToString();//修改值 
            // An empty ID returns the literal string "flase" without touching the database.
            if (string.IsNullOrEmpty(SumWorkDetailsID))
            {
                return "flase";
            }
            // LeavehType becomes a column name in the SQL text, so it must be non-empty and
            // contain only letters, digits or underscores. Late_1 passes and "a b" fails;
            // char.IsLetterOrDigit also accepts non-Latin letters.
            if (LeavehType.Length == 0 || !LeavehType.All(ch => char.IsLetterOrDigit(ch) || ch == '_'))
            {
                return "flase";
            }
            // Placeholder {1} is the checked column name and goes in unquoted, while the ID and
            // the value have their single quotes doubled.
            string SqlUpdate = string.Format(@" Update Tb_pm_ZKEcoSumCheckWorkDataDetails set  {1}='{2}'  where SumWorkDetailsID = '{0}' ", SumWorkDetailsID.Replace("'", "''"), LeavehType, LeavehValue.Replace("'", "''"));
            int res = new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(SqlUpdate);
            if (res > 0)
            {
                return string.Format("true");
            }
            // When no row matches, res is 0 and the method still returns flase, which holds
            // "true".
            return flase;
        }
        /// <summary>
        /// 审核统计明细数据
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string ZKEcoCheckWorkSummaryDetailDataAudit(DataRow Row)
        {
            string flase = "true";
            // This method reads the columns Year and Month, while the detail and start methods
            // read YearStr and MonthStr, so callers must send these names.
            string YearStr = Row["Year"].ToString();//年份
            string MonthStr = Row["Month"].ToString();//月份
            string PersonID = Row["PersonID"].ToString();
            // All three values are required, and any empty one returns "flase" before the update.
            if (string.IsNullOrEmpty(YearStr) || string.IsNullOrEmpty(MonthStr) || string.IsNullOrEmpty(PersonID))
            {
                return "flase";
            }
            // Marks every detail row of that person for the year and month as audited, not a
            // single row.
            string SqlUpdate = string.Format(@" Update Tb_pm_ZKEcoSumCheckWorkDataDetails set  IsAudit=1  where PersonID = '{0}' and Year='{1}' and Month='{2}'  ", PersonID.Replace("'", "''"), YearStr.Replace("'", "''"), MonthStr.Replace("'", "''"));
            int res = new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(SqlUpdate);
            if (res > 0)
            {
                return string.Format("true");
            }
            // When nothing matched, flase still holds "true".
            return flase;
        }

        /// <summary>
        /// 加载排班休息规则列表
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string SchedulingRestRulesOperationList(DataRow Row)
        {
            // GetList fills pageCount, but it is not returned. The default page size of 1000
            // applies when the request has no rows value.
            int pageCount;//总页数
            int currentPage = 1;//当前页码.
            int pageSize = 1000;//每页显示条数，默认1000.
            string privateConstr = Mt_Common.CheckOutModel();
            StringBuilder where = new StringBuilder();
            where.Append(" AND State=0");
            if (Row.Table.Columns.Contains("page") && Row["page"].ToString() != "")
            {
                // Convert.ToInt32 throws on a non-numeric page or rows value, and nothing in this
                // method catches it.
                currentPage = Convert.ToInt32(Row["page"].ToString());
            }

            if (Row.Table.Columns.Contains("rows") && Row["rows"].ToString() != "")
            {
                pageSize = Convert.ToInt32(Row["rows"].ToString());
            }
            // An ID filter takes precedence: when it is present, the Sort, ShiftName and RestRules
            // filters are ignored.
            if (Row.Table.Columns.Contains("ID") && Row["ID"].ToString() != "")
            {
                where.Append(" AND ID ='" + Row["ID"].ToString().Replace("'", "''") + "'");
            }
            else
            {
                if (Row.Table.Columns.Contains("Sort") && Row["Sort"].ToString() != "")
                {
                    where.Append(" AND Sort = '" + Row["Sort"].ToString().Replace("'", "''") + "'");
                }
                // ShiftName and RestRules are substring matches, while Sort must match exactly.
                if (Row.Table.Columns.Contains("ShiftName") && Row["ShiftName"].ToString() != "")
                {
                    where.Append(" AND ShiftName LIKE '%" + Row["ShiftName"].ToString().Replace("'", "''") + "%'");
                }
                if (Row.Table.Columns.Contains("RestRules") && Row["RestRules"].ToString() != "")
                {
                    where.Append(" AND RestRules LIKE '%" + Row["RestRules"].ToString().Replace("'", "''") + "%'");
                }
            }
            

            DataSet ds = new DataSet();
            // Pages View_Tb_Pm_SchedulingRestRules ordered by Sort. currentPage is passed in and
            // also written back through an out parameter.
            ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out currentPage, where.ToString(), currentPage, pageSize, "Sort", 0, "View_Tb_Pm_SchedulingRestRules", "Sort");
            string flase = JSONHelper.FromDataTable(ds.Tables[0]);

            return flase;
        }
        
        /// <summary>
        /// 删除小时班
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string DeleteSchedulingRestRulesOperationList(DataRow Row)
        {
            // Returns a readable message instead of "true", so success and failure differ only in
            // the text.
            string flase = "删除失败!";
            if (!Row.Table.Columns.Contains("IdList"))
                return "未检测到有需要删除的数据!";


            try
            {
                // Builds a quoted IN list from the comma-separated IDs, so a,b becomes 'a','b'.
                // The first loop step leaves a leading comma that Remove strips.
                string[] IdList = Row["IdList"].ToString().Split(',');
                string inKeys = string.Empty;
                foreach (string IdListStr in IdList)//拼ID
                {
                    inKeys = string.Format("{0},'{1}'", inKeys, IdListStr.Replace("'", "''"));
                }
                inKeys = inKeys.Remove(0, 1);

                //修改需要删除的数据
                string SqlUpdate = string.Format(@" Update Tb_Pm_SchedulingRestRules set
                                                State=-1,ChangeTime=GETDATE(),ChangeOperID='{1}'
                                                where ID in ({0}) ", inKeys, Bp.LoginUserCode);
                // Deletion is soft: rows stay in the table with State -1 plus a change time and
                // operator, and the list method filters them out. The row count is not checked, so
                // unmatched IDs still report success.
                int res = new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(SqlUpdate);
                flase = "删除成功!";
            }
            catch
            {
                // Any exception while building or running the update, including a database error,
                // ends up here.
                flase = "删除失败,参数异常!";
            }

            return flase;
        }

        /// <summary>
        /// Updates one rest rule by Id and writes only the columns present in the request table. A
        /// present column with an empty value sets that field to an empty string.
        /// </summary>
        private string UpdateSchedulingRestRulesOperationList(DataRow Row)
        {
            string flase = "修改失败!";
            if (!Row.Table.Columns.Contains("Id"))
                return "未检测到有需要修改的数据!";

            string Id = Row["Id"].ToString();
            try
            {
                string Save = string.Empty;
                if (Row.Table.Columns.Contains("Sort"))//顺序
                {
                    // Each present column appends ",Name='value'", so Save starts with a comma.
                    // Sort 3 and RestDay 2 give ",Sort='3',RestDay='2'" before Remove drops the
                    // leading comma.
                    Save = string.Format("{0},Sort='{1}'", Save, Row["Sort"].ToString().Replace("'", "''"));
                }
                if (Row.Table.Columns.Contains("ShiftTypeID"))//班次ID
                {
                    Save = string.Format("{0},ShiftTypeID='{1}'", Save, Row["ShiftTypeID"].ToString().Replace("'", "''"));
                }
                if (Row.Table.Columns.Contains("RestRules"))//规则
                {
                    Save = string.Format("{0},RestRules='{1}'", Save, Row["RestRules"].ToString().Replace("'", "''"));
                }
                if (Row.Table.Columns.Contains("Remarks"))//描述
                {
                    Save = string.Format("{0},Remarks='{1}'", Save, Row["Remarks"].ToString().Replace("'", "''"));
                }
                if (Row.Table.Columns.Contains("RestDay"))//休息天数
                {
                    Save = string.Format("{0},RestDay='{1}'", Save, Row["RestDay"].ToString().Replace("'", "''"));
                }
                // A row that carries only Id updates nothing and returns a message.
                if (string.IsNullOrEmpty(Save))
                {
                    return "未检测到数据!";
                }
                Save = Save.Remove(0, 1);
                //更新
                string SqlUpdate = string.Format(@" 
                                                Update Tb_Pm_SchedulingRestRules set
                                                {0}
                                                where ID = '{1}' ", Save, Id.Replace("'", "''"));
                int res = new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(SqlUpdate);
                // Returns "true" whatever the affected row count, so an unknown Id is not
                // reported.
                flase = "true";

            }
            catch
            {
                flase = "修改失败,参数异常!";
            }

            return flase;
        }

        /// <summary>
        /// Adds a rest rule with a new GUID, State 0, and the current user and time as its input
        /// fields.
        /// </summary>
        private string InsertSchedulingRestRulesOperationList(DataRow Row)
        {
            string flase = "保存成功!";
            try
            {
                ELBELIA.Model.Pm.Tb_Pm_SchedulingRestRules SchedulingRestRulesModel = new ELBELIA.Model.Pm.Tb_Pm_SchedulingRestRules();
                SchedulingRestRulesModel.ID = Guid.NewGuid().ToString();
                // Convert.ToInt32 and Convert.ToDecimal throw on DBNull or non-numeric text, and a
                // missing column throws on access. All of these reach the outer catch and its
                // parameter message.
                SchedulingRestRulesModel.Sort = Convert.ToInt32(Row["Sort"]);
                SchedulingRestRulesModel.ShiftTypeID = Row["ShiftTypeID"].ToString();
                SchedulingRestRulesModel.RestRules = Row["RestRules"].ToString();
                SchedulingRestRulesModel.Remarks = Row["Remarks"].ToString();
                SchedulingRestRulesModel.InputTime = System.DateTime.Now;
                SchedulingRestRulesModel.InputOperID = Bp.LoginUserCode;
                SchedulingRestRulesModel.State = 0;
                SchedulingRestRulesModel.RestDay = Convert.ToDecimal(Row["RestDay"]);
                try
                {
                    // A failure inside Add is caught separately, so the message tells a save error
                    // apart from bad input.
                    new Bll_Tb_Pm_SchedulingRestRules().Add(SchedulingRestRulesModel);
                    flase = "true";
                }
                catch
                {
                    flase = "保存失败!";
                }
            }
            catch
            {
                flase = "保存失败,参数异常!";
            }
            return flase;
        }

        #region 排班计划


        #region 实时-排班计划信息

        /// <summary>
        /// 取得排班计划信息
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetSchedulingPlanLists(DataRow Row)
        {
            //检测时间
            if (string.IsNullOrEmpty(Row["Year"].ToString()) || string.IsNullOrEmpty(Row["Month"].ToString()))
            {
                // A missing year or month returns an empty string, not JSON.
                return "";
            }
            int Year = Convert.ToInt32(Row["Year"]);
            int Month = Convert.ToInt32(Row["Month"]);

            string sqlfef = string.Empty;
            // Builds an ID IN list from comma-separated person IDs. The fragment is appended to
            // both queries below, so both views need an ID column.
            if (Row.Table.Columns.Contains("PersonListID") && !string.IsNullOrEmpty(Row["PersonListID"].ToString()))
            {
                string[] arrStr = Row["PersonListID"].ToString().Split(',');
                string PersonListID = string.Empty;
                foreach (string arr in arrStr)//拼ID
                {
                    PersonListID = string.Format("{0},'{1}'", PersonListID, arr.Replace("'", "''"));
                }

                sqlfef = string.Format("and ID in ({0})", PersonListID.Remove(0, 1));
            }

            #region 权限
            if (Row.Table.Columns.Contains("SortDepCode") && !string.IsNullOrEmpty(Row["SortDepCode"].ToString()))
            {
                // Restricts to the chosen organisation and excludes rows with IsDelete set.
                sqlfef += " AND ISNULL(IsDelete,0)=0  and DepCode = '" + Row["SortDepCode"].ToString().Replace("'", "''") + "'";
            }
            // A row is visible when its DepCode or RoleCode is granted to one of the user's roles,
            // or when that field is empty. Bp.LoginRoles is placed into the IN list as it is, so
            // it must already be valid SQL list text.
            sqlfef += @" AND (DepCode IN(SELECT DepCode FROM Tb_Sys_DepartmentRolePope WHERE RoleCode IN (" + Bp.LoginRoles + ")) OR ISNULL(DepCode,'')='')";
            sqlfef += @" AND (RoleCode IN(SELECT CRoleCode FROM Tb_Sys_RoleRolePope WHERE RoleCode IN (" + Bp.LoginRoles + ")) OR ISNULL(RoleCode,'')='')";//角色判断

            #endregion
            string SortDepCode = Row.Table.Columns.Contains("SortDepCode") ? Row["SortDepCode"].ToString() : string.Empty;

            // Loads every plan row for the month, with day and month numbers split out so each row
            // can be matched to a day column below.
            DataTable dt_PlanData = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query(string.Format(@"select SchedulingPlanID,DepCode,PersonID,PlanDate,PlanType,PlanTypeValue,day(PlanDate) as Days,MONTH(PlanDate) as Months FROM View_Tb_Pm_SchedulingPlan WHERE YEAR(PlanDate)  = '{0}' and Month(PlanDate)='{1}' {2}", Year, Month, sqlfef)).Tables[0];

            //表头
            DataTable dt = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query(string.Format(@"  SELECT DepCode,DepName,ID as PersonID,Name as PersonName,PersonState,PersonTypeName,WorkSign,RoleName,DepName,parantDepName,Age,Sex FROM View_Tb_Pm_PersonList_Filter WHERE 1=1 {0}",sqlfef)).Tables[0];//查询该权限下的职员
            // Adds Yer, Month, Title and one column per day named 1 to 31 to the person table.
            // Every month gets all 31 columns.
            dt.Columns.Add(new DataColumn("Yer"));
            dt.Columns.Add(new DataColumn("Month"));
            dt.Columns.Add(new DataColumn("Title"));
            for (int x = 1; x <= 31; x++)
            {
                dt.Columns.Add(new DataColumn(x.ToString()));
            }
            // True for leap years: divisible by 4 but not by 100, or divisible by 400.
            bool DaysIs31 = Year % 4 == 0 && Year % 100 != 0 || Year % 400 == 0;//判断是否闰年
            // True for the four 30-day months, whose day 31 is shown as blank.
            bool DaysIs31_1 = Month == 4 || Month == 6 || Month == 9 || Month == 11;//四、六、九、十一月没有31号


            foreach (DataRow dr in dt.Rows)//处理显示图标
            {
                dr["Yer"] = Year;//年份
                dr["Month"] = Month;//月份
                dr["Title"] = string.Format("{0}月", Month);//月
                for (int i = 1; i <= 31; i++)
                {
                    // Finds this person's plan for day i. If several plan rows match, only the
                    // first is used.
                    DataRow[] dr2 = dt_PlanData.Select(string.Format(" Months='{0}' and Days='{1}' and PersonID ='{2}'", Month, i, dr["PersonID"]));
                    string dr2_PlanType = string.Empty;
                    string dr2_PlanTypeValue = string.Empty;
                    string dr2_PlanTypeKey = string.Empty;
                    // Sets the default cell. Days that do not exist in the month get an empty type
                    // and value -2, and real days with no plan get 无 and -1. In a leap February
                    // only days 30 and 31 are blank; in other Februaries days 29 to 31 are blank,
                    // and 30-day months blank day 31.
                    bool Flip = Month == 2 && i >= 30;//2月30，31号
                    if (DaysIs31 && Flip) //闰年2月30号，31号为空
                    {
                        dr2_PlanType = "";
                        dr2_PlanTypeValue = "-2";
                    }
                    else if ((!DaysIs31 && Month == 2 && i > 28) || (DaysIs31_1 && i == 31))//指定月31号为空
                    {
                        dr2_PlanType = "";
                        dr2_PlanTypeValue = "-2";
                    }
                    else
                    {
                        dr2_PlanType = "无";
                        dr2_PlanTypeValue = "-1";
                    }
                    // A matching plan row overrides the defaults, even on a day marked -2.
                    if (dr2.Length > 0)
                    {
                        dr2_PlanType = dr2[0]["PlanType"].ToString();
                        dr2_PlanTypeValue = dr2[0]["PlanTypeValue"].ToString();
                        dr2_PlanTypeKey = dr2[0]["SchedulingPlanID"].ToString();
                    }
                    // Each day cell is a comma-joined string of type, day, type value and plan ID.
                    // An unplanned day 5 gives 无,5,-1, with an empty last field.
                    dr[i.ToString()] = string.Format("{0},{1},{2},{3}", dr2_PlanType, i, dr2_PlanTypeValue, dr2_PlanTypeKey);//返回班次名称,天，班次类型值，排班计划ID
                }
            }

            string flase = JSONHelper.FromDataTable(dt);
            return flase;
        }

        /// <summary>
        /// 修改单个职员班次安排
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string SetSchedulingPlanSingles(DataRow Row)
        {
            string flase = "修改失败!";
            if (!Row.Table.Columns.Contains("SchedulingPlanID"))
                return "未检测到有需要修改的数据!";

            string SchedulingPlanID = Row["SchedulingPlanID"].ToString();


            //检测时间
            if (string.IsNullOrEmpty(Row["Year"].ToString()) || string.IsNullOrEmpty(Row["Month"].ToString()))
            {
                // An empty year or month returns an empty string. The parsed values below only
                // gate the call and are not used in the update.
                return "";
            }
            // Year and Month are converted outside the try block, so non-numeric text throws to
            // the caller instead of returning a message.
            int Year = Convert.ToInt32(Row["Year"]);
            int Month = Convert.ToInt32(Row["Month"]);

            try
            {
                //更新
                string Save = string.Empty;
                // The request's ShiftTypeID is stored as PlanTypeValue and ShiftName as PlanType,
                // the same pair the list method shows in each day cell.
                Save = string.Format("{0},PlanTypeValue='{1}'", Save, Row["ShiftTypeID"].ToString().Replace("'", "''"));
                Save = string.Format("{0},PlanType='{1}'", Save, Row["ShiftName"].ToString().Replace("'", "''"));
                if (string.IsNullOrEmpty(Save))
                {
                    return "未检测到数据!";
                }
                Save = Save.Remove(0, 1);
                //更新
                string SqlUpdate = string.Format(@" 
                                                Update Tb_Pm_SchedulingPlan set
                                                {0},OperationOperID='{2}',OperationTime='{3}'
                                                where SchedulingPlanID = '{1}' ", Save, SchedulingPlanID.Replace("'", "''"), Bp.LoginUserCode, System.DateTime.Now);
                // Zero affected rows means no plan has this ID, and a not-found message is
                // returned.
                int res = new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(SqlUpdate);
                if (res > 0)
                {
                    flase = "true";
                }
                else
                {
                    flase = "未找到该条数据。";
                }
                

            }
            catch
            {
                flase = "修改失败,参数异常!";
            }

            return flase;
        }

        /// <summary>
        /// 修改排程计划批量
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string SetSchedulingPlanLists(DataRow Row)
        {
            //检测时间
            if (string.IsNullOrEmpty(Row["Year"].ToString()) || string.IsNullOrEmpty(Row["Month"].ToString()))
            {
                // Year, month, an organisation and a person list are required, and each missing
                // one returns its own message before any query runs.
                return "参数异常!";
            }
            string SqlOr = string.Empty;

            if (Row.Table.Columns.Contains("SortDepCode") && !string.IsNullOrEmpty(Row["SortDepCode"].ToString()))
            {
                SqlOr += " and DepCode='" + Row["SortDepCode"].ToString().Replace("'", "''") + "'";
            }
            else
            {
                return "请选择需要操作人员的机构信息!";
            }
            if (Row.Table.Columns.Contains("PersonListID") && !string.IsNullOrEmpty(Row["PersonListID"].ToString()))
            {
                string[] arrStr = Row["PersonListID"].ToString().Split(',');
                string PersonListID = string.Empty;
                foreach (string arr in arrStr)//拼ID
                {
                    PersonListID = string.Format("{0},'{1}'", PersonListID, arr.Replace("'", "''"));
                }

                // Builds the quoted person ID list the same way as the list method, stripping the
                // leading comma.
                SqlOr = string.Format("and PersonID in ({0})", PersonListID.Remove(0, 1));
            }
            else
            {
                return "请选择需要操作人员!";
            }

            int Year = Convert.ToInt32(Row["Year"]);
            int Month = Convert.ToInt32(Row["Month"]);

            // Past periods are refused. If the current month is 5, Month 4 of this year is
            // rejected, while Month 5 or later, or any later year, passes.
            if (Year < System.DateTime.Now.Year)
            {
                return "无法操作往年数据!";
            }
            else if (Year == System.DateTime.Now.Year && Month < System.DateTime.Now.Month)
            {
                return "无法操作往月数据!";
            }

            string flase = "修改失败!";
            try
            {

                // Looks up the active shift type named 休假. Its ShiftTypeID is applied to the
                // template rest days further down.
                DataTable dt_ShiftType = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query(string.Format(@"select * from  tb_pm_ShiftType where isnull(IsDelete,0)=0 and ShiftName='休假' ")).Tables[0];

                // Loads the month's shift settings for the selected people. With none, the reset
                // stops with a message and nothing is written.
                DataTable dt = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query(string.Format(@"select * FROM View_Pm_ShiftSetting WHERE YEAR  = '{0}' and Month='{1}'  AND ISNULL(IsDelete,0)=0  {2}", Year, Month, SqlOr)).Tables[0];//获取当月该人员列表
                if (dt != null)
                {
                    if (dt.Rows.Count <= 0)
                    {
                        return string.Format("重置失败,请检查所操作员工[{0}年{1}月]请检阅班次是否已进行设置!",Year,Month );
                    }
                }
            
                // Template dates with State 0 in the month are the rest days applied after the
                // per-person reset.
                DataTable tempdt = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query(string.Format(@"select day(TemplateDate) as Days,MONTH(TemplateDate) as Months,TemplateDate FROM tb_pm_Template WHERE YEAR(TemplateDate) = '{0}' and Month(TemplateDate)='{1}' and State = 0", Year, Month)).Tables[0];//获取模板中该月安排的休息日
                string NameStr = string.Empty;
                // For each setting row, every plan row for that person, organisation and month is
                // overwritten with the setting's shift. The names of people with at least one
                // updated row are collected.
                foreach (DataRow mdr in dt.Rows)
                {
                    string SqlOr1 = string.Empty;
                    #region 循环新增计划

                    SqlOr1 = string.Format("{0},PlanTypeValue='{1}'", SqlOr1, mdr["ShiftTypeID"].ToString().Replace("'", "''"));
                    SqlOr1 = string.Format("{0},PlanType='{1}',OperationOperID='{2}',OperationTime='{3}'", SqlOr1, mdr["ShiftName"].ToString().Replace("'", "''"), Bp.LoginUserCode, System.DateTime.Now);

                    SqlOr1 = SqlOr1.Remove(0, 1);
                    //更新
                    string SqlUpdate1 = string.Format(@" 
                                                    Update Tb_Pm_SchedulingPlan set
                                                    {0}
                                                    where PersonID='{1}' and DepCode='{4}' and  YEAR(PlanDate)  = '{2}' and Month(PlanDate)='{3}'", SqlOr1, mdr["PersonID"].ToString().Replace("'", "''"), Year, Month, mdr["DepCode"].ToString().Replace("'", "''"));
                    int res1 = new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(SqlUpdate1);
                    if (res1 > 0)
                    {
                        NameStr += "," + mdr["PersonName"].ToString();
                    }



                    #endregion
                }

                // Runs after the per-person loop, so template rest days overwrite the shift just
                // written on those dates. It runs only when the month has template dates and the
                // 休假 shift type exists.
                if (tempdt != null)
                {
                    
                    if (tempdt.Rows.Count > 0 && dt_ShiftType.Rows.Count > 0)
                    {
                        string ShiftTypeIDVaule = dt_ShiftType.Rows[0]["ShiftTypeID"].ToString().Replace("'", "''");
                        string dcStr = string.Empty;
                        foreach (DataRow tdr in tempdt.Rows)
                        {
                            // Each template date is added as a quoted date-only value, forming the
                            // PlanDate IN list that is appended to SqlOr.
                            dcStr = string.Format("{0},'{1}'", dcStr, Convert.ToDateTime(tdr["TemplateDate"]).Date);
                        }
                        SqlOr += string.Format(" and  PlanDate in ({0})", dcStr.Remove(0, 1));

                        string SqlOr1 = string.Empty;
                        #region 休息日
                        SqlOr1 = string.Format("{0},PlanTypeValue='{1}'", SqlOr1, ShiftTypeIDVaule);
                        SqlOr1 = string.Format("{0},PlanType='{1}',OperationOperID='{2}',OperationTime='{3}'", SqlOr1, "休假", Bp.LoginUserCode, System.DateTime.Now);

                        SqlOr1 = SqlOr1.Remove(0, 1);
                        //更新
                        string SqlUpdate1 = string.Format(@" 
                                                    Update Tb_Pm_SchedulingPlan set
                                                    {0}
                                                    where 1=1 {1}  and  YEAR(PlanDate)  = '{2}' and Month(PlanDate)='{3}'", SqlOr1, SqlOr, Year, Month);
                        // Applies the rest shift to the selected people on all template dates in
                        // one statement, and the row count is not checked.
                        int res1 = new DbHelperSQLP(PubConstant.PrivateConnectionString).ExecuteSql(SqlUpdate1);
                        #endregion
                    }
                }

                // NameStr holds a leading comma before each name. If no row was updated it is
                // empty, Remove throws, and the catch returns the parameter-error message instead
                // of this summary.
                flase = string.Format("此下列表[{1}年{2}月]排班计划已重置:[{0}](如有未重置成功者，请检阅班次是否设置)", NameStr.Remove(0, 1),Year,Month);
                
            }
            catch
            {
                flase = "修改失败,参数异常!";
            }

            return flase;
        }
        #endregion


        #endregion
    }
}

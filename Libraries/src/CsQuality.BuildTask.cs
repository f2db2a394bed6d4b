/*
 * Generates quality-inspection task rows for each community the login roles may see, over the span
 * from the row's BeginDate to the end of the month holding EndDate. For each community it reads
 * the latest task serial of this year and deletes tasks of the span that have not yet begun. It
 * then loads every active standard detail linked to that community's points and inserts one or
 * more Tb_Qm_Task rows per detail, scheduled by the detail's check-frequency name. A single model
 * is reused between inserts, and TaskNum is the running serial counter shared across communities.
 * When it is positive, a Tb_Qm_TaskProduce summary row is written.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using ELBELIA.DBUtility;
using ELBELIA.BLL.Qm;
using Dapper;
using DapperExtensions;
using ELBELIA.Model.Qm;

namespace Libraries
{
    /// <summary>
    /// 内业质量管理中的检查任务
    /// </summary>
    public partial class CsQuality : PubInfo
    {
        /// <summary>
        /// 生成任务
        /// </summary>
        /// <param name="Row">数据行</param>
        /// <returns></returns>
        public String BuildTask(DataRow Row)
        {

            // Both bounds are parsed from the row's text with Convert.ToDateTime, so an empty or
            // unparsable value throws before any database work. StartTime keeps whatever day
            // BeginDate carries, and every frequency below starts its first task on that day.
            DateTime StartTime = Convert.ToDateTime(Row["BeginDate"].ToString());
            // EndDate is moved forward one month here and back one day on the next line. When
            // EndDate is the first of a month, EndTime lands on that month's last day, so the
            // first of a 30-day month gives its 30th and the whole month is covered.
            DateTime EndTime = Convert.ToDateTime(Row["EndDate"].ToString()).AddMonths(1);
            EndTime = EndTime.AddDays(-1);
            ELBELIA.BLL.Qm.Bll_Tb_Qm_Task bll_Task = new Bll_Tb_Qm_Task();//任务
            // Captured before any insert so that the TaskProduce record at the end can bound this
            // run's creation window from one second before this moment.
            DateTime adddate = DateTime.Now; 
            // Running serial counter for TaskNO. It is reloaded per community only when that
            // community already has a task this year; otherwise the value reached for the previous
            // community is kept and numbering continues from it. It also decides at the end
            // whether a TaskProduce record is written.
            int TaskNum = 0;
            string Msg = "";
            string Coms = "";
            // With ItemCode present, the community list is narrowed to the codes in it. Both
            // branches keep only undeleted communities that appear in Tb_Sys_RoleData for the
            // login roles.
            if (Row["ItemCode"] != null)
            {
                // Single quotes in ItemCode are doubled before the text goes to GetSubString,
                // whose output forms the CommId IN list.
                Coms = "SELECT * FROM dbo.Tb_HSPR_Community WHERE ISNULL(isdelete,'0') ='0'  AND CommId in ( select CommId from Tb_Sys_RoleData WHERE RoleCode in(" + Bp.LoginRoles + ") AND CommId in (" + GetSubString(Row["ItemCode"].ToString().Replace("'", "''")) + ") ) ";
            }
            else
            {
                Coms = "SELECT * FROM dbo.Tb_HSPR_Community WHERE ISNULL(isdelete,'0') ='0'  AND CommId in ( select CommId from Tb_Sys_RoleData WHERE RoleCode in(" + Bp.LoginRoles + ") ) ";
            }
            // Communities come from the PrivateConnectionString database, while every task read,
            // delete and insert below goes through connections on Bp.LoginSQLConnStr. With zero
            // communities the loop never runs, TaskNum stays 0 and no TaskProduce row is written.
            DataTable Community = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query(Coms).Tables[0];
            // No transaction wraps the delete and the inserts, so an exception part-way leaves
            // everything done before it in place, including earlier communities' tasks.
            foreach (DataRow r in Community.Rows)
            {
                //删除之前未生成数据
                IDbConnection Connection = new SqlConnection(Bp.LoginSQLConnStr);
                // TaskNO is 'T', eight digits of year, month and day, then a six-digit counter, so
                // characters 10 to 15 are the counter. For example, 'T' plus eight date digits
                // plus '000042' yields 42. Only tasks added in the current calendar year are
                // looked at, newest AddDate first.
                string TaskNoSql = @" SELECT TOP 1 ISNULL( SUBSTRING(TaskNO,10,6),0)  FROM dbo.Tb_Qm_Task where ItemCode=@CommID AND datepart(YEAR,AddDate)=DATEPART(YEAR,GETDATE()) ORDER BY adddate DESC ";
                DataTable dt = Dapper.DataConversion.ToDataSet(SqlMapper.ExecuteReader(Connection, TaskNoSql, new { CommID = r["CommID"].ToString() })).Tables[0];
                if (dt.Rows.Count > 0)
                    TaskNum = AppGlobal.StrToInt(dt.Rows[0][0].ToString());
                IDbConnection Connection2 = new SqlConnection(Bp.LoginSQLConnStr);
                // Removes this community's tasks that begin after today and end on or before
                // EndTime before new ones are inserted. Tasks beginning today or earlier, or
                // ending after EndTime, stay. Both dates enter the SQL as ToShortDateString text
                // of the current culture.
                string delSql = @" delete dbo.Tb_Qm_Task WHERE ItemCode=@CommID and BeginDate > '" + DateTime.Now.ToShortDateString() + "' AND enddate <='" + EndTime.ToShortDateString() + "' ";
                // Connection2 is then also used for every Insert of this community's tasks below.
                SqlMapper.Execute(Connection2, delSql, new { CommID = r["CommID"].ToString() });
                //生成
                string selectSql = @"SELECT s.*,sd.StanId,sd.TaskLevelId,sd.TaskRoleId,sd.CheckFrequency,sd.IsControlDate,sd.PointCoverage,dic.Name,lev.CheckRoleId FROM dbo.Tb_Qm_Standard s
	                    LEFT JOIN dbo.Tb_Qm_StandardDetail sd ON s.Id = sd.StanId
	                    LEFT JOIN dbo.Tb_Qm_TaskLevel lev ON lev.Id = sd.TaskLevelId 
	                    LEFT JOIN dbo.Tb_QM_Dictionary dic ON dic.id = sd.CheckFrequency
	                    WHERE ISNULL( s.IsDelete,'0') = '0' AND  ISNULL( sd.IsDelete,'0') = '0' and s.IsUse=1
	                    AND s.Id IN (
                            SELECT de.StandardId FROM dbo.Tb_Qm_ObjectDetail de WHERE de.[ObjId] IN(
                            SELECT O.Id FROM  dbo.Tb_Qm_Object O WHERE o.Id IN   (
                            SELECT PO.ObjId  FROM  dbo.Tb_Qm_PointObject PO  
                            WHERE PO.PointId IN(
                            SELECT P.Id FROM dbo.Tb_Qm_Point P
                             WHERE p.ProjectCode like '%' + @CommID + '%'
                        ) AND ISNULL( PO.IsDelete,'0') = '0' )  AND ISNULL( O.IsDelete,'0') = '0' ) AND ISNULL( de.IsDelete,'0') = '0' )";
                // The query joins each undeleted, in-use standard to its undeleted detail rows, to
                // the task level for CheckRoleId, and to the dictionary entry whose Name is the
                // check frequency. A standard is chosen when an undeleted object detail, object
                // and point-object link lead to a point whose ProjectCode contains the community
                // id as a substring. A standard with several detail rows returns one row per
                // detail, and each row gets its own task series.
                IDbConnection Connection3 = new SqlConnection(Bp.LoginSQLConnStr);
                // Dapper's reader is turned into a DataSet. With no rows nothing is generated for
                // this community, though the delete above has already run.
                DataSet ds = Dapper.DataConversion.ToDataSet(SqlMapper.ExecuteReader(Connection3, selectSql, new { CommID = r["CommID"].ToString() }));
                if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                    foreach (DataRow rd in ds.Tables[0].Rows)
                    {
                        // One model per detail row is filled once and then reused. Each insert
                        // below changes only Id, TaskNO and sometimes the dates, so all other
                        // fields are shared by the whole series, and dates that are not reset
                        // carry over from the previous insert.
                        Tb_Qm_Task bll_Model = new Tb_Qm_Task();
                        // The creating user and time are fixed for the whole series. AddDate is
                        // what the TaskProduce count at the end filters on.
                        bll_Model.AddPId = base.Bp.LoginUserCode;
                        bll_Model.AddDate = DateTime.Now;
                        bll_Model.TaskType = "80f383fe-01d0-4a00-bb2f-6a14d15f43a5";
                        // New tasks start in the "not started" status.
                        bll_Model.TaskStatus = "未开始";
                        bll_Model.TaskLevelId = rd["TaskLevelId"].ToString();
                        bll_Model.StanId = rd["Id"].ToString();
                        bll_Model.Professional = rd["Professional"].ToString();
                        bll_Model.Type = rd["Type"].ToString();
                        bll_Model.TypeDescription = rd["TypeDescription"].ToString();
                        bll_Model.CheckStandard = rd["CheckStandard"].ToString();
                        bll_Model.ItemCode = r["CommID"].ToString();
                        bll_Model.ItemName = r["CommName"].ToString();
                        bll_Model.CheckWay = rd["CheckWay"].ToString();
                        // Point goes through Convert.ToDecimal, so an empty or non-numeric value
                        // throws and stops the whole method, leaving tasks inserted so far in
                        // place. PointCoverage instead falls back to 0 when parsing fails.
                        bll_Model.Point = Convert.ToDecimal(rd["Point"].ToString());
                        decimal OutValue = 0;
                        bll_Model.PointCoverage = OutValue;
                        if (decimal.TryParse(rd["PointCoverage"].ToString(), out OutValue))
                            bll_Model.PointCoverage = OutValue;
                        bll_Model.TaskRoleId = rd["TaskRoleId"].ToString();
                        bll_Model.CheckRoleId = rd["CheckRoleId"].ToString();
                        // BeginTime restarts at StartTime for every detail row and is advanced by
                        // the frequency branches. ts is the span to EndTime, and ts.Days is the
                        // offset of the last day, for example 29 for a 30-day range.
                        DateTime BeginTime = StartTime;
                        TimeSpan ts = EndTime - BeginTime;
                        //===检查频次
                        string name = rd["Name"].ToString();
                        // The dictionary Name selects the schedule, and a name that matches no
                        // case produces no task for this row. Where IsControlDate is read, "1"
                        // gives consecutive, differing date ranges, while other values insert
                        // copies that share one range.
                        switch (name)
                        {
                            // Daily: j runs from 0 to ts.Days inclusive, so a 30-day span (ts.Days
                            // = 29) yields 30 tasks. Each task covers one day, with its end passed
                            // through ToDateTime235959.
                            case "1次/天":
                                for (int j = 0; j <= ts.Days; j++)
                                {
                                    bll_Model.Id = Guid.NewGuid().ToString();
                                    bll_Model.BeginDate = BeginTime.AddDays(j);
                                    bll_Model.endDate = BeginTime.AddDays(j).ToDateTime235959();
                                    // TaskNO uses today's date, not the task's, followed by
                                    // TaskNum + 1 padded to six digits. TaskNum is bumped only
                                    // after the insert, so each number is one above the last one
                                    // issued. Past 999999 the format simply writes more digits.
                                    bll_Model.TaskNO = "T" + DateTime.Now.Year + DateTime.Now.Month.ToString("00") + DateTime.Now.Day.ToString("00") + (TaskNum + 1).ToString("000000");
                                    Connection2.Insert(bll_Model);
                                    TaskNum++;
                                }
                                break;
                            // Twice daily: two rows per day with the same BeginDate and endDate,
                            // differing only in Id and TaskNO, giving 2 × (ts.Days + 1) tasks.
                            case "2次/天":
                                for (int j = 0; j <= ts.Days; j++)
                                {
                                    bll_Model.Id = Guid.NewGuid().ToString();
                                    bll_Model.BeginDate = BeginTime.AddDays(j);
                                    bll_Model.endDate = BeginTime.AddDays(j).ToDateTime235959();
                                    bll_Model.TaskNO = "T" + DateTime.Now.Year + DateTime.Now.Month.ToString("00") + DateTime.Now.Day.ToString("00") + (TaskNum + 1).ToString("000000");
                                    Connection2.Insert(bll_Model);
                                    TaskNum++;
                                    // The second row of the day keeps the dates set just above.
                                    bll_Model.Id = Guid.NewGuid().ToString();
                                    bll_Model.TaskNO = "T" + DateTime.Now.Year + DateTime.Now.Month.ToString("00") + DateTime.Now.Day.ToString("00") + (TaskNum + 1).ToString("000000");
                                    Connection2.Insert(bll_Model);
                                    TaskNum++;
                                }
                                break;
                            // Three rows per day on identical dates, 3 × (ts.Days + 1) in all.
                            case "3次/天":
                                for (int j = 0; j <= ts.Days; j++)
                                {
                                    bll_Model.Id = Guid.NewGuid().ToString();
                                    bll_Model.BeginDate = BeginTime.AddDays(j);
                                    bll_Model.endDate = BeginTime.AddDays(j).ToDateTime235959();
                                    bll_Model.TaskNO = "T" + DateTime.Now.Year + DateTime.Now.Month.ToString("00") + DateTime.Now.Day.ToString("00") + (TaskNum + 1).ToString("000000");
                                    Connection2.Insert(bll_Model);
                                    TaskNum++;
                                    bll_Model.Id = Guid.NewGuid().ToString();
                                    bll_Model.TaskNO = "T" + DateTime.Now.Year + DateTime.Now.Month.ToString("00") + DateTime.Now.Day.ToString("00") + (TaskNum + 1).ToString("000000");
                                    Connection2.Insert(bll_Model);
                                    TaskNum++;
                                    bll_Model.Id = Guid.NewGuid().ToString();
                                    bll_Model.TaskNO = "T" + DateTime.Now.Year + DateTime.Now.Month.ToString("00") + DateTime.Now.Day.ToString("00") + (TaskNum + 1).ToString("000000");
                                    Connection2.Insert(bll_Model);
                                    TaskNum++;
                                }
                                break;
                            // Weekly: each task runs from BeginTime to the next Sunday, then
                            // BeginTime moves to the Monday after it. After the closing j++, j
                            // holds the new BeginTime's day offset. For example, starting on a
                            // Wednesday, the first task is Wednesday to Sunday and j becomes 4,
                            // then 5. The next task covers Monday to Sunday, and j reaches 12.
                            case "1次/周":
                                int week1, wkend1;
                                for (int j = 0; j <= ts.Days;)
                                {
                                    week1 = 7;
                                    wkend1 = 1;
                                    DayOfWeek wkname1 = Convert.ToDateTime(BeginTime).DayOfWeek;
                                    // Maps DayOfWeek to 1 for Monday through 7 for Sunday, because
                                    // the enum itself counts Sunday as 0.
                                    switch (wkname1)
                                    {
                                        case DayOfWeek.Monday: wkend1 = 1; break;
                                        case DayOfWeek.Tuesday: wkend1 = 2; break;
                                        case DayOfWeek.Wednesday: wkend1 = 3; break;
                                        case DayOfWeek.Thursday: wkend1 = 4; break;
                                        case DayOfWeek.Friday: wkend1 = 5; break;
                                        case DayOfWeek.Saturday: wkend1 = 6; break;
                                        case DayOfWeek.Sunday: wkend1 = 7; break;
                                        default: break;
                                    }
                                    // week1 is the number of days from BeginTime to Sunday: 0 on a
                                    // Sunday, 6 on a Monday.
                                    week1 = week1 - wkend1;

                                    bll_Model.Id = Guid.NewGuid().ToString();
                                    bll_Model.BeginDate = BeginTime;
                                    bll_Model.endDate = BeginTime.AddDays(week1).ToDateTime235959();
                                    bll_Model.TaskNO = "T" + DateTime.Now.Year + DateTime.Now.Month.ToString("00") + DateTime.Now.Day.ToString("00") + (TaskNum + 1).ToString("000000");
                                    Connection2.Insert(bll_Model);
                                    TaskNum++;

                                    j = j + week1;
                                    // Moves to the day after that Sunday, a Monday. The last task
                                    // of the loop may end after EndTime.
                                    BeginTime = BeginTime.AddDays(week1 + 1);
                                    // When the new Monday falls exactly at offset ts.Days, which
                                    // is EndTime's date, one more task is added from it to the end
                                    // of its calendar month. j is then pushed past ts.Days, which
                                    // ends the loop. Otherwise the loop test decides whether to
                                    // continue.
                                    if (j + 1 == ts.Days)
                                    {
                                        bll_Model.Id = Guid.NewGuid().ToString();
                                        bll_Model.BeginDate = BeginTime;
                                        // The month end is built by parsing "year-month-01",
                                        // adding a month and subtracting a day.
                                        bll_Model.endDate = Convert.ToDateTime(BeginTime.Year + "-" + BeginTime.Month + "-01 00:00:00").AddMonths(1).AddDays(-1).ToDateTime235959();
                                        bll_Model.TaskNO = "T" + DateTime.Now.Year + DateTime.Now.Month.ToString("00") + DateTime.Now.Day.ToString("00") + (TaskNum + 1).ToString("000000");
                                        Connection2.Insert(bll_Model);
                                        TaskNum++;
                                        j++;
                                    }
                                    j++;
                                }
                                break;
                            // Twice weekly. week is not tied to BeginTime: it grows by seven per
                            // pass from 0, so the loop runs once per started block of seven days
                            // in ts.Days + 1. For example, ts.Days = 29 gives passes at 0, 7, 14,
                            // 21 and 28. The first pass fits the rest of the starting week, and
                            // every later pass starts on a Monday.
                            case "2次/周，默认间隔3天":
                                int week = 0;
                                while (week <= ts.Days)
                                {
                                    if (week == 0)
                                    {
                                        int ty = 1;
                                        // ty is 1 for Monday through 7 for Sunday.
                                        DayOfWeek dwk = Convert.ToDateTime(BeginTime).DayOfWeek;
                                        switch (dwk)
                                        {
                                            case DayOfWeek.Monday: ty = 1; break;
                                            case DayOfWeek.Tuesday: ty = 2; break;
                                            case DayOfWeek.Wednesday: ty = 3; break;
                                            case DayOfWeek.Thursday: ty = 4; break;
                                            case DayOfWeek.Friday: ty = 5; break;
                                            case DayOfWeek.Saturday: ty = 6; break;
                                            case DayOfWeek.Sunday: ty = 7; break;
                                            default: break;
                                        }
                                        // A start from Monday to Wednesday leaves room for two
                                        // checks in the first week. A start from Thursday to
                                        // Sunday gets a single task through Sunday, 7 - ty days
                                        // on.
                                        if (ty <= 3)
                                        {
                                            if (rd["IsControlDate"].ToString() == "1")//查自动顺延则间隔4天
                                            {
                                                bll_Model.Id = Guid.NewGuid().ToString();
                                                bll_Model.BeginDate = BeginTime;
                                                // With date control, the first task ends on
                                                // Wednesday (3 - ty days on) and the second runs
                                                // Thursday to Sunday. For example, a Tuesday start
                                                // (ty = 2) gives Tuesday–Wednesday and
                                                // Thursday–Sunday, then BeginTime reaches Monday
                                                // after 2 + 4 days.
                                                bll_Model.endDate = BeginTime.AddDays(3 - ty).ToDateTime235959();
                                                bll_Model.TaskNO = "T" + DateTime.Now.Year + DateTime.Now.Month.ToString("00") + DateTime.Now.Day.ToString("00") + (TaskNum + 1).ToString("000000");
                                                Connection2.Insert(bll_Model);
                                                TaskNum++;

                                                BeginTime = BeginTime.AddDays(4 - ty);
                                                bll_Model.Id = Guid.NewGuid().ToString();
                                                bll_Model.BeginDate = BeginTime;
                                                bll_Model.endDate = BeginTime.AddDays(3).ToDateTime235959();
                                                bll_Model.TaskNO = "T" + DateTime.Now.Year + DateTime.Now.Month.ToString("00") + DateTime.Now.Day.ToString("00") + (TaskNum + 1).ToString("000000");
                                                Connection2.Insert(bll_Model);
                                                TaskNum++;

                                                BeginTime = BeginTime.AddDays(4);
                                            }
                                            else//不自动顺延
                                            {
                                                bll_Model.Id = Guid.NewGuid().ToString();
                                                bll_Model.BeginDate = BeginTime;
                                                // Without date control, both first-week tasks share
                                                // the range from BeginTime to Sunday, and BeginTime
                                                // then jumps 8 - ty days to Monday.
                                                bll_Model.endDate = BeginTime.AddDays(7 - ty).ToDateTime235959();
                                                bll_Model.TaskNO = "T" + DateTime.Now.Year + DateTime.Now.Month.ToString("00") + DateTime.Now.Day.ToString("00") + (TaskNum + 1).ToString("000000");
                                                Connection2.Insert(bll_Model);
                                                TaskNum++;
                                                bll_Model.Id = Guid.NewGuid().ToString();
                                                bll_Model.BeginDate = BeginTime;
                                                bll_Model.endDate = BeginTime.AddDays(7 - ty).ToDateTime235959();
                                                bll_Model.TaskNO = "T" + DateTime.Now.Year + DateTime.Now.Month.ToString("00") + DateTime.Now.Day.ToString("00") + (TaskNum + 1).ToString("000000");
                                                Connection2.Insert(bll_Model);
                                                TaskNum++;
                                                BeginTime = BeginTime.AddDays(8 - ty);
                                            }
                                        }
                                        else
                                        {
                                            bll_Model.Id = Guid.NewGuid().ToString();
                                            bll_Model.BeginDate = BeginTime;
                                            bll_Model.endDate = BeginTime.AddDays(7 - ty).ToDateTime235959();
                                            bll_Model.TaskNO = "T" + DateTime.Now.Year + DateTime.Now.Month.ToString("00") + DateTime.Now.Day.ToString("00") + (TaskNum + 1).ToString("000000");
                                            Connection2.Insert(bll_Model);
                                            TaskNum++;
                                            BeginTime = BeginTime.AddDays(8 - ty);
                                        }
                                    }
                                    else
                                    {
                                        // Later weeks start on Monday. With date control they
                                        // split into Monday–Wednesday and Thursday–Sunday;
                                        // otherwise two copies span Monday to Sunday. Either way
                                        // BeginTime advances seven days in total.
                                        if (rd["IsControlDate"].ToString() == "1")
                                        {
                                            bll_Model.Id = Guid.NewGuid().ToString();
                                            bll_Model.BeginDate = BeginTime;
                                            bll_Model.endDate = BeginTime.AddDays(2).ToDateTime235959();
                                            bll_Model.TaskNO = "T" + DateTime.Now.Year + DateTime.Now.Month.ToString("00") + DateTime.Now.Day.ToString("00") + (TaskNum + 1).ToString("000000");
                                            Connection2.Insert(bll_Model);
                                            TaskNum++;

                                            BeginTime = BeginTime.AddDays(3);
                                            bll_Model.Id = Guid.NewGuid().ToString();
                                            bll_Model.BeginDate = BeginTime;
                                            bll_Model.endDate = BeginTime.AddDays(3).ToDateTime235959();
                                            bll_Model.TaskNO = "T" + DateTime.Now.Year + DateTime.Now.Month.ToString("00") + DateTime.Now.Day.ToString("00") + (TaskNum + 1).ToString("000000");
                                            Connection2.Insert(bll_Model);
                                            TaskNum++;

                                            BeginTime = BeginTime.AddDays(4);
                                        }
                                        else
                                        {
                                            bll_Model.Id = Guid.NewGuid().ToString();
                                            bll_Model.BeginDate = BeginTime;
                                            bll_Model.endDate = BeginTime.AddDays(6).ToDateTime235959();
                                            bll_Model.TaskNO = "T" + DateTime.Now.Year + DateTime.Now.Month.ToString("00") + DateTime.Now.Day.ToString("00") + (TaskNum + 1).ToString("000000");
                                            Connection2.Insert(bll_Model);
                                            TaskNum++;
                                            bll_Model.Id = Guid.NewGuid().ToString();
                                            bll_Model.BeginDate = BeginTime;
                                            bll_Model.endDate = BeginTime.AddDays(6).ToDateTime235959();
                                            bll_Model.TaskNO = "T" + DateTime.Now.Year + DateTime.Now.Month.ToString("00") + DateTime.Now.Day.ToString("00") + (TaskNum + 1).ToString("000000");
                                            Connection2.Insert(bll_Model);
                                            TaskNum++;
                                            BeginTime = BeginTime.AddDays(7);
                                        }
                                    }
                                    // Counts the pass as seven days, however far BeginTime moved
                                    // in it.
                                    week = week + 6 + 1;
                                }
                                break;
                            // Three times weekly, driven like the twice-weekly case: week2 steps
                            // by seven, the first pass fills the rest of the starting week, and
                            // later passes start on Monday.
                            case "3次/周，默认间隔2天":
                                int week2 = 0;
                                while (week2 <= ts.Days)
                                {
                                    if (week2 == 0)
                                    {
                                        int weekDay = 1;
                                        DayOfWeek wtn = Convert.ToDateTime(BeginTime).DayOfWeek;
                                        switch (wtn)
                                        {
                                            case DayOfWeek.Monday: weekDay = 1; break;
                                            case DayOfWeek.Tuesday: weekDay = 2; break;
                                            case DayOfWeek.Wednesday: weekDay = 3; break;
                                            case DayOfWeek.Thursday: weekDay = 4; break;
                                            case DayOfWeek.Friday: weekDay = 5; break;
                                            case DayOfWeek.Saturday: weekDay = 6; break;
                                            case DayOfWeek.Sunday: weekDay = 7; break;
                                            default: break;
                                        }
                                        // A Monday or Tuesday start leaves room for three checks
                                        // in the first week, Wednesday or Thursday for two, and
                                        // Friday to Sunday for one.
                                        if (weekDay <= 2)
                                        {
                                            if (rd["IsControlDate"].ToString() == "1")
                                            {
                                                //===准备一
                                                bll_Model.Id = Guid.NewGuid().ToString();
                                                bll_Model.BeginDate = BeginTime;
                                                // With date control the first week splits into three
                                                // ranges: up to Tuesday, Wednesday–Thursday, and
                                                // Friday–Sunday. For example, from Monday (weekDay =
                                                // 1) the first task is Monday–Tuesday; BeginTime
                                                // then moves 2 days to Wednesday, 2 more to Friday,
                                                // and 3 more to Monday.
                                                bll_Model.endDate = BeginTime.AddDays(2 - weekDay).ToDateTime235959();
                                                bll_Model.TaskNO = "T" + DateTime.Now.Year + DateTime.Now.Month.ToString("00") + DateTime.Now.Day.ToString("00") + (TaskNum + 1).ToString("000000");
                                                Connection2.Insert(bll_Model);
                                                TaskNum++;
                                                BeginTime = BeginTime.AddDays(3 - weekDay);
                                                bll_Model.Id = Guid.NewGuid().ToString();
                                                bll_Model.BeginDate = BeginTime;
                                                bll_Model.endDate = BeginTime.AddDays(1).ToDateTime235959();
                                                bll_Model.TaskNO = "T" + DateTime.Now.Year + DateTime.Now.Month.ToString("00") + DateTime.Now.Day.ToString("00") + (TaskNum + 1).ToString("000000");
                                                Connection2.Insert(bll_Model);
                                                TaskNum++;
                                                BeginTime = BeginTime.AddDays(2);
                                                //===准备二
                                                bll_Model.Id = Guid.NewGuid().ToString();
                                                bll_Model.BeginDate = BeginTime;
                                                bll_Model.endDate = BeginTime.AddDays(2).ToDateTime235959();
                                                bll_Model.TaskNO = "T" + DateTime.Now.Year + DateTime.Now.Month.ToString("00") + DateTime.Now.Day.ToString("00") + (TaskNum + 1).ToString("000000");
                                                Connection2.Insert(bll_Model);
                                                TaskNum++;
                                                BeginTime = BeginTime.AddDays(3);
                                            }
                                            else
                                            {
                                                bll_Model.Id = Guid.NewGuid().ToString();
                                                bll_Model.BeginDate = BeginTime;
                                                // Without date control, three copies span BeginTime
                                                // to Sunday, and BeginTime jumps to Monday.
                                                bll_Model.endDate = BeginTime.AddDays(7 - weekDay).ToDateTime235959();
                                                bll_Model.TaskNO = "T" + DateTime.Now.Year + DateTime.Now.Month.ToString("00") + DateTime.Now.Day.ToString("00") + (TaskNum + 1).ToString("000000");
                                                Connection2.Insert(bll_Model);
                                                TaskNum++;

                                                bll_Model.Id = Guid.NewGuid().ToString();
                                                bll_Model.BeginDate = BeginTime;
                                                bll_Model.endDate = BeginTime.AddDays(7 - weekDay).ToDateTime235959();
                                                bll_Model.TaskNO = "T" + DateTime.Now.Year + DateTime.Now.Month.ToString("00") + DateTime.Now.Day.ToString("00") + (TaskNum + 1).ToString("000000");
                                                Connection2.Insert(bll_Model);
                                                TaskNum++;

                                                bll_Model.Id = Guid.NewGuid().ToString();
                                                bll_Model.BeginDate = BeginTime;
                                                bll_Model.endDate = BeginTime.AddDays(7 - weekDay).ToDateTime235959();
                                                bll_Model.TaskNO = "T" + DateTime.Now.Year + DateTime.Now.Month.ToString("00") + DateTime.Now.Day.ToString("00") + (TaskNum + 1).ToString("000000");
                                                Connection2.Insert(bll_Model);
                                                TaskNum++;
                                                BeginTime = BeginTime.AddDays(8 - weekDay);
                                            }
                                        }
                                        else if (weekDay > 2 && weekDay <= 4)
                                        {
                                            if (rd["IsControlDate"].ToString() == "1")
                                            {
                                                bll_Model.Id = Guid.NewGuid().ToString();
                                                bll_Model.BeginDate = BeginTime;
                                                // A Wednesday or Thursday start with date control
                                                // gives two ranges: through Thursday, then
                                                // Friday–Sunday. For example, Wednesday (weekDay =
                                                // 3) gives Wednesday–Thursday, moves 2 days to
                                                // Friday, gives Friday–Sunday, then moves 3 days to
                                                // Monday.
                                                bll_Model.endDate = BeginTime.AddDays(4 - weekDay).ToDateTime235959();
                                                bll_Model.TaskNO = "T" + DateTime.Now.Year + DateTime.Now.Month.ToString("00") + DateTime.Now.Day.ToString("00") + (TaskNum + 1).ToString("000000");
                                                Connection2.Insert(bll_Model);
                                                TaskNum++;

                                                BeginTime = BeginTime.AddDays(5 - weekDay);
                                                bll_Model.Id = Guid.NewGuid().ToString();
                                                bll_Model.BeginDate = BeginTime;
                                                bll_Model.endDate = BeginTime.AddDays(2).ToDateTime235959();
                                                bll_Model.TaskNO = "T" + DateTime.Now.Year + DateTime.Now.Month.ToString("00") + DateTime.Now.Day.ToString("00") + (TaskNum + 1).ToString("000000");
                                                Connection2.Insert(bll_Model);
                                                TaskNum++;
                                                BeginTime = BeginTime.AddDays(3);
                                            }
                                            else
                                            {
                                                // Without date control this inserts two copies to
                                                // Sunday, one fewer than the Monday–Tuesday branch.
                                                bll_Model.Id = Guid.NewGuid().ToString();
                                                bll_Model.BeginDate = BeginTime;
                                                bll_Model.endDate = BeginTime.AddDays(7 - weekDay).ToDateTime235959();
                                                bll_Model.TaskNO = "T" + DateTime.Now.Year + DateTime.Now.Month.ToString("00") + DateTime.Now.Day.ToString("00") + (TaskNum + 1).ToString("000000");
                                                Connection2.Insert(bll_Model);
                                                TaskNum++;

                                                bll_Model.Id = Guid.NewGuid().ToString();
                                                bll_Model.BeginDate = BeginTime;
                                                bll_Model.endDate = BeginTime.AddDays(7 - weekDay).ToDateTime235959();
                                                bll_Model.TaskNO = "T" + DateTime.Now.Year + DateTime.Now.Month.ToString("00") + DateTime.Now.Day.ToString("00") + (TaskNum + 1).ToString("000000");
                                                Connection2.Insert(bll_Model);
                                                TaskNum++;
                                                BeginTime = BeginTime.AddDays(8 - weekDay);
                                            }
                                        }
                                        else if (weekDay >= 5)
                                        {
                                            // From Friday on, there is a single task to Sunday and
                                            // a jump to Monday, whatever IsControlDate holds.
                                            bll_Model.Id = Guid.NewGuid().ToString();
                                            bll_Model.BeginDate = BeginTime;
                                            bll_Model.endDate = BeginTime.AddDays(7 - weekDay).ToDateTime235959();
                                            bll_Model.TaskNO = "T" + DateTime.Now.Year + DateTime.Now.Month.ToString("00") + DateTime.Now.Day.ToString("00") + (TaskNum + 1).ToString("000000");
                                            Connection2.Insert(bll_Model);
                                            TaskNum++;

                                            BeginTime = BeginTime.AddDays(8 - weekDay);
                                        }
                                    }
                                    else
                                    {
                                        // In later weeks with date control, the ranges are
                                        // Monday–Tuesday, Wednesday–Thursday and Friday–Sunday,
                                        // with BeginTime moving 2, 2 and 3 days. Otherwise three
                                        // copies span Monday to Sunday, then BeginTime moves seven
                                        // days on.
                                        if (rd["IsControlDate"].ToString() == "1")
                                        {

                                            //===准备一
                                            bll_Model.Id = Guid.NewGuid().ToString();
                                            bll_Model.BeginDate = BeginTime;
                                            bll_Model.endDate = BeginTime.AddDays(1).ToDateTime235959();
                                            bll_Model.TaskNO = "T" + DateTime.Now.Year + DateTime.Now.Month.ToString("00") + DateTime.Now.Day.ToString("00") + (TaskNum + 1).ToString("000000");
                                            Connection2.Insert(bll_Model);
                                            TaskNum++;
                                            BeginTime = BeginTime.AddDays(2);
                                            bll_Model.Id = Guid.NewGuid().ToString();
                                            bll_Model.BeginDate = BeginTime;
                                            bll_Model.endDate = BeginTime.AddDays(1).ToDateTime235959();
                                            bll_Model.TaskNO = "T" + DateTime.Now.Year + DateTime.Now.Month.ToString("00") + DateTime.Now.Day.ToString("00") + (TaskNum + 1).ToString("000000");
                                            Connection2.Insert(bll_Model);
                                            TaskNum++;
                                            BeginTime = BeginTime.AddDays(2);

                                            //===准备二
                                            bll_Model.Id = Guid.NewGuid().ToString();
                                            bll_Model.BeginDate = BeginTime;
                                            bll_Model.endDate = BeginTime.AddDays(2).ToDateTime235959();
                                            bll_Model.TaskNO = "T" + DateTime.Now.Year + DateTime.Now.Month.ToString("00") + DateTime.Now.Day.ToString("00") + (TaskNum + 1).ToString("000000");
                                            Connection2.Insert(bll_Model);
                                            TaskNum++;
                                            BeginTime = BeginTime.AddDays(3);
                                        }
                                        else
                                        {
                                            bll_Model.Id = Guid.NewGuid().ToString();
                                            bll_Model.BeginDate = BeginTime;
                                            bll_Model.endDate = BeginTime.AddDays(6).ToDateTime235959();
                                            bll_Model.TaskNO = "T" + DateTime.Now.Year + DateTime.Now.Month.ToString("00") + DateTime.Now.Day.ToString("00") + (TaskNum + 1).ToString("000000");
                                            Connection2.Insert(bll_Model);
                                            TaskNum++;

                                            bll_Model.Id = Guid.NewGuid().ToString();
                                            bll_Model.BeginDate = BeginTime;
                                            bll_Model.endDate = BeginTime.AddDays(6).ToDateTime235959();
                                            bll_Model.TaskNO = "T" + DateTime.Now.Year + DateTime.Now.Month.ToString("00") + DateTime.Now.Day.ToString("00") + (TaskNum + 1).ToString("000000");
                                            Connection2.Insert(bll_Model);
                                            TaskNum++;

                                            bll_Model.Id = Guid.NewGuid().ToString();
                                            bll_Model.BeginDate = BeginTime;
                                            bll_Model.endDate = BeginTime.AddDays(6).ToDateTime235959();
                                            bll_Model.TaskNO = "T" + DateTime.Now.Year + DateTime.Now.Month.ToString("00") + DateTime.Now.Day.ToString("00") + (TaskNum + 1).ToString("000000");
                                            Connection2.Insert(bll_Model);
                                            TaskNum++;
                                            BeginTime = BeginTime.AddDays(7);
                                        }
                                    }
                                    week2 = week2 + 7;
                                }
                                break;
                            // Monthly: each task runs from BeginTime to one month later minus a
                            // day. month1 is that span in days minus one, so j grows by the length
                            // of the period. For example, from the first of a 31-day month, month1
                            // = 30 and j gains 31.
                            case "1次/月":
                                int month1 = 0;
                                for (int j = 0; j <= ts.Days; j = j + month1 + 1)
                                {
                                    bll_Model.Id = Guid.NewGuid().ToString();
                                    bll_Model.BeginDate = BeginTime;
                                    bll_Model.endDate = BeginTime.AddMonths(1).AddDays(-1).ToDateTime235959();
                                    bll_Model.TaskNO = "T" + DateTime.Now.Year + DateTime.Now.Month.ToString("00") + DateTime.Now.Day.ToString("00") + (TaskNum + 1).ToString("000000");
                                    Connection2.Insert(bll_Model);
                                    TaskNum++;
                                    month1 = (BeginTime.AddMonths(1).AddDays(-1) - BeginTime).Days;
                                    // AddMonths keeps the day of month where it can and clamps it
                                    // otherwise. A start on the 31st therefore moves to the 30th,
                                    // or to February's last day, and later months keep the clamped
                                    // day.
                                    BeginTime = BeginTime.AddMonths(1);
                                }
                                break;
                            // Twice monthly, with the same monthly stepping as above. With date
                            // control, the first task covers BeginTime to 14 days on, and the
                            // second starts on that same fourteenth day and runs to the end of the
                            // month-long period. Otherwise two copies share the full period.
                            case "2次/月，默认间隔15天":
                                int month2 = 0;
                                for (int j = 0; j <= ts.Days;)
                                {
                                    if (rd["IsControlDate"].ToString() == "1")
                                    {
                                        //===准备一
                                        bll_Model.Id = Guid.NewGuid().ToString();
                                        bll_Model.BeginDate = BeginTime;
                                        bll_Model.endDate = BeginTime.AddDays(14).ToDateTime235959();
                                        bll_Model.TaskNO = "T" + DateTime.Now.Year + DateTime.Now.Month.ToString("00") + DateTime.Now.Day.ToString("00") + (TaskNum + 1).ToString("000000");
                                        Connection2.Insert(bll_Model);
                                        TaskNum++;
                                        bll_Model.Id = Guid.NewGuid().ToString();
                                        bll_Model.BeginDate = BeginTime.AddDays(14);
                                        bll_Model.endDate = BeginTime.AddMonths(1).AddDays(-1).ToDateTime235959();
                                        bll_Model.TaskNO = "T" + DateTime.Now.Year + DateTime.Now.Month.ToString("00") + DateTime.Now.Day.ToString("00") + (TaskNum + 1).ToString("000000");
                                        Connection2.Insert(bll_Model);
                                        TaskNum++;
                                        // month2 is computed the same way in both branches and
                                        // moves j by the period length at the end of the pass.
                                        month2 = (BeginTime.AddMonths(1).AddDays(-1) - BeginTime).Days;

                                    }
                                    else
                                    {
                                        bll_Model.Id = Guid.NewGuid().ToString();
                                        bll_Model.BeginDate = BeginTime;
                                        bll_Model.endDate = BeginTime.AddMonths(1).AddDays(-1).ToDateTime235959();
                                        bll_Model.TaskNO = "T" + DateTime.Now.Year + DateTime.Now.Month.ToString("00") + DateTime.Now.Day.ToString("00") + (TaskNum + 1).ToString("000000");
                                        Connection2.Insert(bll_Model);
                                        TaskNum++;

                                        bll_Model.Id = Guid.NewGuid().ToString();
                                        bll_Model.BeginDate = BeginTime;
                                        bll_Model.endDate = BeginTime.AddMonths(1).AddDays(-1).ToDateTime235959();
                                        bll_Model.TaskNO = "T" + DateTime.Now.Year + DateTime.Now.Month.ToString("00") + DateTime.Now.Day.ToString("00") + (TaskNum + 1).ToString("000000");
                                        Connection2.Insert(bll_Model);
                                        TaskNum++;
                                        month2 = (BeginTime.AddMonths(1).AddDays(-1) - BeginTime).Days;
                                    }


                                    BeginTime = BeginTime.AddMonths(1);
                                    j = j + month2 + 1;
                                }
                                break;
                            // Three times monthly. With date control and a start on the 1st, the
                            // three ranges are days 1–10, 11–21, and 22 to the month's end.
                            // BeginTime moves 10 days, then 11, and the third range's end is
                            // computed from BeginTime moved back 21 days, which is the period
                            // start.
                            case "3次/月，默认间隔10天":
                                int month3 = 0;
                                for (int j = 0; j <= ts.Days;)
                                {
                                    if (rd["IsControlDate"].ToString() == "1")
                                    {
                                        //===准备一
                                        bll_Model.Id = Guid.NewGuid().ToString();
                                        bll_Model.BeginDate = BeginTime;
                                        bll_Model.endDate = BeginTime.AddDays(9).ToDateTime235959();
                                        bll_Model.TaskNO = "T" + DateTime.Now.Year + DateTime.Now.Month.ToString("00") + DateTime.Now.Day.ToString("00") + (TaskNum + 1).ToString("000000");
                                        Connection2.Insert(bll_Model);
                                        TaskNum++;
                                        BeginTime = BeginTime.AddDays(10);
                                        //===准备二
                                        bll_Model.Id = Guid.NewGuid().ToString();
                                        bll_Model.BeginDate = BeginTime;
                                        bll_Model.endDate = BeginTime.AddDays(10).ToDateTime235959();
                                        bll_Model.TaskNO = "T" + DateTime.Now.Year + DateTime.Now.Month.ToString("00") + DateTime.Now.Day.ToString("00") + (TaskNum + 1).ToString("000000");
                                        Connection2.Insert(bll_Model);
                                        TaskNum++;
                                        BeginTime = BeginTime.AddDays(11);
                                        //===准备三
                                        bll_Model.Id = Guid.NewGuid().ToString();
                                        bll_Model.BeginDate = BeginTime;
                                        bll_Model.endDate = BeginTime.AddDays(-21).AddMonths(1).AddDays(-1).ToDateTime235959();
                                        bll_Model.TaskNO = "T" + DateTime.Now.Year + DateTime.Now.Month.ToString("00") + DateTime.Now.Day.ToString("00") + (TaskNum + 1).ToString("000000");
                                        Connection2.Insert(bll_Model);
                                        TaskNum++;
                                        //===下一次
                                        BeginTime = BeginTime.AddDays(-21);
                                        month3 = (BeginTime.AddMonths(1).AddDays(-1) - BeginTime).Days;
                                        BeginTime = BeginTime.AddMonths(1);
                                    }
                                    else
                                    {
                                        // Without date control, three copies share the month-long
                                        // period.
                                        bll_Model.Id = Guid.NewGuid().ToString();
                                        bll_Model.BeginDate = BeginTime;
                                        bll_Model.endDate = BeginTime.AddMonths(1).AddDays(-1).ToDateTime235959();
                                        bll_Model.TaskNO = "T" + DateTime.Now.Year + DateTime.Now.Month.ToString("00") + DateTime.Now.Day.ToString("00") + (TaskNum + 1).ToString("000000");
                                        Connection2.Insert(bll_Model);
                                        TaskNum++;
                                        bll_Model.Id = Guid.NewGuid().ToString();
                                        bll_Model.BeginDate = BeginTime;
                                        bll_Model.endDate = BeginTime.AddMonths(1).AddDays(-1).ToDateTime235959();
                                        bll_Model.TaskNO = "T" + DateTime.Now.Year + DateTime.Now.Month.ToString("00") + DateTime.Now.Day.ToString("00") + (TaskNum + 1).ToString("000000");
                                        Connection2.Insert(bll_Model);
                                        TaskNum++;
                                        bll_Model.Id = Guid.NewGuid().ToString();
                                        bll_Model.BeginDate = BeginTime;
                                        bll_Model.endDate = BeginTime.AddMonths(1).AddDays(-1).ToDateTime235959();
                                        bll_Model.TaskNO = "T" + DateTime.Now.Year + DateTime.Now.Month.ToString("00") + DateTime.Now.Day.ToString("00") + (TaskNum + 1).ToString("000000");
                                        Connection2.Insert(bll_Model);
                                        TaskNum++;
                                        //===下一次
                                        month3 = (BeginTime.AddMonths(1).AddDays(-1) - BeginTime).Days;
                                        BeginTime = BeginTime.AddMonths(1);
                                    }

                                    j = j + month3 + 1;
                                }
                                break;
                            // Every two months, looping on dates rather than a day counter. A
                            // BeginTime in an odd month gets a one-month task and an even month a
                            // two-month task, so periods after an odd start pair an even month
                            // with the next odd one. For example, starting in month 1 gives month
                            // 1 alone, then months 2–3, then 4–5.
                            case "1次/2月":
                                int month;
                                int monthIndex = BeginTime.Month;
                                while (BeginTime <= EndTime)
                                {
                                    if (BeginTime > EndTime)
                                        break;
                                    month = 0;
                                    List<int> mlist = new int[] { 1, 3, 5, 7, 9, 11 }.ToList<int>();
                                    if (mlist.Contains(BeginTime.Month))
                                        month = 1;
                                    else
                                        month = 2;
                                    bll_Model.Id = Guid.NewGuid().ToString();
                                    bll_Model.BeginDate = BeginTime;
                                    // Each task ends one day before BeginTime advanced by its one
                                    // or two months.
                                    bll_Model.endDate = BeginTime.AddMonths(month).AddDays(-1).ToDateTime235959();
                                    bll_Model.TaskNO = "T" + DateTime.Now.Year + DateTime.Now.Month.ToString("00") + DateTime.Now.Day.ToString("00") + (TaskNum + 1).ToString("000000");
                                    Connection2.Insert(bll_Model);
                                    TaskNum++;
                                    BeginTime = BeginTime.AddMonths(month);
                                    monthIndex++;
                                }
                                break;
                            // Quarterly: quart is the number of months left in BeginTime's
                            // calendar quarter after its own month, and each task spans quart + 1
                            // months less a day. For example, a start on the 1st of month 5 gives
                            // quart = 1 and a task over months 5–6. The next start is in month 7,
                            // which then covers months 7–9.
                            case "1次/季":
                                int quart;
                                int quartMonth = BeginTime.Month;
                                while (BeginTime <= EndTime)
                                {
                                    if (BeginTime > EndTime)
                                        break;
                                    quart = 0;
                                    if ((BeginTime.Month >= 1) && (BeginTime.Month <= 3))
                                    {
                                        quart = 3 - BeginTime.Month;
                                    }
                                    else if ((BeginTime.Month >= 4) && (BeginTime.Month <= 6))
                                    {
                                        quart = 6 - BeginTime.Month;
                                    }
                                    else if ((BeginTime.Month >= 7) && (BeginTime.Month <= 9))
                                    {
                                        quart = 9 - BeginTime.Month;
                                    }
                                    else if ((BeginTime.Month >= 10) && (BeginTime.Month <= 12))
                                    {
                                        quart = 12 - BeginTime.Month;
                                    }
                                    bll_Model.Id = Guid.NewGuid().ToString();
                                    bll_Model.BeginDate = BeginTime;
                                    // With BeginTime on the 1st, this end is the last day of the
                                    // calendar quarter. A later day of the month shifts the end by
                                    // the same number of days into the next quarter.
                                    bll_Model.endDate = BeginTime.AddMonths(quart + 1).AddDays(-1).ToDateTime235959();
                                    bll_Model.TaskNO = "T" + DateTime.Now.Year + DateTime.Now.Month.ToString("00") + DateTime.Now.Day.ToString("00") + (TaskNum + 1).ToString("000000");
                                    Connection2.Insert(bll_Model);
                                    TaskNum++;
                                    BeginTime = BeginTime.AddMonths(quart + 1);
                                    quartMonth = quartMonth + quart + 1;
                                }
                                break;
                            // Twice per quarter. FirstTime is the 15th of the quarter's middle
                            // month, parsed from a "year-MM-15" string. A BeginTime before it gets
                            // two tasks split at FirstTime; a later BeginTime gets one task to the
                            // end of the quarter span.
                            case "2次/季，默认间隔45天":
                                int quart2;
                                int quartMonth2 = BeginTime.Month;
                                while (BeginTime <= EndTime)
                                {
                                    if (BeginTime > EndTime)
                                        break;
                                    quart2 = 0;
                                    DateTime FirstTime = BeginTime;
                                    if ((BeginTime.Month >= 1) && (BeginTime.Month <= 3))
                                    {
                                        quart2 = 3 - BeginTime.Month;
                                        FirstTime = Convert.ToDateTime(BeginTime.Year + "-02-15");
                                    }
                                    else if ((BeginTime.Month >= 4) && (BeginTime.Month <= 6))
                                    {
                                        quart2 = 6 - BeginTime.Month;
                                        FirstTime = Convert.ToDateTime(BeginTime.Year + "-05-15");
                                    }
                                    else if ((BeginTime.Month >= 7) && (BeginTime.Month <= 9))
                                    {
                                        quart2 = 9 - BeginTime.Month;
                                        FirstTime = Convert.ToDateTime(BeginTime.Year + "-08-15");
                                    }
                                    else if ((BeginTime.Month >= 10) && (BeginTime.Month <= 12))
                                    {
                                        quart2 = 12 - BeginTime.Month;
                                        FirstTime = Convert.ToDateTime(BeginTime.Year + "-11-15");
                                    }
                                    // For example, a start on the 1st of month 4 gives FirstTime
                                    // as the 15th of month 5. The tasks run from day 1 of month 4
                                    // to day 14 of month 5, and from day 15 of month 5 to the last
                                    // day of month 6. The next pass starts in month 7.
                                    if (BeginTime < FirstTime)
                                    {
                                        bll_Model.Id = Guid.NewGuid().ToString();
                                        bll_Model.BeginDate = BeginTime;
                                        bll_Model.endDate = FirstTime.AddDays(-1).ToDateTime235959();
                                        bll_Model.TaskNO = "T" + DateTime.Now.Year + DateTime.Now.Month.ToString("00") + DateTime.Now.Day.ToString("00") + (TaskNum + 1).ToString("000000");
                                        Connection2.Insert(bll_Model);
                                        TaskNum++;
                                        bll_Model.Id = Guid.NewGuid().ToString();
                                        bll_Model.BeginDate = FirstTime;
                                        // The second task's end is counted from BeginTime, not
                                        // FirstTime, so both branches end the quarter span on the
                                        // same day.
                                        bll_Model.endDate = BeginTime.AddMonths(quart2 + 1).AddDays(-1).ToDateTime235959();
                                        bll_Model.TaskNO = "T" + DateTime.Now.Year + DateTime.Now.Month.ToString("00") + DateTime.Now.Day.ToString("00") + (TaskNum + 1).ToString("000000");
                                        Connection2.Insert(bll_Model);
                                        TaskNum++;
                                        BeginTime = BeginTime.AddMonths(quart2 + 1);
                                    }
                                    else
                                    {
                                        bll_Model.Id = Guid.NewGuid().ToString();
                                        bll_Model.BeginDate = BeginTime;
                                        bll_Model.endDate = BeginTime.AddMonths(quart2 + 1).AddDays(-1).ToDateTime235959();
                                        bll_Model.TaskNO = "T" + DateTime.Now.Year + DateTime.Now.Month.ToString("00") + DateTime.Now.Day.ToString("00") + (TaskNum + 1).ToString("000000");
                                        Connection2.Insert(bll_Model);
                                        TaskNum++;
                                        BeginTime = BeginTime.AddMonths(quart2 + 1);
                                    }
                                    quartMonth2 = quartMonth2 + quart2 + 1;
                                }
                                break;
                            // Half-yearly: a single task, not a loop, from BeginTime to June 30 or
                            // December 31 of BeginTime's year, whatever EndTime is.
                            case "1次/半年":
                                bll_Model.Id = Guid.NewGuid().ToString();
                                bll_Model.BeginDate = BeginTime;
                                if (BeginTime.Month < 7)
                                    bll_Model.endDate = Convert.ToDateTime(BeginTime.Year + "-06-30").ToDateTime235959();
                                else
                                    bll_Model.endDate = Convert.ToDateTime(BeginTime.Year + "-12-31").ToDateTime235959();
                                bll_Model.TaskNO = "T" + DateTime.Now.Year + DateTime.Now.Month.ToString("00") + DateTime.Now.Day.ToString("00") + (TaskNum + 1).ToString("000000");
                                Connection2.Insert(bll_Model);
                                TaskNum++;
                                break;
                            // Yearly: one task from BeginTime to December 31 of its year, also
                            // independent of EndTime.
                            case "1次/1年":
                                bll_Model.Id = Guid.NewGuid().ToString();
                                bll_Model.BeginDate = BeginTime;
                                bll_Model.endDate = Convert.ToDateTime(BeginTime.Year + "-12-31").ToDateTime235959();
                                bll_Model.TaskNO = "T" + DateTime.Now.Year + DateTime.Now.Month.ToString("00") + DateTime.Now.Day.ToString("00") + (TaskNum + 1).ToString("000000");
                                Connection2.Insert(bll_Model);
                                TaskNum++;
                                break;
                        }
                    }
            }
            // TaskNum also holds counters read from existing task numbers, so it can be positive
            // even when this run inserted nothing. It is zero only if no community had a task this
            // year and nothing was inserted.
            if (TaskNum > 0)
            {
                ELBELIA.BLL.Qm.Bll_Tb_Qm_TaskProduce bll_Produce = new Bll_Tb_Qm_TaskProduce();
                ELBELIA.Model.Qm.Tb_Qm_TaskProduce produce = new ELBELIA.Model.Qm.Tb_Qm_TaskProduce();
                produce.Id = Guid.NewGuid().ToString();
                produce.AddPId = Bp.LoginUserCode;
                // The window runs from one second before the run began to one second after now, so
                // it covers every AddDate set during generation.
                produce.AddTimeBegin = adddate.AddSeconds(-1);
                produce.AddTimeEnd = DateTime.Now.AddSeconds(1);
                produce.BeginTime = StartTime;
                produce.EndTime = EndTime;
                ELBELIA.DBUtility.DbHelperSQLP dbhelp = new DbHelperSQLP(PubConstant.PrivateConnectionString);
                // Counts rows by AddDate in that window on the PrivateConnectionString database,
                // with no filter on user or community, so rows added by any other writer in the
                // same seconds are counted too. The two times enter the SQL as DateTime text in
                // the current culture's format.
                DataTable dt = dbhelp.Query(@" SELECT count(*) FROM dbo.Tb_qm_Task where adddate >'" + produce.AddTimeBegin + "' and adddate < '" + produce.AddTimeEnd + @"' ").Tables[0];
                // The stored TaskNum is this count, not the serial counter above.
                produce.TaskNum = Convert.ToInt32(dt.Rows[0][0].ToString());
                IDbConnection conn = new SqlConnection(Bp.LoginSQLConnStr);
                // The summary record is inserted through a fresh connection on the login database.
                conn.Insert(produce);
            }
            // Msg is never assigned in this method, so the caller gets back its initial value.
            return Msg;
        }
    }
}

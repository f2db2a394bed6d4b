/*
 * Builds quality-check tasks for a plan row by expanding its date range into task periods and
 * writing each one as a Tb_Qm_Task row. The check-standard ids are joined into an SQL IN list, and
 * the matching communities are read from Tb_HSPR_Community. For each community, the standard
 * detail rows tied to its points are read, and the frequency label of each row chooses how
 * BeginDate to EndDate is cut into periods. One task object and the running TaskNo counter are
 * shared by every insert. After a community's standards are handled, a Tb_Qm_TaskProduce row
 * records how many tasks that community got within the run's time window.
 */
using System;
using System.Linq;
using System.Data.SqlClient;
using System.Data;
using ELBELIA.BLL.Qm;
using ELBELIA.DBUtility;
using ELBELIA.Model.Qm;
using ELBELIA.Model;

using System.Collections;
using Common;
using Newtonsoft.Json;
using RuleDataAchieve;


namespace Libraries
{
    /// <summary>
    /// 品质系统  这个文件是逻辑处理层
    /// 主要生成品质自动检查
    /// </summary>
    public partial class CsQuality : Libraries.PubInfo
    {

        /// <summary>
        /// 生成质量检查任务
        /// </summary>
        /// <param name="Row">标准计划中一行的属性</param>
        public string BuildTaskByCondition(DataRow Row)
        {
           
            // Captured once, before any insert. Less one second, it becomes the start of the
            // window used to count each community's new tasks. Because it is not renewed per
            // community, the window for every community reaches back to the start of this method.
            DateTime addTimeBegin = DateTime.Now;

            // Both dates arrive as text and go through Convert.ToDateTime, so an empty or
            // unparseable value throws before any query runs. BeginTime is the start of the first
            // task in every frequency case, including the half-year and yearly ones.
            DateTime BeginTime = Convert.ToDateTime(Row["BeginDate"].ToString());   //生成检查类型的开始时间
            DateTime EndDate = Convert.ToDateTime(Row["EndDate"].ToString());//生成检查类型的截止时间

            // Passed through AppGlobal.ChkStr into the IN list of the community query, so it may
            // name several communities. Each community that matches and is not deleted gets its
            // own set of tasks.
            string CommunityCode = Row["ItemCode"].ToString();//小区ID
            // Copied unchanged onto every task this call inserts, for all communities and
            // standards.
            string tastType = Row["TaskType"].ToString();//计划的检查类型（复查与抽查）
            string quaId = Row["ObjectId"].ToString();   //计划的质量检查分类
            // Kept as text here and converted with Convert.ToDecimal when the first task is filled
            // in. Non-numeric text therefore throws before the first insert of the first matching
            // standard.
            string Percent = Row["PointCoverage"].ToString();//覆盖率
            string Fen = Row["Point"].ToString();//扣分
            string roleId = Row["RoleCode"].ToString();// 角色Code
            
            Bll_Tb_Qm_Task tBLL = new Bll_Tb_Qm_Task();
            string returnMes = "";//存放生成后的信息
            // Running sequence number shared by all inserts. Before each standard row is handled
            // it is reloaded from the latest task of the community, and it goes up by one after
            // every insert. It is not reset between communities.
            int TaskNo = 0;

            // Collects the standard ids as a quoted, comma-led list for the SQL IN clause. Single
            // quotes inside an id are doubled so the literal stays closed.
            string stanIds = "";
            // A leading, trailing or doubled '|' yields empty entries, and the IsNullOrEmpty check
            // drops them.
            string[] quaIds = quaId.Split('|');//质量检查分类
            foreach (string quaidOne in quaIds)//循环质量检查分类（客户，工安，水电，公区等
            {
                if(!string.IsNullOrEmpty(quaidOne))
                    stanIds += ",'"+quaidOne.Replace("'", "''")+"'";
            }
            // Drops the leading comma, so "a|b" becomes ",'a','b'" and then "'a','b'". If no id is
            // left, stanIds is empty and Substring(1, -1) throws ArgumentOutOfRangeException.
            stanIds = stanIds.Substring(1,stanIds.Length-1);
            

            //查找要生成计划的小区
          
            string ProWhere = "SELECT * FROM dbo.Tb_HSPR_Community WHERE ISNULL(isdelete,'0') ='0' and CommId In (" + AppGlobal.ChkStr(CommunityCode) + ") ";
            // Runs on PrivateConnectionString and returns one row per matching community whose
            // isdelete is null or '0'. CommID and CommName from each row are written onto that
            // community's tasks.
            DataTable ProBuildDt = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).Query(ProWhere).Tables[0];
            foreach (DataRow RowPro in ProBuildDt.Rows)//循环要生成任务的小区
            {
                //目前需要根据第一个小区的规则确定检查部位的任务数量，因为检查类型的创建是根据小区规则来的
                string sts = "SELECT s.*,sd.*,dic.Name,lev.CheckRoleId FROM dbo.Tb_Qm_Standard s" +
                                "	LEFT JOIN dbo.Tb_Qm_StandardDetail sd ON s.Id = sd.StanId" +
		                        "	LEFT JOIN dbo.Tb_Qm_TaskLevel lev ON lev.Id = sd.TaskLevelId " +
                                    "	LEFT JOIN dbo.Tb_QM_Dictionary dic ON dic.id = sd.CheckFrequency" +
                                    "	WHERE ISNULL( s.IsDelete,'0') = '0' AND  ISNULL( sd.IsDelete,'0') = '0' and s.IsUse=1" +
                                    "	AND s.Id IN (" +
                                    "        SELECT de.StandardId FROM dbo.Tb_Qm_ObjectDetail de WHERE de.[ObjId] IN(" +
                                    "        SELECT O.Id FROM  dbo.Tb_Qm_Object O WHERE o.Id IN   (" +
                                    "        SELECT PO.ObjId  FROM  dbo.Tb_Qm_PointObject PO  " +
                                    "        WHERE PO.PointId IN("+
                                    "        SELECT P.Id FROM dbo.Tb_Qm_Point P" +
                                    "         WHERE p.ProjectCode like '%" + RowPro["CommID"].ToString().Replace("'", "''") + "%'" +
                                    "    ) AND ISNULL( PO.IsDelete,'0') = '0' )  AND ISNULL( O.IsDelete,'0') = '0' ) AND ISNULL( de.IsDelete,'0') = '0' )" +
                                    "    AND s.id IN ("+stanIds+")";
                // Every Insert for this community goes through this connection, which is built
                // from Bp.LoginSQLConnStr, while all reads here use PrivateConnectionString. A new
                // connection object is created for each community.
                IDbConnection dgfd = new SqlConnection(Bp.LoginSQLConnStr);
                // Returns one row per standard detail of an in-use, undeleted standard whose id is
                // in stanIds and which is linked through ObjectDetail, Object and PointObject to a
                // point whose ProjectCode contains this community's id. The left joins add the
                // task level's CheckRoleId and the dictionary Name, which is the frequency label.
                DataSet StsDt = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).Query(sts);
              
                // When no standard matches this community, nothing is inserted for it and no
                // produce record is written.
                if (StsDt.Tables.Count > 0 && StsDt.Tables[0].Rows.Count > 0)
                {
                    // Each row is one standard detail, so a standard with several details gets one
                    // full set of tasks per detail.
                    foreach (DataRow StsRow in StsDt.Tables[0].Rows)
                    {
                                               
                        //根据创建类型规则，取最大的一次生成的最大编号
                        DataTable taskDt = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).Query(" SELECT TOP 1 ISNULL( SUBSTRING(TaskNO,10,6),0)  FROM dbo.Tb_Qm_Task where ItemCode='" + RowPro["CommID"].ToString().Replace("'", "''") + "' ORDER BY adddate DESC ").Tables[0];
                        // TaskNO is "T", then a four-digit year, two-digit month, two-digit day,
                        // then the sequence. SUBSTRING(TaskNO,10,6) therefore takes the six
                        // sequence digits: "000123" gives 123, and the next task is numbered 124.
                        // If the community has no task yet, TaskNo keeps whatever value it already
                        // held.
                        if (taskDt.Rows.Count > 0)
                            TaskNo = AppGlobal.StrToInt(taskDt.Rows[0][0].ToString());
                        

                        // This object is filled once per standard row and inserted over and over.
                        // Each insert changes only Id, TaskNO and the dates, and every other field
                        // carries over to the next insert.
                        Tb_Qm_Task task = new Tb_Qm_Task();
                        task.AddPId = Bp.LoginUserCode;
                        task.AddDate = DateTime.Now;
                        task.TaskType = tastType;
                        task.TaskStatus = "未开始";
                        // These come from the standard and its detail. When a left join finds no
                        // match, the column is DBNull and ToString() gives an empty string.
                        task.TaskLevelId = StsRow["TaskLevelId"].ToString();
                        task.StanId = StsRow["Id"].ToString();
                        task.Professional = StsRow["Professional"].ToString();
                        task.Type = StsRow["Type"].ToString();
                        task.TypeDescription = StsRow["TypeDescription"].ToString();
                        task.CheckStandard = StsRow["CheckStandard"].ToString();
                        // The community id and name come from the community row, not from the plan
                        // row.
                        task.ItemCode = RowPro["CommID"].ToString();
                        task.ItemName = RowPro["CommName"].ToString();
                        task.CheckWay = StsRow["CheckWay"].ToString();
                        task.Point = Convert.ToDecimal(Fen);
                        task.PointCoverage = Convert.ToDecimal(Percent);
                        task.TaskRoleId = roleId;
                        // Comes from the task-level join, not from the plan's RoleCode, which goes
                        // into TaskRoleId.
                        task.CheckRoleId = StsRow["CheckRoleId"].ToString();

                        // Times.Days counts whole days and drops the time of day. If BeginTime and
                        // EndDate are three days apart, Days is 3 and the day-based loops run for
                        // i = 0 to 3, four passes. If EndDate is earlier, Days is negative and
                        // those loops do not run.
                        TimeSpan Times = EndDate - BeginTime;
                        // The label comes from the dictionary join. There is no default case, so
                        // an unmatched or empty label inserts no task for this standard row.
                        switch (StsRow["Name"].ToString())//根据创建类型生成相应数量的任务
                        {
                            case "1次/天":
                                // One task per calendar day from BeginTime to BeginTime plus
                                // Times.Days. Each task starts on its own day and its end is set
                                // through ToDateTime235959.
                                for (int i = 0; i <= Times.Days; i++)
                                {
                                    task.Id = Guid.NewGuid().ToString();
                                    task.BeginDate = BeginTime.AddDays(i);
                                    task.endDate = BeginTime.AddDays(i).ToDateTime235959();
                                    // The date part uses DateTime.Now, the time of generation, not
                                    // the task's own date. With TaskNo at 41 the suffix is
                                    // "000042". A sequence above 999999 prints more than six
                                    // digits.
                                    task.TaskNO = "T" + DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString("00") + DateTime.Now.Day.ToString("00") + (TaskNo + 1).ToString("000000");
                                    DapperExtensions.DapperExtensions.Insert<Tb_Qm_Task>(dgfd, task);

                                    // The counter goes up only after the insert, so the next
                                    // TaskNO follows the one just written.
                                    TaskNo = TaskNo + 1;
                                }
                                break;
                            case "2次/天"://一天的时间分成2分
                                // Two inserts per day. The second changes only Id and TaskNO, so
                                // both tasks share that day's BeginDate and endDate.
                                for (int i = 0; i <= Times.Days; i++)
                                {
                                    task.Id = Guid.NewGuid().ToString();
                                    task.BeginDate = BeginTime.AddDays(i);
                                    task.endDate = BeginTime.AddDays(i).ToDateTime235959();
                                    task.TaskNO = "T" + DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString("00") + DateTime.Now.Day.ToString("00") + (TaskNo + 1).ToString("000000");
                                    DapperExtensions.DapperExtensions.Insert<Tb_Qm_Task>(dgfd, task);

                                    TaskNo = TaskNo + 1;


                                    //第二个任务部分
                                    task.Id = Guid.NewGuid().ToString();
                                    // The number is built after the counter step, so the two tasks
                                    // of a day get consecutive sequences.
                                    task.TaskNO = "T" + DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString("00") + DateTime.Now.Day.ToString("00") + (TaskNo + 1).ToString("000000");

                                    DapperExtensions.DapperExtensions.Insert<Tb_Qm_Task>(dgfd, task);
                                    TaskNo = TaskNo + 1;
                                }
                                break;

                            case "3次/天":

                                // Three inserts per day, numbered consecutively. As in the
                                // twice-daily case, all three share the same begin and end.
                                for (int i = 0; i <= Times.Days; i++)
                                {
                                    task.Id = Guid.NewGuid().ToString();
                                    task.BeginDate = BeginTime.AddDays(i);
                                    task.endDate = BeginTime.AddDays(i).ToDateTime235959();
                                    task.TaskNO = "T" + DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString("00") + DateTime.Now.Day.ToString("00") + (TaskNo + 1).ToString("000000");
                                    DapperExtensions.DapperExtensions.Insert<Tb_Qm_Task>(dgfd, task);


                                    TaskNo = TaskNo + 1;


                                    //第二个任务
                                    task.Id = Guid.NewGuid().ToString();
                                    task.TaskNO = "T" + DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString("00") + DateTime.Now.Day.ToString("00") + (TaskNo + 1).ToString("000000");

                                    DapperExtensions.DapperExtensions.Insert<Tb_Qm_Task>(dgfd, task);


                                    TaskNo = TaskNo + 1;

                                    //第三个任务
                                    task.Id = Guid.NewGuid().ToString();
                                    task.TaskNO = "T" + DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString("00") + DateTime.Now.Day.ToString("00") + (TaskNo + 1).ToString("000000");
                                    DapperExtensions.DapperExtensions.Insert<Tb_Qm_Task>(dgfd, task);


                                    TaskNo = TaskNo + 1;
                                }
                                break;

                            case "1次/周":

                                // weekBegin walks from BeginTime to each following Monday, and i
                                // is kept in step with it in days.
                                DateTime weekBegin = BeginTime;
                                for (int i = 0; i <= Times.Days; i++)
                                {
                                    //找到周一
                                    int thatday = 7;
                                    int monday = 1;
                                    // Maps the .NET DayOfWeek, in which Sunday is 0, to a
                                    // Monday-first number from 1 to 7, so that 7 minus it gives
                                    // the days left until Sunday.
                                    switch (weekBegin.DayOfWeek)
                                    {
                                        case DayOfWeek.Monday:
                                            monday = 1;
                                            break;
                                        case DayOfWeek.Tuesday:
                                            monday = 2;
                                            break;
                                        case DayOfWeek.Wednesday:
                                            monday = 3;
                                            break;
                                        case DayOfWeek.Thursday:
                                            monday = 4;
                                            break;
                                        case DayOfWeek.Friday:
                                            monday = 5;
                                            break;
                                        case DayOfWeek.Saturday:
                                            monday = 6;
                                            break;
                                        case DayOfWeek.Sunday:
                                            monday = 7;
                                            break;
                                    }
                                    // The first task runs from the start day through Sunday,
                                    // and each later one runs from Monday through Sunday.
                                    thatday = thatday - monday;//计算出为星期几

                                    task.Id = Guid.NewGuid().ToString();
                                    task.BeginDate = weekBegin;
                                    // For a Wednesday start, monday is 3 and thatday is 4, so the
                                    // task ends on Sunday and weekBegin moves 5 days on to Monday.
                                    // A Monday start gives thatday 6, a full week.
                                    task.endDate = weekBegin.AddDays(thatday).ToDateTime235959();


                                    task.TaskNO = "T" + DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString("00") + DateTime.Now.Day.ToString("00") + (TaskNo + 1).ToString("000000");
                                    DapperExtensions.DapperExtensions.Insert<Tb_Qm_Task>(dgfd, task);

                                    TaskNo = TaskNo + 1;
                                    weekBegin = weekBegin.AddDays(thatday + 1);
                                    // Adding thatday plus the loop's own ++ advances i by the
                                    // same number of days as the weekBegin step.
                                    i = i + thatday;
                                }
                                break;
                            case "2次/周"://一个星期分成2份

                                // Each pass handles one week. The first pass may cover only part
                                // of a week, depending on the start day, and later passes start on
                                // a Monday.
                                DateTime twoWeekBegin = BeginTime;
                                for (int i = 0; i <= Times.Days; i++)
                                {
                                    //分为1-3   3-7.

                                    if (i == 0)
                                    {
                                        int two = 1;
                                        // Same Monday-first numbering from 1 to 7 as the weekly
                                        // case. two is the position of the start day within its
                                        // week.
                                        switch (twoWeekBegin.DayOfWeek)//取第一天已经过去几天 从a-b
                                        {
                                            case DayOfWeek.Monday:
                                                two = 1;
                                                break;
                                            case DayOfWeek.Tuesday:
                                                two = 2;
                                                break;
                                            case DayOfWeek.Wednesday:
                                                two = 3;
                                                break;
                                            case DayOfWeek.Thursday:
                                                two = 4;
                                                break;
                                            case DayOfWeek.Friday:
                                                two = 5;
                                                break;
                                            case DayOfWeek.Saturday:
                                                two = 6;
                                                break;
                                            case DayOfWeek.Sunday:
                                                two = 7;
                                                break;
                                        }

                                        //两个一周，A-------B--c--d---e----f--g,  a-->c=1 d-e-f--g  

                                        if (two <= 3)//c-f前第一天在3天内的情况
                                        {
                                            // Start day Monday to Wednesday: the first task runs
                                            // through Wednesday and the second from Thursday for
                                            // three more days, which ends on Sunday. For a Tuesday
                                            // start, two is 2: the first task ends one day later
                                            // on Wednesday, the begin moves 2 days to Thursday,
                                            // that task ends 3 days on on Sunday, and adding 4
                                            // reaches the next Monday.
                                            task.Id = Guid.NewGuid().ToString();
                                            task.BeginDate = twoWeekBegin;
                                            task.endDate = twoWeekBegin.AddDays(3 - two);
                                            task.TaskNO = "T" + DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString() + DateTime.Now.Day.ToString() + (TaskNo + 1).ToString("00000");


                                            DapperExtensions.DapperExtensions.Insert<Tb_Qm_Task>(dgfd, task);

                                            TaskNo = TaskNo + 1;

                                            twoWeekBegin = twoWeekBegin.AddDays(4 - two);

                                            task.Id = Guid.NewGuid().ToString();
                                            task.BeginDate = twoWeekBegin;
                                            task.endDate = twoWeekBegin.AddDays(3);


                                            task.TaskNO = "T" + DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString() + DateTime.Now.Day.ToString() + (TaskNo + 1).ToString("00000");

                                            DapperExtensions.DapperExtensions.Insert<Tb_Qm_Task>(dgfd, task);


                                            TaskNo = TaskNo + 1;

                                            twoWeekBegin = twoWeekBegin.AddDays(4);
                                        }
                                        else
                                        {
                                            // Start day Thursday to Sunday: a single task runs to
                                            // Sunday, and 8 - two moves to the next Monday. For a
                                            // Friday start, two is 5, the task ends 2 days on, and
                                            // the begin moves 3 days to Monday.
                                            task.Id = Guid.NewGuid().ToString();
                                            task.BeginDate = twoWeekBegin;
                                            task.endDate = twoWeekBegin.AddDays(7 - two);

                                            task.TaskNO = "T" + DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString() + DateTime.Now.Day.ToString() + (TaskNo + 1).ToString("00000");
                                            DapperExtensions.DapperExtensions.Insert<Tb_Qm_Task>(dgfd, task);

                                            TaskNo = TaskNo + 1;


                                            twoWeekBegin = twoWeekBegin.AddDays(8 - two);
                                        }
                                    }
                                    else
                                    {
                                        // Later passes begin on a Monday. The first task runs
                                        // Monday to Wednesday, the begin moves 3 days to Thursday,
                                        // the second task runs Thursday to Sunday, and adding 4
                                        // moves on to the next Monday.
                                        task.Id = Guid.NewGuid().ToString();
                                        task.BeginDate = twoWeekBegin;
                                        task.endDate = twoWeekBegin.AddDays(2).ToDateTime235959();


                                        task.TaskNO = "T" + DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString("00") + DateTime.Now.Day.ToString("00") + (TaskNo + 1).ToString("000000");
                                        DapperExtensions.DapperExtensions.Insert<Tb_Qm_Task>(dgfd, task);


                                        TaskNo = TaskNo + 1;

                                        twoWeekBegin = twoWeekBegin.AddDays(3);

                                        task.Id = Guid.NewGuid().ToString();
                                        task.BeginDate = twoWeekBegin;
                                        task.endDate = twoWeekBegin.AddDays(3);

                                        task.TaskNO = "T" + DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString("00") + DateTime.Now.Day.ToString("00") + (TaskNo + 1).ToString("000000");
                                        DapperExtensions.DapperExtensions.Insert<Tb_Qm_Task>(dgfd, task);


                                        TaskNo = TaskNo + 1;
                                        twoWeekBegin = twoWeekBegin.AddDays(4);
                                    }
                                    // Together with the loop's own ++, i advances 7 per pass
                                    // whatever the first pass covered. The loop is bounded by
                                    // Times.Days, not by EndDate, so the last pass still writes
                                    // its full set of tasks, whose dates may run past EndDate.
                                    i = i + 6;
                                }

                                break;
                            case "3次/周":

                                // Works like the twice-weekly case but cuts each week into three
                                // tasks. The first pass again depends on the start day.
                                DateTime threeWeekBegin = BeginTime;
                                //i为天数(0--总天数)
                                for (int i = 0; i <= Times.Days; i++)
                                {
                                    //分为1-3   3-7.  

                                    if (i == 0)
                                    {
                                        //一周分3份.

                                        int two = 1;
                                        // Same Monday-first numbering from 1 to 7 as the other
                                        // weekly cases.
                                        switch (threeWeekBegin.DayOfWeek)//取第一天已经过去几天 从a-b
                                        {
                                            case DayOfWeek.Monday:
                                                two = 1;
                                                break;
                                            case DayOfWeek.Tuesday:
                                                two = 2;
                                                break;
                                            case DayOfWeek.Wednesday:
                                                two = 3;
                                                break;
                                            case DayOfWeek.Thursday:
                                                two = 4;
                                                break;
                                            case DayOfWeek.Friday:
                                                two = 5;
                                                break;
                                            case DayOfWeek.Saturday:
                                                two = 6;
                                                break;
                                            case DayOfWeek.Sunday:
                                                two = 7;
                                                break;
                                        }

                                        //两个一周，A-------B--c--d---e----f--g,  a-->c=1 d-e-f--g  c-e e-g 分开

                                        if (two <= 2)//c-e前第一天在2天内的情况
                                        {
                                            // Start day Monday or Tuesday: the first task runs
                                            // through Tuesday, the begin moves to Wednesday, and
                                            // the second task runs Wednesday to Friday before the
                                            // third is written from the following day.
                                            task.Id = Guid.NewGuid().ToString();
                                            task.BeginDate = threeWeekBegin;
                                            task.endDate = threeWeekBegin.AddDays(2 - two);
                                            task.TaskNO = "T" + DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString() + DateTime.Now.Day.ToString() + (TaskNo + 1).ToString("00000");


                                            DapperExtensions.DapperExtensions.Insert<Tb_Qm_Task>(dgfd, task);

                                            TaskNo = TaskNo + 1;

                                            threeWeekBegin = threeWeekBegin.AddDays(3 - two);

                                            task.Id = Guid.NewGuid().ToString();
                                            task.BeginDate = threeWeekBegin;
                                            task.endDate = threeWeekBegin.AddDays(2);


                                            task.TaskNO = "T" + DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString() + DateTime.Now.Day.ToString() + (TaskNo + 1).ToString("00000");

                                            DapperExtensions.DapperExtensions.Insert<Tb_Qm_Task>(dgfd, task);


                                            TaskNo = TaskNo + 1;

                                            threeWeekBegin = threeWeekBegin.AddDays(3);

                                            task.Id = Guid.NewGuid().ToString();
                                            task.BeginDate = threeWeekBegin;
                                            task.endDate = threeWeekBegin.AddDays(3);


                                            task.TaskNO = "T" + DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString() + DateTime.Now.Day.ToString() + (TaskNo + 1).ToString("00000");

                                            DapperExtensions.DapperExtensions.Insert<Tb_Qm_Task>(dgfd, task);


                                            TaskNo = TaskNo + 1;

                                            threeWeekBegin = threeWeekBegin.AddDays(4);

                                        }
                                        else if (two > 2 && two <= 4)
                                        {
                                            // Start day Wednesday or Thursday: the first task ends
                                            // on Thursday and the second begins on Friday. For a
                                            // Wednesday start, two is 3: the task ends 1 day on,
                                            // the begin moves 2 days to Friday, the second task
                                            // ends 3 days later on Monday, and the next pass
                                            // begins on that Monday.
                                            task.Id = Guid.NewGuid().ToString();
                                            task.BeginDate = threeWeekBegin;
                                            task.endDate = threeWeekBegin.AddDays(4 - two);
                                            task.TaskNO = "T" + DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString() + DateTime.Now.Day.ToString() + (TaskNo + 1).ToString("00000");


                                            DapperExtensions.DapperExtensions.Insert<Tb_Qm_Task>(dgfd, task);

                                            TaskNo = TaskNo + 1;

                                            threeWeekBegin = threeWeekBegin.AddDays(5 - two);

                                            task.Id = Guid.NewGuid().ToString();
                                            task.BeginDate = threeWeekBegin;
                                            task.endDate = threeWeekBegin.AddDays(3);


                                            task.TaskNO = "T" + DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString() + DateTime.Now.Day.ToString() + (TaskNo + 1).ToString("00000");

                                            DapperExtensions.DapperExtensions.Insert<Tb_Qm_Task>(dgfd, task);


                                            TaskNo = TaskNo + 1;

                                            threeWeekBegin = threeWeekBegin.AddDays(3);

                                        }
                                        else if (two > 4)
                                        {
                                            // Start day Friday to Sunday: one task runs to Sunday,
                                            // and 8 - two moves the begin to the next Monday.
                                            task.Id = Guid.NewGuid().ToString();
                                            task.BeginDate = threeWeekBegin;
                                            task.endDate = threeWeekBegin.AddDays(7 - two);
                                            task.TaskNO = "T" + DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString() + DateTime.Now.Day.ToString() + (TaskNo + 1).ToString("00000");


                                            DapperExtensions.DapperExtensions.Insert<Tb_Qm_Task>(dgfd, task);
                                            TaskNo = TaskNo + 1;
                                            threeWeekBegin = threeWeekBegin.AddDays(8 - two);

                                        }
                                    }
                                    else
                                    {
                                        // Later passes begin on a Monday. The three tasks begin on
                                        // Monday, Wednesday and Friday and end 2, 2 and 3 days
                                        // after their starts, so neighbouring tasks share their
                                        // boundary day. The next pass begins on Friday plus 3,
                                        // which is Monday.
                                        task.Id = Guid.NewGuid().ToString();
                                        task.BeginDate = threeWeekBegin;
                                        task.endDate = threeWeekBegin.AddDays(2).ToDateTime235959();


                                        task.TaskNO = "T" + DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString("00") + DateTime.Now.Day.ToString("00") + (TaskNo + 1).ToString("000000");
                                        DapperExtensions.DapperExtensions.Insert<Tb_Qm_Task>(dgfd, task);


                                        TaskNo = TaskNo + 1;

                                        threeWeekBegin = threeWeekBegin.AddDays(2);

                                        task.Id = Guid.NewGuid().ToString();
                                        task.BeginDate = threeWeekBegin;
                                        task.endDate = threeWeekBegin.AddDays(2).ToDateTime235959();

                                        task.TaskNO = "T" + DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString("00") + DateTime.Now.Day.ToString("00") + (TaskNo + 1).ToString("000000");
                                        DapperExtensions.DapperExtensions.Insert<Tb_Qm_Task>(dgfd, task);


                                        TaskNo = TaskNo + 1;

                                        threeWeekBegin = threeWeekBegin.AddDays(2);


                                        task.Id = Guid.NewGuid().ToString();
                                        task.BeginDate = threeWeekBegin;

                                        task.endDate = threeWeekBegin.AddDays(3).ToDateTime235959();

                                        task.TaskNO = "T" + DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString("00") + DateTime.Now.Day.ToString("00") + (TaskNo + 1).ToString("000000");
                                        DapperExtensions.DapperExtensions.Insert<Tb_Qm_Task>(dgfd, task);


                                        TaskNo = TaskNo + 1;

                                        threeWeekBegin = threeWeekBegin.AddDays(3);

                                    }
                                    // Gives the same 7-day step per pass as the twice-weekly case.
                                    i = i + 6;
                                }

                                break;
                            case "1次/月":
                                // monthBegin moves one calendar month per pass, keeping the day of
                                // month of BeginTime.
                                DateTime monthBegin = BeginTime;
                                for (int i = 0; i <= Times.Days; i++)
                                {
                                    task.Id = Guid.NewGuid().ToString();
                                    task.BeginDate = monthBegin;
                                    // The end is the day before the same day next month. A start
                                    // on the 10th ends on the 9th of the next month, and a start
                                    // on the 1st ends on the last day of its own month.
                                    task.endDate = monthBegin.AddMonths(1).AddDays(-1).ToDateTime235959();

                                    task.TaskNO = "T" + DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString("00") + DateTime.Now.Day.ToString("00") + (TaskNo + 1).ToString("000000");
                                    DapperExtensions.DapperExtensions.Insert<Tb_Qm_Task>(dgfd, task);


                                    TaskNo = TaskNo + 1;

                                    // i is advanced by the day span of the month just generated, so
                                    // the loop stops once the counted days pass Times.Days.
                                    i = i + (monthBegin.AddMonths(1).AddDays(-1) - monthBegin).Days;
                                    monthBegin = monthBegin.AddMonths(1);
                                }

                                break;
                            case "2次/月"://一个月分2份

                                // Each pass covers one month span from halfMonthBegin and writes
                                // two tasks.
                                DateTime halfMonthBegin = BeginTime;
                                for (int i = 0; i <= Times.Days; i++)
                                {
                                    task.Id = Guid.NewGuid().ToString();
                                    task.BeginDate = halfMonthBegin;
                                    // The first task runs 14 days past its start, 15 calendar days
                                    // in all. The second begins on that same end day and runs to
                                    // the day before the same day next month. For a start on the
                                    // 1st of a 30-day month, the tasks run from the 1st to the
                                    // 15th and from the 15th to the 30th.
                                    task.endDate = halfMonthBegin.AddDays(14).ToDateTime235959();

                                    task.TaskNO = "T" + DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString("00") + DateTime.Now.Day.ToString("00") + (TaskNo + 1).ToString("000000");
                                    DapperExtensions.DapperExtensions.Insert<Tb_Qm_Task>(dgfd, task);


                                    TaskNo = TaskNo + 1;

                                    task.Id = Guid.NewGuid().ToString();
                                    task.BeginDate = halfMonthBegin.AddDays(14);
                                    task.endDate = halfMonthBegin.AddMonths(1).AddDays(-1).ToDateTime235959();

                                    task.TaskNO = "T" + DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString("00") + DateTime.Now.Day.ToString("00") + (TaskNo + 1).ToString("000000");
                                    DapperExtensions.DapperExtensions.Insert<Tb_Qm_Task>(dgfd, task);


                                    TaskNo = TaskNo + 1;

                                    // i moves by the day span of this month, as in the monthly
                                    // case, so the number of passes follows the number of months
                                    // in the range.
                                    i = i + (halfMonthBegin.AddMonths(1).AddDays(-1) - halfMonthBegin).Days;
                                    halfMonthBegin = halfMonthBegin.AddMonths(1);
                                }
                                break;
                            case "3次/月"://一个月分3份,最后一天取最大的一份

                                // Each pass splits one month span into three tasks. The last task
                                // takes whatever days remain, so it is the longest in a 31-day
                                // month.
                                DateTime thirdMonthBegin = BeginTime;
                                for (int i = 0; i <= Times.Days; i++)
                                {
                                    task.Id = Guid.NewGuid().ToString();
                                    task.BeginDate = thirdMonthBegin;
                                    // For a start on the 1st of a 31-day month: the first task
                                    // runs from the 1st to the 10th, then the begin moves 10 days
                                    // on to the 11th. The second task runs from the 11th to the
                                    // 21st, then the begin moves 11 days on to the 22nd, and the
                                    // third task runs from the 22nd to the 31st.
                                    task.endDate = thirdMonthBegin.AddDays(9).ToDateTime235959();
                                    task.TaskNO = "T" + DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString("00") + DateTime.Now.Day.ToString("00") + (TaskNo + 1).ToString("000000");
                                    DapperExtensions.DapperExtensions.Insert<Tb_Qm_Task>(dgfd, task);


                                    TaskNo = TaskNo + 1;

                                    thirdMonthBegin = thirdMonthBegin.AddDays(10);

                                    task.Id = Guid.NewGuid().ToString();
                                    task.BeginDate = thirdMonthBegin;
                                    task.endDate = thirdMonthBegin.AddDays(10).ToDateTime235959();

                                    task.TaskNO = "T" + DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString("00") + DateTime.Now.Day.ToString("00") + (TaskNo + 1).ToString("000000");
                                    DapperExtensions.DapperExtensions.Insert<Tb_Qm_Task>(dgfd, task);


                                    TaskNo = TaskNo + 1;

                                    thirdMonthBegin = thirdMonthBegin.AddDays(11);

                                    task.Id = Guid.NewGuid().ToString();
                                    task.BeginDate = thirdMonthBegin;
                                    // Taking back the 21 days recovers the pass's first day before
                                    // AddMonths, so the third task ends on the day before that
                                    // same day next month.
                                    task.endDate = thirdMonthBegin.AddDays(-21).AddMonths(1).AddDays(-1).ToDateTime235959();

                                    task.TaskNO = "T" + DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString("00") + DateTime.Now.Day.ToString("00") + (TaskNo + 1).ToString("000000");
                                    DapperExtensions.DapperExtensions.Insert<Tb_Qm_Task>(dgfd, task);


                                    TaskNo = TaskNo + 1;

                                    // Restoring the pass start lets the day-span step for i and
                                    // the one-month step for the next pass both be measured from
                                    // the same day.
                                    thirdMonthBegin = thirdMonthBegin.AddDays(-21);
                                    i = i + (thirdMonthBegin.AddMonths(1).AddDays(-1) - thirdMonthBegin).Days;
                                    thirdMonthBegin = thirdMonthBegin.AddMonths(1);
                                }


                                break;
                            case "1次/2月":
                                // The loop is bounded by EndDate, not by Times.Days. twoMonthBegin
                                // moves by one or two months per pass.
                                DateTime twoMonthBegin = BeginTime;
                                // The loop runs while the task start is not past EndDate, and
                                // month wraps from 12 back to 1 across a year end.
                                for (int month = BeginTime.Month; twoMonthBegin <= EndDate; month = month % 12 + 1)
                                {
                                    if (twoMonthBegin > EndDate)
                                        break;

                                    // Odd months take one month and even months take two. Starting
                                    // in month 1 gives a task for month 1 alone, then tasks for
                                    // months 2–3, 4–5 and so on. Starting in month 2 gives months
                                    // 2–3 first.
                                    int m =0;//如果开始月不在单月（若开始时间是1月，就加1月，添加一次。若开始时间是2月，就递增2月）
                                    ArrayList a =new ArrayList();
                                    a.Add(1);
                                    a.Add(3);
                                    a.Add(5);
                                    a.Add(7);
                                    a.Add(9);
                                    a.Add(11);
                                    if (a.Contains(twoMonthBegin.Month))
                                        m = 1;
                                    else
                                        m = 2;

                                    task.Id = Guid.NewGuid().ToString();
                                    task.BeginDate = twoMonthBegin;
                                    // The end is the day before the same day m months later. A
                                    // start on the 1st therefore ends on the last day of the month
                                    // before the next begin.
                                    task.endDate = twoMonthBegin.AddMonths(m).AddDays(-1).ToDateTime235959();

                                    task.TaskNO = "T" + DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString("00") + DateTime.Now.Day.ToString("00") + (TaskNo + 1).ToString("000000");
                                    DapperExtensions.DapperExtensions.Insert<Tb_Qm_Task>(dgfd, task);


                                    TaskNo = TaskNo + 1;

                                    twoMonthBegin = twoMonthBegin.AddMonths(m);
                                }
                                break;
                            case "1次/1季":
                                // Bounded by EndDate. Each pass writes one task from quarterBegin
                                // to the end of its quarter span.
                                DateTime quarterBegin = BeginTime;
                                // The loop runs while the task start is not past EndDate, as in
                                // the two-monthly case, so month wraps the same way.
                                for (int month = BeginTime.Month; quarterBegin <= EndDate; month = month % 12 + 1)
                                {
                                    if (quarterBegin > EndDate)
                                        break;

                                    int m =0;
                                    // m counts the months left in the quarter after the current
                                    // one: month 1 gives 2, month 2 gives 1 and month 3 gives 0.
                                    if(month>=1&&month<=3)
                                        m=3-month;
                                    else  if(month>=4&&month<=6)
                                        m=6-month;
                                    else if(month>=7&&month<=9)
                                        m=9-month;
                                    else  if(month>=10&&month<=12)
                                        m=12-month;

                                    task.Id = Guid.NewGuid().ToString();
                                    task.BeginDate = quarterBegin;
                                    // A start on day 1 of month 5 gives m = 1 and a task ending on
                                    // the last day of month 6. If the start is not on the 1st, the
                                    // end is the day before the same day of month in the next
                                    // quarter.
                                    task.endDate = quarterBegin.AddMonths(m + 1).AddDays(-1).ToDateTime235959();

                                    task.TaskNO = "T" + DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString("00") + DateTime.Now.Day.ToString("00") + (TaskNo + 1).ToString("000000");
                                    DapperExtensions.DapperExtensions.Insert<Tb_Qm_Task>(dgfd, task);


                                    TaskNo = TaskNo + 1;

                                    quarterBegin = quarterBegin.AddMonths(m + 1);
                                    // Adding m here, then the loop's step, lands month on the first
                                    // month of the next quarter. From month 5 that is 5 + 1 + 1 =
                                    // 7.
                                    month = month + m;
                                }

                                break;
                            case "2次/1季":
                                // Bounded by EndDate. Each pass covers the rest of a quarter and
                                // splits it at the 15th of the quarter's middle month when the
                                // start comes before that day.
                                DateTime halfQuarterBegin = BeginTime;
                                for (int month = BeginTime.Month; halfQuarterBegin <= EndDate; month = month % 12 + 1)
                                {
                                    if (halfQuarterBegin > EndDate)
                                        break;

                                    int m = 0;
                                    // It starts as the pass's begin date and is replaced with the
                                    // 15th of the quarter's middle month, in the year of
                                    // halfQuarterBegin. Because month wraps from 12 to 1, one of
                                    // the four branches always applies.
                                    DateTime _midtime=halfQuarterBegin;
                                    if(month>=1&&month<=3)
                                    {
                                        m=3-month;
                                        _midtime = Convert.ToDateTime(halfQuarterBegin.Year.ToString() + "-02-15");

                                    }
                                        
                                    else if (month >= 4 && month <= 6)
                                    {
                                        m = 6 - month;
                                        _midtime = Convert.ToDateTime(halfQuarterBegin.Year.ToString() + "-05-15");
                                    }

                                    else if (month >= 7 && month <= 9)
                                    {
                                        m = 9 - month;
                                        _midtime = Convert.ToDateTime(halfQuarterBegin.Year.ToString() + "-08-15");
                                    }
                                   
                                    else if (month >= 10 && month <= 12)
                                    {
                                        m = 12 - month;
                                        _midtime = Convert.ToDateTime(halfQuarterBegin.Year.ToString() + "-11-15");
                                    }
                                    // A start on day 1 of month 4 gives m = 2. The first task runs
                                    // through day 14 of month 5, and the second runs from day 15
                                    // of month 5 to the last day of month 6. The begin then moves
                                    // 3 months on to month 7.
                                    if (halfQuarterBegin < _midtime)
                                    {
                                        task.Id = Guid.NewGuid().ToString();
                                        task.BeginDate = halfQuarterBegin;
                                        task.endDate = (_midtime.AddDays(-1)).ToDateTime235959();

                                        task.TaskNO = "T" + DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString("00") + DateTime.Now.Day.ToString("00") + (TaskNo + 1).ToString("000000");
                                        DapperExtensions.DapperExtensions.Insert<Tb_Qm_Task>(dgfd, task);


                                        TaskNo = TaskNo + 1;

                                        task.Id = Guid.NewGuid().ToString();
                                        task.BeginDate = _midtime;
                                        task.endDate = halfQuarterBegin.AddMonths(m+1).AddDays(-1).ToDateTime235959();

                                        task.TaskNO = "T" + DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString("00") + DateTime.Now.Day.ToString("00") + (TaskNo + 1).ToString("000000");
                                        DapperExtensions.DapperExtensions.Insert<Tb_Qm_Task>(dgfd, task);


                                        TaskNo = TaskNo + 1;


                                        halfQuarterBegin = halfQuarterBegin.AddMonths(m + 1);


                                    }
                                    else
                                    {
                                        // A start on or after the 15th of the middle month gets a
                                        // single task running to the end of the quarter span.
                                        task.Id = Guid.NewGuid().ToString();
                                        task.BeginDate = halfQuarterBegin;
                                        task.endDate = halfQuarterBegin.AddMonths(m + 1).AddDays(-1).ToDateTime235959();

                                        task.TaskNO = "T" + DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString("00") + DateTime.Now.Day.ToString("00") + (TaskNo + 1).ToString("000000");
                                        DapperExtensions.DapperExtensions.Insert<Tb_Qm_Task>(dgfd, task);


                                        TaskNo = TaskNo + 1;


                                        halfQuarterBegin = halfQuarterBegin.AddMonths(m + 1);

                                    }
                                    // This moves month to the quarter's last month, and the loop's
                                    // step then starts the next quarter.
                                    month = month + m;
                                }
                                break;
                            case "1次/半年":
                                // No loop is used and EndDate is not consulted, so exactly one
                                // task is written. A start month before 7 ends at the 06-30
                                // literal of BeginTime's year, and otherwise at the 12-31 literal.
                                task.Id = Guid.NewGuid().ToString();
                                task.BeginDate = BeginTime;
                                if (BeginTime.Month < 7)
                                    task.endDate = (Convert.ToDateTime(BeginTime.Year.ToString() + "-06-30")).ToDateTime235959();
                                else
                                    task.endDate = (Convert.ToDateTime(BeginTime.Year.ToString() + "-12-31")).ToDateTime235959();

                                task.TaskNO = "T" + DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString("00") + DateTime.Now.Day.ToString("00") + (TaskNo + 1).ToString("000000");
                                DapperExtensions.DapperExtensions.Insert<Tb_Qm_Task>(dgfd, task);


                                TaskNo = TaskNo + 1;
                                break;
                            case "1次/1年":
                                // One task from BeginTime to the 12-31 literal of BeginTime's
                                // year. EndDate is not consulted.
                                task.Id = Guid.NewGuid().ToString();
                                task.BeginDate = BeginTime;
                                task.endDate = (Convert.ToDateTime(BeginTime.Year.ToString() + "-12-31")).ToDateTime235959();

                                task.TaskNO = "T" + DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString("00") + DateTime.Now.Day.ToString("00") + (TaskNo + 1).ToString("000000");
                                DapperExtensions.DapperExtensions.Insert<Tb_Qm_Task>(dgfd, task);


                                TaskNo = TaskNo + 1;
                                break;



                        }

                    }
                  
                    // TaskNo is not reset between communities. Once any sequence has been read or
                    // generated it stays above zero, so this check passes for every later
                    // community that has matching standards.
                    if (TaskNo > 0)
                    {
                        Bll_Tb_Qm_TaskProduce dvrfd=new Bll_Tb_Qm_TaskProduce();

                        

                        Tb_Qm_TaskProduce TaskProducetable=new Tb_Qm_TaskProduce();
                        
                        TaskProducetable.Id = Guid.NewGuid().ToString();
                        
                        TaskProducetable.AddPId = Bp.LoginUserCode;
                        // The window is one second wider on each side than the run so far, so
                        // tasks stamped at its edges still fall strictly inside the > and <
                        // comparisons.
                        TaskProducetable.AddTimeBegin=addTimeBegin.AddSeconds(-1);

                        TaskProducetable.AddTimeEnd = DateTime.Now.AddSeconds(1);
                        TaskProducetable.BeginTime = BeginTime;
                        TaskProducetable.EndTime = EndDate;
                         // The count is filtered by this community, so only its rows added in
                         // that time are counted.
                         DataTable taskProduceCount = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).Query(" SELECT count(*) FROM dbo.Tb_qm_Task where ItemCode='" + RowPro["CommID"].ToString().Replace("'", "''") + "' and adddate >'" + TaskProducetable.AddTimeBegin.ToString() + "' and adddate < '" + TaskProducetable.AddTimeEnd.ToString() + "' ").Tables[0];


                         // TaskNum is the count of this community's tasks whose adddate falls
                         // inside the window, converted with Convert.ToInt32.
                         TaskProducetable.TaskNum = Convert.ToInt32(taskProduceCount.Rows[0][0].ToString());
                         
                        // The summary row is written through the same connection as this
                        // community's tasks.
                        DapperExtensions.DapperExtensions.Insert<Tb_Qm_TaskProduce>(dgfd, TaskProducetable);
                    }
                  
                }
 
            }
            return returnMes;
        }

    }
}

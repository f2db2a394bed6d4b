/*
 * Turns request fields carried in a DataRow into SQL text for quality-check tasks, their check
 * points and their executed check records, then runs it and returns the rows as JSON. Most methods
 * begin a WHERE string with a soft-delete test and add one " AND ..." clause for each non-empty
 * Row column, with text values passed through SafeSql. That string goes to GetTaskList together
 * with a SELECT whose joins turn ids into names, the page and rows values, and two column names.
 * JSONHelper then serializes the first result, either as grid JSON or as a plain table. The
 * connection string and the login scope are read from Bp on every call, and GetTaskDoneList
 * assigns the M_Point member on each point lookup.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using ELBELIA.Model;
using ELBELIA.DAL;

namespace Libraries
{
    public partial class CsQuality : PubInfo
    {
        /// <summary>
        /// Doubles each single quote and maps null to an empty string, so a value such as ab'c
        /// becomes ab''c and stays one literal inside the quotes the callers wrap around it.
        /// Percent and underscore pass through unchanged, so in the LIKE filters below they keep
        /// their pattern meaning.
        /// </summary>
        private static string SafeSql(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// 质量检查-检查任务列表
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetTaskList(DataRow Row)
        {
            int pageCount, recordCount;
            // Every query built here keeps two conditions. The task's ItemCode must be a CommId
            // that Tb_Sys_RoleData lists for one of the roles in Bp.LoginRoles, and the task must
            // not be marked deleted, with a NULL IsDelete treated as 0. The roles value is placed
            // inside IN(...) without quotes, so it has to arrive already in SQL list form.
            string wherestr = " WHERE A.ItemCode in ( select CommId from Tb_Sys_RoleData WHERE RoleCode in(" + Bp.LoginRoles + ") ) AND ISNULL(A.IsDelete,0)=0";
            //项目编码
            if (Row.Table.Columns.Contains("ItemCode") && Row["ItemCode"].ToString() != "")
            {
                // Each optional filter is added only when the column exists and its text is
                // non-empty. A DBNull field becomes "" through ToString and is skipped as well.
                // LIKE '%value%' matches anywhere in the text, so an ItemCode filter of "01" also
                // picks up a code such as "X012".
                wherestr = wherestr + " AND A.ItemCode like '%" + SafeSql(Row["ItemCode"].ToString()) + "%'";
            }
            //任务编码
            if (Row.Table.Columns.Contains("TaskNO") && Row["TaskNO"].ToString() != "")
            {
                wherestr = wherestr + " AND A.TaskNO like '%" + SafeSql(Row["TaskNO"].ToString()) + "%'";
            }
            //任务等级
            if (Row.Table.Columns.Contains("TaskLevelId") && Row["TaskLevelId"].ToString() != "")
            {
                wherestr = wherestr + " AND A.TaskLevelId like '%" + SafeSql(Row["TaskLevelId"].ToString()) + "%'";
            }
            //录入人员
            if (Row.Table.Columns.Contains("AddPId") && Row["AddPId"].ToString() != "")
            {
                // Unlike its neighbours, AddPId is matched exactly, so a partial user code finds
                // nothing.
                wherestr = wherestr + " AND A.AddPId = '" + SafeSql(Row["AddPId"].ToString()) + "'";
            }

            //任务专业
            if (Row.Table.Columns.Contains("Professional") && Row["Professional"].ToString() != "")
            {
                wherestr = wherestr + " AND A.Professional like '%" + SafeSql(Row["Professional"].ToString()) + "%'";
            }

            //责任部门
            if (Row.Table.Columns.Contains("TaskRoleId") && Row["TaskRoleId"].ToString() != "")
            {
                wherestr = wherestr + " AND A.TaskRoleId like '%" + SafeSql(Row["TaskRoleId"].ToString()) + "%'";
            }

            //任务描述
            if (Row.Table.Columns.Contains("TypeDescription") && Row["TypeDescription"].ToString() != "")
            {
                wherestr = wherestr + " AND A.TypeDescription like '%" + SafeSql(Row["TypeDescription"].ToString()) + "%'";
            }
            //任务类型
            if (Row.Table.Columns.Contains("TaskType") && Row["TaskType"].ToString() != "")
            {
                wherestr = wherestr + " AND A.TaskType like '%" + SafeSql(Row["TaskType"].ToString()) + "%'";
            }
            //任务类别
            if (Row.Table.Columns.Contains("Type") && Row["Type"].ToString() != "")
            {
                wherestr = wherestr + " AND A.Type like '%" + SafeSql(Row["Type"].ToString()) + "%'";
            }
            //任务状态搜索
            if (Row.Table.Columns.Contains("TaskStatus") && Row["TaskStatus"].ToString() != "")
            {
                // TaskStatus is also an exact match. The text "TaskStatus" that this filter adds
                // to wherestr is what the desktop branch further down searches for.
                wherestr = wherestr + " AND A.TaskStatus = '" + SafeSql(Row["TaskStatus"].ToString()) + "'";
            }

            //任务开始时间
            if (Row.Table.Columns.Contains("BeginDate") && Row["BeginDate"].ToString() != "" && Row.Table.Columns.Contains("endDate") && Row["endDate"].ToString() == "")
            {
                // A lone BeginDate is compared for equality with A.BeginDate, but only when an
                // endDate column also exists and is empty. If the Row has no endDate column at
                // all, neither single-date filter is applied.
                wherestr = wherestr + " AND A.BeginDate = '" + SafeSql(Row["BeginDate"].ToString()) + "'";
            }
            // Mirror of the case above: a lone endDate is matched exactly against A.endDate, and
            // only when a BeginDate column exists with empty text.
            if (Row.Table.Columns.Contains("endDate") && Row["endDate"].ToString() != "" && Row.Table.Columns.Contains("BeginDate") && Row["BeginDate"].ToString() == "")
            {
                wherestr = wherestr + " AND A.endDate = '" + SafeSql(Row["endDate"].ToString()) + "'";
            }

            //任务开始时间
            if (Row.Table.Columns.Contains("BeginDate") && Row.Table.Columns.Contains("endDate") && Row["BeginDate"].ToString() != "" && Row["endDate"].ToString() != "")
            {
                // With both dates given, each value is split on '-' and its first three parts are
                // joined, so a value shaped yyyy-MM-dd becomes yyyyMMdd. CONVERT style 112 renders
                // the stored dates in the same yyyyMMdd form, so the string comparison follows
                // calendar order. The filter keeps tasks whose whole span lies inside the range:
                // begun on or after the first day and ended on or before the last. A value with
                // fewer than two dashes makes qs[1] or qs[2] throw IndexOutOfRangeException.
                var qs = Row["BeginDate"].ToString().Split('-');
                var qs1 = Row["endDate"].ToString().Split('-');
                wherestr = wherestr + " AND CONVERT(VARCHAR(8),A.BeginDate,112) >= '" + SafeSql(qs[0] + qs[1] + qs[2]) +
                    "' AND CONVERT(VARCHAR(8),A.endDate,112) <= '" + SafeSql(qs1[0] + qs1[1] + qs1[2]) + "'";
            }

            //手机快速导航页面查询
            if (Row.Table.Columns.Contains("hidDesktop")
               && !string.IsNullOrEmpty(Row["hidDesktop"].ToString())
               && Row["hidDesktop"].ToString() == "true"
                )
            {
                // Only the exact text "true" turns this branch on. The status, project and role
                // clause is skipped whenever wherestr already contains "TaskStatus", which happens
                // only when the TaskStatus filter above was applied. The clause also needs a
                // non-empty LoginUser. Its trimmed value selects that user's roles, and through
                // them the SysRoleCode values that A.TaskRoleId must match. The project is fixed
                // to Bp.LoginCommID.
                if (wherestr.IndexOf("TaskStatus") < 0)
                    if (Row.Table.Columns.Contains("LoginUser")
                        && !string.IsNullOrEmpty(Row["LoginUser"].ToString()))
                    {
                        wherestr += "  AND  A.TaskStatus='未开始' AND  A.ItemCode='" + Bp.LoginCommID + "' AND  A.TaskRoleId IN (SELECT SysRoleCode FROM Tb_Sys_Role WHERE RoleCode IN (SELECT RoleCode FROM Tb_Sys_UserRole WHERE UserCode='" + SafeSql(Row["LoginUser"].ToString().Trim()) + "'))  ";
                    }
                // The two nested ifs add a today window only when wherestr contains neither
                // "BeginDate" nor "endDate", so any date filter above suppresses it. The window
                // keeps tasks that started by the start of today and end no earlier than the end
                // of today. The IsOutTime and ObjName filters are appended after this test, so
                // they have no effect on it.
                if (wherestr.IndexOf("BeginDate") < 0)
                    if (wherestr.IndexOf("endDate") < 0)

                        wherestr += " AND  A.BeginDate <='" + DateTime.Now.ToString("yyyy-MM-dd") + " 00:00:00'  AND A.EndDate >='" + DateTime.Now.ToString("yyyy-MM-dd") + " 23:59:59' ";

            }
            //是否过期
            if (Row.Table.Columns.Contains("IsOutTime")
                && !string.IsNullOrEmpty(Row["IsOutTime"].ToString()))
            {
                // Any non-empty value other than "是" takes the else branch and keeps tasks ending
                // after today. The day text comes from ToShortDateString, so its format follows
                // the server's current culture, and the database has to accept that form.
                if (Row["IsOutTime"].ToString() == "是")
                    wherestr += " AND endDate <= '" + DateTime.Now.ToShortDateString() + "'";
                else
                    wherestr += " AND endDate > '" + DateTime.Now.ToShortDateString() + "'";
            }
            // IsInTime and IsOk come from the same columns of the newest Tb_Qm_TaskAbarbeitung row
            // for the task, and they are NULL when the task has none. IsAbar counts the rows whose
            // CheckResult is '整改'. Alias N joins the task's newest row by task id and AddTime,
            // so TaskTime is the AddTime of that row.
            string sql = "SELECT A.Id,"
                       + "K.UserName AS AddPId,"
                        + "A.AddDate,"
                        + "A.BeginDate,"
                        + "A.endDate,"
                        + "A.ItemName,"
                        + "A.ItemCode,"
                        + "B.Name AS TaskType, " //任务类型
                        + "C.TaskLevelName AS TaskLevelId,"
                        + "A.TaskNO,"
            + "D.CheckStandard AS StanId,D.Code AS Code,"
                        + "E.Name AS Professional, " //任务专业
                        + "F.Name AS Type,"
                        + "A.TypeDescription,"
                        + "A.CheckStandard,"
                        + "A.CheckWay,"
                        + "A.Point,"
                        + "G.UserName AS TaskPId,"
                        + "N.AddTime AS TaskTime,"
                        + "A.ClosePId,"
                        + "A.CloseReason,"
                        + "A.CloseTime,"
                        + " R.RoleName AS TaskRoleId,"
                        + "A.TaskRoleId as TaskRoleCode,"
                        + "A.CheckRoleId as CheckRoleCode,"
                        + "J.RoleName AS CheckRoleId,"
                        + "A.PointCoverage, "
                        + "A.PointCoverageDone,"
                        + "A.TaskStatus,"
                        + "A.IsAbarbeitung,"
                       + "G.UserName AS AbarPId,"
                        + "(SELECT count(1) FROM dbo.Tb_Qm_TaskAbarbeitung WHERE TaskId = A.Id  and CheckResult='整改' ) AS IsAbar,"
                        + "(SELECT TOP 1 IsInTime FROM dbo.Tb_Qm_TaskAbarbeitung WHERE TaskId = A.Id ORDER BY AddTime DESC) AS IsInTime,"
                        + "(SELECT TOP 1 IsOk FROM dbo.Tb_Qm_TaskAbarbeitung WHERE TaskId = A.Id ORDER BY AddTime DESC) AS IsOk"
                        + "  FROM tb_qm_task A "
                        + "LEFT OUTER JOIN dbo.Tb_QM_Dictionary B ON A.TaskType = B.Id "
                        + "LEFT OUTER JOIN dbo.Tb_Qm_TaskLevel C ON A.TaskLevelId = C.Id "
                        + "LEFT OUTER JOIN dbo.Tb_Qm_Standard D ON A.StanId = D.Id "
                        + "LEFT OUTER JOIN dbo.Tb_QM_Dictionary E ON A.Professional = E.Id "
                        + "LEFT OUTER JOIN dbo.Tb_QM_Dictionary F ON A.Type = F.Id "
                        + "LEFT OUTER JOIN dbo.Tb_Sys_User G ON A.TaskPId = G.UserCode "
                        + "LEFT OUTER JOIN dbo.Tb_Sys_Role R ON R.RoleCode = A.TaskRoleId "
                        + "LEFT OUTER JOIN dbo.Tb_Sys_Role J ON J.RoleCode = A.CheckRoleId "
                        + "LEFT OUTER JOIN dbo.Tb_Sys_User K ON K.UserCode = A.AddPId "
                        + "LEFT OUTER JOIN dbo.Tb_Qm_TaskAbarbeitung N ON N.TaskId = A.Id AND N.AddTime = (SELECT MAX(AddTime) FROM dbo.Tb_Qm_TaskAbarbeitung WHERE TaskId = A.Id)";
            //对象名称
            if (Row.Table.Columns.Contains("ObjName") && Row["ObjName"].ToString() != "")
            {
                // The object-name filter is added after the SELECT text is built. That order is
                // harmless, because the two strings stay separate until GetTaskList receives both.
                wherestr = wherestr + " AND ObjName like '%" + SafeSql(Row["ObjName"].ToString()) + "%'";
            }
            // Row must carry page and rows. A missing column makes the indexer throw
            // ArgumentException, and empty or non-numeric text makes Convert.ToInt32 throw before
            // any query runs. The column names AddDate and Id travel with the query.
            DataSet ds = GetTaskList
            (
                 Bp.LoginSQLConnStr.ToString(),
                 out pageCount, out recordCount,
                 wherestr, Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()),
                 "AddDate", 0, sql, "Id");
            // The whole DataSet goes to JSONHelper.ToEasyUiGrid, and that text is the method's
            // result.
            string json = JSONHelper.ToEasyUiGrid(ds);
            return json;
        }
        /// <summary>
        /// 质量检查-检查任务列表
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetTaskListSc(DataRow Row)
        {
            int pageCount, recordCount;
            // Convert.ToDateTime throws FormatException on text it cannot parse. BeginDate and
            // endDate must therefore be present and parseable before any query is built.
            DateTime beginDate = Convert.ToDateTime(Row["BeginDate"].ToString());
            DateTime endDate = Convert.ToDateTime(Row["endDate"].ToString());
            // Here the AddDate bounds are required and inclusive, and there are no optional
            // filters. A bound given as a bare day is read by SQL Server as that day's midnight.
            // With AddDateEnd as a day alone, records added later on that day fall outside the
            // range.
            string wherestr = " WHERE   A.ItemCode in ( select CommId from Tb_Sys_RoleData WHERE RoleCode in(" + Bp.LoginRoles + ") ) AND "
                + " A.AddDate >= '" + SafeSql(Row["AddDateBegin"].ToString()) + "' " +
                "and A.AddDate <= '" + SafeSql(Row["AddDateEnd"].ToString()) + "' "
                + " AND ISNULL(A.IsDelete,0)=0 ";
            // Uses the same joins as GetTaskList but fewer columns: there is no ItemCode, Code,
            // role codes, close fields or Tb_Qm_TaskAbarbeitung data. Each LEFT OUTER JOIN keeps a
            // task whose referenced dictionary, level, standard, user or role row is missing, and
            // the name column is then NULL.
            string sql = "SELECT A.Id, "
                + "K.UserName AS AddPId,"
                + "A.AddDate,"
                + "A.BeginDate,"
                + "A.endDate,"
                + "A.ItemName,"
                + "B.Name AS TaskType, " //任务类型
                + "C.TaskLevelName AS TaskLevelId,"
                + "A.TaskNO,"
                 + "D.CheckStandard AS StanId,"
                 + "E.Name AS Professional, " //任务专业
                 + "F.Name AS Type,"
                 + "A.TypeDescription,"
                 + "A.CheckStandard,"
                 + "A.CheckWay,"
                 + "A.Point,"
                 + "G.UserName AS TaskPId,"
                 + " R.RoleName AS TaskRoleId,"
                 + "J.RoleName AS CheckRoleId,"
                 + "A.PointCoverage, "
                 + "A.PointCoverageDone,"
                 + "A.TaskStatus,"
                 + "A.IsAbarbeitung"
                 + " FROM tb_qm_task A "
                 + "LEFT OUTER JOIN dbo.Tb_QM_Dictionary B ON A.TaskType = B.Id "
                 + "LEFT OUTER JOIN dbo.Tb_Qm_TaskLevel C ON A.TaskLevelId = C.Id "
                 + "LEFT OUTER JOIN dbo.Tb_Qm_Standard D ON A.StanId = D.Id "
                 + "LEFT OUTER JOIN dbo.Tb_QM_Dictionary E ON A.Professional = E.Id "
                 + "LEFT OUTER JOIN dbo.Tb_QM_Dictionary F ON A.Type = F.Id "
                 + "LEFT OUTER JOIN dbo.Tb_Sys_User G ON A.TaskPId = G.UserCode "
                 + "LEFT OUTER JOIN dbo.Tb_Sys_Role R ON R.RoleCode = A.TaskRoleId "
                 + "LEFT OUTER JOIN dbo.Tb_Sys_Role J ON J.RoleCode = A.CheckRoleId "
                 + "LEFT OUTER JOIN dbo.Tb_Sys_User K ON K.UserCode = A.AddPId";

            // Needs the same page and rows columns as GetTaskList, and passes AddDate and Id as
            // the column names.
            DataSet ds = GetTaskList
            (
                 Bp.LoginSQLConnStr.ToString(),
                 out pageCount, out recordCount,
                 wherestr, Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()),
                 "AddDate", 0, sql, "Id");
            string json = JSONHelper.ToEasyUiGrid(ds);
            return json;
        }
        /// <summary>
        /// 查看任务详细
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetTaskListById(DataRow Row)
        {
            int pageCount, recordCount;
            // M is joined on every Tb_Qm_TaskAbarbeitung row of the task. A task with three such
            // rows therefore comes back as three result rows, each carrying that row's IsInTime
            // and IsOk. A task with none still appears once, with NULLs. GetTaskList instead reads
            // these two values from the newest row only.
            string sql = "SELECT A.Id,"
                     + "K.UserName AS AddPId,"
                     + "A.AddDate,"
                     + "A.BeginDate,"
                     + "A.endDate,"
                     + "A.ItemName,"
                     + "B.Name AS TaskType, " //任务类型
                     + "C.TaskLevelName AS TaskLevelId,"
                     + "A.TaskNO,"
                                    + "D.CheckStandard AS StanId,D.Code AS Code,"
                     + "E.Name AS Professional, " //任务专业
                                                   + "F.Name AS Type,"
                     + "A.TypeDescription,"
                     + "A.CheckStandard,"
                     + "A.CheckWay,"
                     + "A.Point,"
                     + "G.UserName AS TaskPId,"
                     + " R.RoleName AS TaskRoleId,"
                     + "J.RoleName AS CheckRoleId,"
                     + "A.PointCoverage, "
                     + "A.PointCoverageDone,"
                     + "A.TaskStatus,"
                     + "A.IsAbarbeitung,"
                    + "G.UserName AS AbarPId,"
                    + "M.IsInTime,"
                    + "M.IsOk"
                     + " FROM tb_qm_task A "
                     + "LEFT OUTER JOIN dbo.Tb_QM_Dictionary B ON A.TaskType = B.Id "
                     + "LEFT OUTER JOIN dbo.Tb_Qm_TaskLevel C ON A.TaskLevelId = C.Id "
                     + "LEFT OUTER JOIN dbo.Tb_Qm_Standard D ON A.StanId = D.Id "
                     + "LEFT OUTER JOIN dbo.Tb_QM_Dictionary E ON A.Professional = E.Id "
                     + "LEFT OUTER JOIN dbo.Tb_QM_Dictionary F ON A.Type = F.Id "
                     + "LEFT OUTER JOIN dbo.Tb_Sys_User G ON A.TaskPId = G.UserCode "
                     + "LEFT OUTER JOIN dbo.Tb_Sys_Role R ON R.RoleCode = A.TaskRoleId "
                     + "LEFT OUTER JOIN dbo.Tb_Sys_Role J ON J.RoleCode = A.CheckRoleId "
                     + "LEFT OUTER JOIN dbo.Tb_Sys_User K ON K.UserCode = A.AddPId "
                     + "LEFT OUTER JOIN dbo.Tb_Qm_TaskAbarbeitung M ON M.TaskId = A.Id "
                      + "LEFT OUTER JOIN dbo.Tb_Qm_TaskAbarbeitung N ON N.TaskId = M.TaskId AND N.AddTime = M.AddTime AND N.AbarPId = G.UserCode";
            // Only the soft-delete test applies here, with no Tb_Sys_RoleData condition. Without a
            // TaskId, all non-deleted tasks match.
            string wherestr = " WHERE ISNULL(A.IsDelete,0)=0";
            if (Row.Table.Columns.Contains("TaskId") && Row["TaskId"].ToString() != "")
            {
                wherestr = wherestr + " AND A.Id = '" + SafeSql(Row["TaskId"].ToString()) + "'";
            }
            DataSet ds = GetTaskList
            (
                 Bp.LoginSQLConnStr.ToString(),
                 out pageCount, out recordCount,
                 wherestr, Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()),
                 "AddDate", 0, sql, "Id");
            string json = JSONHelper.ToEasyUiGrid(ds);
            return json;
        }


        /// <summary>
        /// 查询检查点
        /// </summary>
        /// <param name="Row"></param> 
        /// <returns></returns>
        public string GetTaskPointList(DataRow Row)
        {
            int pageCount, recordCount;

            // This string starts with AND rather than WHERE. It goes to BaseGetData.GetList
            // together with the view name view_qm_TaskPointList instead of a SELECT text.
            string wherestr = " AND ISNULL(IsDelete,0)=0";
            if (Row.Table.Columns.Contains("TaskId") && Row["TaskId"].ToString() != "")
            {
                wherestr = wherestr + " AND TaskId = '" + SafeSql(Row["TaskId"].ToString()) + "'";
            }

            // Sort is the column name passed here, in place of the AddDate used by the task
            // queries.
            DataSet ds = BaseGetData.GetList
            (
                 Bp.LoginSQLConnStr.ToString(),
                 out pageCount, out recordCount,
                 wherestr, Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()),
                 "Sort", 0, "view_qm_TaskPointList", "Id");
            string json = JSONHelper.ToEasyUiGrid(ds);
            return json;
        }
        /// <summary>
        /// 查询标准项和对象对应的检查点
        /// </summary>
        /// <param name="Row"></param> 
        /// <returns></returns>
        public string GetTaskStranObjPointList(DataRow Row)
        {
            int pageCount, recordCount;
            // Only Id and PointIds are read from Tb_Qm_TaskPoint, and the result is returned as a
            // plain table rather than grid JSON.
            string sql = "select Id,PointIds from Tb_Qm_TaskPoint";
            string wherestr = " WHERE ISNULL(IsDelete,0)=0";
            if (Row.Table.Columns.Contains("TaskId") && Row["TaskId"].ToString() != "")
            {
                wherestr = wherestr + " AND TaskId = '" + SafeSql(Row["TaskId"].ToString()) + "'";
            }

            // The page values are fixed at 1 and 10000 instead of read from Row, so this method
            // needs no page or rows columns. Only Tables[0] is kept.
            DataTable dt = GetTaskList
            (
                 Bp.LoginSQLConnStr.ToString(),
                 out pageCount, out recordCount,
                 wherestr, 1, 10000,
                 "Id", 0, sql, "Id").Tables[0];
            string json = JSONHelper.FromDataTable(dt);
            return json;
        }
        /// <summary>
        /// 通过过任务id查询检查数据 
        /// </summary>
        /// <param name="Row"></param> 
        /// <returns></returns>
        public string GetTaskStranObjPointList1(DataRow Row)
        {
            int pageCount, recordCount;
            // This where string is spliced into the innermost query over Tb_Qm_Task. Id here is
            // therefore the task id, and the IsDelete test applies to tasks.
            string wherestr = " WHERE ISNULL(IsDelete,0)=0";
            if (Row.Table.Columns.Contains("TaskId") && Row["TaskId"].ToString() != "")
            {
                wherestr = wherestr + " AND Id = '" + SafeSql(Row["TaskId"].ToString()) + "'";
            }
            // wherestr1 follows the outer WHERE of the Tb_Qm_Point query, which is why it begins
            // with AND. The ItemCode from Row is matched exactly against the points' ProjectCode.
            string wherestr1 = " AND ISNULL(IsDelete,0)=0";
            if (Row.Table.Columns.Contains("ItemCode") && Row["ItemCode"].ToString() != "")
            {
                wherestr1 = wherestr1 + " AND ProjectCode = '" + SafeSql(Row["ItemCode"].ToString()) + "'";
            }
            // The nested IN lists walk from task to points. The task's StanId picks
            // Tb_Qm_ObjectDetail rows with that StandardId. Their ObjId values pick
            // Tb_Qm_PointObject rows, and those rows' PointId values pick the Tb_Qm_Point rows
            // returned. Without a TaskId, the chain starts from every non-deleted task.
            string sql = "SELECT * FROM dbo.Tb_Qm_Point "
                            + "WHERE Id IN(SELECT PointId FROM dbo.Tb_Qm_PointObject "
                            + "WHERE[ObjId] IN(SELECT[ObjId] FROM dbo.Tb_Qm_ObjectDetail "
                            + "WHERE StandardId IN(SELECT StanId FROM dbo.Tb_Qm_Task " + wherestr + ")))" + wherestr1;

            // All filtering already sits inside sql, so an empty where string is passed and Sort
            // is given as the column name.
            DataTable dt = GetTaskList
            (
                 Bp.LoginSQLConnStr.ToString(),
                 out pageCount, out recordCount,
                 "", Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()),
                 "Sort", 0, sql, "Id").Tables[0];
            string json = JSONHelper.FromDataTable(dt);
            return json;
        }

        /// <summary>
        /// 执行检查-任务列表
        /// </summary>
        /// <param name="Row"></param> 
        /// <returns></returns>
        public string GetTaskDoneList(DataRow Row)
        {
            int pageCount, recordCount;
            // Reads every non-deleted Tb_Qm_TaskDone row with all its columns. Row supplies only
            // page and rows.
            string sql = "SELECT * FROM dbo.Tb_Qm_TaskDone";
            string wherestr = " WHERE ISNULL(IsDelete,0)=0";
            DataSet ds = GetTaskList
            (
                 Bp.LoginSQLConnStr.ToString(),
                 out pageCount, out recordCount,
                 wherestr, Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()),
                 "AddTime", 0, sql, "Id");

            // Clone copies the column layout without rows, so dtypole starts empty with the same
            // columns in the same order. Positional indexes into it therefore line up with the
            // source.
            DataTable dtypole = ds.Tables[0].Clone();

            /*如果存在多条检查项时，会拆分成多条来显示*/
            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
                // The third column by position is split on commas. Because the query is SELECT *,
                // which column that is depends on the table's column order. A value "a,b,c" turns
                // one source row into three output rows.
                string[] lvarr = ds.Tables[0].Rows[i][2].ToString().Split(',');
                for (int cb = 0; cb < lvarr.Length; cb++)
                {
                    DataRow rowtr = dtypole.NewRow();
                    // Single quotes are stripped before the lookup, so an item stored as 'a' is
                    // looked up as a.
                    lvarr[cb] = lvarr[cb].Replace("'", "");
                    M_Point = B_Point.GetModel(lvarr[cb]);
                    // When GetModel finds nothing, the new row keeps its default values but is
                    // still added below. Every split item therefore yields exactly one output row.
                    if (M_Point != null)
                    {
                        for (int ttr = 0; ttr < ds.Tables[0].Columns.Count; ttr++)
                        {
                            // Column 2 receives the point's PointName in place of the id list. All
                            // other columns are copied from the source row.
                            if (ttr == 2)
                                rowtr[ttr] = M_Point.PointName;
                            else
                                rowtr[ttr] = ds.Tables[0].Rows[i][ttr];
                        }
                    }
                    dtypole.Rows.Add(rowtr);
                }
            }

            // The split happens after the paged query, so a page of N source rows can produce more
            // than N rows here. The returned JSON is built from the expanded table alone.
            string json = JSONHelper.DataTableToEasyUiJson(dtypole);
            return json;
        }
        /// <summary>
        /// 进度检查-执行检查单
        /// </summary>
        /// <param name="Row"></param> 
        /// <returns></returns>
        public string GetTaskDoneCheckList(DataRow Row)
        {
            int pageCount, recordCount;
            // The filters below mix A, the Tb_Qm_TaskDone record, with C, its task joined in the
            // SELECT. No Tb_Sys_RoleData condition is applied.
            string wherestr = " WHERE ISNULL(A.IsDelete,0)=0";


            if (Row.Table.Columns.Contains("PointIds") && Row["PointIds"].ToString() != "")
            {
                // This is a substring match on the stored id list, not on the point names shown in
                // the output.
                wherestr = wherestr + " AND A.PointIds like '%" + SafeSql(Row["PointIds"].ToString()) + "%'";
            }

            if (Row.Table.Columns.Contains("TaskType") && Row["TaskType"].ToString() != "")
            {
                wherestr = wherestr + " AND C.TaskType like '%" + SafeSql(Row["TaskType"].ToString()) + "%'";
            }

            if (Row.Table.Columns.Contains("TaskLevelId") && Row["TaskLevelId"].ToString() != "")
            {
                wherestr = wherestr + " AND C.TaskLevelId like '%" + SafeSql(Row["TaskLevelId"].ToString()) + "%'";
            }

            if (Row.Table.Columns.Contains("Professional") && Row["Professional"].ToString() != "")
            {
                wherestr = wherestr + " AND C.Professional like '%" + SafeSql(Row["Professional"].ToString()) + "%'";
            }

            if (Row.Table.Columns.Contains("TaskPId") && Row["TaskPId"].ToString() != "")
            {
                wherestr = wherestr + " AND C.TaskPId like '%" + SafeSql(Row["TaskPId"].ToString()) + "%'";
            }

            if (Row.Table.Columns.Contains("Type") && Row["Type"].ToString() != "")
            {
                wherestr = wherestr + " AND C.Type like '%" + SafeSql(Row["Type"].ToString()) + "%'";
            }

            // Style 23 renders AddTime as yyyy-mm-dd, and the value is matched with LIKE '%...%',
            // so a lone date may be partial. For example, a yyyy-MM prefix matches every record of
            // that month. As in GetTaskList, the other date column must exist and be empty for
            // this filter to apply.
            if (Row.Table.Columns.Contains("BeginDate") && Row["BeginDate"].ToString() != "" && Row.Table.Columns.Contains("endDate") && Row["endDate"].ToString() == "")
            {
                wherestr = wherestr + " AND CONVERT(VARCHAR(10),A.AddTime,23) like '%" + SafeSql(Row["BeginDate"].ToString()) + "%'";
            }
            if (Row.Table.Columns.Contains("endDate") && Row["endDate"].ToString() != "" && Row.Table.Columns.Contains("BeginDate") && Row["BeginDate"].ToString() == "")
            {
                wherestr = wherestr + " AND CONVERT(VARCHAR(10),A.AddTime,23) like '%" + SafeSql(Row["endDate"].ToString()) + "%'";
            }

            if (Row.Table.Columns.Contains("BeginDate") && Row.Table.Columns.Contains("endDate") && Row["BeginDate"].ToString() != "" && Row["endDate"].ToString() != "")
            {
                var qs = Row["BeginDate"].ToString().Split('-');
                var qs1 = Row["endDate"].ToString().Split('-');
                // Both dates go through the same dash split as in GetTaskList. Here both bounds
                // apply to A.AddTime, so records added from the first day through the last day
                // inclusive match.
                wherestr = wherestr + " AND CONVERT(VARCHAR(8),A.AddTime,112) >= '" + SafeSql(qs[0] + qs[1] + qs[2]) +
                    "' AND CONVERT(VARCHAR(8),A.AddTime,112) <= '" + SafeSql(qs1[0] + qs1[1] + qs1[2]) + "'";
            }

            // The PointIds column is rebuilt as text. Each Tb_Qm_Point whose Id occurs inside
            // A.PointIds, as CHARINDEX reports, contributes "[name] ", and FOR XML PATH('') joins
            // the pieces into one string. CHARINDEX finds the id text anywhere in the list, not
            // only as a whole item. FOR XML escapes characters such as & as &amp;. With no match,
            // the column is NULL.
            string sql =
                "SELECT A.Id,"
                       + "A.TaskId,"
                       + "c.ItemName,"
                       + "D.Name AS TaskType," //任务类型
                       + "E.TaskLevelName AS TaskLevelId,"
                       + "F.Name AS Professional, " //任务专业
                       + "G.Name AS Type,"
                       + "(SELECT   '[' + t.PointName + '] ' FROM dbo.Tb_Qm_Point t "
                       + "WHERE CHARINDEX(t.Id, A.PointIds)> 0 "
                       + " for xml path('') "
                       + " ) AS PointIds,"
                       + "H.UserName AS AddPId,"
                       + "A.AddTime,"
                       + "C.TaskStatus FROM dbo.Tb_Qm_TaskDone A "
                       + "LEFT OUTER JOIN dbo.Tb_Qm_Task C ON C.Id = A.TaskId "
                       + "LEFT OUTER JOIN dbo.Tb_Sys_User H ON C.AddPId = H.UserCode "
                       + "LEFT OUTER JOIN dbo.Tb_QM_Dictionary D ON C.TaskType = D.Id "
                       + "LEFT OUTER JOIN dbo.Tb_Qm_TaskLevel E ON C.TaskLevelId = E.Id "
                       + "LEFT OUTER JOIN dbo.Tb_QM_Dictionary F ON C.Professional = F.Id "
                       + "LEFT OUTER JOIN dbo.Tb_QM_Dictionary G ON C.Type = G.Id "
            ;
            // Appending the TaskId condition after the SELECT is built works because the where
            // string is passed to GetTaskList separately.
            if (Row.Table.Columns.Contains("TaskId") && Row["TaskId"].ToString() != "")
            {
                wherestr = wherestr + " AND A.TaskId = '" + SafeSql(Row["TaskId"].ToString()) + "'";
            }

            // AddTime and Id are the column names passed here, and page and rows must be present
            // in Row.
            DataSet ds = GetTaskList
            (
                 Bp.LoginSQLConnStr.ToString(),
                 out pageCount, out recordCount,
                 wherestr, Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()),
                 "AddTime", 0, sql, "Id");
            string json = JSONHelper.ToEasyUiGrid(ds);
            return json;
        }
        /// <summary>
        /// 进度检查、质量检查-执行检查单
        /// </summary>
        /// <param name="Row"></param> 
        /// <returns></returns>
        public string GetTaskDoneCheckList1(DataRow Row)
        {
            int pageCount, recordCount;
            // Same shape as GetTaskDoneCheckList, but with an ItemName filter on the joined task
            // and no TaskId filter.
            string wherestr = " WHERE ISNULL(A.IsDelete,0)=0";
            if (Row.Table.Columns.Contains("ItemName") && Row["ItemName"].ToString() != "")
            {
                wherestr = wherestr + " AND C.ItemName like '%" + SafeSql(Row["ItemName"].ToString()) + "%'";
            }
            if (Row.Table.Columns.Contains("PointIds") && Row["PointIds"].ToString() != "")
            {
                wherestr = wherestr + " AND A.PointIds like '%" + SafeSql(Row["PointIds"].ToString()) + "%'";
            }

            if (Row.Table.Columns.Contains("TaskType") && Row["TaskType"].ToString() != "")
            {
                wherestr = wherestr + " AND C.TaskType like '%" + SafeSql(Row["TaskType"].ToString()) + "%'";
            }

            if (Row.Table.Columns.Contains("TaskLevelId") && Row["TaskLevelId"].ToString() != "")
            {
                wherestr = wherestr + " AND C.TaskLevelId like '%" + SafeSql(Row["TaskLevelId"].ToString()) + "%'";
            }

            if (Row.Table.Columns.Contains("Professional") && Row["Professional"].ToString() != "")
            {
                wherestr = wherestr + " AND C.Professional like '%" + SafeSql(Row["Professional"].ToString()) + "%'";
            }

            if (Row.Table.Columns.Contains("TaskPId") && Row["TaskPId"].ToString() != "")
            {
                wherestr = wherestr + " AND C.TaskPId like '%" + SafeSql(Row["TaskPId"].ToString()) + "%'";
            }

            if (Row.Table.Columns.Contains("Type") && Row["Type"].ToString() != "")
            {
                wherestr = wherestr + " AND C.Type like '%" + SafeSql(Row["Type"].ToString()) + "%'";
            }
            // The date filters repeat those of GetTaskDoneCheckList. A lone date applies only when
            // both date columns exist and the other one is empty.
            if (Row.Table.Columns.Contains("BeginDate") && Row["BeginDate"].ToString() != "" && Row.Table.Columns.Contains("endDate") && Row["endDate"].ToString() == "")
            {
                wherestr = wherestr + " AND CONVERT(VARCHAR(10),A.AddTime,23) like '%" + SafeSql(Row["BeginDate"].ToString()) + "%'";
            }
            if (Row.Table.Columns.Contains("endDate") && Row["endDate"].ToString() != "" && Row.Table.Columns.Contains("BeginDate") && Row["BeginDate"].ToString() == "")
            {
                wherestr = wherestr + " AND CONVERT(VARCHAR(10),A.AddTime,23) like '%" + SafeSql(Row["endDate"].ToString()) + "%'";
            }

            if (Row.Table.Columns.Contains("BeginDate") && Row.Table.Columns.Contains("endDate") && Row["BeginDate"].ToString() != "" && Row["endDate"].ToString() != "")
            {
                var qs = Row["BeginDate"].ToString().Split('-');
                var qs1 = Row["endDate"].ToString().Split('-');
                wherestr = wherestr + " AND CONVERT(VARCHAR(8),A.AddTime,112) >= '" + SafeSql(qs[0] + qs[1] + qs[2]) +
                    "' AND CONVERT(VARCHAR(8),A.AddTime,112) <= '" + SafeSql(qs1[0] + qs1[1] + qs1[2]) + "'";
            }
            // Same SELECT as GetTaskDoneCheckList, with the rebuilt PointIds name list and the
            // task fields resolved to names.
            string sql = "SELECT A.Id,"
                       + "A.TaskId,"
                       + "c.ItemName,"
                       + "D.Name AS TaskType," //任务类型
                       + "E.TaskLevelName AS TaskLevelId,"
                       + "F.Name AS Professional, " //任务专业
                       + "G.Name AS Type,"
                       + "(SELECT   '[' + t.PointName + '] ' FROM dbo.Tb_Qm_Point t "
                       + "WHERE CHARINDEX(t.Id, A.PointIds)> 0 "
                       + " for xml path('') "
                       + " ) AS PointIds,"
                       + "H.UserName AS AddPId,"
                       + "A.AddTime,"
                       + "C.TaskStatus FROM dbo.Tb_Qm_TaskDone A "
                       + "LEFT OUTER JOIN dbo.Tb_Qm_Task C ON C.Id = A.TaskId "
                       + "LEFT OUTER JOIN dbo.Tb_Sys_User H ON C.AddPId = H.UserCode "
                       + "LEFT OUTER JOIN dbo.Tb_QM_Dictionary D ON C.TaskType = D.Id "
                       + "LEFT OUTER JOIN dbo.Tb_Qm_TaskLevel E ON C.TaskLevelId = E.Id "
                       + "LEFT OUTER JOIN dbo.Tb_QM_Dictionary F ON C.Professional = F.Id "
                       + "LEFT OUTER JOIN dbo.Tb_QM_Dictionary G ON C.Type = G.Id "
            ;
            // Row must carry numeric page and rows values, as in the other paged methods.
            DataSet ds = GetTaskList
            (
                 Bp.LoginSQLConnStr.ToString(),
                 out pageCount, out recordCount,
                 wherestr, Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()),
                 "AddTime", 0, sql, "Id");
            string json = JSONHelper.ToEasyUiGrid(ds);
            return json;
        }
        /// <summary>
        /// 生产检查-执行检查单
        /// </summary>
        /// <param name="Row"></param> 
        /// <returns></returns>
        public string GetTaskDoneCheckList2(DataRow Row)
        {
            int pageCount, recordCount;
            // C is a LEFT OUTER JOIN, so a Tb_Qm_TaskDone record whose task row is missing has a
            // NULL TaskStatus and fails this test. Only records of tasks in these two states
            // remain.
            string wherestr = " WHERE ISNULL(A.IsDelete,0)=0 AND (C.TaskStatus = '执行中' OR C.TaskStatus = '已完成')";
            if (Row.Table.Columns.Contains("ItemName") && Row["ItemName"].ToString() != "")
            {
                wherestr = wherestr + " AND C.ItemName like '%" + SafeSql(Row["ItemName"].ToString()) + "%'";
            }
            if (Row.Table.Columns.Contains("PointIds") && Row["PointIds"].ToString() != "")
            {
                wherestr = wherestr + " AND A.PointIds like '%" + SafeSql(Row["PointIds"].ToString()) + "%'";
            }

            if (Row.Table.Columns.Contains("TaskType") && Row["TaskType"].ToString() != "")
            {
                wherestr = wherestr + " AND C.TaskType like '%" + SafeSql(Row["TaskType"].ToString()) + "%'";
            }

            if (Row.Table.Columns.Contains("TaskLevelId") && Row["TaskLevelId"].ToString() != "")
            {
                wherestr = wherestr + " AND C.TaskLevelId like '%" + SafeSql(Row["TaskLevelId"].ToString()) + "%'";
            }

            if (Row.Table.Columns.Contains("Professional") && Row["Professional"].ToString() != "")
            {
                wherestr = wherestr + " AND C.Professional like '%" + SafeSql(Row["Professional"].ToString()) + "%'";
            }

            if (Row.Table.Columns.Contains("AddPId") && Row["AddPId"].ToString() != "")
            {
                // AddPId here is a substring match on C.AddPId, unlike the exact match in
                // GetTaskList.
                wherestr = wherestr + " AND C.AddPId like '%" + SafeSql(Row["AddPId"].ToString()) + "%'";
            }

            if (Row.Table.Columns.Contains("Type") && Row["Type"].ToString() != "")
            {
                wherestr = wherestr + " AND C.Type like '%" + SafeSql(Row["Type"].ToString()) + "%'";
            }
            if (Row.Table.Columns.Contains("TaskRoleId") && Row["TaskRoleId"].ToString() != "")
            {
                wherestr = wherestr + " AND C.TaskRoleId like '%" + SafeSql(Row["TaskRoleId"].ToString()) + "%'";
            }

            if (Row.Table.Columns.Contains("TaskStatus") && Row["TaskStatus"].ToString() != "")
            {
                // The optional TaskStatus LIKE narrows within the two states fixed above. A value
                // naming any other state leaves no rows.
                wherestr = wherestr + " AND C.TaskStatus like '%" + SafeSql(Row["TaskStatus"].ToString()) + "%'";
            }


            // Because this test uses a negation, a lone BeginDate also applies when the endDate
            // column is missing entirely. The two methods above instead need that column present
            // and empty.
            if (Row.Table.Columns.Contains("BeginDate") && Row["BeginDate"].ToString() != "" && !(Row.Table.Columns.Contains("endDate") && Row["endDate"].ToString() != ""))
            {
                wherestr = wherestr + " AND CONVERT(VARCHAR(10),A.AddTime,23) like '%" + SafeSql(Row["BeginDate"].ToString()) + "%'";
            }
            // Mirror of the test above: a lone endDate applies whether the BeginDate column is
            // empty or absent.
            if (Row.Table.Columns.Contains("endDate") && Row["endDate"].ToString() != "" && !(Row.Table.Columns.Contains("BeginDate") && Row["BeginDate"].ToString() != ""))
            {
                wherestr = wherestr + " AND CONVERT(VARCHAR(10),A.AddTime,23) like '%" + SafeSql(Row["endDate"].ToString()) + "%'";
            }
            if (Row.Table.Columns.Contains("BeginDate") && Row.Table.Columns.Contains("endDate") && Row["BeginDate"].ToString() != "" && Row["endDate"].ToString() != "")
            {
                var qs = Row["BeginDate"].ToString().Split('-');
                var qs1 = Row["endDate"].ToString().Split('-');
                wherestr = wherestr + " AND CONVERT(VARCHAR(8),A.AddTime,112) >= '" + SafeSql(qs[0] + qs[1] + qs[2]) +
                    "' AND CONVERT(VARCHAR(8),A.AddTime,112) <= '" + SafeSql(qs1[0] + qs1[1] + qs1[2]) + "'";
            }
            // Same SELECT as the other two check-list methods. The status filter on C works only
            // because the task is joined as C.
            string sql = "SELECT A.Id,"
                       + "A.TaskId,"
                       + "c.ItemName,"
                       + "D.Name AS TaskType," //任务类型
                       + "E.TaskLevelName AS TaskLevelId,"
                       + "F.Name AS Professional, " //任务专业
                       + "G.Name AS Type,"
                       + "(SELECT   '[' + t.PointName + '] ' FROM dbo.Tb_Qm_Point t "
                       + "WHERE CHARINDEX(t.Id, A.PointIds)> 0 "
                       + " for xml path('') "
                       + " ) AS PointIds,"
                       + "H.UserName AS AddPId,"
                       + "A.AddTime,"
                       + "C.TaskStatus FROM dbo.Tb_Qm_TaskDone A "
                       + "LEFT OUTER JOIN dbo.Tb_Qm_Task C ON C.Id = A.TaskId "
                       + "LEFT OUTER JOIN dbo.Tb_Sys_User H ON C.AddPId = H.UserCode "
                       + "LEFT OUTER JOIN dbo.Tb_QM_Dictionary D ON C.TaskType = D.Id "
                       + "LEFT OUTER JOIN dbo.Tb_Qm_TaskLevel E ON C.TaskLevelId = E.Id "
                       + "LEFT OUTER JOIN dbo.Tb_QM_Dictionary F ON C.Professional = F.Id "
                       + "LEFT OUTER JOIN dbo.Tb_QM_Dictionary G ON C.Type = G.Id "
            ;
            DataSet ds = GetTaskList
            (
                 Bp.LoginSQLConnStr.ToString(),
                 out pageCount, out recordCount,
                 wherestr, Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()),
                 "AddTime", 0, sql, "Id");
            string json = JSONHelper.ToEasyUiGrid(ds);
            return json;
        }

        /// <summary>
        /// 查看执行检查单信息
        /// </summary>
        /// <param name="Row"></param> 
        /// <returns></returns>
        public string SelTaskDone(DataRow Row)
        {
            int pageCount, recordCount;
            // Builds the view of a single record. PointName concatenates "[ProjectName] " for each
            // point whose Id occurs inside PointIds, joined by FOR XML PATH(''), and the raw
            // PointIds is kept alongside. B turns AddPId into a UserName, which is returned under
            // the name UserCode.
            string sql = "SELECT Id,TaskId,"
                        + "(SELECT   '[' + ProjectName + '] ' FROM dbo.Tb_Qm_Point t "
                        + "WHERE CHARINDEX(t.Id, PointIds)> 0 "
                        + "for xml path(''))"
                        + " AS PointName"
                        + ",PointIds,"
                        + "Pictures,"
                        + "B.UserName AS UserCode,"
                        + "AddPId,"
                        + "AddTime,"
                        + "Remark,"
                        + "A.IsDelete "
                        + "FROM dbo.Tb_Qm_TaskDone A "
                        + "LEFT OUTER JOIN dbo.Tb_Sys_User B ON A.AddPId = B.UserCode";
            // Id is read without a column check, so a Row lacking it throws ArgumentException.
            // Deleted records are excluded.
            string wherestr = " WHERE ISNULL(A.IsDelete,0)=0" + " AND A.Id = '" + SafeSql(Row["Id"].ToString()) + "'";
            // The page values are fixed at 1 and 1000, so Row needs no page or rows columns. The
            // first table is returned as a plain table through FromDataTable.
            DataTable dt = GetTaskList
            (
                 Bp.LoginSQLConnStr.ToString(),
                 out pageCount, out recordCount,
                 wherestr, 1, 1000,
                 "AddTime", 0, sql, "Id").Tables[0];
            string json = JSONHelper.FromDataTable(dt);
            return json;
        }
    }
}

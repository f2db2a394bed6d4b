



/*
 * Holds the inspection-task and maintenance-plan operations of CsEquipment. Each method takes one
 * DataRow of request fields, reads or writes SQL Server, and returns a string: JSON for queries, a
 * message or a procedure result for actions, and "" otherwise. Task methods get a connection from
 * bp.GetBurstConnection for the row's CommId, passing "Main" for writes and "Read" for reads. The
 * maintenance-plan methods use Bp.LoginSQLConnStr, and two procedure calls use
 * PubConstant.PrivateConnectionString. Plans move from save to submit to approval through
 * IsAuditing, IsEnable and IsDelete flags. Paged lists write PageCount, Counts and SQLConnStr on
 * the instance, so concurrent calls on one instance share those values.
 */
using ELBELIA.DBUtility;
using ELBELIA.Model;
using ELBELIA.Model.Eq;

using Model;
using ELBELIA.Model;
using DapperExtensions;

using System;
using System.Web;
using System.Data;
using System.Linq;
using System.Data.OleDb;
using System.Data.SqlClient;


using System.Data;


using System.Data.OleDb;

using System.Web;



using System.Data.SqlClient;



using Newtonsoft.Json;




using NPOI.HSSF.UserModel;



using System.Data.SqlClient;

using ELBELIA.BLL;
namespace Libraries
{
    //工程相关方法
    public partial class CsEquipment : PubInfo
    {
        #region 巡检
        #region 删除巡检任务
        /// <summary>
        /// 删除巡检任务
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string DelTaskProduce_Inspection(DataRow Row)
        {
            // The parameter names have no "@" prefix, unlike the other procedure calls here; the
            // stored procedure receives the task-produce id and the current LoginUserCode as
            // 36-character varchars.
            SqlParameter[] parameters = {
                                        new SqlParameter("TaskProduceId",SqlDbType.VarChar,36),
                                        new SqlParameter("UserCode",SqlDbType.VarChar,36)
                                        };
            parameters[0].Value = Row["TaskProduceId"].ToString().Trim();
            parameters[1].Value = bp.LoginUserCode;

            // This runs on PubConstant.PrivateConnectionString rather than a per-CommId
            // connection, so the row needs no CommId column.
            ELBELIA.DBUtility.DbHelperSQLP helper = new ELBELIA.DBUtility.DbHelperSQLP(PubConstant.PrivateConnectionString);
            var ds = helper.RunProcedure("Proc_Eq_DeleteTaskProduce_Inspection", parameters, "ds");

            // The procedure's result set is not read; the method returns an empty string whenever
            // RunProcedure does not throw.
            return "";
        }
        #endregion

        #region 临时任务生成
        /// <summary>
        /// 临时任务生成
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string TemporaryPlanGeneration_Inspection(DataRow Row)
        {
            string result = "";
            string SQLConnStr = "";
            string EndTime = "";

            // Generation writes data, so it takes the "Main" connection for the row's CommId; the
            // read methods below pass "Read".
            SQLConnStr = bp.GetBurstConnection(Row["CommId"].ToString(), "EQ", "Main");
            // EndTime stays "" when the column is missing or blank, and the procedure then
            // receives an empty @ProduceEndTime.
            if (Row.Table.Columns.Contains("EndTime") && Row["EndTime"].ToString() != "")
            {
                DateTime time = DateTime.Parse(Row["EndTime"].ToString());
                // One day is added so that an inclusive end date becomes the next midnight; an end
                // date of the 10th is sent as 00:00 on the 11th. The value is formatted with the
                // current culture's ToString.
                time = time.AddDays(1);
                EndTime = time.ToString();
            }

            // Every column read here except EndTime must exist in the row, or the indexer throws
            // before the procedure runs; RoleCode, UserCode, RoleName and UserName are sent as the
            // task's assignee.
            SqlParameter[] parameters = {
                                        new SqlParameter("@PlanId",Row["PlanId"].ToString()),
                                        new SqlParameter("@CommId",Row["CommId"].ToString()),                                     
                                      new SqlParameter("@ProduceBeginTime",Row["BeginTime"].ToString()),
                                        new SqlParameter("@ProduceEndTime",EndTime),
                                      new SqlParameter("@AddPId",Bp.LoginUserCode),
                                      new SqlParameter("@WorkTime",Row["WorkTime"].ToString()),
                                      new SqlParameter("@WorkWeek",Row["WorkWeek"].ToString()),
                                      new SqlParameter("@WorkMonth",Row["WorkMonth"].ToString()),
                                        new SqlParameter("@FrequencyTitle",Row["FrequencyTitle"].ToString()),                                      
                                    new SqlParameter("@TaskRoleCode",Row["RoleCode"].ToString()),
                                    new SqlParameter("@TaskUserCode",Row["UserCode"].ToString()),
                                    new SqlParameter("@TaskRoleName",Row["RoleName"].ToString()),
                                    new SqlParameter("@TaskUserName",Row["UserName"].ToString())
                                        
};
            ELBELIA.DBUtility.DbHelperSQLP helper = new ELBELIA.DBUtility.DbHelperSQLP(SQLConnStr);
            // The procedure's first cell of its first result table is returned as text; an empty
            // result throws on Rows[0].
            result = helper.RunProcedure("Proc_Eq_TemporaryPlanGeneration_Inspection", parameters, "ds").Tables[0].Rows[0][0].ToString();

            return result;
        }
        #endregion

        #region 编辑工艺路线中计划任务
        #region 查询
        /// <summary>
        /// 编辑工艺路线中计划任务
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string SelTaskMaintenanceEdit_Inspection(DataRow Row)
        {
            string SQLConnStr = "";

            // Reads the task through the "Read" connection for the row's CommId and returns every
            // view row for that TaskId as JSON.
            SQLConnStr = bp.GetBurstConnection(Row["CommId"].ToString(), "EQ", "Read");

            // Single quotes are doubled so that a quote inside the id stays within the SQL string
            // literal; the same doubling is used wherever a value is spliced into SQL in this
            // class.
            string sql = "select * from View_Tb_Eq_Task_Inspection where TaskId='" + Row["TaskId"].ToString().Replace("'", "''") + "'";
            DataTable dt = new ELBELIA.DBUtility.DbHelperSQLP(SQLConnStr).Query(sql).Tables[0];
            string result = JSONHelper.FromDataTable(dt);
            return result;
        }
        #endregion

        #region 保存
        /// <summary>
        /// 编辑工艺路线中计划任务
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string SaveTaskMaintenanceEdit_Inspection(DataRow Row)
        {
            string SQLConnStr = "";

            // The edit is a write, so it takes the "Main" connection; the stored procedure
            // receives the new time window, the new role and user, and the editing user.
            SQLConnStr = bp.GetBurstConnection(Row["CommId"].ToString(), "EQ", "Main");
            SqlParameter[] parameters = {
                                        new SqlParameter("@TaskId",Row["TaskId"].ToString()),
                                        new SqlParameter("@NewBeginTime",Row["NewBeginTime"].ToString()),
                                        new SqlParameter("@NewEndTime",Row["NewEndTime"].ToString()),
                                        new SqlParameter("@NewTaskRoleCode",Row["NewTaskRoleCode"].ToString()),   
                                    new SqlParameter("@NewTaskUserCode",Row["NewTaskUserCode"].ToString()),
                                    new SqlParameter("@NewTaskRoleName",Row["NewTaskRoleName"].ToString()),   
                                        new SqlParameter("@NewTaskUserName",Row["NewTaskUserName"].ToString()),                                  
                                new SqlParameter("@UserCode",bp.LoginUserCode)
};
            ELBELIA.DBUtility.DbHelperSQLP helper = new ELBELIA.DBUtility.DbHelperSQLP(SQLConnStr);
            // Nothing from the procedure is read back; the caller gets "" on success.
            helper.RunProcedure("Proc_Eq_SaveTaskMaintenanceEdit_Inspection", parameters, "ds");

            return "";
        }
        #endregion
        #endregion

        #region 编辑历史记录
        /// <summary>
        /// 编辑历史记录
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetTaskMaintenanceEditHistory_Inspection(DataRow Row)
        {
            string sqlWhere = "";
            // TaskId is the only condition this method builds, so the WHERE clause is formed from
            // it alone.
            if (Row.Table.Columns.Contains("TaskId") && !string.IsNullOrEmpty(Row["TaskId"].ToString()))//任务id
            {
                sqlWhere += " TaskId = '" + Row["TaskId"].ToString().Replace("'", "''") + "'";
            }
            string sql = "select * from View_Tb_Eq_TaskEditHistory_Inspection where " + sqlWhere;
            string SQLConnStr = "";

            // History is read through the "Read" connection for the row's CommId and returned as
            // JSON.
            SQLConnStr = bp.GetBurstConnection(Row["CommId"].ToString(), "EQ", "Read");
            DataTable dt = new ELBELIA.DBUtility.DbHelperSQLP(SQLConnStr).Query(sql).Tables[0];
            string result = JSONHelper.FromDataTable(dt);
            return result;

        }
        #endregion

        #region 删除巡检任务
        /// <summary>
        /// 删除巡检任务
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string DelTaskMaintenance_Inspection(DataRow Row)
        {
            string SQLConnStr = "";
            string sql = "";

            SQLConnStr = bp.GetBurstConnection(Row["CommId"].ToString(), "EQ", "Main");

            // TaskId may hold several ids in one string; CHARINDEX(TaskId, list) > 0 matches every
            // task whose id occurs inside it, so one call can remove a batch.
            string TaskId = Row["TaskId"].ToString().Replace("'", "''");
            // Line rows go first, then equipment rows, then the task rows, all as one batch sent
            // through Query on the "Main" connection.
            sql = "DELETE FROM dbo.Tb_Eq_TaskEquipmentLine_Inspection WHERE CHARINDEX(TaskId,'" + TaskId + "')>0;DELETE FROM dbo.Tb_Eq_TaskEquipment_Inspection WHERE CHARINDEX(TaskId,'" + TaskId + "')>0; DELETE FROM dbo.Tb_Eq_Task_Inspection WHERE CHARINDEX(TaskId,'" + TaskId + "')>0";
            new ELBELIA.DBUtility.DbHelperSQLP(SQLConnStr).Query(sql);

            return "";
        }
        #endregion

        #region 保存关闭原因
        /// <summary>
        /// 保存关闭原因
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string SaveTaskMaintenanceClose_Inspection(DataRow Row)
        {
            string SQLConnStr = "";
            string sql = "";

            SQLConnStr = bp.GetBurstConnection(Row["CommId"].ToString(), "EQ", "Main");
            string TaskId = Row["TaskId"].ToString();
            // Closing stamps the closing user, time, reason and remark and sets IsClose=1 for
            // every task whose id occurs in the passed TaskId string; the task rows stay in place.
            sql = "update Tb_Eq_Task_Inspection set CloseUserId='" + Row["CloseUserCode"].ToString().Replace("'", "''")
                + "',CloseTime='" + Row["CloseTime"].ToString().Replace("'", "''")
                + "',CloseReason='" + Row["CloseReason"].ToString().Replace("'", "''")
                + "',CloseRemark='" + Row["CloseRemark"].ToString().Replace("'", "''")
                + "',IsClose=1 where CHARINDEX(TaskId,'" + Row["TaskId"].ToString().Replace("'", "''") + "')>0";

            new ELBELIA.DBUtility.DbHelperSQLP(SQLConnStr).Query(sql);

            return "";
        }
        #endregion
        #region 任务跟踪
        /// <summary>
        /// 任务跟踪
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string GetTaskFollowUpList_Inspection(DataRow Row)
        {

            // Writes the class-level SQLConnStr, which the empty-connection check below reads; the
            // column name here is CommID.
            SQLConnStr = bp.GetBurstConnection(Row["CommID"].ToString(), "EQ", "Read");
            // Help.GetSqlParamSplicing builds the first part of StrWhere from these column and
            // operator pairs; the hand-written conditions that follow are appended with a leading
            // " AND".
            string StrWhere = Help.GetSqlParamSplicing(Row, new[,] {
                {"CommID","="},
                {"TaskNO","like"},
                {"SystemId","CharIndex"},
                {"SpaceId","="},
                {"PlanName","like"},
                {"InspectionContent","like"},
                {"TaskRoleName","like"},
                {"TaskUserName","like"},
                {"TaskSource","="},
                {"CloseUserId","="},

                {"ExecuteUserId","="},
                {"ExecuteBeginTimeStart","date>="},
                {"ExecuteBeginTimeEnd","date<="},
            });

            //截止时间
            if (Row.Table.Columns.Contains("TaskBeginTime") && !string.IsNullOrEmpty(Row["TaskBeginTime"].ToString()))
            {
                // Both sides are compared as yyyy-MM-dd strings (CONVERT style 23), where text
                // order equals date order and the time of day is ignored; the three TaskBeginTime
                // and TaskEndTime bounds below work the same way.
                StrWhere += " AND CONVERT(VARCHAR(100),TaskBeginTime,23) >='" + Convert.ToDateTime(Row["TaskBeginTime"].ToString().Trim()).ToString("yyyy-MM-dd") + "'";
            }
            //截止时间
            if (Row.Table.Columns.Contains("TaskBeginTimeEnd") && !string.IsNullOrEmpty(Row["TaskBeginTimeEnd"].ToString()))
            {
                StrWhere += " AND CONVERT(VARCHAR(100),TaskBeginTime,23) <='" + Convert.ToDateTime(Row["TaskBeginTimeEnd"]).ToString("yyyy-MM-dd") + "'";
            }
            //截止时间
            if (Row.Table.Columns.Contains("TaskEndTime") && !string.IsNullOrEmpty(Row["TaskEndTime"].ToString()))
            {
                StrWhere += " AND CONVERT(VARCHAR(100),TaskEndTime,23) >='" + Convert.ToDateTime(Row["TaskEndTime"].ToString()).ToString("yyyy-MM-dd") + "'";
            }
            //截止时间
            if (Row.Table.Columns.Contains("TaskEndTimeEnd") && !string.IsNullOrEmpty(Row["TaskEndTimeEnd"].ToString()))
            {
                StrWhere += " AND CONVERT(VARCHAR(100),TaskEndTime,23) <='" + Convert.ToDateTime(Row["TaskEndTimeEnd"]).ToString("yyyy-MM-dd") + "'";
            }
            if (Row.Table.Columns.Contains("CloseTime") && !string.IsNullOrEmpty(Row["CloseTime"].ToString()))
            {
                // ISNULL(CloseTime,'') turns a missing close time into 1900-01-01, so a lower
                // bound on CloseTime drops unclosed tasks, while an upper bound alone keeps them.
                StrWhere += " AND CONVERT(VARCHAR(100),ISNULL(CloseTime,''),23) >='" + Convert.ToDateTime(Row["CloseTime"].ToString()).ToString("yyyy-MM-dd") + "'";
            }
            if (Row.Table.Columns.Contains("CloseTimeEnd") && !string.IsNullOrEmpty(Row["CloseTimeEnd"].ToString()))
            {
                StrWhere += " AND CONVERT(VARCHAR(100),ISNULL(CloseTime,''),23) <='" + Convert.ToDateTime(Row["CloseTimeEnd"]).ToString("yyyy-MM-dd") + "'";
            }
            //是否消防
            if (Row.Table.Columns.Contains("IsFireControl") && !string.IsNullOrEmpty(Row["IsFireControl"].ToString()))
            {
                StrWhere += " AND IsFireControl = '" + Row["IsFireControl"].ToString().Replace("'", "''") + "'";
            }
            // Soft-deleted tasks are always excluded, whatever the other filters are.
            StrWhere += " AND ISNULL(IsDelete,0)=0";
            if (Row.Table.Columns.Contains("Flag") && !string.IsNullOrEmpty(Row["Flag"].ToString()))
            {
                // Only the three listed Flag values add conditions; any other value, or no Flag
                // column, lists tasks in every state.
                switch (Row["Flag"].ToString())
                {
                    case "NoComplete"://任务未完成
                        // Unfinished means status other than 2, not marked overdue or closed (NULL
                        // counts as '否'), and TaskEndTime not yet passed.
                        StrWhere += " AND ISNULL(TaskStatue,0)<>2 AND ISNULL(IsOverDueName,'否')='否' AND ISNULL(IsCloseName,'否')='否' AND TaskEndTime >= getdate()";
                        if (Row.Table.Columns.Contains("isDesk") && !string.IsNullOrEmpty(Row["isDesk"].ToString()))
                        {
                            // An isDesk value further limits the list to tasks that have already
                            // started.
                            StrWhere += " AND TaskBeginTime <= getdate()";
                        }
                        break;
                    case "Overdue"://任务过期
                        // Overdue means not finished, IsOverDueName set to '是', not closed, and
                        // the end time already reached; a task whose end time is exactly now
                        // matches both this and the NoComplete case.
                        StrWhere += " AND ISNULL(TaskStatue,0)<>2 AND ISNULL(IsOverDueName,'否')='是' AND ISNULL(IsCloseName,'否')='否' AND TaskEndTime <= getdate()";
                        break;
                    case "Complete"://任务完成
                        // Completion is judged by TaskStatue = 2 alone, so closed or overdue tasks
                        // with that status are listed here too.
                        StrWhere += " AND ISNULL(TaskStatue,0) = 2";
                        break;
                    //默认显示全部的
                    default:
                        break;
                }
            }
            string TableName = "View_Tb_Eq_Task_Inspection";
            DataSet ds = new DataSet();
            // If no connection string was resolved, an empty EasyUI grid is returned without
            // querying. Otherwise "page" and "rows" give the page number and page size, and the
            // page is sorted by ExecuteEndTime descending, then role, frequency and begin time.
            if (!string.IsNullOrEmpty(SQLConnStr))
                ds = BaseGetData.GetList(SQLConnStr, out PageCount, out Counts, StrWhere.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "ExecuteEndTime DESC,TaskRoleCode,FrequencyTitle,TaskBeginTime", 0, TableName, "TaskId");
            else return "{\"total\":0,\"rows\":[]}";
            // JSONHelper.ToEasyUiGrid turns the page into the grid JSON the caller returns.
            string result = JSONHelper.ToEasyUiGrid(ds);
            return result;
        }

        /// <summary>
        /// 任务跟踪，设备信息
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string GetTaskFollowUpEquipmentList_Inspection(DataRow Row)
        {
            // Starts with the soft-delete filter, so each optional condition is appended with "
            // AND".
            string StrWhere = " AND ISNULL(IsDelete,0)=0";
            SQLConnStr = bp.GetBurstConnection(Row["CommID"].ToString(), "EQ", "Read");
            // Without a TaskId the equipment of every non-deleted task is paged, sorted by
            // AddTime.
            if (Row.Table.Columns.Contains("TaskId") && !string.IsNullOrEmpty(Row["TaskId"].ToString()))//任务ID
            {
                StrWhere += " AND TaskId = '" + Row["TaskId"].ToString().Trim().Replace("'", "''") + "'";
            }
            string TableName = "View_Tb_Eq_TaskEquipment_Inspection";
            DataSet ds = new DataSet();
            if (!string.IsNullOrEmpty(SQLConnStr))
                ds = BaseGetData.GetList(SQLConnStr, out PageCount, out Counts, StrWhere.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "AddTime", 0, TableName, "TaskEquipmentId");
            else return "{\"total\":0,\"rows\":[]}";
            string result = JSONHelper.ToEasyUiGrid(ds);
            return result;
        }

        /// <summary>
        /// 任务跟踪，巡检项信息
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string GetTaskEquipmentLine_Inspection(DataRow Row)
        {
            // Lists inspection items by task, by equipment, or by both; each filter is optional
            // and is trimmed before use.
            string StrWhere = " AND ISNULL(IsDelete,0)=0";
            SQLConnStr = bp.GetBurstConnection(Row["CommID"].ToString(), "EQ", "Read");
            if (Row.Table.Columns.Contains("TaskId") && !string.IsNullOrEmpty(Row["TaskId"].ToString()))//计划巡检任务ID
            {
                StrWhere += " AND TaskId = '" + Row["TaskId"].ToString().Trim().Replace("'", "''") + "'";
            }
            if (Row.Table.Columns.Contains("EquipmentId") && !string.IsNullOrEmpty(Row["EquipmentId"].ToString()))//设备ID
            {
                StrWhere += " AND EquipmentId = '" + Row["EquipmentId"].ToString().Trim().Replace("'", "''") + "'";
            }
            string TableName = "View_Tb_Eq_TaskEquipmentLine_Inspection";
            DataSet ds = new DataSet();
            if (!string.IsNullOrEmpty(SQLConnStr))
                ds = BaseGetData.GetList(SQLConnStr, out PageCount, out Counts, StrWhere.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "AddTime", 0, TableName, "TaskEquipmentLineId");
            else return "{\"total\":0,\"rows\":[]}";
            string result = JSONHelper.ToEasyUiGrid(ds);
            return result;
        }


        /// <summary>
        /// 任务跟踪，设备异常接口
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string TaskEquipmentIncidentList_Inspection(DataRow Row)
        {
            // Unlike the sibling lists, this starts with no IsDelete condition, so incident rows
            // are paged whatever their delete flag.
            string StrWhere = "";
            SQLConnStr = bp.GetBurstConnection(Row["CommID"].ToString(), "EQ", "Read");
            if (Row.Table.Columns.Contains("TaskId") && !string.IsNullOrEmpty(Row["TaskId"].ToString()))//计划巡检任务ID
            {
                StrWhere += " AND TaskId = '" + Row["TaskId"].ToString().Trim().Replace("'", "''") + "'";
            }
            if (Row.Table.Columns.Contains("TaskEquipmentId") && !string.IsNullOrEmpty(Row["TaskEquipmentId"].ToString()))//计划巡检设备ID
            {
                StrWhere += " AND TaskEquipmentId = '" + Row["TaskEquipmentId"].ToString().Trim().Replace("'", "''") + "'";
            }
            // Results are paged by CheckTime with TaskIncidentId as the key; the empty grid JSON
            // is returned when no connection is resolved.
            string TableName = "View_Tb_Eq_TaskEquipmentIncident";
            DataSet ds = new DataSet();
            if (!string.IsNullOrEmpty(SQLConnStr))
                ds = BaseGetData.GetList(SQLConnStr, out PageCount, out Counts, StrWhere.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "CheckTime", 0, TableName, "TaskIncidentId");
            else return "{\"total\":0,\"rows\":[]}";
            string result = JSONHelper.ToEasyUiGrid(ds);
            return result;
        }

        /// <summary>
        /// 任务跟踪，机房
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string GetTaskFollowUpSpaceList_Inspection(DataRow Row)
        {
            // Lists the rooms of one task from View_Tb_Eq_TaskSpace_Inspection, paged by AddTime.
            string StrWhere = " AND ISNULL(IsDelete,0)=0";
            SQLConnStr = bp.GetBurstConnection(Row["CommID"].ToString(), "EQ", "Read");
            if (Row.Table.Columns.Contains("TaskId") && !string.IsNullOrEmpty(Row["TaskId"].ToString()))//任务ID
            {
                StrWhere += " AND TaskId = '" + Row["TaskId"].ToString().Trim().Replace("'", "''") + "'";
            }
            string TableName = "View_Tb_Eq_TaskSpace_Inspection";
            DataSet ds = new DataSet();
            if (!string.IsNullOrEmpty(SQLConnStr))
                ds = BaseGetData.GetList(SQLConnStr, out PageCount, out Counts, StrWhere.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "AddTime", 0, TableName, "TaskSpaceId");
            else return "{\"total\":0,\"rows\":[]}";
            string result = JSONHelper.ToEasyUiGrid(ds);
            return result;
        }

        /// <summary>
        /// 任务计划，机房
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string GetTaskSpaceLine_Inspection(DataRow Row)
        {
            // Lists room items for a task and, optionally, for one SpaceId; both filters are
            // combined with AND when present.
            string StrWhere = " AND ISNULL(IsDelete,0)=0";
            SQLConnStr = bp.GetBurstConnection(Row["CommID"].ToString(), "EQ", "Read");
            if (Row.Table.Columns.Contains("TaskId") && !string.IsNullOrEmpty(Row["TaskId"].ToString()))//任务ID
            {
                StrWhere += " AND TaskId = '" + Row["TaskId"].ToString().Trim().Replace("'", "''") + "'";
            }
            if (Row.Table.Columns.Contains("SpaceId") && !string.IsNullOrEmpty(Row["SpaceId"].ToString()))//机房ID
            {
                StrWhere += " AND SpaceId = '" + Row["SpaceId"].ToString().Trim().Replace("'", "''") + "'";
            }
            string TableName = "View_Tb_Eq_TaskSpaceLine_Inspection";
            DataSet ds = new DataSet();
            if (!string.IsNullOrEmpty(SQLConnStr))
                ds = BaseGetData.GetList(SQLConnStr, out PageCount, out Counts, StrWhere.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "AddTime", 0, TableName, "TaskSpaceLineId");
            else return "{\"total\":0,\"rows\":[]}";
            string result = JSONHelper.ToEasyUiGrid(ds);
            return result;
        }
        #endregion
        #endregion

        #region 模板制定（维护）
        /// <summary>
        /// 制定计划最大id
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetPlanMaxSort_Maintenance(DataRow Row)
        {
            string result = "";
            // Next plan sort number for a CommId: the highest Sort among non-deleted plans plus
            // one, so a community with plans sorted 3 and 7 gets 8, and one with none gets 1.
            string sql = "SELECT ISNULL(MAX(Sort),0)+1 Sort FROM Tb_Eq_Plan_Maintenance WHERE ISNULL(IsDelete,0)=0 AND CommId='" + Row["CommId"].ToString().Replace("'", "''") + "'";
            // The maintenance-plan methods all run on Bp.LoginSQLConnStr rather than on a
            // per-CommId connection.
            result = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr).Query(sql).Tables[0].Rows[0][0].ToString();
            return result;
        }

        /// <summary>
        /// 保存计划
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string SavePlan_Maintenance(DataRow Row)
        {
            // AppGlobal.FillModel fills the shared M_Plan_Maintenance instance from the row, so
            // the fields set below replace whatever the row supplied.
            AppGlobal.FillModel(Row, M_Plan_Maintenance);

            #region formwork   
            // An "add" gets a new GUID id, starts unaudited and enabled, and records the adding
            // user and time; any other OpType updates the plan whose Id came from the row.
            if (Row["OpType"].ToString() == "add")
            {
                M_Plan_Maintenance.Id = Guid.NewGuid().ToString();
                M_Plan_Maintenance.IsAuditing = 0;
                M_Plan_Maintenance.IsEnable = 1;
                M_Plan_Maintenance.AddUserId = bp.LoginUserCode;
                M_Plan_Maintenance.AddTime = DateTime.Now;
                B_Plan_Maintenance.Add(M_Plan_Maintenance);
            }
            else
            {
                ELBELIA.Model.Eq.Tb_Eq_Plan_Maintenance model = new ELBELIA.Model.Eq.Tb_Eq_Plan_Maintenance();
                model = B_Plan_Maintenance.GetModel(M_Plan_Maintenance.Id);
                // AddUserId and AddTime are taken from the stored plan so that the update does not
                // replace them with values from the row.
                M_Plan_Maintenance.AddUserId = model.AddUserId;
                M_Plan_Maintenance.AddTime = model.AddTime;

                // Any edit resets IsAuditing to 0, so an approved plan must be submitted again
                // after a change.
                M_Plan_Maintenance.IsAuditing = 0;
                M_Plan_Maintenance.OperationUserId = bp.LoginUserCode;
                M_Plan_Maintenance.OperationTime = DateTime.Now;
                B_Plan_Maintenance.Update(M_Plan_Maintenance);
            }
            #endregion

            #region  needclear
            // With NeedClear set to "1", every detail row of the plan is deleted. This runs after
            // the add or update, so a new plan is cleared by its new GUID.
            if (Row["NeedClear"].ToString() == "1")
            {
                string sql = "DELETE FROM dbo.Tb_Eq_PlanDetail_Maintenance WHERE PlanId='" + (M_Plan_Maintenance.Id ?? "").Replace("'", "''") + "'";
                new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr).Query(sql);
            }
            #endregion

            return "";
        }


        /// <summary>
        /// 判断编号是否重复
        /// </summary>
        /// <param name="PlanId"></param>
        /// <param name="Sort"></param>
        /// <returns></returns>
        public bool CheckPollingPlanSort_Maintenance(string PlanId, string Sort)
        {
            // Returns true when the Sort number is free and false when another plan already uses
            // it.
            bool result = true;
            // The count covers every plan except PlanId itself, across all communities and
            // including deleted plans; null arguments are treated as "". If Sort "5" is held by
            // one other plan, the count is 1 and the result is false.
            string sql = "SELECT COUNT(1) FROM dbo.Tb_Eq_Plan_Maintenance WHERE Id<>'" + (PlanId ?? "").Replace("'", "''") + "' AND Sort='" + (Sort ?? "").Replace("'", "''") + "'";
            int ID = 0;
            ID = int.Parse(new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr).Query(sql).Tables[0].Rows[0][0].ToString());
            if (ID > 0)
                result = false;
            return result;
        }
        /// <summary>
        /// 获取工艺路线数据
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetPlan_Maintenance(DataRow Row)
        {
            int PageCount = 0;
            int intCounts = 0;
            // The soft-delete filter comes first, so each optional condition is appended with "
            // AND".
            string StrWhere = " And isnull(isdelete,0)=0 ";
            // CommId is required: without it an empty grid is returned and nothing is queried.
            if (Row.Table.Columns.Contains("CommId") && !string.IsNullOrEmpty(Row["CommId"].ToString()))
            {
                StrWhere += " AND CommId = '" + Row["CommId"].ToString().Trim().Replace("'", "''") + "'";
            }
            else
            {
                return "{\"total\":0,\"rows\":[]}";
            }
            if (Row.Table.Columns.Contains("Id") && !string.IsNullOrEmpty(Row["Id"].ToString()))//计划id
            {
                StrWhere += " AND Id = '" + Row["Id"].ToString().Trim().Replace("'", "''") + "'";
            }
            if (Row.Table.Columns.Contains("SystemId") && !string.IsNullOrEmpty(Row["SystemId"].ToString()))
            {
                // SystemId is matched as a substring of the plan's SystemId column, so a plan
                // linked to several systems is found by any one of them.
                StrWhere += " and CHARINDEX ('" + Row["SystemId"].ToString().Replace("'", "''") + "',SystemId)>0";
            }
            if (Row.Table.Columns.Contains("SpaceId") && !string.IsNullOrEmpty(Row["SpaceId"].ToString()))//机房
            {
                StrWhere += " AND SpaceId = '" + Row["SpaceId"].ToString().Trim().Replace("'", "''") + "'";
            }
            if (Row.Table.Columns.Contains("PlanName") && !string.IsNullOrEmpty(Row["PlanName"].ToString()))
            {
                StrWhere += " AND PlanName like '%" + Row["PlanName"].ToString().Trim().Replace("'", "''") + "%'";
            }
            if (Row.Table.Columns.Contains("Content") && !string.IsNullOrEmpty(Row["Content"].ToString()))
            {
                StrWhere += " AND Content like '%" + Row["Content"].ToString().Trim().Replace("'", "''") + "%'";
            }
            if (Row.Table.Columns.Contains("TaskRoleName") && !string.IsNullOrEmpty(Row["TaskRoleName"].ToString()))
            {
                StrWhere += " AND TaskRoleName like '%" + Row["TaskRoleName"].ToString().Trim().Replace("'", "''") + "%'";
            }
            if (Row.Table.Columns.Contains("IsEnable") && !string.IsNullOrEmpty(Row["IsEnable"].ToString()))//是否启用
            {
                StrWhere += " AND IsEnable = '" + Row["IsEnable"].ToString().Trim().Replace("'", "''") + "'";
            }



            // Unlike the task lists, the page and row counts go into locals here; plans are sorted
            // enabled first, then by Sort descending, then by AddTime.
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out intCounts, StrWhere, Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "IsEnable desc,Sort desc,AddTime", 1, "View_Tb_Eq_Plan_Maintenance_Filter", "Id");
            string result = JSONHelper.ToEasyUiGrid(ds);
            return result;
        }

        /// <summary>
        /// 计划停用启用
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string EnablePlan_Maintenance(DataRow Row)
        {
            // Ids is a string of plan ids; every plan whose Id occurs inside it is affected.
            string Ids = Row["Ids"].ToString().Replace("'", "''");
            // The distinct IsEnable values of the selected plans come back in ascending order, so
            // the first one is "0" when any selected plan is disabled; if no plan matches, Rows[0]
            // throws.
            string sql = "SELECT IsEnable FROM Tb_Eq_Plan_Maintenance WHERE CHARINDEX(Id,'" + Ids + "')>0 GROUP BY IsEnable ORDER BY IsEnable";
            string IsEnable = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr).Query(sql).Tables[0].Rows[0][0].ToString();
            if (IsEnable == "0")//要启用
            {
                // Before enabling, the delete flags of the rooms used by the selected disabled
                // plans are read, largest first.
                sql = "SELECT ISNULL(IsDelete,0) FROM dbo.Tb_Eq_Space WHERE SpaceId IN (SELECT SpaceId FROM Tb_Eq_Plan_Maintenance WHERE IsEnable=0 AND CHARINDEX(Id,'" + Ids + "')>0) ORDER BY IsDelete DESC";
                DataTable dtSpace = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr).Query(sql).Tables[0];
                // With no room rows the check passes as "0"; a first value of "1" means at least
                // one such room is deleted, and the method returns a message instead of toggling.
                string IsDelete = dtSpace.Rows.Count > 0 ? dtSpace.Rows[0][0].ToString() : "0";
                if (IsDelete == "1")
                {
                    return "选中停用模板对应机房已删除，无法启用";
                }
            }

            // Each selected plan's flag is flipped on its own (1 - ISNULL(IsEnable,0)), so a mixed
            // selection swaps states rather than all becoming enabled.
            sql = "UPDATE dbo.Tb_Eq_Plan_Maintenance SET OperationTime=GETDATE(),OperationUserId='" + bp.LoginUserCode + "',IsEnable=1-ISNULL(IsEnable,0) WHERE CHARINDEX(Id,'" + Ids + "')>0";

            new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr).Query(sql);
            return "";
        }

        /// <summary>
        /// 删除轮询计划
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string DelPlan_Maintenance(DataRow Row)
        {
            // A soft delete: IsDelete is set to 1 with the deleting user and time for every plan
            // whose Id occurs in Ids; GetPlan_Maintenance then hides these rows.
            string sql = "UPDATE dbo.Tb_Eq_Plan_Maintenance SET DelTime=GETDATE(),DelUserId='" + bp.LoginUserCode + "',IsDelete=1 WHERE CHARINDEX(Id,'" + Row["Ids"].ToString().Replace("'", "''") + "')>0";
            new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr).Query(sql);

            return "";
        }

        /// <summary>
        /// 保存任务编辑时修改的任务信息
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string SavePlanTaskUserEdit_Maintenance(DataRow Row)
        {
            // Replaces the assigned role and user on each plan whose id occurs in the row's Id
            // string and stamps the operator and time.
            string sql = "UPDATE dbo.Tb_Eq_Plan_Maintenance SET TaskRoleCode='" + Row["NewTaskRoleCode"].ToString().Replace("'", "''") + "',TaskRoleName='" + Row["NewTaskRoleName"].ToString().Replace("'", "''") + "',TaskUserCode='" + Row["NewTaskUserCode"].ToString().Replace("'", "''") + "',TaskUserName='" + Row["NewTaskUserName"].ToString().Replace("'", "''") + "',OperationUserId='" + bp.LoginUserCode + "',OperationTime=GETDATE() WHERE CHARINDEX(id,'" + Row["Id"].ToString().Replace("'", "''") + "')>0";
            new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr).Query(sql);
            return "";
        }

        /// <summary>
        /// 提交审批
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string ExaminePlan_Maintenance(DataRow Row)
        {
            // The audit type is fixed at 2 here; it selects both the audit settings and the
            // workflow rows created below.
            string AuditType = "2";//审核2轮询计划新增
            string Id = Row["Id"].ToString().Replace("'", "''");

            //判断是否存在工艺路线
            string sql = "SELECT COUNT(1) FROM dbo.Tb_Eq_PlanDetail_Maintenance WHERE planid='" + Id + "' AND ISNULL(IsDelete,0)=0 UNION ALL SELECT COUNT(1) FROM dbo.Tb_Eq_PlanDetail_Maintenance_Space WHERE planid='" + Id + "' AND ISNULL(IsDelete,0)=0";
            // The UNION ALL query returns two counts: equipment detail rows first and room detail
            // rows second, both for this plan and both excluding deleted rows.
            int Number = 0;
            int SpaceNumber = 0;
            DataSet ds = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr).Query(sql);
            Number = int.Parse(ds.Tables[0].Rows[0][0].ToString());
            SpaceNumber = int.Parse(ds.Tables[0].Rows[1][0].ToString());
            // A plan with neither equipment nor room details cannot be submitted, and the message
            // is returned without changing the plan.
            if (Number == 0 && SpaceNumber == 0)
                return "未添加工艺路线，无法送审";
            sql = "select count(1) from Tb_Eq_AuditingSet  Where AuditType = " + AuditType + " AND ISNULL(IsDelete,0)=0";
            // GetSingle returns the boxed COUNT value, which unboxes directly to int; a positive
            // count means approval steps are configured.
            int result = (int)new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr).GetSingle(sql);
            if (result > 0)
            {
                // One workflow row is created for each configured audit step, in OrderID order,
                // keyed to the plan and to bp.LoginCommID, with no auditor and IsAudit=0.
                sql = @" insert into Tb_Eq_AuditingWorkFlow
                      ([IID],[KeyIID],[CommID],[RoleCode],[Sort],[AuditUserCode],[AuditDate],[IsAudit],[AuditType])
                      SELECT newid(),'" + Id + @"','" + bp.LoginCommID + @"',RoleCode,OrderID,'',null,0,AuditType
                      FROM Tb_Eq_AuditingSet WHERE AuditType = " + AuditType + @" AND ISNULL(IsDelete,0)=0  order by OrderID";
                new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr).Query(sql);

                // IsAuditing=2 marks the plan as waiting in the approval workflow just created.
                sql = "UPDATE dbo.Tb_Eq_Plan_Maintenance SET OperationTime=GETDATE(),OperationUserId='" + bp.LoginUserCode + "',IsAuditing=2 WHERE Id = '" + Id + "'";
                new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr).Query(sql);
            }
            else
            {
                // With no steps configured the plan skips the workflow and is set straight to
                // IsAuditing=1.
                sql = "UPDATE dbo.Tb_Eq_Plan_Maintenance SET OperationTime=GETDATE(),OperationUserId='" + bp.LoginUserCode + "',IsAuditing=1 WHERE Id = '" + Id + "'";
                new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr).Query(sql);
            }

            return "";
        }

        /// <summary>
        /// 轮询任务审批
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string CheckPassPlan_Maintenance(DataRow Row)
        {
            string result;
            // Sends the plan id, the pass or reject value and the approving user to the stored
            // procedure as strings.
            SqlParameter[] parameters = {
                                        new SqlParameter("Id",Row["Id"].ToString()),
                                        new SqlParameter("IsPass",Row["IsPass"].ToString()),
                                        new SqlParameter("UserCode",Bp.LoginUserCode)
                                        
};
            ELBELIA.DBUtility.DbHelperSQLP helper = new ELBELIA.DBUtility.DbHelperSQLP(PubConstant.PrivateConnectionString);
            // The procedure's first cell is returned to the caller as text; an empty result throws
            // on Rows[0].
            result = helper.RunProcedure("Proc_Eq_CheckPassPlan_Maintenance", parameters, "ds").Tables[0].Rows[0][0].ToString();
            return result;
        }
        #endregion
    }
}

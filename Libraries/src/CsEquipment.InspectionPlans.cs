/*
 * Answers inspection-plan requests: each public method reads request fields from a DataRow, builds
 * filter text or procedure parameters, and returns either grid JSON or a short status string. Plan
 * details for equipment and for spaces are listed, edited and soft-deleted through the shared M_
 * model and B_ business fields, so each call overwrites whatever model an earlier call left there.
 * Task generation runs in steps: ExecuteStat_Inspection hands a generation command to
 * Proc_Job_Begin, TakeProgress_Inspection polls the Tb_Task row and calls Proc_Job_End once Curr
 * reaches 100, and the problem methods then read the temporary problem table. Generated tasks are
 * read and deleted through per-community connections from GetBurstConnection.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using ELBELIA.DBUtility;
using Common;
using ELBELIA.BLL;
using Newtonsoft.Json;
using Dapper;
using DapperExtensions;
using System.Linq;

namespace Libraries
{
    /// <summary>
    /// 设备巡检
    /// </summary>
    public partial class CsEquipment : PubInfo
    {
        #region 设备巡检

        /// <summary>
        /// 获取计划详情
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetPlanDetail_Inspection(DataRow Row)
        {
            // pageCount and count only receive the out values from GetList; they are not used
            // after the call.
            int pageCount;
            int count;
            // The base filter hides soft-deleted rows, and isnull counts a NULL flag as not
            // deleted; every later condition is appended after it with a leading AND.
            string SqlWhere = " And isnull(isdelete,0)=0 ";
            if (Row.Table.Columns.Contains("EquipmentName") && !string.IsNullOrEmpty(Row["EquipmentName"].ToString()))
            {
                SqlWhere += " and EquipmentName like '%" + AppGlobal.CutSqlStr(Row["EquipmentName"].ToString()) + "%'";
            }
            if (Row.Table.Columns.Contains("InputType") && !string.IsNullOrEmpty(Row["InputType"].ToString()))
            {
                SqlWhere += " and InputType = '" + AppGlobal.CutSqlStr(Row["InputType"].ToString()) + "'";
            }
            if (Row.Table.Columns.Contains("RankName") && !string.IsNullOrEmpty(Row["RankName"].ToString()))
            {
                SqlWhere += " and RankName like '%" + AppGlobal.CutSqlStr(Row["RankName"].ToString()) + "%'";
            }
            // A plan id is required. Without one the method returns an empty grid in the same
            // total/rows shape and never queries the view, so the grid cannot list details across
            // all plans.
            if (Row.Table.Columns.Contains("PlanId") && !string.IsNullOrEmpty(Row["PlanId"].ToString()))
            {
                SqlWhere += " AND PlanId = '" + AppGlobal.StrToStr(AppGlobal.CutSqlStr(Row["PlanId"].ToString().Trim())) + "'";
            }
            else
            {
                return "{\"total\":0,\"rows\":[]}";
            }
            // Row["page"] and Row["rows"] are read without a column check, so both columns must
            // exist and hold integers, or Convert.ToInt32 throws. Rows are sorted by Sort
            // descending, then AddTime, and DetailId is passed as the key column.
            DataSet DS = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out count, SqlWhere, Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "Sort desc,AddTime", 1, "View_Tb_Eq_PlanDetail_Inspection_Filter", "DetailId");
            string result = JSONHelper.ToEasyUiGrid(DS);
            return result;
        }

        /// <summary>
        /// 添加计划详情时，筛选设备
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string SelectEquipmentByPlanId_Inspection(DataRow Row)
        {
            string result = "{\"total\":0,\"rows\":[]}";
            // PlanId is read without checking that the column exists, so a row without it throws
            // instead of returning the empty grid set just above.
            if (Row["PlanId"].ToString() != "")
            {
                string SqlWhere = " And id='" + EscapeSqlText(Row["PlanId"].ToString()) + "'";
                // The out values go into the class members PageCount and Counts rather than into
                // locals, so this call changes state shared with other methods of the class.
                DataSet DS = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, SqlWhere, Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "SpaceName desc,EquipmentNO", 1, "View_Eq_SelectEquipmentByPlanId_Inspection", "Id");
                result = JSONHelper.ToEasyUiGrid(DS);
            }
            return result;
        }
    
        /// <summary>
        /// 计划详情标准
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string PlanGetStandardList_Inspection(DataRow Row)
        {
            int pageCount;
            int count;
            // Only standards that are not soft-deleted are listed; every optional filter below
            // narrows that set further.
            string SqlWhere = " and isnull(isdelete,0)=0 ";
            if (Row.Table.Columns.Contains("RankId") && !string.IsNullOrEmpty(Row["RankId"].ToString()))
            {
                // The test is reversed: a row matches when its RankId occurs anywhere inside the
                // supplied text, so one value can carry several ids, e.g. "R1,R2" matches rows
                // with RankId R1 or R2.
                SqlWhere += " AND charindex(RankId,'" + EscapeSqlText(Row["RankId"].ToString().Trim()) + "')>0";
            }
            if (Row.Table.Columns.Contains("RankName") && !string.IsNullOrEmpty(Row["RankName"].ToString()))
            {
                SqlWhere += " and RankName like '%" + AppGlobal.CutSqlStr(Row["RankName"].ToString()) + "%'";
            }
            if (Row.Table.Columns.Contains("StandardCode") && !string.IsNullOrEmpty(Row["StandardCode"].ToString()))
            {
                SqlWhere += " and StandardCode like '%" + AppGlobal.CutSqlStr(Row["StandardCode"].ToString()) + "%'";
            }
            if (Row.Table.Columns.Contains("StandardName") && !string.IsNullOrEmpty(Row["StandardName"].ToString()))
            {
                SqlWhere += " and StandardName like '%" + AppGlobal.CutSqlStr(Row["StandardName"].ToString()) + "%'";
            }
            if (Row.Table.Columns.Contains("PlanId") && !string.IsNullOrEmpty(Row["PlanId"].ToString()))
            {
                // With a plan id, only standards whose InspectionTypeId equals that plan's
                // InspectionType in Tb_Eq_Plan_Inspection are offered.
                SqlWhere += " AND InspectionTypeId IN (SELECT InspectionType FROM dbo.Tb_Eq_Plan_Inspection WHERE Id='" + EscapeSqlText(Row["PlanId"].ToString()) + "')";
            }
            DataSet DS = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out count, SqlWhere, Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "Sort desc,AddTime", 1, "View_Tb_Eq_InspectionStandard_Filter", "StanId");
            string result = JSONHelper.ToEasyUiGrid(DS);
            return result;
        }

        /// <summary>
        /// 添加计划详情
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string SavePlanDetail_Inspection(DataRow Row)
        {            
            // All values go to the procedure as parameters, and InspectionStandardIds is passed as
            // one string exactly as received. The procedure does the insert work.
            SqlParameter[] parameters = { new SqlParameter("@EquipmentId",Row["EquipmentId"].ToString())
                                            ,new SqlParameter("@PlanId",Row["PlanId"].ToString())
                                            ,new SqlParameter("@InspectionStandardIds",Row["InspectionStandardIds"].ToString())
                                            ,new SqlParameter("@UserCode",Bp.LoginUserCode)};
            DbHelperSQLP dbSQLP = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString);
            // The procedure runs on PubConstant.PrivateConnectionString rather than on the login
            // connection used by the grid queries. Its result set is ignored, and the method
            // returns an empty string whatever the procedure does.
            dbSQLP.RunProcedure("Proc_Eq_SavePlanDetail_Inspection", parameters, "ds");
            return "";
        }


        /// <summary>
        /// 修改计划详情
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string EditPlanDetail_Inspection(DataRow Row)
        {
            // FillModel copies the row's fields into the shared model. The stored record is then
            // loaded by the DetailId that was just filled in, and its owner, creation, equipment
            // and standard fields are copied back. That way an edit changes only the remaining
            // columns, even if the request carries other values for those keys.
            AppGlobal.FillModel(Row, M_PlanDetail_Inspection);
            ELBELIA.Model.Eq.Tb_Eq_PlanDetail_Inspection m = new ELBELIA.Model.Eq.Tb_Eq_PlanDetail_Inspection();
            m = B_PlanDetail_Inspection.GetModel(M_PlanDetail_Inspection.DetailId);
            M_PlanDetail_Inspection.PlanId = m.PlanId;
            M_PlanDetail_Inspection.AddUserId = m.AddUserId;
            M_PlanDetail_Inspection.AddTime = m.AddTime;
            M_PlanDetail_Inspection.EquipmentId = m.EquipmentId;
            M_PlanDetail_Inspection.InspectionStandardId = m.InspectionStandardId;
            M_PlanDetail_Inspection.InspectionStandardDetailId = m.InspectionStandardDetailId;
            M_PlanDetail_Inspection.OperationTime = System.DateTime.Now;
            M_PlanDetail_Inspection.OperationUserId = bp.LoginUserCode;
            // The edit stamps the operation user and time and sets IsDelete to 0, so saving a
            // soft-deleted detail brings it back into the lists.
            M_PlanDetail_Inspection.IsDelete = 0;
            B_PlanDetail_Inspection.Update(M_PlanDetail_Inspection);
            return "true";
        }


        /// <summary>
        /// 获取计划详情
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetPlanDetailById_Inspection(DataRow Row)
        {
            // EscapeSqlText doubles any single quote so the id stays inside its literal. Only the
            // first table of the result is turned into JSON.
            DataSet row = B_PlanDetail_Inspection.GetList("DetailId='" + EscapeSqlText(Row["DetailId"].ToString()) + "'");
            string result = JSONHelper.FromDataTable(row.Tables[0]);
            return result;
        }

        /// <summary>
        /// 删除 任务标准详情设备关系
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string DelPlanDetail_Inspection(DataRow Row)
        {
            // Ids is a comma-separated list, e.g. "a,b" gives two passes. An empty value still
            // gives one entry, the empty string, which is looked up like any other id.
            string[] arr = Row["Ids"].ToString().Trim().Split(',');
            for (int i = 0; i < arr.Length; i++)
            {
                // Each id is loaded into the shared model field and updated on its own, so ids
                // earlier in the list stay deleted if a later one fails. Deletion only sets
                // IsDelete, DelUserId and DelTime.
                M_PlanDetail_Inspection = B_PlanDetail_Inspection.GetModel(arr[i]);
                M_PlanDetail_Inspection.IsDelete = 1;
                M_PlanDetail_Inspection.DelUserId = Bp.LoginUserCode;
                M_PlanDetail_Inspection.DelTime = System.DateTime.Now;
                B_PlanDetail_Inspection.Update(M_PlanDetail_Inspection);
            }
            return "";
        }


        /// <summary>
        /// 巡检计划添加区域时，获取列表
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetPlanDetail_Inspection_Space(DataRow Row)
        {
            int pageCount;
            int count;
            string SqlWhere = " And isnull(isdelete,0)=0 ";
            if (Row.Table.Columns.Contains("InputType") && !string.IsNullOrEmpty(Row["InputType"].ToString()))
            {
                SqlWhere += " and InputType = '" + AppGlobal.CutSqlStr(Row["InputType"].ToString()) + "'";
            }
            if (Row.Table.Columns.Contains("SysSpaceId") && !string.IsNullOrEmpty(Row["SysSpaceId"].ToString()))
            {
                // Here the row's SysSpaceId must contain the supplied text, the reverse of the
                // RankId test above, so a short id matches every stored SysSpaceId that includes
                // it.
                SqlWhere += " and CHARINDEX('" + AppGlobal.CutSqlStr(Row["SysSpaceId"].ToString()) + "',SysSpaceId)>0";
            }
            // As in the equipment list, a missing PlanId returns an empty grid without querying.
            if (Row.Table.Columns.Contains("PlanId") && !string.IsNullOrEmpty(Row["PlanId"].ToString()))
            {
                SqlWhere += " AND PlanId = '" + AppGlobal.StrToStr(AppGlobal.CutSqlStr(Row["PlanId"].ToString().Trim())) + "'";
            }
            else
            {
                return "{\"total\":0,\"rows\":[]}";
            }
            // Space details sort by Sort ascending, then AddTime, unlike the descending Sort of
            // the equipment details.
            DataSet DS = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out count, SqlWhere, Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "Sort,AddTime", 1, "View_Tb_Eq_PlanDetail_Inspection_Space_Filter", "DetailId");
            string result = JSONHelper.ToEasyUiGrid(DS);
            return result;
        }
        /// <summary>
        /// 删除 任务标准详情区域关系
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string DelPlanDetail_Inspection_Space(DataRow Row)
        {
            string[] arr = Row["Ids"].ToString().Trim().Split(',');
            for (int i = 0; i < arr.Length; i++)
            {
                // Each space detail is soft-deleted in turn through the shared space model, with
                // the same one-entry-per-comma rule as DelPlanDetail_Inspection.
                M_PlanDetail_Inspection_Space = B_PlanDetail_Inspection_Space.GetModel(arr[i]);
                M_PlanDetail_Inspection_Space.IsDelete = 1;
                M_PlanDetail_Inspection_Space.DelUserId = Bp.LoginUserCode;
                M_PlanDetail_Inspection_Space.DelTime = System.DateTime.Now;
                B_PlanDetail_Inspection_Space.Update(M_PlanDetail_Inspection_Space);
            }
            return "";
        }
        /// <summary>
        /// 计划详情，添加区域
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string AddPlanDetail_Inspection_Space(DataRow Row)
        {
            // Only the row id and the login user are passed; the procedure reads everything else
            // it needs.
            SqlParameter[] parameters = { new SqlParameter("@Id",Row["Id"].ToString())
                                            ,new SqlParameter("@UserCode",Bp.LoginUserCode)};
            DbHelperSQLP dbSQLP = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString);
            dbSQLP.RunProcedure("Proc_Eq_AddPlanDetail_Inspection_Space", parameters, "ds");
            return "";
        }
        /// <summary>
        /// 修改计划详情
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string EditPlanDetail_Inspection_Space(DataRow Row)
        {
            // Same pattern as EditPlanDetail_Inspection: request values are overlaid, then the
            // stored plan, creator, space and standard fields replace them, and IsDelete is reset
            // to 0.
            AppGlobal.FillModel(Row, M_PlanDetail_Inspection_Space);
            ELBELIA.Model.Eq.Tb_Eq_PlanDetail_Inspection_Space m = new ELBELIA.Model.Eq.Tb_Eq_PlanDetail_Inspection_Space();
            m = B_PlanDetail_Inspection_Space.GetModel(M_PlanDetail_Inspection_Space.DetailId);
            M_PlanDetail_Inspection_Space.PlanId = m.PlanId;
            M_PlanDetail_Inspection_Space.AddUserId = m.AddUserId;
            M_PlanDetail_Inspection_Space.AddTime = m.AddTime;
            M_PlanDetail_Inspection_Space.SpaceId = m.SpaceId;
            M_PlanDetail_Inspection_Space.InspectionStandardId = m.InspectionStandardId;
            M_PlanDetail_Inspection_Space.InspectionStandardDetailId = m.InspectionStandardDetailId;
            M_PlanDetail_Inspection_Space.OperationTime = System.DateTime.Now;
            M_PlanDetail_Inspection_Space.OperationUserId = bp.LoginUserCode;
            M_PlanDetail_Inspection_Space.IsDelete = 0;
            B_PlanDetail_Inspection_Space.Update(M_PlanDetail_Inspection_Space);
            return "true";
        }

        /// <summary>
        /// 获取计划详情
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetPlanDetailById_Inspection_Space(DataRow Row)
        {
            DataSet row = B_PlanDetail_Inspection_Space.GetList("DetailId='" + EscapeSqlText(Row["DetailId"].ToString()) + "'");
            string result = JSONHelper.FromDataTable(row.Tables[0]);
            return result;
        }

        /// <summary>
        /// 生成巡检计划时，选择计划
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GenerationGetPlan_Inspection(DataRow Row)
        {
            int pageCount;
            int count;
            // Only plans that are not deleted, audited and enabled, in a community where the login
            // user has role data in view_Sys_User_RoleData_Filter, can be chosen for generation.
            string SqlWhere = " And isnull(isdelete,0)=0 AND IsAuditing=1 AND IsEnable=1 AND CommId in ( select CommId from view_Sys_User_RoleData_Filter WHERE UserCode ='" + Bp.LoginUserCode + "')";
            if (Row.Table.Columns.Contains("IsFireControl") && !string.IsNullOrEmpty(Row["IsFireControl"].ToString()))
            {
                SqlWhere += " AND IsFireControl = '" + EscapeSqlText(Row["IsFireControl"].ToString().Trim()) + "'";
            }
            if (Row.Table.Columns.Contains("CommId") && !string.IsNullOrEmpty(Row["CommId"].ToString()))
            {
                // Commas are added on both sides so that only whole ids match. For example, input
                // "5, 12" loses its space, becomes ",5,12,", and CommId 12 matches through ",12,",
                // while CommId 112 finds no ",112,".
                SqlWhere += " and CHARINDEX(','+CONVERT(VARCHAR(10),CommId)+',',','+'" + EscapeSqlText(Row["CommId"].ToString().Trim().Replace(" ", "")) + "'+',')>0";
            }
            if (Row.Table.Columns.Contains("Id") && !string.IsNullOrEmpty(Row["Id"].ToString()))
            {
                SqlWhere += " AND Id = '" + EscapeSqlText(Row["Id"].ToString().Trim()) + "'";
            }
            if (Row.Table.Columns.Contains("SystemId") && !string.IsNullOrEmpty(Row["SystemId"].ToString()))
            {
                // The plan's SystemId must contain the supplied text, so the plan's stored value
                // can hold several systems.
                SqlWhere += " and CHARINDEX ('" + EscapeSqlText(Row["SystemId"].ToString()) + "',SystemId)>0";
            }
            if (Row.Table.Columns.Contains("SpaceId") && !string.IsNullOrEmpty(Row["SpaceId"].ToString()))
            {
                SqlWhere += " AND SpaceId = '" + EscapeSqlText(Row["SpaceId"].ToString().Trim()) + "'";
            }
            if (Row.Table.Columns.Contains("PlanName") && !string.IsNullOrEmpty(Row["PlanName"].ToString()))
            {
                SqlWhere += " AND PlanName like '%" + EscapeSqlText(Row["PlanName"].ToString().Trim()) + "%'";
            }
            if (Row.Table.Columns.Contains("Content") && !string.IsNullOrEmpty(Row["Content"].ToString()))
            {
                SqlWhere += " AND Content like '%" + EscapeSqlText(Row["Content"].ToString().Trim()) + "%'";
            }
            if (Row.Table.Columns.Contains("TaskRoleName") && !string.IsNullOrEmpty(Row["TaskRoleName"].ToString()))
            {
                SqlWhere += " AND TaskRoleName like '%" + EscapeSqlText(Row["TaskRoleName"].ToString().Trim()) + "%'";
            }
            // Plans are sorted by community first, then by Sort descending and AddTime.
            DataSet DS = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out count, SqlWhere, Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "CommId,Sort desc,AddTime", 1, "View_Tb_Eq_Plan_Inspection_Filter", "Id");
            string result = JSONHelper.ToEasyUiGrid(DS);
            return result;
        }

        /// <summary>
        /// Returns an empty string for null and doubles single quotes, e.g. O'Neil becomes O''Neil,
        /// so a value placed between quotes cannot close its literal early.
        /// </summary>
        private static string EscapeSqlText(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// Keeps one Tb_Task progress row per user and task name. A new row starts at Curr 0 of
        /// Amount 100, and an existing first match is reset to Curr 0, IsComplete 0 and the initial
        /// message before generation is queued. The method returns "true" whether it inserted or
        /// reset the row.
        /// </summary>
        private string StartTask_Inspection(DataRow Row)
        {
            #region 长线程任务
            BasePage BP = new BasePage();
            ELBELIA.Model.Task.Tb_Task task = new ELBELIA.Model.Task.Tb_Task
            {
                Id = Guid.NewGuid().ToString(),
                UserCode = BP.LoginUserCode.ToString(),
                StartDate = DateTime.Now,
                TaskName = "设备巡检任务生成",
                MessageInfo = "初始化生成",
                SqlEx = "",
                Amount = 100,
                Curr = 0
            };
            IDbConnection conn = new SqlConnection(BP.LoginSQLConnStr);
            string result = "true";
            // The lookup uses the user code and the fixed task name, the same pair that
            // TakeProgress_Inspection reads to report progress.
            DataTable taskDT = new ELBELIA.DBUtility.DbHelperSQLP(BP.LoginSQLConnStr).Query("SELECT  * FROM Tb_Task WHERE UserCode='" + task.UserCode.ToString() + "' AND TaskName='" + task.TaskName.ToString() + "'").Tables[0];
            if (taskDT.Rows.Count <= 0)
            {
                conn.Insert(task);
                result = "true";
            }
            else
            {
                string strSql = @"SELECT * FROM [Tb_Task] A WHERE Id=@Id";
                var model = conn.Query<ELBELIA.Model.Task.Tb_Task>(strSql, new { Id = taskDT.Rows[0]["Id"].ToString() }).SingleOrDefault();
                model.Curr = 0;
                model.IsComplete = 0;
                model.MessageInfo = "初始化生成";
                conn.Update(model);
            }
            #endregion
            // Generation is queued only after the progress row is ready, so a poll right after the
            // start sees Curr 0 rather than the 100 left by an earlier run.
            ExecuteStat_Inspection(Row);
            return result;
        }
        public string ExecuteStat_Inspection(DataRow Row)
        {
            string result = "false";
            string PlanIds = "";//计划编码
            string BeginTime = "";
            string EndTime = "";
            string Ids = "";
            string queryTime = "";
            string IsFireControl = "";
            if (Row.Table.Columns.Contains("PlanId") && Row["PlanId"].ToString().Trim() != "")
            {
                PlanIds = Row["PlanId"].ToString().Trim();
            }
            if (Row.Table.Columns.Contains("BeginTime") && Row["BeginTime"].ToString() != "")
            {
                BeginTime = Row["BeginTime"].ToString();
            }
            if (Row.Table.Columns.Contains("EndTime") && Row["EndTime"].ToString() != "")
            {
                // DateTime.Parse throws on text it cannot read. The end is moved one day later and
                // turned back into text with ToString, which follows the current culture's format.
                DateTime S = System.DateTime.Parse(Row["EndTime"].ToString());
                S = S.AddDays(1);
                EndTime = S.ToString();
            }            
            if (Row.Table.Columns.Contains("IsFireControl") && Row["IsFireControl"].ToString().Trim() != "")
            {
                IsFireControl = Row["IsFireControl"].ToString().Trim();
            }
            // PlanId may hold several plan ids, and the whole text is passed to the procedure as
            // @Ids.
            Ids = PlanIds;
            using (IDbConnection conn = new SqlConnection(Bp.LoginSQLConnStr))
            {
                // This exec text is not run here. It is stored as @ExecuteSQL for Proc_Job_Begin,
                // so every value is embedded as a quoted literal after EscapeSqlText, and
                // @TaskSource marks the run as manual.
                string strSql = "exec Proc_Eq_PlanGeneration_Inspection @Ids='" + EscapeSqlText(Ids) + "',@BeginTime='" + EscapeSqlText(BeginTime) + "',@EndTime='" + EscapeSqlText(EndTime) + "',@AddPId='" + bp.LoginUserCode + "',@TaskSource='手动生成',@IsFireControl='" + EscapeSqlText(IsFireControl) + "'";
                var p = new DynamicParameters();
                p.Add("@CorpID", Bp.LoginCorpID);
                p.Add("@UserCode", Bp.LoginUserCode);
                p.Add("@ReportName", "设备巡检任务生成");
                p.Add("@ExecuteSQL", strSql);
                p.Add("@DbName", AppGlobal.GetDBName(Bp.LoginCorpID));
                // The 120-second timeout covers only the Proc_Job_Begin call. The returned string
                // is never changed from "false", so callers cannot learn from it whether the job
                // started.
                conn.Execute("Proc_Job_Begin", p, commandType: CommandType.StoredProcedure, commandTimeout: 120);
            }
            return result;
        }
        /// <summary>
        /// Polled by the client during generation. It returns the user's Tb_Task rows as JSON, and
        /// when the first row's Curr equals 100 it also ends the job.
        /// </summary>
        private string TakeProgress_Inspection(DataRow Row)
        {
            ELBELIA.Model.Task.Tb_Task task = new ELBELIA.Model.Task.Tb_Task
            {
                Id = Guid.NewGuid().ToString(),
                UserCode = Bp.LoginUserCode.ToString(),
                StartDate = DateTime.Now,
                TaskName = "设备巡检任务生成"
            };
            DataTable taskDT = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr).Query("SELECT  * FROM Tb_Task WHERE UserCode='" + task.UserCode.ToString() + "' AND TaskName='" + task.TaskName.ToString() + "'").Tables[0];
            if (taskDT.Rows.Count > 0)
            {
                // StrToInt reads Curr; only exactly 100 ends the job, so any other value leaves
                // the job running.
                if (AppGlobal.StrToInt(taskDT.Rows[0]["Curr"].ToString()) == 100)
                {
                    using (IDbConnection conn = new SqlConnection(Bp.LoginSQLConnStr))
                    {
                        // The job name joins corp id, user code and the same task name used when
                        // the job began, so Proc_Job_End targets that user's generation job.
                        string JobName = Bp.LoginCorpID + "_" + Bp.LoginUserCode + "_设备巡检任务生成";
                        var p = new DynamicParameters();
                        p.Add("@UserCode", Bp.LoginUserCode);
                        p.Add("@JobName", JobName);
                        conn.Execute("Proc_Job_End", p, commandType: CommandType.StoredProcedure, commandTimeout: 120);
                    }
                }
            }
            return JSONHelper.FromDataTable(taskDT);
        }       
        /// <summary>
        /// 判断生成任务过程中 是否有异常的数据 在临时异常表
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GeneratingTaskProduceCount_Inspection(DataRow Row)
        {
            string strSql = "";
            string result = "true";
            IDbConnection conn = new SqlConnection(bp.LoginSQLConnStr);
            // Rows whose ProblemType is '正常' are not counted; any other type counts as a problem.
            strSql = "SELECT count(1) FROM Tb_Eq_TaskTempProblem_Inspection where UserCode=@UserCode AND ProblemType<>'正常'";
            IDataReader cnt = conn.ExecuteReader(strSql, new { UserCode = bp.LoginUserCode });
            DataTable Count = cnt.ToDataSet().Tables[0];
            cnt.Dispose();
            cnt.Close();
            // One or more problem rows gives "false", and none gives "true", which makes the
            // result a pass flag rather than a count.
            if (Count.Rows[0][0].ToString() != "0")
            {
                result = "false";
            }
            return result;
        }
        public string GetTaskTempProblem_Inspection(DataRow Row)
        {
            int pageCount;
            int count;
            // Lists only the login user's temporary problem rows, sorted by ProblemType, with ID
            // as the key column.
            string SqlWhere = " AND UserCode='" + bp.LoginUserCode + "'";
            DataSet DS = BaseGetData.GetList(Bp.LoginSQLConnStr.ToString(), out pageCount, out count, SqlWhere.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "ProblemType", 1, "Tb_Eq_TaskTempProblem_Inspection", "ID");
            string result = JSONHelper.ToEasyUiGrid(DS);
            return result;
        }
        
        #region 生产 汇总
        /// <summary>
        /// 获取列表生产
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetTaskProduceList_Inspection(DataRow Row)
        {
            int pageCount;
            int count;
            string SqlWhere = " AND ISNULL(IsDelete,0)=0 ";
            DateTime BeginTime = System.DateTime.Now;
            DateTime EndTime = System.DateTime.Now;
            if (Row.Table.Columns.Contains("BeginTime") && Row["BeginTime"].ToString() != "")
            {
                // Produce records must start on or after BeginTime and end on or before EndTime;
                // the date text is sent as entered, with quotes doubled.
                SqlWhere += " AND  BeginTime  >= '" + EscapeSqlText(Row["BeginTime"].ToString()) + "'";
            }
            if (Row.Table.Columns.Contains("EndTime") && Row["EndTime"].ToString() != "")
            {
                SqlWhere += " AND  EndTime  <= '" + EscapeSqlText(Row["EndTime"].ToString()) + "'";
            }
            if (Row.Table.Columns.Contains("AddUserName") && !string.IsNullOrEmpty(Row["AddUserName"].ToString()))
            {
                SqlWhere += " AND AddUserName like '%" + EscapeSqlText(Row["AddUserName"].ToString()) + "%'";
            }
            if (Row.Table.Columns.Contains("IsFireControl") && Row["IsFireControl"].ToString() != "")
            {
                SqlWhere += " AND  IsFireControl = '" + EscapeSqlText(Row["IsFireControl"].ToString()) + "'";
            }
            DataSet DS = BaseGetData.GetList(Bp.LoginSQLConnStr.ToString(), out pageCount, out count, SqlWhere.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "AddTimeBegin", 1, "View_Tb_Eq_TaskProduce_Inspection", "TaskProduceId");
            string result = JSONHelper.ToEasyUiGrid(DS);
            return result;
        }
        /// <summary>
        /// 获取产生单位生产
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetTaskProduceCommList_Inspection(DataRow Row)
        {
            int pageCount;
            int count;
            string SqlWhere = "";
            // Without a TaskProduceId no filter is applied, so every community row in the view is
            // listed.
            if (Row.Table.Columns.Contains("TaskProduceId") && Row["TaskProduceId"].ToString() != "")
            {
                SqlWhere += " AND TaskProduceId = '" + EscapeSqlText(Row["TaskProduceId"].ToString()) + "'";
            }
            DataSet DS = BaseGetData.GetList(Bp.LoginSQLConnStr.ToString(), out pageCount, out count, SqlWhere.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "CommId", 1, "View_Tb_Eq_TaskProduce_Comm_Inspection", "CommId");
            string result = JSONHelper.ToEasyUiGrid(DS);
            return result;
        }
        /// <summary>
        /// 获取详情列表
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetPlanGenerationDetailsList_Inspection(DataRow Row)
        {
            int pageCount;
            int count;
            string SqlWhere = " AND ISNULL(IsDelete,0)=0";
            string connectStr = "";
            // The read connection belongs to the community named in Row["CommId"]. If
            // GetBurstConnection returns an empty string, the method returns an empty grid instead
            // of querying.
            connectStr = bp.GetBurstConnection(Row["CommId"].ToString(), "EQ", "Read");
            
            // Each pair names a request column and the match kind that BaseFun.ConvertSearchSql
            // uses for it. The two End bounds of the task and execution end times are not in the
            // list; they are added by hand below.
            string[,] sercols = new string[,] { { "TaskProduceId", "string=" }, 
                                                { "CommId","string=" }, { "TPCId","string=" },{ "TaskSource", "string=" },
                                                { "TaskNO", "string" }, { "TaskRoleName", "string" }, { "TaskUserName", "string" }, 
                                                { "PlanName", "string" }, { "FrequencyTitle", "string=" }, 
                                                { "TaskBeginTimeStart", "mindate" }, { "TaskBeginTimeEnd", "maxdate" }, 
                                                { "TaskEndTimeStart", "mindate" }, 
                                                { "ExecuteBeginTimeStart", "mindate" }, { "ExecuteBeginTimeEnd", "maxdate" }, 
                                                { "ExecuteEndTimeStart", "mindate" }, 
                                                { "TaskStatue", "int" }, { "IsClose", "int" }, { "CloseReason", "string=" } };
            if (Row.Table.Columns.Contains("TaskEndTimeEnd") && !string.IsNullOrEmpty(Row["TaskEndTimeEnd"].ToString()))
            {
                SqlWhere += " AND TaskEndTime <= '" + EscapeSqlText(Row["TaskEndTimeEnd"].ToString()) + "'";
            }
            if (Row.Table.Columns.Contains("ExecuteEndTimeEnd") && !string.IsNullOrEmpty(Row["ExecuteEndTimeEnd"].ToString()))
            {
                SqlWhere += " AND ExecuteEndTime <= '" + EscapeSqlText(Row["ExecuteEndTimeEnd"].ToString()) + "'";
            }
            if (Row.Table.Columns.Contains("IsFireControl") && !string.IsNullOrEmpty(Row["IsFireControl"].ToString()))
            {
                SqlWhere += " AND IsFireControl = '" + EscapeSqlText(Row["IsFireControl"].ToString()) + "'";
            }
            SqlWhere += BaseFun.ConvertSearchSql(Row, sercols);
            // IsOverDue "1" keeps tasks whose end time has passed and that have no execution end.
            // Any other non-empty value keeps unfinished tasks that are not yet due. In both,
            // isnull treats a NULL execution end like an empty one.
            if (Row.Table.Columns.Contains("IsOverDue") && !string.IsNullOrEmpty(Row["IsOverDue"].ToString()))
            {
                if (Row["IsOverDue"].ToString() == "1")
                    SqlWhere += " AND TaskEndTime < getdate() and isnull(ExecuteEndTime,'')=''";
                else
                    SqlWhere += " AND TaskEndTime >= getdate() and isnull(ExecuteEndTime,'')=''";
            }
            DataSet DS = new DataSet();
            // Passes 0 as the eighth argument where the other grid queries in this class pass 1.
            if (!string.IsNullOrEmpty(connectStr))
                DS = BaseGetData.GetList(connectStr, out pageCount, out count, SqlWhere.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "TaskRoleCode,FrequencyTitle,TaskBeginTime", 0, "View_Tb_Eq_Task_Inspection", "TaskId");
            else
                return "{\"total\":0,\"rows\":[]}";
            string result = JSONHelper.ToEasyUiGrid(DS);
            return result;
        }
        #endregion
        /// <summary>
        /// 删除时是否做了任务
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string IsTaskDid_Inspection(DataRow Row)
        {
            string strSql = "";
            string result = "";
            string connectStr = "";
            // The task table is read from the community's read connection, like the task list, not
            // from the login database.
            connectStr = bp.GetBurstConnection(Row["CommId"].ToString(), "EQ", "Read");
            IDbConnection conn = new SqlConnection(connectStr);
            // A task counts as started when ExecuteBeginTime > '', which excludes NULL and empty
            // values. A task id matches when it occurs anywhere inside the comma-separated
            // @TaskIds text.
            strSql = "SELECT TaskNO FROM Tb_Eq_Task_Inspection WHERE CHARINDEX(TaskId,@TaskIds)>0 and ExecuteBeginTime>''";
            IDataReader cnt = conn.ExecuteReader(strSql, new { TaskIds = Row["TaskId"].ToString() });
            DataTable Count = cnt.ToDataSet().Tables[0];
            cnt.Dispose();
            cnt.Close();
            if (Count.Rows.Count > 0)
            {
                for (int i = 0; i < Count.Rows.Count; i++)
                {
                    result += "," + Count.Rows[i]["TaskNO"] + "";
                }
                // The loop adds a leading comma before each number, e.g. ",T1,T2", so the first
                // character is dropped to give "T1,T2". When no task has started, the result stays
                // an empty string.
                result = result.Substring(1, result.Length - 1);
            }
            return result;
        }

        /// <summary>
        /// 删除任务
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string DelTask_Inspection(DataRow Row)
        {
            // length is the number of comma-separated entries after AppGlobal.ChkStr, e.g. "a,b,c"
            // gives 3, and that number is later subtracted from TaskNum.
            string[] TaskIds = AppGlobal.ChkStr(Row["TaskId"].ToString()).Split(',');
            string TaskUpdate = "";
            string strSql = "";
            string connectMainStr = "";
            int length = TaskIds.Length;

            connectMainStr = bp.GetBurstConnection(Row["CommId"].ToString(), "EQ", "Main");
            // Tasks and their equipment and line rows are deleted from the community's Main
            // connection, matched by the same substring test on the raw TaskId text.
            strSql = "DELETE FROM dbo.Tb_Eq_Task_Inspection WHERE CHARINDEX(TaskId,@TaskIds)>0;DELETE FROM dbo.Tb_Eq_TaskEquipment_Inspection WHERE CHARINDEX(TaskId,@TaskIds)>0; DELETE FROM dbo.Tb_Eq_TaskEquipmentLine_Inspection WHERE CHARINDEX(TaskId,@TaskIds)>0";
            using (IDbConnection SqlP = new SqlConnection(connectMainStr))
            {
                SqlP.Execute(strSql, new { TaskIds = Row["TaskId"].ToString() });
            }
            // The counters live in the login database, so they are updated on a second connection
            // after the deletes. Both the produce total and the per-community row identified by
            // TPCId drop by length.
            TaskUpdate = "UPDATE dbo.Tb_Eq_TaskProduce_Inspection SET TaskNum=TaskNum-@Length WHERE TaskProduceId=@TaskProduceId;UPDATE dbo.Tb_Eq_TaskProduce_Comm_Inspection SET TaskNum=TaskNum-@Length WHERE ID=@TPCId";
            using (IDbConnection SqlPUpdate = new SqlConnection(bp.LoginSQLConnStr))
            {
                SqlPUpdate.Execute(TaskUpdate, new { Length = length, TaskProduceId = Row["TaskProduceId"].ToString(), TPCId = Row["TPCId"].ToString() });
            }
            return "";
        }
        public string IsTaskProduceImplement_Inspection(DataRow Row)
        {
            SqlParameter[] parameters = {
                    new SqlParameter("@TaskProduceId", System.Data.SqlDbType.VarChar,36)};
            // The id is trimmed and sent as a VarChar(36) parameter on the private connection.
            parameters[0].Value = Row["TaskProduceId"].ToString().Trim();
            DbHelperSQLP dbSQLP = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString);
            DataTable cnt = dbSQLP.RunProcedure("Proc_Eq_IsTaskProduceImplement_Inspection", parameters, "ds").Tables[0];
            // Returns the first cell of the procedure's first result set as text. A result set
            // with no rows makes Rows[0] throw.
            return cnt.Rows[0][0].ToString();
        }
        #endregion
    }
}

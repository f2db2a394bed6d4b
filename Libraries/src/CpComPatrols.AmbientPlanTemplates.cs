/*
 * Request handlers for environment patrol plan templates and for the tasks generated from them.
 * Each takes a DataRow of request values and returns a string: grid or table JSON, a procedure's
 * result cell, a refusal message, or "" on success. Template commands change the plan through
 * B_Plan_Ambient, or query through PubConstant.PrivateConnectionString or Bp.LoginSQLConnStr.
 * Maintenance commands get a connection string from bp.GetBurstConnection for the row's CommId,
 * using "Read" for queries and "Main" for changes. M_Plan_Ambient is instance state, reassigned
 * whenever a command loads a plan with GetModel.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using ELBELIA.DBUtility;
using ELBELIA.BLL.Cp;
using ELBELIA.Model.Cp;

namespace Libraries
{
    // The plan, standard and dictionary models and BLLs of the CpComPatrols handler, and its
    // environment (_Ambient) plan-template and plan-maintenance commands: they work as the
    // _Safe ones do, on the _Ambient tables, views and procedures.
    public partial class CpComPatrols : PubInfo
    {
        /// <summary>
        /// Models and BLLs live in fields, so a model loaded by one command stays there until a
        /// later command replaces it.
        /// </summary>
        Tb_CP_Plan M_Plan = new Tb_CP_Plan();
        Bll_Tb_CP_Plan B_Plan = new Bll_Tb_CP_Plan();
        Tb_CP_Plan_Patrol M_Plan_Patrol = new Tb_CP_Plan_Patrol();
        Bll_Tb_CP_Plan_Patrol B_Plan_Patrol = new Bll_Tb_CP_Plan_Patrol();
        Tb_CP_Plan_Safe M_Plan_Safe = new Tb_CP_Plan_Safe();
        Bll_Tb_CP_Plan_Safe B_Plan_Safe = new Bll_Tb_CP_Plan_Safe();
        Tb_CP_Plan_Ambient M_Plan_Ambient = new Tb_CP_Plan_Ambient();
        Bll_Tb_CP_Plan_Ambient B_Plan_Ambient = new Bll_Tb_CP_Plan_Ambient();
        Tb_CP_SysStandard M_SysStandard = new Tb_CP_SysStandard();
        Bll_Tb_CP_SysStandard B_SysStandard = new Bll_Tb_CP_SysStandard();
        Tb_CP_SysStandardRule M_SysStandardRule = new Tb_CP_SysStandardRule();
        Bll_Tb_CP_SysStandardRule B_SysStandardRule = new Bll_Tb_CP_SysStandardRule();
        Tb_CP_Dictionary M_Dictionary = new Tb_CP_Dictionary();
        Bll_Tb_CP_Dictionary B_Dictionary = new Bll_Tb_CP_Dictionary();
        Bll_Tb_CP_TaskLevel B_TaskLevel = new Bll_Tb_CP_TaskLevel();

        /// <summary>
        /// 环境任务统计（按任务级别）
        /// </summary>
        public string AmbientTaskStatistics_TaskLevel(DataRow Row)
        {
            // Both bounds default to the current time when the row lacks them or leaves them
            // empty. DateTime.Parse throws on text that is not a date.
            DateTime BeginTime = DateTime.Now;
            DateTime EndTime = DateTime.Now;
            if (Row.Table.Columns.Contains("BeginTime") && !string.IsNullOrEmpty(Row["BeginTime"].ToString()))
            {
                BeginTime = DateTime.Parse(Row["BeginTime"].ToString());
            }
            if (Row.Table.Columns.Contains("EndTime") && !string.IsNullOrEmpty(Row["EndTime"].ToString()))
            {
                // A bare end date parses to midnight, so adding a day makes the bound cover the
                // whole chosen day.
                EndTime = DateTime.Parse(Row["EndTime"].ToString()).AddDays(1);
            }

            // CommId, TypeId, LevelId, page and rows must be columns of the row, or the indexer
            // throws. page and rows must be integers.
            SqlParameter[] Pars = new System.Data.SqlClient.SqlParameter[]{
                    new SqlParameter("@CommId",Row["CommId"].ToString().Trim()),//项目Id
                    new SqlParameter("@TypeId",Row["TypeId"].ToString().Trim()),//巡更类型Id
                    new SqlParameter("@LevelId",Row["LevelId"].ToString().Trim()),//巡更级别Id
                    new SqlParameter("@BeginTime",BeginTime),//开始时间
                    new SqlParameter("@EndTime",EndTime),//结束时间
                    new SqlParameter("@PageIndex",Convert.ToInt32(Row["page"].ToString())),//当前页数 
                    new SqlParameter("@PageSize",Convert.ToInt32(Row["rows"].ToString()))};//每页显示行数

            // Statistics use the private connection, not a per-project connection.
            DbHelperSQLP Dt = new DbHelperSQLP(PubConstant.PrivateConnectionString);

            //返回第一个结果集
            DataSet ds = Dt.RunProcedureEQ("Proc_Cp_AmbientTaskStatistics_TaskLevel", Pars, "RetDataSet");
            string EfGridJson = JSONHelper.ToEasyUiGrid(ds);
            return EfGridJson;
        }

        #region 计划模板-环境

        /// <summary>
        /// 审核计划模板
        /// </summary>
        public string ExaminePlanTemplateById_Ambient(DataRow Row)
        {
            // The plan named by the row's PlanId is loaded into the shared field before the check.
            M_Plan_Ambient = B_Plan_Ambient.GetModel(Row["PlanId"].ToString());
            // A template whose point count is null or zero cannot be audited. The non-empty return
            // carries the reason, while "" means success.
            if (M_Plan_Ambient.PointNum == 0 || M_Plan_Ambient.PointNum == null)
            {
                return "未添加点位，无法审核！";
            }
            // IsAuditing values used here are 0 pending (set on save), 1 audited and 2 audit
            // revoked.
            M_Plan_Ambient.IsAuditing = 1;
            M_Plan_Ambient.AuditingRemark = Row["AuditingRemark"].ToString();
            B_Plan_Ambient.Update(M_Plan_Ambient);
            return "";
        }

        /// <summary>
        /// 撤销审核计划模板
        /// </summary>
        public string ExaminePlanTemplateByIdBack_Ambient(DataRow Row)
        {
            // Revoking only records state 2 and the remark; unlike auditing, it does not check the
            // point count.
            M_Plan_Ambient = B_Plan_Ambient.GetModel(Row["PlanId"].ToString());
            M_Plan_Ambient.IsAuditing = 2;
            M_Plan_Ambient.AuditingRemark = Row["AuditingRemark"].ToString();
            B_Plan_Ambient.Update(M_Plan_Ambient);
            return "";
        }

        /// <summary>
        /// 删除计划模板
        /// </summary>
        public string DelPlanTemplateList_Ambient(DataRow Row)
        {
            // Deletion is soft: the record stays, with IsDelete 1 and the deleting user and time,
            // and the list query's ISNULL(IsDelete,0)=0 hides it. This command reads the column
            // Id, not PlanId.
            M_Plan_Ambient = B_Plan_Ambient.GetModel(AppGlobal.ChkStr(Row["Id"].ToString()));
            M_Plan_Ambient.IsDelete = 1;
            M_Plan_Ambient.DelTime = System.DateTime.Now;
            M_Plan_Ambient.DelUserCode = bp.LoginUserCode;
            B_Plan_Ambient.Update(M_Plan_Ambient);
            return "";
        }

        /// <summary>
        /// 启用计划模板
        /// </summary>
        public string EnablePlanTemplateById_Ambient(DataRow Row)
        {
            M_Plan_Ambient = B_Plan_Ambient.GetModel(Row["PlanId"].ToString());
            // Toggles the flag: 1 becomes 0 and 0 becomes 1.
            M_Plan_Ambient.IsEnable = 1 - M_Plan_Ambient.IsEnable;
            B_Plan_Ambient.Update(M_Plan_Ambient);
            return "";
        }

        /// <summary>
        /// 计划模板树形菜单列表
        /// </summary>
        public string GetPlanTemplateList_Ambient(DataRow Row)
        {
            // Returned unchanged when no CommId is given, so the query never runs without a
            // project filter.
            string EfGridJson = "{\"total\":0,\"rows\":[]}";
            StringBuilder StrTmp = new StringBuilder();
            // Deleted templates are excluded whatever else is filtered.
            StrTmp.Append(" AND ISNULL(IsDelete,0)=0");
            if (Row.Table.Columns.Contains("PlanName") && !string.IsNullOrEmpty(Row["PlanName"].ToString()))
            {
                // Each value has its quotes doubled and sits inside a literal. Text filters use
                // LIKE with wildcards on both sides; ids and flags use equality.
                StrTmp.Append(" And PlanName like '%" + Row["PlanName"].ToString().Replace("'", "''") + "%'");
            }
            if (Row.Table.Columns.Contains("RoleName") && !string.IsNullOrEmpty(Row["RoleName"].ToString()))
            {
                StrTmp.Append(" And TaskRoleName like '%" + Row["RoleName"].ToString().Replace("'", "''") + "%'");
            }
            if (Row.Table.Columns.Contains("LevelId") && !string.IsNullOrEmpty(Row["LevelId"].ToString()))
            {
                StrTmp.Append(" and LevelId = '" + Row["LevelId"].ToString().Replace("'", "''") + "'");
            }
            if (Row.Table.Columns.Contains("FrequencyTitle") && !string.IsNullOrEmpty(Row["FrequencyTitle"].ToString()))
            {
                StrTmp.Append(" And FrequencyTitle like '%" + Row["FrequencyTitle"].ToString().Replace("'", "''") + "%'");
            }
            if (Row.Table.Columns.Contains("PlanId") && !string.IsNullOrEmpty(Row["PlanId"].ToString()))
            {
                StrTmp.Append(" and PlanId = '" + Row["PlanId"].ToString().Replace("'", "''") + "'");
            }
            if (Row.Table.Columns.Contains("IsEnable") && !string.IsNullOrEmpty(Row["IsEnable"].ToString()))
            {
                StrTmp.Append(" and IsEnable = '" + Row["IsEnable"].ToString().Replace("'", "''") + "'");
            }
            if (Row.Table.Columns.Contains("IsAuditing") && !string.IsNullOrEmpty(Row["IsAuditing"].ToString()))
            {
                StrTmp.Append(" and IsAuditing = '" + Row["IsAuditing"].ToString().Replace("'", "''") + "'");
            }

            if (Row.Table.Columns.Contains("CommId") && !string.IsNullOrEmpty(Row["CommId"].ToString()))
            {
                StrTmp.Append(" and CommId = '" + Row["CommId"].ToString().Replace("'", "''") + "'");
            }
            else
            {
                return EfGridJson;
            }
            if (Row.Table.Columns.Contains("PlanId") && !string.IsNullOrEmpty(Row["PlanId"].ToString()))
            {
                StrTmp.Append(" and PlanId = '" + Row["PlanId"].ToString().Replace("'", "''") + "'");
            }

            string mainTable = "View_Tb_CP_Plan_Ambient_Filter";
            // Rows are sorted by AddTime and keyed on PlanId. The page and row counts land in the
            // inherited PageCount and Counts fields.
            DataSet DataTmp = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, StrTmp.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "AddTime", 1, mainTable, "PlanId");
            EfGridJson = JSONHelper.ToEasyUiGrid(DataTmp);
            return EfGridJson;
        }

        /// <summary>
        /// 保存计划模板信息
        /// </summary>
        public string SavePlanTemplate_Ambient(DataRow Row)
        {
            string ResTable = "";
            // On edit, the PlanId used below is whatever this fill put into the model.
            AppGlobal.FillModel(Row, M_Plan_Ambient);
            // CpOpType "add" creates a template; any other value is treated as an edit.
            if (Row["CpOpType"].ToString() == "add")
            {
                // A new template gets a fresh GUID, pending audit and enabled state, with the
                // current user and time as creator.
                M_Plan_Ambient.PlanId = Guid.NewGuid().ToString();
                //重置审核状态为待审核
                M_Plan_Ambient.IsAuditing = 0;
                //重置启用状态为启用
                M_Plan_Ambient.IsEnable = 1;
                M_Plan_Ambient.AddUserCode = bp.LoginUserCode;
                M_Plan_Ambient.AddTime = System.DateTime.Now;

                B_Plan_Ambient.Add(M_Plan_Ambient);
            }
            else
            {
                //以下是为了不使MODEL字段值为NULL

                ELBELIA.Model.Cp.Tb_CP_Plan_Ambient BackMode = new ELBELIA.Model.Cp.Tb_CP_Plan_Ambient();
                // The stored record supplies the point counts, percentage and creator, so Update
                // writes these back instead of the request's values. Any edit sends the template
                // back to pending audit.
                BackMode = B_Plan_Ambient.GetModel(M_Plan_Ambient.PlanId);
                //重置审核状态为待审核
                M_Plan_Ambient.IsAuditing = 0;
                M_Plan_Ambient.MustCheckPointNum = BackMode.MustCheckPointNum;
                M_Plan_Ambient.OtherPointPercentage = BackMode.OtherPointPercentage;
                M_Plan_Ambient.PointNum = BackMode.PointNum;
                M_Plan_Ambient.AddUserCode = BackMode.AddUserCode;
                M_Plan_Ambient.AddTime = BackMode.AddTime;
                M_Plan_Ambient.IsAuditing = 0;
                B_Plan_Ambient.Update(M_Plan_Ambient);
            }
            // Points are rebuilt after every add, and after an edit only when NeedClear is "1".
            // Because of the short-circuit, NeedClear is read only for edits, where it must be a
            // column of the row. Without a rebuild the method returns "". With one, it returns the
            // procedure's first table as JSON.
            if (Row["CpOpType"].ToString() == "add" || Row["NeedClear"].ToString() == "1")
            {
                SqlParameter[] Pars = new System.Data.SqlClient.SqlParameter[]{
                    new SqlParameter("@PlanId",M_Plan_Ambient.PlanId),
                    new SqlParameter("@UserCode",bp.LoginUserCode)
                };

                DbHelperSQLP Dt = new DbHelperSQLP(PubConstant.PrivateConnectionString);

                //返回第一个结果集
                DataTable ds = Dt.RunProcedureEQ("Proc_Cp_SavePlanPoint_Ambient", Pars, "RetDataSet").Tables[0];

                ResTable = JSONHelper.FromDataTable(ds);
            }
            return ResTable;
        }

        /// <summary>
        /// 保存计划模板任务负责人
        /// </summary>
        public string SavePlanTaskUserEdit_Ambient(DataRow Row)
        {
            // CHARINDEX(PlanId,@Id)>0 updates every plan whose id appears inside the Id text, so
            // one call can reassign several plans whose ids are joined together.
            string SQLStr = "UPDATE dbo.Tb_CP_Plan_Ambient SET TaskRoleCode=@TaskRoleCode,TaskRoleName=@TaskRoleName,TaskUserCode=@TaskUserCode,TaskUserName=@TaskUserName WHERE CHARINDEX(PlanId,@Id)>0";
            DbHelperSQLP DbLogin = new DbHelperSQLP(Bp.LoginSQLConnStr);
            // The values are sent as parameters, not in the SQL text; the returned DataSet is not
            // used.
            DataSet DataTmpTb = DbLogin.Query(SQLStr,
                new SqlParameter("@TaskRoleCode", Row["NewTaskRoleCode"].ToString()),
                new SqlParameter("@TaskRoleName", Row["NewTaskRoleName"].ToString()),
                new SqlParameter("@TaskUserCode", Row["NewTaskUserCode"].ToString()),
                new SqlParameter("@TaskUserName", Row["NewTaskUserName"].ToString()),
                new SqlParameter("@Id", Row["Id"].ToString()));
            return "";

        }

        /// <summary>
        /// 刷新巡更计划点位
        /// </summary>
        public string RefreshPoint_Ambient(DataRow Row)
        {
            string ResTable = "";
            // Runs the same point rebuild as a save with NeedClear, for the row's PlanId, and
            // returns the first table as JSON.
            SqlParameter[] Pars = new System.Data.SqlClient.SqlParameter[]{
                    new SqlParameter("@PlanId",Row["PlanId"].ToString()),
                    new SqlParameter("@UserCode",bp.LoginUserCode)
                };

            DbHelperSQLP Dt = new DbHelperSQLP(PubConstant.PrivateConnectionString);

            //返回第一个结果集
            DataTable ds = Dt.RunProcedureEQ("Proc_Cp_SavePlanPoint_Ambient", Pars, "RetDataSet").Tables[0];

            ResTable = JSONHelper.FromDataTable(ds);
            return ResTable;
        }

        /// <summary>
        /// 计划模板点位信息列表
        /// </summary>
        public string GetPlanTemplatePoint_Ambient(DataRow Row)
        {
            StringBuilder strTmp = new StringBuilder();
            strTmp.Append(" AND ISNULL(IsDelete,0)=0 ");
            DataSet DataTmp = new DataSet();
            // Without a PlanId no query runs, and an empty DataSet is turned into the grid JSON.
            if (Row.Table.Columns.Contains("PlanId") && !string.IsNullOrEmpty(Row["PlanId"].ToString()))
            {
                strTmp.Append(" And PlanId = '" + Row["PlanId"].ToString().Replace("'", "''") + "'");
                if (Row.Table.Columns.Contains("SysPointId") && !string.IsNullOrEmpty(Row["SysPointId"].ToString()))
                {
                    // Matches points whose id occurs inside the supplied text, so several point
                    // ids can be sent as one joined string.
                    strTmp.Append(" And CHARINDEX(SysPointId,'" + Row["SysPointId"].ToString().Replace("'", "''") + "')>0");
                }
                if (Row.Table.Columns.Contains("PointCode") && !string.IsNullOrEmpty(Row["PointCode"].ToString()))
                {
                    strTmp.Append(" And PointCode like '%" + Row["PointCode"].ToString().Replace("'", "''") + "%'");
                }
                if (Row.Table.Columns.Contains("PointName") && !string.IsNullOrEmpty(Row["PointName"].ToString()))
                {
                    strTmp.Append(" And PointName like '%" + Row["PointName"].ToString().Replace("'", "''") + "%'");
                }
                if (Row.Table.Columns.Contains("TaskType") && !string.IsNullOrEmpty(Row["TaskType"].ToString()))
                {
                    strTmp.Append(" And TaskType = '" + Row["TaskType"].ToString().Replace("'", "''") + "'");
                }

                if (Row.Table.Columns.Contains("Professional") && !string.IsNullOrEmpty(Row["Professional"].ToString()))
                {
                    // Keeps points linked through Tb_CP_SysPointObject to a standard whose
                    // Professional occurs inside the supplied text. The DType filter below works
                    // the same way on DType.
                    strTmp.Append(" And SysPointId IN (SELECT SysPointId FROM dbo.Tb_CP_SysPointObject WHERE SysObjId IN (SELECT SysObjId FROM dbo.Tb_CP_SysStandard WHERE CHARINDEX(Professional,'" + Row["Professional"].ToString().Replace("'", "''") + "')>0)) ");
                }
                if (Row.Table.Columns.Contains("DType") && !string.IsNullOrEmpty(Row["DType"].ToString()))
                {
                    strTmp.Append(" And SysPointId IN (SELECT SysPointId FROM dbo.Tb_CP_SysPointObject WHERE SysObjId IN (SELECT SysObjId FROM dbo.Tb_CP_SysStandard WHERE CHARINDEX(DType,'" + Row["DType"].ToString().Replace("'", "''") + "')>0)) ");
                }
                string mainTable = "View_Tb_CP_PlanPoint_Ambient_Filter";
                // Must-check points come first, then ordering is by Sort, then by add time.
                DataTmp = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, strTmp.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "IsMustCheck desc,Sort asc,addtime", 1, mainTable, "PlanPointId");
            }
            // With a PlanId given, the grid holds only that plan's undeleted points.
            string EfGridJson = JSONHelper.ToEasyUiGrid(DataTmp);
            return EfGridJson;
        }

        /// <summary>
        /// 删除计划模板点位信息
        /// </summary>
        public string DelPlanPoint_Ambient(DataRow Row)
        {
            // Ids and PlanId go to the procedure, which performs the deletion. Its result set is
            // discarded, and "" is returned once it completes.
            SqlParameter[] Pars = new System.Data.SqlClient.SqlParameter[]{
                    new SqlParameter("@Ids",Row["Ids"].ToString()),
                    new SqlParameter("@PlanId",Row["PlanId"].ToString()),
                    new SqlParameter("@UserCode",bp.LoginUserCode),
            };

            DbHelperSQLP Dt = new DbHelperSQLP(PubConstant.PrivateConnectionString);

            Dt.RunProcedure("Proc_Tb_CP_PlanDeletePoint_Ambient", Pars, "ds");

            return "";
        }

        /// <summary>
        ///保存百分比
        /// </summary>
        private string SavePercentage_Ambient(DataRow Row)
        {
            M_Plan_Ambient = B_Plan_Ambient.GetModel(Row["PlanId"].ToString());
            M_Plan_Ambient.OtherPointPercentage = Convert.ToDecimal(Row["OtherPointPercentage"].ToString());
            B_Plan_Ambient.Update(M_Plan_Ambient);
            return "";
        }

        /// <summary>
        /// 将计划模板点位全部置为上岗
        /// </summary>
        public string SetPlanPointGo_Ambient(DataRow Row)
        {
            // The Ids text and PlanId are handed to the procedure; nothing from it is returned.
            SqlParameter[] Pars = new System.Data.SqlClient.SqlParameter[]{
                    new SqlParameter("@Ids",Row["Ids"].ToString()),
                    new SqlParameter("@PlanId",Row["PlanId"].ToString()),
                    new SqlParameter("@UserCode",bp.LoginUserCode)
            };

            DbHelperSQLP Dt = new DbHelperSQLP(PubConstant.PrivateConnectionString);

            Dt.RunProcedure("Proc_Tb_CP_SetPlanPointGo_Ambient", Pars, "ds");
            return "";
        }

        /// <summary>
        /// 排序
        /// </summary>
        public string SetSortGo_Ambient(DataRow Row)
        {
            string sJson = Row["Json"].ToString();
            // The JSON becomes a DataTable, which SqlParameter sends as a table-valued parameter.
            // Its columns must match the table type the procedure expects.
            DataTable dt = JSONHelper.JsonToDataTable(sJson);
            SqlParameter[] Pars = new System.Data.SqlClient.SqlParameter[]{
                    new SqlParameter("@dt",dt),
                    new SqlParameter("@PlanId",Row["PlanId"].ToString()),
                    new SqlParameter("@UserCode",bp.LoginUserCode)
            };

            DbHelperSQLP Dt = new DbHelperSQLP(PubConstant.PrivateConnectionString);

            //返回第一个结果集
            string Res = Dt.RunProcedure("Proc_CP_SetSortGo_Ambient", Pars, "ds").Tables[0].Rows[0][0].ToString();
            return Res;
        }

        /// <summary>
        /// 根据ID查百分比
        /// </summary>
        public string GetOtherPointPercentageByPlanId_Ambient(DataRow Row)
        {
            string SQLStr = "SELECT Top 1 OtherPointPercentage FROM dbo.Tb_CP_Plan_Ambient WHERE PlanId=@PlanId";
            DbHelperSQLP DbLogin = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            // An unknown PlanId leaves no row, and Rows[0] throws. A NULL percentage becomes an
            // empty string.
            string Res = DbLogin.Query(SQLStr, new SqlParameter("@PlanId", Row["PlanId"].ToString())).Tables[0].Rows[0][0].ToString();

            return Res;
        }

        /// <summary>
        /// 获取计划模板列表【点位计划任务生成】
        /// </summary>
        public string GetPlanTemplateList_GenerationTask_Ambient(DataRow Row)
        {
            // CommId, PlanName, TaskRoleCode, LevelId, page and rows must all be columns of the
            // row. Text values are trimmed, and the login user is passed along.
            SqlParameter[] Pars = new System.Data.SqlClient.SqlParameter[]{
                    new SqlParameter("@CommId",Row["CommId"].ToString().Trim()),//项目Id
                    new SqlParameter("@PlanName",Row["PlanName"].ToString().Trim()),//计划名称
                    new SqlParameter("@TaskRoleCode",Row["TaskRoleCode"].ToString().Trim()),//任务角色编号
                    new SqlParameter("@LevelId",Row["LevelId"].ToString().Trim()),//级别Id
                    new SqlParameter("@UserCode",bp.LoginUserCode),//当前登录用户
                    new SqlParameter("@PageIndex",Convert.ToInt32(Row["page"].ToString())),//当前页数 
                    new SqlParameter("@PageSize",Convert.ToInt32(Row["rows"].ToString()))};//每页显示行数

            DbHelperSQLP Dt = new DbHelperSQLP(PubConstant.PrivateConnectionString);

            //返回第一个结果集
            DataSet ds = Dt.RunProcedureEQ("Proc_Cp_GetPlanTemplateList_GenerationTask_Ambient", Pars, "RetDataSet");
            string EfGridJson = JSONHelper.ToEasyUiGrid(ds);
            return EfGridJson;
        }

        /// <summary>
        /// 获取路线
        /// </summary>
        public string GetPlanRoute_Ambient(DataRow Row)
        {

            // Only must-check points are selected, by name and in Sort order, so the route is an
            // ordered list of point names.
            string SQLStr = "SELECT PointName FROM dbo.View_Tb_CP_PlanPoint_Ambient_Filter WHERE PlanId=@PlanId AND ISNULL(IsMustCheck,0)=1 ORDER BY Sort";
            DbHelperSQLP DbLogin = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            DataTable Res = DbLogin.Query(SQLStr, new SqlParameter("@PlanId", Row["PlanId"].ToString())).Tables[0];

            string Ts = JSONHelper.FromDataTable(Res);

            return Ts;
        }
        #endregion

        #region 巡检计划维护-环境

        /// <summary>
        ///  获取巡检计划维护集合
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetInspectionPlanMaintenance_Ambient(DataRow Row)
        {
            string SQLConnStr = "";
            // When this yields an empty string, the method returns an empty grid below without
            // querying.
            SQLConnStr = bp.GetBurstConnection(Row["CommId"].ToString(), "AMBIENT", "Read");
            string SqlWhere = " AND ISNULL(IsDelete,0)=0";

            // Each pair is a row field and an operation of the kinds UtilsSqlHelper.Condition
            // lists. Range fields carry a Start or End prefix on the column name, as in
            // StartBeginTime and EndBeginTime.
            string[,] SearchArray ={ 
                                    {"CommId","string="},
                                    {"TaskSource","string="},
                                    {"TaskLevelId","string="},
                                    {"TaskRoleName","string"},
                                    {"TaskUserName","string"},
                                    {"StartBeginTime","mindate"},
                                    {"EndBeginTime","maxdate"},
                                    {"StartEndTime","mindate"},
                                    {"StartDidBeginTime","mindate"},
                                    {"EndDidBeginTime","maxdate"},
                                    {"StartDidEndTime","mindate"},
                                    {"PlanState","int"},
                                    {"PlanName","string"},
                                    {"FrequencyTitle","string="},
                                    {"IsClose","int"},
                                    {"CloseReason","string="},
    };
            SqlWhere += BaseFun.ConvertSearchSql(Row, SearchArray);
            if (Row.Table.Columns.Contains("IsOverDue") && !string.IsNullOrEmpty(Row["IsOverDue"].ToString()))
            {
                // IsOverDue "1" selects unfinished tasks whose end has passed; any other non-empty
                // value selects unfinished tasks not yet due. Finished tasks, which have a
                // DidEndTime, match neither.
                if (Row["IsOverDue"].ToString() == "1") SqlWhere += " and EndTime < getdate() and isnull(DidEndTime,'')=''";
                else SqlWhere += " and EndTime >= getdate() and isnull(DidEndTime,'')=''";
            }
            if (Row.Table.Columns.Contains("EndEndTime") && !string.IsNullOrEmpty(Row["EndEndTime"].ToString()))
            {
                // These two upper bounds are added here, outside the search array, and compare
                // against the value as sent.
                SqlWhere = SqlWhere + " and EndTime <= '" + SqlValue(Row["EndEndTime"].ToString()) + "'";
            }

            if (Row.Table.Columns.Contains("EndDidEndTime") && !string.IsNullOrEmpty(Row["EndDidEndTime"].ToString()))
            {
                SqlWhere = SqlWhere + " and DidEndTime <= '" + SqlValue(Row["EndDidEndTime"].ToString()) + "'";
            }
            string PWhere = this.CanSeeTaskLevel();
            // Only tasks whose level id appears inside the text returned by CanSeeTaskLevel are
            // listed.
            SqlWhere = SqlWhere + " and CHARINDEX(TaskLevelId,'" + PWhere + "')>0";
            string temView = "View_Tb_CP_TaskPlanMaintenance_Ambient";
            DataSet Ds = new DataSet();
            // Rows are sorted by TaskNO and keyed on TaskId, paged by the row's page and rows.
            if (!string.IsNullOrEmpty(SQLConnStr))


                Ds = BaseGetData.GetList(SQLConnStr, out PageCount, out Counts, SqlWhere.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "TaskNO", 1, temView, "TaskId");
            else return "{\"total\":0,\"rows\":[]}";


            string JsonColumn = JSONHelper.ToEasyUiGrid(Ds);
            return JsonColumn;
        }

        /// <summary>
        /// 开启任务生成
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string BuildTaskTemp_Ambient(DataRow Row)
        {
            String Resulte = "";
            String SQLConnStr = "";

            // Task generation writes, so it uses the Main connection.
            SQLConnStr = bp.GetBurstConnection(Row["CommId"].ToString(), "AMBIENT", "Main");
            string EndTimeStr = "";

            if (Row.Table.Columns.Contains("EndTime") && Row["EndTime"].ToString() != "")
            {
                // The end date moves one day forward so the chosen day is included, then goes as
                // text in the current culture's format. Without an EndTime, the procedure receives
                // an empty string.
                DateTime EndT = DateTime.Parse(Row["EndTime"].ToString());
                EndT = EndT.AddDays(1);
                EndTimeStr = EndT.ToString();
            }

            // BeginTime, WorkTime, WorkWeek, WorkMonth, FrequencyTitle and the role and user
            // columns must all exist in the row; they are sent as text.
            SqlParameter[] param = {
		                                   new SqlParameter("@PlanId",Row["PlanId"].ToString()),
                                           new SqlParameter("@CommId",Row["CommId"].ToString()),
		                                   new SqlParameter("@ProduceBeginTime",Row["BeginTime"].ToString()),
		                                   new SqlParameter("@ProduceEndTime", EndTimeStr),
		                                   new SqlParameter("@AddPId",bp.LoginUserCode),
		                                   new SqlParameter("@WorkTime",Row["WorkTime"].ToString()),
		                                   new SqlParameter("@WorkWeek",Row["WorkWeek"].ToString()),
										   new SqlParameter("@WorkMonth",Row["WorkMonth"].ToString()),
		                                   new SqlParameter("@FrequencyTitle",Row["FrequencyTitle"].ToString()),
		                                   new SqlParameter("@TaskRoleCode",Row["RoleCode"].ToString()),
		                                   new SqlParameter("@TaskUserCode",Row["UserCode"].ToString()),
		                                   new SqlParameter("@TaskRoleName",Row["RoleName"].ToString()),
		                                   new SqlParameter("@TaskUserName",Row["UserName"].ToString())
		                               };

            // The first cell of the procedure's first table is returned, so the procedure must
            // return at least one row.
            Resulte = new DbHelperSQLP(SQLConnStr).RunProcedure("Proc_Tb_CP_StartPatrolPlanGeneration_Temp_Ambient", param, "ds").Tables[0].Rows[0][0].ToString();

            return Resulte;
        }

        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string SelInspectionPlanMaintenance_Ambient(DataRow Row)
        {

            string SQLConnStr = "";
            SQLConnStr = bp.GetBurstConnection(Row["CommId"].ToString(), "AMBIENT", "Read");
            string sqlString = "select * from View_Tb_CP_TaskPlanMaintenance_Ambient where TaskId=@TaskId";

            // Reads one task by TaskId, with every view column, and returns it as a JSON table.
            DataTable dt = new DbHelperSQLP(SQLConnStr).Query(sqlString, new SqlParameter("@TaskId", Row["TaskId"].ToString())).Tables[0];

            string JsonColumn = JSONHelper.FromDataTable(dt);

            return JsonColumn;
        }

        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string SaveInspectionPlanMaintenanceEdit_Ambient(DataRow Row)
        {
            String Resulte = "";
            String SQLConnStr = "";
            // Uses the Main connection because the task is changed.
            SQLConnStr = bp.GetBurstConnection(Row["CommId"].ToString(), "AMBIENT", "Main");
            // The new times and assignees go to the procedure as text, together with the login
            // user, and the procedure performs the update.
            SqlParameter[] param = {
		                        new SqlParameter("@TaskId",Row["TaskId"].ToString()),
		                        new SqlParameter("@NewBeginTime",Row["NewBeginTime"].ToString()),
		                        new SqlParameter("@NewEndTime",Row["NewEndTime"].ToString()),
				                new SqlParameter("@NewTaskRoleCode",Row["NewTaskRoleCode"].ToString()),
		                        new SqlParameter("@NewTaskUserCode",Row["NewTaskUserCode"].ToString()),
		                        new SqlParameter("@NewTaskRoleName",Row["NewTaskRoleName"].ToString()),
		                        new SqlParameter("@NewTaskUserName",Row["NewTaskUserName"].ToString()),
		                        new SqlParameter("@UserCode",bp.LoginUserCode)
		                               };
            DbHelperSQLP siu = new DbHelperSQLP(SQLConnStr);
            // Only completion matters here, since "" is returned whatever the procedure produces.
            siu.RunProcedure("Proc_Tb_CP_SaveTaskEdit_Ambient", param, "ds");


            return "";
        }

        /// <summary>
        /// 查询环境任务维护历史记录
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string SeeHistory_Ambient(DataRow Row)
        {

            // Resulte holds WHERE clause text here, not a result.
            String Resulte = "";
            string TaskId = "";

            //TaskId
            if (Row.Table.Columns.Contains("TaskId") && !string.IsNullOrEmpty(Row["TaskId"].ToString()))
            {
                // The TaskId filter is bound through @TaskId rather than written into the SQL
                // text.
                Resulte = Resulte + " TaskId = @TaskId";
                TaskId = Row["TaskId"].ToString();
            }

            string sqlString = "select * from View_Tb_CP_TaskMaintenanceHistory_Ambient where " + Resulte;
            string SQLConnStr = "";
            // History is read over the Read connection, like the list and detail queries.
            SQLConnStr = bp.GetBurstConnection(Row["CommId"].ToString(), "AMBIENT", "Read");
            DataTable dt = new DbHelperSQLP(SQLConnStr).Query(sqlString, new SqlParameter("@TaskId", TaskId)).Tables[0];

            string JsonColumn = JSONHelper.FromDataTable(dt);

            return JsonColumn;
        }

        /// <summary>
        /// 删除巡检计划
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string DelInspectionPlanMaintenance_Ambient(DataRow Row)
        {
            string SqlWhere = "";
            string SQLConnStr = "";
            SQLConnStr = bp.GetBurstConnection(Row["CommId"].ToString(), "AMBIENT", "Main");
            // A task's standards and points are deleted before the task itself.
            // CHARINDEX(TaskId,@TaskId)>0 matches every task whose id appears inside the sent
            // text, so several ids can be removed at once. These are hard deletes, not IsDelete
            // flags.
            SqlWhere = "DELETE FROM dbo.Tb_CP_TaskStandard_Ambient WHERE CHARINDEX(TaskId,@TaskId)>0;DELETE FROM dbo.Tb_CP_TaskPoint_Ambient WHERE CHARINDEX(TaskId,@TaskId)>0; DELETE FROM dbo.Tb_CP_Task_Ambient WHERE CHARINDEX(TaskId,@TaskId)>0";


            // The three DELETE statements go out as one command text through Query, all bound to
            // the same @TaskId.
            new DbHelperSQLP(SQLConnStr).Query(SqlWhere, new SqlParameter("@TaskId", Row["TaskId"].ToString()));

            return "";
        }

        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string SaveInspectionPlanMaintenanceColse_Ambient(DataRow Row)
        {

            String SQLConnStr = "";
            SQLConnStr = bp.GetBurstConnection(Row["CommId"].ToString(), "AMBIENT", "Main");
            string TaskId = Row["TaskId"].ToString();

            // Closing sets IsClose to 1 and records who closed the task, when, why, and a remark.
            // The closing user and time come from the row, not from the login. The same CHARINDEX
            // match lets one call close several tasks.
            string SqlWhere = "update Tb_CP_Task_Ambient set CloseUserCode=@CloseUserCode,CloseTime=@CloseTime,CloseReason=@CloseReason,CloseRemark=@CloseRemark,IsClose=1 where CHARINDEX(TaskId,@TaskId)>0";

            new DbHelperSQLP(SQLConnStr).Query(SqlWhere,
                new SqlParameter("@CloseUserCode", Row["CloseUserCode"].ToString()),
                new SqlParameter("@CloseTime", Row["CloseTime"].ToString()),
                new SqlParameter("@CloseReason", Row["CloseReason"].ToString()),
                new SqlParameter("@CloseRemark", Row["CloseRemark"].ToString()),
                new SqlParameter("@TaskId", TaskId));

            return "";
        }
        #endregion
    }
}

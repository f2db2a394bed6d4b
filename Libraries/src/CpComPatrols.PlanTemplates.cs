/*
 * Serves plan-template screens of a patrol module: every method takes one DataRow of request
 * fields and returns a string, either JSON or an empty string. Statistics and list readers either
 * call a stored procedure through DbHelperSQLP and convert the DataSet with
 * JSONHelper.ToEasyUiGrid, or build a WHERE fragment in a StringBuilder for BaseGetData.GetList,
 * which also fills the class fields PageCount and Counts. Plan writes share the instance field
 * M_Plan: audit, return, delete and toggle each load it through B_Plan.GetModel, change flags and
 * call B_Plan.Update, while SavePlanTemplate fills it from the row. Saves and successful audits
 * forward M_Plan to QualityManagementPush, and Proc_Cp_SavePlanPoint runs after a plan is added,
 * when NeedClear is "1", or on demand through RefreshPoint.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Web;
using Common;
using ELBELIA.Model.Cp;
using Libraries.逻辑.综合巡查;
using Newtonsoft.Json.Linq;
namespace Libraries
{
	public partial class CpComPatrols : PubInfo
	{
		/// <summary>
		/// Runs Proc_Cp_CpProblemStatistics_TaskType for one page and returns it as grid JSON.
		/// CommId, LevelId, page and rows must exist as columns, because a missing one throws.
		/// BeginTime and EndTime are optional and fall back to the current time. The next three
		/// methods follow the same pattern with a different procedure.
		/// </summary>
		public string CpProblemStatistics_TaskType(DataRow Row)
		{
			DateTime bt = DateTime.Now;
			DateTime et = DateTime.Now;
			// DateTime.Parse reads the text with the current culture and throws on text it cannot
			// read; a blank value keeps the DateTime.Now default.
			if (Row.Table.Columns.Contains("BeginTime") && !string.IsNullOrEmpty(Row["BeginTime"].ToString()))
			{
				bt = DateTime.Parse(Row["BeginTime"].ToString());
			}
			if (Row.Table.Columns.Contains("EndTime") && !string.IsNullOrEmpty(Row["EndTime"].ToString()))
			{
				// One day is added to the end date, so an EndTime at midnight becomes midnight of
				// the following day and the bound lies past the whole chosen day. When both dates
				// are blank, both ends are roughly the current moment.
				et = DateTime.Parse(Row["EndTime"].ToString()).AddDays(1);
			}
			// page and rows become the procedure's page number and page size; Convert.ToInt32
			// throws if either is blank or not a number.
			SqlParameter[] Params = new SqlParameter[] { 
                new SqlParameter("@CommId",Row["CommId"].ToString().Trim())
                ,new SqlParameter("@LevelId",Row["LevelId"].ToString().Trim())
                ,new SqlParameter("@BeginTime",bt)
                ,new SqlParameter("@EndTime",et)
                ,new SqlParameter("@PageIndex",Convert.ToInt32(Row["page"].ToString()))
                ,new SqlParameter("@PageSize",Convert.ToInt32(Row["rows"].ToString()))
                };
			DataSet ds = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).RunProcedureEQ("Proc_Cp_CpProblemStatistics_TaskType", Params, "RetDataSet");
			string Json = JSONHelper.ToEasyUiGrid(ds);
			return Json;
		}
		/// <summary>
		/// Same steps as CpProblemStatistics_TaskType, sending the identical six parameters to
		/// Proc_Cp_CpProblemStatistics_SysPoint.
		/// </summary>
		public string CpProblemStatistics_SysPoint(DataRow Row)
		{
			DateTime bt = DateTime.Now;
			DateTime et = DateTime.Now;
			if (Row.Table.Columns.Contains("BeginTime") && !string.IsNullOrEmpty(Row["BeginTime"].ToString()))
			{
				bt = DateTime.Parse(Row["BeginTime"].ToString());
			}
			if (Row.Table.Columns.Contains("EndTime") && !string.IsNullOrEmpty(Row["EndTime"].ToString()))
			{
				et = DateTime.Parse(Row["EndTime"].ToString()).AddDays(1);
			}
			SqlParameter[] Params = new SqlParameter[] { 
                new SqlParameter("@CommId",Row["CommId"].ToString().Trim())
                ,new SqlParameter("@LevelId",Row["LevelId"].ToString().Trim())
                ,new SqlParameter("@BeginTime",bt)
                ,new SqlParameter("@EndTime",et)
                ,new SqlParameter("@PageIndex",Convert.ToInt32(Row["page"].ToString()))
                ,new SqlParameter("@PageSize",Convert.ToInt32(Row["rows"].ToString()))
                };
			DataSet ds = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).RunProcedureEQ("Proc_Cp_CpProblemStatistics_SysPoint", Params, "RetDataSet");
			string Json = JSONHelper.ToEasyUiGrid(ds);
			return Json;
		}
		/// <summary>
		/// Same steps again, this time for Proc_Cp_CpRectification_ProblemType.
		/// </summary>
		public string CpRectification_ProblemType(DataRow Row)
		{
			DateTime bt = DateTime.Now;
			DateTime et = DateTime.Now;
			if (Row.Table.Columns.Contains("BeginTime") && !string.IsNullOrEmpty(Row["BeginTime"].ToString()))
			{
				bt = DateTime.Parse(Row["BeginTime"].ToString());
			}
			if (Row.Table.Columns.Contains("EndTime") && !string.IsNullOrEmpty(Row["EndTime"].ToString()))
			{
				et = DateTime.Parse(Row["EndTime"].ToString()).AddDays(1);
			}
			SqlParameter[] Params = new SqlParameter[] { 
                new SqlParameter("@CommId",Row["CommId"].ToString().Trim())
                ,new SqlParameter("@LevelId",Row["LevelId"].ToString().Trim())
                ,new SqlParameter("@BeginTime",bt)
                ,new SqlParameter("@EndTime",et)
                ,new SqlParameter("@PageIndex",Convert.ToInt32(Row["page"].ToString()))
                ,new SqlParameter("@PageSize",Convert.ToInt32(Row["rows"].ToString()))
                };
			DataSet ds = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).RunProcedureEQ("Proc_Cp_CpRectification_ProblemType", Params, "RetDataSet");
			string Json = JSONHelper.ToEasyUiGrid(ds);
			return Json;
		}
		public string CpRectification_Incident(DataRow Row)
		{
			DateTime bt = DateTime.Now;
			DateTime et = DateTime.Now;
			if (Row.Table.Columns.Contains("BeginTime") && !string.IsNullOrEmpty(Row["BeginTime"].ToString()))
			{
				bt = DateTime.Parse(Row["BeginTime"].ToString());
			}
			if (Row.Table.Columns.Contains("EndTime") && !string.IsNullOrEmpty(Row["EndTime"].ToString()))
			{
				et = DateTime.Parse(Row["EndTime"].ToString()).AddDays(1);
			}
			SqlParameter[] Params = new SqlParameter[] { 
                new SqlParameter("@CommId",Row["CommId"].ToString().Trim())
                ,new SqlParameter("@BeginTime",bt)
                ,new SqlParameter("@EndTime",et)
                ,new SqlParameter("@PageIndex",Convert.ToInt32(Row["page"].ToString()))
                ,new SqlParameter("@PageSize",Convert.ToInt32(Row["rows"].ToString()))
                };
			DataSet ds = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).RunProcedureEQ("Proc_Cp_CpRectification_Incident", Params, "RetDataSet");
			string Json = JSONHelper.ToEasyUiGrid(ds);
			return Json;
		}


        /// <summary>
        /// Same date and paging handling as the methods above, but the connection string is not the
        /// fixed private one. It comes from bp.GetBurstConnection, called with the CommId and the
        /// arguments "CP" and "Read".
        /// </summary>
        public string CpTaskPointDidCount_TaskLevel(DataRow Row)
        {
            string connstr = "";
            // With a blank CommId the connection string stays empty and is still passed to
            // DbHelperSQLP; a missing CommId column also makes the @CommId parameter below throw.
            if (Row.Table.Columns.Contains("CommId") && !string.IsNullOrEmpty(Row["CommId"].ToString()))
            {
                connstr = bp.GetBurstConnection(Row["CommId"].ToString(), "CP", "Read");
            }
            DateTime bt = DateTime.Now;
			DateTime et = DateTime.Now;
			if (Row.Table.Columns.Contains("BeginTime") && !string.IsNullOrEmpty(Row["BeginTime"].ToString()))
			{
				bt = DateTime.Parse(Row["BeginTime"].ToString());
			}
			if (Row.Table.Columns.Contains("EndTime") && !string.IsNullOrEmpty(Row["EndTime"].ToString()))
			{
				et = DateTime.Parse(Row["EndTime"].ToString()).AddDays(1);
			}
			SqlParameter[] Params = new SqlParameter[] { 
                new SqlParameter("@CommId",Row["CommId"].ToString().Trim())
                ,new SqlParameter("@LevelId",Row["LevelId"].ToString().Trim())
                ,new SqlParameter("@BeginTime",bt)
                ,new SqlParameter("@EndTime",et)
                ,new SqlParameter("@PageIndex",Convert.ToInt32(Row["page"].ToString()))
                ,new SqlParameter("@PageSize",Convert.ToInt32(Row["rows"].ToString()))
                };
            DataSet ds = new ELBELIA.DBUtility.DbHelperSQLP(connstr).RunProcedureEQ("Proc_Cp_CpTaskPointDidCount_TaskLevel", Params, "RetDataSet");
			string Json = JSONHelper.ToEasyUiGrid(ds);
			return Json;
		}

		/// <summary>
		/// 计划数量统计
		/// </summary>
		/// <param name="Row">传过来的参数行</param>
		/// <returns></returns>
		public string CpPlanNum_Tasklevel(DataRow Row)
		{
			// Plan counts take no date range; only CommId, LevelId and the paging pair go to
			// Proc_Cp_CpPlanNum_Tasklevel.
			SqlParameter[] Params = new SqlParameter[] { 
                new SqlParameter("@CommId",Row["CommId"].ToString().Trim())
                ,new SqlParameter("@LevelId",Row["LevelId"].ToString().Trim())
                ,new SqlParameter("@PageIndex",Convert.ToInt32(Row["page"].ToString()))
                ,new SqlParameter("@PageSize",Convert.ToInt32(Row["rows"].ToString()))
                };
			DataSet ds = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).RunProcedureEQ("Proc_Cp_CpPlanNum_Tasklevel", Params, "RetDataSet");
			string Json = JSONHelper.ToEasyUiGrid(ds);
			return Json;
		}




		/// <summary>
		/// 任务标准及结果统计-服务管理
		/// </summary>
		/// <param name="Row"></param>
		/// <returns></returns>
		public string CpTaskStandard_FwGl(DataRow Row)
		{
			//Json数据
			string Json = "{\"total\":0,\"rows\":[]}";
			// Filters are collected as " And ..." fragments and handed to BaseGetData.GetList as
			// its condition string. Each value has its single quotes doubled, so the value stays
			// inside its SQL string literal.
			StringBuilder SB = new StringBuilder();
			if (Row.Table.Columns.Contains("CommId") && !string.IsNullOrEmpty(Row["CommId"].ToString()))
			{
				// CHARINDEX keeps a row when its CommID text appears anywhere inside the supplied
				// value, so passing 101,205 selects rows for CommID 101 and 205 in one query;
				// LevelId works the same way against TaskLevelId.
				SB.Append(" And CHARINDEX(CommID,'" + Row["CommId"].ToString().Replace("'", "''") + "')>0");
			}
			if (Row.Table.Columns.Contains("LevelId") && !string.IsNullOrEmpty(Row["LevelId"].ToString()))
			{
				SB.Append(" And CHARINDEX(TaskLevelId,'" + Row["LevelId"].ToString().Replace("'", "''") + "')>0");
			}
			if (Row.Table.Columns.Contains("BeginTime") && !string.IsNullOrEmpty(Row["BeginTime"].ToString()))
			{
				// Both date bounds compare against the EndTime column: BeginTime gives EndTime >=
				// start and EndTime gives EndTime <= end. No day is added here, unlike the
				// procedure-based statistics above.
				SB.Append(" And  EndTime >= '" + Row["BeginTime"].ToString().Replace("'", "''") + "'");
			}
			if (Row.Table.Columns.Contains("EndTime") && !string.IsNullOrEmpty(Row["EndTime"].ToString()))
			{
				SB.Append(" And  EndTime <= '" + Row["EndTime"].ToString().Replace("'", "''") + "'");
			}

			//表名或者视图名
			string TableName = "Tb_Cp_Flow_TaskStandard_FwGl";
			// The last argument is the select list. It looks up OrganName for the organ whose code
			// is this row's OrganCode without its last two characters and exposes it as
			// OrganCompName; for example, OrganCode 010203 is matched against 0102. Rows are
			// ordered by OrganCode, CommID and EndTime, with TaskId passed as the key column.
			DataSet Ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, SB.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "OrganCode,CommID,EndTime", 1, TableName, "TaskId", "(SELECT TOP 1 OrganName FROM dbo.Tb_Sys_Organ a WHERE a.OrganCode = LEFT(Tb_Cp_Flow_TaskStandard_FwGl.OrganCode, LEN(Tb_Cp_Flow_TaskStandard_FwGl.OrganCode) - 2)) OrganCompName,*");
			Json = JSONHelper.ToEasyUiGrid(Ds);
			return Json;
		}

		/// <summary>
		/// 计划审核方法
		/// </summary>
		/// <param name="Row">传过来的参数行</param>
		/// <returns></returns>
		public string ExaminePlanTemplateById(DataRow Row)
		{
			// Loads the plan into the shared M_Plan field. A plan with PointNum null or 0 is
			// refused with a non-empty message string, while success returns an empty string.
			M_Plan = B_Plan.GetModel(Row["PlanId"].ToString());
			if (M_Plan.PointNum == null || M_Plan.PointNum == 0)
			{
				return "未添加点位，无法审核！";
			}
			// 1 is the value this audit path writes; the return path below writes 2 and every save
			// resets it to 0.
			M_Plan.IsAuditing = 1;
			M_Plan.AuditingRemark = Row["AuditingRemark"].ToString();
			// The push below is given the same M_Plan object that was just stored, so it sees the
			// audited state and remark.
			B_Plan.Update(M_Plan);

			//供生成任务使用的数据包[质量风险管理推送]
			QualityManagementPush.SynchPushPlanTemplateAudited(M_Plan);

			return "";
		}

		/// <summary>
		/// 计划审核--退回方法
		/// </summary>
		/// <param name="Row">传过来的参数行</param>
		/// <returns></returns>
		public string ExaminePlanTemplateByIdBack(DataRow Row)
		{
			// Returning a plan skips the point check and the push: it only sets IsAuditing to 2
			// and stores the remark.
			M_Plan = B_Plan.GetModel(Row["PlanId"].ToString());
			M_Plan.IsAuditing = 2;
			M_Plan.AuditingRemark = Row["AuditingRemark"].ToString();
			B_Plan.Update(M_Plan);
			return "";
		}

		/// <summary>
		/// 计划模板删除方法
		/// </summary>
		/// <param name="Row">传过来的参数行</param>
		/// <returns></returns>
		public string DelPlanTemplateList(DataRow Row)
		{
			// Deletion is soft: the record stays and is flagged with IsDelete 1, the time and
			// bp.LoginUserCode, and GetPlanTemplateList hides it through its ISNULL(IsDelete,0)=0
			// filter. The id is read from the Id column, not PlanId, and passed through
			// AppGlobal.ChkStr first.
			M_Plan = B_Plan.GetModel(AppGlobal.ChkStr(Row["Id"].ToString()));
			M_Plan.IsDelete = 1;
			M_Plan.DelTime = DateTime.Now;
			M_Plan.DelUserCode = bp.LoginUserCode;
			B_Plan.Update(M_Plan);
			return "";
		}

		/// <summary>
		/// 计划模板启用/停用切换方法
		/// </summary>
		/// <param name="Row">传过来的参数行</param>
		/// <returns></returns>
		public string EnablePlanTemplateById(DataRow Row)
		{
			M_Plan = B_Plan.GetModel(Row["PlanId"].ToString());
			// Subtracting from 1 flips the flag: 1 becomes 0 and 0 becomes 1, with no other field
			// touched.
			M_Plan.IsEnable = 1 - M_Plan.IsEnable;
			B_Plan.Update(M_Plan);
			return "";
		}

		/// <summary>
		/// 计划模板列表获取
		/// </summary>
		/// <param name="Row">传过来的参数行</param>
		/// <returns></returns>
		public string GetPlanTemplateList(DataRow Row)
		{
			// This empty grid JSON is what the caller gets when no CommId is given, so the list is
			// never queried across all CommId values at once.
			string Json = "{\"total\":0,\"rows\":[]}";

			StringBuilder SB = new StringBuilder();
			// Soft-deleted plans are always excluded. Name, role and frequency filters use LIKE
			// with % on both sides, so partial text matches, while level, id, enable, audit and
			// CommId filters need an exact value.
			SB.Append(" AND ISNULL(IsDelete,0)=0");
			if (Row.Table.Columns.Contains("PlanName") && !string.IsNullOrEmpty(Row["PlanName"].ToString()))
			{
				SB.Append(" And PlanName like '%" + Row["PlanName"].ToString().Replace("'", "''") + "%'");
			}
			if (Row.Table.Columns.Contains("RoleName") && !string.IsNullOrEmpty(Row["RoleName"].ToString()))
			{
				SB.Append(" And TaskRoleName like '%" + Row["RoleName"].ToString().Replace("'", "''") + "%'");
			}
			if (Row.Table.Columns.Contains("LevelId") && !string.IsNullOrEmpty(Row["LevelId"].ToString()))
			{
				// LevelId, PlanId, IsEnable and IsAuditing are compared as quoted strings, so
				// numeric columns rely on SQL Server converting the literal.
				SB.Append(" and LevelId = '" + Row["LevelId"].ToString().Replace("'", "''") + "'");
			}
			if (Row.Table.Columns.Contains("FrequencyTitle") && !string.IsNullOrEmpty(Row["FrequencyTitle"].ToString()))
			{
				SB.Append(" And FrequencyTitle like '%" + Row["FrequencyTitle"].ToString().Replace("'", "''") + "%'");
			}
			if (Row.Table.Columns.Contains("PlanId") && !string.IsNullOrEmpty(Row["PlanId"].ToString()))
			{
				SB.Append(" and PlanId = '" + Row["PlanId"].ToString().Replace("'", "''") + "'");
			}
			if (Row.Table.Columns.Contains("IsEnable") && !string.IsNullOrEmpty(Row["IsEnable"].ToString()))
			{
				SB.Append(" and IsEnable = '" + Row["IsEnable"].ToString().Replace("'", "''") + "'");
			}
			if (Row.Table.Columns.Contains("IsAuditing") && !string.IsNullOrEmpty(Row["IsAuditing"].ToString()))
			{
				SB.Append(" and IsAuditing = '" + Row["IsAuditing"].ToString().Replace("'", "''") + "'");
			}
			// CommId is checked after the other filters but is mandatory: without it the method
			// returns the empty grid before any query runs.
			if (Row.Table.Columns.Contains("CommId") && !string.IsNullOrEmpty(Row["CommId"].ToString()))
			{
				SB.Append(" and CommId = '" + Row["CommId"].ToString().Replace("'", "''") + "'");
			}
			else
			{
				return Json;
			}

			if (Row.Table.Columns.Contains("PlanId") && !string.IsNullOrEmpty(Row["PlanId"].ToString()))
			{
				SB.Append(" and PlanId = '" + Row["PlanId"].ToString().Replace("'", "''") + "'");
			}

			//表名或者视图名
			string TableName = "View_Tb_CP_Plan_Filter";
			// Ordering by IsEnable desc lists plans with IsEnable 1 before those with 0, then by
			// AddTime.
			DataSet Ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, SB.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "IsEnable desc,AddTime", 1, TableName, "PlanId");
			Json = JSONHelper.ToEasyUiGrid(Ds);
			return Json;
		}

		/// <summary>
		/// 计划模板列表添加或者修改方法
		/// </summary>
		/// <param name="Row">传过来的参数行</param>
		/// <returns></returns>
		public string SavePlanTemplate(DataRow Row)
		{
			string Json = "";
			// AppGlobal.FillModel fills the shared M_Plan field from the row; CpOpType "add"
			// inserts and any other value updates.
			AppGlobal.FillModel(Row, M_Plan);
			if (Row["CpOpType"].ToString() == "add")
			{
				// A new plan gets a fresh GUID, IsAuditing 0 and IsEnable 1, and records
				// bp.LoginUserCode and the current time as AddUserCode and AddTime.
				M_Plan.PlanId = Guid.NewGuid().ToString();
                M_Plan.IsAuditing = 0;
				M_Plan.IsEnable = 1;
				M_Plan.AddUserCode = bp.LoginUserCode;
				M_Plan.AddTime = DateTime.Now;
				B_Plan.Add(M_Plan);
			}
			else
			{
                Tb_CP_Plan tem = new Tb_CP_Plan();
                // For an edit the stored record is reloaded, so point counts, the other-point
                // percentage and the add fields keep their database values instead of whatever the
                // row supplied. IsAuditing is reset to 0, the same value a new plan starts with.
                tem = B_Plan.GetModel(M_Plan.PlanId);
                M_Plan.IsAuditing = 0;
                M_Plan.MustCheckPointNum = tem.MustCheckPointNum;
				M_Plan.OtherPointPercentage = tem.OtherPointPercentage;
				M_Plan.PointNum = tem.PointNum;
				M_Plan.AddUserCode = tem.AddUserCode;
				M_Plan.AddTime = tem.AddTime;
                M_Plan.IsAuditing = 0;
				// The push below runs after both inserts and updates, once the record is stored.
				B_Plan.Update(M_Plan);
			}
			//供生成任务使用的数据包[质量风险管理推送]
			QualityManagementPush.SynchPushPlanTemplateSave(M_Plan);

			// Point regeneration runs for new plans or when NeedClear is "1". Because ||
			// short-circuits, NeedClear is only read for edits, and then the column must exist.
			// Otherwise the method returns an empty string.
			if (Row["CpOpType"].ToString() == "add"
				|| Row["NeedClear"].ToString() == "1")
			{
				SqlParameter[] Params = new SqlParameter[] {
				new SqlParameter("@PlanId",M_Plan.PlanId)
				, new SqlParameter("@UserCode",bp.LoginUserCode)
			};
				// Only Tables[0] is used, so the procedure must return at least one result set or
				// the indexing throws.
				DataTable Dt = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).RunProcedureEQ("Proc_Cp_SavePlanPoint", Params, "RetDataSet").Tables[0];
				Json = JSONHelper.FromDataTable(Dt);
			}
			return Json;
		}
		/// <summary>
		/// 修改计划执行人
		/// </summary>
		/// <param name="Row"></param>
		/// <returns></returns>
		public string SavePlanTaskUserEdit(DataRow Row)
		{
			// Reassigns role and user code and name on every plan whose PlanId text occurs inside
			// the Id value, so an Id such as idA,idB updates both plans at once. Audit state is
			// left unchanged, and the statement runs through Query on the Bp.LoginSQLConnStr
			// connection.
			string sql = "UPDATE dbo.Tb_CP_Plan SET TaskRoleCode='"+ Row["NewTaskRoleCode"].ToString().Replace("'", "''") + "',TaskRoleName='"+ Row["NewTaskRoleName"].ToString().Replace("'", "''") + "',TaskUserCode='"+ Row["NewTaskUserCode"].ToString().Replace("'", "''") + "',TaskUserName='"+ Row["NewTaskUserName"].ToString().Replace("'", "''")+"' WHERE CHARINDEX(PlanId,'"+ Row["Id"].ToString().Replace("'", "''") +"')>0";
			new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr).Query(sql);
			return "";
		}
		/// <summary>
		/// 计划模板计划对象保存方法
		/// </summary>
		/// <param name="Row">传过来的参数行</param>
		/// <returns></returns>
		public string RefreshPoint(DataRow Row)
		{
			// Reruns Proc_Cp_SavePlanPoint for an existing plan without saving the plan itself. It
			// returns the procedure's first table as JSON, as SavePlanTemplate does after an
			// insert.
			string Json = "";
			SqlParameter[] Params = new SqlParameter[] {
				new SqlParameter("@PlanId",Row["PlanId"].ToString())
				, new SqlParameter("@UserCode",bp.LoginUserCode)
			};
			DataTable Dt = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).RunProcedureEQ("Proc_Cp_SavePlanPoint", Params, "RetDataSet").Tables[0];
			Json = JSONHelper.FromDataTable(Dt);
			return Json;
		}


		#region 计划点位
		/// <summary>
		/// 获取计划模板点位列表方法
		/// </summary>
		/// <param name="Row">传过来的参数行</param>
		/// <returns></returns>
		public string GetPlanTemplatePoint(DataRow Row)
		{
			// Without a PlanId no query runs and an empty DataSet goes to the grid converter, so
			// points are only listed for one plan at a time.
			StringBuilder SB = new StringBuilder();
			SB.Append(" AND ISNULL(IsDelete,0)=0 ");
			DataSet Ds = new DataSet();
			if (Row.Table.Columns.Contains("PlanId") && !string.IsNullOrEmpty(Row["PlanId"].ToString()))
			{
				SB.Append(" And PlanId = '" + Row["PlanId"].ToString().Replace("'", "''") + "'");
				if (Row.Table.Columns.Contains("SysPointId") && !string.IsNullOrEmpty(Row["SysPointId"].ToString()))
				{
					// SysPointId, Professional and DType use the same CHARINDEX containment test,
					// so one value can carry several codes. Professional and DType keep points
					// whose SysPointId is linked in Tb_CP_SysPointObject to an object whose
					// Tb_CP_SysStandard row matches.
					SB.Append(" And CHARINDEX(SysPointId,'" + Row["SysPointId"].ToString().Replace("'", "''") + "')>0");
				}
				if (Row.Table.Columns.Contains("PointCode") && !string.IsNullOrEmpty(Row["PointCode"].ToString()))
				{
					SB.Append(" And PointCode like '%" + Row["PointCode"].ToString().Replace("'", "''") + "%'");
				}
				if (Row.Table.Columns.Contains("PointName") && !string.IsNullOrEmpty(Row["PointName"].ToString()))
				{
					SB.Append(" And PointName like '%" + Row["PointName"].ToString().Replace("'", "''") + "%'");
				}
				if (Row.Table.Columns.Contains("TaskType") && !string.IsNullOrEmpty(Row["TaskType"].ToString()))
				{
					SB.Append(" And TaskType = '" + Row["TaskType"].ToString().Replace("'", "''") + "'");
				}
				if (Row.Table.Columns.Contains("Professional") && !string.IsNullOrEmpty(Row["Professional"].ToString()))
				{
					SB.Append(" And SysPointId IN (SELECT SysPointId FROM dbo.Tb_CP_SysPointObject WHERE SysObjId IN (SELECT SysObjId FROM dbo.Tb_CP_SysStandard WHERE CHARINDEX(Professional,'" + Row["Professional"].ToString().Replace("'", "''") + "')>0)) ");
				}
				if (Row.Table.Columns.Contains("DType") && !string.IsNullOrEmpty(Row["DType"].ToString()))
				{
					SB.Append(" And SysPointId IN (SELECT SysPointId FROM dbo.Tb_CP_SysPointObject WHERE SysObjId IN (SELECT SysObjId FROM dbo.Tb_CP_SysStandard WHERE CHARINDEX(DType,'" + Row["DType"].ToString().Replace("'", "''") + "')>0)) ");
				}
				//表名或者视图名
				string TableName = "View_Tb_CP_PlanPoint_Filter";
				// Must-check points come first, then rows ordered by Sort ascending and add time;
				// PlanPointId is passed as the key column.
				Ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, SB.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "IsMustCheck desc,Sort asc,addtime", 1, TableName, "PlanPointId");
			}
			string Json = JSONHelper.ToEasyUiGrid(Ds);
			return Json;
		}

		/// <summary>
		/// 计划点位删除方法
		/// </summary>
		/// <param name="Row">传过来的参数行</param>
		/// <returns></returns>
		public string DelPlanPoint(DataRow Row)
		{
			// Ids goes to the procedure as one string, together with the plan id and
			// bp.LoginUserCode. The method always returns an empty string, and whatever the
			// procedure returns is discarded.
			SqlParameter[] Params = new SqlParameter[] {
				 new SqlParameter("@Ids", Row["Ids"].ToString())
				,new SqlParameter("@PlanId",Row["PlanId"].ToString())
				, new SqlParameter("@UserCode",bp.LoginUserCode)
			};
			new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).RunProcedure("Proc_Tb_CP_PlanDeletePoint", Params, "ds");
			return "";
		}
		/// <summary>
		/// 保存其他点位占比
		/// </summary>
		/// <param name="Row"></param>
		/// <returns></returns>
		private string SavePercentage(DataRow Row)
		{
			// The Json column is converted to a DataTable and sent as the @dt parameter with the
			// plan and user, so Proc_CP_SavePercentage receives many rows in one call.
			string json = Row["Json"].ToString();
			DataTable dt = JSONHelper.JsonToDataTable(json);
			SqlParameter[] Params = new SqlParameter[] {
				 new SqlParameter("@dt", dt)
				,new SqlParameter("@PlanId",Row["PlanId"].ToString())
				, new SqlParameter("@UserCode",bp.LoginUserCode)
			};
			new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).RunProcedure("Proc_CP_SavePercentage", Params, "ds");
			return "";
		}
		/// <summary>
		/// 计划点位设置方法
		/// </summary>
		/// <param name="Row">传过来的参数行</param>
		/// <returns></returns>
		public string SetPlanPointGo(DataRow Row)
		{
			// Same parameter shape as DelPlanPoint, but for Proc_Tb_CP_SetPlanPointGo, and
			// likewise returns an empty string.
			SqlParameter[] Params = new SqlParameter[] {
				 new SqlParameter("@Ids", Row["Ids"].ToString())
				,new SqlParameter("@PlanId",Row["PlanId"].ToString())
				, new SqlParameter("@UserCode",bp.LoginUserCode)
			};
			new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).RunProcedure("Proc_Tb_CP_SetPlanPointGo", Params, "ds");
			return "";
		}

		/// <summary>
		/// 计划点位排序保存方法
		/// </summary>
		/// <param name="Row">传过来的参数行</param>
		/// <returns></returns>
		public string SetSortGo(DataRow Row)
		{
			// Sort changes arrive as JSON rows and go to Proc_CP_SetSortGo as a DataTable. The
			// first cell of its first result table is returned, and an empty result makes Rows[0]
			// throw.
			string json = Row["Json"].ToString();
			DataTable dt = JSONHelper.JsonToDataTable(json);
			SqlParameter[] Params = new SqlParameter[] {
				 new SqlParameter("@dt", dt)
				,new SqlParameter("@PlanId",Row["PlanId"].ToString())
				, new SqlParameter("@UserCode",bp.LoginUserCode)
			};
			string result = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).RunProcedure("Proc_CP_SetSortGo", Params, "ds").Tables[0].Rows[0][0].ToString();
			return result;
		}
		#endregion
		/// <summary>
		/// 获取其他点位分占比
		/// </summary>
		/// <param name="Row"></param>
		/// <returns></returns>
		public string GetOtherPointPercentageByPlanId(DataRow Row)
		{
			// Reads the stored percentage for one plan. A PlanId with no plan makes Rows[0] throw,
			// and a NULL percentage comes back as an empty string, because DBNull converts to
			// empty text.
			string sql = "SELECT Top 1 OtherPointPercentage FROM dbo.Tb_CP_Plan WHERE PlanId='" + Row["PlanId"].ToString().Replace("'", "''") + "'";
			string result = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).Query(sql).Tables[0].Rows[0][0].ToString();
			return result;
		}
		/// <summary>
		/// 生成任务用的计划模板列表
		/// </summary>
		/// <param name="Row"></param>
		/// <returns></returns>
		public string GetPlanTemplateList_GenerationTask(DataRow Row)
		{
			// Every listed column must exist in the row. Values are trimmed, and bp.LoginUserCode
			// is added as @UserCode for Proc_Cp_GetPlanTemplateList_GenerationTask.
			SqlParameter[] Params = new SqlParameter[] {
                new SqlParameter("@CommId",Row["CommId"].ToString().Trim())
				, new SqlParameter("@PlanName",Row["PlanName"].ToString().Trim())
				, new SqlParameter("@TaskRoleCode",Row["TaskRoleCode"].ToString().Trim())
                ,new SqlParameter("@LevelId",Row["LevelId"].ToString().Trim())
				, new SqlParameter("@UserCode",bp.LoginUserCode)
                ,new SqlParameter("@PageIndex",Convert.ToInt32(Row["page"].ToString()))
                ,new SqlParameter("@PageSize",Convert.ToInt32(Row["rows"].ToString()))
                };
			DataSet ds = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).RunProcedureEQ("Proc_Cp_GetPlanTemplateList_GenerationTask", Params, "RetDataSet");
			string Json = JSONHelper.ToEasyUiGrid(ds);
			return Json;
		}
		/// <summary>
		/// 获取计划路线
		/// </summary>
		/// <param name="Row"></param>
		/// <returns></returns>
		public string GetPlanRoute(DataRow Row)
		{
			// The route is the names of the plan's must-check points in Sort order; points with
			// IsMustCheck NULL or 0 are left out.
			string sql = "SELECT PointName FROM dbo.View_Tb_CP_PlanPoint_Filter WHERE PlanId='" + Row["PlanId"].ToString().Replace("'", "''") + "' AND ISNULL(IsMustCheck,0)=1 ORDER BY Sort";
			DataTable Dt = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).Query(sql).Tables[0];
			string Json = JSONHelper.FromDataTable(Dt);
			return Json;
		}
        #region 百分比重算
        /// <summary>
        /// 重新算其他的占比
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string ReloadOtherPointPercentage(DataRow Row)
        {
			// Asks Proc_CP_ReloadOtherPointPercentage to recompute for one plan and returns the
			// first cell of its first table as text.
			SqlParameter[] Params = new SqlParameter[] {
				 new SqlParameter("@PlanId",Row["PlanId"].ToString())
			};
            string result = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).RunProcedure("Proc_CP_ReloadOtherPointPercentage", Params, "ds").Tables[0].Rows[0][0].ToString();
            return result;
        }
        /// <summary>
        /// Lists every row of View_Cp_PlanPointPercentage for one plan with PointNum above zero,
        /// ordered by SysPointId. Page 1 with int.MaxValue as the page size puts all of them on a
        /// single page.
        /// </summary>
        public string PlanPointPercentageList(DataRow Row)
        {
            StringBuilder SB = new StringBuilder();
            SB.Append(" AND PointNum>0");
            DataSet Ds = new DataSet();
            if (Row.Table.Columns.Contains("PlanId") && !string.IsNullOrEmpty(Row["PlanId"].ToString()))
            {
                SB.Append(" And PlanId = '" + Row["PlanId"].ToString().Replace("'", "''") + "'");
                //表名或者视图名
                string TableName = "View_Cp_PlanPointPercentage";
                Ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, SB.ToString(), 1, int.MaxValue, "SysPointId", 1, TableName, "PlanId");
            }
            string Json = JSONHelper.ToEasyUiGrid(Ds);
            return Json;
        }
        /// <summary>
        /// Counts the plan's rows that have points but no OtherPointPercentage and returns that
        /// count as text, so "0" means every such row already has a value.
        /// </summary>
        public string IsSetOtherPointPercentage(DataRow Row)
        {
            string sql = "SELECT count(1) FROM dbo.View_Cp_PlanPointPercentage WHERE PlanId='" + Row["PlanId"].ToString().Replace("'", "''") + "' AND OtherPointPercentage IS NULL AND PointNum>0";
            string Json = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).Query(sql).Tables[0].Rows[0][0].ToString();
            return Json;
        }
        public string HaveOtherPoint(DataRow Row)
        {
            // Returns, as text, how many of the plan's points are not must-check, that is, have
            // IsMustCheck NULL or 0.
            string sql = "SELECT COUNT(1) FROM dbo.Tb_CP_PlanPoint WHERE PlanId='" + Row["PlanId"].ToString().Replace("'", "''") + "' AND ISNULL(IsMustCheck,0)=0";
            string result = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).Query(sql).Tables[0].Rows[0][0].ToString();
            return result;
        }
        #endregion
    }
}

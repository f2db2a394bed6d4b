/*
 * Backs the safety-patrol screens: each public or private handler takes one DataRow of request
 * fields and returns a string, which is either JSON for an EasyUI grid, a JSON table, a message or
 * an empty string. Template handlers load a plan into the shared field M_Plan_Safe through
 * B_Plan_Safe, change a few columns and write it back with Update. List handlers build a WHERE
 * fragment in which every condition starts with AND, then pass it to BaseGetData.GetList with
 * paging taken from the "page" and "rows" columns; that call also fills the shared PageCount and
 * Counts fields. Patrol-task handlers put a per-project connection into the shared SQLConnStr
 * field through bp.GetBurstConnection and query only when that field is non-empty. Point
 * maintenance, sorting and statistics go through stored procedures on
 * PubConstant.PrivateConnectionString.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Drawing.Imaging;
using ELBELIA.DBUtility;
using System.Text;
using Newtonsoft.Json;
using ELBELIA.Model.Cp;
using ELBELIA.BLL.Cp;
using System.Data.SqlClient;
using ELBELIA.Model;
using System.Security.Cryptography;
using DapperExtensions;
using ELBELIA.BLL;

namespace Libraries
{
    public partial class CpComPatrols : PubInfo
    {

        /// <summary>
        /// 自查任务统计（按任务级别）
        /// </summary>
        public string SafeTaskStatistics_TaskLevel(DataRow Row)
        {
            // Both bounds start at the current moment. Each one is replaced only when its column
            // exists and is non-empty. DateTime.Parse throws if the text is not a date.
            DateTime BeginTime = DateTime.Now;
            DateTime EndTime = DateTime.Now;
            if (Row.Table.Columns.Contains("BeginTime") && !string.IsNullOrEmpty(Row["BeginTime"].ToString()))
            {
                BeginTime = DateTime.Parse(Row["BeginTime"].ToString());
            }
            if (Row.Table.Columns.Contains("EndTime") && !string.IsNullOrEmpty(Row["EndTime"].ToString()))
            {
                // One day is added so that an end date of day D becomes midnight at the start of
                // day D+1. Records timed at any point on day D then fall before the bound.
                EndTime = DateTime.Parse(Row["EndTime"].ToString()).AddDays(1);
            }

            // CommId, TypeId, LevelId, page and rows are read without a Contains check, so the row
            // must carry all of them. Convert.ToInt32 throws on empty or non-numeric paging
            // values.
            SqlParameter[] Pars = new System.Data.SqlClient.SqlParameter[]{
                    new SqlParameter("@CommId",Row["CommId"].ToString().Trim()),//项目Id
                    new SqlParameter("@TypeId",Row["TypeId"].ToString().Trim()),//巡更类型Id
                    new SqlParameter("@LevelId",Row["LevelId"].ToString().Trim()),//巡更级别Id
                    new SqlParameter("@BeginTime",BeginTime),//开始时间
                    new SqlParameter("@EndTime",EndTime),//结束时间
                    new SqlParameter("@PageIndex",Convert.ToInt32(Row["page"].ToString())),//当前页数 
                    new SqlParameter("@PageSize",Convert.ToInt32(Row["rows"].ToString()))};//每页显示行数

            // The procedure runs on the private connection and its result set is named
            // "RetDataSet". ToEasyUiGrid then turns the whole DataSet into grid JSON.
            DbHelperSQLP Dt = new DbHelperSQLP(PubConstant.PrivateConnectionString);

            //返回第一个结果集
            DataSet ds = Dt.RunProcedureEQ("Proc_Cp_SafeTaskStatistics_TaskLevel", Pars, "RetDataSet");
            string EfGridJson = JSONHelper.ToEasyUiGrid(ds);
            return EfGridJson;
        }

        #region 计划模板

        /// <summary>
        /// 审核计划模板
        /// </summary>
        public string ExaminePlanTemplateById_Safe(DataRow Row)
        {
            // The record is loaded into the shared model field, so the later Update writes back
            // the same object that was read here.
            M_Plan_Safe = B_Plan_Safe.GetModel(Row["PlanId"].ToString());
            // PointNum is checked for 0 and also for null. Approval is refused and a non-empty
            // message is returned in place of the usual empty success string.
            if (M_Plan_Safe.PointNum == 0 || M_Plan_Safe.PointNum == null)
            {
                return "未添加点位，无法审核！";
            }
            // IsAuditing takes three values in this code: 0 when a template is saved, 1 here on
            // approval, and 2 when approval is revoked.
            M_Plan_Safe.IsAuditing = 1;
            M_Plan_Safe.AuditingRemark = Row["AuditingRemark"].ToString();
            B_Plan_Safe.Update(M_Plan_Safe);
            return "";
        }

        /// <summary>
        /// 撤销审核计划模板
        /// </summary>
        public string ExaminePlanTemplateByIdBack_Safe(DataRow Row)
        {
            M_Plan_Safe = B_Plan_Safe.GetModel(Row["PlanId"].ToString());
            // Revoking needs no point check. It stores state 2 and replaces the remark with the
            // new text.
            M_Plan_Safe.IsAuditing = 2;
            M_Plan_Safe.AuditingRemark = Row["AuditingRemark"].ToString();
            B_Plan_Safe.Update(M_Plan_Safe);
            return "";
        }

        /// <summary>
        /// 删除计划模板
        /// </summary>
        public string DelPlanTemplateList_Safe(DataRow Row)
        {
            // This is a soft delete that keys on the "Id" column, not "PlanId". The listing
            // filters on ISNULL(IsDelete,0)=0, so a deleted template drops out of
            // GetPlanTemplateList_Safe while its row stays in the table.
            M_Plan_Safe = B_Plan_Safe.GetModel(AppGlobal.ChkStr(Row["Id"].ToString()));
            M_Plan_Safe.IsDelete = 1;
            M_Plan_Safe.DelTime = System.DateTime.Now;
            M_Plan_Safe.DelUserCode = bp.LoginUserCode;
            B_Plan_Safe.Update(M_Plan_Safe);
            return "";
        }

        /// <summary>
        /// 启用计划模板
        /// </summary>
        public string EnablePlanTemplateById_Safe(DataRow Row)
        {
            M_Plan_Safe = B_Plan_Safe.GetModel(Row["PlanId"].ToString());
            // Subtracting from 1 flips the flag: 1 becomes 0 and 0 becomes 1. Any other stored
            // value, such as 2, would become -1.
            M_Plan_Safe.IsEnable = 1 - M_Plan_Safe.IsEnable;
            B_Plan_Safe.Update(M_Plan_Safe);
            return "";
        }

        /// <summary>
        /// 计划模板树形菜单列表
        /// </summary>
        public string GetPlanTemplateList_Safe(DataRow Row)
        {
            // This empty grid is returned when no CommId is supplied. Any filters already built
            // are then discarded.
            string EfGridJson = "{\"total\":0,\"rows\":[]}";
            StringBuilder StrTmp = new StringBuilder();
            // Each condition begins with AND and has its quotes doubled, so a name like O'Hara is
            // embedded as O''Hara inside the SQL literal.
            StrTmp.Append(" AND ISNULL(IsDelete,0)=0");
            if (Row.Table.Columns.Contains("PlanName") && !string.IsNullOrEmpty(Row["PlanName"].ToString()))
            {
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

            // A project is required. Without CommId the method returns the empty grid and never
            // calls GetList.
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

            // Templates are paged from this view on the login connection, ordered by AddTime with
            // sort flag 1, and keyed by PlanId.
            string mainTable = "View_Tb_CP_Plan_Safe_Filter";
            DataSet DataTmp = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, StrTmp.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "AddTime", 1, mainTable, "PlanId");
            EfGridJson = JSONHelper.ToEasyUiGrid(DataTmp);
            return EfGridJson;
        }
        /// <summary>
        /// 保存计划模板信息
        /// </summary>
        public string SavePlanTemplate_Safe(DataRow Row)
        {
            string ResTable = "";
            // FillModel is called with the row and the shared model before the add/edit branch.
            // The branch then sets the fields the caller does not control.
            AppGlobal.FillModel(Row, M_Plan_Safe);
            // Only the exact value "add" creates a template. Any other CpOpType value is handled
            // as an edit of an existing PlanId.
            if (Row["CpOpType"].ToString() == "add")
            {
                // A new template gets a fresh GUID key, starts pending approval and enabled, and
                // records the creating user and time.
                M_Plan_Safe.PlanId = Guid.NewGuid().ToString();
                //重置审核状态为待审核
                M_Plan_Safe.IsAuditing = 0;
                //重置启用状态为启用
                M_Plan_Safe.IsEnable = 1;
                M_Plan_Safe.AddUserCode = bp.LoginUserCode;
                M_Plan_Safe.AddTime = System.DateTime.Now;

                B_Plan_Safe.Add(M_Plan_Safe);
            }
            else
            {
                //以下是为了不使MODEL字段值为NULL

                ELBELIA.Model.Cp.Tb_CP_Plan_Safe BackMode = new ELBELIA.Model.Cp.Tb_CP_Plan_Safe();
                // An edit reloads the stored record and copies back the point counts, percentage
                // and creation data, so the database values for these columns are kept whatever
                // the row carried. Setting IsAuditing to 0 means any edit returns an approved
                // template to pending.
                BackMode = B_Plan_Safe.GetModel(M_Plan_Safe.PlanId);
                //重置审核状态为待审核
                M_Plan_Safe.IsAuditing = 0;
                M_Plan_Safe.MustCheckPointNum = BackMode.MustCheckPointNum;
                M_Plan_Safe.OtherPointPercentage = BackMode.OtherPointPercentage;
                M_Plan_Safe.PointNum = BackMode.PointNum;
                M_Plan_Safe.AddUserCode = BackMode.AddUserCode;
                M_Plan_Safe.AddTime = BackMode.AddTime;
                M_Plan_Safe.IsAuditing = 0;
                B_Plan_Safe.Update(M_Plan_Safe);
            }
            // Points are regenerated by the procedure on every add, or on an edit when NeedClear
            // is "1". The || short-circuits on "add", so NeedClear is only read, and must only
            // exist, for edits.
            if (Row["CpOpType"].ToString() == "add" || Row["NeedClear"].ToString() == "1")
            {
                SqlParameter[] Pars = new System.Data.SqlClient.SqlParameter[]{
                    new SqlParameter("@PlanId",M_Plan_Safe.PlanId),
                    new SqlParameter("@UserCode",bp.LoginUserCode)
                };

                DbHelperSQLP Dt = new DbHelperSQLP(PubConstant.PrivateConnectionString);

                //返回第一个结果集
                DataTable ds = Dt.RunProcedureEQ("Proc_Cp_SavePlanPoint_Safe", Pars, "RetDataSet").Tables[0];

                // The first table from the procedure is returned as JSON. When no regeneration
                // runs, the result stays the empty string.
                ResTable = JSONHelper.FromDataTable(ds);
            }
            return ResTable;
        }

        /// <summary>
        /// 保存计划模板任务负责人
        /// </summary>
        public string SavePlanTaskUserEdit_Safe(DataRow Row)
        {
            // One statement reassigns the task role and user on many templates at once. Id holds a
            // string of PlanIds, and CHARINDEX(PlanId, Id)>0 keeps each template whose PlanId
            // occurs inside it; for example, "a,b" updates plans a and b. The returned DataSet is
            // not used.
            string SQLStr = "UPDATE dbo.Tb_CP_Plan_Safe SET TaskRoleCode='" + Row["NewTaskRoleCode"].ToString().Replace("'", "''") + "',TaskRoleName='" + Row["NewTaskRoleName"].ToString().Replace("'", "''") + "',TaskUserCode='" + Row["NewTaskUserCode"].ToString().Replace("'", "''") + "',TaskUserName='" + Row["NewTaskUserName"].ToString().Replace("'", "''") + "' WHERE CHARINDEX(PlanId,'" + Row["Id"].ToString().Replace("'", "''") + "')>0";
            DbHelperSQLP DbLogin = new DbHelperSQLP(Bp.LoginSQLConnStr);
            DataSet DataTmpTb = DbLogin.Query(SQLStr);
            return "";

        }

        /// <summary>
        /// 刷新巡更计划点位
        /// </summary>
        public string RefreshPoint_Safe(DataRow Row)
        {
            // Runs the same point procedure as SavePlanTemplate_Safe for an existing PlanId,
            // without touching the template row itself.
            string ResTable = "";
            SqlParameter[] Pars = new System.Data.SqlClient.SqlParameter[]{
                    new SqlParameter("@PlanId",Row["PlanId"].ToString()),
                    new SqlParameter("@UserCode",bp.LoginUserCode)
                };

            DbHelperSQLP Dt = new DbHelperSQLP(PubConstant.PrivateConnectionString);

            //返回第一个结果集
            DataTable ds = Dt.RunProcedureEQ("Proc_Cp_SavePlanPoint_Safe", Pars, "RetDataSet").Tables[0];

            ResTable = JSONHelper.FromDataTable(ds);
            return ResTable;
        }

        /// <summary>
        /// 计划模板点位信息列表
        /// </summary>
        public string GetPlanTemplatePoint_Safe(DataRow Row)
        {
            // Without a PlanId no query runs, and an empty DataSet is passed to ToEasyUiGrid.
            StringBuilder strTmp = new StringBuilder();
            strTmp.Append(" AND ISNULL(IsDelete,0)=0 ");
            DataSet DataTmp = new DataSet();
            if (Row.Table.Columns.Contains("PlanId") && !string.IsNullOrEmpty(Row["PlanId"].ToString()))
            {
                strTmp.Append(" And PlanId = '" + Row["PlanId"].ToString().Replace("'", "''") + "'");
                if (Row.Table.Columns.Contains("SysPointId") && !string.IsNullOrEmpty(Row["SysPointId"].ToString()))
                {
                    // SysPointId here is a list. A point matches when its own id occurs anywhere
                    // in the supplied text.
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
                    // Professional and DType filter through two subqueries, from point to object
                    // to standard. They keep points linked to any standard whose Professional or
                    // DType value occurs within the supplied text.
                    strTmp.Append(" And SysPointId IN (SELECT SysPointId FROM dbo.Tb_CP_SysPointObject WHERE SysObjId IN (SELECT SysObjId FROM dbo.Tb_CP_SysStandard WHERE CHARINDEX(Professional,'" + Row["Professional"].ToString().Replace("'", "''") + "')>0)) ");
                }
                if (Row.Table.Columns.Contains("DType") && !string.IsNullOrEmpty(Row["DType"].ToString()))
                {
                    strTmp.Append(" And SysPointId IN (SELECT SysPointId FROM dbo.Tb_CP_SysPointObject WHERE SysObjId IN (SELECT SysObjId FROM dbo.Tb_CP_SysStandard WHERE CHARINDEX(DType,'" + Row["DType"].ToString().Replace("'", "''") + "')>0)) ");
                }
                string mainTable = "View_Tb_CP_PlanPoint_Safe_Filter";
                // Must-check points are listed first, then by Sort, then by addtime. Paging is
                // keyed on PlanPointId.
                DataTmp = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, strTmp.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "IsMustCheck desc,Sort asc,addtime", 1, mainTable, "PlanPointId");
            }
            string EfGridJson = JSONHelper.ToEasyUiGrid(DataTmp);
            return EfGridJson;
        }

        /// <summary>
        /// 删除计划模板点位信息
        /// </summary>
        public string DelPlanPoint_Safe(DataRow Row)
        {
            // Deletion of the listed Ids, and any follow-up on the plan, happens inside the
            // procedure. The method always returns an empty string.
            SqlParameter[] Pars = new System.Data.SqlClient.SqlParameter[]{
                    new SqlParameter("@Ids",Row["Ids"].ToString()),
                    new SqlParameter("@PlanId",Row["PlanId"].ToString()),
                    new SqlParameter("@UserCode",bp.LoginUserCode),
            };

            DbHelperSQLP Dt = new DbHelperSQLP(PubConstant.PrivateConnectionString);

            Dt.RunProcedure("Proc_Tb_CP_PlanDeletePoint_Safe", Pars, "ds");

            return "";
        }

        /// <summary>
        ///保存百分比
        /// </summary>
        private string SavePercentage_Safe(DataRow Row)
        {
            // Convert.ToDecimal parses with the current culture and throws on empty or non-numeric
            // text. Only OtherPointPercentage is changed before the Update.
            M_Plan_Safe = B_Plan_Safe.GetModel(Row["PlanId"].ToString());
            M_Plan_Safe.OtherPointPercentage = Convert.ToDecimal(Row["OtherPointPercentage"].ToString());
            B_Plan_Safe.Update(M_Plan_Safe);
            return "";
        }

        /// <summary>
        /// 将计划模板点位全部置为上岗
        /// </summary>
        public string SetPlanPointGo_Safe(DataRow Row)
        {
            // The Ids list and PlanId are passed to the procedure, which performs the status
            // change. No result is read back.
            SqlParameter[] Pars = new System.Data.SqlClient.SqlParameter[]{
                    new SqlParameter("@Ids",Row["Ids"].ToString()),
                    new SqlParameter("@PlanId",Row["PlanId"].ToString()),
                    new SqlParameter("@UserCode",bp.LoginUserCode)
            };

            DbHelperSQLP Dt = new DbHelperSQLP(PubConstant.PrivateConnectionString);

            Dt.RunProcedure("Proc_Tb_CP_SetPlanPointGo_Safe", Pars, "ds");
            return "";
        }
        /// <summary>
        /// 排序
        /// </summary>
        public string SetSortGo_Safe(DataRow Row)
        {
            string sJson = Row["Json"].ToString();
            // The client's JSON array becomes a DataTable that is sent as the table-valued
            // parameter @dt. Its columns must match what the procedure expects.
            DataTable dt = JSONHelper.JsonToDataTable(sJson);
            SqlParameter[] Pars = new System.Data.SqlClient.SqlParameter[]{
                    new SqlParameter("@dt",dt),
                    new SqlParameter("@PlanId",Row["PlanId"].ToString()),
                    new SqlParameter("@UserCode",bp.LoginUserCode)
            };

            DbHelperSQLP Dt = new DbHelperSQLP(PubConstant.PrivateConnectionString);

            //返回第一个结果集
            string Res = Dt.RunProcedure("Proc_CP_SetSortGo_Safe", Pars, "ds").Tables[0].Rows[0][0].ToString();
            return Res;
        }

        /// <summary>
        /// 根据ID查百分比
        /// </summary>
        public string GetOtherPointPercentageByPlanId_Safe(DataRow Row)
        {
            // Reads one plan's percentage directly. If no plan has that PlanId, Rows[0] throws; a
            // NULL percentage comes back as an empty string through DBNull.ToString.
            string SQLStr = "SELECT Top 1 OtherPointPercentage FROM dbo.Tb_CP_Plan_Safe WHERE PlanId='" + Row["PlanId"].ToString().Replace("'", "''") + "'";
            DbHelperSQLP DbLogin = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            string Res = DbLogin.Query(SQLStr).Tables[0].Rows[0][0].ToString();

            return Res;
        }
        #endregion
        #region 点位计划任务生成
        /// <summary>
        /// 获取计划模板列表【点位计划任务生成】
        /// </summary>
        public string GetPlanTemplateList_GenerationTask_Safe(DataRow Row)
        {
            // Every filter column must be present in the row, since each one is read without a
            // Contains check. Values are trimmed before being sent to the procedure together with
            // the current user's code.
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
            DataSet ds = Dt.RunProcedureEQ("Proc_Cp_GetPlanTemplateList_GenerationTask_Safe", Pars, "RetDataSet");
            string EfGridJson = JSONHelper.ToEasyUiGrid(ds);
            return EfGridJson;
        }
        #endregion

        /// <summary>
        /// 获取路线
        /// </summary>
        public string GetPlanRoute_Safe(DataRow Row)
        {

            // The route is the names of the plan's must-check points, in Sort order, read from the
            // private connection.
            string SQLStr = "SELECT PointName FROM dbo.View_Tb_CP_PlanPoint_Safe_Filter WHERE PlanId='" + Row["PlanId"].ToString().Replace("'", "''") + "' AND ISNULL(IsMustCheck,0)=1 ORDER BY Sort";
            DbHelperSQLP DbLogin = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            DataTable Res = DbLogin.Query(SQLStr).Tables[0];

            string Ts = JSONHelper.FromDataTable(Res);

            return Ts;
        }


        /// <summary>
        /// 巡更计划任务任务主表列表
        /// </summary>
        private string GetCpPlanTaskList_Patrol(DataRow Row)
        {
            // Soft-deleted tasks are excluded before any other condition is added.
            string strTmp = " AND ISNULL(ISDELETE,0)=0";//为去除已经删除过的
            //加入参数
            string[,] searchFields = new string[,] {
                { "CommId","="} ,{ "TaskType","="} ,{ "TaskSource","="} ,{ "TaskNO","like"},
                { "TaskLevelId","="} , { "TaskRoleName","like"} , { "TaskUserName","like"}, 
                { "StartBeginTime","datetime>="} , { "EndBeginTime","datetime<="}, { "StartEndTime","datetime>="}, { "EndEndTime","datetime<="}, 
                { "StartDidBeginTime","datetime>="} , { "EndDidBeginTime","datetime<="},
                { "StartDidEndTime","datetime>="}, { "EndDidEndTime","datetime<="}, 
                { "PlanState","num="}, {"PlanName","like" }, 
                { "FrequencyTitle","="} , { "IsClose","num="}, { "CloseReason","=" }
            };
            strTmp += Help.GetSqlParamSplicing(Row, searchFields);
            string mainTable = "View_Tb_CP_TaskPlanMaintenance_Patrol";
            if (Row.Table.Columns.Contains("Flag") && !string.IsNullOrEmpty(Row["Flag"].ToString()))
            {
                // Flag chooses one of three state filters. The first keeps open, unclosed tasks
                // whose EndTime is still ahead. The second keeps open, unclosed tasks whose
                // EndTime has passed. The third keeps tasks with PlanState 2.
                if (Row["Flag"].ToString() == "未完成")
                {
                    //只有主桌面需要此查询
                    if (Row.Table.Columns.Contains("isDesk") && !string.IsNullOrEmpty(Row["isDesk"].ToString()))
                    {
                        strTmp += " AND BeginTime <= getdate()";
                        strTmp += " AND TaskTypeName = '" + Row["typename"].ToString().Replace("'", "''") + "'";
                    }
                    // The cut-off is the web server's current time, formatted to match SQL style
                    // 120. A task whose EndTime equals that moment matches neither the > test here
                    // nor the < test of the expired branch.
                    strTmp += " AND ISNULL(PlanState,0) <> 2 AND EndTime > CONVERT(DATETIME,'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "',120) AND ISNULL(IsClose,0) <> 1";

                }
                if (Row["Flag"].ToString() == "已过期")
                {
                    strTmp += " AND ISNULL(PlanState,0) <> 2 AND EndTime < CONVERT(DATETIME,'" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "',120) AND ISNULL(IsClose,0) <> 1 ";
                }
                if (Row["Flag"].ToString() == "已完成")
                {
                    strTmp += " AND ISNULL(PlanState,0) = 2";
                }
            }

            // The level filter keeps a task only when its TaskLevelId occurs inside the string
            // returned by CanSeeTaskLevel.
            string DateTaskLevel = CanSeeTaskLevel();
            strTmp = strTmp + " and CHARINDEX(TaskLevelId,'" + DateTaskLevel + "')>0";

            DataSet DataTmp = new DataSet();
            if (Row.Table.Columns.Contains("CommId") && !string.IsNullOrEmpty(Row["CommId"].ToString()))
            {
                strTmp = strTmp + " AND CommId = '" + Row["CommId"].ToString().Replace("'", "''") + "'";
                // The project's own patrol database is chosen here. Without CommId, SQLConnStr
                // keeps whatever value the field already holds.
                SQLConnStr = bp.GetBurstConnection(Row["CommId"].ToString(), "PATROL", "Main");
            }
            // An empty connection string skips the query, and the caller gets grid JSON built from
            // an empty DataSet.
            if (!string.IsNullOrEmpty(SQLConnStr))
            {
                DataTmp = BaseGetData.GetList(SQLConnStr, out PageCount, out Counts, strTmp.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "BeginTime", 1, mainTable, "TaskId");
            }
            string EfGridJson = JSONHelper.ToEasyUiGrid(DataTmp);
            return EfGridJson;
        }

        /// <summary>
        /// 巡更计划任务任点位信息表
        /// </summary>
        private string GetCpPlanTaskPointList_Patrol(DataRow Row)
        {
            // A TaskId is required. Without it the empty grid is returned before any connection is
            // chosen.
            string strTmp = "";
            if (Row.Table.Columns.Contains("TaskId") && !string.IsNullOrEmpty(Row["TaskId"].ToString()))
            {
                strTmp = strTmp + " And TaskId = '" + Row["TaskId"].ToString().Replace("'", "''") + "'";
            }
            else
            {
                return "{\"total\":0,\"rows\":[]}";
            }

            if (Row.Table.Columns.Contains("CommId") && !string.IsNullOrEmpty(Row["CommId"].ToString()))
            {
                strTmp = strTmp + " AND CommId = '" + Row["CommId"].ToString().Replace("'", "''") + "'";
                SQLConnStr = bp.GetBurstConnection(Row["CommId"].ToString(), "PATROL", "Main");
            }
            if (Row.Table.Columns.Contains("PointCode") && !string.IsNullOrEmpty(Row["PointCode"].ToString()))
            {
                strTmp = strTmp + " And PointCode like '%" + Row["PointCode"].ToString().Replace("'", "''") + "%'";
            }
            if (Row.Table.Columns.Contains("PointName") && !string.IsNullOrEmpty(Row["PointName"].ToString()))
            {
                strTmp = strTmp + " And PointName like '%" + Row["PointName"].ToString().Replace("'", "''") + "%'";
            }
            if (Row.Table.Columns.Contains("IsScan") && !string.IsNullOrEmpty(Row["IsScan"].ToString()))
            {
                // IsScan "1" keeps points with a non-empty DidTime, meaning already scanned. Any
                // other non-empty value keeps points whose DidTime is null or empty.
                if (Row["IsScan"].ToString() == "1")
                    strTmp += " And isnull(DidTime,'') > ''";
                else
                    strTmp += " And isnull(DidTime,'') = ''";
            }
            if (Row.Table.Columns.Contains("PointState") && !string.IsNullOrEmpty(Row["PointState"].ToString()))
            {
                strTmp = strTmp + " And isnull(PointState,0) = '" + Row["PointState"].ToString().Replace("'", "''") + "'";
            }
            DataSet DataTmp = new DataSet();
            if (!string.IsNullOrEmpty(SQLConnStr))
            {
                // Scanned points are listed first, latest scan first, then must-check points, then
                // Sort. This is the only call here that passes 0 as the sort flag.
                DataTmp = BaseGetData.GetList(SQLConnStr, out PageCount, out Counts, strTmp.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "DidTime desc,IsMustCheck desc,sort", 0, "View_Tb_CP_TaskPointList_Patrol", "TaskPointId");
            }
            string EfGridJson = JSONHelper.ToEasyUiGrid(DataTmp);
            return EfGridJson;
        }

        /// <summary>
        /// 获取任务文件
        /// </summary>
        private string GetCpPlanTaskFilesList_Patrol(DataRow Row)
        {
            string strTmp = " AND ISNULL(IsDelete,0)=0 ";
            if (Row.Table.Columns.Contains("TaskId") && !string.IsNullOrEmpty(Row["TaskId"].ToString()))
            {
                strTmp = strTmp + " And TaskId = '" + Row["TaskId"].ToString().Replace("'", "''") + "'";
            }
            if (Row.Table.Columns.Contains("TaskPointId") && !string.IsNullOrEmpty(Row["TaskPointId"].ToString()))
            {
                strTmp = strTmp + " And TaskPointId = '" + Row["TaskPointId"].ToString().Replace("'", "''") + "'";
            }

            DataSet DataTmp = new DataSet();
            if (Row.Table.Columns.Contains("CommId") && !string.IsNullOrEmpty(Row["CommId"].ToString()))
            {
                strTmp = strTmp + " AND CommId = '" + Row["CommId"].ToString().Replace("'", "''") + "'";
                SQLConnStr = bp.GetBurstConnection(Row["CommId"].ToString(), "PATROL", "Main");
            }
            if (!string.IsNullOrEmpty(SQLConnStr))
            {
                // Files are ordered by PhotoTime and keyed by FileID. The filter includes
                // TaskPointId only when it is given, so a TaskId alone lists every file of the
                // task.
                DataTmp = BaseGetData.GetList(SQLConnStr, out PageCount, out Counts, strTmp.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "PhotoTime", 1, "Tb_CP_TaskFiles_Patrol", "FileID");
            }
            string EfGridJson = JSONHelper.ToEasyUiGrid(DataTmp);
            return EfGridJson;
        }

        /// <summary>
        /// 获取任务详情中公区的任务百分比列表
        /// </summary>
        private string GetTaskOtherPointPercentageList_PublicArea(DataRow Row)
        {
            // A local connection for the "CP" database is used here instead of the shared patrol
            // one. It stays empty when CommId is missing, yet GetList is still called whenever
            // TaskId is present.
            string CommConnStr = "";
            if (Row.Table.Columns.Contains("CommId") && !string.IsNullOrEmpty(Row["CommId"].ToString()))
            {
                CommConnStr = bp.GetBurstConnection(Row["CommId"].ToString(), "CP", "Main");
            }
            StringBuilder strTmp = new StringBuilder();
            DataSet DataTmp = new DataSet();
            if (Row.Table.Columns.Contains("TaskId") && !string.IsNullOrEmpty(Row["TaskId"].ToString()))
            {
                strTmp.Append(" And TaskId = '" + Row["TaskId"].ToString().Replace("'", "''") + "'");
                string mainTable = "View_Cp_TaskPointPercentage_PublicArea";
                // Page 1 with a page size of Int32.MaxValue returns every matching point in one
                // page, so "page" and "rows" are not read.
                DataTmp = BaseGetData.GetList(CommConnStr, out PageCount, out Counts, strTmp.ToString(), 1, Int32.MaxValue, "SysPointId", 1, mainTable, "SysPointId");
            }

            string EfGridJson = JSONHelper.ToEasyUiGrid(DataTmp);
            return EfGridJson;
        }
        /// <summary>
        /// 巡更任务上岗标准列表
        /// </summary>
        private string GetPlanTaskStandard_Patrol(DataRow Row)
        {
            // With neither TaskId nor TaskPointId, only the CommId condition limits the standards
            // listed.
            string strTmp = "";
            if (Row.Table.Columns.Contains("TaskId") && !string.IsNullOrEmpty(Row["TaskId"].ToString()))
            {
                strTmp = strTmp + " And TaskId = '" + Row["TaskId"].ToString().Replace("'", "''") + "'";
            }
            if (Row.Table.Columns.Contains("TaskPointId") && !string.IsNullOrEmpty(Row["TaskPointId"].ToString()))
            {
                strTmp = strTmp + " And TaskPointId = '" + Row["TaskPointId"].ToString().Replace("'", "''") + "'";
            }

            DataSet DataTmp = new DataSet();
            if (Row.Table.Columns.Contains("CommId") && !string.IsNullOrEmpty(Row["CommId"].ToString()))
            {
                strTmp = strTmp + " AND CommId = '" + Row["CommId"].ToString().Replace("'", "''") + "'";
                SQLConnStr = bp.GetBurstConnection(Row["CommId"].ToString(), "PATROL", "Main");
            }
            if (!string.IsNullOrEmpty(SQLConnStr))
            {
                DataTmp = BaseGetData.GetList(SQLConnStr, out PageCount, out Counts, strTmp.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "PointId", 1, "View_Tb_CP_TaskStandard_Patrol_List", "TsId");
            }
            string EfGridJson = JSONHelper.ToEasyUiGrid(DataTmp);
            return EfGridJson;
        }

        /// <summary>
        /// 删除任务文件
        /// </summary>
        private string DelCpFile_Patrol(DataRow Row)
        {
            // FileId is sent as a VarChar(50) parameter. intPageCount receives the procedure's out
            // value and is then ignored.
            SqlParameter[] spar = new SqlParameter[] { new SqlParameter("@FileId", SqlDbType.VarChar, 50) };
            spar[0].Value = Row["FileId"].ToString();
            int intPageCount;
            DataSet DataTmp = new DataSet();
            if (Row.Table.Columns.Contains("CommId") && !string.IsNullOrEmpty(Row["CommId"].ToString()))
            {
                // The delete runs only when a connection string is available, and the method
                // returns an empty string either way.
                SQLConnStr = bp.GetBurstConnection(Row["CommId"].ToString(), "PATROL", "Main");
            }
            if (!string.IsNullOrEmpty(SQLConnStr))
            {
                DbHelperSQLP Dt = new DbHelperSQLP(SQLConnStr);
                Dt.RunProcedure("Proc_Tb_CP_TaskFiles_Patrol_Delete", spar, out intPageCount);
            }
            return "";
        }

        /// <summary>
        /// Lists incidents for a task or task point, ordered by CommID then IncidentDate. Its out
        /// variables are declared inline, so the shared PageCount and Counts fields are not updated
        /// by this call.
        /// </summary>
        private string TaskPointIncident_Patrol(DataRow Row)
        {
            string strTmp = string.Empty;

            if (Row.Table.Columns.Contains("CommId") && !string.IsNullOrEmpty(Row["CommId"].ToString()))
            {
                strTmp = strTmp + " AND CommId = '" + Row["CommId"].ToString().Replace("'", "''") + "'";
                SQLConnStr = bp.GetBurstConnection(Row["CommId"].ToString(), "PATROL", "Main");
            }
            if (Row.Table.Columns.Contains("TaskId") && !string.IsNullOrEmpty(Row["TaskId"].ToString()))
            {
                strTmp = strTmp + " AND TaskId = '" + Row["TaskId"].ToString().Replace("'", "''") + "'";
            }
            if (Row.Table.Columns.Contains("TaskPointId") && !string.IsNullOrEmpty(Row["TaskPointId"].ToString()))
            {
                strTmp = strTmp + " AND TaskPointId = '" + Row["TaskPointId"].ToString().Replace("'", "''") + "'";
            }
            DataSet DataTmp = new DataSet();
            if (!string.IsNullOrEmpty(SQLConnStr))
            {
                DataTmp = BaseGetData.GetList(SQLConnStr, out int intPageCount, out int Counts, strTmp.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "CommID,IncidentDate", 1, "View_Tb_CP_TaskPointIncident_Patrol", "TaskIncidentId"); //获取数据的通用方法
            }
            string EfGridJson = JSONHelper.ToEasyUiGrid(DataTmp);
            return EfGridJson;
        }

        /// <summary>
        /// 获取巡更轨迹
        /// </summary>
        public string GetTaskRoute_PublicArea(DataRow Row)
        {
            // The read connection of the project's patrol database is used. CommId is required
            // here, with no Contains check.
            SQLConnStr = bp.GetBurstConnection(Row["CommId"].ToString(), "PATROL", "Read");

            // The first list gives the planned route: must-check points in Sort order, with who
            // scanned each one and when.
            string SQLStr = "SELECT TaskPointId,DidTime,DidUserName,PointName FROM dbo.View_Tb_CP_TaskPointList_Patrol WHERE TaskId='" + Row["TaskId"].ToString().Replace("'", "''") + "' AND ISNULL(IsMustCheck,0)=1 ORDER BY Sort";
            DbHelperSQLP DbLogin = new DbHelperSQLP(SQLConnStr);
            DataTable Res = DbLogin.Query(SQLStr).Tables[0];

            string Ts = JSONHelper.FromDataTable(Res);

            // The second list holds the same points in the order they were actually scanned.
            // Unscanned points get a far-future substitute date so they sort last, and Sort breaks
            // ties.
            SQLStr = "SELECT TaskPointId FROM dbo.View_Tb_CP_TaskPointList_Patrol WHERE TaskId='" + Row["TaskId"].ToString().Replace("'", "''") + "' AND ISNULL(IsMustCheck,0)=1 ORDER BY ISNULL(DidTime,'2099-12-31'),Sort";
            Res = DbLogin.Query(SQLStr).Tables[0];

            // The two JSON arrays are joined with "|", planned route first and scan order second.
            return Ts + "|" + JSONHelper.FromDataTable(Res);
        }
    }
}

/*
 * Serves the patrol plan template screens. Each public method takes one request DataRow and reads
 * named columns from it. It then either calls a stored procedure with SqlParameters, builds SQL
 * for a view or table, or loads, edits and saves the shared M_Plan_Patrol model. Results come back
 * as EasyUI grid JSON, row JSON, a single scalar as text, or an empty string. Paged lists read the
 * row's page and rows columns and report totals through the PageCount and Counts out arguments.
 * Caller text placed inside quoted SQL literals first passes through EscapeSqlLiteral.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using ELBELIA.DBUtility;
using System.Data.SqlClient;
using ELBELIA.BLL;
using ELBELIA.BLL.Cp;
using ELBELIA.Model.Cp;
using System.Linq.Expressions;
using System.Data.Common;
using System.Data.SqlTypes;
using System.Web;
using System.Web.UI;
using ELBELIA.Model;

namespace Libraries
{
public partial class CpComPatrols : PubInfo
{

    /// <summary>
    /// Doubles every single quote so the text can sit between single quotes in a T-SQL literal, and
    /// turns null into an empty string; for example O'Neil becomes O''Neil.
    /// </summary>
    private static string EscapeSqlLiteral(string value)
    {
        return value == null ? "" : value.Replace("'", "''");
    }

    #region 工程统计

    /// <summary>
    /// 统计系统点位问题统计数量
    /// </summary>
    public string PatrolsProblemStatistics_SysPoint(DataRow Row)
    {
        // Both bounds default to the call time, so a row with neither BeginTime nor EndTime asks
        // for a range of almost zero length.
        DateTime startTime = DateTime.Now;
        DateTime endTime = DateTime.Now;

        if (Row.Table.Columns.Contains("BeginTime") && !string.IsNullOrEmpty(Row["BeginTime"].ToString()))
        {
            // DateTime.Parse throws FormatException on text it cannot read, so a malformed date
            // fails the whole call instead of falling back to the default.
            startTime = DateTime.Parse(Row["BeginTime"].ToString());
        }
        if (Row.Table.Columns.Contains("EndTime") && !string.IsNullOrEmpty(Row["EndTime"].ToString()))
        {
            // One day is added so a date-only end covers the whole chosen day: an end of day D
            // becomes midnight at the start of D+1.
            endTime = DateTime.Parse(Row["EndTime"].ToString()).AddDays(1);
        }

        // CommId, TypeId, LevelId, page and rows must all be columns of the row, because the
        // DataRow indexer throws ArgumentException for a missing column; page and rows must also
        // be numeric text, or Convert.ToInt32 throws.
        SqlParameter[] spRZLBan =
        {
            new SqlParameter("@CommId",Row["CommId"].ToString().Trim()),
            new SqlParameter("@TypeId",Row["TypeId"].ToString().Trim()),
            new SqlParameter("@LevelId",Row["LevelId"].ToString().Trim()),
            new SqlParameter("@BeginTime",startTime),
            new SqlParameter("@EndTime",endTime),
            new SqlParameter("@PageIndex",Convert.ToInt32( Row["page"].ToString())),
            new SqlParameter("@PageSize",Convert.ToInt32(Row["rows"].ToString())) 
        };
        // RunProcedureEQ returns a DataSet, which ToEasyUiGrid turns into the grid JSON sent back
        // unchanged.
        DataSet ds = new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedureEQ("Proc_Cp_PatrolsProblemStatistics_SysPoint", spRZLBan, "RetDataSet");
        string JsonStr = JSONHelper.ToEasyUiGrid(ds);
        return JsonStr;
    }

    #endregion

    #region 巡查管理

    /// <summary>
    /// 审批巡查计划模板
    /// </summary>
    public string ExaminePlanTemplateById_Patrol(DataRow Row)
    {
        // The loaded model stays in the shared field and is used both for the approval check and
        // for the update below.
        M_Plan_Patrol = B_Plan_Patrol.GetModel(Row["PlanId"].ToString());
        SqlParameter[] spRZLBan =
        {
            new SqlParameter("@PlanId",M_Plan_Patrol.PlanId)     
        };

        // The first cell of the first returned row is the procedure's reply. Empty or whitespace
        // means the plan may be approved; any other text is returned as is and the plan is left
        // untouched. A result with no rows makes Rows[0] throw.
        string temp = new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedureEQ("Proc_Cp_CanExaminePlanTemplateById_Patrol", spRZLBan, "RetDataSet").Tables[0].Rows[0][0].ToString();

        if (string.IsNullOrWhiteSpace(temp))
        {
            // IsAuditing 1 marks approval, 2 marks rejection in the method below, and 0 is written
            // on every add and edit in SavePlanTemplate_Patrol, so any edit returns a plan to
            // unreviewed.
            M_Plan_Patrol.IsAuditing = 1;
            M_Plan_Patrol.AuditingRemark = Row["AuditingRemark"].ToString();
            B_Plan_Patrol.Update(M_Plan_Patrol);
        }
        return temp;
    }

    /// <summary>
    /// 驳回巡查计划模板
    /// </summary>
    public string ExaminePlanTemplateByIdBack_Patrol(DataRow Row)
    {
        M_Plan_Patrol = B_Plan_Patrol.GetModel(Row["PlanId"].ToString());
        // Rejection skips the approval-check procedure and always succeeds, returning an empty
        // string.
        M_Plan_Patrol.IsAuditing = 2;
        M_Plan_Patrol.AuditingRemark = Row["AuditingRemark"].ToString();
        B_Plan_Patrol.Update(M_Plan_Patrol);
        return "";
    }

    /// <summary>
    /// 删除巡查计划模板
    /// </summary>
    public string DelPlanTemplateList_Patrol(DataRow Row)
    {
        // This method reads the Id column, not PlanId, and passes it through AppGlobal.ChkStr
        // before the lookup.
        M_Plan_Patrol = B_Plan_Patrol.GetModel(AppGlobal.ChkStr( Row["Id"].ToString()));
        // The delete is soft: the row stays with IsDelete set to 1 plus the time and user.
        // GetPlanTemplateList_Patrol filters on ISNULL(IsDelete,0)=0, so the plan disappears from
        // that list.
        M_Plan_Patrol.IsDelete = 1;
        M_Plan_Patrol.DelTime = DateTime.Now;
        M_Plan_Patrol.DelUserCode = bp.LoginUserCode;
        B_Plan_Patrol.Update(M_Plan_Patrol);
        return "";
    }

    /// <summary>
    /// 停用/启用巡查计划模板
    /// </summary>
    public string EnablePlanTemplateById_Patrol(DataRow Row)
    {
        M_Plan_Patrol = B_Plan_Patrol.GetModel(Row["PlanId"].ToString());
        // 1 minus the current value flips the flag: enabled 1 becomes 0, and disabled 0 becomes 1.
        M_Plan_Patrol.IsEnable = (1-M_Plan_Patrol.IsEnable);
        B_Plan_Patrol.Update(M_Plan_Patrol);
        return "";
    }

    /// <summary>
    /// 取得巡查计划模板列表Json
    /// </summary>
    public string GetPlanTemplateList_Patrol(DataRow Row)
    {
        //默认返回数据
        string result = "{\"total\":0,\"rows\":[]}";
        //拼接查询语句
        System.Text.StringBuilder sb = new System.Text.StringBuilder();
        // Every fragment starts with AND, so the built string is a chain of extra conditions;
        // soft-deleted plans are excluded before any optional filter.
        sb.Append(" AND ISNULL(IsDelete,0)=0");
        if (Row.Table.Columns.Contains("PlanName") && !string.IsNullOrEmpty(Row["PlanName"].ToString()))
        {
            // LIKE with % on both sides matches the name anywhere in PlanName. Only quotes are
            // escaped, so % or _ typed by the user still act as wildcards.
            sb.Append(" And PlanName like '%" + EscapeSqlLiteral(Row["PlanName"].ToString()) + "%'");
        }
        if (Row.Table.Columns.Contains("RoleName") && !string.IsNullOrEmpty(Row["RoleName"].ToString()))
        {
            // The RoleName input filters the TaskRoleName column.
            sb.Append(" And TaskRoleName like '%" + EscapeSqlLiteral(Row["RoleName"].ToString()) + "%'");
        }
        if (Row.Table.Columns.Contains("LevelId") && !string.IsNullOrEmpty(Row["LevelId"].ToString()))
        {
            sb.Append(" and LevelId = '" + EscapeSqlLiteral(Row["LevelId"].ToString()) + "'");
        }
        if (Row.Table.Columns.Contains("FrequencyTitle") && !string.IsNullOrEmpty(Row["FrequencyTitle"].ToString()))
        {
            sb.Append(" And FrequencyTitle like '%" + EscapeSqlLiteral(Row["FrequencyTitle"].ToString()) + "%'");
        }
        if (Row.Table.Columns.Contains("PlanId") && !string.IsNullOrEmpty(Row["PlanId"].ToString()))
        {
            sb.Append(" and PlanId = '" + EscapeSqlLiteral(Row["PlanId"].ToString()) + "'");
        }
        if (Row.Table.Columns.Contains("IsEnable") && !string.IsNullOrEmpty(Row["IsEnable"].ToString()))
        {
            sb.Append(" and IsEnable = '" + EscapeSqlLiteral(Row["IsEnable"].ToString()) + "'");
        }
        if (Row.Table.Columns.Contains("IsAuditing") && !string.IsNullOrEmpty(Row["IsAuditing"].ToString()))
        {
            sb.Append(" and IsAuditing = '" + EscapeSqlLiteral(Row["IsAuditing"].ToString()) + "'");
        }

        // CommId is required. Without it the method returns the empty default before any query,
        // even when other filters were given.
        if (Row.Table.Columns.Contains("CommId") && !string.IsNullOrEmpty(Row["CommId"].ToString()))
        {
            sb.Append(" and CommId = '" + EscapeSqlLiteral(Row["CommId"].ToString()) + "'");
        }
        else
        {
            return result;
        }

        if (Row.Table.Columns.Contains("PlanId") && !string.IsNullOrEmpty(Row["PlanId"].ToString()))
        {
            sb.Append(" and PlanId = '" + EscapeSqlLiteral(Row["PlanId"].ToString()) + "'");
        }

        string viewName = "View_Tb_CP_Plan_Patrol_Filter";
        // Sorting by IsEnable desc lists enabled plans (1) before disabled ones (0), then by
        // AddTime. Page and size come from the row's page and rows.
        DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, sb.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "IsEnable desc,AddTime", 1, viewName, "PlanId");
        result = JSONHelper.ToEasyUiGrid(ds);
        return result;
    }

    #endregion

    #region 巡查计划模板

    /// <summary>
    /// 新增修改巡查计划模板
    /// </summary>
    public string SavePlanTemplate_Patrol(DataRow Row)
    {
        //如果巡查类型是公区巡查且新增或者NeedClear==1,则自动生成巡查点位
        string result = "";
        // FillModel copies the row's columns onto the shared model first, so on edit the PlanId
        // looked up below comes from the request row.
        AppGlobal.FillModel(Row, M_Plan_Patrol);
        if (Row["CpOpType"].ToString() == "add")
        {
            // A new plan gets a fresh Guid id, starts unreviewed (0) and enabled (1), and records
            // the creator and creation time.
            M_Plan_Patrol.PlanId = Guid.NewGuid().ToString();
            M_Plan_Patrol.IsAuditing = 0;
            M_Plan_Patrol.IsEnable = 1;
            M_Plan_Patrol.AddUserCode = bp.LoginUserCode;
            M_Plan_Patrol.AddTime = DateTime.Now;
            B_Plan_Patrol.Add(M_Plan_Patrol);
        }
        else
        {
            ELBELIA.Model.Cp.Tb_CP_Plan_Patrol model = new ELBELIA.Model.Cp.Tb_CP_Plan_Patrol();
            // The stored copy supplies the creator, the creation time, and the room-state,
            // must-check, point-count, percentage, check-type and dual-list settings. Any values
            // FillModel took from the row for these fields are replaced by the saved ones.
            model = B_Plan_Patrol.GetModel(M_Plan_Patrol.PlanId);
            M_Plan_Patrol.IsAuditing = 0;
            M_Plan_Patrol.AddUserCode = model.AddUserCode;
            M_Plan_Patrol.AddTime = model.AddTime;
            M_Plan_Patrol.RoomState = model.RoomState;
            M_Plan_Patrol.IsMustCheck = model.IsMustCheck;
            M_Plan_Patrol.MustCheckPointNum = model.MustCheckPointNum;
            M_Plan_Patrol.OtherPointPercentage = model.OtherPointPercentage;
            M_Plan_Patrol.PointNum = model.PointNum;
            M_Plan_Patrol.CheckType = model.CheckType;
            M_Plan_Patrol.DListRange = model.DListRange;
            M_Plan_Patrol.DualListValue = model.DualListValue;
            M_Plan_Patrol.IsAuditing = 0;
            B_Plan_Patrol.Update(M_Plan_Patrol);


        }
        // There are three outcomes. A public-area plan that is new, or whose row has NeedClear 1,
        // returns the point procedure's table as JSON. Any other plan type returns one row with
        // PointNum 0 and its PlanId. A public-area edit without NeedClear 1 returns an empty
        // string.
        if (Row["TypeName"].ToString() == "公区巡查" && (Row["CpOpType"].ToString() == "add" || Row["NeedClear"].ToString() == "1"))
        {
            SqlParameter[] spRZLBan =
            {
                new SqlParameter("@PlanId",M_Plan_Patrol.PlanId),
                new SqlParameter("@UserCode",bp.LoginUserCode)
            };
            DataTable RunproDt = new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedureEQ("Proc_Cp_SavePlanPoint_PublicArea", spRZLBan, "RetDataSet").Tables[0];
            result = JSONHelper.FromDataTable(RunproDt);
        }
        else if (Row["TypeName"].ToString() != "公区巡查")
        {
            result = "[{\"PointNum\":0,\"PlanId\":\"" + M_Plan_Patrol.PlanId + "\"}]";
        }
        return result;
    }

    /// <summary>
    /// 変更任务责任人
    /// </summary>
    public string SavePlanTaskUserEdit_Patrol(DataRow Row)
    {
        // CHARINDEX(PlanId, Id)>0 updates every plan whose PlanId occurs inside the row's Id text,
        // so one call can reassign several plans whose ids are joined in that string.
        string strSql = "UPDATE dbo.Tb_CP_Plan_Patrol SET TaskRoleCode='" + EscapeSqlLiteral(Row["NewTaskRoleCode"].ToString()) + "',TaskRoleName='" + EscapeSqlLiteral(Row["NewTaskRoleName"].ToString()) + "',TaskUserCode='" + EscapeSqlLiteral(Row["NewTaskUserCode"].ToString()) + "',TaskUserName='" + EscapeSqlLiteral(Row["NewTaskUserName"].ToString()) + "' WHERE CHARINDEX(PlanId,'" + EscapeSqlLiteral(Row["Id"].ToString()) + "')>0";
        new DbHelperSQLP(Bp.LoginSQLConnStr).Query(strSql);
        return "";
    }


    #region 巡查计划点位
    /// <summary>
    /// 保存巡查点位概率
    /// </summary>
    private string SavePercentage_Patrol(DataRow Row)
    {
        // The JSON array becomes a DataTable that SqlClient sends as a table-valued parameter. Its
        // columns must match the table type that @dt declares in the procedure.
        string Json = Row["Json"].ToString();
        DataTable dt = JSONHelper.JsonToDataTable(Json);
        SqlParameter[] spRZLBan =
        {
            new SqlParameter("@dt",dt),
            new SqlParameter("@PlanId",Row["PlanId"].ToString()),
            new SqlParameter("@UserCode",bp.LoginUserCode),
        };
        DataSet ds = new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_CP_SavePercentage_PublicArea", spRZLBan, "ds");
        return "";
    }

    /// <summary>
    /// 重置计划点位
    /// </summary>
    public string RefreshPoint_PublicArea(DataRow Row)
    {
        var result = "";
        SqlParameter[] spRZLBan =
        {
            new SqlParameter("@PlanId", Row["PlanId"].ToString()),
            new SqlParameter("@UserCode",bp.LoginUserCode)
        };
        // This runs the same procedure SavePlanTemplate_Patrol uses for new public-area plans, so
        // points can be regenerated on demand for an existing plan.
        DataTable dtbl = new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedureEQ("Proc_Cp_SavePlanPoint_PublicArea", spRZLBan, "RetDataSet").Tables[0];
        result = JSONHelper.FromDataTable(dtbl);
        return result;
    }

    /// <summary>
    /// 获取巡查计划点位列表
    /// </summary>
    public string GetPlanTemplatePoint_PublicArea(DataRow Row)
    {
        System.Text.StringBuilder sb = new System.Text.StringBuilder();
        // The trailing space keeps the next appended fragment from running into this one.
        sb.Append(" AND ISNULL(IsDelete,0)=0 ");
        DataSet ds = new DataSet();
        // Without a PlanId no query runs, and the empty DataSet goes to ToEasyUiGrid; the method
        // never lists points across all plans.
        if (Row.Table.Columns.Contains("PlanId") && !string.IsNullOrEmpty(Row["PlanId"].ToString()))
        {
            sb.Append(" And PlanId = '" + EscapeSqlLiteral(Row["PlanId"].ToString()) + "'");
            if (Row.Table.Columns.Contains("SysPointId") && !string.IsNullOrEmpty(Row["SysPointId"].ToString()))
            {
                // This keeps points whose SysPointId appears anywhere inside the supplied text, so
                // one value can carry several ids.
                sb.Append(" And CHARINDEX(SysPointId,'" + EscapeSqlLiteral(Row["SysPointId"].ToString()) + "')>0");
            }
            if (Row.Table.Columns.Contains("PointCode") && !string.IsNullOrEmpty(Row["PointCode"].ToString()))
            {
                sb.Append(" And PointCode like '%" + EscapeSqlLiteral(Row["PointCode"].ToString()) + "%'");
            }
            if (Row.Table.Columns.Contains("PointName") && !string.IsNullOrEmpty(Row["PointName"].ToString()))
            {
                sb.Append(" And PointName like '%" + EscapeSqlLiteral(Row["PointName"].ToString()) + "%'");
            }
            if (Row.Table.Columns.Contains("TaskType") && !string.IsNullOrEmpty(Row["TaskType"].ToString()))
            {
                sb.Append(" And TaskType = '" + EscapeSqlLiteral(Row["TaskType"].ToString()) + "'");
            }
            if (Row.Table.Columns.Contains("Professional") && !string.IsNullOrEmpty(Row["Professional"].ToString()))
            {
                // This is a two-step lookup. It finds standards whose Professional value occurs in
                // the input text, takes their SysObjId, then keeps plan points linked to those
                // objects through Tb_CP_SysPointObject.
                sb.Append(" And SysPointId IN (SELECT SysPointId FROM dbo.Tb_CP_SysPointObject WHERE SysObjId IN (SELECT SysObjId FROM dbo.Tb_CP_SysStandard WHERE CHARINDEX(Professional,'" + EscapeSqlLiteral(Row["Professional"].ToString()) + "')>0)) ");
            }
            if (Row.Table.Columns.Contains("DType") && !string.IsNullOrEmpty(Row["DType"].ToString()))
            {
                // This is the same two-step lookup as the Professional filter, matching on the
                // standard's DType instead.
                sb.Append(" And SysPointId IN (SELECT SysPointId FROM dbo.Tb_CP_SysPointObject WHERE SysObjId IN (SELECT SysObjId FROM dbo.Tb_CP_SysStandard WHERE CHARINDEX(DType,'" + EscapeSqlLiteral(Row["DType"].ToString()) + "')>0)) ");
            }

            string viewName = "View_Tb_CP_PlanPoint_PublicArea_Filter";
            // Must-check points sort first, then by Sort and by addtime, matching the order
            // GetPlanRoute_PublicArea uses for the route.
            ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, sb.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "IsMustCheck desc,Sort asc,addtime", 1, viewName, "PlanPointId");

        }
        string JsonStr = JSONHelper.ToEasyUiGrid(ds);
        return JsonStr;
    }

    /// <summary>
    /// 删除巡查计划点位
    /// </summary>
    public string DelPlanPoint_PublicArea(DataRow Row)
    {
        // Ids goes to the procedure as one string; the procedure alone decides how the ids in it
        // are separated.
        SqlParameter[] spRZLBan =
        {
            new SqlParameter("@Ids",Row["Ids"].ToString()),
            new SqlParameter("@PlanId",Row["PlanId"].ToString()),
            new SqlParameter("@UserCode",bp.LoginUserCode),
        };
        DataSet ds = new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_Tb_CP_PlanDeletePoint_PublicArea", spRZLBan, "ds");
        return "";
    }

    /// <summary>
    /// 设置巡查计划点位前往
    /// </summary>
    public string SetPlanPointGo_PublicArea(DataRow Row)
    {
        SqlParameter[] spRZLBan =
        {
            new SqlParameter("@Ids",Row["Ids"].ToString()),
            new SqlParameter("@PlanId",Row["PlanId"].ToString()),
            new SqlParameter("@UserCode",bp.LoginUserCode),
        };
        DataSet ds = new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_Tb_CP_SetPlanPointGo_PublicArea", spRZLBan, "ds");
        return "";
    }

    /// <summary>
    /// 巡查计划点位排序调整
    /// </summary>
    public string SetSortGo_PublicArea(DataRow Row)
    {
        string Json = Row["Json"].ToString();
        // As in SavePercentage_Patrol, the JSON rows travel as a table-valued parameter, so their
        // columns must match the procedure's table type.
        DataTable dt = JSONHelper.JsonToDataTable(Json);
        SqlParameter[] spRZLBan =
        {
            new SqlParameter("@dt",dt),
            new SqlParameter("@PlanId",Row["PlanId"].ToString()),
            new SqlParameter("@UserCode",bp.LoginUserCode),
        };
        var result = "";
        // The first cell of the first table is returned as text. A procedure that returns no rows
        // makes Rows[0] throw.
        result = new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_CP_SetSortGo_PublicArea", spRZLBan, "ds").Tables[0].Rows[0][0].ToString();
        return result;
    }

    /// <summary>
    /// 获取兜底点位概率
    /// </summary>
    public string GetOtherPointPercentageByPlanId_PublicArea(DataRow Row)
    {
        // This returns the stored fallback percentage for one plan. A database NULL becomes an
        // empty string, and an unknown PlanId leaves no row, so Rows[0] throws.
        string strSql = "SELECT Top 1 OtherPointPercentage FROM dbo.Tb_CP_Plan_Patrol WHERE PlanId='" + EscapeSqlLiteral(Row["PlanId"].ToString()) + "'";
        var result = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query(strSql).Tables[0].Rows[0][0].ToString();
        return result;
    }
    #endregion

    #region 巡查
    /// <summary>
    /// 巡查模板列表获取（任务生成专用）
    /// </summary>
    public string GetPlanTemplateList_GenerationTask_Patrol(DataRow Row)
    {
        // Every filter is sent even when empty, after Trim. Each of these columns must exist in
        // the row, or the indexer throws.
        SqlParameter[] spRZLBan =
        {
            new SqlParameter("@CommId",Row["CommId"].ToString().Trim()),
            new SqlParameter("@PlanName",Row["PlanName"].ToString().Trim()),
            new SqlParameter("@TaskRoleCode",Row["TaskRoleCode"].ToString().Trim()),
            new SqlParameter("@LevelId",Row["LevelId"].ToString().Trim()),
            new SqlParameter("@UserCode", bp.LoginUserCode),
            new SqlParameter("@PageIndex",Convert.ToInt32( Row["page"].ToString())),
            new SqlParameter("@PageSize",Convert.ToInt32(Row["rows"].ToString()))
        };
        DataSet ds = new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedureEQ("Proc_Cp_GetPlanTemplateList_GenerationTask_Patrol", spRZLBan, "RetDataSet");
        string JsonStr = JSONHelper.ToEasyUiGrid(ds);
        return JsonStr;
    }

    /// <summary>
    /// 获取巡查路线
    /// </summary>
    public string GetPlanRoute_PublicArea(DataRow Row)
    {
        // The route is the plan's must-check points in Sort order, with PointName as the only
        // returned column. Points with a NULL IsMustCheck count as not must-check and are left
        // out.
        string strSql = "SELECT PointName FROM dbo.View_Tb_CP_PlanPoint_PublicArea_Filter WHERE PlanId='" + EscapeSqlLiteral(Row["PlanId"].ToString()) + "' AND ISNULL(IsMustCheck,0)=1 ORDER BY Sort";
        DataTable dt = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query(strSql).Tables[0];
        var result = JSONHelper.FromDataTable(dt);
        return result;
    }
    #endregion 巡查
    #endregion 巡查计划模板

    #region 基于频率的巡查概率列表
    /// <summary>
    /// 重新加载兜底点位概率
    /// </summary>
    public string ReloadOtherPointPercentage_PublicArea(DataRow Row)
    {
        // The "0" default is always overwritten by the procedure's first cell, or the call throws.
        var result = "0";
        SqlParameter[] spRZLBan =
        {
            new SqlParameter("@PlanId", Row["PlanId"].ToString()),
        };
        result = new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedure("Proc_CP_ReloadOtherPointPercentage_PublicArea", spRZLBan, "ds").Tables[0].Rows[0][0].ToString();
        return result;
    }

    /// <summary>
    /// 频率列表Json
    /// </summary>
    public string PlanPointPercentageList_PublicArea(DataRow Row)
    {
        var result = "";

        System.Text.StringBuilder sb = new System.Text.StringBuilder();
        // Only rows with PointNum above zero are listed.
        sb.Append(" AND PointNum>0");
        DataSet ds = new DataSet();
        if (Row.Table.Columns.Contains("PlanId") && !string.IsNullOrEmpty(Row["PlanId"].ToString()))
        {
            sb.Append(" And PlanId = '" + EscapeSqlLiteral(Row["PlanId"].ToString()) + "'");
            string viewName = "View_Cp_PlanPointPercentage_PublicArea";
            // Requesting page 1 with int.MaxValue rows returns every matching row in a single
            // page, sorted by SysPointId.
            ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, sb.ToString(), 1, int.MaxValue, "SysPointId", 1, viewName, "PlanId");
        }
        result = JSONHelper.ToEasyUiGrid(ds);
        return result;
    }

    /// <summary>
    /// 是否设置兜底概率
    /// </summary>
    public string IsSetOtherPointPercentage_PublicArea(DataRow Row)
    {
        // This counts rows with points that still have no OtherPointPercentage. "0" means every
        // such row already has one.
        string strSql = "SELECT count(1) FROM dbo.View_Cp_PlanPointPercentage_PublicArea WHERE PlanId='" + EscapeSqlLiteral(Row["PlanId"].ToString()) + "' AND OtherPointPercentage IS NULL AND PointNum>0";
        var result = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query(strSql).Tables[0].Rows[0][0].ToString();
        return result;
    }

    /// <summary>
    /// 计划任务是否含有兜底点位（此方法仅限基于频率设置兜底概率时的判断）
    /// </summary>
    public string HaveOtherPoint_PublicArea(DataRow Row)
    {
        // This counts points not flagged must-check, which are the plan's fallback points. A NULL
        // IsMustCheck is treated as 0, so such points are counted too.
        string strSql = "SELECT COUNT(1) FROM dbo.Tb_CP_PlanPoint_PublicArea WHERE PlanId='" + EscapeSqlLiteral(Row["PlanId"].ToString()) + "' AND ISNULL(IsMustCheck,0)=0";
        var result = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query(strSql).Tables[0].Rows[0][0].ToString();
        return result;
    }
    #endregion

    #region 空房巡查
    /// <summary>
    /// 绑定状态
    /// </summary>
    public string BindRoomState_VacantRoom(DataRow Row)
    {
        // The row argument is not read. Room states that are not deleted are returned in SortNum
        // order, converted with DataTableToEasyUiJson rather than the grid format.
        string strSql = "SELECT * FROM Tb_HSPR_RoomState WHERE ISNULL(IsDelete,0)=0 ORDER BY SortNum";
        DataSet ds = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query(strSql);
        string JsonStr = JSONHelper.DataTableToEasyUiJson(ds.Tables[0]);
        return JsonStr;
    }

    /// <summary>
    /// 保存巡查点位
    /// </summary>
    public string SaveVacantRoomPoint(DataRow Row)
    {
        // Every value, numeric ones included, is sent as trimmed text. Any conversion to the
        // procedure's declared types happens on the server.
        SqlParameter[] spRZLBan =
        {
            new SqlParameter("@CommId",Row["CommId"].ToString().Trim()),
            new SqlParameter("@PlanId",Row["PlanId"].ToString().Trim()),
            new SqlParameter("@RoomState",Row["RoomState"].ToString().Trim()),
            new SqlParameter("@IsMustCheck",Row["IsMustCheck"].ToString().Trim()),
            new SqlParameter("@OtherPointPercentage",Row["OtherPointPercentage"].ToString().Trim()),
            new SqlParameter("@CheckType",Row["CheckType"].ToString().Trim()),
            new SqlParameter("@DListRange",Row["DListRange"].ToString().Trim()),
            new SqlParameter("@DualListValue",Row["DualListValue"].ToString().Trim()),
            new SqlParameter("@UserCode", bp.LoginUserCode)
        };
        // The reply is the first cell of the first row, returned as text.
        var result = new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedureEQ("Proc_Cp_Patrol_VacantRoom_SavePoint", spRZLBan, "RetDataSet").Tables[0].Rows[0][0].ToString();
        return result;
    }

    /// <summary>
    /// 查询待修房（空房）列表
    /// </summary>
    public string GetRoomListByTaskUser_VacantRoom(DataRow Row)
    {
        string dataGrid = "";
        // The room list is narrowed by community, room state and plan, and paged by the row's page
        // and rows.
        SqlParameter[] spRZLBan =
        {
            new SqlParameter("@CommId",Row["CommId"].ToString().Trim()),
            new SqlParameter("@RoomState",Row["RoomState"].ToString().Trim()),
            new SqlParameter("@PlanId",Row["PlanId"].ToString().Trim()),
            new SqlParameter("@PageIndex",Convert.ToInt32( Row["page"].ToString())),
            new SqlParameter("@PageSize",Convert.ToInt32(Row["rows"].ToString()))
        };
        DataSet ds = new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedureEQ("Proc_Cp_GetRoomListByTaskUser_VacantRoom", spRZLBan, "RetDataSet");
        dataGrid = JSONHelper.ToEasyUiGrid(ds);
        return dataGrid;
    }

    /// <summary>
    /// 获取楼宇级列表
    /// </summary>
    public string GetBuildList_VacantRoom(DataRow Row)
    {
        string dataGrid = "";
        // The building, unit and floor list methods send the same community, state and paging
        // parameters and differ only in the procedure called.
        SqlParameter[] spRZLBan =
        {
            new SqlParameter("@CommId",Row["CommId"].ToString().Trim()),
            new SqlParameter("@RoomState",Row["RoomState"].ToString().Trim()),
            new SqlParameter("@PageIndex",Convert.ToInt32( Row["page"].ToString())),
            new SqlParameter("@PageSize",Convert.ToInt32(Row["rows"].ToString())) 
        };
        DataSet ds = new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedureEQ("Proc_Cp_GetBuildList_VacantRoom", spRZLBan, "RetDataSet");
        dataGrid = JSONHelper.ToEasyUiGrid(ds);
        return dataGrid;
    }

    /// <summary>
    /// 获取单元级列表
    /// </summary>
    public string GetUnitList_VacantRoom(DataRow Row)
    {
        string dataGrid = "";
        SqlParameter[] spRZLBan =
        {
            new SqlParameter("@CommId",Row["CommId"].ToString().Trim()),
            new SqlParameter("@RoomState",Row["RoomState"].ToString().Trim()),
            new SqlParameter("@PageIndex",Convert.ToInt32( Row["page"].ToString())),
            new SqlParameter("@PageSize",Convert.ToInt32(Row["rows"].ToString())) 
        };
        DataSet ds = new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedureEQ("Proc_Cp_GetUnitList_VacantRoom", spRZLBan, "RetDataSet");
        dataGrid = JSONHelper.ToEasyUiGrid(ds);
        return dataGrid;
    }

    /// <summary>
    /// 获取楼层级列表
    /// </summary>
    public string GetFloorList_VacantRoom(DataRow Row)
    {
        string dataGrid = "";
        SqlParameter[] spRZLBan =
        {
            new SqlParameter("@CommId",Row["CommId"].ToString().Trim()),
            new SqlParameter("@RoomState",Row["RoomState"].ToString().Trim()),
            new SqlParameter("@PageIndex",Convert.ToInt32( Row["page"].ToString())),
            new SqlParameter("@PageSize",Convert.ToInt32(Row["rows"].ToString())) 
        };
        DataSet ds = new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedureEQ("Proc_Cp_GetFloorList_VacantRoom", spRZLBan, "RetDataSet");
        dataGrid = JSONHelper.ToEasyUiGrid(ds);
        return dataGrid;
    }
    #endregion
    #region 房屋修缮
    /// <summary>
    /// 保存修缮点位
    /// </summary>
    public string SaveRenovationPoint(DataRow Row)
    {
        // The parameter set is identical to SaveVacantRoomPoint's; only the target procedure
        // differs.
        SqlParameter[] spRZLBan =
        {
            new SqlParameter("@CommId",Row["CommId"].ToString().Trim()),
            new SqlParameter("@PlanId",Row["PlanId"].ToString().Trim()),
            new SqlParameter("@RoomState",Row["RoomState"].ToString().Trim()),
            new SqlParameter("@IsMustCheck",Row["IsMustCheck"].ToString().Trim()),
            new SqlParameter("@OtherPointPercentage",Row["OtherPointPercentage"].ToString().Trim()),
            new SqlParameter("@CheckType",Row["CheckType"].ToString().Trim()),
            new SqlParameter("@DListRange",Row["DListRange"].ToString().Trim()),
            new SqlParameter("@DualListValue",Row["DualListValue"].ToString().Trim()),
            new SqlParameter("@UserCode", bp.LoginUserCode)
        };
        // As with vacant rooms, the procedure's first cell is returned as text, and an empty
        // result makes Rows[0] throw.
        var result = new DbHelperSQLP(PubConstant.PrivateConnectionString).RunProcedureEQ("Proc_Cp_Patrol_Renovation_SavePoint", spRZLBan, "RetDataSet").Tables[0].Rows[0][0].ToString();
        return result;
    }
    #endregion
}
}

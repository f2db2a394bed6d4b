/*
 * Backs the equipment maintenance plan screens. Each public method reads a request DataRow, builds
 * a SQL WHERE fragment or a stored-procedure call from its columns, and returns JSON, mostly in
 * the total/rows grid shape of JSONHelper.ToEasyUiGrid. List methods add a filter only when its
 * column exists and is non-empty, then pass the fragment, page, rows and a sort to
 * BaseGetData.GetList over a view. Deletes only set IsDelete. Generation runs in order:
 * StartTask_Maintenance prepares a Tb_Task progress row, ExecuteStat_Maintenance registers the
 * generation call with Proc_Job_Begin, and TakeProgress_Maintenance is polled until Curr reaches
 * 100, when it calls Proc_Job_End.
 */
using System;
using System.Data;

using System.Web;
using System.Data.SqlClient;
using ELBELIA.DBUtility;
using ELBELIA.Common;
using ELBELIA.Model.Eq;
using ELBELIA.BLL.Eq;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using ELBELIA.Model.Task;
using System.Transactions;
using Dapper;
using DapperExtensions;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using ELBELIA.Model;
using System.Runtime.InteropServices;
using System.Security.AccessControl;

namespace Libraries
{
    public partial class CsEquipment : PubInfo
    {
        #region 设备维护/设备维修计划制定点检/维修(ELBELIA.Model.Eq.Tb_Eq_PlanDetail_Maintenance)

        /// <summary>
        /// Lists plans for the audit grid, limited to non-deleted rows in communities listed for
        /// Bp.LoginUserCode in view_Sys_User_RoleData_Filter and to plans whose audit roles that
        /// user holds. Row must contain page and rows: a missing column makes the DataRow indexer
        /// throw, and a DBNull value makes Convert.ToInt32 throw.
        /// </summary>
        public String GetPlan_Audit_Maintenance(DataRow Row)
        {
            int PageCount; int Counts;
            // Every fragment starts with AND, so any filter added here must start with it too; the
            // base clause keeps rows whose isdelete is NULL or 0.
            string wherestr = " And isnull(isdelete,0)=0 AND CommId in ( select CommId from view_Sys_User_RoleData_Filter WHERE UserCode ='" + Bp.LoginUserCode + "')";
            if (Row.Table.Columns.Contains("CommId") && !string.IsNullOrEmpty(Row["CommId"].ToString()))
            {
                // Both sides are wrapped in commas so only whole ids match. For example, input "3,
                // 12" loses its spaces and becomes ",3,12,"; CommId 12 gives ",12,", which is
                // found, while CommId 1 gives ",1,", which is not.
                wherestr = wherestr + " and CHARINDEX(','+CONVERT(VARCHAR(10),CommId)+',',','+'" + Row["CommId"].ToString().Trim().Replace(" ", "").Replace("'", "''") + "'+',')>0";
            }
            if (Row.Table.Columns.Contains("SystemId") && !string.IsNullOrEmpty(Row["SystemId"].ToString()))
            {
                // This is a substring test of the input inside the row's SystemId column, not an
                // equality test; quotes are doubled before the value is embedded in the literal.
                wherestr = wherestr + " and CHARINDEX ('" + Row["SystemId"].ToString().Replace("'", "''") + "',SystemId)>0";
            }
            if (Row.Table.Columns.Contains("SpaceId") && !string.IsNullOrEmpty(Row["SpaceId"].ToString()))
            {
                // SpaceId and IsAuditing are exact comparisons on the trimmed input, unlike the
                // text fields below.
                wherestr = wherestr + " AND SpaceId = '" + Row["SpaceId"].ToString().Trim().Replace("'", "''") + "'";
            }
            if (Row.Table.Columns.Contains("PlanName") && !string.IsNullOrEmpty(Row["PlanName"].ToString()))
            {
                // PlanName, Content and TaskRoleName use LIKE with wildcards on both sides, so
                // they match anywhere in the stored text.
                wherestr = wherestr + " AND PlanName like '%" + Row["PlanName"].ToString().Trim().Replace("'", "''") + "%'";
            }
            if (Row.Table.Columns.Contains("Content") && !string.IsNullOrEmpty(Row["Content"].ToString()))
            {
                wherestr = wherestr + " AND Content like '%" + Row["Content"].ToString().Trim().Replace("'", "''") + "%'";
            }
            if (Row.Table.Columns.Contains("TaskRoleName") && !string.IsNullOrEmpty(Row["TaskRoleName"].ToString()))
            {
                wherestr = wherestr + " AND TaskRoleName like '%" + Row["TaskRoleName"].ToString().Trim().Replace("'", "''") + "%'";
            }
            if (Row.Table.Columns.Contains("IsAuditing") && !string.IsNullOrEmpty(Row["IsAuditing"].ToString()))
            {
                wherestr = wherestr + " AND IsAuditing = '" + Row["IsAuditing"].ToString().Trim().Replace("'", "''") + "'";
            }
            // Keeps a plan when at least one code in its comma-separated AuditRoleCodes, split by
            // Fun_Eq_StrSplitToTab, equals the SysRoleCode of a role assigned to the user, or when
            // AuditRoleCodes is an empty string. A NULL AuditRoleCodes fails the LEN test, because
            // LEN of NULL is NULL.
            wherestr = wherestr + $@"  AND
                            (
                            (
                                SELECT COUNT(1) AS counts
                                FROM dbo.Fun_Eq_StrSplitToTab(AuditRoleCodes,',')
                                WHERE col IN(
                                                    SELECT r.SysRoleCode
                                                    FROM dbo.Tb_Sys_UserRole t
                                                        LEFT JOIN dbo.Tb_Sys_Role r
                                                            ON t.RoleCode = r.RoleCode
                                                    WHERE t.UserCode = '{Bp.LoginUserCode}'
                                                )
                            ) > 0
                            OR  LEN(AuditRoleCodes) = 0
                            )";
            // Sorted by CommId, then by Sort descending, then by AddTime, with the view's Id
            // column passed as the key.
            DataSet list = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, wherestr, Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "CommId,Sort desc,AddTime", 1, "View_Tb_Eq_Plan_Audit_Maintenance_Filter", "Id");
            string str = JSONHelper.ToEasyUiGrid(list);
            return str;
        }
        /// <summary>
        /// Returns Id and Name of the dictionary entries that serve as SpaceName for the
        /// maintenance standards the plan's space details point to. The output is a plain JSON
        /// array, not the grid shape.
        /// </summary>
        public String BindSysSpaceId_Maintenance(DataRow Row)
        {
            // The LEFT JOIN gives a NULL SpaceName for a detail whose standard is missing; IN
            // never matches NULL, so such details add no entry.
            string sql = "SELECT ID,Name FROM dbo.Tb_Eq_Dictionary WHERE Id IN (SELECT ei.SpaceName FROM dbo.Tb_Eq_PlanDetail_Maintenance_Space pd LEFT JOIN Tb_Eq_MaintenanceStandard_Space ei ON pd.MaintenanceStandardId=ei.Id WHERE pd.PlanId='" + Row["PlanId"].ToString().Replace("'", "''") + "')";
            DataTable dt = new DbHelperSQLP(Bp.LoginSQLConnStr).Query(sql).Tables[0];
            return Libraries.JSONHelper.FromDataTable(dt);
        }
        /// <summary>
        /// Pages the equipment detail rows of one plan, with optional filters on equipment name,
        /// input type and rank.
        /// </summary>
        public String GetPlanDetail_Maintenance(DataRow Row)
        {
            int PageCount; int Counts;
            string wherestr = " And isnull(isdelete,0)=0 ";
            if (Row.Table.Columns.Contains("EquipmentName") && !string.IsNullOrEmpty(Row["EquipmentName"].ToString()))
            {
                // Text filters here are passed through AppGlobal.CutSqlStr rather than through
                // quote doubling.
                wherestr = wherestr + " and EquipmentName like '%" + AppGlobal.CutSqlStr(Row["EquipmentName"].ToString()) + "%'";
            }
            if (Row.Table.Columns.Contains("InputType") && !string.IsNullOrEmpty(Row["InputType"].ToString()))
            {
                wherestr = wherestr + " and InputType = '" + AppGlobal.CutSqlStr(Row["InputType"].ToString()) + "'";
            }
            if (Row.Table.Columns.Contains("RankName") && !string.IsNullOrEmpty(Row["RankName"].ToString()))
            {
                wherestr = wherestr + " and RankName like '%" + AppGlobal.CutSqlStr(Row["RankName"].ToString()) + "%'";
            }
            // PlanId is required. Without it the method returns an empty grid and runs no query,
            // so a blank plan never lists the details of every plan.
            if (Row.Table.Columns.Contains("PlanId") && !string.IsNullOrEmpty(Row["PlanId"].ToString()))
            {
                wherestr = wherestr + " AND PlanId = '" + AppGlobal.StrToStr(AppGlobal.CutSqlStr(Row["PlanId"].ToString().Trim())) + "'";
            }
            else
            {
                return "{\"total\":0,\"rows\":[]}";
            }
            // Sorted by Sort descending, then by AddTime, with DetailId as the key.
            DataSet list = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, wherestr, Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "Sort desc,AddTime", 1, "View_Tb_Eq_PlanDetail_Maintenance_Filter", "DetailId");
            string str = JSONHelper.ToEasyUiGrid(list);
            return str;
        }
        /// <summary>
        /// 设备维保计划制定选择设备选择计划
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public String SelectEquipmentByPlanId_Maintenance(DataRow Row)
        {
            // Starts as the empty grid, so an empty PlanId returns it without a query. Unlike the
            // other list methods, this one needs the PlanId column to exist, or the indexer
            // throws.
            String str = "{\"total\":0,\"rows\":[]}";
            if (Row["PlanId"].ToString() != "")
            {
                // The view's id column is compared with the plan id, giving the equipment rows
                // tied to that plan, ordered by SpaceName descending and then by EquipmentNO.
                string wherestr = " And id='" + Row["PlanId"].ToString().Replace("'", "''") + "'";
                DataSet list = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, wherestr, Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "SpaceName desc,EquipmentNO", 1, "View_Eq_SelectEquipmentByPlanId_Maintenance", "Id");
                str = JSONHelper.ToEasyUiGrid(list);
            }
            return str;
        }

        /// <summary>
        /// Lists maintenance standards that can be picked into a plan, optionally narrowed to the
        /// plan's maintenance type.
        /// </summary>
        public String PlanGetStandardList_Maintenance(DataRow Row)
        {
            int PageCount; int Counts;
            string wherestr = " and isnull(isdelete,0)=0 ";
            if (Row.Table.Columns.Contains("RankId") && !string.IsNullOrEmpty(Row["RankId"].ToString()))
            {
                // The direction is the reverse of the SystemId filter: the row's RankId must occur
                // inside the input string. Input "A1,B2" therefore matches RankId A1 or B2, and
                // also any RankId that is a substring of the input.
                wherestr = wherestr + " AND charindex(RankId,'" + Row["RankId"].ToString().Trim().Replace("'", "''") + "')>0";
            }
            if (Row.Table.Columns.Contains("RankName") && !string.IsNullOrEmpty(Row["RankName"].ToString()))
            {
                wherestr = wherestr + " and RankName like '%" + AppGlobal.CutSqlStr(Row["RankName"].ToString()) + "%'";
            }
            if (Row.Table.Columns.Contains("StandardCode") && !string.IsNullOrEmpty(Row["StandardCode"].ToString()))
            {
                wherestr = wherestr + " and StandardCode like '%" + AppGlobal.CutSqlStr(Row["StandardCode"].ToString()) + "%'";
            }
            if (Row.Table.Columns.Contains("StandardName") && !string.IsNullOrEmpty(Row["StandardName"].ToString()))
            {
                wherestr = wherestr + " and StandardName like '%" + AppGlobal.CutSqlStr(Row["StandardName"].ToString()) + "%'";
            }
            if (Row.Table.Columns.Contains("PlanId") && !string.IsNullOrEmpty(Row["PlanId"].ToString()))
            {
                // Keeps standards whose MaintenanceTypeId equals the MaintenanceType of the plan
                // with this Id; an unknown plan id leaves no rows.
                wherestr = wherestr + " AND MaintenanceTypeId IN (SELECT MaintenanceType FROM dbo.Tb_Eq_Plan_Maintenance WHERE Id='" + Row["PlanId"].ToString().Replace("'", "''") + "')";
            }
            DataSet list = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, wherestr, Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "Sort desc,AddTime", 1, "View_Tb_Eq_MaintenanceStandard_Filter", "StanId");
            string str = JSONHelper.ToEasyUiGrid(list);
            return str;
        }
        /// <summary>
        /// 设备维保计划制定保存明细数据
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public String SavePlanDetail_Maintenance(DataRow Row)
        {
            // All inputs travel as SqlParameters. InspectionStandardIds is passed as one string,
            // and Proc_Eq_SavePlanDetail_Maintenance handles whatever it holds.
            SqlParameter[] parameters = {
                                        new SqlParameter("@EquipmentId",Row["EquipmentId"].ToString()),
                                        new SqlParameter("@PlanId",Row["PlanId"].ToString()),
                                        new SqlParameter("@InspectionStandardIds",Row["InspectionStandardIds"].ToString()),
                                        new SqlParameter("@UserCode",Bp.LoginUserCode)};

            // Runs on PubConstant.PrivateConnectionString, not on the Bp.LoginSQLConnStr the list
            // methods use. The procedure's result is not read, and the method returns an empty
            // string.
            DbHelperSQLP helper = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            helper.RunProcedure("Proc_Eq_SavePlanDetail_Maintenance", parameters, "ds");
            return "";
        }

        /// <summary>
        /// Merges an edit request into the stored detail row, keeping the row's identity and link
        /// columns.
        /// </summary>
        public String EditPlanDetail_Maintenance(DataRow Row)
        {
            // FillModel copies request columns into the instance field M_PlanDetail_Maintenance;
            // the stored row is then loaded by the DetailId that came with the request.
            AppGlobal.FillModel(Row, M_PlanDetail_Maintenance);
            ELBELIA.Model.Eq.Tb_Eq_PlanDetail_Maintenance M_Search = new ELBELIA.Model.Eq.Tb_Eq_PlanDetail_Maintenance();
            M_Search = B_PlanDetail_Maintenance.GetModel(M_PlanDetail_Maintenance.DetailId);
            // Plan, creator, creation time, equipment and standard links are copied back from the
            // stored row. A request therefore cannot move a detail to another plan or standard,
            // and only the remaining columns take request values.
            M_PlanDetail_Maintenance.PlanId = M_Search.PlanId;
            M_PlanDetail_Maintenance.AddUserId = M_Search.AddUserId;
            M_PlanDetail_Maintenance.AddTime = M_Search.AddTime;
            M_PlanDetail_Maintenance.EquipmentId = M_Search.EquipmentId;
            M_PlanDetail_Maintenance.InspectionStandardId = M_Search.InspectionStandardId;
            M_PlanDetail_Maintenance.InspectionStandardDetailId = M_Search.InspectionStandardDetailId;
            // Stamps the editing user and time and sets IsDelete to 0, so saving a soft-deleted
            // detail also restores it.
            M_PlanDetail_Maintenance.OperationTime = DateTime.Now;
            M_PlanDetail_Maintenance.OperationUserId = bp.LoginUserCode;
            M_PlanDetail_Maintenance.IsDelete = 0;
            B_PlanDetail_Maintenance.Update(M_PlanDetail_Maintenance);
            return "true";
        }

        /// <summary>
        /// Returns one detail by DetailId, with quotes doubled in the id, as a plain JSON array of
        /// the first table.
        /// </summary>
        public String GetPlanDetailById_Maintenance(DataRow Row)
        {
            DataSet DS = B_PlanDetail_Maintenance.GetList("DetailId='" + Row["DetailId"].ToString().Replace("'", "''") + "'");
            string str = JSONHelper.FromDataTable(DS.Tables[0]);
            return str;
        }

        /// <summary>
        /// Soft delete: each id is loaded, marked with IsDelete 1 and the deleting user and time,
        /// then updated. The row stays in the table but drops out of lists that test isdelete.
        /// </summary>
        public String DelPlanDetail_Maintenance(DataRow Row)
        {
            // The Ids string is trimmed as a whole but each piece is not, so "a, b" yields " b";
            // ids must come without spaces around the commas. Each Update is separate, so if one
            // fails the earlier ones stay deleted.
            string[] Ids = Row["Ids"].ToString().Trim().Split(Convert.ToChar(","));
            for (int k = 0; k < Ids.Length; k++)
            {
                M_PlanDetail_Maintenance = B_PlanDetail_Maintenance.GetModel(Ids[k]);
                M_PlanDetail_Maintenance.IsDelete = 1;
                M_PlanDetail_Maintenance.DelUserId = Bp.LoginUserCode;
                M_PlanDetail_Maintenance.DelTime = DateTime.Now;
                B_PlanDetail_Maintenance.Update(M_PlanDetail_Maintenance);
            }
            return "";
        }
        #endregion

        #region 设备维意保养计划制定空间(ELBELIA.Model.Eq.Tb_Eq_PlanDetail_Maintenance_Space)

        /// <summary>
        /// Space-based counterpart of GetPlanDetail_Maintenance, with the same rule that PlanId is
        /// required.
        /// </summary>
        public String GetPlanDetail_Maintenance_Space(DataRow Row)
        {
            int PageCount; int Counts;
            string wherestr = " And isnull(isdelete,0)=0 ";
            if (Row.Table.Columns.Contains("InputType") && !string.IsNullOrEmpty(Row["InputType"].ToString()))
            {
                wherestr = wherestr + " and InputType = '" + AppGlobal.CutSqlStr(Row["InputType"].ToString()) + "'";
            }
            if (Row.Table.Columns.Contains("SysSpaceId") && !string.IsNullOrEmpty(Row["SysSpaceId"].ToString()))
            {
                // CHARINDEX finds the input anywhere within the SysSpaceId column, so this is a
                // substring test rather than equality.
                wherestr = wherestr + " and CHARINDEX('" + AppGlobal.CutSqlStr(Row["SysSpaceId"].ToString()) + "',SysSpaceId)>0";
            }
            if (Row.Table.Columns.Contains("PlanId") && !string.IsNullOrEmpty(Row["PlanId"].ToString()))
            {
                wherestr = wherestr + " AND PlanId = '" + AppGlobal.StrToStr(AppGlobal.CutSqlStr(Row["PlanId"].ToString().Trim())) + "'";
            }
            else
            {
                return "{\"total\":0,\"rows\":[]}";
            }
            // Ordered by Sort ascending here, unlike the descending order used for the equipment
            // details.
            DataSet list = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, wherestr, Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "Sort,AddTime", 1, "View_Tb_Eq_PlanDetail_Maintenance_Space_Filter", "DetailId");
            string str = JSONHelper.ToEasyUiGrid(list);
            return str;
        }
        /// <summary>
        /// Soft-deletes space details with the same per-id load, mark and update steps as
        /// DelPlanDetail_Maintenance, including the rule that ids carry no spaces.
        /// </summary>
        public String DelPlanDetail_Maintenance_Space(DataRow Row)
        {
            string[] Ids = Row["Ids"].ToString().Trim().Split(Convert.ToChar(","));
            for (int k = 0; k < Ids.Length; k++)
            {
                M_PlanDetail_Maintenance_Space = B_PlanDetail_Maintenance_Space.GetModel(Ids[k]);
                M_PlanDetail_Maintenance_Space.IsDelete = 1;
                M_PlanDetail_Maintenance_Space.DelUserId = Bp.LoginUserCode;
                M_PlanDetail_Maintenance_Space.DelTime = DateTime.Now;
                B_PlanDetail_Maintenance_Space.Update(M_PlanDetail_Maintenance_Space);
            }
            return "";
        }
        /// <summary>
        /// 设备维保制定计划选择场所确定按钮
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public String AddPlanDetail_Maintenance_Space(DataRow Row)
        {
            // Only the Id and the user code are sent; Proc_Eq_AddPlanDetail_Maintenance_Space
            // decides which detail rows to add, on the private connection string.
            SqlParameter[] parameters = {
                                        new SqlParameter("@Id",Row["Id"].ToString()),
                                       new SqlParameter("@UserCode",Bp.LoginUserCode)};

            DbHelperSQLP helper = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            helper.RunProcedure("Proc_Eq_AddPlanDetail_Maintenance_Space", parameters, "ds");
            return "";
        }
        /// <summary>
        /// Uses the same merge as EditPlanDetail_Maintenance: plan, creator, space and maintenance
        /// standard links come from the stored row, the rest from the request, and IsDelete is
        /// reset to 0.
        /// </summary>
        public String EditPlanDetail_Maintenance_Space(DataRow Row)
        {
            AppGlobal.FillModel(Row, M_PlanDetail_Maintenance_Space);
            ELBELIA.Model.Eq.Tb_Eq_PlanDetail_Maintenance_Space M_Search = new ELBELIA.Model.Eq.Tb_Eq_PlanDetail_Maintenance_Space();
            M_Search = B_PlanDetail_Maintenance_Space.GetModel(M_PlanDetail_Maintenance_Space.DetailId);
            M_PlanDetail_Maintenance_Space.PlanId = M_Search.PlanId;
            M_PlanDetail_Maintenance_Space.AddUserId = M_Search.AddUserId;
            M_PlanDetail_Maintenance_Space.AddTime = M_Search.AddTime;
            M_PlanDetail_Maintenance_Space.SpaceId = M_Search.SpaceId;
            M_PlanDetail_Maintenance_Space.MaintenanceStandardId = M_Search.MaintenanceStandardId;
            M_PlanDetail_Maintenance_Space.MaintenanceStandardDetailId = M_Search.MaintenanceStandardDetailId;
            M_PlanDetail_Maintenance_Space.OperationTime = DateTime.Now;
            M_PlanDetail_Maintenance_Space.OperationUserId = bp.LoginUserCode;
            M_PlanDetail_Maintenance_Space.IsDelete = 0;
            B_PlanDetail_Maintenance_Space.Update(M_PlanDetail_Maintenance_Space);
            return "true";
        }
        /// <summary>
        /// Returns one space detail by DetailId as a plain JSON array, with quotes in the id
        /// doubled.
        /// </summary>
        public String GetPlanDetailById_Maintenance_Space(DataRow Row)
        {
            DataSet DS = B_PlanDetail_Maintenance_Space.GetList("DetailId='" + Row["DetailId"].ToString().Replace("'", "''") + "'");
            string str = JSONHelper.FromDataTable(DS.Tables[0]);
            return str;
        }
        /// <summary>
        /// 设备计划生成列表：选择计划
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public String GenerationGetPlan_Maintenance(DataRow Row)
        {
            // Lists plans that can be generated. It uses the same community and text filters as
            // the audit list, plus an optional exact Id, but reads
            // View_Tb_Eq_Plan_Maintenance_Filter and applies no audit role test.
            int PageCount; int Counts;
            // IsAuditing=1 and IsEnable=1 are fixed in the base clause, so unaudited or disabled
            // plans never appear in this list.
            string wherestr = " And isnull(isdelete,0)=0 AND IsAuditing=1 AND IsEnable=1 AND CommId in ( select CommId from view_Sys_User_RoleData_Filter WHERE UserCode ='" + Bp.LoginUserCode + "')";
            if (Row.Table.Columns.Contains("CommId") && !string.IsNullOrEmpty(Row["CommId"].ToString()))
            {
                wherestr = wherestr + " and CHARINDEX(','+CONVERT(VARCHAR(10),CommId)+',',','+'" + Row["CommId"].ToString().Trim().Replace(" ", "").Replace("'", "''") + "'+',')>0";
            }
            if (Row.Table.Columns.Contains("Id") && !string.IsNullOrEmpty(Row["Id"].ToString()))
            {
                wherestr = wherestr + " AND Id = '" + Row["Id"].ToString().Trim().Replace("'", "''") + "'";
            }
            if (Row.Table.Columns.Contains("SystemId") && !string.IsNullOrEmpty(Row["SystemId"].ToString()))
            {
                wherestr = wherestr + " and CHARINDEX ('" + Row["SystemId"].ToString().Replace("'", "''") + "',SystemId)>0";
            }
            if (Row.Table.Columns.Contains("SpaceId") && !string.IsNullOrEmpty(Row["SpaceId"].ToString()))
            {
                wherestr = wherestr + " AND SpaceId = '" + Row["SpaceId"].ToString().Trim().Replace("'", "''") + "'";
            }
            if (Row.Table.Columns.Contains("PlanName") && !string.IsNullOrEmpty(Row["PlanName"].ToString()))
            {
                wherestr = wherestr + " AND PlanName like '%" + Row["PlanName"].ToString().Trim().Replace("'", "''") + "%'";
            }
            if (Row.Table.Columns.Contains("Content") && !string.IsNullOrEmpty(Row["Content"].ToString()))
            {
                wherestr = wherestr + " AND Content like '%" + Row["Content"].ToString().Trim().Replace("'", "''") + "%'";
            }
            if (Row.Table.Columns.Contains("TaskRoleName") && !string.IsNullOrEmpty(Row["TaskRoleName"].ToString()))
            {
                wherestr = wherestr + " AND TaskRoleName like '%" + Row["TaskRoleName"].ToString().Trim().Replace("'", "''") + "%'";
            }

            DataSet list = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, wherestr, Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "CommId,Sort desc,AddTime", 1, "View_Tb_Eq_Plan_Maintenance_Filter", "Id");
            string str = JSONHelper.ToEasyUiGrid(list);
            return str;
        }

        /// <summary>
        /// Prepares the Tb_Task progress row for the current user and the generation task name,
        /// then starts generation through ExecuteStat_Maintenance. Its own return value is "true"
        /// whatever that call returns.
        /// </summary>
        private string StartTask_Maintenance(DataRow Row)
        {
            BasePage bp = new BasePage();
            // Amount 100 with Curr 0 sets up a progress scale; TakeProgress_Maintenance treats
            // Curr equal to 100 as the end.
            ELBELIA.Model.Task.Tb_Task M_Task = new ELBELIA.Model.Task.Tb_Task()
            {
                Id = Guid.NewGuid().ToString(),
                UserCode = bp.LoginUserCode.ToString(),
                StartDate = DateTime.Now,
                TaskName = "设备维保任务生成",
                MessageInfo = "初始化生成",
                SqlEx = "",
                Amount = 100,
                Curr = 0
            };

            IDbConnection l_cnnSQL = new SqlConnection(bp.LoginSQLConnStr);
            string strReturn = "true";
            // A new row is inserted when no row matches the user code and task name; otherwise the
            // first matching row is reused.
            DataTable dt = new DbHelperSQLP(bp.LoginSQLConnStr).Query("SELECT  * FROM Tb_Task WHERE UserCode='" + M_Task.UserCode.ToString() + "' AND TaskName='" + M_Task.TaskName.ToString() + "'").Tables[0];
            if (dt.Rows.Count <= 0)
            {
                l_cnnSQL.Insert(M_Task);
                strReturn = "true";
            }
            else
            {
                // The reused row is reset to Curr 0 and IsComplete 0 before generation starts.
                // Without this, TakeProgress_Maintenance would still read the previous run's Curr
                // of 100 and end the new job at its first poll.
                var sql = "SELECT * FROM [Tb_Task] A WHERE Id=@Id"; var m_Task = l_cnnSQL.Query<ELBELIA.Model.Task.Tb_Task>(sql, new { Id = dt.Rows[0]["Id"].ToString() }).SingleOrDefault();
                m_Task.Curr = 0;
                m_Task.IsComplete = 0;
                m_Task.MessageInfo = "初始化生成";
                l_cnnSQL.Update(m_Task);
            }


            // Generation starts only after the progress row is ready, so a poll right after this
            // call reads Curr 0.
            ExecuteStat_Maintenance(Row);

            return strReturn;



        }
        /// <summary>
        /// 设备维保计划生成
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string ExecuteStat_Maintenance(DataRow Row)
        {
            // Builds the call text for Proc_Eq_PlanGeneration_Maintenance from PlanId, BeginTime
            // and EndTime and registers it through Proc_Job_Begin rather than running the
            // procedure itself.
            string rst = "false";
            string l_Ids = "";
            string l_BeginTime = "";
            string l_EndTime = "";
            string Ids = "";

            // A blank or absent value leaves its variable as the empty string, which is passed to
            // the procedure unchanged.
            if (Row.Table.Columns.Contains("PlanId") && Row["PlanId"].ToString().Trim() != "")
            {
                l_Ids = Row["PlanId"].ToString().Trim();

            }
            if (Row.Table.Columns.Contains("BeginTime") && Row["BeginTime"].ToString() != "")
            {
                l_BeginTime = Row["BeginTime"].ToString();
            }
            if (Row.Table.Columns.Contains("EndTime") && Row["EndTime"].ToString() != "")
            {
                // DateTime.Parse throws FormatException on text it cannot read. One day is added
                // so the chosen end day is covered in full: an end of day D at midnight becomes
                // day D+1 at midnight.
                DateTime EndTimeDT = DateTime.Parse(Row["EndTime"].ToString());
                EndTimeDT = EndTimeDT.AddDays(1);
                // The shifted value is turned back into text with the current culture's default
                // format, and the procedure receives it in that format.
                l_EndTime = EndTimeDT.ToString();

            }
            Ids = l_Ids;
            using (var l_cnn = new SqlConnection(Bp.LoginSQLConnStr))
            {
                var param = new DynamicParameters();
                // The whole exec statement is kept as text, so quotes in Ids and BeginTime are
                // doubled because they sit inside literals. @AddPId takes bp.LoginUserCode, and
                // @TaskSource is a fixed literal.
                string sql = "exec Proc_Eq_PlanGeneration_Maintenance @Ids='" + Ids.Replace("'", "''") + "',@BeginTime='" + l_BeginTime.Replace("'", "''") + "',@EndTime='" + l_EndTime + "',@AddPId='" + bp.LoginUserCode + "'" + ",@TaskSource='手动生成'";

                param = new DynamicParameters();
                // Proc_Job_Begin receives the corporation id, the user, the same name the Tb_Task
                // row uses, the SQL text and the database name from AppGlobal.GetDBName.
                param.Add("@CorpID", Bp.LoginCorpID);
                param.Add("@UserCode", Bp.LoginUserCode);
                param.Add("@ReportName", "设备维保任务生成");
                param.Add("@ExecuteSQL", sql);
                param.Add("@DbName", AppGlobal.GetDBName(Bp.LoginCorpID));

                // Dapper's Execute runs with a 120-second command timeout and
                // CommandType.StoredProcedure, so the first argument is the procedure name.
                l_cnn.Execute("Proc_Job_Begin", param, null, 120, CommandType.StoredProcedure);

            }
            return rst;
        }
        /// <summary>
        /// 进度条
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string TakeProgress_Maintenance(DataRow Row)
        {
            // Reads the progress row for this user and the generation task name and returns it as
            // JSON; the Tb_Task object exists only to supply those two values to the query.
            Tb_Task M_Task = new Tb_Task()
            {
                Id = Guid.NewGuid().ToString(),
                UserCode = Bp.LoginUserCode.ToString(),
                StartDate = DateTime.Now,
                TaskName = "设备维保任务生成"
            };
            DataTable dt = new DbHelperSQLP(Bp.LoginSQLConnStr).Query("SELECT  * FROM Tb_Task WHERE UserCode='" + M_Task.UserCode.ToString() + "' AND TaskName='" + M_Task.TaskName.ToString() + "'").Tables[0];
            if (dt.Rows.Count > 0)
            {
                // Once Curr is exactly 100, the job named by the corporation id, user code and
                // task name joined with underscores is ended through Proc_Job_End. The row is
                // still returned, so the client sees 100, and every later poll that reads 100
                // calls Proc_Job_End again.
                if (AppGlobal.StrToInt(dt.Rows[0]["Curr"].ToString()) == 100)
                {
                    using (var l_cnn = new SqlConnection(Bp.LoginSQLConnStr))
                    {
                        string jobName = Bp.LoginCorpID + "_" + Bp.LoginUserCode + "_" + "设备维保任务生成";
                        var param = new DynamicParameters();
                        param.Add("@UserCode", Bp.LoginUserCode);
                        param.Add("@JobName", jobName);
                        l_cnn.Execute("Proc_Job_End", param, null, 120, CommandType.StoredProcedure);
                    }
                }
            }

            return JSONHelper.FromDataTable(dt);
        }
        /// <summary>
        /// 设备维保计划生成预览
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public String GeneratingTaskProduceCount_Maintenance(DataRow Row)
        {
            // Returns "false" when the user's temporary problem table holds any row whose
            // ProblemType differs from the literal in the query, and "true" otherwise. Rows with a
            // NULL ProblemType fail the <> test and are not counted.
            string sql = "";
            string returnV = "true";
            IDbConnection l_cnnSQL = new SqlConnection(bp.LoginSQLConnStr);
            sql = "SELECT count(1) FROM Tb_Eq_TaskTempProblem_Maintenance where UserCode='" + bp.LoginUserCode + "' AND ProblemType<>'正常'";
            var reader = l_cnnSQL.ExecuteReader(sql);
            // The reader is read into a DataSet before it is disposed. COUNT returns exactly one
            // row, so Rows[0][0] always exists.
            DataTable dtTempData = reader.ToDataSet().Tables[0];
            reader.Dispose();
            reader.Close();
            if (dtTempData.Rows[0][0].ToString() != "0")
            {
                returnV = "false";
            }
            return returnV;
        }
        /// <summary>
        /// Pages every temporary problem row of the current user, sorted by ProblemType, with ID as
        /// the key.
        /// </summary>
        public String GetTaskTempProblem_Maintenance(DataRow Row)
        {
            int PageCount; int Counts;
            string wherestr = "" + " AND UserCode='" + bp.LoginUserCode + "'";
            DataSet list = BaseGetData.GetList(Bp.LoginSQLConnStr.ToString(), out PageCount, out Counts, wherestr.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "ProblemType", 1, "Tb_Eq_TaskTempProblem_Maintenance", "ID");
            string str = JSONHelper.ToEasyUiGrid(list);
            return str;
        }
        /// <summary>
        /// 计划生成记录
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public String GetTaskProduceList_Maintenance(DataRow Row)
        {
            // Lists generation records, filtered optionally by BeginTime from a value, EndTime up
            // to a value, and AddUserName anywhere in the name; sorted by AddTimeBegin.
            int PageCount; int Counts;
            string wherestr = " AND ISNULL(IsDelete,0)=0 ";
            DateTime Newtime = DateTime.Now;
            DateTime OldTime = DateTime.Now;
            if (Row.Table.Columns.Contains("BeginTime") && Row["BeginTime"].ToString() != "")
            {
                // Date bounds are embedded as the text the client sent, with quotes doubled, and
                // SQL Server converts them when comparing.
                wherestr += " AND  BeginTime  >= '" + Row["BeginTime"].ToString().Replace("'", "''") + "'";
            }
            if (Row.Table.Columns.Contains("EndTime") && Row["EndTime"].ToString() != "")
            {
                wherestr += " AND  EndTime  <= '" + Row["EndTime"].ToString().Replace("'", "''") + "'";
            }
            if (Row.Table.Columns.Contains("AddUserName") && !string.IsNullOrEmpty(Row["AddUserName"].ToString()))
            {
                wherestr = wherestr + " AND AddUserName like '%" + Row["AddUserName"].ToString().Replace("'", "''") + "%'";
            }
            DataSet list = BaseGetData.GetList(Bp.LoginSQLConnStr.ToString(), out PageCount, out Counts, wherestr.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "AddTimeBegin", 1, "View_Tb_Eq_TaskProduce_Maintenance", "TaskProduceId");
            string str = JSONHelper.ToEasyUiGrid(list);
            return str;
        }


        /// <summary>
        /// 计划生成记录
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public String GetTaskProduceCommList_Maintenance(DataRow Row)
        {
            // Lists the per-community rows of one generation record. With no TaskProduceId the
            // fragment stays empty, and every row of the view is paged.
            int PageCount; int Counts;
            string wherestr = "";
            if (Row.Table.Columns.Contains("TaskProduceId") && Row["TaskProduceId"].ToString() != "")
            {
                wherestr = wherestr + " AND TaskProduceId = '" + Row["TaskProduceId"].ToString().Replace("'", "''") + "'";
            }
            DataSet list = BaseGetData.GetList(Bp.LoginSQLConnStr.ToString(), out PageCount, out Counts, wherestr.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "CommId", 1, "View_Tb_Eq_TaskProduce_Comm_Maintenance", "CommId");
            string str = JSONHelper.ToEasyUiGrid(list);
            return str;
        }


        /// <summary>
        /// 生成记录详情
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public String GetPlanGenerationDetailsList_Maintenance(DataRow Row)
        {
            // Pages generated maintenance tasks from a per-community database, whose connection
            // string comes from bp.GetBurstConnection called with CommId and the EQ and Read
            // arguments.
            int PageCount; int Counts;
            string wherestr = " AND ISNULL(IsDelete,0)=0 ";

            string BurstED_DBConnstr = "";
            // Row must have a CommId column, or the indexer throws before any filter is built.
            BurstED_DBConnstr = bp.GetBurstConnection(Row["CommId"].ToString(), "EQ", "Read");
            // Each pair names a request column and a type keyword for BaseFun.ConvertSearchSql,
            // whose result is appended to the fragment. The upper bounds of TaskEndTime,
            // ExecuteBeginTime and ExecuteEndTime are instead added by hand below as <=
            // comparisons.
            string[,] wherestrChar = {
                {"TaskProduceId","string="},
                {"CommId","string="},
                {"TPCId","string="},
                {"TaskSource","string="},
                {"TaskNO","string"},
                {"TaskRoleName","string"},
                {"TaskUserName","string"},
                {"PlanName","string"},
                {"FrequencyTitle","string="},
                {"TaskBeginTimeStart","mindate"},
                {"TaskBeginTimeEnd","maxdate"},
                {"TaskEndTimeStart","mindate"},
                {"ExecuteBeginTimeStart","mindate"},
                {"ExecuteEndTimeStart","mindate"},
                {"TaskStatue","int" },
                {"IsCheck","int" },
                {"IsClose","int" },
                {"CloseReason","string=" }
            };
            // CheckResult is an exact comparison with quotes doubled.
            if (Row.Table.Columns.Contains("CheckResult") && !string.IsNullOrEmpty(Row["CheckResult"].ToString()))
            {
                wherestr = wherestr + " and CheckResult = '" + Row["CheckResult"].ToString().Replace("'", "''") + "'";
            }
            if (Row.Table.Columns.Contains("TaskEndTimeEnd") && !string.IsNullOrEmpty(Row["TaskEndTimeEnd"].ToString()))
            {
                wherestr = wherestr + " and TaskEndTime <= '" + Row["TaskEndTimeEnd"].ToString().Replace("'", "''") + "'";
            }
            if (Row.Table.Columns.Contains("ExecuteBeginTimeEnd") && !string.IsNullOrEmpty(Row["ExecuteBeginTimeEnd"].ToString()))
            {
                wherestr = wherestr + " and ExecuteBeginTime <= '" + Row["ExecuteBeginTimeEnd"].ToString().Replace("'", "''") + "'";
            }
            if (Row.Table.Columns.Contains("ExecuteEndTimeEnd") && !string.IsNullOrEmpty(Row["ExecuteEndTimeEnd"].ToString()))
            {
                wherestr = wherestr + " and ExecuteEndTime <= '" + Row["ExecuteEndTimeEnd"].ToString().Replace("'", "''") + "'";
            }
            wherestr += BaseFun.ConvertSearchSql(Row, wherestrChar);
            // IsOverDue "1" keeps unexecuted tasks whose TaskEndTime has already passed; any other
            // non-empty value keeps unexecuted tasks that are not yet due. Unexecuted means
            // ExecuteEndTime is NULL or equals the empty string.
            if (Row.Table.Columns.Contains("IsOverDue") && !string.IsNullOrEmpty(Row["IsOverDue"].ToString()))
            {
                if (Row["IsOverDue"].ToString() == "1")
                    wherestr += " and TaskEndTime < getdate() and isnull(ExecuteEndTime,'')=''";
                else
                    wherestr += " and TaskEndTime >= getdate() and isnull(ExecuteEndTime,'')=''";
            }
            DataSet list = new DataSet();
            // With no connection string for that community, the empty grid is returned and the
            // fragment built above goes unused; the 0 flag and the TaskRoleCode, FrequencyTitle,
            // TaskBeginTime sort apply only to this query.
            if (!string.IsNullOrEmpty(BurstED_DBConnstr))
                list = BaseGetData.GetList(BurstED_DBConnstr, out PageCount, out Counts, wherestr.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "TaskRoleCode,FrequencyTitle,TaskBeginTime", 0, "View_Tb_Eq_Task_Maintenance", "TaskId");
            else
                return "{\"total\":0,\"rows\":[]}";
            string str = JSONHelper.ToEasyUiGrid(list);
            return str;
        }


        #endregion
    }
}

/*
 * Shared helpers for the permission screens. GetTreeDepartment loads one level of the department
 * tree, limited to departments granted to the user for organ- or community-level logins.
 * GetListRoleData builds a search filter from the request row and passes it to the inherited
 * GetList against View_Tb_Sys_Role.
 */
using System.Data;
using System;
using ELBELIA.DBUtility;
using Common;

namespace Libraries
{
    /// <summary>
    /// Empower_Utils
    /// 权限管理通用功能类
    /// </summary>
    public class Empower_Utils : Old.BaseClass
    {
        /// <summary>
        /// 获取 Tree 机构列表 机构权限 自动处理
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private string GetTreeDepartment(DataRow dr)
        {
            // The parent to expand comes from an optional id column. When the column is absent or
            // empty, top-level departments, those whose Pid is null or empty, are returned.
            string Id = string.Empty;
            if (dr.Table.Columns.Contains("id"))
            {
                Id = dr["id"].ToString();
            }
            DataTable dtList = new DataTable();

            string Where = " AND ISNULL(Pid, '') = ''";
            if (!string.IsNullOrEmpty(Id))
            {
                Where = " AND ISNULL(Pid, '') = '" + Id.Replace("'", "''") + "'";
            }
            // ChildCount counts undeleted departments whose Pid equals the row's SortDepCode, and
            // the rows are ordered by Sort.
            string sql = @"SELECT A.*,ChildCount=ISNULL((SELECT COUNT(1) FROM View_Tb_Sys_Department B WHERE ISNULL(IsDelete,0)=0 AND B.Pid=A.SortDepCode),0)  FROM View_Tb_Sys_Department A WHERE 1 = 1 AND ISNULL(A.IsDelete, 0) = 0 "
                + Where + " ORDER BY Sort";
            //没有展示到部门层级
            if (!string.IsNullOrEmpty(bp.LoginOrganCode) && bp.LoginOrganCode != TypeRule.GardaLio.BlocCode && bp.LoginCommID == "0"
                || (int.Parse(bp.LoginCommID) > 0))
            {
                // For an organ login (an organ other than the group code, with community '0') or
                // any community above 0, the CTE starts from departments granted to the user's
                // roles, both directly and through Tb_Sys_Role's SysRoleCode, and climbs PID links
                // to add their ancestors. Only those departments are listed, ordered by
                // SortDepCode. int.Parse throws if LoginCommID is not numeric.
                sql = @"WITH Tb_Department (PID, SortDepCode) AS (SELECT PID, SortDepCode FROM View_Tb_Sys_Department WHERE 1 = 1 AND ISNULL(IsDelete, 0) = 0 
AND DepCode IN 
( SELECT DepCode FROM Tb_Sys_DepartmentRolePermissions WHERE RoleCode IN ( SELECT SysRoleCode RoleCode FROM dbo.Tb_Sys_Role WHERE RoleCode IN 
( SELECT RoleCode FROM Tb_Sys_UserRole WHERE UserCode = '" + bp.LoginUserCode + @"') UNION ALL SELECT RoleCode FROM Tb_Sys_UserRole WHERE UserCode = '" + bp.LoginUserCode + @"' 
 ) ) 
UNION ALL SELECT a.PID, a.SortDepCode FROM View_Tb_Sys_Department a INNER JOIN Tb_Department b ON a.SortDepCode = b.PID) 
SELECT *,ISNULL((SELECT COUNT(1) FROM View_Tb_Sys_Department B WHERE ISNULL(IsDelete,0)=0 AND B.Pid=A.SortDepCode),0) ChildCount FROM View_Tb_Sys_Department A WHERE 1 = 1 AND ISNULL(A.IsDelete, 0) = 0 "
+ Where + @" 
AND SortDepCode IN ( SELECT DISTINCT SortDepCode FROM Tb_Department A ) ORDER BY SortDepCode;";
            }

            dtList = new DbHelperSQLP(bp.LoginSQLConnStr).Query(sql).Tables[0];

            // The requested Id goes to the asynchronous tree builder, with SortDepCode and Sort as
            // extra fields.
            return new EasyUiTree().GetTreeJsonByTable_Asynchronous(dtList, "SortDepCode", "DepName", "Pid", Id, "SortDepCode,Sort");
        }

        /// <summary>
        /// 获取角色权限列表
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string GetListRoleData(DataRow dr)
        {
            // GetSearchSql turns the row's SortDepCode (rightlike), UpLevelName and RoleName
            // (like) into search conditions.
            string Filter = Common.SqlHelper.GetSearchSql(dr, new string[,] { { "SortDepCode", "rightlike" }, 
            { "UpLevelName", "like" }, { "RoleName", "like" } 
            });
            // A non-empty DepCode replaces the whole search filter with a test for roles whose
            // DepCode is empty, so the other search fields are then ignored.
            if (!string.IsNullOrEmpty(dr["DepCode"].ToString()))
            {
                Filter = " AND ISNULL(DepCode,'') = ''";
            }

            // Roles are listed from View_Tb_Sys_Role, with RoleCode as key and sort column.
            return GetList(dr, Filter, "View_Tb_Sys_Role", "RoleCode", 1, "RoleCode", "");
        }
    }
}

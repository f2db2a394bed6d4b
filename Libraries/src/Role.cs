/*
 * Handles role-management requests: Operate maps an operation name to a private handler, and each
 * handler reads its inputs from the first row of the passed DataTable. SetSysRole and SetUser call
 * stored procedures through DbHelperSQLP, and SaveRole and DelRole go through VelneRo using the
 * login connection string. RoleList builds a SQL filter from the request and the current login,
 * reads one page of roles, and returns it as EasyUI grid JSON. The write handlers return the
 * string "true" when the call completes, and database exceptions are left to propagate.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using ELBELIA.DBUtility;
using Model;
using DBComTables.Sys;
using System.Web;
using BusinessRule;
using DBComTables;
namespace Libraries
{
    public class Role : PubInfo
    {
        #region 操作类型
        /// <summary>
        /// Shared per instance; supplies the login connection string, organ code, roles and CommID
        /// used by the handlers.
        /// </summary>
        BasePage Bp = new BasePage();
        /// <summary>
        /// An unrecognised OpType matches no case and returns an empty string.
        /// </summary>
        public override string Operate(string OpType, DataTable Data)
        {
            string str = "";
            EasyUiTree Tree = new EasyUiTree();
            DataSet ds = new DataSet();
            // Indexing Rows[0] means an empty table throws here, before any handler runs.
            DataRow Row = Data.Rows[0];

            StringBuilder strWhere = new StringBuilder();
            switch (OpType)
            {
                case "RoleList":
                    str = RoleList(Data);
                    break;
                case "SaveRole":
                    str = SaveRole(Data);
                    break;
                case "DelRole":
                    str = this.DelRole(Data);
                    break;
                case "SetSysRole":
                    str = this.SetSysRole(Data);
                    break;
                case "SetUser":
                    str = this.SetUser(Data);
                    break;
            }
            return str;
        }
        /// <summary>
        /// 设置系统角色-角色权限
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string SetSysRole(DataTable Data)
        {
            DataRow Row = Data.Rows[0];
            SqlParameter[] param = new SqlParameter[] {
            new SqlParameter("@RoleCode",Row["RoleCode"].ToString()),
            new SqlParameter("@SysRoleCode",Row["SysRoleCode"].ToString())
            };
            // Uses the private connection string, not Bp.LoginSQLConnStr as DelRole and SaveRole
            // do.
            DbHelperSQLP dh = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            // The returned DataSet is not read; success is reported as "true" whatever the
            // procedure does.
            dh.RunProcedure("Proc_Role_SetSysRole", param, "ds");
            return "true";//扩展码只有true and false
        }

        /// <summary>
        /// 设置角色-人员
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string SetUser(DataTable Data)
        {
            DataRow Row = Data.Rows[0];
            SqlParameter[] param = new SqlParameter[] {
            new SqlParameter("@RoleCode",Row["RoleCode"].ToString()),
            new SqlParameter("@UserCode",Row["UserCode"].ToString())
            };
            DbHelperSQLP dh = new DbHelperSQLP(PubConstant.PrivateConnectionString);
            dh.RunProcedure("Proc_Role_SetUser", param, "ds");
            return "true";//扩展码只有true and false
        }

        /// <summary>
        /// 删除角色
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string DelRole(DataTable Data)
        {
            DataRow Row = Data.Rows[0];
            new VelneRo(Bp.LoginSQLConnStr).Sys_Role_Base_Delete(Row["RoleCode"].ToString());
            return "true";//扩展码只有true and false
        }

        /// <summary>
        /// 执行保存角色
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>
        private string SaveRole(DataTable Data)
        {
            DataRow Row = Data.Rows[0];
            TbSysRole model = new TbSysRole();
            model = BaseModel<TbSysRole>.ToModel(Row);
            // The client sends the literal "empty" (any case) to mean no department, stored as a
            // blank DepCode.
            if (Row["DepCode"].ToString().ToLower() == "empty")
            {
                model.DepCode = "";
            }
            // A blank SysRoleName clears SysRoleCode, so the role is saved without a linked system
            // role.
            if (Row["SysRoleName"].ToString().ToLower() == "")
            { model.SysRoleCode = ""; }
            // Only the exact value "edit" updates; any other OpType, including a missing value,
            // inserts a new role.
            if (Row["OpType"].ToString() == "edit")
                new VelneRo(Bp.LoginSQLConnStr).Sys_Role_Base_Update(ref model);
            else
                new VelneRo(Bp.LoginSQLConnStr).Sys_Role_Base_Insert(ref model);
            return "true";//扩展码只有true and false
        }

        /// <summary>
        /// 读取角色列表
        /// </summary>
        /// <param name="Data"></param>
        /// <returns></returns>

        private string RoleList(DataTable Data)
        {
            int pageCount, recordCount;
            string where = "";
            DataRow Row = Data.Rows[0];
            string DepCode = Row["DepCode"].ToString();
            // "all" adds no department filter, and "empty" selects roles whose DepCode is null or
            // blank; any other value filters on SortDepCode. When an IsLevel column is present the
            // match is a prefix, so "01" also matches "0102"; otherwise the match is exact. Single
            // quotes are doubled before concatenation.
            if (DepCode.ToLower() != "all")
            {
                if (DepCode.ToLower() != "empty")
                {
                    if (Data.Columns.Contains("IsLevel"))//是否包含子查询
                        where += " and SortDepCode like '" + DepCode.Replace("'", "''") + "%' ";
                    else
                        where += " and SortDepCode = '" + DepCode.Replace("'", "''") + "' ";
                }
                else
                {
                    where += " and isnull(DepCode,'') = ''";
                }
            }
            //如果有部门名称条件
            if (Row.Table.Columns.Contains("DepName") && !string.IsNullOrEmpty(Row["DepName"].ToString()))
            {
                where = where + " and DepName like '%" + AppGlobal.ToWildcard(Row["DepName"].ToString()).Replace("'", "''") + "%' ";
            }
            //如果有角色名称条件
            if (Row.Table.Columns.Contains("RoleName") && !string.IsNullOrEmpty(Row["RoleName"].ToString()))
            {
                where = where + " and RoleName like '%" + AppGlobal.ToWildcard(Row["RoleName"].ToString()).Replace("'", "''") + "%' ";
            }
            // Users whose organ is neither the bloc code nor blank, and otherwise users whose
            // CommID is not "0", get the same restriction to departments linked to their roles or
            // to roles with no department.
            if (Bp.LoginOrganCode != TypeRule.GardaLio.BlocCode && Bp.LoginOrganCode != "")
            {//非总行用户，只能查看本机构的角色及系统内置角色
                where += " AND (DepCode IN(SELECT DepCode FROM Tb_Sys_DepartmentRolePermissions WHERE RoleCode IN (" + Bp.LoginRoles + ")) OR ISNULL(DepCode,'')='')";
            }
            else if (Bp.LoginCommID != "0")
            {//非管理员，只能查看自身角色分配的机构内置角色
                where += " AND (DepCode IN(SELECT DepCode FROM Tb_Sys_DepartmentRolePermissions WHERE RoleCode IN (" + Bp.LoginRoles + ")) OR ISNULL(DepCode,'')='')";
            }
            // Page number and page size come from the "page" and "rows" columns, and rows are read
            // from view_Sys_Role_Filter sorted by DepCode with RoleCode as key.
            DataSet ds = BaseGetData.GetList(Bp.LoginSQLConnStr, out pageCount, out recordCount, where.ToString(), Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "DepCode", 0, "view_Sys_Role_Filter", "RoleCode");
            string EasyUIJsonStr = JSONHelper.ToEasyUiGrid(ds);
            return EasyUIJsonStr;
        }
        #endregion
    }
}

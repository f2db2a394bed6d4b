/*
 * Serves lookup dialogs, and each public method takes a DataRow of request fields. Most methods
 * build a WHERE fragment from that row plus login values inherited from BaseClass. They then
 * either return a list through GetList or GetListDataTable, or run a tree stored procedure and
 * turn its rows into tree JSON. When a tree query finds no row, the tree methods return a JSON
 * message object instead of a tree. Permission filters are added only when the row's IsPowerPost
 * or IsPowerLevel column equals a fixed literal. Sort field and order are checked against patterns
 * before they reach GetList.
 */
using System;
using System.Data;
using System.Data.Odbc;
using System.Data.OleDb;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using System.Data.SqlClient;
using ELBELIA.DBUtility;
using ELBELIA.BLL.Sys;
using System.Web.UI.WebControls;
using Common.SystemBase;
using Model.SystemBase;
using Libraries.SystemBase;

namespace Libraries
{
    public class SysDialog : BaseClass
    {
        public SysDialog()
        {
            // These fields are left blank because each method names its own view, table or
            // procedure.
            TableName = "";
            TableView = "";
            Key = "";
        }

        #region 楼宇树
        /// <summary>
        /// 楼宇树
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string GetListTreeBuild(DataRow dr)
        {
            // The procedure receives the current community, the requested building and the search
            // text as parameters.
            SqlParameter[] parameters = {
					        new SqlParameter("@CommID", LoginCommID),                 //小区编码
                            new SqlParameter("@BuildNum", dr["BuildNum"]),            //楼栋编码
                            new SqlParameter("@BuildName", dr["TreeBuildName"])     //搜索关键字(栋号/名称)
                   		};

            DataTable dt = new ELBELIA.DBUtility.DbHelperSQLP(LoginSQLConnStr).RunProcedure("Proc_Tb_HSPR_Building_Tree", parameters, "ds").Tables[0];
            // An empty result returns a JSON object with msg set instead of an empty tree, so
            // callers get one of two shapes.
            if (dt.Rows.Count == 0)
            {
                ExecResult msg = new ExecResult();
                msg.msg = "未查询到相关数据!";
                return Common.SystemBase.UtilsExtension.ToJson(msg);
            }
            else
            {
                // These columns are carried onto each tree node along with ID, Text and PID.
                string strTemp = "BuildSNum,UnitSNum,FloorSNum,Type,Location";
                return new EasyUiTree().GetTreeJsonByTable(dt, "ID", "Text", "PID", "", strTemp);
            }
        }
        #endregion

        #region 房屋对话框
        /// <summary>
        /// 房屋对话框
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string GetListRoom(DataRow dr)
        {
            // Each pair is a row column and the operator used to filter on it.
            string strWhere = UtilsSqlHelper.GetSearchSql(dr, new string[,] { { "RoomSign", "like" }, { "RoomName", "like" }, { "BuildName", "=" }, { "UnitSNum", "=" }, { "FloorSNum", "=" }, { "RegionSNum", "=" } });

            //增加小区编码查询条件
            if (!string.IsNullOrEmpty(LoginCommID) && LoginCommID != "0")
            {
                // A LoginCommID of "0" or empty skips this condition, so rooms from every
                // community are searched.
                strWhere += " AND CommID = '" + LoginCommID + "' ";
            }
            // Leaves out deleted rooms and rooms whose IsSplitUnite is 1 or 3.
            strWhere += " AND IsDelete=0 AND IsSplitUnite <> 1 AND IsSplitUnite <> 3 ";

            // The finished filter is saved to LoginExcelSQL before GetList runs, so both hold the
            // same conditions.
            LoginExcelSQL = strWhere;
            return GetList(dr, strWhere, "view_HSPR_Room_Filter", "RoomID");
        }
        #endregion

        #region 车位对话框
        /// <summary>
        /// 车位对话框
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string GetListPark(DataRow dr)
        {
            string strWhere = UtilsSqlHelper.GetSearchSql(dr, new string[,] { { "ParkName", "like" }, { "CustName", "like" }, { "RoomSign", "like" }, { "RoomName", "like" } });

            //增加小区编码查询条件
            if (!string.IsNullOrEmpty(LoginCommID) && LoginCommID != "0")
            {
                strWhere += " AND CommID = '" + LoginCommID + "' ";
            }
            // ISNULL makes a null IsDelete count as not deleted.
            strWhere += " AND ISNULL(IsDelete,0) = 0";

            LoginExcelSQL = strWhere;
            return GetList(dr, strWhere, "view_HSPR_ParkingSel_Filter", "ParkID");
        }
        #endregion

        #region 证件类型对话框
        /// <summary>
        /// 证件类型对话框
        /// </summary>
        /// <param name="dr">查询的SQL实体</param>
        /// <returns></returns>
        public string GetListCertificates(DataRow dr)
        {
            // Only DictionaryName is searched here; no community or permission condition is added.
            string strWhere = UtilsSqlHelper.GetSearchSql(dr, new string[,] { { "DictionaryName", "like" } });

            LoginExcelSQL = strWhere;
            return GetList(dr, strWhere, "Tb_Dictionary_PaperName", "DictionaryCode");
        }
        #endregion

        #region 获取树型结构-组织机构
        /// <summary>
        /// 获取树型结构-组织机构
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string GetListTreeOrgan(DataRow dr)
        {
            string strWhere = UtilsSqlHelper.GetSearchSql(dr, new string[,] { { "Name", "like" } });

            if (dr["IsPowerPost"].ToString() == "是")
            {
                // Keeps only organizations named in the role data of roles that the login user
                // holds.
                strWhere += " AND ID IN (SELECT DISTINCT OrganCode FROM Tb_Sys_RoleData WHERE RoleCode IN( SELECT RoleCode FROM Tb_Sys_UserRole WHERE UserCode = '" + LoginUserCode + "'))";
            }

            if (dr["IsPowerLevel"].ToString() == "是")
            {
                // Keeps organization IDs that start with the login organization's code; for
                // example, 01 matches 01, 0103 and 010305.
                strWhere += " AND ID LIKE '" + LoginOrganCode + "%' ";
            }

            SqlParameter[] parameters = {
					        new SqlParameter("@SqlWhere", strWhere)};
            DataTable dt = new ELBELIA.DBUtility.DbHelperSQLP(LoginSQLConnStr).RunProcedure("Proc_Tb_Sys_Organ_Tree", parameters, "ds").Tables[0];

            if (dt.Rows.Count == 0)
            {
                ExecResult msg = new ExecResult();
                msg.msg = "未查询到相关数据!";
                return Common.SystemBase.UtilsExtension.ToJson(msg);
            }
            else
            {
                // LastNodeTotal is carried onto each node.
                string strTemp = "LastNodeTotal";
                return new EasyUiTree().GetTreeJsonByTable(dt, "ID", "Name", "PID", "", strTemp);
            }
        }

        #endregion

        #region 获取SQL条件-小区
        /// <summary>
        /// 获取SQL条件-小区
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string GetSqlWhereCommunity(DataRow dr)
        {
            // 组装查询条件sql
            string strWhere = UtilsSqlHelper.GetSearchSql(dr, new string[,] { { "CommName", "like" }, { "OrganCode", "stringin" }, { "IsDelete", "=" } });

            //判断是否有岗位权限
            if (dr["IsPowerPost"].ToString() == "是")
            {
                // Role-data rows whose CommID is 0 or less are ignored, so only grants for a
                // specific community count.
                strWhere += " AND View_Tb_HSPR_Community.CommID IN (SELECT CommID FROM Tb_Sys_RoleData WHERE RoleCode IN( SELECT RoleCode FROM Tb_Sys_UserRole WHERE UserCode = '" + LoginUserCode + "') AND Tb_Sys_RoleData.CommID > 0)";
            }

            //判断是否有组织权限
            if (dr["IsPowerLevel"].ToString() == "是")
            {
                // This is the same prefix match on the login organization's code as in
                // GetListTreeOrgan.
                strWhere += " AND OrganCode LIKE '" + LoginOrganCode + "%' ";
            }

            return strWhere;
        }
        #endregion

        #region 获取实体-当前登录所在机构的小区
        /// <summary>
        /// 获取实体-当前登录所在机构的小区
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string GetModelCurLoginOrganCommunity(DataRow dr)
        {
            //增加小区未删除的限制条件
            string strWhere = " AND IsDelete=0";

            // With no community selected, this looks for the login organization's row whose CommID
            // is '0' or empty. Otherwise it looks for the login community itself.
            if (LoginCommID == "0" || string.IsNullOrEmpty(LoginCommID))
            {
                strWhere += " AND OrganCode='" + LoginOrganCode + "' AND (CommID='0' OR CommID='') ";
            }
            else
            {
                strWhere += " AND CommID='" + LoginCommID + "'";
            }
            return GetTopOne(strWhere, "View_Tb_HSPR_Community");
        }
        #endregion

        #region 小区对话框
        /// <summary>
        /// 小区对话框
        /// </summary>
        /// <param name="dr">查询的SQL实体</param>
        /// <returns></returns>
        public string GetListCommunity(DataRow dr)
        {

            // Shares GetSqlWhereCommunity with GetListDataTableCommunity, so both apply the same
            // filter and permissions.
            return GetList(dr, GetSqlWhereCommunity(dr),"View_Tb_HSPR_Community", GetSortField(dr), GetSortOrder(dr));
        }

        /// <summary>
        /// Accepts an empty value or a comma-separated list of names made of word characters and
        /// dots, such as "CommName" or "a.Name, b.ID". Any other value throws ArgumentException.
        /// </summary>
        private static string GetSortField(DataRow dr)
        {
            string value = dr["SortField"].ToString();
            if (!Regex.IsMatch(value, @"^\s*([\w\.]+(\s*,\s*[\w\.]+)*)?\s*$"))
                throw new ArgumentException("SortField");
            return value;
        }

        /// <summary>
        /// Accepts an empty value or a comma-separated list of asc or desc in any case, such as
        /// "asc, DESC". Any other value throws ArgumentException.
        /// </summary>
        private static string GetSortOrder(DataRow dr)
        {
            string value = dr["SortOrder"].ToString();
            if (!Regex.IsMatch(value, @"^\s*((?i:asc|desc)(\s*,\s*(?i:asc|desc))*)?\s*$"))
                throw new ArgumentException("SortOrder");
            return value;
        }

        /// <summary>
        /// 小区对话框(返回DataTable)
        /// </summary>
        /// <param name="dr">查询的SQL实体</param>
        /// <returns></returns>
        public string GetListDataTableCommunity(DataRow dr)
        {
            return GetListDataTable(GetSqlWhereCommunity(dr), "View_Tb_HSPR_Community");
        }
        #endregion

        #region 获取树型结构-组织机构-部门
        /// <summary>
        /// 获取树型结构-组织机构-部门
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string GetListTreeDepartment(DataRow dr)
        {
            // http://jeasyui.com/tutorial/ajax/tree7.php
            string id = string.Empty;
            string sqlwhere = string.Empty;
            bool IsAsynchronous = false;

            // It is the presence of an IsAsynchronous column, not its value, that turns on lazy
            // loading. In that mode only the children of the given PID are fetched, and root rows
            // are fetched when PID is missing or empty.
            if (dr.Table.Columns.Contains("IsAsynchronous"))
            {
                IsAsynchronous = true;

                if (dr.Table.Columns.Contains("PID"))
                {
                    id = dr["PID"].ToString();
                }

                sqlwhere = " AND ISNULL(PID, '') = ''";       //根节点 = ''

                if (!string.IsNullOrEmpty(id))
                {
                    // Quotes in the id are doubled here because it is joined into the filter text.
                    sqlwhere = " AND ISNULL(PID, '') = '" + id.Replace("'", "''") + "'";//节点 = 'id'
                }
            }
            else
            {
                // Without lazy loading, the whole tree is filtered by a like search on Name.
                sqlwhere = UtilsSqlHelper.GetSearchSql(dr, new string[,] { { "Name", "like" } });
            }

            //data_form中指定JSON parameters
            if (dr["IsPowerPost"].ToString() == "是")
            {
                // Covers roles the login user holds directly as well as the SysRoleCode mapped
                // from them in Tb_Sys_Role; UNION ALL joins the two sets.
                sqlwhere += " AND ID IN ( SELECT DepCode FROM Tb_Sys_DepartmentRolePermissions WHERE RoleCode IN ( SELECT SysRoleCode RoleCode FROM dbo.Tb_Sys_Role WHERE RoleCode IN ( SELECT RoleCode FROM Tb_Sys_UserRole WHERE UserCode = '" + LoginUserCode + "') UNION ALL SELECT RoleCode FROM Tb_Sys_UserRole WHERE UserCode = '" + LoginUserCode + "'  ) ) ";
            }

            SqlParameter[] parameters = {
					        new SqlParameter("@SqlWhere", sqlwhere)};
            DataTable dt = new ELBELIA.DBUtility.DbHelperSQLP(LoginSQLConnStr).RunProcedure("Proc_Tb_Sys_Department", parameters, "ds").Tables[0];
            EasyUiTree tree = new EasyUiTree();

            if (dt.Rows.Count == 0)
            {
                ExecResult msg = new ExecResult();
                msg.msg = "未查询到相关数据!";
                return Common.SystemBase.UtilsExtension.ToJson(msg);
            }
            else if (IsAsynchronous == true)
            {
                // The requested id is passed as the root, so only that one level of nodes is
                // built.
                return tree.GetTreeJsonByTable_Asynchronous(dt, "ID", "Name", "PID", id, "SortDepCode,LastNodeTotal");
            }
            else
            {
                return tree.GetTreeJsonByTable(dt, "ID", "Name", "PID", "", "SortDepCode,LastNodeTotal");
            }
        }
        #endregion

        #region 用户对话框

        /// <summary>
        /// 获取SQL条件-用户
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string GetSqlWhereUser(DataRow dr)
        {
            // DepCode uses the stringin operator, UserName uses like and IsDelete uses equality.
            string sqlwhere = UtilsSqlHelper.GetSearchSql(dr, new string[,] { { "DepCode", "stringin" }, { "UserName", "like" }, { "IsDelete", "=" } });

            //data_form中指定JSON parameters
            if (dr["IsPowerPost"].ToString() == "是")
            {
                // The same department permission as in GetListTreeDepartment, here applied to the
                // user's DepCode.
                sqlwhere += "AND DepCode IN ( SELECT DepCode FROM Tb_Sys_DepartmentRolePermissions WHERE RoleCode IN ( SELECT SysRoleCode RoleCode FROM dbo.Tb_Sys_Role WHERE RoleCode IN ( SELECT RoleCode FROM Tb_Sys_UserRole WHERE UserCode = '" + LoginUserCode + "') UNION ALL SELECT RoleCode FROM Tb_Sys_UserRole WHERE UserCode = '" + LoginUserCode + "'  ) ) ";
            }
            return sqlwhere;
        }

        /// <summary>
        /// 用户对话框
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        public string GetListUser(DataRow dr)
        {
            // Checks the sort field and sort order the same way as the community list.
            return GetList(dr, GetSqlWhereUser(dr), "View_Tb_Sys_User", GetSortField(dr), GetSortOrder(dr));
        }

        /// <summary>
        /// 用户对话框(返回DataTable)
        /// </summary>
        /// <param name="dr">查询的SQL实体</param>
        /// <returns></returns>
        public string GetListDataTableUser(DataRow dr)
        {
            string strWhere = GetSqlWhereUser(dr);
            return GetListDataTable(GetSqlWhereUser(dr), "View_Tb_Sys_User");
        }
        #endregion
    }
}

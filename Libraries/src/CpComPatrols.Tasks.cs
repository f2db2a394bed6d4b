/*
 * Serves the patrol-inspection task screens. Each method takes one request DataRow whose columns
 * are optional, turns the present, non-empty values into a SQL condition string, and runs it
 * against the login database or against the per-community database that bp.GetBurstConnection
 * returns for CommId. Most results are EasyUI grid or tree JSON; the check methods return "true",
 * "false" or an exception message. String values are placed in SQL after EscapeSql doubles their
 * single quotes. Many methods write the shared SQLConnStr, PageCount and Counts members, so a call
 * without CommId queries whatever connection string an earlier call left in SQLConnStr.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using ELBELIA.DBUtility;

namespace Libraries
{
    public partial class CpComPatrols : PubInfo
    {
        #region  方法实现相关变量
        #endregion

        #region 获取最大排序号
        /// <summary>
        /// 获取最大排序号
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetMaxSort(DataRow Row)
        {
            // Returns "" when the Type column is missing or empty, or when Type names no known
            // table; otherwise returns the next free Sort value as text.
            string MaxSort = "";
            string ID = "";
            // ID stays "" when the column is absent, and only the SysPointObject case uses it.
            if (Row.Table.Columns.Contains("ID") && Row["ID"].ToString() != "")
            {
                ID = Row["ID"].ToString();
            }
            DataTable DT = new DataTable();
            if (Row.Table.Columns.Contains("Type") && Row["Type"].ToString() != "")
            {
                // Only the Type value is trimmed, so " SysPoint " still selects a case.
                switch (Row["Type"].ToString().Trim())
                {
                    case "SysPointObject":
                        // Sort numbering is kept per SysPointID here, while the two other tables
                        // number all live rows together. Example: live Sort values 3 and 7 give 8,
                        // and no live rows give isnull(null,0)+1 = 1.
                        DT = ELBELIA.DBUtility.DbHelperSQL.Query(@"SELECT (isnull(max(Sort),0)+1) as Sort FROM Tb_CP_SysPointObject WHERE ISNULL(ISDELETE,0)=0 AND SysPointID='" + EscapeSql(ID) + "'").Tables[0];
                        break;
                    case "SysPoint":
                        // These queries use the static connection string of DbHelperSQL, which
                        // DepMenuList also assigns, so they run against whatever was last set
                        // there.
                        DT = ELBELIA.DBUtility.DbHelperSQL.Query(@"SELECT (isnull(max(Sort),0)+1) as Sort FROM Tb_CP_SysPoint WHERE ISNULL(ISDELETE,0)=0 ").Tables[0];
                        break;
                    case "SysStandard":
                        DT = ELBELIA.DBUtility.DbHelperSQL.Query(@"SELECT (isnull(max(Sort),0)+1) as Sort FROM Tb_CP_SysStandard WHERE ISNULL(ISDELETE,0)=0 ").Tables[0];
                        break;
                    default:
                        return "";
                }
                // An aggregate with no GROUP BY yields one row even on an empty table, so this
                // normally reads the single Sort value.
                if (DT.Rows.Count > 0)
                {
                    MaxSort = DT.Rows[0]["Sort"].ToString();
                }
            }
            return MaxSort;
        }
        #endregion

        #region 选择巡检人员
        /// <summary>
        /// Returns one page of users from View_Tb_CP_SysUserFilter that match every filter
        /// supplied, as EasyUI grid JSON ordered by UserCode.
        /// </summary>
        private string SelUser(DataRow Row)
        {
            int Counts;
            int PageCount;
            // Every later condition begins with AND, so the string can be appended after the
            // view's own filter.
            string SqlWhere = " AND ISNULL(IsDelete,0)=0";

            #region 根据传值查询人员
            if (Row.Table.Columns.Contains("RoleCode") && Row["RoleCode"].ToString() != "")
            {
                // CHARINDEX matches any role code that occurs as a substring of the passed text.
                // For example, "R10,R20" also matches a role coded "R1", because "R1" occurs
                // inside "R10".
                SqlWhere += @" and UserCode in (SELECT UserCode FROM dbo.Tb_Sys_UserRole WHERE CHARINDEX(RoleCode,'" + EscapeSql(Row["RoleCode"].ToString()) + "')>0)";
            }
            if (Row.Table.Columns.Contains("UserName") && Row["UserName"].ToString() != "")
            {
                // These LIKE values pass through AppGlobal.ToWildcard rather than EscapeSql before
                // being wrapped in '%…%'.
                SqlWhere += " and UserName like '%" + AppGlobal.ToWildcard(Row["UserName"].ToString().Trim()) + "%'";
            }
            if (Row.Table.Columns.Contains("LoginCode") && Row["LoginCode"].ToString() != "")
            {
                SqlWhere += " and LoginCode like '%" + AppGlobal.ToWildcard(Row["LoginCode"].ToString().Trim()) + "%'";
            }
            if (Row.Table.Columns.Contains("RoleName") && Row["RoleName"].ToString() != "")
            {
                SqlWhere += " and UserRoleNames like '%" + AppGlobal.ToWildcard(Row["RoleName"].ToString().Trim()) + "%'";
            }
            if (Row.Table.Columns.Contains("SysRoleName") && Row["SysRoleName"].ToString() != "")
            {
                SqlWhere += " and UserSysRoleNames like '%" + AppGlobal.ToWildcard(Row["SysRoleName"].ToString().Trim()) + "%'";
            }
            if (Row.Table.Columns.Contains("CkMobile") && Row["CkMobile"].ToString() != "")
            {
                // Any non-empty CkMobile value turns this filter on; the value itself is never
                // compared.
                SqlWhere += " and Isnull(isMobile,0) = 1 ";
            }
            if (Row.Table.Columns.Contains("CommID") && Row["CommID"].ToString() != "")
            {
                // Keeps only users holding a role whose data rights include this community.
                SqlWhere += " AND UserCode in  (SELECT ur.UserCode FROM dbo.Tb_Sys_UserRole ur LEFT JOIN dbo.Tb_Sys_RoleData sr ON sr.RoleCode = ur.RoleCode WHERE sr.CommID='" + EscapeSql(Row["CommID"].ToString()) + "')";
            }
            #endregion
            DataSet DS = new DataSet();
            // page and rows are read without a column check, so a request without them throws
            // before any query runs.
            DS = BaseGetData.GetList(Bp.LoginSQLConnStr, out PageCount, out Counts, SqlWhere.ToString(),
                Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "UserCode", 0, "View_Tb_CP_SysUserFilter", "UserCode");

            string RETStr = JSONHelper.ToEasyUiGrid(DS);
            return RETStr;
        }
        #endregion

        /// <summary>
        /// 加载目录菜单，系统角色权限编号ZD1001
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string DepMenuList(DataRow Row)
        {
            // This assigns the static DbHelperSQL connection string, which changes where later
            // DbHelperSQL.Query calls, such as those in GetMaxSort, connect.
            ELBELIA.DBUtility.DbHelperSQL.ConnectionString = Bp.LoginSQLConnStr.ToString();

            DataTable Table;
            SqlParameter[] sqlParam ={
                                new SqlParameter("@UserCode",SqlDbType.VarChar,3999),
                                new SqlParameter("@OrganCode",SqlDbType.VarChar,3999)
                               };
            sqlParam[0].Value = bp.LoginUserCode;
            sqlParam[1].Value = ""; //查出所有机构

            DbHelperSQLP dh = new DbHelperSQLP(bp.LoginSQLConnStr);
            // The procedure builds the organ/community rows the current user may see, and its
            // first table becomes a tree keyed by OrganCode under ParentCode.
            Table = dh.RunProcedure("Proc_Tb_Sys_RoleData_BuildRoleView_Comm", sqlParam, "dt").Tables[0];
            EasyUiTree tree = new EasyUiTree();
            string tablenull = "OrganCode,CommID,ParentCode,CommType";
            return tree.GetTreeJsonByTable(Table, "OrganCode", "OrganName", "ParentCode", "", tablenull);
        }

        #region 小区公共方法
        /// <summary>
        /// 小区公共方法
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string GetComm(DataRow Row)
        {
            // Returns every matching community as EasyUI JSON with no paging.
            StringBuilder SqlWhere = new StringBuilder();
            string RETStr = "";

            string hiSearchOrganCode = string.Empty;
            string SearchCommname = string.Empty;

            #region 小区公共参数
            // These columns are only checked for presence; an empty value later skips its filter.
            if (Row.Table.Columns.Contains("hiSearchOrganCode"))
            {
                hiSearchOrganCode = Row["hiSearchOrganCode"].ToString();
            }

            if (Row.Table.Columns.Contains("searchCommname"))
            {
                SearchCommname = Row["searchCommname"].ToString();
            }
            #endregion

            #region 构建查询条件
            // Rows whose IsDelete is NULL count as not deleted.
            SqlWhere.Append(" and isnull(community.IsDelete,0)!=1");
            string[] OrganCodes = hiSearchOrganCode.Split(',');
            // Without this guard, splitting "" would yield one empty code and produce the
            // condition OrganCode = ''.
            if (!string.IsNullOrEmpty(hiSearchOrganCode))
            {
                #region    机构条件
                // When any listed code equals "01", no organ restriction is added. Example:
                // "0102,0103" appends " and (community.OrganCode = '0102' or community.OrganCode =
                // '0103' ) ".
                if (OrganCodes.Contains("01") == false)    //权限编号  ZD1001[机构编号001 不是系统标识]
                {
                    for (int i = 0; i < OrganCodes.Length; i++)
                    {
                        if (i == 0)
                        {
                            SqlWhere.Append(" and (community.OrganCode = '" + EscapeSql(OrganCodes[i]) + "'");
                        }
                        else
                        {
                            SqlWhere.Append(" or community.OrganCode = '" + EscapeSql(OrganCodes[i]) + "'");
                        }
                    }
                    // Closes the parenthesis opened for the first code, so the OR chain stays
                    // grouped and does not loosen the earlier ANDs.
                    SqlWhere.Append(" ) ");
                }
                #endregion

            }
            if (!string.IsNullOrEmpty(SearchCommname))
            {
                SqlWhere.Append(" and community.CommName like '%" + EscapeSql(SearchCommname) + "%' ");
            }
            // Always added, whatever else was passed: only communities granted to the logged-in
            // user through view_Sys_User_RoleData_Filter are returned.
            SqlWhere.Append(" AND community.CommId in ( select CommId from view_Sys_User_RoleData_Filter WHERE UserCode ='" + Bp.LoginUserCode + "' )  ");
            #endregion

            RETStr = JSONHelper.DataTableToEasyUiJson(new ELBELIA.BLL.HSPR.Bll_Tb_HSPR_Community().GetListJoin(SqlWhere.ToString()).Tables[0]);
            return RETStr;
        }
        #endregion

        #region 小区组织树过滤
        private string GetOrganTreeByOrgan(DataRow Row)
        {
            string strSQLEx = string.Empty;
            DBComTables.Sys.TbSysOrgan OrganData = new DBComTables.Sys.TbSysOrgan();
            // Limits the organ tree to organs that the view grants to the logged-in user.
            strSQLEx = " AND OrganCode in ( select OrganCode from view_Sys_User_RoleData_Filter WHERE UserCode ='" + Bp.LoginUserCode + "' )  ";
            OrganData.SQLEx = strSQLEx;
            DataTable OrganTable = new BusinessRule.VelneRo(Bp.LoginSQLConnStr).Sys_Organ_Base_Filter(ref OrganData);

            EasyUiTree tree = new EasyUiTree();
            // The parent link column is PrentOrganCode, spelled as the table returns it; a
            // different name would leave every node without a parent.
            return tree.GetTreeJsonByTable(OrganTable, "OrganCode", "OrganName", "PrentOrganCode", "", "OrganCode,PrentOrganCode");
        }
        #endregion


        #region 获取任务列表
        /// <summary>
        /// 获取任务列表
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string GetCpPlanTaskList(DataRow Row)
        {
            #region 构造查询条件
            // Returns one page of tasks ordered by BeginTime; Flag picks the task state and may
            // switch the source view.
            string SearchSql = " AND ISNULL(ISDELETE,0)=0";
            // Each pair names a request column and a comparison tag, and Help.GetSqlParamSplicing
            // appends the conditions for the columns that are present.
            string[,] wheres =
                           {
                               {"CommId","="},
                               {"TaskSource","="},
                               {"TaskNO","like"},
                               {"TaskLevelId","="},
                               {"TaskRoleName","like"},
                               {"TaskUserName","like"},
                               {"StartBeginTime","datetime>="},
                               {"EndBeginTime","datetime<="},
                               {"StartEndTime","datetime>="},
                               {"EndEndTime","datetime<="},
                               {"StartDidBeginTime","datetime>="},
                               {"EndDidBeginTime","datetime<="},
                               {"StartDidEndTime","datetime>="},
                               {"EndDidEndTime","datetime<="},
                               {"PlanState","num="},
                               {"PlanName","like"},
                               {"FrequencyTitle","="},
                               {"IsClose","num="},
                               {"CloseReason","="}
                           };
            SearchSql += Help.GetSqlParamSplicing(Row, wheres);

            string funName = "View_Tb_CP_TaskPlanMaintenance";
            // Flag takes one of four state names; any other value adds no state filter.
            if (Row.Table.Columns.Contains("Flag") && !string.IsNullOrEmpty(Row["Flag"].ToString()))
            {
                if (Row["Flag"].ToString() == "未完成")
                {
                    if (Row.Table.Columns.Contains("isDesk") && !string.IsNullOrEmpty(Row["isDesk"].ToString()))
                    {
                        // isDesk further keeps only tasks whose BeginTime has already passed.
                        SearchSql += " AND BeginTime <= getdate()";
                    }
                    // Not finished means PlanState is not 2, the task is not closed, and EndTime
                    // is empty or later than now. Now comes from the application server clock and
                    // is parsed as style 120 (yyyy-mm-dd hh:mi:ss).
                    SearchSql += " AND ISNULL(PlanState,0) <> 2 AND (EndTime > CONVERT(DATETIME,'" +
                        System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "',120) OR ISNULL(EndTime,'')='') " +
                        "AND ISNULL(IsClose,0) <> 1";
                }
                if (Row["Flag"].ToString() == "已过期")
                {
                    // A NULL EndTime makes the less-than test false, so tasks with no end time
                    // never appear as expired.
                    SearchSql += " AND ISNULL(PlanState,0) <> 2 AND EndTime < CONVERT(DATETIME,'" +
                        System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "',120) AND ISNULL(IsClose,0) <> 1 ";
                }
                if (Row["Flag"].ToString() == "已完成")
                {
                    // Finished tasks that have not yet been sent for audit; the audit state
                    // columns come from the execution view chosen just below.
                    SearchSql += " AND ISNULL(PlanState,0) = 2 AND (ISNULL(AuditState,'')='' OR AuditState='未送审')";
                    funName = "View_Tb_CP_TaskExecutionIsAudit";


                }
                if (Row["Flag"].ToString() == "待审核")
                {
                    SearchSql += " AND ISNULL(PlanState,0) = 2 AND AuditState='已送审未审核'";
                    // Waiting for audit shares the finished view and differs from it only by
                    // AuditState.
                    funName = "View_Tb_CP_TaskExecutionIsAudit";
                }
            }
            // Tasks are kept when their TaskLevelId occurs anywhere in the text returned by
            // CanSeeTaskLevel, which is a substring test and not a list match.
            string TaskLeveIds = CanSeeTaskLevel();
            SearchSql += " and CHARINDEX(TaskLevelId,'" + TaskLeveIds + "')>0";
            #endregion
            DataSet ds = new DataSet();

            #region 获取单个小区配置库连接获取数据
            if (Row.Table.Columns.Contains("CommId") && !string.IsNullOrEmpty(Row["CommId"].ToString()))
            {
                SearchSql += " AND CommId = '" + EscapeSql(Row["CommId"].ToString()) + "'";
                // Choosing the community's "Main" connection here also leaves it in SQLConnStr for
                // later calls.
                SQLConnStr = bp.GetBurstConnection(Row["CommId"].ToString(), "CP", "Main");
            }
            #endregion
            // With no connection string, no query runs and the empty DataSet is what gets
            // serialised.
            if (!string.IsNullOrEmpty(SQLConnStr))
            {
                ds = BaseGetData.GetList(SQLConnStr, out PageCount, out Counts, SearchSql.ToString(), Convert.ToInt32(Row["page"]),
                    Convert.ToInt32(Row["rows"].ToString()), "BeginTime", 1, funName, "TaskId");
            }
            string RETStr = JSONHelper.ToEasyUiGrid(ds);
            return RETStr;
        }
        #endregion

        #region 维护任务
        /// <summary>
        /// 获取任务巡查点列表
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string GetCpPlanTaskPointList(DataRow Row)
        {
            // No IsDelete condition is added for this list.
            string strSQLEx = "";
            if (Row.Table.Columns.Contains("TaskId") && !string.IsNullOrEmpty(Row["TaskId"].ToString()))
            {
                strSQLEx = strSQLEx + " And TaskId = '" + EscapeSql(Row["TaskId"].ToString()) + "'";
            }
            #region 获取单个小区配置库连接获取数据
            if (Row.Table.Columns.Contains("CommId") && !string.IsNullOrEmpty(Row["CommId"].ToString()))
            {
                strSQLEx = strSQLEx + " AND CommId = '" + EscapeSql(Row["CommId"].ToString()) + "'";
                SQLConnStr = bp.GetBurstConnection(Row["CommId"].ToString(), "CP", "Main");
            }
            #endregion
            DataSet DS = new DataSet();
            if (!string.IsNullOrEmpty(SQLConnStr))
            {
                // Points are ordered by DidTime descending, then required points first, then Sort,
                // with TaskPointId as the key.
                DS = BaseGetData.GetList(SQLConnStr, out PageCount, out Counts, strSQLEx.ToString(),
                Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "DidTime desc,IsMustCheck desc,sort", 0, "View_Tb_CP_TaskPointList", "TaskPointId");
            }
            string RETStr = JSONHelper.ToEasyUiGrid(DS);
            return RETStr;
        }
        #endregion

        #region 获取巡检图片
        /// <summary>
        /// 获取巡检图片
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string GetCpPlanTaskFilesList(DataRow Row)
        {
            // Returns one page of a task's photo records from Tb_CP_TaskFiles, ordered by
            // PhotoTime.
            string SearchSql = " AND ISNULL(IsDelete,0)=0 ";
            if (Row.Table.Columns.Contains("TaskId") && !string.IsNullOrEmpty(Row["TaskId"].ToString()))
            {
                SearchSql = SearchSql + " And TaskId = '" + EscapeSql(Row["TaskId"].ToString()) + "'";
            }
            if (Row.Table.Columns.Contains("TaskPointId") && !string.IsNullOrEmpty(Row["TaskPointId"].ToString()))
            {
                SearchSql = SearchSql + " And TaskPointId = '" + EscapeSql(Row["TaskPointId"].ToString()) + "'";
            }
            DataSet DS = new DataSet();
            #region 获取单个小区配置库连接获取数据
            if (Row.Table.Columns.Contains("CommId") && !string.IsNullOrEmpty(Row["CommId"].ToString()))
            {
                SearchSql += " AND CommId = '" + EscapeSql(Row["CommId"].ToString()) + "'";
                SQLConnStr = bp.GetBurstConnection(Row["CommId"].ToString(), "CP", "Main");
            }
            #endregion
            if (!string.IsNullOrEmpty(SQLConnStr))
            {
                // TaskId and TaskPointId are both optional; when only CommId is given, the photos
                // of every task in that community are paged.
                DS = BaseGetData.GetList(SQLConnStr, out PageCount, out Counts, SearchSql.ToString(),
                    Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "PhotoTime", 1, "Tb_CP_TaskFiles", "FileID");
            }
            string RETStr = JSONHelper.ToEasyUiGrid(DS);
            return RETStr;
        }
        #endregion

        #region 加载任务记录

        /// <summary>
        /// 加载任务记录
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string GetTaskOtherPointPercentageList(DataRow Row)
        {
            // This local variable hides the shared SQLConnStr, so without CommId it stays ""
            // instead of reusing an earlier connection.
            string SQLConnStr = "";
            #region 获取单个小区配置库连接获取数据
            if (Row.Table.Columns.Contains("CommId") && !string.IsNullOrEmpty(Row["CommId"].ToString()))
            {
                SQLConnStr = bp.GetBurstConnection(Row["CommId"].ToString(), "CP", "Main");
            }
            #endregion

            StringBuilder SqlWhere = new StringBuilder();
            DataSet DS = new DataSet();
            // Without a TaskId nothing is queried and the empty DataSet is returned as the grid.
            if (Row.Table.Columns.Contains("TaskId") && !string.IsNullOrEmpty(Row["TaskId"].ToString()))
            {
                SqlWhere.Append(" And TaskId = '" + EscapeSql(Row["TaskId"].ToString()) + "'");
                string TableName = "View_Cp_TaskPointPercentage";
                // Page 1 with int.MaxValue rows returns every point of the task in one page, and
                // the request's page and rows are ignored.
                DS = BaseGetData.GetList(SQLConnStr, out PageCount, out Counts, SqlWhere.ToString(), 1, int.MaxValue,
                                    "SysPointId", 1, TableName, "SysPointId");
            }
            string RETStr = JSONHelper.ToEasyUiGrid(DS);
            return RETStr;
        }
        #endregion

        #region 加载其他巡检内容
        /// <summary>
        /// 加载其他巡检内容
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string GetPlanTaskStandard(DataRow Row)
        {
            // Returns one page of the standards checked for a task or task point, ordered by
            // PointId.
            string SearchSql = "";
            if (Row.Table.Columns.Contains("TaskId") && !string.IsNullOrEmpty(Row["TaskId"].ToString()))
            {
                SearchSql = SearchSql + " And TaskId = '" + EscapeSql(Row["TaskId"].ToString()) + "'";
            }
            if (Row.Table.Columns.Contains("TaskPointId") && !string.IsNullOrEmpty(Row["TaskPointId"].ToString()))
            {
                SearchSql = SearchSql + " And TaskPointId = '" + EscapeSql(Row["TaskPointId"].ToString()) + "'";
            }
            DataSet DS = new DataSet();
            #region 获取单个小区配置库连接获取数据
            if (Row.Table.Columns.Contains("CommId") && !string.IsNullOrEmpty(Row["CommId"].ToString()))
            {
                SearchSql += " AND CommId = '" + EscapeSql(Row["CommId"].ToString()) + "'";
                SQLConnStr = bp.GetBurstConnection(Row["CommId"].ToString(), "CP", "Main");
            }
            #endregion
            if (!string.IsNullOrEmpty(SQLConnStr))
            {
                DS = BaseGetData.GetList(SQLConnStr, out PageCount, out Counts, SearchSql.ToString(),
                    Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "PointId", 1, "View_Tb_CP_TaskStandardList", "TsId");
            }
            string RETStr = JSONHelper.ToEasyUiGrid(DS);
            return RETStr;
        }
        #endregion

        #region 删除任务图片
        private string DelCpFile(DataRow Row)
        {
            SqlParameter[] sqlParam ={
                                                  new SqlParameter("@FileId",SqlDbType.VarChar,50)
                                                };
            // FileId is read without a column check, so a request without it throws.
            sqlParam[0].Value = Row["FileId"].ToString();

            int iChange;

            DataSet DS = new DataSet();
            #region 获取单个小区配置库连接获取数据
            if (Row.Table.Columns.Contains("CommId") && !string.IsNullOrEmpty(Row["CommId"].ToString()))
            {
                SQLConnStr = bp.GetBurstConnection(Row["CommId"].ToString(), "CP", "Main");
            }
            #endregion
            if (!string.IsNullOrEmpty(SQLConnStr))
            {
                DbHelperSQLP dh = new DbHelperSQLP(SQLConnStr);
                // The procedure performs the delete; the affected count in iChange is not
                // examined.
                dh.RunProcedure("Proc_Tb_CP_TaskFiles_Delete", sqlParam, out iChange);
            }
            // Always returns "", whether or not the procedure ran or removed anything.
            return "";
        }
        #endregion

        #region 巡检点报事
        /// <summary>
        ///巡检点报事
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string TaskPointIncident(DataRow Row)
        {
            StringBuilder SqlWhere = new StringBuilder();
            string RETStr = "";
            // These locals hide the shared PageCount and Counts, so this method leaves those
            // members unchanged.
            int PageCount, Count;

            if (Row.Table.Columns.Contains("CommId") && !string.IsNullOrEmpty(Row["CommId"].ToString()))
            {
                SqlWhere.Append(" AND CommId = '" + EscapeSql(Row["CommId"].ToString()) + "'");
                SQLConnStr = bp.GetBurstConnection(Row["CommId"].ToString(), "CP", "Main");
            }
            if (Row.Table.Columns.Contains("TaskId") && !string.IsNullOrEmpty(Row["TaskId"].ToString()))
            {
                SqlWhere.Append(" AND TaskId = '" + EscapeSql(Row["TaskId"].ToString()) + "'");
            }
            if (Row.Table.Columns.Contains("TaskPointId") && !string.IsNullOrEmpty(Row["TaskPointId"].ToString()))
            {
                SqlWhere.Append(" AND TaskPointId = '" + EscapeSql(Row["TaskPointId"].ToString()) + "'");
            }
            DataSet DS = new DataSet();
            if (!string.IsNullOrEmpty(SQLConnStr))
            {
                // Incidents are ordered by CommID and then IncidentDate.
                DS = BaseGetData.GetList(SQLConnStr, out PageCount, out Count, SqlWhere.ToString(),
                        Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "CommID,IncidentDate", 1, "View_Tb_CP_TaskPointIncident", "TaskIncidentId");
            }

            RETStr = JSONHelper.ToEasyUiGrid(DS);
            return RETStr;
        }
        #endregion

        #region 验证验证报告是否是状态
        /// <summary>
        /// 验证验证报告是否是状态
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string CheckTaskVerificationRepor(DataRow Row)
        {
            // "true" means no live report exists for the filters, "false" means at least one
            // exists, and any exception returns its message instead.
            string RETStr = "true";
            try
            {
                // TOP 1 is enough, because only whether a row exists matters.
                string Sql = "SELECT TOP 1 TaskVerificationReportID FROM Tb_CP_TaskVerificationRepor WHERE ISNULL(IsDelete,0)=0 ";
                if (Row.Table.Columns.Contains("CommId") && !string.IsNullOrEmpty(Row["CommId"].ToString()))
                {
                    Sql += " And CommId = '" + EscapeSql(Row["CommId"].ToString()) + "'";
                    // Uses the community's "Read" connection, whereas the list methods above use
                    // "Main".
                    SQLConnStr = bp.GetBurstConnection(Row["CommId"].ToString(), "CP", "Read");
                }
                if (Row.Table.Columns.Contains("TaskId") && !string.IsNullOrEmpty(Row["TaskId"].ToString()))
                {
                    Sql += " And TaskId = '" + EscapeSql(Row["TaskId"].ToString()) + "'";
                }
                DataTable Table = new DataTable();
                // If no connection string is known, Table stays empty and the answer is "true".
                if (!string.IsNullOrEmpty(SQLConnStr))
                {
                    Table = new DbHelperSQLP(SQLConnStr).Query(Sql).Tables[0];
                }
                if (Table.Rows.Count > 0)
                {
                    RETStr = "false";
                }
            }
            catch (Exception ex)
            {
                RETStr = ex.Message;
            }
            return RETStr;
        }
        #endregion

        #region 判断用户是否有执行任务权限是否可操作
        /// <summary>
        /// 判断用户是否有执行任务权限
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string CheckIsJurisdiction(DataRow Row)
        {
            // Returns "true" only when the login user may execute the task; a missing task or a
            // missing CommId gives "false".
            string RETStr = "false";
            try
            {
                // The task's user and role lists (codes separated by commas) are read from the task itself, by TaskId in the
                // community's CP database, and compared code by code.
                DataTable TaskTable = new DataTable();
                // TaskId is only checked for presence, and an empty TaskId matches no task, which
                // leaves the result "false".
                if (Row.Table.Columns.Contains("TaskId") && Row.Table.Columns.Contains("CommId") && !string.IsNullOrEmpty(Row["CommId"].ToString()))
                {
                    TaskTable = new DbHelperSQLP(bp.GetBurstConnection(Row["CommId"].ToString(), "CP", "Read")).Query("SELECT TaskUserCode,TaskRoleCode FROM View_Tb_CP_TaskPlanMaintenance WHERE TaskId=@TaskId", new SqlParameter("@TaskId", Row["TaskId"].ToString())).Tables[0];
                }
                string TaskUserCode = TaskTable.Rows.Count > 0 ? TaskTable.Rows[0]["TaskUserCode"].ToString() : "";
                string TaskRoleCode = TaskTable.Rows.Count > 0 ? TaskTable.Rows[0]["TaskRoleCode"].ToString() : "";
                // A non-empty user list decides the result alone, and the role list is then
                // ignored even if the user holds a listed role.
                if (!string.IsNullOrEmpty(TaskUserCode))
                {
                    // Codes must match exactly after splitting: "U01,U02" grants U02 but not U0.
                    // No trimming is done, so "U01, U02" does not grant U02.
                    if (TaskUserCode.Split(',').Contains(bp.LoginUserCode))
                    {
                        RETStr = "true";
                    }
                }
                else if (!string.IsNullOrEmpty(TaskRoleCode))
                {
                    // Adding commas to both sides turns CHARINDEX into a whole-code match: ",R1,"
                    // is not found in ",R10,R2,", but ",R2," is.
                    string Sql = @" SELECT * FROM tb_sys_userrole WHERE CHARINDEX(','+RoleCode+',', ','+@TaskRoleCode+',')>0  AND UserCode=@UserCode";
                    DataTable Table = new DbHelperSQLP(bp.LoginSQLConnStr).Query(Sql, new SqlParameter("@TaskRoleCode", TaskRoleCode), new SqlParameter("@UserCode", bp.LoginUserCode)).Tables[0];
                    if (Table.Rows.Count > 0)
                    {
                        // A matching row has a non-empty RoleCode, because CHARINDEX on a NULL
                        // RoleCode cannot be greater than zero.
                        if (Table.Rows[0]["RoleCode"].ToString() != "")
                        {
                            RETStr = "true";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                RETStr = ex.Message;
            }
            return RETStr;

        }


        #endregion

        #region 判断用户是否有审核权限
        /// <summary>
        /// 判断用户是否有审核权限
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string CheckIsAudit(DataRow Row)
        {
            // Returns "true" when one of the login user's roles maps to a SysRoleCode contained in
            // the level's AuditingRoleCode, "false" when none does, and the exception message on
            // failure.
            string RETStr = string.Empty;
            try
            {
                #region 判断是否有审核权限
                // The LEFT JOIN keeps every live level, and SysRoleCode is NULL where the user has
                // no matching role. That NULL becomes "" below and yields "false". CHARINDEX is
                // again a substring test on AuditingRoleCode.
                string Sql = @" SELECT top 1 r.SysRoleCode FROM dbo.Tb_CP_TaskLevel tl
                                     LEFT JOIN(SELECT rl.SysRoleCode FROM dbo.Tb_Sys_UserRole ur LEFT JOIN dbo.Tb_Sys_Role rl ON ur.RoleCode = rl.RoleCode WHERE ur.UserCode = '" + bp.LoginUserCode + "') r ON CHARINDEX(r.SysRoleCode, tl.AuditingRoleCode) > 0 WHERE ISNULL(tl.IsDelete,0)=0";
                // Without TaskLevelId every live level qualifies, and TOP 1 with no ORDER BY
                // decides the result from whichever single row the server returns first.
                if (Row.Table.Columns.Contains("TaskLevelId") && !string.IsNullOrEmpty(Row["TaskLevelId"].ToString()))
                {
                    Sql += " AND LevelId = '" + AppGlobal.StrToStr(Row["TaskLevelId"].ToString().Trim()) + "'";
                }
                DataTable Table = new DbHelperSQLP(bp.LoginSQLConnStr).Query(Sql).Tables[0];
                if (Table.Rows.Count > 0)
                {
                    // DBNull.ToString() is "", so a level with no matching role falls to "false".
                    if (Table.Rows[0]["SysRoleCode"].ToString() != "")
                    {
                        RETStr = "true";
                    }
                    else
                    {
                        RETStr = "false";
                    }
                }
                else
                {
                    RETStr = "false";
                }
                #endregion
            }
            catch (Exception ex)
            {
                RETStr = ex.Message;
            }
            return RETStr;
        }
        #endregion

        #region 获取任务巡查路线
        /// <summary>
        /// 获取任务巡查路线
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        public string GetTaskRoute(DataRow Row)
        {
            // Returns two JSON results joined by "|": the required points in planned order, then
            // the same points in the order they were visited.
            string RETStr = string.Empty;
            // CommId and TaskId are read without column checks, so a request lacking either column
            // throws.
            SQLConnStr = bp.GetBurstConnection(Row["CommId"].ToString(), "CP", "Read");
            // The first list holds required points only, ordered by Sort, with the visit time and
            // visitor of each.
            string Sql = @"SELECT TaskPointId,DidTime,DidUserName,PointName FROM dbo.View_Tb_CP_TaskPointList WHERE TaskId='" + EscapeSql(Row["TaskId"].ToString()) + "' AND ISNULL(IsMustCheck,0)=1 ORDER BY Sort";
            DataTable Table = new DbHelperSQLP(SQLConnStr).Query(Sql).Tables[0];
            RETStr = JSONHelper.FromDataTable(Table);

            // Unvisited points have NULL DidTime and are replaced by a far-future date, so they
            // sort after all visited ones. Example: A (Sort 1, done 10:05), B (Sort 2, not done)
            // and C (Sort 3, done 09:50) give A,B,C first and C,A,B second.
            Sql = @"SELECT TaskPointId FROM dbo.View_Tb_CP_TaskPointList WHERE TaskId='" + EscapeSql(Row["TaskId"].ToString()) + "' AND ISNULL(IsMustCheck,0)=1 ORDER BY ISNULL(DidTime,'2099-12-31'),Sort";
            Table = new DbHelperSQLP(SQLConnStr).Query(Sql).Tables[0];
            RETStr = RETStr + "|" + JSONHelper.FromDataTable(Table);
            return RETStr;
        }
        #endregion

        #region 获取巡检验证报告
        /// <summary>
        /// 获取巡检验证报告
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string GetTaskVerificationReporList(DataRow Row)
        {
            string SearchSql = " AND ISNULL(IsDelete,0)=0";

            // This local variable hides the shared SQLConnStr, so only this call's CommId decides
            // the connection.
            string SQLConnStr = "";

            SQLConnStr = bp.GetBurstConnection(Row["CommId"].ToString(), "CP", "Read");

            // These tags use the vocabulary of BaseFun.ConvertSearchSql ("string=", "mindate",
            // "maxint" and so on), which differs from the tags passed to Help.GetSqlParamSplicing.
            string[,] wheres =
                           {
                               {"CommId","string="},
                               {"PresentationName","string"},
                               {"CompilingPersonName","string"},
                               {"RectificationPersonLiableName","string"},
                               {"IsCompleteRectification","int"},
                               {"AddTimeStart","mindate"},
                               {"AddTimeEnd","maxdate"},
                               {"AcceptanceQualificationTimeStart","mindate"},
                               {"AcceptanceQualificationTimeEnd","maxdate"},
                               {"ProblemNumStart","minint"},
                               {"ProblemNumEnd","maxint"},
                               {"RectificationNumStart","minint"},
                               {"RectificationNumEnd","maxint"},
                               {"AcceptanceResponsiblePersonName","string"}
                           };
            SearchSql += BaseFun.ConvertSearchSql(Row, wheres);

            #region  根据带过来的参数
            // Any non-empty OpType limits the list to audited reports; an unknown OpType adds
            // nothing further.
            if (Row.Table.Columns.Contains("OpType") && !string.IsNullOrEmpty(Row["OpType"].ToString()))
            {
                SearchSql += " AND AuditState='已审核'";
                //未验收
                switch (Row["OpType"].ToString())
                {
                    case "NoAcceptance":
                        // Needing rectification but not yet accepted as qualified.
                        SearchSql += " AND ISNULL(IsRectification,0)=1 AND ISNULL(IsAcceptanceQualification,0)=0";
                        break;
                    case "Acceptance":
                        // Needing rectification and already accepted as qualified.
                        SearchSql += " AND ISNULL(IsRectification,0)=1 AND ISNULL(IsAcceptanceQualification,0)=1";
                        break;
                    case "NoRectification":
                        // Reports that do not require rectification.
                        SearchSql += " AND ISNULL(IsRectification,0)=0";
                        break;
                    default:
                        break;
                }
            }
            #endregion

            string funName = "View_Tb_CP_TaskVerificationRepor";
            DataSet DS = new DataSet();

            // Without a connection string this returns a literal empty grid,
            // {"total":0,"rows":[]}, instead of serialising an empty DataSet.
            if (!string.IsNullOrEmpty(SQLConnStr))
                DS = BaseGetData.GetList(SQLConnStr, out PageCount, out Counts, SearchSql.ToString(),
                    Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "AddTime", 1, funName, "TaskVerificationReportID");
            else
                return "{\"total\":0,\"rows\":[]}";

            string RETStr = JSONHelper.ToEasyUiGrid(DS);
            return RETStr;
        }
        #endregion

        #region 获取不及格扣分项
        /// <summary>
        /// 获取不及格扣分项
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string GetUnqualifiedDeductionList(DataRow Row)
        {
            // Returns one page of a task's failed deduction items ordered by Code, keyed by
            // TaskPointId.
            string strSQLEx = "";


            #region 获取单个小区配置库连接获取数据
            // This method reads the column as "CommID" and uses the "Read" connection.
            if (Row.Table.Columns.Contains("CommID") && !string.IsNullOrEmpty(Row["CommID"].ToString()))
            {
                strSQLEx = strSQLEx + " And CommID = '" + EscapeSql(Row["CommID"].ToString()) + "'";
                SQLConnStr = bp.GetBurstConnection(Row["CommID"].ToString(), "CP", "Read");
            }
            #endregion
            if (Row.Table.Columns.Contains("TaskId") && !string.IsNullOrEmpty(Row["TaskId"].ToString()))
            {
                strSQLEx = strSQLEx + " And TaskId = '" + EscapeSql(Row["TaskId"].ToString()) + "'";
            }
            string funName = "View_Tb_Cp_TaskUnqualifiedDeduction";
            // No guard on SQLConnStr here, so the query runs with whatever value the member
            // already holds.
            DataSet DS = BaseGetData.GetList(SQLConnStr, out PageCount, out Counts, strSQLEx.ToString(),
                Convert.ToInt32(Row["page"]), Convert.ToInt32(Row["rows"].ToString()), "Code", 1, funName, "TaskPointId");
            string RETStr = JSONHelper.ToEasyUiGrid(DS);
            return RETStr;
        }
        #endregion

        #region 获取巡检行为专项检查
        /// <summary>
        /// 获取巡检行为专项检查
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string GetTaskProfessionalInspectionList(DataRow Row)
        {
            // Returns "" when no rows are found, not an empty grid.
            string CommID = "";
            string TaskId = "";
            string RETStr = "";
            DataTable DT = new DataTable();
            if (Row.Table.Columns.Contains("CommID") && !string.IsNullOrEmpty(Row["CommID"].ToString()))
            {
                CommID = Row["CommID"].ToString();
                SQLConnStr = bp.GetBurstConnection(Row["CommID"].ToString(), "CP", "Read");
            }
            if (Row.Table.Columns.Contains("TaskId") && !string.IsNullOrEmpty(Row["TaskId"].ToString()))
            {
                TaskId = Row["TaskId"].ToString();
            }
            #region 任务来自问题上报时，3个必要字段需要读取源头数据，而不是自身数据
            // Both CommID and TaskId are needed, and with either one missing DT stays empty and ""
            // is returned.
            if (!string.IsNullOrEmpty(CommID) && !string.IsNullOrEmpty(TaskId))
            {

                #region 任务来自问题上报时，3个必要字段需要读取源头数据，而不是自身数据(考虑到CPTask.ComID是NULL的情况，转移到此处处理的逻辑)
                string sql = @"select * from View_Tb_CP_TaskProfessionalInspectionList  where  isnull(IsDelete,0)=0 and CommID='" + EscapeSql(CommID) + "' and TaskId='" + EscapeSql(TaskId) + "'";
                DT = new DbHelperSQLP(SQLConnStr).Query(sql).Tables[0];
                // When the view has no rows for the task, the procedure is run with the task,
                // community and login user, and its first table replaces the empty result.
                if (DT.Rows.Count == 0)
                {
                    SqlParameter[] sqlParam ={
                                                new SqlParameter("@TaskId",SqlDbType.VarChar,50),
                                                new SqlParameter("@CommId",SqlDbType.VarChar,50),
                                                new SqlParameter("@UserCode",SqlDbType.VarChar,50),
                                                new SqlParameter("@UserName",SqlDbType.VarChar,50)
                                               };
                    sqlParam[0].Value = TaskId;
                    sqlParam[1].Value = CommID;
                    sqlParam[2].Value = bp.LoginUserCode;
                    sqlParam[3].Value = bp.LoginUserName;
                    DT = new DbHelperSQLP(SQLConnStr).RunProcedure("Proc_Tb_Cp_TaskProfessionalInspection", sqlParam, "ds").Tables[0];
                }

                #endregion
            }
            #endregion


            // DataTableToEasyUiJson is used only when rows exist.
            if (DT.Rows.Count > 0)
            {
                RETStr = JSONHelper.DataTableToEasyUiJson(DT);
            }

            return RETStr;
        }
        #endregion

        #region 获取问题详细列表
        /// <summary>
        /// 获取问题详细列表
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string GetTaskRectificationRequirementsList(DataRow Row)
        {
            string CommID = "";
            string TaskId = "";
            if (Row.Table.Columns.Contains("CommID") && !string.IsNullOrEmpty(Row["CommID"].ToString()))
            {
                CommID = Row["CommID"].ToString();
                SQLConnStr = bp.GetBurstConnection(Row["CommID"].ToString(), "CP", "Read");
            }
            if (Row.Table.Columns.Contains("TaskId") && !string.IsNullOrEmpty(Row["TaskId"].ToString()))
            {
                TaskId = Row["TaskId"].ToString();
            }
            // A missing CommID or TaskId is compared as '', so the query still runs and matches
            // only rows stored with empty values.
            string sql = @"select TaskRectificationRequirementsID,QuestionCategory,QuestionCategoryName,RectificationTimeLimit,ProblemDescription,RectificationRequirements,
                                        RectificationSituation,
                                        IsRectification,
                                        RectificationTime from View_Tb_CP_TaskRectificationRequirements  where  isnull(IsDelete,0)=0 and CommID='" + EscapeSql(CommID) + "' and TaskId='" + EscapeSql(TaskId) + "'";
            // The query uses SQLConnStr even when no CommID was supplied in this call.
            DataTable DT = new DbHelperSQLP(SQLConnStr).Query(sql).Tables[0];
            string RETStr = JSONHelper.DataTableToEasyUiJson(DT);
            return RETStr;
        }
        #endregion

        #region 通过ID删除任务问题列表(编辑时候修改，整改要求来源于问题上报时候删除)
        /// <summary>
        /// 通过ID删除任务问题列表
        /// </summary>
        /// <param name="Row"></param>
        /// <returns></returns>
        private string DeleteTaskRectificationRequirementsById(DataRow Row)
        {
            // Returns "true" whenever the update runs without throwing, even when it changes no
            // row; any exception gives "false" and its message is dropped.
            try
            {
                string CommID = "";
                string TaskId = "";
                string TaskRectificationRequirementsID = "";
                if (Row.Table.Columns.Contains("CommID") && !string.IsNullOrEmpty(Row["CommID"].ToString()))
                {
                    CommID = Row["CommID"].ToString();
                    SQLConnStr = bp.GetBurstConnection(Row["CommID"].ToString(), "CP", "Main");
                }
                if (Row.Table.Columns.Contains("TaskId") && !string.IsNullOrEmpty(Row["TaskId"].ToString()))
                {
                    TaskId = Row["TaskId"].ToString();
                }
                if (Row.Table.Columns.Contains("TaskRectificationRequirementsID") && !string.IsNullOrEmpty(Row["TaskRectificationRequirementsID"].ToString()))
                {
                    TaskRectificationRequirementsID = Row["TaskRectificationRequirementsID"].ToString();
                }
                // A soft delete that marks IsDelete = 1. All three values must match, and a
                // missing value is compared as ''.
                string sql = @"update Tb_Cp_TaskRectificationRequirements set IsDelete=1 where CommID='" + EscapeSql(CommID) + "' and TaskId='" + EscapeSql(TaskId) + "' AND TaskRectificationRequirementsID='" + EscapeSql(TaskRectificationRequirementsID) + "'";
                new DbHelperSQLP(SQLConnStr).ExecuteSql(sql);
            }
            catch (Exception)
            {
                return "false";
            }
            return "true";
        }
        #endregion

        #region 转义SQL字符串值
        /// <summary>
        /// Null becomes "" and each single quote is doubled, so O'Brien becomes O''Brien; no other
        /// character is changed.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return (value ?? string.Empty).Replace("'", "''");
        }
        #endregion
    }
}

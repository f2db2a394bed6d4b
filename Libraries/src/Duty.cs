/*
 * Handles the shift-handover module's requests. Operate takes an operation name and a one-row
 * DataTable, then passes that row to a single handler, which returns a JSON or result string. Read
 * handlers build a SQL WHERE fragment from the row's columns, page through a view or table with
 * BaseGetData.GetList, and turn the page into grid JSON. Write handlers either fill a model from
 * the row with AppGlobal.FillModel, stamp it with Bp.LoginUserCode and the current time, and run
 * generated INSERT or UPDATE SQL, or they call a stored procedure whose result value decides
 * success. Several deletes set IsDelete to 1 instead of removing rows, and many reads add
 * ISNULL(IsDelete,0)=0 to skip such rows.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using ELBELIA.Model;
using ELBELIA.Model.Duty;
using ELBELIA.DBUtility;
using DapperExtensions;
namespace Libraries
{
/// <summary>
/// Overrides PubInfo's Operate entry point. Every database call below uses the connection string in
/// Bp.LoginSQLConnStr and records the acting user from Bp.LoginUserCode.
/// </summary>
public class Duty : PubInfo
{
    private BasePage bp = new BasePage();
    /// <summary>
    /// Receives the page count from BaseGetData.GetList in GetDutyInformationRegistrationList,
    /// SelProjectTemplate, CheckHandoverPhotograph and checkProjectIsOk. The other methods declare
    /// a local of the same name that hides this field, so it holds only the value from the latest
    /// of those four calls on this instance.
    /// </summary>
    private int pageCount = 0;
    /// <summary>
    /// Shared in the same way as pageCount; it receives the total row count that GetList reports in
    /// those same four methods.
    /// </summary>
    private int count = 0;

    #region 公共方法
    /// <summary>
    /// Only the first row of data is read, so data must hold at least one row or Rows[0] throws. An
    /// opType that matches no case leaves result empty, and the method returns an empty string.
    /// </summary>
    public override string Operate(string opType, DataTable data)
    {
        string result = string.Empty;
        DataRow dr = data.Rows[0];

        // Matching is exact and case-sensitive, so callers must send the names exactly as written,
        // including the lower-case start of checkProjectIsOk.
        switch (opType)
        {
            // Role and user pickers: each of these returns one page of grid JSON, using the page
            // and rows columns of the same row.
            case "GetCommRoleList":
                result = GetCommRoleList(dr);//获取分公司下的系统角色
                break;
            case "GetCommRoleListDuty":
                result = GetCommRoleListDuty(dr);//任务交接班获取分公司下的系统角色
                break;
            case "GetRoleList":
                result = GetRoleList(dr);//获取角色列表
                break;
            case "CheckCommSysRole":
                result = CheckCommSysRole(dr);//验证总部业务角色下是否有重复的系统角色
                break;
            case "CheckSpecificSysRole":
                result = CheckSpecificSysRole(dr);//验证具体项目模板下是否有重复的系统角色
                break;
            // Headquarters template operations. They cover the template itself and then, keyed by
            // HeadquartersTemplateID, its duty register items, handover register items and
            // handover materials, each with search, save and delete.
            case "SearchHeadquartersModel":
                result = SearchHeadquartersModel(dr);//查询总部模板
                break;
            case "SaveHeadquartersModel":
                result = SaveHeadquartersModel(dr);//修改总部模板
                break;
            case "DelHeadquartersModel":
                result = DelHeadquartersModel(dr);//删除总部模板
                break;
            case "SearchHeadquartersDutyRegistration":
                result = SearchHeadquartersDutyRegistration(dr);//查询总部模板值班登记
                break;
            case "SaveHeadquartersDutyRegistration":
                result = SaveHeadquartersDutyRegistration(dr);//修改总部模板值班登记
                break;
            case "DelHeadquartersDutyRegistration":
                result = DelHeadquartersDutyRegistration(dr);//删除总部模板值班登记
                break;
            case "SearchHeadquartersHandoverRegistration":
                result = SearchHeadquartersHandoverRegistration(dr);//查询总部交班登记参数
                break;
            case "SaveHeadquartersHandoverRegistration":
                result = SaveHeadquartersHandoverRegistration(dr);//修改总部交班登记参数
                break;
            case "DelHeadquartersHandoverRegistration":
                result = DelHeadquartersHandoverRegistration(dr);//删除总部交班登记参数
                break;
            case "SearchHeadquartersHandoverMaterial":
                result = SearchHeadquartersHandoverMaterial(dr);//查询总部交接物资管理模板
                break;
            case "SaveHeadquartersHandoverMaterial":
                result = SaveHeadquartersHandoverMaterial(dr);//修改总部交接物资管理模板
                break;
            case "DelHeadquartersHandoverMaterial":
                result = DelHeadquartersHandoverMaterial(dr);//删除总部交接物资管理模板
                break;
            // Project template operations follow the same layout as the headquarters set. They are
            // keyed by ProjectTemplateID and backed by the Tb_Duty_Project tables and their views.
            case "SearchProjectTemplateSet":
                result = SearchProjectTemplateSet(dr);//查询项目模板
                break;
            case "SaveProjectTemplateSet":
                result = SaveProjectTemplateSet(dr);//修改项目模板
                break;
            case "DelProjectTemplate":
                result = DelProjectTemplate(dr);//删除项目模板
                break;
            case "SearchProjectDutyRegistration":
                result = SearchProjectDutyRegistration(dr);//查询项目模板值班登记
                break;
            case "SaveProjectDutyRegistration":
                result = SaveProjectDutyRegistration(dr);//修改项目模板值班登记
                break;
            case "DelProjectDutyRegistration":
                result = DelProjectDutyRegistration(dr);//删除项目模板值班登记
                break;
            case "SearchProjectHandoverRegistration":
                result = SearchProjectHandoverRegistration(dr);//查询项目交班登记参数
                break;
            case "SaveProjectHandoverRegistration":
                result = SaveProjectHandoverRegistration(dr);//修改项目交班登记参数
                break;
            case "DelProjectHandoverRegistration":
                result = DelProjectHandoverRegistration(dr);//删除项目交班登记参数
                break;
            case "SearchProjectHandoverMaterial":
                result = SearchProjectHandoverMaterial(dr);//查询项目交接物资模板
                break;
            case "SaveProjectHandoverMaterial":
                result = SaveProjectHandoverMaterial(dr);//修改项目交接物资模板
                break;
            case "DelProjectHandoverMaterial":
                result = DelProjectHandoverMaterial(dr);//删除项目交接物资模板
                break;

            // Duty record operations: listing, creating, auditing, updating, deleting and checking
            // handover records in Tb_Duty_Record.
            case "GetDutyInformationRegistrationList":
                result = GetDutyInformationRegistrationList(dr);//查询任务交接信息列表
                break;
            case "SelProjectTemplate":
                result = SelProjectTemplate(dr); //获取单位项目模板
                break;
            case "SaveDutyInformationRegistration":
                result = SaveDutyInformationRegistration(dr); //修改任务交接登记
                break;
            case "DelDutyInformationRegistration":
                result = DelDutyInformationRegistration(dr);//删除任务交接登记
                break;
            case "CheckHandoverPhotograph":
                result = CheckHandoverPhotograph(dr);//验证交接时是否拍照
                break;

            case "checkProjectIsOk":
                result = checkProjectIsOk(dr);
                break;


            // Per-record entries, listed by tab and saved in bulk through table-valued parameters,
            // plus staff change and closing of a record.
            case "SearchDutyRegistrationInfo":
                result = SearchDutyRegistrationInfo(dr);//查询值班登记
                break;
            case "SaveDutyRecordRegistration":
                result = SaveDutyRecordRegistration(dr);//保存值班登记
                break;
            case "SaveDutyRecordHandoverRegister":
                result = SaveDutyRecordHandoverRegister(dr);//保存交接登记参数
                break;
            case "SaveDutyRecordHandoverMaterial":
                result = SaveDutyRecordHandoverMaterial(dr);//保存交接物资管理
                break;
            case "DutyInformationMaintenance_Update":
                result = DutyInformationMaintenance_Update(dr);//修改交接人员
                break;
            case "DutyInformationMaintenance_Close":
                result = DutyInformationMaintenance_Close(dr);//取消交班
                break;

            // Photo attachments of a duty record, kept in Tb_Duty_RecordFiles, and the user picker
            // for handover staff.
            case "GetListDutyFile": //照片详细
                result = GetListDutyFile(dr);
                break;
            case "SaveDutyFile": //照片保存
                result = SaveDutyFile(dr);
                break;
            case "DelDutyFile": //照片删除
                result = DelDutyFile(dr);
                break;
            case "SelUser": //交班人员
                result = SelUser(dr);
                break;
        }
        return result;
    }
    #endregion

    #region 选人公共方法


    /// <summary>
    /// 获取分公司下的系统角色
    /// </summary>
    /// <param name="Row">分公司参数</param>
    /// <returns></returns>
    string GetCommRoleList(DataRow Row)
    {
        // These locals hide the class fields, so this call leaves the shared paging fields alone.
        // The page and rows columns must hold integer text; Convert.ToInt32 throws FormatException
        // otherwise, and nothing here catches it.
        int count, pageCount;

        //分公司参数
        string strWhereRoleCode = " and isnull(DepCode,'') = ''";
        // RoleName must exist in the row. Doubling single quotes keeps the value inside its
        // literal, e.g. a'b becomes '%a''b%'. An empty RoleName gives '%%', which matches every
        // role name that is not NULL.
        strWhereRoleCode += " And RoleName like '%" + Row["RoleName"].ToString().Trim().Replace("'", "''") + "%'";

        ////查询符合条件的角色
        DataSet ds6 = BaseGetData.GetList(
                        Bp.LoginSQLConnStr,
                        out pageCount,
                        out count,
                        strWhereRoleCode.ToString(),
                        Convert.ToInt32(Row["page"]),
                        Convert.ToInt32(Row["rows"].ToString()),
                        "RoleCode",
                        0,
                        "view_Sys_Role_Filter",
                        "RoleCode"
                        );

        // The page comes from view_Sys_Role_Filter, keyed and sorted on RoleCode, and is limited
        // to roles whose DepCode is NULL or empty.
        string resultJson = JSONHelper.ToEasyUiGrid(ds6);
        return resultJson;
    }
    /// <summary>
    /// 任务交接班获取分公司下的系统角色
    /// </summary>
    /// <param name="Row">分公司参数</param>
    /// <returns></returns>
    string GetCommRoleListDuty(DataRow Row)
    {
        // Filter and paging are identical to GetCommRoleList; only the source view differs, so a
        // change to the filter has to be made in both methods.
        int count, pageCount;

        //分公司参数
        string strWhereRoleCode = " and isnull(DepCode,'') = ''";
        // RoleName is required here as well; an empty value matches every role that has a name.
        strWhereRoleCode += " And RoleName like '%" + Row["RoleName"].ToString().Trim().Replace("'", "''") + "%'";

        ////查询符合条件的角色
        DataSet ds6 = BaseGetData.GetList(
                        Bp.LoginSQLConnStr,
                        out pageCount,
                        out count,
                        strWhereRoleCode.ToString(),
                        Convert.ToInt32(Row["page"]),
                        Convert.ToInt32(Row["rows"].ToString()),
                        "RoleCode",
                        0,
                        "view_Duty_Sys_Role_Filter",
                        "RoleCode"
                        );

        // Returns the page read from view_Duty_Sys_Role_Filter.
        string resultJson = JSONHelper.ToEasyUiGrid(ds6);
        return resultJson;
    }

    /// <summary>
    /// 获取角色列表
    /// </summary>
    /// <param name="Row">角色参数</param>
    /// <returns></returns>
    string GetRoleList(DataRow Row)
    {
        // Each filter is added only when its column exists and holds non-empty text. A row with
        // none of them sends only a single space as the filter, so GetList pages through all of
        // View_Duty_GetRoleList.
        int count, pageCount;

        //角色参数
        string strWhereRoleCode = " ";

        // RoleName is a trimmed partial match. CommID and SysRoleCode below are trimmed exact
        // matches, so a caller can combine unit, system role and name.
        if (Row.Table.Columns.Contains("RoleName") && !string.IsNullOrEmpty(Row["RoleName"].ToString()))
            strWhereRoleCode += " And RoleName like '%" + Row["RoleName"].ToString().Trim().Replace("'", "''") + "%'";

        if (Row.Table.Columns.Contains("CommID") && !string.IsNullOrEmpty(Row["CommID"].ToString()))
            strWhereRoleCode += " And CommID = '" + Row["CommID"].ToString().Trim().Replace("'", "''") + "'";

        if (Row.Table.Columns.Contains("SysRoleCode") && !string.IsNullOrEmpty(Row["SysRoleCode"].ToString()))
            strWhereRoleCode += " And SysRoleCode = '" + Row["SysRoleCode"].ToString().Trim().Replace("'", "''") + "'";


        ////查询符合条件的角色
        DataSet ds6 = BaseGetData.GetList(
                        Bp.LoginSQLConnStr,
                        out pageCount,
                        out count,
                        strWhereRoleCode.ToString(),
                        Convert.ToInt32(Row["page"]),
                        Convert.ToInt32(Row["rows"].ToString()),
                        "RoleCode",
                        0,
                        "View_Duty_GetRoleList",
                        "RoleCode"
                        );

        // Sorted and keyed on RoleCode, with the 0 flag after the sort column as in the other
        // pickers.
        string resultJson = JSONHelper.ToEasyUiGrid(ds6);
        return resultJson;
    }

    /// <summary>
    /// 获取人员列表
    /// </summary>
    /// <param name="Row">人员参数</param>
    /// <returns></returns>
    string SelUser(DataRow Row)
    {
        // Builds up to seven optional AND clauses against View_Tb_CP_SysUserFilter. Each clause
        // applies only when its column exists and its text is not empty.
        int count, pageCount;

        //角色参数
        string strWhereRoleCode = "";
        if (Row.Table.Columns.Contains("RoleCode") && Row["RoleCode"].ToString() != "")
        {
            // CHARINDEX checks whether a user's role code occurs inside the supplied text, so
            // RoleCode may carry several codes at once. For example, 'R1,R2' keeps users who hold
            // role R1 or R2.
            strWhereRoleCode += " and UserCode in (SELECT UserCode FROM dbo.Tb_Sys_UserRole WHERE CHARINDEX(RoleCode,'" + Row["RoleCode"].ToString().Replace("'", "''") + "')>0)";
        }
        if (Row.Table.Columns.Contains("UserName") && Row["UserName"].ToString() != "")
        {
            // The name, login and role-name filters trim the value and pass it through
            // AppGlobal.ToWildcard before placing it between % signs. The quote doubling used
            // elsewhere is not applied on these three filters.
            strWhereRoleCode += " and UserName like '%" + AppGlobal.ToWildcard(Row["UserName"].ToString().Trim()) + "%'";
        }
        if (Row.Table.Columns.Contains("LoginCode") && Row["LoginCode"].ToString() != "")
        {
            strWhereRoleCode += " and LoginCode like '%" + AppGlobal.ToWildcard(Row["LoginCode"].ToString().Trim()) + "%'";
        }
        if (Row.Table.Columns.Contains("RoleName") && Row["RoleName"].ToString() != "")
        {
            strWhereRoleCode += " and UserRoleNames like '%" + AppGlobal.ToWildcard(Row["RoleName"].ToString().Trim()) + "%'";
        }
        if (Row.Table.Columns.Contains("SysRoleName") && Row["SysRoleName"].ToString() != "")
        {
            strWhereRoleCode += " and UserSysRoleNames like '%" + AppGlobal.ToWildcard(Row["SysRoleName"].ToString().Trim()) + "%'";
        }
        if (Row.Table.Columns.Contains("CkMobile") && Row["CkMobile"].ToString() != "")
        {
            // Any non-empty CkMobile value switches this filter on; the value itself is never
            // read. A NULL isMobile counts as 0 and is excluded.
            strWhereRoleCode += " and Isnull(isMobile,0) = 1 ";
        }
        if (Row.Table.Columns.Contains("CommID") && Row["CommID"].ToString() != "")
        {
            // Keeps users holding at least one role whose Tb_Sys_RoleData row carries this CommID.
            // Rows that the LEFT JOIN leaves without a match have a NULL sr.CommID and fail the
            // WHERE comparison.
            strWhereRoleCode += " AND UserCode in  (SELECT ur.UserCode FROM dbo.Tb_Sys_UserRole ur LEFT JOIN dbo.Tb_Sys_RoleData sr ON sr.RoleCode = ur.RoleCode WHERE sr.CommID='" + Row["CommID"].ToString().Replace("'", "''") + "')";
        }


        ////查询符合条件的用户
        DataSet ds6 = BaseGetData.GetList(
                        Bp.LoginSQLConnStr,
                        out pageCount,
                        out count,
                        strWhereRoleCode.ToString(),
                        Convert.ToInt32(Row["page"]),
                        Convert.ToInt32(Row["rows"].ToString()),
                        "UserCode",
                        0,
                        "View_Tb_CP_SysUserFilter",
                        "UserCode"
                        );

        // The user page is keyed and sorted on UserCode before it is serialised.
        string resultJson = JSONHelper.ToEasyUiGrid(ds6);
        return resultJson;
    }
    #endregion

    #region 任务交接班
    /// <summary>
    /// 查询任务交接信息列表
    /// </summary>
    /// <param name="dr"></param>
    /// <returns></returns>
    public string GetDutyInformationRegistrationList(DataRow dr)
    {
        // Help.GetSqlParamSplicing receives the row and a list of columns, each paired with a
        // comparison keyword such as =, like, charindex, date>= or datetime<=. It returns the base
        // WHERE fragment. The clauses below are appended by hand because they span several columns
        // or need custom SQL.
        string strWhere = Help.GetSqlParamSplicing(dr,
            new string[,]{
                         { "ID", "=" },
                         { "CommId", "=" },
                         { "ProjectTemplateID", "=" },
                         { "RoleCode", "=" },
                         { "DutyPoint", "like" },
                         { "TaskSource", "=" },
                         { "TakeoverAbnormalReport", "like" },
                         { "StartDutyDate", "date>=" },
                         { "EndDutyDate", "date<=" },
                         { "DutyShifts", "=" },
                         { "HandoverAbnormalReport", "like" },
                         { "IsTakeover", "=" },
                         { "IsNormal", "=" },
                         { "IsClose", "=" },
                         { "DutyUserCode", "charindex" },
                         { "RoleName", "like" },
                         { "BeginTime", "datetime>=" },
                         { "EndTime", "datetime<=" },
                         { "IsHandover", "=" },
                         { "IsClose", "=" },
                         { "IsTakeoverAbnormalReport", "=" },
                         { "IsHandoverAbnormalReport", "=" }
            });

        // One IsAllNormal value is applied to three flags at once, with NULL read as 0. For
        // example, IsAllNormal=1 keeps only records whose IsNormal, CheckRegister and
        // CheckMaterial are all 1, while 0 keeps records where all three are 0 or NULL.
        if (dr.Table.Columns.Contains("IsAllNormal") && !string.IsNullOrEmpty(dr["IsAllNormal"].ToString()))
        {
            string isAllNormal = dr["IsAllNormal"].ToString().Replace("'", "''");
            strWhere = strWhere + " and isnull(IsNormal,0)='" + isAllNormal + "' and isnull(CheckRegister,0)='" + isAllNormal + "' and isnull(CheckMaterial,0)='" + isAllNormal + "' ";
        }
        if (dr.Table.Columns.Contains("OpType") && !string.IsNullOrEmpty(dr["OpType"].ToString()))
        {
            // OpType 'audit' narrows the list to records that carry the text '有' in either the
            // takeover or the handover abnormal-report column. Any other OpType value adds
            // nothing.
            if (dr["OpType"].ToString() == "audit")
            {
                strWhere = strWhere + " and (IsTakeoverAbnormalReport='有' OR IsHandoverAbnormalReport='有')";
            }
        }

        if (dr.Table.Columns.Contains("SearchCommId") && !string.IsNullOrEmpty(dr["SearchCommId"].ToString()))
        {
            // SearchCommId holds several unit IDs in one string. A record qualifies when its
            // CommID, as text, appears anywhere in that string; for example, '101,102' matches
            // CommID 101 and CommID 102.
            strWhere = strWhere + " and charindex(convert(varchar(36),CommID),'" + dr["SearchCommId"].ToString().Replace("'", "''") + "')>0";
        }

        // Added last, so soft-deleted records stay out whatever the caller sends; a NULL IsDelete
        // counts as live.
        strWhere += " AND ISNULL(IsDelete,0)=0";

        DataSet ds = BaseGetData.GetList(
           Bp.LoginSQLConnStr,
            out pageCount,
           out count,
           strWhere,
            Convert.ToInt32(dr["page"]),
           Convert.ToInt32(dr["rows"]),
           "AddTime",
           1,
           "View_Duty_Record",
           "ID");

        // GetList wrote into the class-level pageCount and count fields; the page, sorted on
        // AddTime with flag 1 and keyed on ID, is returned as grid JSON.
        return JSONHelper.ToEasyUiGrid(ds);


    }

    /// <summary>
    /// 获取单位项目模板
    /// </summary>
    /// <param name="dr"></param>
    /// <returns></returns>
    public string SelProjectTemplate(DataRow dr)
    {
        // The query starts from the soft-delete filter, so an absent or empty CommId lists every
        // live project template across all units.
        string strWhere = " AND ISNULL(IsDelete,0)=0";



        if (dr.Table.Columns.Contains("CommId") && !string.IsNullOrEmpty(dr["CommId"].ToString()))
        {
            // With CommId given, only that unit's templates are listed.
            strWhere = strWhere + " AND CommID='" + dr["CommId"].ToString().Replace("'", "''") + "'";
        }


        DataSet ds = BaseGetData.GetList(
           Bp.LoginSQLConnStr,
            out pageCount,
           out count,
           strWhere,
            Convert.ToInt32(dr["page"]),
           Convert.ToInt32(dr["rows"]),
           "Sort",
           0,
           "View_Duty_SelProjectTemplate",
           "ID");

        // Sorted on Sort with flag 0. Like GetDutyInformationRegistrationList, this call writes
        // into the shared class-level paging fields.
        return JSONHelper.ToEasyUiGrid(ds);


    }


    /// <summary>
    /// 保存任务交接登记参数
    /// </summary>
    /// <param name="dr"></param>
    /// <returns></returns>
    public string SaveDutyInformationRegistration(DataRow dr)
    {
        // result holds either an affected-row count or a procedure's result value. The response
        // reports success only when result ends above 0, and any exception leaves it at 0.
        int result = 0;
        string msg = string.Empty;
        string strSql = string.Empty;

        Tb_Duty_Record model = new Tb_Duty_Record();

        try
        {
            // OpType is required and lower-cased, so 'Add' and 'ADD' both take the add branch. Any
            // value other than add or audit, including an empty one, is treated as an update.
            string OpType = dr["OpType"].ToString().ToLower();

            // Copies the row's matching columns onto the record model. Each branch below then
            // decides which model fields actually reach the database.
            AppGlobal.FillModel(dr, model);//从DataRow转为Model



            if (OpType == "add")
            {
                // On add, TaskSource 2 and TaskSource 1 go to different stored procedures. Any
                // other TaskSource skips both procedures, leaves result at 0 and reports failure.
                if (model.TaskSource == 2)
                {
                    // The record ID comes from the caller rather than being generated here, and
                    // the adding user is Bp.LoginUserCode.
                    SqlParameter[] param ={
                                               new SqlParameter("@ID",model.ID),
                                               new SqlParameter("@ProjectTemplateID",model.ProjectTemplateID),
                                               new SqlParameter("@CommID",model.CommID),
                                               new SqlParameter("@RoleCode",model.RoleCode),
                                               new SqlParameter("@DutyPoint",model.DutyPoint),
                                               new SqlParameter("@DutyDate",model.DutyDate),
                                               new SqlParameter("@BeginTime",model.BeginTime),
                                               new SqlParameter("@TaskSource",model.TaskSource),
                                               new SqlParameter("@DutyUserCode",model.DutyUserCode),
                                               new SqlParameter("@DutyShifts",model.DutyShifts),
                                               new SqlParameter("@AddUserID",Bp.LoginUserCode)

                                          };

                    // Only the first row of the procedure's first result table is read. Its result
                    // column, parsed by AppGlobal.StrToInt, decides success; an empty table leaves
                    // result at 0.
                    DataTable Dt = new DbHelperSQLP(Bp.LoginSQLConnStr).RunProcedureEQ("Proc_Duty_Tb_Duty_Record_AddNew", param, "dataset").Tables[0];

                    if (Dt.Rows.Count > 0)
                    {
                        result = AppGlobal.StrToInt(Dt.Rows[0]["result"].ToString());
                    }
                }
                else if (model.TaskSource == 1)
                {
                    // TaskSource 1 also passes LastRecordID, together with the takeover check
                    // values CheckRegister, CheckMaterial and TakeoverAbnormalReport, to
                    // Proc_Duty_Tb_Duty_Record_AddSuccession.
                    SqlParameter[] param ={
                                               new SqlParameter("@ID",model.ID),
                                               new SqlParameter("@LastRecordID",model.LastRecordID),
                                               new SqlParameter("@ProjectTemplateID",model.ProjectTemplateID),
                                               new SqlParameter("@CommID",model.CommID),
                                               new SqlParameter("@RoleCode",model.RoleCode),
                                               new SqlParameter("@DutyPoint",model.DutyPoint),
                                               new SqlParameter("@DutyDate",model.DutyDate),
                                               new SqlParameter("@BeginTime",model.BeginTime),
                                               new SqlParameter("@TaskSource",model.TaskSource),
                                               new SqlParameter("@DutyUserCode",model.DutyUserCode),
                                               new SqlParameter("@DutyShifts",model.DutyShifts),
                                               new SqlParameter("@CheckRegister",model.CheckRegister),
                                               new SqlParameter("@CheckMaterial",model.CheckMaterial),
                                               new SqlParameter("@TakeoverAbnormalReport",model.TakeoverAbnormalReport),
                                               new SqlParameter("@AddUserID",Bp.LoginUserCode)

                                          };

                    // Success is decided by the returned result value in the same way as in the
                    // TaskSource 2 branch.
                    DataTable Dt = new DbHelperSQLP(Bp.LoginSQLConnStr).RunProcedureEQ("Proc_Duty_Tb_Duty_Record_AddSuccession", param, "dataset").Tables[0];

                    if (Dt.Rows.Count > 0)
                    {
                        result = AppGlobal.StrToInt(Dt.Rows[0]["result"].ToString());
                    }
                }

            }
            else if (OpType == "audit")
            {

                // Audit sets IsCheck to 1 whatever the row says. CheckUser, CheckTime and
                // CheckRemark come from the row through FillModel.
                model.IsCheck = 1;

                // GetUpdateSql receives the key column ID and a comma-separated list of the
                // columns to write. Model fields outside that list are not part of the statement.
                strSql = SqlBuilderHelper.GetUpdateSql<Tb_Duty_Record>(model, "Tb_Duty_Record", "ID", "", "IsCheck,CheckUser,CheckTime,CheckRemark");

                result = new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(strSql);
            }
            else
            {
                // The update stamps are set on the model here and appear in every column list
                // below.
                model.UpdateUserID = Bp.LoginUserCode;
                model.UpdateTime = DateTime.Now;

                //如果结束时间为空，获取当前时间
                if (dr["EndTime"].ToString() == "")
                {
                    // The dr["EndTime"] check needs the column in the row; without it the indexer
                    // throws inside the try, and the exception text is returned.
                    model.EndTime = DateTime.Now;
                }

                // IsHandover 1 adds the handover columns, including EndTime. Otherwise only Sort,
                // DutyUserCode and the update stamps are written, and the EndTime set above is not
                // stored.
                if (model.IsHandover == 1)
                {
                    // TaskSource 2 leaves out CheckRegister, CheckMaterial and
                    // TakeoverAbnormalReport. Every other source writes these takeover fields as
                    // well.
                    if (model.TaskSource == 2)
                    {
                        strSql = SqlBuilderHelper.GetUpdateSql<Tb_Duty_Record>(model, "Tb_Duty_Record", "ID", "", "Sort,DutyUserCode,IsHandover,IsNormal,EndTime,HandoverAbnormalReport,UpdateUserID,UpdateTime");

                    }
                    else
                    {
                        strSql = SqlBuilderHelper.GetUpdateSql<Tb_Duty_Record>(model, "Tb_Duty_Record", "ID", "", "Sort,DutyUserCode,IsHandover,IsNormal,EndTime,HandoverAbnormalReport,UpdateUserID,UpdateTime,CheckRegister,CheckMaterial,TakeoverAbnormalReport");

                    }

                }
                else
                {
                    // Without a handover, only the staffing and order fields change, again with
                    // the takeover fields added for sources other than 2.
                    if (model.TaskSource == 2)
                    {
                        strSql = SqlBuilderHelper.GetUpdateSql<Tb_Duty_Record>(model, "Tb_Duty_Record", "ID", "", "Sort,DutyUserCode,UpdateUserID,UpdateTime");
                    }
                    else
                    {
                        strSql = SqlBuilderHelper.GetUpdateSql<Tb_Duty_Record>(model, "Tb_Duty_Record", "ID", "", "Sort,DutyUserCode,UpdateUserID,UpdateTime,CheckRegister,CheckMaterial,TakeoverAbnormalReport");
                    }
                }

                // ExecuteSql's return value is used as the affected-row count, so 0 means no
                // record matched the ID.
                result = new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(strSql);
            }
        }
        catch (Exception ex)
        {
            msg = ex.Message;
        }

        // Returns the record ID from the row along with the outcome, and the exception text when
        // one was caught.
        return ResultMsg(result > 0, msg, model.ID.ToString());

    }


    /// <summary>
    /// 删除任务交接登记
    /// </summary>
    /// <param name="dr"></param>
    /// <returns></returns>
    public string DelDutyInformationRegistration(DataRow dr)
    {
        int result = 0;
        string msg = string.Empty;
        string strSql = string.Empty;

        // A headquarters-template model is used here only to carry the ID from the row into the
        // procedure parameters.
        Tb_Duty_HeadquartersTemplate model = new Tb_Duty_HeadquartersTemplate();

        try
        {
            AppGlobal.FillModel(dr, model);//从DataRow转为Model

            SqlParameter[] param ={
                                               new SqlParameter("@ID",model.ID),
                                               new SqlParameter("@DelUserId",Bp.LoginUserCode),
                                               new SqlParameter("@DelTime",DateTime.Now)
                                          };

            // Proc_Duty_Tb_Duty_Record_Delete receives the ID, the deleting user and the time.
            // Success depends on the result value it returns, not on a row count.
            DataTable Dt = new DbHelperSQLP(Bp.LoginSQLConnStr).RunProcedureEQ("Proc_Duty_Tb_Duty_Record_Delete", param, "dataset").Tables[0];

            if (Dt.Rows.Count > 0)
            {
                result = AppGlobal.StrToInt(Dt.Rows[0]["result"].ToString());
            }
            
        }
        catch (Exception ex)
        {
            msg = ex.Message;
        }

        // No ID is returned on delete; only the outcome and any exception text.
        return ResultMsg(result > 0, msg);

    }

    

    /// <summary>
    /// 查询值班登记
    /// </summary>
    /// <param name="dr"></param>
    /// <returns></returns>
    public string SearchDutyRegistrationInfo(DataRow dr)
    {

        string strView = "";
        // MustRecordID goes through the muststring= keyword of Help.GetSqlParamSplicing and ties
        // the listed entries to one duty record.
        string strWhere = Help.GetSqlParamSplicing(dr,
           new string[,]{{"MustRecordID","muststring="}
            });

        strWhere += "  AND ISNULL(IsDelete,0)=0 ";

        // TabNum selects the view: 1 for duty register entries, 2 for handover register entries
        // and 3 for handover materials. Any other value, or none, leaves the view name empty.
        if (dr.Table.Columns.Contains("TabNum") && !string.IsNullOrEmpty(dr["TabNum"].ToString()))
        {
            if (dr["TabNum"].ToString() == "1")
                strView = "View_Duty_GetRecordDutyRegister";
            else if(dr["TabNum"].ToString() == "2")
                strView = "View_Duty_GetRecordHandoverRegister";
            else if(dr["TabNum"].ToString() == "3")
                strView = "View_Duty_GetRecordHandoverMateria";
        }

        // The filter is stored in Bp.LoginExcelSQL as well as being used for this query.
        Bp.LoginExcelSQL = strWhere;
        // These locals hide the class paging fields, so this method does not change them.
        int count, pageCount = 0;
        DataSet ds = BaseGetData.GetList(
           Bp.LoginSQLConnStr,
            out pageCount,
           out count,
           strWhere,
            Convert.ToInt32(dr["page"]),
           Convert.ToInt32(dr["rows"]),
           "Sort",
           1,
           strView,
           "ID");

        // The entries are sorted on Sort with flag 1 and keyed on ID.
        return JSONHelper.ToEasyUiGrid(ds);


    }

    /// <summary>
    /// 保存值班登记
    /// </summary>
    /// <param name="dr"></param>
    /// <returns></returns>
    public string SaveDutyRecordRegistration(DataRow dr)
    {

        // Here success is a bool rather than a count, because the procedure's output is not read.
        bool result = false;
        string msg = string.Empty;
        string strSql = string.Empty;

        // ID and Content are parallel comma-separated lists; position i in each forms one entry.
        // For example, ID 'a,b' with Content 'x,y' gives (a, x) and (b, y). These reads sit
        // outside the try, so a missing column throws to the caller.
        string[] ID = dr["ID"].ToString().Split(',');
        string[] Content = dr["Content"].ToString().Split(',');
        string UpdateUserId = Bp.LoginUserCode.ToString();

        try
        {
            // The columns are added in the order ID, Content, UpdateUserId, which is the order the
            // table-valued parameter sends them. That order has to match the user-defined table
            // type.
            DataTable Dtl = new DataTable();

            Dtl.Columns.Add("ID", Type.GetType("System.String"));
            Dtl.Columns.Add("Content", Type.GetType("System.String"));
            Dtl.Columns.Add("UpdateUserId", Type.GetType("System.String"));

            if (ID != null)
            {
                // A comma inside a content value shifts every later pairing. If Content has fewer
                // items than ID, Content[i] throws IndexOutOfRangeException and the save fails;
                // extra Content items are ignored. An empty ID string gives one entry with an
                // empty ID.
                for (int i = 0; i < ID.Length; i++)
                {
                    DataRow newRow = Dtl.NewRow();
                    newRow[0] = ID[i].ToString();
                    newRow[1] = Content[i].ToString();
                    newRow[2] = UpdateUserId;
                    Dtl.Rows.Add(newRow);
                }

            }

            // SqlDbType.Structured sends the whole DataTable to Pro_Duty_RecordDutyRegister_Update
            // in a single call, so all entries are saved together.
            SqlParameter[] param ={
                                      new SqlParameter("@Type_Duty_RecordDutyRegister",SqlDbType.Structured)
                                  };

            param[0].Value = Dtl;

            DataTable MyDt = new DbHelperSQLP(Bp.LoginSQLConnStr).RunProcedureEQ("Pro_Duty_RecordDutyRegister_Update", param, "dataset").Tables[0];

            // Success here means only that the procedure ran without throwing; the table it
            // returns is not examined.
            result = true;
        }
        catch (Exception ex)
        {
            msg = ex.Message;
            result = false;
        }

        // The exception text, if any, is returned as the message.
        return ResultMsg(result, msg);

    }

    /// <summary>
    /// 保存交接登记参数
    /// </summary>
    /// <param name="dr"></param>
    /// <returns></returns>
    public string SaveDutyRecordHandoverRegister(DataRow dr)
    {

        // Follows the same parallel-list scheme as SaveDutyRecordRegistration, but for handover
        // register entries.
        bool result = false;
        string msg = string.Empty;
        string strSql = string.Empty;

        // These reads are outside the try, as in SaveDutyRecordRegistration, so a missing ID or
        // Content column reaches the caller as an exception.
        string[] ID = dr["ID"].ToString().Split(',');
        string[] Content = dr["Content"].ToString().Split(',');
        string UpdateUserId = Bp.LoginUserCode.ToString();

        try
        {
            // The column order ID, Content, UpdateUserId must match the table type behind
            // @Type_Duty_RecordHandoverRegister.
            DataTable Dtl = new DataTable();

            Dtl.Columns.Add("ID", Type.GetType("System.String"));
            Dtl.Columns.Add("Content", Type.GetType("System.String"));
            Dtl.Columns.Add("UpdateUserId", Type.GetType("System.String"));

            if (ID != null)
            {
                // Pairs ID[i] with Content[i]; a shorter Content list throws and is reported as a
                // failure.
                for (int i = 0; i < ID.Length; i++)
                {
                    DataRow newRow = Dtl.NewRow();
                    newRow[0] = ID[i].ToString();
                    newRow[1] = Content[i].ToString();
                    newRow[2] = UpdateUserId;
                    Dtl.Rows.Add(newRow);
                }

            }

            SqlParameter[] param ={
                                      new SqlParameter("@Type_Duty_RecordHandoverRegister",SqlDbType.Structured)
                                  };

            param[0].Value = Dtl;

            // Pro_Duty_RecordHandoverRegister_Update receives every entry in one call.
            DataTable MyDt = new DbHelperSQLP(Bp.LoginSQLConnStr).RunProcedureEQ("Pro_Duty_RecordHandoverRegister_Update", param, "dataset").Tables[0];

            // As with the duty register, reaching this line counts as success whatever the
            // procedure returns.
            result = true;
        }
        catch (Exception ex)
        {
            msg = ex.Message;
            result = false;
        }

        return ResultMsg(result, msg);

    }

    /// <summary>
    /// 保存交接物资管理
    /// </summary>
    /// <param name="dr"></param>
    /// <returns></returns>
    public string SaveDutyRecordHandoverMaterial(DataRow dr)
    {

        // Handles the material variant of the bulk save, with three parallel lists instead of two.
        bool result = false;
        string msg = string.Empty;
        string strSql = string.Empty;

        // ID decides how many entries there are, so TakeoverNum and IsNormal need at least as many
        // items; a missing column throws here, before the try.
        string[] ID = dr["ID"].ToString().Split(',');
        string[] TakeoverNum = dr["TakeoverNum"].ToString().Split(',');
        string[] IsNormal = dr["IsNormal"].ToString().Split(',');
        string UpdateUserId = Bp.LoginUserCode.ToString();

        try
        {
            DataTable Dtl = new DataTable();

            Dtl.Columns.Add("ID", Type.GetType("System.String"));
            // TakeoverNum and IsNormal are typed Int32, so the matching table type expects
            // integers in the second and third positions.
            Dtl.Columns.Add("TakeoverNum", Type.GetType("System.Int32"));
            Dtl.Columns.Add("IsNormal", Type.GetType("System.Int32"));
            Dtl.Columns.Add("UpdateUserId", Type.GetType("System.String"));

            if (ID != null)
            {
                for (int i = 0; i < ID.Length; i++)
                {
                    DataRow newRow = Dtl.NewRow();
                    newRow[0] = ID[i].ToString();
                    // Non-integer text, including an empty item, makes Convert.ToInt32 throw
                    // FormatException, which fails the whole save before the procedure runs. For
                    // example, TakeoverNum '3,,1' fails on its second item.
                    newRow[1] = Convert.ToInt32(TakeoverNum[i].ToString());
                    newRow[2] = Convert.ToInt32(IsNormal[i].ToString());
                    newRow[3] = UpdateUserId;
                    Dtl.Rows.Add(newRow);
                }

            }

            SqlParameter[] param ={
                                      new SqlParameter("@Type_Duty_RecordHandoverMaterial",SqlDbType.Structured)
                                  };

            param[0].Value = Dtl;

            // The whole table goes to Pro_Duty_RecordHandoverMaterial_Update as
            // @Type_Duty_RecordHandoverMaterial.
            DataTable MyDt = new DbHelperSQLP(Bp.LoginSQLConnStr).RunProcedureEQ("Pro_Duty_RecordHandoverMaterial_Update", param, "dataset").Tables[0];

            // Success again means only that no exception was thrown.
            result = true;
        }
        catch (Exception ex)
        {
            msg = ex.Message;
            result = false;
        }

        return ResultMsg(result, msg);

    }


    /// <summary>
    /// 验证交接时是否拍照
    /// </summary>
    /// <param name="dr"></param>
    /// <returns></returns>
    public string CheckHandoverPhotograph(DataRow dr)
    {
        // Reads one row of View_Duty_CheckRecordFiles for the record: the two photo flags and the
        // count of stored photos.
        string strWhere = " AND ID='"+dr["ID"].ToString().Replace("'", "''")+"'";

        DataSet ds = BaseGetData.GetList(
            Bp.LoginSQLConnStr,
            out pageCount,
            out count,
            strWhere,
            1,
            1,
            "ID",
            0,
            "View_Duty_CheckRecordFiles",
            "ID");

        // The parses need a returned row with numeric values. With no row, Rows[0] throws, and
        // since this method has no try, the exception reaches the caller.
        int IsNormalNum = int.Parse(ds.Tables[0].Rows[0]["IsNormalHandoverPhotograph"].ToString());//正常交班是否拍照
        int IsAbnormalNum = int.Parse(ds.Tables[0].Rows[0]["IsAbnormalHandoverPhotograph"].ToString());//异常交班是否拍照
        int FileCount = int.Parse(ds.Tables[0].Rows[0]["FileCount"].ToString());//已拍照片数量
        // IsNormal is taken from the request, not from the stored record. The value 1 selects the
        // normal-handover rule; any other number selects the abnormal rule.
        int IsNormal = int.Parse(dr["IsNormal"].ToString());//当前交班状态
		
        // A photo is required only when the flag for the chosen case is 1 and FileCount is 0. For
        // example, IsNormal 0 with IsAbnormalHandoverPhotograph 1 and FileCount 0 fails with the
        // abnormal message, while FileCount 2 moves on to the procedure check.
        if (IsNormal == 1)
        {
            if (IsNormalNum == 1)
			{
			    if (FileCount == 0)
			    {
				    return ResultMsg(false, "正常交班必须拍照", "");
			    }
			}
        }
        else
        {
            if (IsAbnormalNum == 1)
			{
			    if (FileCount == 0)
			    {
				    return ResultMsg(false, "异常交班必须拍照", "");
			    }
			}
        }
		
		
		
        // Second stage: Pro_Duty_CheckRecordInfo checks the record by ID. A positive ErrorCount
        // turns that procedure's result text into the failure message.
        SqlParameter[] param ={
                                   new SqlParameter("@RecordID",SqlDbType.VarChar)
                              };

        param[0].Value = dr["ID"].ToString();
        DataTable MyDt = new DbHelperSQLP(Bp.LoginSQLConnStr).RunProcedureEQ("Pro_Duty_CheckRecordInfo", param, "dataset").Tables[0];

        // When the procedure returns no rows, this stage is skipped and the record passes.
        if (MyDt.Rows.Count > 0)
        {
            if (int.Parse(MyDt.Rows[0]["ErrorCount"].ToString()) > 0)
            {
                return ResultMsg(false, MyDt.Rows[0]["result"].ToString(), "");
            }
        }

        // Reached only after both the photo rule and the procedure check have passed.
        return ResultMsg(true, "验证通过", "");

    }



    /// <summary>
    /// 验证项目模板物资明细数量是否填写完整
    /// </summary>
    /// <param name="dr"></param>
    /// <returns></returns>
    public string checkProjectIsOk(DataRow dr)
    {
        // Here dr["ID"] is a project template ID. The filter finds live material lines of that
        // template whose HandoverMaterialNum is NULL or empty.
        string strWhere = " AND ProjectTemplateID='"+dr["ID"].ToString().Replace("'", "''")+"' and ISNULL(HandoverMaterialNum,'')='' and ISNULL(IsDelete,0)=0";

        // Reads Tb_Duty_ProjectHandoverMaterial directly, taking the first page of up to 1000
        // rows; only whether any row comes back matters.
        DataSet ds = BaseGetData.GetList(
            Bp.LoginSQLConnStr,
            out pageCount,
            out count,
            strWhere,
            1,
            1000,
            "ID",
            0,
            "Tb_Duty_ProjectHandoverMaterial",
            "ID");

        // A single incomplete material line is enough to fail the check.
        if (ds.Tables[0].Rows.Count > 0)
        {
            return ResultMsg(false, "项目模板物资明细数量未填写完整!", "");
        }


        // No incomplete line was found, so the template passes.
        return ResultMsg(true, "验证通过!", "");

    }



    /// <summary>
    /// 查询值班记录附件信息
    /// </summary>
    /// <param name="dr"></param>
    /// <returns></returns>
    public string GetListDutyFile(DataRow dr)
    {
        // Lists a duty record's photos by exact RecordID, with an optional partial match on
        // FileName.
        string strWhere = Help.GetSqlParamSplicing(dr,
           new string[,]{{"RecordID","="},
                         {"FileName","like"}
            });

        strWhere += "  AND ISNULL(IsDelete,0)=0 ";

        // As in SearchDutyRegistrationInfo, the filter is also stored in Bp.LoginExcelSQL, and
        // local paging variables hide the class fields.
        Bp.LoginExcelSQL = strWhere;
        int count, pageCount = 0;
        DataSet ds = BaseGetData.GetList(
           Bp.LoginSQLConnStr,
            out pageCount,
           out count,
           strWhere,
            Convert.ToInt32(dr["page"]),
           Convert.ToInt32(dr["rows"]),
           "PhotoTime",
           1,
           "Tb_Duty_RecordFiles",
           "ID");

        // Photos are sorted on PhotoTime with flag 1.
        return JSONHelper.ToEasyUiGrid(ds);


    }

    /// <summary>
    /// 保存任务交接图片
    /// </summary>
    /// <param name="dr"></param>
    /// <returns></returns>
    public string SaveDutyFile(DataRow dr)
    {
        int result = 0;
        string msg = string.Empty;
        string strSql = string.Empty;

        try
        {
            // Every new photo row gets a fresh GUID, the current user as PhotoUserCode, the
            // current time and IsDelete 0, replacing any values the row supplied for those four
            // fields.
            Tb_Duty_RecordFiles model = new Tb_Duty_RecordFiles();
            AppGlobal.FillModel(dr, model);
            model.ID = Guid.NewGuid().ToString();
            model.PhotoUserCode = Bp.LoginUserCode;
            model.PhotoTime = DateTime.Now;
            model.IsDelete = 0;
            //生成新增语句
            strSql = SqlBuilderHelper.GetInsertSql<Tb_Duty_RecordFiles>(model, "Tb_Duty_RecordFiles");

            // The insert succeeds when at least one row is written.
            result = new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(strSql);

        }
        catch
        {
            // The exception is swallowed and replaced by a fixed message, so its own text never
            // reaches the caller.
            msg = "程序异常!";
        }

        return ResultMsg(result > 0, msg, "");

    }

    /// <summary>
    /// 删除任务交接图片
    /// </summary>
    /// <param name="dr"></param>
    /// <returns></returns>
    public string DelDutyFile(DataRow dr)
    {
        int result = 0;
        string msg = string.Empty;
        string strSql = string.Empty;

        try
        {
            // idList is a comma-separated list of photo IDs and must exist in the row. Quotes are
            // doubled before the items are joined with ',' so each item sits in its own literal;
            // for example, 'a,b' becomes IN('a','b').
            string idList = dr["idList"].ToString();

            idList = string.Join("','", idList.Replace("'", "''").Split(','));

            // Photos are marked as deleted rather than removed. GetListDutyFile then skips them
            // through its IsDelete filter.
            strSql = " UPDATE Tb_Duty_RecordFiles SET IsDelete=1 WHERE ID IN('" + idList + "')";

            result = new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(strSql);

        }
        catch
        {
            msg = "程序异常!";
        }

        // Success means at least one photo was marked. IDs that match nothing are ignored without
        // any message.
        return ResultMsg(result > 0, msg, "");

    }


    /// <summary>
    /// 修改交接人员
    /// </summary>
    /// <param name="dr"></param>
    /// <returns></returns>
    public string DutyInformationMaintenance_Update(DataRow dr)
    {
        int result = 0;
        string msg = string.Empty;
        string strSql = string.Empty;

        Tb_Duty_Record model = new Tb_Duty_Record();

        try
        {
            AppGlobal.FillModel(dr, model);//从DataRow转为Model
            model.UpdateUserID = Bp.LoginUserCode.ToString();
            model.UpdateTime = DateTime.Now;
            // Only DutyUserCode and the update stamps are written, so this changes who is on duty
            // for the record ID and leaves its handover state as it was.
            strSql = SqlBuilderHelper.GetUpdateSql<Tb_Duty_Record>(model, "Tb_Duty_Record", "ID", "", "DutyUserCode,UpdateUserID,UpdateTime");

            result = new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(strSql);

        }
        catch (Exception ex)
        {
            msg = ex.Message;
        }

        // Returns the record ID from the row along with the outcome.
        return ResultMsg(result > 0, msg, model.ID.ToString());

    }


    /// <summary>
    /// 取消交班
    /// </summary>
    /// <param name="dr"></param>
    /// <returns></returns>
    public string DutyInformationMaintenance_Close(DataRow dr)
    {
        int result = 0;
        string msg = string.Empty;
        string strSql = string.Empty;

        Tb_Duty_Record model = new Tb_Duty_Record();

        try
        {
            AppGlobal.FillModel(dr, model);//从DataRow转为Model
            model.UpdateUserID = Bp.LoginUserCode.ToString();
            model.UpdateTime = DateTime.Now;
            // IsClose is set to 1 whatever the row says. CloseUser, CloseTime and CloseReason come
            // from the row through FillModel.
            model.IsClose = 1;
            // Writes the close fields and the update stamps. GetDutyInformationRegistrationList
            // can select these records by its IsClose filter.
            strSql = SqlBuilderHelper.GetUpdateSql<Tb_Duty_Record>(model, "Tb_Duty_Record", "ID", "", "IsClose,CloseUser,CloseTime,CloseReason,UpdateUserID,UpdateTime");

            result = new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(strSql);

        }
        catch (Exception ex)
        {
            msg = ex.Message;
        }

        // A record ID that matches nothing gives 0 affected rows and is reported as a failure.
        return ResultMsg(result > 0, msg, model.ID.ToString());

    }



    #endregion

    #region 总部模板业务角色

    /// <summary>
    /// 验证总部业务角色下图否有重复的系统角色
    /// </summary>
    /// <param name="dr"></param>
    /// <returns></returns>
    public string CheckCommSysRole(DataRow dr)
    {

        string JsonValue = "";
        // Looks for a live headquarters template that uses the given RoleCode, reading at most one
        // row.
        string strWhere = Help.GetSqlParamSplicing(dr,
           new string[,]{{"RoleCode","="}});

        strWhere += " and Isnull(IsDelete,0)=0 ";

        int count, pageCount;

        DataSet ds = BaseGetData.GetList(
                        Bp.LoginSQLConnStr, out pageCount, out count, strWhere, 1, 1, "Sort", 1
                        , "Tb_Duty_HeadquartersTemplate", "ID");

        DataTable dt = ds.Tables[0];
        if (dt.Rows.Count > 0)
        {
            // Returns the bare text true or false rather than a ResultMsg payload. true means a
            // live template already uses the role code.
            JsonValue = "true";
        }
        else
        {
            JsonValue = "false";
        }

        return JsonValue;

    }


    /// <summary>
    /// 验证具体项目模板下是否有重复的系统角色
    /// </summary>
    /// <param name="dr"></param>
    /// <returns></returns>
    public string CheckSpecificSysRole(DataRow dr)
    {

        string JsonValue = "";
        // Runs the same check against Tb_Duty_ProjectTemplate but scoped by both RoleCode and
        // CommID, so the same role code in another unit does not count.
        string strWhere = Help.GetSqlParamSplicing(dr,
           new string[,]{{"RoleCode","="},
                         {"CommID","="}
            });

        strWhere += " and Isnull(IsDelete,0)=0 ";

        int count, pageCount;

        DataSet ds = BaseGetData.GetList(
                        Bp.LoginSQLConnStr, out pageCount, out count, strWhere, 1, 1, "Sort", 1
                        , "Tb_Duty_ProjectTemplate", "ID");

        DataTable dt = ds.Tables[0];
        if (dt.Rows.Count > 0)
        {
            // Like CheckCommSysRole, this returns plain true or false text.
            JsonValue = "true";
        }
        else
        {
            JsonValue = "false";
        }

        return JsonValue;

    }

    #endregion

    #region 值班登记参数总部模板

    /// <summary>
    /// 查询总部模板
    /// </summary>
    /// <param name="dr"></param>
    /// <returns></returns>
    public string SearchHeadquartersModel(DataRow dr)
    {
        // RoleName is a partial match and ID an exact one. No soft-delete clause is appended here,
        // unlike in the duty record queries.
        string strWhere = Help.GetSqlParamSplicing(dr,
           new string[,]{{"RoleName","like"},
                         {"ID","="}
            });
        int count, pageCount;
        DataSet ds = BaseGetData.GetList(
           Bp.LoginSQLConnStr,
           out pageCount,
           out count,
           strWhere,
            Convert.ToInt32(dr["page"]),
           Convert.ToInt32(dr["rows"]),
           "Sort",
           1,
           "View_Duty_Tb_Duty_HeadquartersTemplate",
           "ID");

        // Templates are sorted on Sort with flag 1, using local paging variables.
        return JSONHelper.ToEasyUiGrid(ds);


    }

    /// <summary>
    /// 修改总部模板
    /// </summary>
    /// <param name="dr"></param>
    /// <returns></returns>
    public string SaveHeadquartersModel(DataRow dr)
    {
        int result = 0;
        string msg = string.Empty;
        string strSql = string.Empty;

        Tb_Duty_HeadquartersTemplate model = new Tb_Duty_HeadquartersTemplate();

        try
        {
            // After lower-casing, any OpType other than add updates the template whose ID is in
            // the row.
            string OpType = dr["OpType"].ToString().ToLower();

            AppGlobal.FillModel(dr, model);//从DataRow转为Model

            if (OpType == "add")
            {
                // A new template gets a lower-case GUID ID and add stamps before GetInsertSql
                // turns the model into an INSERT.
                model.ID = Guid.NewGuid().ToString().ToLower();
                model.AddUserID = Bp.LoginUserCode;
                model.AddTime = DateTime.Now;
                strSql = SqlBuilderHelper.GetInsertSql<Tb_Duty_HeadquartersTemplate>(model, "Tb_Duty_HeadquartersTemplate");

            }
            else
            {

                model.UpdateUserID = Bp.LoginUserCode;
                model.UpdateTime = DateTime.Now;

                // An update writes the sort order, the role code, both photo flags and the remark;
                // ID is used only as the key.
                strSql = SqlBuilderHelper.GetUpdateSql<Tb_Duty_HeadquartersTemplate>(model, "Tb_Duty_HeadquartersTemplate", "ID", "", "Sort,RoleCode,IsNormalHandoverPhotograph,IsAbnormalHandoverPhotograph,Remark,UpdateUserID,UpdateTime");
            }

            result = new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(strSql);

        }
        catch (Exception ex)
        {
            msg = ex.Message;
        }

        // Returns the template ID with the outcome; on add this is the newly generated GUID.
        return ResultMsg(result > 0, msg, model.ID.ToString());

    }

    /// <summary>
    /// 删除总部模板
    /// </summary>
    /// <param name="dr"></param>
    /// <returns></returns>
    public string DelHeadquartersModel(DataRow dr)
    {
        int result = 0;
        string msg = string.Empty;
        string strSql = string.Empty;

        Tb_Duty_HeadquartersTemplate model = new Tb_Duty_HeadquartersTemplate();

        try
        {
            AppGlobal.FillModel(dr, model);//从DataRow转为Model

            // Deleting a headquarters template is left to
            // Proc_Duty_Tb_Duty_HeadquartersTemplate_Delete, which receives the deleting user and
            // time.
            SqlParameter[] param ={
                                               new SqlParameter("@ID",model.ID),
                                               new SqlParameter("@DelUserId",Bp.LoginUserCode),
                                               new SqlParameter("@DelTime",DateTime.Now)
                                          };

            DataTable Dt = new DbHelperSQLP(Bp.LoginSQLConnStr).RunProcedureEQ("Proc_Duty_Tb_Duty_HeadquartersTemplate_Delete", param, "dataset").Tables[0];

            if (Dt.Rows.Count > 0)
            {
                // The procedure's result value decides success; an empty result table means
                // failure.
                result = AppGlobal.StrToInt(Dt.Rows[0]["result"].ToString());
            }
            
        }
        catch (Exception ex)
        {
            msg = ex.Message;
        }

        return ResultMsg(result > 0, msg);

    }


    /// <summary>
    /// 查询总部模板值班登记
    /// </summary>
    /// <param name="dr"></param>
    /// <returns></returns>
    public string SearchHeadquartersDutyRegistration(DataRow dr)
    {
        string strWhere = Help.GetSqlParamSplicing(dr,
           new string[,]{{"RoleName","like"},
                         {"ID","="}
            });

        // HeadquartersTemplateID is required and always applied, which limits the list to one
        // template's items. The read is outside any try, so a missing column throws to the caller.
        strWhere = strWhere + " and HeadquartersTemplateID='" + dr["HeadquartersTemplateID"].ToString().Replace("'", "''") + "'";

        int count, pageCount;
        DataSet ds = BaseGetData.GetList(
           Bp.LoginSQLConnStr,
           out pageCount,
           out count,
           strWhere,
            Convert.ToInt32(dr["page"]),
           Convert.ToInt32(dr["rows"]),
           "Sort",
           1,
           "View_Duty_Tb_Duty_DutyRegister",
           "ID");

        return JSONHelper.ToEasyUiGrid(ds);


    }

    /// <summary>
    /// 修改总部模板值班登记
    /// </summary>
    /// <param name="dr"></param>
    /// <returns></returns>
    public string SaveHeadquartersDutyRegistration(DataRow dr)
    {
        int result = 0;
        string msg = string.Empty;
        string strSql = string.Empty;

        Tb_Duty_DutyRegister model = new Tb_Duty_DutyRegister();

        try
        {
            string OpType = dr["OpType"].ToString().ToLower();

            AppGlobal.FillModel(dr, model);//从DataRow转为Model

            if (OpType == "add")
            {
                // A new item gets a lower-case GUID and add stamps; its HeadquartersTemplateID
                // comes from the row.
                model.ID = Guid.NewGuid().ToString().ToLower();
                model.AddUserID = Bp.LoginUserCode;
                model.AddTime = DateTime.Now;
                strSql = SqlBuilderHelper.GetInsertSql<Tb_Duty_DutyRegister>(model, "Tb_Duty_DutyRegister");

            }
            else
            {

                model.UpdateUserID = Bp.LoginUserCode;
                model.UpdateTime = DateTime.Now;

                // An update writes the item text, its work guideline, the must-fill flag, the sort
                // order and the remark. The owning template ID is set only on insert.
                strSql = SqlBuilderHelper.GetUpdateSql<Tb_Duty_DutyRegister>(model, "Tb_Duty_DutyRegister", "ID", "", "Sort,DutyRegister,GuidelinesForWork,IsMustFill,Remark,UpdateUserID,UpdateTime");
            }

            result = new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(strSql);

        }
        catch (Exception ex)
        {
            msg = ex.Message;
        }

        return ResultMsg(result > 0, msg, model.ID.ToString());

    }

    /// <summary>
    /// 删除总部模板值班登记
    /// </summary>
    /// <param name="dr"></param>
    /// <returns></returns>
    public string DelHeadquartersDutyRegistration(DataRow dr)
    {
        int result = 0;
        string msg = string.Empty;
        string strSql = string.Empty;

        Tb_Duty_DutyRegister model = new Tb_Duty_DutyRegister();

        try
        {
            AppGlobal.FillModel(dr, model);//从DataRow转为Model

            //删除时标记为删除
            model.DelUserID = Bp.LoginUserCode;
            model.DelTime = DateTime.Now;
            // Soft delete: the UPDATE below writes only the three delete columns for the row's ID,
            // so the item stays in Tb_Duty_DutyRegister.
            model.IsDelete = 1;
            strSql = SqlBuilderHelper.GetUpdateSql<Tb_Duty_DutyRegister>(model, "Tb_Duty_DutyRegister", "ID", "", "DelUserID,DelTime,IsDelete");

            result = new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(strSql);
        }
        catch (Exception ex)
        {
            msg = ex.Message;
        }

        // Success means the UPDATE matched the ID.
        return ResultMsg(result > 0, msg);

    }



    /// <summary>
    /// 查询总部模板交班登记
    /// </summary>
    /// <param name="dr"></param>
    /// <returns></returns>
    public string SearchHeadquartersHandoverRegistration(DataRow dr)
    {
        string strWhere = Help.GetSqlParamSplicing(dr,
           new string[,]{{"RoleName","like"},
                         {"ID","="}
            });

        // HeadquartersTemplateID is required and scopes the handover register items to one
        // template, exactly as for duty register items.
        strWhere = strWhere + " and HeadquartersTemplateID='" + dr["HeadquartersTemplateID"].ToString().Replace("'", "''") + "'";

        int count, pageCount;
        DataSet ds = BaseGetData.GetList(
           Bp.LoginSQLConnStr,
           out pageCount,
           out count,
           strWhere,
            Convert.ToInt32(dr["page"]),
           Convert.ToInt32(dr["rows"]),
           "Sort",
           1,
           "View_Duty_Tb_Duty_HandoverRegister",
           "ID");

        return JSONHelper.ToEasyUiGrid(ds);

    }

    /// <summary>
    /// 修改总部模板交班登记
    /// </summary>
    /// <param name="dr"></param>
    /// <returns></returns>
    public string SaveHeadquartersHandoverRegistration(DataRow dr)
    {
        int result = 0;
        string msg = string.Empty;
        string strSql = string.Empty;

        Tb_Duty_HandoverRegister model = new Tb_Duty_HandoverRegister();

        try
        {
            string OpType = dr["OpType"].ToString().ToLower();

            AppGlobal.FillModel(dr, model);//从DataRow转为Model

            if (OpType == "add")
            {
                // New handover register items get a lower-case GUID and add stamps before the
                // INSERT is built.
                model.ID = Guid.NewGuid().ToString().ToLower();
                model.AddUserID = Bp.LoginUserCode;
                model.AddTime = DateTime.Now;
                strSql = SqlBuilderHelper.GetInsertSql<Tb_Duty_HandoverRegister>(model, "Tb_Duty_HandoverRegister");

            }
            else
            {

                model.UpdateUserID = Bp.LoginUserCode;
                model.UpdateTime = DateTime.Now;

                // An update writes HandoverRegister with the same guideline, must-fill, sort and
                // remark fields as the duty register version.
                strSql = SqlBuilderHelper.GetUpdateSql<Tb_Duty_HandoverRegister>(model, "Tb_Duty_HandoverRegister", "ID", "", "Sort,HandoverRegister,GuidelinesForWork,IsMustFill,Remark,UpdateUserID,UpdateTime");
            }

            result = new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(strSql);

        }
        catch (Exception ex)
        {
            msg = ex.Message;
        }

        return ResultMsg(result > 0, msg, model.ID.ToString());

    }

    /// <summary>
    /// 删除总部模板交班登记
    /// </summary>
    /// <param name="dr"></param>
    /// <returns></returns>
    public string DelHeadquartersHandoverRegistration(DataRow dr)
    {
        int result = 0;
        string msg = string.Empty;
        string strSql = string.Empty;

        Tb_Duty_HandoverRegister model = new Tb_Duty_HandoverRegister();

        try
        {
            AppGlobal.FillModel(dr, model);//从DataRow转为Model

            //删除时标记为删除
            model.DelUserID = Bp.LoginUserCode;
            model.DelTime = DateTime.Now;
            // Soft delete of a handover register item, writing only DelUserID, DelTime and
            // IsDelete.
            model.IsDelete = 1;
            strSql = SqlBuilderHelper.GetUpdateSql<Tb_Duty_HandoverRegister>(model, "Tb_Duty_HandoverRegister", "ID", "", "DelUserID,DelTime,IsDelete");

            result = new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(strSql);
        }
        catch (Exception ex)
        {
            msg = ex.Message;
        }

        return ResultMsg(result > 0, msg);

    }



    /// <summary>
    /// 查询总部交接物资管理模板
    /// </summary>
    /// <param name="dr"></param>
    /// <returns></returns>
    public string SearchHeadquartersHandoverMaterial(DataRow dr)
    {
        string strWhere = Help.GetSqlParamSplicing(dr,
           new string[,]{{"RoleName","like"},
                         {"ID","="}
            });

        // HeadquartersTemplateID is required and limits the materials to one headquarters
        // template.
        strWhere = strWhere + " and HeadquartersTemplateID='" + dr["HeadquartersTemplateID"].ToString().Replace("'", "''") + "'";

        int count, pageCount;
        DataSet ds = BaseGetData.GetList(
           Bp.LoginSQLConnStr,
           out pageCount,
           out count,
           strWhere,
            Convert.ToInt32(dr["page"]),
           Convert.ToInt32(dr["rows"]),
           "Sort",
           1,
           "View_Duty_Tb_Duty_HandoverMaterial",
           "ID");

        return JSONHelper.ToEasyUiGrid(ds);

    }

    /// <summary>
    /// 修改总部交接物资管理模板
    /// </summary>
    /// <param name="dr"></param>
    /// <returns></returns>
    public string SaveHeadquartersHandoverMaterial(DataRow dr)
    {
        int result = 0;
        string msg = string.Empty;
        string strSql = string.Empty;

        Tb_Duty_HandoverMaterial model = new Tb_Duty_HandoverMaterial();

        try
        {
            string OpType = dr["OpType"].ToString().ToLower();

            AppGlobal.FillModel(dr, model);//从DataRow转为Model

            if (OpType == "add")
            {
                // A new material line gets a lower-case GUID and add stamps.
                model.ID = Guid.NewGuid().ToString().ToLower();
                model.AddUserID = Bp.LoginUserCode;
                model.AddTime = DateTime.Now;
                strSql = SqlBuilderHelper.GetInsertSql<Tb_Duty_HandoverMaterial>(model, "Tb_Duty_HandoverMaterial");

            }
            else
            {

                model.UpdateUserID = Bp.LoginUserCode;
                model.UpdateTime = DateTime.Now;

                // An update writes only the name, the sort order and the remark; headquarters
                // material lines carry no quantity column in this list.
                strSql = SqlBuilderHelper.GetUpdateSql<Tb_Duty_HandoverMaterial>(model, "Tb_Duty_HandoverMaterial", "ID", "", "Sort,HandoverMaterialName,Remark,UpdateUserID,UpdateTime");
            }

            result = new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(strSql);

        }
        catch (Exception ex)
        {
            msg = ex.Message;
        }

        return ResultMsg(result > 0, msg, model.ID.ToString());

    }

    /// <summary>
    /// 删除总部交接物资管理模板
    /// </summary>
    /// <param name="dr"></param>
    /// <returns></returns>
    public string DelHeadquartersHandoverMaterial(DataRow dr)
    {
        int result = 0;
        string msg = string.Empty;
        string strSql = string.Empty;

        Tb_Duty_HandoverMaterial model = new Tb_Duty_HandoverMaterial();

        try
        {
            AppGlobal.FillModel(dr, model);//从DataRow转为Model

            //删除时标记为删除
            model.DelUserID = Bp.LoginUserCode;
            model.DelTime = DateTime.Now;
            // Soft delete of a headquarters material line by its ID.
            model.IsDelete = 1;
            strSql = SqlBuilderHelper.GetUpdateSql<Tb_Duty_HandoverMaterial>(model, "Tb_Duty_HandoverMaterial", "ID", "", "DelUserID,DelTime,IsDelete");

            result = new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(strSql);
        }
        catch (Exception ex)
        {
            msg = ex.Message;
        }

        return ResultMsg(result > 0, msg);

    }

    #endregion

    #region 项目模板
    /// <summary>
    /// 查询项目模板
    /// </summary>
    /// <param name="dr"></param>
    /// <returns></returns>
    public string SearchProjectTemplateSet(DataRow dr)
    {
        // OrganCode and CommId narrow the templates to an organisation or a unit; RoleName is a
        // partial match and ID an exact one.
        string strWhere = Help.GetSqlParamSplicing(dr,
           new string[,]{{"OrganCode","="},
                         {"CommId","="},
                         {"RoleName","like"},
                         {"ID","="}
            });
        int count, pageCount;
        DataSet ds = BaseGetData.GetList(
           Bp.LoginSQLConnStr,
           out pageCount,
           out count,
           strWhere,
            Convert.ToInt32(dr["page"]),
           Convert.ToInt32(dr["rows"]),
           "Sort",
           1,
           "View_Duty_Tb_Duty_ProjectTemplate",
           "ID");

        // Sorted on Sort with flag 1 from View_Duty_Tb_Duty_ProjectTemplate.
        return JSONHelper.ToEasyUiGrid(ds);


    }

    /// <summary>
    /// 修改项目模板
    /// </summary>
    /// <param name="dr"></param>
    /// <returns></returns>
    public string SaveProjectTemplateSet(DataRow dr)
    {
        int result = 0;
        string msg = string.Empty;
        string strSql = string.Empty;

        Tb_Duty_ProjectTemplate model = new Tb_Duty_ProjectTemplate();

        try
        {
            string OpType = dr["OpType"].ToString().ToLower();

            AppGlobal.FillModel(dr, model);//从DataRow转为Model

            if (OpType == "add")
            {
                // The lower-case GUID is created before the parameters are built, so the same ID
                // goes to the procedure and back to the caller.
                model.ID = Guid.NewGuid().ToString().ToLower();

                // Adds go through Proc_Duty_Tb_Duty_ProjectTemplate_Add with every template field,
                // including ChangeShiftsSendRoleCode and AbnormalAduditRoleCode, and with AddTime
                // set here.
                SqlParameter[] param ={
                                                        new SqlParameter("@ID",model.ID),
                                                        new SqlParameter("@Sort",model.Sort),
                                                        new SqlParameter("@CommID",model.CommID),
                                                        new SqlParameter("@SysRoleCode",model.SysRoleCode),
                                                        new SqlParameter("@RoleCode",model.RoleCode),
                                                        new SqlParameter("@DutyPoint",model.DutyPoint),
                                                        new SqlParameter("@IsNormalHandoverPhotograph",model.IsNormalHandoverPhotograph),
                                                        new SqlParameter("@IsAbnormalHandoverPhotograph",model.IsAbnormalHandoverPhotograph),
                                                        new SqlParameter("@ChangeShiftsSendRoleCode",model.ChangeShiftsSendRoleCode),
                                                        new SqlParameter("@AbnormalAduditRoleCode",model.AbnormalAduditRoleCode),
                                                        new SqlParameter("@Remark",model.Remark),
                                                        new SqlParameter("@AddUserID",Bp.LoginUserCode),
                                                        new SqlParameter("@AddTime",DateTime.Now)
                                                   };

                DataTable Dt = new DbHelperSQLP(Bp.LoginSQLConnStr).RunProcedureEQ("Proc_Duty_Tb_Duty_ProjectTemplate_Add", param, "dataset").Tables[0];

                if (Dt.Rows.Count > 0)
                {
                    // Success depends on the procedure's result value, not on a row count.
                    result = AppGlobal.StrToInt(Dt.Rows[0]["result"].ToString());
                }

            }
            else
            {


                // Updates send the same fields plus update stamps to
                // Proc_Duty_Tb_Duty_ProjectTemplate_Update, keyed by the ID from the row.
                SqlParameter[] param ={
                                                        new SqlParameter("@ID",model.ID),
                                                        new SqlParameter("@Sort",model.Sort),
                                                        new SqlParameter("@CommID",model.CommID),
                                                        new SqlParameter("@SysRoleCode",model.SysRoleCode),
                                                        new SqlParameter("@RoleCode",model.RoleCode),
                                                        new SqlParameter("@DutyPoint",model.DutyPoint),
                                                        new SqlParameter("@IsNormalHandoverPhotograph",model.IsNormalHandoverPhotograph),
                                                        new SqlParameter("@IsAbnormalHandoverPhotograph",model.IsAbnormalHandoverPhotograph),
                                                        new SqlParameter("@ChangeShiftsSendRoleCode",model.ChangeShiftsSendRoleCode),
                                                        new SqlParameter("@AbnormalAduditRoleCode",model.AbnormalAduditRoleCode),
                                                        new SqlParameter("@Remark",model.Remark),
                                                        new SqlParameter("@UpdateUserID",Bp.LoginUserCode),
                                                        new SqlParameter("@UpdateTime",DateTime.Now)
                                                   };

                DataTable Dt = new DbHelperSQLP(Bp.LoginSQLConnStr).RunProcedureEQ("Proc_Duty_Tb_Duty_ProjectTemplate_Update", param, "dataset").Tables[0];

                if (Dt.Rows.Count > 0)
                {
                    result = AppGlobal.StrToInt(Dt.Rows[0]["result"].ToString());
                }
            }

        }
        catch (Exception ex)
        {
            msg = ex.Message;
        }

        // Returns the template ID, which is new on add and taken from the row on update.
        return ResultMsg(result > 0, msg, model.ID.ToString());

    }

    /// <summary>
    /// 删除项目模板
    /// </summary>
    /// <param name="dr"></param>
    /// <returns></returns>
    public string DelProjectTemplate(DataRow dr)
    {
        int result = 0;
        string msg = string.Empty;
        string strSql = string.Empty;

        Tb_Duty_ProjectTemplate model = new Tb_Duty_ProjectTemplate();

        try
        {
            AppGlobal.FillModel(dr, model);//从DataRow转为Model

            SqlParameter[] param ={
                                               new SqlParameter("@ID",model.ID),
                                               new SqlParameter("@DelUserId",Bp.LoginUserCode),
                                               new SqlParameter("@DelTime",DateTime.Now)
                                          };

            // Removal of a project template is left to Proc_Duty_Tb_Duty_ProjectTemplate_Delete,
            // which receives the deleting user and time; its result value decides success.
            DataTable Dt = new DbHelperSQLP(Bp.LoginSQLConnStr).RunProcedureEQ("Proc_Duty_Tb_Duty_ProjectTemplate_Delete", param, "dataset").Tables[0];

            if (Dt.Rows.Count > 0)
            {
                result = AppGlobal.StrToInt(Dt.Rows[0]["result"].ToString());
            }
            
        }
        catch (Exception ex)
        {
            msg = ex.Message;
        }

        return ResultMsg(result > 0, msg);

    }

    /// <summary>
    /// 查询项目模板值班登记
    /// </summary>
    /// <param name="dr"></param>
    /// <returns></returns>
    public string SearchProjectDutyRegistration(DataRow dr)
    {
        string strWhere = Help.GetSqlParamSplicing(dr,
           new string[,]{{"RoleName","like"},
                         {"ID","="}
            });

        // ProjectTemplateID is required and limits the duty register items to one project
        // template; a missing column throws outside any try.
        strWhere = strWhere + " and ProjectTemplateID='" + dr["ProjectTemplateID"].ToString().Replace("'", "''") + "'";

        int count, pageCount;
        DataSet ds = BaseGetData.GetList(
           Bp.LoginSQLConnStr,
           out pageCount,
           out count,
           strWhere,
            Convert.ToInt32(dr["page"]),
           Convert.ToInt32(dr["rows"]),
           "Sort",
           1,
           "View_Duty_Tb_Duty_ProjectDutyRegister",
           "ID");

        return JSONHelper.ToEasyUiGrid(ds);


    }

    /// <summary>
    /// 修改项目模板值班登记
    /// </summary>
    /// <param name="dr"></param>
    /// <returns></returns>
    public string SaveProjectDutyRegistration(DataRow dr)
    {
        int result = 0;
        string msg = string.Empty;
        string strSql = string.Empty;

        Tb_Duty_ProjectDutyRegister model = new Tb_Duty_ProjectDutyRegister();

        try
        {
            string OpType = dr["OpType"].ToString().ToLower();

            AppGlobal.FillModel(dr, model);//从DataRow转为Model

            if (OpType == "add")
            {
                // A new project duty register item gets a lower-case GUID and add stamps.
                model.ID = Guid.NewGuid().ToString().ToLower();
                model.AddUserID = Bp.LoginUserCode;
                model.AddTime = DateTime.Now;
                strSql = SqlBuilderHelper.GetInsertSql<Tb_Duty_ProjectDutyRegister>(model, "Tb_Duty_ProjectDutyRegister");

            }
            else
            {

                model.UpdateUserID = Bp.LoginUserCode;
                model.UpdateTime = DateTime.Now;

                // The update column list matches the headquarters duty register version, so both
                // levels keep the same editable fields.
                strSql = SqlBuilderHelper.GetUpdateSql<Tb_Duty_ProjectDutyRegister>(model, "Tb_Duty_ProjectDutyRegister", "ID", "", "Sort,DutyRegister,GuidelinesForWork,IsMustFill,Remark,UpdateUserID,UpdateTime");
            }

            result = new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(strSql);

        }
        catch (Exception ex)
        {
            msg = ex.Message;
        }

        return ResultMsg(result > 0, msg, model.ID.ToString());

    }

    /// <summary>
    /// 删除项目模板值班登记
    /// </summary>
    /// <param name="dr"></param>
    /// <returns></returns>
    public string DelProjectDutyRegistration(DataRow dr)
    {
        int result = 0;
        string msg = string.Empty;
        string strSql = string.Empty;

        Tb_Duty_ProjectDutyRegister model = new Tb_Duty_ProjectDutyRegister();

        try
        {
            AppGlobal.FillModel(dr, model);//从DataRow转为Model

            //删除时标记为删除
            model.DelUserID = Bp.LoginUserCode;
            model.DelTime = DateTime.Now;
            model.IsDelete = 1;
            // Soft delete of a project duty register item, writing only the three delete columns.
            strSql = SqlBuilderHelper.GetUpdateSql<Tb_Duty_ProjectDutyRegister>(model, "Tb_Duty_ProjectDutyRegister", "ID", "", "DelUserID,DelTime,IsDelete");

            result = new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(strSql);
        }
        catch (Exception ex)
        {
            msg = ex.Message;
        }

        return ResultMsg(result > 0, msg);

    }



    /// <summary>
    /// 查询项目模板交班登记
    /// </summary>
    /// <param name="dr"></param>
    /// <returns></returns>
    public string SearchProjectHandoverRegistration(DataRow dr)
    {
        string strWhere = Help.GetSqlParamSplicing(dr,
           new string[,]{{"RoleName","like"},
                         {"ID","="}
            });

        // ProjectTemplateID is required and scopes the handover register items to one project
        // template.
        strWhere = strWhere + " and ProjectTemplateID='" + dr["ProjectTemplateID"].ToString().Replace("'", "''") + "'";

        int count, pageCount;
        DataSet ds = BaseGetData.GetList(
           Bp.LoginSQLConnStr,
           out pageCount,
           out count,
           strWhere,
            Convert.ToInt32(dr["page"]),
           Convert.ToInt32(dr["rows"]),
           "Sort",
           1,
           "View_Duty_Tb_Duty_ProjectHandoverRegister",
           "ID");

        return JSONHelper.ToEasyUiGrid(ds);

    }

    /// <summary>
    /// 修改项目模板交班登记
    /// </summary>
    /// <param name="dr"></param>
    /// <returns></returns>
    public string SaveProjectHandoverRegistration(DataRow dr)
    {
        int result = 0;
        string msg = string.Empty;
        string strSql = string.Empty;

        Tb_Duty_ProjectHandoverRegister model = new Tb_Duty_ProjectHandoverRegister();

        try
        {
            string OpType = dr["OpType"].ToString().ToLower();

            AppGlobal.FillModel(dr, model);//从DataRow转为Model

            if (OpType == "add")
            {
                // A new project handover register item gets a lower-case GUID and add stamps.
                model.ID = Guid.NewGuid().ToString().ToLower();
                model.AddUserID = Bp.LoginUserCode;
                model.AddTime = DateTime.Now;
                strSql = SqlBuilderHelper.GetInsertSql<Tb_Duty_ProjectHandoverRegister>(model, "Tb_Duty_ProjectHandoverRegister");

            }
            else
            {

                model.UpdateUserID = Bp.LoginUserCode;
                model.UpdateTime = DateTime.Now;

                // The update writes the same fields as the headquarters handover register version.
                strSql = SqlBuilderHelper.GetUpdateSql<Tb_Duty_ProjectHandoverRegister>(model, "Tb_Duty_ProjectHandoverRegister", "ID", "", "Sort,HandoverRegister,GuidelinesForWork,IsMustFill,Remark,UpdateUserID,UpdateTime");
            }

            result = new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(strSql);

        }
        catch (Exception ex)
        {
            msg = ex.Message;
        }

        return ResultMsg(result > 0, msg, model.ID.ToString());

    }

    /// <summary>
    /// 删除项目模板交班登记
    /// </summary>
    /// <param name="dr"></param>
    /// <returns></returns>
    public string DelProjectHandoverRegistration(DataRow dr)
    {
        int result = 0;
        string msg = string.Empty;
        string strSql = string.Empty;

        Tb_Duty_ProjectHandoverRegister model = new Tb_Duty_ProjectHandoverRegister();

        try
        {
            AppGlobal.FillModel(dr, model);//从DataRow转为Model

            //删除时标记为删除
            model.DelUserID = Bp.LoginUserCode;
            model.DelTime = DateTime.Now;
            model.IsDelete = 1;
            // Soft delete of a project handover register item by its ID.
            strSql = SqlBuilderHelper.GetUpdateSql<Tb_Duty_ProjectHandoverRegister>(model, "Tb_Duty_ProjectHandoverRegister", "ID", "", "DelUserID,DelTime,IsDelete");

            result = new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(strSql);
        }
        catch (Exception ex)
        {
            msg = ex.Message;
        }

        return ResultMsg(result > 0, msg);

    }



    /// <summary>
    /// 查询项目模板交接物资模板
    /// </summary>
    /// <param name="dr"></param>
    /// <returns></returns>
    public string SearchProjectHandoverMaterial(DataRow dr)
    {
        string strWhere = Help.GetSqlParamSplicing(dr,
           new string[,]{{"RoleName","like"},
                         {"ID","="}
            });

        // ProjectTemplateID is required and scopes the material lines to one project template.
        strWhere = strWhere + " and ProjectTemplateID='" + dr["ProjectTemplateID"].ToString().Replace("'", "''") + "'";

        int count, pageCount;
        DataSet ds = BaseGetData.GetList(
           Bp.LoginSQLConnStr,
           out pageCount,
           out count,
           strWhere,
            Convert.ToInt32(dr["page"]),
           Convert.ToInt32(dr["rows"]),
           "Sort",
           1,
           "View_Duty_Tb_Duty_ProjectHandoverMaterial",
           "ID");

        return JSONHelper.ToEasyUiGrid(ds);

    }

    /// <summary>
    /// 修改项目交接物资模板
    /// </summary>
    /// <param name="dr"></param>
    /// <returns></returns>
    public string SaveProjectHandoverMaterial(DataRow dr)
    {
        int result = 0;
        string msg = string.Empty;
        string strSql = string.Empty;

        Tb_Duty_ProjectHandoverMaterial model = new Tb_Duty_ProjectHandoverMaterial();

        try
        {
            string OpType = dr["OpType"].ToString().ToLower();

            AppGlobal.FillModel(dr, model);//从DataRow转为Model

            if (OpType == "add")
            {
                // A new project material line gets a lower-case GUID and add stamps; its quantity
                // comes from the row.
                model.ID = Guid.NewGuid().ToString().ToLower();
                model.AddUserID = Bp.LoginUserCode;
                model.AddTime = DateTime.Now;
                strSql = SqlBuilderHelper.GetInsertSql<Tb_Duty_ProjectHandoverMaterial>(model, "Tb_Duty_ProjectHandoverMaterial");

            }
            else
            {

                model.UpdateUserID = Bp.LoginUserCode;
                model.UpdateTime = DateTime.Now;

                // Unlike the headquarters material update, HandoverMaterialNum is written here.
                // checkProjectIsOk reports templates that still have lines where it is empty.
                strSql = SqlBuilderHelper.GetUpdateSql<Tb_Duty_ProjectHandoverMaterial>(model, "Tb_Duty_ProjectHandoverMaterial", "ID", "", "Sort,HandoverMaterialName,HandoverMaterialNum,Remark,UpdateUserID,UpdateTime");
            }

            result = new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(strSql);

        }
        catch (Exception ex)
        {
            msg = ex.Message;
        }

        return ResultMsg(result > 0, msg, model.ID.ToString());

    }

    /// <summary>
    /// 删除项目交接物资模板
    /// </summary>
    /// <param name="dr"></param>
    /// <returns></returns>
    public string DelProjectHandoverMaterial(DataRow dr)
    {
        int result = 0;
        string msg = string.Empty;
        string strSql = string.Empty;

        Tb_Duty_ProjectHandoverMaterial model = new Tb_Duty_ProjectHandoverMaterial();

        try
        {
            AppGlobal.FillModel(dr, model);//从DataRow转为Model

            //删除时标记为删除
            model.DelUserID = Bp.LoginUserCode;
            model.DelTime = DateTime.Now;
            model.IsDelete = 1;
            // Soft delete of a project material line. Once IsDelete is 1, checkProjectIsOk no
            // longer counts the line.
            strSql = SqlBuilderHelper.GetUpdateSql<Tb_Duty_ProjectHandoverMaterial>(model, "Tb_Duty_ProjectHandoverMaterial", "ID", "", "DelUserID,DelTime,IsDelete");

            result = new DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(strSql);
        }
        catch (Exception ex)
        {
            msg = ex.Message;
        }

        return ResultMsg(result > 0, msg);

    }

    #endregion


}
}

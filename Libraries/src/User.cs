/*
 * Handles user administration requests: Operate dispatches on an OpType string to private
 * handlers, which read their inputs from the first row of a DataTable and return a JSON grid, a
 * status string such as "true" or "false:message", or a value such as a user code. List handlers
 * build a SQL condition string clause by clause and hand it to BaseGetData.GetList for paging.
 * Write handlers run SQL against the private connection and the login connection. Password changes
 * and user saves reset the user's Tb_Sys_UserSubsidiary date to today, and GetUserIsDisable later
 * disables the user once the month difference from that date exceeds three. Session-dependent
 * values such as LoginUserCode, LoginCorpID and LoginSQLConnStr are read from the Bp field.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using Common;
using ELBELIA.BLL;
using ELBELIA.DBUtility;
using System.Data.SqlClient;
using System.DirectoryServices;

namespace Libraries
{
/// <summary>
/// Operate overrides the PubInfo entry point, so callers reach every handler through an OpType
/// string; only Operate, CheckIsCanEditPsw, IsAuthenticated and IsAdUser are public.
/// </summary>
public class User:PubInfo
{
    /// <summary>
    /// Every Login* value used below (user code, corporation id, connection string, roles,
    /// community) is read from this one instance, and QYUserList writes LoginExcelSQL back to it.
    /// </summary>
    BasePage Bp = new BasePage();
   
    /// <summary>
    /// 执行用户数据的增删改查，转向
    /// OpType值有：
    /// KeeperList : 管家列表
    /// GetUserCode：获取用户编号（用户存在时）
    /// ChangePassword : 修改用户登录密码 
    /// CheckIsCanEditPsw ：检查用户密码是否可修改
    /// </summary>
    /// <param name="Data">数据表，数据可能有：Proc运行参数 </param>
    /// <returns>返回的提示信息或Json数据</returns>
    public override string Operate(string OpType, DataTable Data)
    {  
        // Stays empty for an OpType with no case, for DelUser, and for GetUserCode when no user
        // matches.
        string Return="";
        EasyUiTree bll = new EasyUiTree();
        DataSet ds = new DataSet();
        // This row is read before the switch, so an empty Data table throws for every OpType, even
        // GetUserIsDisable, whose handler never looks at the row.
        DataRow dr = Data.Rows[0];
        StringBuilder strSql = new StringBuilder();
        switch (OpType)
        {            
            case "KeeperList":
                Return = KeeperList(Data);
                break;
            case "UserList":
                Return = UserList(Data);
                break;
            case "UserList_Role":
                Return = UserList_Role(Data);
                break;
            case "SelUserList":
                Return = SelUserList(Data);
                break;
            case "DelUser":
                // UserName only feeds the log message that is written after the deletion.
                DelUser(dr["UserCode"].ToString(), dr["UserName"].ToString());                            
                break;
            case "SaveUser":
                Return = SaveUser(Data);
                break;
            case "RoleList":
                Return = RoleList(Data);
                break;
            case "DelUserRole":
                Return = DelUserRole(Data);
                break;
            case "SaveUserRole":
                Return = SaveUserRole(Data);
                break;
            case "ChangePassword":
                Return = ChangePassword(Data);
                break;
            case "FirstLoginChangePassword":
                Return = FirstLoginChangePassword(Data);
                break;
            case "GetUserIsDisable":
                Return = GetUserIsDisable(Data);
                break;
            case "GetUserCode":
                // The stored UserCode is returned only when a Tb_Sys_User row with exactly this
                // code exists; an empty code or no match leaves Return empty.
                if (dr["UserCode"].ToString() != "")
                {
                    ELBELIA.Model.Sys.Tb_Sys_User model = new ELBELIA.Model.Sys.Tb_Sys_User();
                    ELBELIA.BLL.Sys.Bll_Tb_Sys_User bllU = new ELBELIA.BLL.Sys.Bll_Tb_Sys_User();
                    DataTable dt = bllU.GetList("UserCode='" + SqlStr(dr["UserCode"].ToString()) + "'").Tables[0];
                    if (dt.Rows.Count > 0)
                    {
                        Return =dt.Rows[0]["UserCode"].ToString();
                    }
                }
                break;
            case "CheckIsCanEditPsw":
                Return = CheckIsCanEditPsw(Data);
                break;
            case "QYUserList":
                Return = QYUserList(Data);
                break;
            case "UserJHList":
                Return = UserJHList(Data);
                break;
            case "CommmUserList":
                Return = CommmUserList(Data);
                break;

        }
        return Return;
    }

    /// <summary>
    /// 转义SQL字符串中的单引号
    /// </summary>
    private static string SqlStr(string value)
    {
        // Doubles each single quote so the value can sit inside a quoted SQL literal, e.g. it's
        // becomes it''s; null becomes the empty string.
        return value == null ? "" : value.Replace("'", "''");
    }

    /// <summary>
    /// 转义LDAP过滤条件中的特殊字符
    /// </summary>
    private static string LdapStr(string value)
    {
        if (value == null)
            return "";
        // Replaces each character with special meaning in an LDAP filter by a backslash and its
        // two-digit hex code, e.g. a*(b) becomes a\2a\28b\29; all other characters pass through
        // unchanged.
        StringBuilder sb = new StringBuilder();
        foreach (char ch in value)
        {
            switch (ch)
            {
                case '\\': sb.Append("\\5c"); break;
                case '*': sb.Append("\\2a"); break;
                case '(': sb.Append("\\28"); break;
                case ')': sb.Append("\\29"); break;
                case '\0': sb.Append("\\00"); break;
                default: sb.Append(ch); break;
            }
        }
        return sb.ToString();
    }

    #region 公共服务列表
    /// <summary>
    /// Pages users from View_HSPR_IncidentTypeProcessPostUserAll, optionally narrowed by a name
    /// substring and a hiCommID. The extra field list selects distinct UserCode,UserName, so each
    /// user appears once however many view rows they match.
    /// </summary>
    private string CommmUserList(DataTable Data)
    {
        string Return = "";
        int pageCount, recordCount;
        string strSQL = "";
        DataRow dr = Data.Rows[0];
        // UserName is required in Data and a missing column throws; hiCommID is optional and is
        // checked with Columns.Contains first.
        if (dr["UserName"].ToString().Trim() != "")
            strSQL += " and UserName like '%" + AppGlobal.ToWildcard(dr["UserName"].ToString().Trim()) + "%'";
        // StrToInt turns hiCommID into a number before it is appended, so the clause is an
        // unquoted integer comparison.
        if (Data.Columns.Contains("hiCommID") && dr["hiCommID"].ToString() != "")
            strSQL += " and CommID=" + AppGlobal.StrToInt(dr["hiCommID"].ToString());
        // page and rows must be numeric; Convert.ToInt32 throws on a missing or non-numeric value.
        DataSet ds = BaseGetData.GetList(
            Bp.LoginSQLConnStr, out pageCount, out recordCount, strSQL.ToString(),
            Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()),
            "UserCode", 0, "View_HSPR_IncidentTypeProcessPostUserAll", "UserCode", " distinct UserCode,UserName ");

        // ToEasyUiGrid turns the returned page into the JSON grid string that goes back through
        // Operate.
        Return = JSONHelper.ToEasyUiGrid(ds);
        return Return;
    }
    #endregion

    /// <summary>
    /// Same filters and view as CommmUserList, but without the distinct UserCode,UserName field
    /// list that CommmUserList passes to GetList.
    /// </summary>
    private string UserJHList(DataTable Data)
    {
        string Return = "";
        int pageCount, recordCount;
        string strSQL = "";
        DataRow dr = Data.Rows[0];
        if (dr["UserName"].ToString().Trim() != "")
            strSQL += " and UserName like '%" + AppGlobal.ToWildcard(dr["UserName"].ToString().Trim()) + "%'";
        if (Data.Columns.Contains("hiCommID") && dr["hiCommID"].ToString() != "")
            strSQL += " and CommID=" + AppGlobal.StrToInt(dr["hiCommID"].ToString());
        DataSet ds = BaseGetData.GetList(
            Bp.LoginSQLConnStr, out pageCount, out recordCount, strSQL.ToString(),
            Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()),
            "UserCode", 0, "View_HSPR_IncidentTypeProcessPostUserAll", "UserCode");

        Return = JSONHelper.ToEasyUiGrid(ds);
        return Return;
    }
    /// <summary>
    /// Verifies OldPWD, then records the old password in Tb_Sys_UserEditHistory, stores NewPWD and
    /// resets the user's Tb_Sys_UserSubsidiary row to today. Two stores are handled: a non-empty
    /// LoginSysCode selects the corporation login table, otherwise the user table on the login
    /// connection. Success returns an empty string, not "true". A wrong old password returns
    /// "false:旧密码输入错误" and writes nothing.
    /// </summary>
    private string ChangePassword(DataTable Data)
   {
       string Return = "";
       DataRow dr = Data.Rows[0];

       string OldPWD = dr["OldPWD"].ToString();
       string NewPWD = dr["NewPWD"].ToString();
       if (Bp.LoginSysCode != "")
       {
           //总部系统
           string strLoginSysCode = Bp.LoginSysCode;
           // The old password must match LoginPassWD on a non-deleted corporation row with this
           // LoginCode whose RegType is TWRegType.Property.
           string SQlEx = " and IsDelete = 0 and LoginCode = '" + strLoginSysCode + "' and LoginPassWD='" + SqlStr(OldPWD) + "'";
           SQlEx += " and RegType = " + TypeRule.TWRegType.Property + " ";
           DBComTables.Corp.TbSystemCorp dbTable = new DBComTables.Corp.TbSystemCorp();
           dbTable.SQLEx = SQlEx;
           DataTable dt = new BusinessRule.VelneRo().System_Corp_Base_Filter(ref dbTable);
           if (dt.Rows.Count > 0)
           {
               // The history row is written before the password changes and holds, in positional
               // order, user code, old password, current time and editor code, the same order as
               // every other insert into this table.
               string strLogUser = "insert into Tb_Sys_UserEditHistory values('" + Bp.LoginUserCode + "','" + SqlStr(OldPWD) + "','" + DateTime.Now.ToString() + "','" + Bp.LoginUserCode + "')";
               new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).ExecuteSql(strLogUser);

               // In this branch the password goes to the corporation record keyed by LoginSysCode,
               // while the history and subsidiary rows are keyed by LoginUserCode.
               new BusinessRule.VelneRo().System_Corp_ChanagePWD(strLoginSysCode, NewPWD);
               string strSelect = "select * from Tb_Sys_UserSubsidiary where UserCode='" + Bp.LoginUserCode + "'";
               DataTable dts = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).Query(strSelect).Tables[0];
               // Upsert on Tb_Sys_UserSubsidiary: an existing row gets TermTime set to today and
               // IsDisable set to 0, and a missing one is inserted with today's date.
               // GetUserIsDisable measures its three-month window from this date, so every
               // password change restarts it.
               if (dts.Rows.Count > 0)
               {
                   string strTerTime = System.DateTime.Now.ToString("yyyy-MM-dd");

                   string strupdataUserSub = "update Tb_Sys_UserSubsidiary set TermTime='" + strTerTime + "',IsDisable=0 where UserCode='" + Bp.LoginUserCode + "'";
                   new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).ExecuteSql(strupdataUserSub);
               }
               else
               {
                   string strtime = System.DateTime.Now.ToString("yyyy-MM-dd");
                   string strinsertUserSub = "insert into Tb_Sys_UserSubsidiary values('" + Bp.LoginUserCode + "','" + strtime + "','','')";
                   new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).ExecuteSql(strinsertUserSub);
               }
           }
           else
           {
               Return = "false:旧密码输入错误";
           }
           dt.Dispose();
       }
       else
       {
           DBComTables.Sys.TbSysUser sysUserDB = new DBComTables.Sys.TbSysUser();
           // OldPWD is compared with the stored PassWord column as typed, after quote doubling;
           // IsDelete = 0 excludes deleted users.
           sysUserDB.SQLEx = " and UserCode='" + Bp.LoginUserCode + "' and PassWord='" + SqlStr(OldPWD) + "' and IsDelete = 0 ";
           // The check runs on the login connection, while the history and subsidiary rows below
           // go through the private connection string.
           DataTable dt = new BusinessRule.VelneRo(Bp.LoginSQLConnStr).Sys_User_Base_Filter(ref sysUserDB);
           if (dt.Rows.Count > 0)
           {
               // For LoginCorpID 1906 only, users may change their own password once per day. Any
               // history row they wrote for themselves with EditTime at or after today's date
               // blocks the change. CheckIsCanEditPsw runs the same query, so the two must stay in
               // step.
               if (Bp.LoginCorpID.ToString() == "1906")
               {
                   string strSelectstr = @" SELECT * FROM Tb_Sys_UserEditHistory WHERE UserCode = '" + Bp.LoginUserCode + "' and EditMan='" + Bp.LoginUserCode + "' and EditTime>='" + System.DateTime.Now.ToString("yyyy-MM-dd") + "'";
                   DataTable dttd = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).Query(strSelectstr).Tables[0];
                   if (dttd.Rows.Count == 0)
                   {
                       string strLogUser = "insert into Tb_Sys_UserEditHistory values('" + Bp.LoginUserCode + "','" + SqlStr(OldPWD) + "','" + DateTime.Now.ToString() + "','" + Bp.LoginUserCode + "')";
                       new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).ExecuteSql(strLogUser);
                       // GetWebMailPwd derives a second value from NewPWD, and Sys_User_ChanagePWD
                       // receives it together with the plain NewPWD; all three calls in this class
                       // pass an empty string and 0 for the other two arguments.
                       string strPassWordMd5 = AppGlobal.GetWebMailPwd(NewPWD);
                       new BusinessRule.VelneRo(Bp.LoginSQLConnStr).Sys_User_ChanagePWD(Bp.LoginUserCode, "", NewPWD, 0, strPassWordMd5.ToString());
                       string strSelect = "select * from Tb_Sys_UserSubsidiary where UserCode='" + Bp.LoginUserCode + "'";
                       DataTable dts = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).Query(strSelect).Tables[0];
                       if (dts.Rows.Count > 0)
                       {
                           string strTerTime = System.DateTime.Now.ToString("yyyy-MM-dd");

                           string strupdataUserSub = "update Tb_Sys_UserSubsidiary set TermTime='" + strTerTime + "',IsDisable=0 where UserCode='" + Bp.LoginUserCode + "'";
                           new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).ExecuteSql(strupdataUserSub);
                       }
                       else
                       {
                           string strtime = System.DateTime.Now.ToString("yyyy-MM-dd");
                           string strinsertUserSub = "insert into Tb_Sys_UserSubsidiary values('" + Bp.LoginUserCode + "','" + strtime + "','','')";
                           new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).ExecuteSql(strinsertUserSub);
                       }
                   }
                   else
                       Return = "false:用户一天至多只能修改一次密码!";
               }
               else
               {
                   // Corporations other than 1906 have no daily limit; otherwise the steps are the
                   // same as in the 1906 branch.
                   string strLogUser = "insert into Tb_Sys_UserEditHistory values('" + Bp.LoginUserCode + "','" + SqlStr(OldPWD) + "','" + DateTime.Now.ToString() + "','" + Bp.LoginUserCode + "')";
                   new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).ExecuteSql(strLogUser);
                   string strPassWordMd5 = AppGlobal.GetWebMailPwd(NewPWD);
                   new BusinessRule.VelneRo(Bp.LoginSQLConnStr).Sys_User_ChanagePWD(Bp.LoginUserCode, "", NewPWD, 0, strPassWordMd5.ToString());

                   string strSelect = "select * from Tb_Sys_UserSubsidiary where UserCode='" + Bp.LoginUserCode + "'";
                   DataTable dts = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).Query(strSelect).Tables[0];
                   if (dts.Rows.Count > 0)
                   {
                       string strTerTime = System.DateTime.Now.ToString("yyyy-MM-dd");

                       string strupdataUserSub = "update Tb_Sys_UserSubsidiary set TermTime='" + strTerTime + "',IsDisable=0 where UserCode='" + Bp.LoginUserCode + "'";
                       new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).ExecuteSql(strupdataUserSub);
                   }
                   else
                   {
                       string strtime = System.DateTime.Now.ToString("yyyy-MM-dd");
                       string strinsertUserSub = "insert into Tb_Sys_UserSubsidiary values('" + Bp.LoginUserCode + "','" + strtime + "','','')";
                       new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).ExecuteSql(strinsertUserSub);
                   }
               }
               // This must run after the password update because it re-reads the stored PassWord
               // and sets EncryptPassWord to the MD5 hash of LoginCorpID + "_" + PassWord +
               // "_MD5", e.g. the input "1906_abc_MD5" for password abc. It also runs when the
               // daily limit rejected the change, and then it hashes the unchanged password again.
               if (Bp.LoginCorpID.ToString() == "1906")
               {
                   string strSelectsql = "select * from Tb_Sys_User where UserCode='" + Bp.LoginUserCode + "' and Isnull(isdelete,0)=0";
                   DataTable dt1 = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).Query(strSelectsql).Tables[0];
                   if (dt1.Rows.Count > 0)
                   {
                       string strPwdpassWardStr = AppGlobal.GetMd5Hash(Bp.LoginCorpID.ToString() + "_" + dt1.Rows[0]["PassWord"].ToString() + "_MD5");
                       string strpaddwordMd5 = "UPDATE Tb_Sys_User set EncryptPassWord='" + strPwdpassWardStr + "' WHERE UserCode='" + Bp.LoginUserCode.ToString() + "' and Isnull(isdelete,0)=0";
                       new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).ExecuteSql(strpaddwordMd5);
                   }
               }
           }
           else
           {
               Return = "false:旧密码输入错误";
           }
           dt.Dispose();
       }

       return Return;
   }

    /// <summary>
    /// First-login variant of ChangePassword with no daily limit. After a successful change it also
    /// clears Tb_Sys_UserLogPswError rows for LoginSignCode and sets IsFirstLogin to 1. Any
    /// exception becomes "false:" plus its message, and this catch does not undo statements that
    /// already ran.
    /// </summary>
    private string FirstLoginChangePassword(DataTable Data)
    {
        string Return = "";
        DataRow dr = Data.Rows[0];

        string OldPWD = dr["OldPWD"].ToString();
        string NewPWD = dr["NewPWD"].ToString();
        try{
            if (Bp.LoginSysCode != "")
        {
            //总部系统
            string strLoginSysCode = Bp.LoginSysCode;
            string SQlEx = " and IsDelete = 0 and LoginCode = '" + strLoginSysCode + "' and LoginPassWD='" + SqlStr(OldPWD) + "'";
            SQlEx += " and RegType = " + TypeRule.TWRegType.Property + " ";
            DBComTables.Corp.TbSystemCorp dbTable = new DBComTables.Corp.TbSystemCorp();
            dbTable.SQLEx = SQlEx;
            DataTable dt = new BusinessRule.VelneRo().System_Corp_Base_Filter(ref dbTable);
            if (dt.Rows.Count > 0)
            {
                string strLogUser = "insert into Tb_Sys_UserEditHistory values('" + Bp.LoginUserCode + "','" + SqlStr(OldPWD) + "','" + DateTime.Now.ToString() + "','" + Bp.LoginUserCode + "')";
                new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).ExecuteSql(strLogUser);

                new BusinessRule.VelneRo().System_Corp_ChanagePWD(strLoginSysCode, NewPWD);
                string strSelect = "select * from Tb_Sys_UserSubsidiary where UserCode='" + Bp.LoginUserCode + "'";
                DataTable dts = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).Query(strSelect).Tables[0];
                if (dts.Rows.Count > 0)
                {
                    string strTerTime = System.DateTime.Now.ToString("yyyy-MM-dd");

                    string strupdataUserSub = "update Tb_Sys_UserSubsidiary set TermTime='" + strTerTime + "',IsDisable=0 where UserCode='" + Bp.LoginUserCode + "'";
                    new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).ExecuteSql(strupdataUserSub);

                    // The error-count rows are keyed by LoginSignCode, not LoginUserCode. They are
                    // cleared only when a subsidiary row already existed; the insert branch below
                    // leaves them in place.
                    strupdataUserSub = "DELETE Tb_Sys_UserLogPswError WHERE LoginUserCode='" + Bp.LoginSignCode + "'";
                    new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).ExecuteSql(strupdataUserSub);

                }
                else
                {
                    string strtime = System.DateTime.Now.ToString("yyyy-MM-dd");
                    string strinsertUserSub = "insert into Tb_Sys_UserSubsidiary values('" + Bp.LoginUserCode + "','" + strtime + "','','')";
                    new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).ExecuteSql(strinsertUserSub);
                }
                // In the corporation branch the IsFirstLogin update matches UserCode against
                // LoginSysCode and runs on the private connection; the user branch below uses
                // LoginUserCode on the login connection.
                string strSql = string.Format("update  Tb_Sys_User set IsFirstLogin=1 where UserCode='{0}'", strLoginSysCode);
                bool bol = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).ExecuteSql(strSql) > 0;
            }
            else
            {
                Return = "false:旧密码输入错误";
            }

            dt.Dispose();

        }
        else
        {
            DBComTables.Sys.TbSysUser sysUserDB = new DBComTables.Sys.TbSysUser();
            sysUserDB.SQLEx = " and UserCode='" + Bp.LoginUserCode + "' and PassWord='" + SqlStr(OldPWD) + "' and IsDelete = 0 ";
            DataTable dt = new BusinessRule.VelneRo(Bp.LoginSQLConnStr).Sys_User_Base_Filter(ref sysUserDB);
            if (dt.Rows.Count > 0)
            {
                string strLogUser = "insert into Tb_Sys_UserEditHistory values('" + Bp.LoginUserCode + "','" + SqlStr(OldPWD) + "','" + DateTime.Now.ToString() + "','" + Bp.LoginUserCode + "')";
                new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).ExecuteSql(strLogUser);
                string strPassWordMd5 = AppGlobal.GetWebMailPwd(NewPWD);
                new BusinessRule.VelneRo(Bp.LoginSQLConnStr).Sys_User_ChanagePWD(Bp.LoginUserCode, "", NewPWD, 0, strPassWordMd5.ToString());

                string strSelect = "select * from Tb_Sys_UserSubsidiary where UserCode='" + Bp.LoginUserCode + "'";
                DataTable dts = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).Query(strSelect).Tables[0];
                if (dts.Rows.Count > 0)
                {
                    string strTerTime = System.DateTime.Now.ToString("yyyy-MM-dd");

                    string strupdataUserSub = "update Tb_Sys_UserSubsidiary set TermTime='" + strTerTime + "',IsDisable=0 where UserCode='" + Bp.LoginUserCode + "'";
                    new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).ExecuteSql(strupdataUserSub);

                    strupdataUserSub = "DELETE Tb_Sys_UserLogPswError WHERE LoginUserCode='" + Bp.LoginSignCode + "'";
                    new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).ExecuteSql(strupdataUserSub);
                }
                else
                {
                    string strtime = System.DateTime.Now.ToString("yyyy-MM-dd");
                    string strinsertUserSub = "insert into Tb_Sys_UserSubsidiary values('" + Bp.LoginUserCode + "','" + strtime + "','','')";
                    new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).ExecuteSql(strinsertUserSub);
                }
                string strSql = string.Format("update  Tb_Sys_User set IsFirstLogin=1 where UserCode='{0}'", Bp.LoginUserCode);
                bool bol = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(strSql) > 0;

                #region 修改用户密码加密密码
                // For LoginCorpID 1906 the stored password is re-read from the login database. If
                // PassWord still equals OldPWD, the update also writes NewPWD into PassWord and
                // hashes NewPWD; otherwise only EncryptPassWord is refreshed from the stored
                // value. In both cases the hash input is LoginCorpID + "_" + password + "_MD5".
                if (Bp.LoginCorpID.ToString() == "1906")
                {
                    string strSelectsql = "select * from Tb_Sys_User where UserCode='" + Bp.LoginUserCode + "' and Isnull(isdelete,0)=0";
                    DataTable dt1 = new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr).Query(strSelectsql).Tables[0];
                    if (dt1.Rows.Count > 0)
                    {
                        string strPwdpassWardStr = AppGlobal.GetMd5Hash(Bp.LoginCorpID.ToString() + "_" + dt1.Rows[0]["PassWord"].ToString() + "_MD5");

                        string strpaddwordMd5 = "UPDATE Tb_Sys_User set EncryptPassWord='" + strPwdpassWardStr + "' WHERE UserCode='" + Bp.LoginUserCode.ToString() + "' and Isnull(isdelete,0)=0";
                        if (dt1.Rows[0]["PassWord"].ToString() == OldPWD)
                        {
                            strPwdpassWardStr = AppGlobal.GetMd5Hash(Bp.LoginCorpID.ToString() + "_" + NewPWD.ToString() + "_MD5");

                            strpaddwordMd5 = "UPDATE Tb_Sys_User set EncryptPassWord='" + strPwdpassWardStr + "',PassWord='" + SqlStr(NewPWD) + "' WHERE UserCode='" + Bp.LoginUserCode.ToString() + "' and Isnull(isdelete,0)=0";

                        }
                        new ELBELIA.DBUtility.DbHelperSQLP(Bp.LoginSQLConnStr).ExecuteSql(strpaddwordMd5);
                    }
                }
                #endregion
            }
            else
            {
                Return = "false:旧密码输入错误";
            }

            dt.Dispose();

        }
        }
        catch(Exception ex)
        {
            Return = "false:"+ex.Message;
        }

        return Return;
    }

    /// <summary>
    /// An empty UserRoleCode means a new assignment and goes to Add. Any other value must parse as
    /// a Guid, otherwise new Guid throws FormatException, and goes to Update. The model that is
    /// written is the one ToModel builds from the row, and the method returns "true" whenever
    /// nothing throws.
    /// </summary>
    private string SaveUserRole(DataTable Data)
    {
        DataRow dr = Data.Rows[0];

        ELBELIA.Model.Sys.Tb_Sys_UserRole model = new ELBELIA.Model.Sys.Tb_Sys_UserRole();
        ELBELIA.BLL.Sys.Bll_Tb_Sys_UserRole bll = new ELBELIA.BLL.Sys.Bll_Tb_Sys_UserRole();
        model = bll.GetModel(dr["UserRoleCode"].ToString() == "" ? Guid.Empty : new Guid(dr["UserRoleCode"].ToString()));
        model = BaseModel<ELBELIA.Model.Sys.Tb_Sys_UserRole>.ToModel(dr);
        if (dr["UserRoleCode"].ToString() == "")
            bll.Add(model);
        else
            bll.Update(model);
        return "true";
    }
    /// <summary>
    /// UserRoleCode must be a Guid string; empty or malformed input makes new Guid throw before
    /// anything is deleted.
    /// </summary>
    private string DelUserRole(DataTable Data)
    {
        DataRow dr = Data.Rows[0];

        ELBELIA.BLL.Sys.Bll_Tb_Sys_UserRole bll = new ELBELIA.BLL.Sys.Bll_Tb_Sys_UserRole();
        bll.Delete(new Guid(dr["UserRoleCode"].ToString()));
        return "true";
    }
    /// <summary>
    /// Returns "false" only for LoginCorpID 1906, when the user already has a self-made
    /// Tb_Sys_UserEditHistory row dated today or later; every other corporation always gets "true".
    /// The target is the UserCode in Data when it is present and non-empty, else LoginUserCode. The
    /// catch also covers an empty table, where Rows[0] throws.
    /// </summary>
    public string CheckIsCanEditPsw(DataTable Data)
    {
        string Return = "true";
        string UserCode = "";
        try
        {
            if (Data.Columns.Contains("UserCode") && !string.IsNullOrEmpty(Data.Rows[0]["UserCode"].ToString()))
                UserCode = Data.Rows[0]["UserCode"].ToString();
            else
                UserCode = Bp.LoginUserCode;
        }
        catch { UserCode = Bp.LoginUserCode; }
        //检查当日是否修改过密码
        if (Bp.LoginCorpID.ToString() == "1906")
        {
            // EditMan equal to UserCode limits the check to changes users made themselves; a
            // history row written by SaveUser carries the saving user's LoginUserCode as editor
            // and counts only when that user edited their own record.
            string strSelecttd = @" SELECT * FROM Tb_Sys_UserEditHistory WHERE UserCode = '" + SqlStr(UserCode) + "' and EditMan='" + SqlStr(UserCode) + "' and EditTime>='" + System.DateTime.Now.ToString("yyyy-MM-dd") + "'";
            DataTable dttd = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).Query(strSelecttd).Tables[0];
            if (dttd.Rows.Count == 0 )
            {
                Return = "true";
            }
            else
            {
                Return = "false";
            }
        }
        return Return;
    }

    #region 保存员工档案数据
    /// <summary>
    /// 保存人力资源
    /// </summary>
    /// <param name="Data"></param>
    /// <returns></returns>
   private string SaveUser(DataTable Data)
   {
       // Validation runs first, and each failure returns "false:..." before anything is written:
       // duplicate login code, then duplicate employee code, then the directory check. On success
       // the method returns the user's UserCode rather than "true", so callers tell success apart
       // by the missing "false:" prefix.
       string Return = "true";
       DataRow dr = Data.Rows[0];

       //验证登录帐号重复
       if (new BusinessRule.VelneRo(Bp.LoginSQLConnStr).Sys_User_CheckLoginCode(dr["LoginCode"].ToString(), dr["OldLoginCode"].ToString()))
       {
           Return = "false:此登录帐号已经重复,请重新输入登录帐号!";
           return Return;
       }

       //验证员工编码重复
       if (new BusinessRule.VelneRo(Bp.LoginSQLConnStr).Sys_User_CheckEmployeeCode(dr["EmployeeCode"].ToString(), dr["OldEmployeeCode"].ToString()))
       {
           Return = "false:此工号已经重复,请重新输入工号";
           return Return;
       }

       // IsAdUser returns "true" or an error text; any other text is passed on after "false:".
       String IsAd = IsAdUser(dr["LoginCode"].ToString());
       if (IsAd != "true")
       {
           Return = "false:" + IsAd;
           return Return;
       }
       ELBELIA.Model.Sys.Tb_Sys_User model = new ELBELIA.Model.Sys.Tb_Sys_User();
       ELBELIA.BLL.Sys.Bll_Tb_Sys_User bll = new ELBELIA.BLL.Sys.Bll_Tb_Sys_User();
       //获取原来的用户
       model = bll.GetModel(dr["UserCode"].ToString());
       model = BaseModel<ELBELIA.Model.Sys.Tb_Sys_User>.ToModel(dr);
       // oldPassword is read after ToModel, so it holds whatever PassWord ToModel set from the
       // posted row, captured before LoginPwd may override it.
       string oldPassword = model.PassWord;
       if (dr["LoginPwd"].ToString() != "")
       {
           //禁止用户把密码修改成空的
           model.PassWord = dr["LoginPwd"].ToString();
       }

       // JoinTime is set to the current time on edits as well as adds, and nowTime also stamps the
       // history row.
       DateTime nowTime = System.DateTime.Now;
       model.JoinTime = nowTime;

       // The OpType column inside the row, not Operate's OpType, chooses the path; any value other
       // than "edit" adds a new user.
       if (dr["OpType"].ToString() == "edit")
       {
           bll.Update(model, Bp.LoginCorpID);
           //用户管管辖小区
           String deleteSql = "delete from Tb_Sys_UserCommunity where UserCode='" + SqlStr(model.UserCode) + "'";
           String insertSql = "insert into Tb_Sys_UserCommunity select '" + SqlStr(model.UserCode) + "',[value] from F_Split('" + SqlStr(dr["CommIDs"].ToString()) + "',',')";
           // Community assignments are replaced as a whole: all rows for the user are deleted,
           // then one row is inserted per item F_Split returns from the comma list, e.g. CommIDs
           // "3,7" gives (UserCode,3) and (UserCode,7). The delete must run first or old
           // assignments would remain.
           new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).ExecuteSql(deleteSql);
           new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).ExecuteSql(insertSql);

           // Compares against the raw LoginPwd, so an empty LoginPwd with a non-empty oldPassword
           // also counts as a change and writes history and a subsidiary reset, although the
           // password itself was kept.
           if (oldPassword != dr["LoginPwd"].ToString())
           {
               string strLogUser = "insert into Tb_Sys_UserEditHistory values('" + SqlStr(model.UserCode) + "','" + SqlStr(oldPassword) + "','" + nowTime.ToString() + "','" + Bp.LoginUserCode + "')";
               new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).ExecuteSql(strLogUser);

               string strSelect = "select * from Tb_Sys_UserSubsidiary where UserCode='" + SqlStr(model.UserCode) + "'";
               DataTable dts = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).Query(strSelect).Tables[0];
               if (dts.Rows.Count > 0)
               {
                   string strTerTime = System.DateTime.Now.ToString("yyyy-MM-dd");

                   // Besides TermTime and IsDisable, this reset blanks InvalidTime, the date
                   // GetUserIsDisable stamps when it disables a user; error-count rows are cleared
                   // by LoginCode.
                   string strupdataUserSub = "update Tb_Sys_UserSubsidiary set TermTime='" + strTerTime + "',IsDisable=0,InvalidTime='' where UserCode='" + SqlStr(model.UserCode) + "'";
                   new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).ExecuteSql(strupdataUserSub);

                   strupdataUserSub = "DELETE Tb_Sys_UserLogPswError WHERE LoginUserCode='" + SqlStr(model.LoginCode.ToString()) + "'";
                   new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).ExecuteSql(strupdataUserSub);
               }
               else
               {
                   string strtime = System.DateTime.Now.ToString("yyyy-MM-dd");
                   string strinsertUserSub = "insert into Tb_Sys_UserSubsidiary values('" + SqlStr(model.UserCode) + "','" + strtime + "','','')";
                   new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).ExecuteSql(strinsertUserSub);
               }
           }

       }
       else
       {
           // A new user gets a code from Proc_Sys_User_GetMaxNum, IsDelete set to 0 and always a
           // fresh subsidiary row with today's date, so the three-month window starts at creation.
           model.UserCode = Sys_User_GetMaxNum("");
           model.IsDelete = 0;
           bll.Add(model);
           //添加管辖小区
           String deleteSql = "delete from Tb_Sys_UserCommunity where UserCode='" + model.UserCode + "'";
           String insertSql = "insert into Tb_Sys_UserCommunity select '" + model.UserCode + "',[value] from F_Split('" + SqlStr(dr["CommIDs"].ToString()) + "',',')";
           new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).ExecuteSql(deleteSql);
           new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).ExecuteSql(insertSql);

           string strtime = System.DateTime.Now.ToString("yyyy-MM-dd");
           string strinsertUserSub = "insert into Tb_Sys_UserSubsidiary values('" + model.UserCode + "','" + strtime + "','','')";
           new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).ExecuteSql(strinsertUserSub);

       }


       //保存用户所属的角色
       new BusinessRule.VelneRo(Bp.LoginSQLConnStr).Sys_UserRole_Base_DeleteMain(model.UserCode.ToString());
       // Roles are replaced as well: all existing assignments were just deleted, so "[]" leaves
       // the user with none. Each JSON element needs a RoleCode field and becomes a row whose
       // UserRoleCode is a new Guid.
       if (dr["UserRoleList"].ToString() != "[]")
       {
           DataTable dtRoleList = JSONHelper.JsonToDataTable(dr["UserRoleList"].ToString());
           foreach (DataRow dr1 in dtRoleList.Rows)
           {
               DBComTables.Sys.TbSysUserRole sysUserRole = new DBComTables.Sys.TbSysUserRole();
               sysUserRole.UserRoleCode = Guid.NewGuid().ToString();
               sysUserRole.UserCode = model.UserCode.ToString();
               sysUserRole.RoleCode = dr1["RoleCode"].ToString();
               // Each insert runs on its own; if one fails midway, the roles inserted so far stay
               // and the deleted set is already gone.
               new BusinessRule.VelneRo(Bp.LoginSQLConnStr).Sys_UserRole_Base_Insert(sysUserRole);
           }
       }
       // For LoginCorpID 1906, EncryptPassWord is recomputed from the stored PassWord after all
       // other writes, using the same LoginCorpID_password_MD5 input as ChangePassword.
       if (Bp.LoginCorpID.ToString() == "1906")
       {
           string strSelectsql = "select * from Tb_Sys_User where UserCode='" + SqlStr(model.UserCode) + "' and Isnull(isdelete,0)=0";
           DataTable dt = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).Query(strSelectsql).Tables[0];
           if (dt.Rows.Count > 0)
           {
               string strPwdpassWardStr = AppGlobal.GetMd5Hash(Bp.LoginCorpID.ToString() + "_" + dt.Rows[0]["PassWord"].ToString() + "_MD5");

               string strpaddwordMd5 = "UPDATE Tb_Sys_User set EncryptPassWord='" + strPwdpassWardStr + "' WHERE UserCode='" + SqlStr(model.UserCode.ToString()) + "' and Isnull(isdelete,0)=0";
               new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).ExecuteSql(strpaddwordMd5);
           }
       }

       return model.UserCode.ToString();
   }
    /// <summary>
    /// 判断是否通过域验证
    /// </summary>
    /// <param name="username">域帐号</param>
    /// <param name="pwd">域密码</param>
    /// <returns></returns>
   public static String IsAuthenticated(String username, String pwd)
   {
       // Checks a user's own directory credentials and returns "true" or an error text. The check
       // applies only when the IsAd setting is "true"; if reading that setting throws, or it holds
       // any other value, the result is "true" without contacting the directory.
       String Return = "true";
       try {
           Return = ELBELIA.DBUtility.PubConstant.AppWebSettings("IsAd"); }
       catch (Exception ex)
       {
           return "true";
       }
       String strDomain = ELBELIA.DBUtility.PubConstant.AppWebSettings("ADDomain");
       if (Return == "true")
       {
           // An empty password is rejected before any bind is attempted.
           if (string.IsNullOrEmpty(pwd))
           {
               return "活动目录验证该账号失败";
           }
           try
           {
               string domain = strDomain;
               string domainAndUsername = domain + @"\" + username;
               DirectoryEntry entry = new DirectoryEntry("LDAP://" + domain, username, pwd);
               // Reading NativeObject forces the bind with the supplied credentials, so wrong
               // credentials surface as an exception, and the catch returns "活动目录:" plus its
               // message.
               Object obj = entry.NativeObject;
               DirectorySearcher search = new DirectorySearcher(entry);
               // The user name goes through LdapStr before entering the filter, so a character
               // such as * matches literally; a bind that succeeds but finds no account still
               // fails.
               search.Filter = "(SAMAccountName=" + LdapStr(username) + ")";
               search.PropertiesToLoad.Add("cn");
               SearchResult result = search.FindOne();
               if (null == result)
               {
                   return "活动目录验证该账号失败";
               }
           }
           catch (Exception ex)
           {
               return "活动目录:" + ex.Message.ToString();
           }
       }
       return "true";
   }    
    /// <summary>
    /// 判断是否通过域验证
    /// </summary>
    /// <param name="username">域帐号</param>
    /// <returns></returns>
   public String IsAdUser(String username)
   {
       // Follows the same settings logic as IsAuthenticated, but binds with the ADAdmin and ADPwd
       // settings and only checks that an account with this SAMAccountName exists; no password of
       // the user is checked. SaveUser calls it with the login code being saved.
       String Return = "true";
       try
       {
           Return = ELBELIA.DBUtility.PubConstant.AppWebSettings("IsAd");
       }
       catch (Exception ex)
       {
           return "true";
       }
       String strDomain = ELBELIA.DBUtility.PubConstant.AppWebSettings("ADDomain");
       if (Return == "true")
       {
           try
           {
               String strAdmin = ELBELIA.DBUtility.PubConstant.AppWebSettings("ADAdmin");
               String strPwd = ELBELIA.DBUtility.PubConstant.AppWebSettings("ADPwd");
               string domain = strDomain;
               string domainAndUsername = domain + @"\" + strAdmin;
               DirectoryEntry entry = new DirectoryEntry("LDAP://" + domain, strAdmin, strPwd);
               Object obj = entry.NativeObject;
               DirectorySearcher search = new DirectorySearcher(entry);
               search.Filter = "(SAMAccountName=" + LdapStr(username) + ")";
               search.PropertiesToLoad.Add("cn");
               SearchResult result = search.FindOne();
               if (null == result)
               {
                   return "活动目录验证该账号失败";
               }
           }
           catch (Exception ex)
           {
               return "活动目录:" + ex.Message.ToString();
           }
       }
       return "true";
   }
   /// <summary>
   /// 获得maxid值
   /// </summary>
   /// <param name="strSQL">SQL控制条件</param>
   /// <returns>获取的编号</returns>
    private string Sys_User_GetMaxNum(string strSQL)
    {        
        // Runs Proc_Sys_User_GetMaxNum on the private connection and returns the first cell of its
        // first result table as the new user code; an empty result makes Rows[0] throw.
        SqlParameter[] parameters = {                          
                new SqlParameter("@SQLEx", SqlDbType.VarChar,3999)};
        string ReturnValue;
        DataTable pdt = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).RunProcedure("Proc_Sys_User_GetMaxNum", parameters, "RetDataSet").Tables[0];
        ReturnValue = pdt.Rows[0][0].ToString();
        return ReturnValue;
    }
    #endregion
    #region 获取用户角色列表
    /// <summary>
    /// 获取用户的角色设置列表
    /// </summary>
    /// <param name="Data">table中的数据：UserCode=用户编号,page=当前页数,rows=行数</param>
    /// <returns>返回的json数据</returns>
    private string RoleList(DataTable Data)
    {
        int pageCount, recordCount;
        DataRow dr = Data.Rows[0];
        // Lists every role assignment of one user as a single page of up to 9999 rows, ignoring
        // page and rows from the request; UserCode is passed through
        // Common.DataSecurity.FilteSQLStr before entering the condition.
        string strSQL = " AND UserCode='" + Common.DataSecurity.FilteSQLStr(dr["UserCode"].ToString()) + "'";
        DataSet ds = BaseGetData.GetList(
            Bp.LoginSQLConnStr, out pageCount, out recordCount, strSQL.ToString(),
            1, 9999,
            "UserCode", 0, "view_Sys_UserRole_Filter", "UserRoleCode",
            "RoleCode,DepName,RoleName,SysRoleName,UserRoleCode,UserCode");

        string Return = JSONHelper.ToEasyUiGrid(ds);
        return Return;
    }
    /// <summary>
    /// 删除一个用户
    /// </summary>
    /// <param name="UserCode">用户编号</param>
    /// <param name="UserName">用户名称</param>
    private void DelUser(string UserCode, string UserName)
    {
        // Deletes through Sys_User_Base_Delete and then writes an operation log naming the user;
        // because nothing is returned, Operate answers this case with an empty string.
        new BusinessRule.VelneRo(Bp.LoginSQLConnStr).Sys_User_Base_Delete(UserCode);
        Bp.WriteLog("用户设置", "删除用户" + UserName, "");
    }
   #endregion

    #region 获取用户列表
    /// <summary>
    /// 获取用户列表/用户管家列表
    /// </summary>
    /// <param name="Data">table中的数据：UserName=用户名称,page=当前页数,rows=行数</param>
    /// <returns>返回的json数据</returns>
    private string SelUserList(DataTable Data)
    {
        int pageCount, recordCount;
        DataRow dr = Data.Rows[0];
        // Deleted users are always excluded, and a null IsDelete counts as 0. The UserName
        // condition is added even when the name is empty, and LIKE '%%' then matches every
        // non-null name. Unlike the other lists, the name goes through SqlStr rather than
        // AppGlobal.ToWildcard.
        string strSQL = " AND ISNULL(ISDELETE,0)=0 ";

        //按用户名称查询
        strSQL += " And UserName like '%" + SqlStr(dr["UserName"].ToString().Trim()) + "%' ";
        
        //按照角色id来过滤
        if (Data.Columns.Contains("RoleCode") && dr["RoleCode"].ToString() != "")
            strSQL += " AND RoleCode='" + SqlStr(dr["RoleCode"].ToString()) + "' ";
        // 按系统角色（SysRoleCode）来过滤用户
        if (Data.Columns.Contains("SysRoleCode") && dr["SysRoleCode"].ToString() != "")
            strSQL += " and SysRoleCode ='" + SqlStr(dr["SysRoleCode"].ToString().Trim()) + "' ";
        
        // Reads view_Sys_UserRole_Filter, the view RoleList also uses, paged by the request's page
        // and rows.
        DataSet ds = BaseGetData.GetList(
            Bp.LoginSQLConnStr, out pageCount, out recordCount, strSQL.ToString(),
            Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()),
            "UserCode", 0, "view_Sys_UserRole_Filter", "UserCode");

        string Return = JSONHelper.ToEasyUiGrid(ds);
        return Return;
    }
    /// <summary>
    /// 获取用户列表
    /// </summary>
    /// <param name="Data">table中的数据：DepCode＝部门代码,UserName=用户姓名,LoginCode=登录账号
    /// ,RoleName=角色名称,SysRoleName=私有角色名称,page=页数,rows=行数</param>
    /// <returns>用户列表json数据</returns>
    private string UserList(DataTable Data)
    {
        int pageCount, recordCount;
        DataRow dr = Data.Rows[0];
        
        string strSQL = "";
        //按照部门过滤数据
        string sDepCode = dr["DepCode"].ToString();
        // DepCode "all" or "empty", in any letter case, adds no department filter; any other value
        // is a prefix match on SortDepCode, e.g. "001" keeps "001" and "001002".
        if (sDepCode.ToLower() != "all")
        {
            if (sDepCode.ToLower() != "empty")
            {
                strSQL += " and ISNULL(SortDepCode,'') like '" + SqlStr(sDepCode) + "%' ";
            }
        }
        //按照部门名称过滤数据
        if (Data.Columns.Contains("DepName") && dr["DepName"].ToString().Trim() != "")
            strSQL += " and DepName like '%" + AppGlobal.ToWildcard(dr["DepName"].ToString().Trim()) + "%'";
        //按照用户名称过滤数据
        if (Data.Columns.Contains("UserName") && dr["UserName"].ToString().Trim() != "")
            strSQL += " and UserName like '%" + AppGlobal.ToWildcard(dr["UserName"].ToString().Trim()) + "%'";
        //按照登录编号过滤数据
        if (Data.Columns.Contains("LoginCode") && dr["LoginCode"].ToString().Trim() != "")
            strSQL += " and LoginCode like '%" + AppGlobal.ToWildcard(dr["LoginCode"].ToString().Trim()) + "%'";
       //按照角色名称过滤数据
        if (Data.Columns.Contains("RoleName") && dr["RoleName"].ToString().Trim() != "")
            strSQL += " and UserRoleNames like '%" + AppGlobal.ToWildcard(dr["RoleName"].ToString().Trim()) + "%'";
        //按照系统角色名称过滤数据
        if (Data.Columns.Contains("SysRoleName") && dr["SysRoleName"].ToString().Trim() != "")
            strSQL += " and UserSysRoleNames like '%" + AppGlobal.ToWildcard(dr["SysRoleName"].ToString().Trim()) + "%'";
        //按照是否手机用户过滤数据
        if (Data.Columns.Contains("CkMobile") && Data.Columns.Contains("CkMobile"))
            strSQL += " and Isnull(isMobile,0) = 1 ";
             //按照d是否删除过滤数据
        if (Data.Columns.Contains("IsDelete") && dr["IsDelete"].ToString() != "")
            strSQL += " and Isnull(IsDelete,0) =" + AppGlobal.StrToInt(dr["IsDelete"].ToString());
        //按照选择用户集合过滤数据
        if (Data.Columns.Contains("RoleCodes") && dr["RoleCodes"].ToString() != "")
            strSQL += " and UserCode IN (SELECT UserCode FROM dbo.Tb_Sys_UserRole WHERE CHARINDEX(RoleCode,'" + SqlStr(dr["RoleCodes"].ToString()) + "')>0)";
        //按角色判断权限
        if (Bp.LoginOrganCode != TypeRule.GardaLio.BlocCode && Bp.LoginOrganCode != "")
            strSQL += " AND (DepCode IN(SELECT DepCode FROM Tb_Sys_DepartmentRolePermissions WHERE RoleCode IN (" + Bp.LoginRoles + ")) OR ISNULL(DepCode,'')='')";
        else if (Bp.LoginCommID != "0")
            strSQL += " AND (DepCode IN(SELECT DepCode FROM Tb_Sys_DepartmentRolePermissions WHERE RoleCode IN (" + Bp.LoginRoles + ")) OR ISNULL(DepCode,'')='')";
        // By here strSQL holds only conditions for columns present in Data. CkMobile restricts to
        // mobile users whenever the column exists, whatever its value. RoleCodes keeps users with
        // any RoleCode occurring as a substring of the given string. Unless the organ code equals
        // BlocCode or is empty and LoginCommID is "0", only departments granted to LoginRoles,
        // plus users with no department, remain. LoginRoles is inserted as-is inside IN (...), so
        // it must already be a SQL list.
        DataSet ds = BaseGetData.GetList(
                    Bp.LoginSQLConnStr, out pageCount, out recordCount, strSQL.ToString(),
            Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()),
            "UserCode", 0, "view_Sys_User_Filter", "UserCode");

        string Return = JSONHelper.ToEasyUiGrid(ds);
        return Return;
    }
    /// <summary>
    /// 用户获取，返回Json
    /// </summary>
    /// <param name="Data">table中的数据</param>
    /// <returns>用户列表的Json数据</returns>
    private string KeeperList(DataTable Data)
    {
        int pageCount, recordCount;
        DataRow dr = Data.Rows[0];
        // The initial space keeps the IsCommID clause, which begins with "and" without a leading
        // space, separated from what precedes it when no other filter was added.
        string strSQL = " ";
        //按照部门过滤数据
        string sDepCode = dr["DepCode"].ToString();
        if (sDepCode.ToLower() != "all")
        {
            if (sDepCode.ToLower() != "empty")
            {
                strSQL += " and ISNULL(SortDepCode,'') like '" + SqlStr(sDepCode) + "%' ";
            }
        }
        //按照部门名称过滤数据
        if (Data.Columns.Contains("DepName") && dr["DepName"].ToString().Trim() != "")
            strSQL += " and DepName like '%" + AppGlobal.ToWildcard(dr["DepName"].ToString().Trim()) + "%'";
        //按照用户名称过滤数据
        if (Data.Columns.Contains("UserName") && dr["UserName"].ToString().Trim() != "")
            strSQL += " and UserName like '%" + AppGlobal.ToWildcard(dr["UserName"].ToString().Trim()) + "%'";
        //按照登录编号过滤数据
        if (Data.Columns.Contains("LoginCode") && dr["LoginCode"].ToString().Trim() != "")
            strSQL += " and LoginCode like '%" + AppGlobal.ToWildcard(dr["LoginCode"].ToString().Trim()) + "%'";
       //按照角色名称过滤数据
        if (Data.Columns.Contains("RoleName") && dr["RoleName"].ToString().Trim() != "")
            strSQL += " and UserRoleNames like '%" + AppGlobal.ToWildcard(dr["RoleName"].ToString().Trim()) + "%'";
        //按照系统角色名称过滤数据
        if (Data.Columns.Contains("SysRoleName") && dr["SysRoleName"].ToString().Trim() != "")
            strSQL += " and UserSysRoleNames like '%" + AppGlobal.ToWildcard(dr["SysRoleName"].ToString().Trim()) + "%'";
        //按照是否手机用户过滤数据
        if (Data.Columns.Contains("CkMobile") && Data.Columns.Contains("CkMobile"))
            strSQL += " and Isnull(isMobile,0) = 1 ";
             //按照d是否删除过滤数据
        if (Data.Columns.Contains("IsDelete") && dr["IsDelete"].ToString() != "")
            strSQL += " and Isnull(IsDelete,0) =" + AppGlobal.StrToInt(dr["IsDelete"].ToString());
        //按照选择用户集合过滤数据
        if (Data.Columns.Contains("RoleCodes") && dr["RoleCodes"].ToString() != "")
            strSQL += " and UserCode IN (SELECT UserCode FROM dbo.Tb_Sys_UserRole WHERE CHARINDEX(RoleCode,'" + SqlStr(dr["RoleCodes"].ToString()) + "')>0)";
        //按照当前小区的角色过滤数据
        if (Data.Columns.Contains("IsCommID") && dr["IsCommID"].ToString().Trim() != "")
            strSQL += @"and UserCode in(
	                SELECT UserCode FROM dbo.Tb_Sys_UserRole where RoleCode in(
		                select RoleCode from View_Sys_RoleData_Filter where CommID=" + Bp.LoginCommID + @"
		                group by RoleCode
	                )
                )";

        // A non-empty IsCommID keeps users holding a role that has rows for the current
        // LoginCommID in View_Sys_RoleData_Filter; its value is not otherwise used. Unlike
        // UserList, no department-permission clause is added.
        DataSet ds = BaseGetData.GetList(
            Bp.LoginSQLConnStr, out pageCount, out recordCount, strSQL.ToString(),
            Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()),
            "UserCode", 0, "view_Sys_User_Filter", "UserCode");

        string Return = JSONHelper.ToEasyUiGrid(ds);
        return Return;
    }
    /// <summary>
    /// 用户获取，返回Json
    /// </summary>
    /// <param name="Data">table中的数据</param>
    /// <returns>用户列表的Json数据</returns>
    private string UserList_Role(DataTable Data)
    {
        int pageCount, recordCount;
        DataRow dr = Data.Rows[0];
        string strSQL = "";
        //按照部门过滤数据
        string sDepCode = dr["DepCode"].ToString();
        if (sDepCode.ToLower() != "all")
        {
            if (sDepCode.ToLower() != "empty")
            {
                strSQL += " and ISNULL(SortDepCode,'') like '" + SqlStr(sDepCode) + "%' ";
            }
        }
        //按照部门名称过滤数据
        if (Data.Columns.Contains("DepName") && dr["DepName"].ToString().Trim() != "")
            strSQL += " and DepName like '%" + AppGlobal.ToWildcard(dr["DepName"].ToString().Trim()) + "%'";
        //按照用户名称过滤数据
        if (Data.Columns.Contains("UserName") && dr["UserName"].ToString().Trim() != "")
            strSQL += " and UserName like '%" + AppGlobal.ToWildcard(dr["UserName"].ToString().Trim()) + "%'";
        //按照登录编号过滤数据
        if (Data.Columns.Contains("LoginCode") && dr["LoginCode"].ToString().Trim() != "")
            strSQL += " and LoginCode like '%" + AppGlobal.ToWildcard(dr["LoginCode"].ToString().Trim()) + "%'";
        //按照角色名称过滤数据
        if (Data.Columns.Contains("RoleName") && dr["RoleName"].ToString().Trim() != "")
            strSQL += " and UserRoleNames like '%" + AppGlobal.ToWildcard(dr["RoleName"].ToString().Trim()) + "%'";
        //按照系统角色名称过滤数据
        if (Data.Columns.Contains("SysRoleName") && dr["SysRoleName"].ToString().Trim() != "")
            strSQL += " and UserSysRoleNames like '%" + AppGlobal.ToWildcard(dr["SysRoleName"].ToString().Trim()) + "%'";
        //按照是否手机用户过滤数据
        if (Data.Columns.Contains("CkMobile") && Data.Columns.Contains("CkMobile"))
            strSQL += " and Isnull(isMobile,0) = 1 ";
        //按照d是否删除过滤数据
        if (Data.Columns.Contains("IsDelete") && dr["IsDelete"].ToString() != "")
            strSQL += " and Isnull(IsDelete,0) =" + AppGlobal.StrToInt(dr["IsDelete"].ToString());
        else
            strSQL += " and Isnull(IsDelete, 0) = 0 ";

         //按照角色判断权限
        if (Bp.LoginOrganCode != TypeRule.GardaLio.BlocCode && Bp.LoginOrganCode != "")
            strSQL += " AND (DepCode IN(SELECT DepCode FROM Tb_Sys_DepartmentRolePermissions WHERE RoleCode IN (" + Bp.LoginRoles + ")) OR ISNULL(DepCode,'')='')";
        else if (Bp.LoginCommID != "0")
            strSQL += " AND (DepCode IN(SELECT DepCode FROM Tb_Sys_DepartmentRolePermissions WHERE RoleCode IN (" + Bp.LoginRoles + ")) OR ISNULL(DepCode,'')='')";
        // Same filters and permission clause as UserList except RoleCodes, but when IsDelete is
        // absent or empty only non-deleted users are listed instead of all users.
        DataSet ds = BaseGetData.GetList(
            Bp.LoginSQLConnStr, out pageCount, out recordCount, strSQL.ToString(),
            Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()),
            "UserCode", 0, "view_Sys_User_Filter", "UserCode");

        string Return = JSONHelper.ToEasyUiGrid(ds);
        return Return;
    }
    #endregion
    /// <summary>
    /// Looks up the current user's subsidiary row and either disables the user or returns a
    /// reminder date. No row, disabling, and a TermTime either more than seven days before its
    /// three-month mark or already past it all return an empty string. Convert.ToDateTime throws if
    /// TermTime is not a parsable date.
    /// </summary>
    private string GetUserIsDisable(DataTable Data)
    {
        string Return = "";
        string strSelect = "select * from Tb_Sys_UserSubsidiary where UserCode='" + Bp.LoginUserCode + "'";
        DataTable dts = new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).Query(strSelect).Tables[0];
        if (dts.Rows.Count > 0)
        {
            #region 增加符合转正修改提示日期查询
            // Today is formatted and parsed back so it carries no time of day, and the day counts
            // below are not shifted by the clock.
            string currDate = DateTime.Now.ToString("yyyy-MM-dd");//当前日期
            string beformDate = dts.Rows[0]["TermTime"].ToString();//查询日期
            DateTime disDate = Convert.ToDateTime(beformDate);
            DateTime ckDate = Convert.ToDateTime(currDate);
            DateTime pastDate = disDate.AddMonths(3);//输入日期后的三个月
            // dats counts calendar months only, ignoring days: a TermTime on the last day of one
            // month and today on the first day of the month four months later gives 4 and disables
            // the user after a little over three months. Above three, the user gets IsDisable = 1
            // and InvalidTime = today.
            int dats = ((ckDate.Year - disDate.Year) * 12) + (ckDate.Month - disDate.Month);
            if (dats > 3)
            {
                string strTime = System.DateTime.Now.ToString("yyyy-MM-dd");
                string strupdata = "update Tb_Sys_UserSubsidiary set InvalidTime='" + strTime + "',IsDisable=1 where UserCode='" + Bp.LoginUserCode + "'";
                new ELBELIA.DBUtility.DbHelperSQLP(ELBELIA.DBUtility.PubConstant.PrivateConnectionString).ExecuteSql(strupdata);

            }
            else
            {
                // With dats at most 3, isDate is the number of days left until TermTime plus three
                // months: the days in that span minus the days already elapsed. E.g. a 92-day span
                // with 85 days elapsed gives 7, and the returned string is today plus 7 days,
                // which is the three-month date. Values above 7 or below 0 leave Return empty.
                TimeSpan begSpan = new TimeSpan(disDate.Ticks);
                TimeSpan ckSpan = new TimeSpan(ckDate.Ticks);
                TimeSpan pastSpan = new TimeSpan(pastDate.Ticks);
                TimeSpan tsppsp = ckSpan.Subtract(begSpan);
                TimeSpan tspp = pastSpan.Subtract(begSpan);
                int isDate = tspp.Days - tsppsp.Days;
                if (isDate <= 7 && isDate >= 0)
                {
                    DateTime dd = ckDate.AddDays(isDate);
                    string strdd = dd.ToString("yyyy-MM-dd");
                    Return = strdd;
                }
            }
            #endregion
        }
        return Return;
    }
    #region 企业的用户获取，返回Json
    /// <summary>
    /// 企业的用户获取，返回Json
    /// </summary>
    /// <param name="Data">table中的数据</param>
    /// <returns>用户列表的Json数据</returns>
    private string QYUserList(DataTable Data)
    {
        int pageCount, recordCount;
        DataRow dr = Data.Rows[0];
        // Unlike UserList, DepName, UserName, LoginCode, RoleName and SysRoleName are read without
        // Columns.Contains, so each must exist in Data or the indexer throws; DepCode goes through
        // AppGlobal.ChkStr instead of SqlStr.
        string strSQL = "";
        //按照部门过滤数据
        string sDepCode = AppGlobal.ChkStr(dr["DepCode"].ToString());
        if (sDepCode.ToLower() != "all")
        {
            if (sDepCode.ToLower() != "empty")
            {
                strSQL += " and ISNULL(SortDepCode,'') like '" + sDepCode + "%' ";
            }
        }
        //按照部门名称过滤数据
        if (dr["DepName"].ToString().Trim() != "")
            strSQL += " and DepName like '%" + AppGlobal.ToWildcard(dr["DepName"].ToString().Trim()) + "%'";
        //按照用户名称过滤数据
        if (dr["UserName"].ToString().Trim() != "")
            strSQL += " and UserName like '%" + AppGlobal.ToWildcard(dr["UserName"].ToString().Trim()) + "%'";
        //按照登录编号过滤数据
        if (dr["LoginCode"].ToString().Trim() != "")
            strSQL += " and LoginCode like '%" + AppGlobal.ToWildcard(dr["LoginCode"].ToString().Trim()) + "%'";
        //按照角色名称过滤数据
        if (dr["RoleName"].ToString().Trim() != "")
            strSQL += " and UserRoleNames like '%" + AppGlobal.ToWildcard(dr["RoleName"].ToString().Trim()) + "%'";
        //按照系统角色名称过滤数据
        if (dr["SysRoleName"].ToString().Trim() != "")
            strSQL += " and UserSysRoleNames like '%" + AppGlobal.ToWildcard(dr["SysRoleName"].ToString().Trim()) + "%'";
        //按照是否手机用户过滤数据
        if (Data.Columns.Contains("CkMobile"))
            strSQL += " and Isnull(isMobile,0) = 1 ";
             //按照d是否删除过滤数据
        if (Data.Columns.Contains("IsDelete") && dr["IsDelete"].ToString() != "")
            strSQL += " and Isnull(IsDelete,0) =" + AppGlobal.StrToInt(dr["IsDelete"].ToString());
        //按小区过滤数据
        if (AppGlobal.StrToInt(Bp.LoginCommID.ToString()) != 0)
            strSQL += " AND CommID=" + Bp.LoginCommID.ToString();
       //按角色判断权限
        if (Bp.LoginOrganCode != TypeRule.GardaLio.BlocCode && Bp.LoginOrganCode != "")
            strSQL += " AND (DepCode IN(SELECT DepCode FROM Tb_Sys_DepartmentRolePermissions WHERE RoleCode IN (" + Bp.LoginRoles + ")) OR ISNULL(DepCode,'')='')";
        else if (Bp.LoginCommID != "0")
            strSQL += " AND (DepCode IN(SELECT DepCode FROM Tb_Sys_DepartmentRolePermissions WHERE RoleCode IN (" + Bp.LoginRoles + ")) OR ISNULL(DepCode,'')='')";

        // The finished condition is stored in LoginExcelSQL before the query runs, so any later
        // reader of that value applies the same filters as this grid. This includes the CommID
        // restriction, which is added whenever LoginCommID converts to a non-zero number.
        Bp.LoginExcelSQL = strSQL;

        DataSet ds = BaseGetData.GetList(
            Bp.LoginSQLConnStr, out pageCount, out recordCount, strSQL.ToString(),
            Convert.ToInt32(dr["page"]), Convert.ToInt32(dr["rows"].ToString()),
            "UserCode", 0, "view_Sys_User_Filter", "UserCode");

        string Return = JSONHelper.ToEasyUiGrid(ds);
        return Return;
    }
    #endregion
}
}

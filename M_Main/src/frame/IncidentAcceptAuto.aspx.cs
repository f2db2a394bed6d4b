using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using BusinessRule;
using DBComTables.Sys;
using ELBELIA.DBUtility;
using DBComTables.TELTEVIA;
using System.Data;
using Libraries;

namespace M_Main.frame
{
    public partial class IncidentAcceptAuto : System.Web.UI.Page
    {
        /// <summary>
        /// On first load this looks up a user by LoginCode, fills the login state on bp and
        /// redirects to the incident page. If LoginCode is empty, the connection string is empty or
        /// no user matches, nothing is redirected and this page renders.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                #region 变量

                // A request without LoginCode gets null from the indexer, so this line throws.
                string loginCode = Request["LoginCode"].ToString(); //登录代码
                // The corporation number comes from appSettings, not from the request.
                string corpID = AppWebSettings("CorpID"); //公司编号

                string phoneNo = "";
                // Phone is optional and falls back to empty text.
                if (Request["Phone"] != null)
                {
                    phoneNo = Request["Phone"].ToString();
                }

                string userName = "";
                // organCode starts as "01", so the check below always passes. Which branch then
                // runs depends on whether GardaLio.BlocCode equals "01".
                string userCode, organCode = "01", organName = "", strRoles = "";
                int DefaultCorpID = 0;
                bool IsError = true;

                this.bp.LoginSignCode = loginCode.ToString();
                this.bp.LoginCorpID = corpID.ToString();
                #endregion

                #region 登录验证
                if (loginCode != "")
                {

                    if (loginCode != "")
                    {
                        //预防SQL Inject
                        userName = AppGlobal.ChkStr(loginCode);
                        // The corporation number is parsed once here and written back as
                        // LoginCorpID only when an organisation row is found.
                        DefaultCorpID = AppGlobal.StrToInt(corpID);

                        this.bp.LoginSQLConnStr = new VelneRo().GetConnStr(this.bp.LoginCorpID);
                        // Later DbHelperSQLP calls that read PubConstant.PrivateConnectionString
                        // use this corporation's connection.
                        PubConstant.PrivateConnectionString = bp.LoginSQLConnStr;

                        if (this.bp.LoginSQLConnStr != "")
                        {
                            string str = "";
                            //按编码进行查找
                            str = str = " and LoginCode='" + userName + "' and IsDelete = 0 ";

                            TbSysUser obj = new TbSysUser();
                            obj.SQLEx = str;
                            DataTable dt = new VelneRo(this.bp.LoginSQLConnStr).Sys_User_Base_Filter(ref obj);

                            // Only the first matching user row is used.
                            if (dt.Rows.Count > 0)
                            {
                                DataRow dr = dt.Rows[0];
                                this.bp.LoginUserCode = dr["UserCode"].ToString();
                                this.bp.LoginUserName = dr["UserName"].ToString();
                                this.bp.LoginDepCode = dr["DepCode"].ToString();
                                //权限代码
                                this.bp.LoginSysCode = ""; //模拟用户登录

                                //登录角色权限
                                if (this.bp.LoginRoles == "")
                                {
                                    // Two quotes form an empty SQL string literal. The role list
                                    // is assigned again once an organisation is resolved.
                                    this.bp.LoginRoles = "''";
                                }

                                if ((organCode).AsString() != "")
                                {
                                    string strWhere = "";
                                    if (organCode == "" || organCode == TypeRule.GardaLio.BlocCode)
                                    {
                                        strWhere = " and IsDelete = 0 and OrganCode = '" + TypeRule.GardaLio.BlocCode + "' ";
                                        //公司服务中心
                                        this.bp.LoginOrganCode = TypeRule.GardaLio.BlocCode;
                                    }
                                    else
                                    {
                                        strWhere = " and IsDelete = 0 and OrganCode = '" + organCode + "' and IsComp = 1 ";
                                        this.bp.LoginOrganCode = organCode;
                                    }

                                    TbSysOrgan objOrg = new TbSysOrgan();
                                    objOrg.SQLEx = strWhere;

                                    DataTable dtOrgan = new VelneRo(this.bp.LoginSQLConnStr).Sys_Organ_Base_Filter(ref objOrg);

                                    if (dtOrgan.Rows.Count > 0)
                                    {
                                        DataRow drO = dtOrgan.Rows[0];
                                        organName = drO["OrganName"].ToString();

                                        // CommID "0" means the whole organisation rather than a
                                        // single project, as on the desktop page.
                                        this.bp.LoginCorpID = DefaultCorpID.ToString();
                                        this.bp.LoginCommID = "0";
                                        // The organisation code is taken from the matched row,
                                        // replacing the value chosen in the branch above.
                                        this.bp.LoginOrganCode = drO["OrganCode"].ToString();
                                    }
                                    dtOrgan.Dispose();

                                    // Roles are read for this user within the resolved
                                    // organisation, with CommID parsed as 0.
                                    this.bp.LoginRoles = new VelneRo(this.bp.LoginSQLConnStr).Sys_User_FilterRoles(this.bp.LoginUserCode, this.bp.LoginOrganCode, AppGlobal.StrToInt(this.bp.LoginCommID));
                                    this.bp.LoginSysName = "";

                                }

                                //============获取系统名称============
                                this.bp.LoginSysName = AppGlobal.FlagSysLogin;

                                // Redirect(string) ends the current response, so nothing after it
                                // runs for a matched user. Phone is appended exactly as received.
                                Response.Redirect("../TorroTix/IncidentAcceptManage_FENLEREX.aspx?Phone=" + phoneNo);
                            }
                        }
                    }
                }
                #endregion
            }
        }

        /// <summary>
        /// Reads a string from appSettings. AppSettingsReader.GetValue throws
        /// InvalidOperationException when the key is missing.
        /// </summary>
        public static string AppWebSettings(string Key)
        {
            System.Configuration.AppSettingsReader app2 = new System.Configuration.AppSettingsReader();
            string ret = "";
            return Convert.ToString(app2.GetValue(Key, ret.GetType()));
        }
        /// <summary>
        /// Login state is written through this separate BasePage instance, while the page itself
        /// derives from System.Web.UI.Page.
        /// </summary>
        private Libraries.BasePage bp = new Libraries.BasePage();
        
        protected HtmlForm form1;
    }
}

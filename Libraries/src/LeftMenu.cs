/*
 * Builds the logged-in user's navigation menu as tree JSON, reading all its inputs from session
 * values. Menu asks GetSysVersion for the corporation's version and, depending on whether it
 * matches the group or the complete version, calls BuildGroupMenu or BuildComplete. Each builder
 * creates a PNodeCode filter from the user's organization and loads the menu nodes through
 * VelneRo, either by the user's roles or, when the user code equals the system code, without them.
 * BuildMenu then runs SetIsPope, which updates the shared Global_Var.OptIsPope flags, and turns
 * the table into tree JSON with FrameTree.
 */
using System;
using System.Linq;
using System.Web;
using System.Data;
using System.Text;
using BusinessRule;
using Common;
using System.Web.Script.Serialization;

namespace Libraries
{
    public class LeftMenu
    {
        public LeftMenu() { }

        /// <summary>
        /// 获取作业菜单（从当前有效表获取）
        /// </summary>
        /// <returns>DataTable</returns>
        /// <remarks>2012-11-11</remarks>
        public static System.Data.DataTable Menu()
        {
            DataTable dt = new DataTable();
            // The corporation id comes from the LoginCorpID session value through
            // DataSecurity.StrToInt. The version text is compared case-insensitively with
            // TypeRule.TWSysVersion.Group and Completely; when it matches neither, the empty
            // DataTable created above is returned with no columns or rows.
            string tmpTwSysVersion = GetSysVersion(Common.DataSecurity.StrToInt(Common.SessionManage.Get<string>("LoginCorpID")));
            if (tmpTwSysVersion.ToLower() == TypeRule.TWSysVersion.Group.ToLower())
                dt = BuildGroupMenu();
            if (tmpTwSysVersion.ToLower() == TypeRule.TWSysVersion.Completely.ToLower())
                dt = BuildComplete();
            return dt;
        }

        ///<summary>
        ///设置可用菜单
        ///</summary>
        public static void SetIsPope()
        {
            // i is the position in Global_Var.PopePowerNode and indexes the matching flag in
            // OptIsPope, so OptIsPope must have at least as many entries as PopePowerNode. A flag
            // is set to 1 when any non-empty role in the comma-separated LoginRoles value passes
            // CheckPowerNodeRight.IsRight for that node. Flags are never set back to 0 here, so a
            // flag already at 1 stays 1, and the array is written back to Global_Var.OptIsPope at
            // the end.
            int i = 0;
            int[] IsPope = Global_Var.OptIsPope;
            foreach (string nodecode in Global_Var.PopePowerNode)
            {
                // LoginRoles is read again for every node. A null session value makes Split throw,
                // and empty entries such as those from ",," are skipped.
                string roles = Common.SessionManage.Get<string>("LoginRoles");                
                foreach (string s in roles.Split(','))
                {
                    if (s != "")
                    {
                        if (CheckPowerNodeRight.IsRight(Common.SessionManage.Get<string>("LoginSQLConnStr"), s, nodecode)== 1)
                        {
                            IsPope[i] = 1;
                        }
                    }
                }
                i++;
            }
            Global_Var.OptIsPope = IsPope;
        }

        /// <summary>
        /// 构建系统菜单
        /// </summary>
        /// <returns>String</returns>
        public static string BuildMenu()
        {
            DataTable dt = new DataTable();
            dt = Menu();
            SetIsPope();//设置可用菜单
            FrameTree frameTree = new FrameTree();
            // Passes the column names PNodeCode, PNodeName, PrentPNodeCode, BackTitleImg and
            // URLPage, together with the value "01", to FrameTree.GetTreeJsonByTable. Every filter
            // built in this class keeps PNodeCode = '01', so that node is always among the loaded
            // rows.
            string json = frameTree.GetTreeJsonByTable(dt, "PNodeCode", "PNodeName", "PrentPNodeCode", (object)"01", "BackTitleImg", "URLPage");
            return json;
        }

        /// <summary>
        /// 获取系统授权版本（获取1：旗舰版(complete)，2：标准版(standard)，3：集团版(group))
        /// </summary>
        ///  <param name="CorpID"> 集团id</param>
        /// <returns>String</returns>
        /// <remarks>2013-03-25</remarks>
        public static string GetSysVersion(int CorpID)
        {
            // Reads SysVersion from the first row of the table returned by VelneRo's
            // System_Corp_GetVersion. No row, an empty value or DBNull (whose ToString is "") all
            // fall back to "standard", and the table is disposed once it has been read.
            string tmpSysVersion = "";            
            DataTable dt = new VelneRo().System_Corp_GetVersion(CorpID);
            if (dt.Rows.Count > 0)
            {
                DataRow dr = dt.Rows[0];
                tmpSysVersion = dr["SysVersion"].ToString();
            }
            dt.Dispose();
            if (tmpSysVersion == "")
            {
                tmpSysVersion = "standard";
            }
            return tmpSysVersion;
        }

        /// <summary>
        /// 构建集团菜单
        /// </summary>
        /// <returns>DataTable</returns>        
        private static DataTable BuildGroupMenu()
        {
            StringBuilder strSql = new StringBuilder("");
            string Filter = "";
            DataTable dt = null;
            // LoginCommID, parsed with DataSecurity.StrToInt, decides the branch, and any non-zero
            // value, not only -1, takes the first filter. Each filter string begins with " and ("
            // and lists PNodeCode = '01' plus LIKE prefixes. All the filters share the same
            // prefixes except the first LIKE prefix, which depends on the branch taken.
            int hasOrgan = DataSecurity.StrToInt(SessionManage.Get<string>("LoginCommID"));//0：主公司，-1：子公司
            if (hasOrgan != 0)
            {
                Filter = " and (PNodeCode = '01' or PNodeCode like '0109%' or PNodeCode like '0110%' or PNodeCode like '0111%' or PNodeCode like '0113%' or PNodeCode like '0117%' or PNodeCode like '0119%' or PNodeCode like '0122%' or PNodeCode like '0125%' or PNodeCode like '0128%' or PNodeCode like '0133%' or PNodeCode like '0136%' or PNodeCode like '0144%' or PNodeCode like '0154%' or PNodeCode like '0165%' or PNodeCode like '0166%' or PNodeCode like '0167%' or PNodeCode like '0168%' or PNodeCode like '0169%' or PNodeCode like '0112%' or PNodeCode like '0139%' or PNodeCode like '0141%'or PNodeCode like '0175%' or PNodeCode like '0140%' or PNodeCode like '0176%' or PNodeCode like '0177%' or PNodeCode like '0178%' or PNodeCode like '0150%' or PNodeCode like '0155%' or PNodeCode like '0158%' or PNodeCode like '0163%' or PNodeCode like '0180%') ";
            }
            else
            {
                //当前登录是集团账号判断（集团下没有再分公司的情况）
                if (SessionManage.Get<string>("LoginOrganCode")== "" || SessionManage.Get<string>("LoginOrganCode") == TypeRule.GardaLio.BlocCode)
                {
                    // Chosen when LoginOrganCode is empty or equals TypeRule.GardaLio.BlocCode. A
                    // null LoginOrganCode fails both tests and goes to the lookup below, where it
                    // is treated as "".
                    Filter = " and (PNodeCode = '01' or PNodeCode like '0103%' or PNodeCode like '0110%' or PNodeCode like '0111%' or PNodeCode like '0113%' or PNodeCode like '0117%' or PNodeCode like '0119%' or PNodeCode like '0122%' or PNodeCode like '0125%' or PNodeCode like '0128%' or PNodeCode like '0133%' or PNodeCode like '0136%' or PNodeCode like '0144%' or PNodeCode like '0154%' or PNodeCode like '0165%'  or PNodeCode like '0166%' or PNodeCode like '0167%' or PNodeCode like '0168%' or PNodeCode like '0169%' or PNodeCode like '0112%' or PNodeCode like '0139%' or PNodeCode like '0141%'or PNodeCode like '0175%' or PNodeCode like '0140%' or PNodeCode like '0176%' or PNodeCode like '0177%' or PNodeCode like '0178%' or PNodeCode like '0150%' or PNodeCode like '0155%' or PNodeCode like '0158%' or PNodeCode like '0163%' or PNodeCode like '0180%') ";
                    
                }
                else
                {
                    // Single quotes in the organ code are doubled so it stays one SQL string
                    // literal. The query runs on the LoginSQLConnStr connection, and only the
                    // first result table and its first row are used.
                    strSql.Append("SELECT * FROM Tb_Sys_OrganPartial WHERE OrganCode='" + (SessionManage.Get<string>("LoginOrganCode") ?? "").Replace("'", "''") + "';");
                    DataTable ordt = new ELBELIA.DBUtility.DbHelperSQLP(SessionManage.Get<string>("LoginSQLConnStr")).Query(strSql.ToString()).Tables[0];
                    if (ordt.Rows.Count > 0)
                    {
                        // IsOrganComp = "1" takes precedence over IsArea = "1". When neither flag
                        // is set, or when no row exists for the organ code, the same filter is
                        // selected.
                        if (ordt.Rows[0]["IsOrganComp"].ToString() == "1")
                        {
                            Filter = " and (PNodeCode = '01' or PNodeCode like '0108%'  or PNodeCode like '0110%' or PNodeCode like '0111%' or PNodeCode like '0113%' or PNodeCode like '0117%' or PNodeCode like '0119%' or PNodeCode like '0122%' or PNodeCode like '0125%' or PNodeCode like '0128%' or PNodeCode like '0133%' or PNodeCode like '0136%' or PNodeCode like '0144%' or PNodeCode like '0154%' or PNodeCode like '0165%' or PNodeCode like '0166%' or PNodeCode like '0167%' or PNodeCode like '0168%' or PNodeCode like '0169%' or PNodeCode like '0112%' or PNodeCode like '0139%' or PNodeCode like '0141%'or PNodeCode like '0175%' or PNodeCode like '0140%' or PNodeCode like '0176%' or PNodeCode like '0177%' or PNodeCode like '0178%' or PNodeCode like '0150%' or PNodeCode like '0155%' or PNodeCode like '0158%' or PNodeCode like '0163%' or PNodeCode like '0180%') ";
                        }
                        else if (ordt.Rows[0]["IsArea"].ToString() == "1")
                        {
                            Filter = " and (PNodeCode = '01' or PNodeCode like '0106%'  or PNodeCode like '0110%' or PNodeCode like '0111%' or PNodeCode like '0113%' or PNodeCode like '0117%' or PNodeCode like '0119%' or PNodeCode like '0122%' or PNodeCode like '0125%' or PNodeCode like '0128%' or PNodeCode like '0133%' or PNodeCode like '0136%' or PNodeCode like '0144%' or PNodeCode like '0154%' or PNodeCode like '0165%' or PNodeCode like '0166%' or PNodeCode like '0167%' or PNodeCode like '0168%' or PNodeCode like '0169%' or PNodeCode like '0112%' or PNodeCode like '0139%' or PNodeCode like '0141%'or PNodeCode like '0175%' or PNodeCode like '0140%' or PNodeCode like '0176%' or PNodeCode like '0177%' or PNodeCode like '0178%' or PNodeCode like '0150%' or PNodeCode like '0155%' or PNodeCode like '0158%' or PNodeCode like '0163%' or PNodeCode like '0180%') ";
                        }
                        else
                        {
                            Filter = " and (PNodeCode = '01' or PNodeCode like '0107%'  or PNodeCode like '0110%' or PNodeCode like '0111%' or PNodeCode like '0113%' or PNodeCode like '0117%' or PNodeCode like '0119%' or PNodeCode like '0122%' or PNodeCode like '0125%' or PNodeCode like '0128%' or PNodeCode like '0133%' or PNodeCode like '0136%' or PNodeCode like '0144%' or PNodeCode like '0154%' or PNodeCode like '0165%' or PNodeCode like '0166%' or PNodeCode like '0167%' or PNodeCode like '0168%' or PNodeCode like '0169%' or PNodeCode like '0112%' or PNodeCode like '0139%' or PNodeCode like '0141%'or PNodeCode like '0175%' or PNodeCode like '0140%' or PNodeCode like '0176%' or PNodeCode like '0177%' or PNodeCode like '0178%' or PNodeCode like '0150%' or PNodeCode like '0155%' or PNodeCode like '0158%' or PNodeCode like '0163%' or PNodeCode like '0180%') ";
                        }
                        
                    }
                    else
                    {
                        Filter = " and (PNodeCode = '01' or PNodeCode like '0107%'  or PNodeCode like '0110%' or PNodeCode like '0111%' or PNodeCode like '0113%' or PNodeCode like '0117%' or PNodeCode like '0119%' or PNodeCode like '0122%' or PNodeCode like '0125%' or PNodeCode like '0128%' or PNodeCode like '0133%' or PNodeCode like '0136%' or PNodeCode like '0144%' or PNodeCode like '0154%' or PNodeCode like '0165%' or PNodeCode like '0166%' or PNodeCode like '0167%' or PNodeCode like '0168%' or PNodeCode like '0169%' or PNodeCode like '0112%' or PNodeCode like '0139%' or PNodeCode like '0141%'or PNodeCode like '0175%' or PNodeCode like '0140%' or PNodeCode like '0176%' or PNodeCode like '0177%' or PNodeCode like '0178%' or PNodeCode like '0150%' or PNodeCode like '0155%' or PNodeCode like '0158%' or PNodeCode like '0163%' or PNodeCode like '0180%') ";
                    }
                   
                }
            }
            
            // When LoginUserCode equals LoginSysCode, Sys_PowerNode_Extend_Filter is called with
            // the filter alone. Any other user goes through Sys_User_PopePowerNode with the
            // LoginRoles value and the same filter, and both calls run on the LoginSQLConnStr
            // connection.
            if (SessionManage.Get<string>("LoginUserCode") == SessionManage.Get<string>("LoginSysCode"))
            {
                dt = (new VelneRo(SessionManage.Get<string>("LoginSQLConnStr"))).Sys_PowerNode_Extend_Filter(Filter);
            }
            else
            {
                dt = (new VelneRo(SessionManage.Get<string>("LoginSQLConnStr"))).Sys_User_PopePowerNode(SessionManage.Get<string>("LoginRoles"), Filter);
            }
           
            return dt;
        }

        /// <summary>
        /// 构建旗舰版菜单
        /// </summary>
        /// <returns>DataTable</returns>        
        private static DataTable BuildComplete()
        {
            // Follows the same decision shape as BuildGroupMenu but with only two filters and no
            // organization lookup. Any non-zero LoginCommID gives the same filter as in
            // BuildGroupMenu, and a zero value gives a filter whose first LIKE prefix differs.
            // Filter += on the empty string acts as a plain assignment.
            StringBuilder strSql = new StringBuilder("");
            string Filter = "";
            DataTable dt = null;
            int hasOrgan = DataSecurity.StrToInt(SessionManage.Get<string>("LoginCommID"));//0：主公司，-1：子公司
            if (hasOrgan != 0)
            {
                Filter = " and (PNodeCode = '01' or PNodeCode like '0109%' or PNodeCode like '0110%' or PNodeCode like '0111%' or PNodeCode like '0113%' or PNodeCode like '0117%' or PNodeCode like '0119%' or PNodeCode like '0122%' or PNodeCode like '0125%' or PNodeCode like '0128%' or PNodeCode like '0133%' or PNodeCode like '0136%' or PNodeCode like '0144%' or PNodeCode like '0154%' or PNodeCode like '0165%' or PNodeCode like '0166%' or PNodeCode like '0167%' or PNodeCode like '0168%' or PNodeCode like '0169%' or PNodeCode like '0112%' or PNodeCode like '0139%' or PNodeCode like '0141%'or PNodeCode like '0175%' or PNodeCode like '0140%' or PNodeCode like '0176%' or PNodeCode like '0177%' or PNodeCode like '0178%' or PNodeCode like '0150%' or PNodeCode like '0155%' or PNodeCode like '0158%' or PNodeCode like '0163%' or PNodeCode like '0180%') ";
            }
            else
            {
                Filter += " and (PNodeCode = '01' or PNodeCode like '0101%'  or PNodeCode like '0110%' or PNodeCode like '0111%' or PNodeCode like '0113%' or PNodeCode like '0117%' or PNodeCode like '0119%' or PNodeCode like '0122%' or PNodeCode like '0125%' or PNodeCode like '0128%' or PNodeCode like '0133%' or PNodeCode like '0136%' or PNodeCode like '0144%' or PNodeCode like '0154%' or PNodeCode like '0165%' or PNodeCode like '0166%' or PNodeCode like '0167%' or PNodeCode like '0168%' or PNodeCode like '0169%' or PNodeCode like '0112%' or PNodeCode like '0139%' or PNodeCode like '0141%'or PNodeCode like '0175%' or PNodeCode like '0140%' or PNodeCode like '0176%' or PNodeCode like '0177%' or PNodeCode like '0178%' or PNodeCode like '0150%' or PNodeCode like '0155%' or PNodeCode like '0158%' or PNodeCode like '0163%' or PNodeCode like '0180%') ";
            }
            // The node source is chosen exactly as in BuildGroupMenu, by comparing LoginUserCode
            // with LoginSysCode.
            if (SessionManage.Get<string>("LoginUserCode") == SessionManage.Get<string>("LoginSysCode"))
            {
                dt = (new VelneRo(SessionManage.Get<string>("LoginSQLConnStr"))).Sys_PowerNode_Extend_Filter(Filter);
            }
            else
            {
                dt = (new VelneRo(SessionManage.Get<string>("LoginSQLConnStr"))).Sys_User_PopePowerNode(SessionManage.Get<string>("LoginRoles"), Filter);
            }        

            return dt;
        }
    }
}

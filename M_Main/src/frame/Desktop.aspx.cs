/*
 * Fills a dashboard page on its first load with totals for communities, buildings, rooms, parking,
 * customers and staff, and writes them into labels and hidden inputs. Page_Load chooses one of
 * three scopes from the shared login properties: every organisation when the organisation code is
 * "01", one organisation when the community id is "0", or otherwise one community. The query
 * helpers repeat that same branching when they build their SQL text. After the totals are set,
 * AccessControl shows the panels granted to the user's roles, and GetOrganName and GetFeesMonthed
 * fill further hidden fields. A separate routine turns this month's per-role quality-task rates
 * into bracketed array strings.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Text;
using System.Security.Cryptography;
using System.Data.SqlClient;
using System.Data;
using System.Web.Security;

using ELBELIA.DBUtility;
using Libraries;
using BusinessRule;
using TypeRule;
using DBComTables;
using DBComTables.House;
using DBComTables.Sys;

namespace M_Main.frame
{
    public partial class DesktopNew : BasePage
    {

        protected void Page_Load(object sender, EventArgs e)
        {
            // All of this runs only on the initial request, so a postback issues none of these
            // queries.
            if (!IsPostBack)
            {
               // Hidden inputs carry the login identifiers into the rendered page; the query
               // helpers below branch on the same values.
               CorpId.Value = LoginCorpID;
               OrganCode.Value = LoginOrganCode;
               CommIds.Value = LoginCommID;

               // Organisation code "01" sees all data: the area label counts organisations that
               // own an undeleted community, and the project label counts every undeleted
               // community.
               if (LoginOrganCode == "01")
               {
                   manage_area.Text = GetDataBySql("areas");
                   manage_pro.Text = GetDataBySql("projects");
               }
               else
               {
                   // Community id "0" marks an organisation-wide login, shown as one area plus
                   // that organisation's projects; any other id pins the login to one community,
                   // so the labels are the constants 0 and 1.
                   if (LoginCommID == "0")
                   {
                       manage_area.Text = "1";
                       manage_pro.Text = GetDataBySql("projects");
                   }
                   else
                   {
                       manage_area.Text = "0";
                       manage_pro.Text = "1";
                   }
               }
               // The remaining totals use the same three-way scope inside GetDataBySingle, so they
               // match the scope chosen above.
               house_pro.Text = GetDataBySingle("housepro");
               public_pro.Text = GetDataBySingle("publicpro");
               // Areas are summed from rooms and shown in units of 10,000, rounded to two places,
               // so a sum of 123456.78 is displayed as 12.35.
               build_area.Text = Math.Round((AppGlobal.StrToDec(GetDataBySingle("buildarea")) / 10000), 2).ToString();
               jacket_area.Text = Math.Round((AppGlobal.StrToDec(GetDataBySingle("jacketarea")) / 10000), 2).ToString();
               build_sum.Text = GetDataBySingle("buildsum");
               room_sum.Text = GetDataBySingle("roomsum");
               park_sum.Text = GetDataBySingle("parksum");
               Customer_sum.Text = GetDataBySingle("Customersum");

               // The KPI query gives one row, because DISTINCT collapses the repeated constant
               // subqueries, or no row when the person view is empty; in that case the labels keep
               // their markup text.
               DataTable Page_dtKpi = CompanyPersonnelKPI();

               if (Page_dtKpi.Rows.Count > 0)
               {
                    // An empty cell comes from a NULL result, such as a SUM over no rows or a rate
                    // whose divisor became NULL, and it is shown as 0 with the unit suffix; counts
                    // get 人 and rates get %.
                    PersonNum.Text = string.IsNullOrEmpty(Page_dtKpi.Rows[0]["PersonNum"].ToString())  ? "0人" : Page_dtKpi.Rows[0]["PersonNum"].ToString() + "人";
                    PersonState.Text = string.IsNullOrEmpty(Page_dtKpi.Rows[0]["PersonState"].ToString()) ? "0人" : Page_dtKpi.Rows[0]["PersonState"].ToString() + "人";
                    Vacancies.Text = string.IsNullOrEmpty(Page_dtKpi.Rows[0]["Vacancies"].ToString()) ? "0%" : Page_dtKpi.Rows[0]["Vacancies"].ToString() + "%";
                    ContractNum.Text = string.IsNullOrEmpty(Page_dtKpi.Rows[0]["ContractNum"].ToString()) ? "0人" : Page_dtKpi.Rows[0]["ContractNum"].ToString() + "人";
                    ContractExpire.Text = string.IsNullOrEmpty(Page_dtKpi.Rows[0]["ContractExpire"].ToString()) ? "0人" : Page_dtKpi.Rows[0]["ContractExpire"].ToString() + "人";
                    CertificateNum.Text = string.IsNullOrEmpty(Page_dtKpi.Rows[0]["CertificateNum"].ToString()) ? "0人" : Page_dtKpi.Rows[0]["CertificateNum"].ToString() + "人";
                    Certificate.Text = string.IsNullOrEmpty(Page_dtKpi.Rows[0]["Certificate"].ToString()) ? "0%" : Page_dtKpi.Rows[0]["Certificate"].ToString() + "%";
                    EntryNum.Text = string.IsNullOrEmpty(Page_dtKpi.Rows[0]["EntryNum"].ToString()) ? "0人" : Page_dtKpi.Rows[0]["EntryNum"].ToString() + "人";
                    WorkDimissionNum.Text = string.IsNullOrEmpty(Page_dtKpi.Rows[0]["WorkDimissionNum"].ToString()) ? "0人" : Page_dtKpi.Rows[0]["WorkDimissionNum"].ToString() + "人";
                    Quit.Text = string.IsNullOrEmpty(Page_dtKpi.Rows[0]["Quit"].ToString()) ? "0%" : Page_dtKpi.Rows[0]["Quit"].ToString() + "%";
               }

               // These run after the totals; AccessControl only ever makes panels visible, so any
               // panel it does not match stays as the markup sets it.
               AccessControl();
               GetOrganName();
                GetFeesMonthed();
            }
        }


        /// <summary>
        /// 质量问题
        /// </summary>
        private void GetQmMsg()
        {
            StringBuilder strs = new StringBuilder();
            // GetList fills TotalCount and PageCount as out arguments, but only the returned rows
            // are used below.
            int TotalCount, PageCount;
            // The window is the current calendar month: dtf is midnight on day one and dte is one
            // second before the next month starts, so in a 30-day month it ends on day 30 at
            // 23:59:59.
            DateTime dtf = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
            DateTime dte = dtf.AddMonths(1).AddSeconds(-1);

            // For each role with an empty DepCode, the derived table counts this month's undeleted
            // tasks and three percentages rounded to two decimals. TaskRate is completed tasks
            // over all tasks. ProblemRate is rectification records with CheckResult '整改' over all
            // rectification records of those tasks. CompleteRate is records with IsOk = 1 over the
            // '整改' records. Each divisor uses a CASE that turns a zero count into 1, so an empty
            // set yields 0 instead of a division error. The dates are inlined through
            // DateTime.ToString, so their text follows the server's current culture.
            string FromSQL = "(SELECT a.RoleCode,A.RoleName,\r\n                         (SELECT COUNT(1) FROM dbo.Tb_Qm_Task WHERE TaskRoleId = A.RoleCode  AND ISNULL(IsDelete,0)=0 \r\n\t\t\t\t\t\t AND BeginDate>='" + dtf.ToString() + "' AND BeginDate<='" + dte.ToString() + "'\r\n\t\t\t\t\t\t ) AS TaskCount, (\r\n                            CONVERT(DECIMAL(18,2),\r\n\t\t\t\t\t\t\t(CONVERT(DECIMAL,( SELECT COUNT(1) FROM dbo.Tb_Qm_Task WHERE TaskRoleId = A.RoleCode AND TaskStatus = '已完成' \r\n\t                        AND ISNULL(IsDelete,0)=0 AND BeginDate>='" + dtf.ToString() + "' AND BeginDate<='" + dte.ToString() + "'\r\n                           ))\r\n\t                        /\r\n\t                         CONVERT(DECIMAL,(SELECT\r\n\t\t\t\t\t\t\t case when COUNT(1)=0 then 1 else COUNT(1) end\r\n\t\t\t\t\t\t\t   FROM dbo.Tb_Qm_Task WHERE TaskRoleId = A.RoleCode  AND ISNULL(IsDelete,0)=0 \r\n\t\t\t\t\t\t  AND BeginDate>='" + dtf.ToString() + "' AND BeginDate<='" + dte.ToString() + "'\r\n\t\t\t\t\t\t )) * 100)\r\n                          )\r\n                        ) AS TaskRate,\r\n                        (CONVERT(DECIMAL(18,2),\r\n\t\t\t\t\t\t\t(\r\n\t                        (CONVERT(DECIMAL,(SELECT COUNT(1) FROM dbo.Tb_Qm_TaskAbarbeitung WHERE TaskId IN (SELECT Id FROM dbo.Tb_Qm_Task \r\n\t                        WHERE ISNULL(IsDelete,0)=0 AND TaskRoleId = A.RoleCode  AND BeginDate>='" + dtf.ToString() + "' AND BeginDate<='" + dte.ToString() + "'\r\n                             ) AND ISNULL(IsDelete,0)=0 AND CheckResult = '整改'\r\n                           ))\r\n\t                        /\r\n\t                        CONVERT(DECIMAL,(SELECT CASE WHEN COUNT(1) != 0 THEN COUNT(1) ELSE 1 END FROM dbo.Tb_Qm_TaskAbarbeitung WHERE TaskId IN \r\n\t                        (SELECT Id FROM dbo.Tb_Qm_Task WHERE ISNULL(IsDelete,0)=0 AND TaskRoleId = A.RoleCode \r\n                               AND ISNULL(IsDelete,0)=0 AND BeginDate>='" + dtf.ToString() + "' AND BeginDate<='" + dte.ToString() + "'\r\n\t\t\t\t\t\t\t )  ))) * 100))\r\n                        ) AS ProblemRate,\r\n                        (\r\nCONVERT(DECIMAL(18,2),\r\n\t\t\t\t\t\t\t(\r\n\t                        (CONVERT(DECIMAL,(SELECT COUNT(1) FROM dbo.Tb_Qm_TaskAbarbeitung WHERE TaskId IN \r\n\t                        (SELECT Id FROM dbo.Tb_Qm_Task WHERE ISNULL(IsDelete,0)=0 AND TaskRoleId = A.RoleCode AND BeginDate>='" + dtf.ToString() + "' AND BeginDate<='" + dte.ToString() + "'\r\n\t\t\t\t\t\t\t  ) \r\n\t                        AND ISNULL(IsDelete,0)=0 AND IsOk = 1  ))\r\n\t                        /\r\n\t                        CONVERT(DECIMAL,(SELECT CASE WHEN COUNT(1) != 0 THEN COUNT(1) ELSE 1 END  FROM dbo.Tb_Qm_TaskAbarbeitung WHERE TaskId IN \r\n\t                        (SELECT Id FROM dbo.Tb_Qm_Task WHERE ISNULL(IsDelete,0)=0 AND TaskRoleId = A.RoleCode AND BeginDate>='" + dtf.ToString() + "' AND BeginDate<='" + dte.ToString() + "'\r\n\t\t\t\t\t\t\t) \r\n\t                        AND ISNULL(IsDelete,0)=0 AND CheckResult = '整改' ))) * 100))\r\n                        ) AS CompleteRate\r\n                        FROM dbo.Tb_Sys_Role A where 1=1 and isnull(DepCode,'') = ''\r\n                        group by A.RoleCode,A.RoleName) as b ";

             

                // The TaskCount!=0 condition is applied over the derived table b, so roles with no
                // tasks this month are left out.
                DataTable Page_dt = BaseGetData.GetList(new BasePage().LoginSQLConnStr.ToString(), out TotalCount, out PageCount, " AND TaskCount!=0 ", 1, 100, "TaskCount", 1, FromSQL, "RoleCode").Tables[0];


                string Page_typeData = "";
                string Page_taskData = "";
                string Page_task1 = "";
                string Page_task2 = "";
                string Page_task3 = "";
                string Page_task4 = "";
                string Page_task5 = "";
                string Page_task6 = "";
                // This total is the number of rows returned, not the TotalCount output of the
                // paged query.
                QmTotalCount.Value = Page_dt.Rows.Count.ToString();
                // Each row adds one element to each of eight comma-terminated lists, which stay
                // aligned by index; role names are wrapped in single quotes and numbers are
                // written as they are.
                foreach (DataRow dr in Page_dt.Rows)
                {
                    Page_typeData += "'" + dr["RoleName"] + "',";
                    Page_taskData += dr["TaskCount"] + ",";
                    Page_task1 += dr["TaskRate"] + ",";
                    Page_task2 += dr["ProblemRate"] + ",";
                    Page_task3 += dr["CompleteRate"] + ",";
                    // The last three lists hold complements, so a TaskRate of 75.00 adds 25.00 to
                    // Page_task4.
                    Page_task4 += (100 - Convert.ToDecimal(dr["TaskRate"])) + ",";
                    Page_task5 += (100 - Convert.ToDecimal(dr["ProblemRate"])) + ",";
                    Page_task6 += (100 - Convert.ToDecimal(dr["CompleteRate"])) + ",";
                }

                // An empty task list means no rows came back, so each list becomes a one-element
                // placeholder and no hidden field holds an empty array.
                if (Page_taskData.Length == 0)
                {
                    Page_taskData = "[0]";
                    Page_typeData = "['无']";
                    Page_task1 = "[0]";
                    Page_task2 = "[0]";
                    Page_task3 = "[0]";
                    Page_task4 = "[0]";
                    Page_task5 = "[0]";
                    Page_task6 = "[0]";
                }
                else
                {
                    // Dropping the final comma and adding brackets gives array text, so "12,7,"
                    // becomes "[12,7]".
                    Page_taskData = "[" + Page_taskData.Substring(0, Page_taskData.Length - 1) + "]";
                    Page_typeData = "[" + Page_typeData.Substring(0, Page_typeData.Length - 1) + "]";
                    Page_task1 = "[" + Page_task1.Substring(0, Page_task1.Length - 1) + "]";
                    Page_task2 = "[" + Page_task2.Substring(0, Page_task2.Length - 1) + "]";
                    Page_task3 = "[" + Page_task3.Substring(0, Page_task3.Length - 1) + "]";
                    Page_task4 = "[" + Page_task4.Substring(0, Page_task4.Length - 1) + "]";
                    Page_task5 = "[" + Page_task5.Substring(0, Page_task5.Length - 1) + "]";
                    Page_task6 = "[" + Page_task6.Substring(0, Page_task6.Length - 1) + "]";
                }

                // The hidden fields pair up by index: QmArry holds the role names, QmArryCount the
                // task counts, QmArry1 to QmArry3 the rates and QmArry4 to QmArry6 their
                // complements.
                QmArryCount.Value = Page_taskData;
                QmArry.Value = Page_typeData;
                QmArry1.Value = Page_task1;
                QmArry2.Value = Page_task2;
                QmArry3.Value = Page_task3;
                QmArry4.Value = Page_task4;
                QmArry5.Value = Page_task5;
                QmArry6.Value = Page_task6;
         

           

        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string SqlSafe(string value)
        {
            // Doubling each single quote keeps the value inside the surrounding '...' literal, so
            // a'b becomes a''b. Null is returned unchanged, and string.Format writes it as empty
            // text.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 社区数
        /// </summary>
        private string GetDataBySql(string Types)
        {

            string strSQL = string.Empty;
            // This returns a row count rather than a scalar: "areas" groups by OrganCode and so
            // counts distinct organisations that have an undeleted community, while "projects"
            // counts undeleted communities.
            switch (Types)
            {
                case "areas":
                    strSQL = ("select OrganCode from Tb_HSPR_Community where IsDelete=0 group by OrganCode");
                    break;
                case "projects":
                    strSQL = (string.Format("select CommID from Tb_HSPR_Community where IsDelete=0 and OrganCode='{0}'", SqlSafe(LoginOrganCode)));

                    // For organisation "01" the organisation filter is replaced by an unfiltered
                    // query, so the count covers every organisation.
                    if (LoginOrganCode == "01")
                    {
                        strSQL = ("select CommID from Tb_HSPR_Community where IsDelete=0");
                    }

                    break;
            }
            // The whole result set is fetched, and only its Rows.Count is used, converted to text
            // for a label.
            return new DbHelperSQLP(PubConstant.PrivateConnectionString).Query(strSQL).Tables[0].Rows.Count.ToString();
        }

        /// <summary>
        /// 住宅项目
        /// </summary>
        private string GetDataBySingle(string Types)
        {

            string strSQL = string.Empty;
            // Each case uses the same scopes as Page_Load: organisation "01" reads everything,
            // community id "0" limits to the login organisation's communities, and any other id
            // limits to that one CommID. Every query is a single COUNT or ISNULL(SUM,0), so a
            // value comes back even when no rows match.
            switch (Types)
            {
                case "housepro":
                    if (LoginOrganCode == "01")
                    {
                        strSQL = ("select COUNT(1) from Tb_HSPR_Community where IsDelete=0 and CommKind='住宅'");
                    }
                    else
                    {
                        if (LoginCommID == "0")
                        {
                            strSQL = (string.Format("select COUNT(1) from Tb_HSPR_Community where IsDelete=0 and CommKind='住宅' and OrganCode='{0}'", SqlSafe(LoginOrganCode)));
                        }
                        else
                        {
                            strSQL = (string.Format("select COUNT(1) from Tb_HSPR_Community where IsDelete=0 and CommKind='住宅' and CommID='{0}'", SqlSafe(LoginCommID)));
                        }
                    }
                    break;
                case "publicpro":
                    if (LoginOrganCode == "01")
                    {
                        strSQL = ("select COUNT(1) from Tb_HSPR_Community where IsDelete=0 and CommKind='公建'");
                    }
                    else
                    {
                        if (LoginCommID == "0")
                        {
                            strSQL = (string.Format("select COUNT(1) from Tb_HSPR_Community where IsDelete=0 and CommKind='公建' and OrganCode='{0}'", SqlSafe(LoginOrganCode)));
                        }
                        else
                        {
                            strSQL = (string.Format("select COUNT(1) from Tb_HSPR_Community where IsDelete=0 and CommKind='公建' and CommID='{0}'", SqlSafe(LoginCommID)));
                        }
                    }
                    break;
                case "buildarea":
                    if (LoginOrganCode == "01")
                    {
                        // A room's area counts only when both the room and its community are
                        // undeleted.
                        strSQL = ("select  ISNULL(SUM(BuildArea),0) from Tb_HSPR_Room where IsDelete=0 and CommID in(select CommID from tb_hspr_community where isdelete = 0)");
                    }
                    else
                    {
                        if (LoginCommID == "0")
                        {
                            strSQL = (string.Format(@"select  ISNULL(SUM(BuildArea),0) from Tb_HSPR_Room
                                                    where IsDelete=0 and CommID in
                                                    (select CommID from tb_hspr_community where isdelete = 0  and OrganCode='{0}')", SqlSafe(LoginOrganCode)));
                        }
                        else
                        {
                            strSQL = (string.Format("select  ISNULL(SUM(BuildArea),0) from Tb_HSPR_Room where IsDelete=0 and CommID='{0}'", SqlSafe(LoginCommID)));
                        }
                    }
                    break;
                case "jacketarea":
                    if (LoginOrganCode == "01")
                    {
                        // Interior area leaves out rooms whose IsSplitUnite is 1 or 3; under SQL
                        // comparison rules a NULL IsSplitUnite is left out too, because NULL <> 1
                        // is not true.
                        strSQL = ("select  ISNULL(SUM(InteriorArea),0) from Tb_HSPR_Room where IsDelete=0 and IsSplitUnite <> 1 and IsSplitUnite <> 3  and CommID in(select CommID from tb_hspr_community where isdelete = 0)");
                    }
                    else
                    {
                        if (LoginCommID == "0")
                        {
                            strSQL = (string.Format(@"select  ISNULL(SUM(InteriorArea),0) from Tb_HSPR_Room
                                                    where IsDelete=0 and IsSplitUnite <> 1 and IsSplitUnite <> 3  and CommID in
                                                    (select CommID from tb_hspr_community where isdelete = 0  and OrganCode='{0}')", SqlSafe(LoginOrganCode)));
                        }
                        else
                        {
                            strSQL = (string.Format("select ISNULL(SUM(InteriorArea),0) from Tb_HSPR_Room where IsDelete=0 and IsSplitUnite <> 1 and IsSplitUnite <> 3  and CommID='{0}'", SqlSafe(LoginCommID)));
                        }
                    }
                    break;
                case "buildsum":
                    if (LoginOrganCode == "01")
                    {
                        // A building counts only if its community is undeleted and that community
                        // holds at least one undeleted room; the room check is made per community,
                        // not per building.
                        strSQL = ( @"select COUNT(1) from Tb_HSPR_Building as b where IsDelete=0
                                    and CommID in(select CommID from tb_hspr_community where isdelete = 0 )  
                                     and (select count(*) from Tb_HSPR_Room where CommID = b.CommID and Isdelete = 0)>0");
                    }
                    else
                    {
                        if (LoginCommID == "0")
                        {
                            strSQL = (string.Format(@"select COUNT(1) from Tb_HSPR_Building as b where IsDelete=0
                                                    and CommID in(select CommID from tb_hspr_community where isdelete = 0 and OrganCode='{0}')  
                                                     and (select count(*) from Tb_HSPR_Room where CommID = b.CommID and Isdelete = 0)>0", SqlSafe(LoginOrganCode)));
                        }
                        else
                        {
                            // In the single-community branch, buildings are counted without the
                            // room check.
                            strSQL = (string.Format("select COUNT(1) from Tb_HSPR_Building where IsDelete=0 and CommID='{0}'", SqlSafe(LoginCommID)));
                        }
                    }
                    break;
                case "roomsum":
                    if (LoginOrganCode == "01")
                    {
                        // Rooms with IsSplitUnite 1 or 3 are left out here and in the
                        // single-community branch.
                        strSQL = ("select COUNT(1) from Tb_HSPR_Room where IsDelete=0  and IsSplitUnite <> 1 and IsSplitUnite <> 3 and  commid in(select CommID from tb_hspr_community where isdelete = 0 )");
                    }
                    else
                    {
                        if (LoginCommID == "0")
                        {
                            strSQL = (string.Format(@"select  COUNT(1) from Tb_HSPR_Room
                                                    where IsDelete=0 and CommID in
                                                    (select CommID from tb_hspr_community where isdelete = 0  and IsSplitUnite <> 1 and IsSplitUnite <> 3 and OrganCode='{0}')", SqlSafe(LoginOrganCode)));
                        }
                        else
                        {
                            strSQL = (string.Format("select COUNT(1) from Tb_HSPR_Room where IsDelete=0  and IsSplitUnite <> 1 and IsSplitUnite <> 3 and CommID='{0}'", SqlSafe(LoginCommID)));
                        }
                    }
                    break;
                case "parksum":
                    if (LoginOrganCode == "01")
                    {
                        strSQL = ("select COUNT(1) from Tb_HSPR_Parking where IsDelete=0 and commid in(select CommID from tb_hspr_community where isdelete = 0 )");
                    }
                    else
                    {
                        if (LoginCommID == "0")
                        {
                            strSQL = (string.Format(@"select  COUNT(1) from Tb_HSPR_Parking
                                                    where IsDelete=0 and CommID in
                                                    (select CommID from tb_hspr_community where isdelete = 0  and OrganCode='{0}')", SqlSafe(LoginOrganCode)));
                        }
                        else
                        {
                            strSQL = (string.Format("select COUNT(1) from Tb_HSPR_Parking where IsDelete=0 and CommID='{0}'", SqlSafe(LoginCommID)));
                        }
                    }
                    break;
                case "Customersum":
                    if (LoginOrganCode == "01")
                    {
                        // Customers are read from view_HSPR_Customer_Filter and, like the other
                        // totals, limited to undeleted communities.
                        strSQL = (@"SELECT COUNT(1) FROM view_HSPR_Customer_Filter WHERE IsDelete =0 
                         and commid in(select CommID from tb_hspr_community where isdelete = 0 )");
                    }
                    else
                    {
                        if (LoginCommID == "0")
                        {
                            strSQL = (string.Format(@"SELECT COUNT(1) FROM view_HSPR_Customer_Filter WHERE IsDelete =0 
                                             and commid in(select CommID from tb_hspr_community where isdelete = 0 and OrganCode='{0}')", SqlSafe(LoginOrganCode)));
                        }
                        else
                        {
                            strSQL = (@"
                             SELECT COUNT(1) FROM view_HSPR_Customer_Filter WHERE IsDelete =0 AND CommID='" + SqlSafe(LoginCommID) + "'  ");
                        }
                    }
                    break;
            }
            // The scalar is turned into label text with ToString; for the area cases, the caller
            // divides and rounds it.
            return new DbHelperSQLP(PubConstant.PrivateConnectionString).GetSingle(strSQL).ToString();
        }

        /// <summary>
        /// 公司首页
        /// </summary>
        private DataTable CompanyPersonnelKPI()
        {
            // Every column is an independent subquery over all staff data, with no organisation
            // filter. Active staff are people whose PersonState is not '已离职'. Vacancies is the
            // summed PersonNum of the allocation view minus active staff, over that sum, times
            // 100, so 50 and 40 give 20.00. Certificate is certificates over active staff, and
            // Quit is this month's departures over active staff. NULLIF turns a zero numerator or
            // divisor into NULL, so a zero rate reaches Page_Load as NULL and is shown as 0%.
            // Monthly counts run from the first of the month to 3 ms before the next, the last
            // tick a SQL datetime can hold.
            string sSql = @"select distinct (select sum(PersonNum) from View_Tb_Pm_Allocation_Filter where isnull(isdelete,0)=0) as PersonNum,
							(select COUNT(1) from View_Tb_Pm_PersonList_Filter where PersonState<>'已离职' AND ISNULL(IsDelete,0)=0) as PersonState ,
							cast((nullif(CAST((select sum(PersonNum) from View_Tb_Pm_Allocation_Filter where isnull(isdelete,0)=0)-(select COUNT(1) from View_Tb_Pm_PersonList_Filter where PersonState<>'已离职' AND ISNULL(IsDelete,0)=0) as DECIMAL(18,2)),0))/nullif(CAST((select sum(PersonNum) from 
							View_Tb_Pm_Allocation_Filter where isnull(isdelete,0)=0) as DECIMAL(18,2)),0) as DECIMAL(18,2)) *100   as Vacancies,
                            (select count(1) from Tb_Pm_Contract a left join View_Tb_Pm_PersonList_Filter b on a.Pid=b.Id where PersonState<>'已离职' AND ISNULL(a.IsDelete,0)=0) as ContractNum,
                            (select count(1) from Tb_Pm_Contract a left join View_Tb_Pm_PersonList_Filter b on a.Pid =b.Id where PersonState<>'已离职' AND ISNULL(a.IsDelete,0)=0  and EndDate  Between DATEADD(mm, DATEDIFF(mm,0,getdate()), 0) and  DATEADD(ms,-3,DATEADD(mm, DATEDIFF(m,0,getdate())+1, 0))) AS ContractExpire,
                            (select count(1) from Tb_Pm_Certificate a left join View_Tb_Pm_PersonList_Filter b on a.Pid=b.Id where ISNULL(a.IsDelete,0)=0) as CertificateNum,
                            cast((nullif(cast((select count(1) from Tb_Pm_Certificate a left join View_Tb_Pm_PersonList_Filter b on a.Pid=b.Id where ISNULL(a.IsDelete,0)=0) as DECIMAL(18,2)),0)/nullif(cast((select COUNT(1) from View_Tb_Pm_PersonList_Filter where PersonState<>'已离职' AND ISNULL(IsDelete,0)=0) as DECIMAL(18,2)),0) *100) as DECIMAL(18,2)) as Certificate,
                            (select count(1) from View_Tb_Pm_PersonList_Filter  where EntryDate Between DATEADD(mm, DATEDIFF(mm,0,getdate()), 0) and  DATEADD(ms,-3,DATEADD(mm, DATEDIFF(m,0,getdate())+1, 0)) and ISNULL(IsDelete,0)=0) as EntryNum,
                            (select count(1) from View_Tb_Pm_PersonList_Filter  where WorkDimissionDate Between DATEADD(mm, DATEDIFF(mm,0,getdate()), 0) and  DATEADD(ms,-3,DATEADD(mm, DATEDIFF(m,0,getdate())+1, 0)) and ISNULL(IsDelete,0)=0) as WorkDimissionNum,
                            cast((nullif(cast((select count(1) from View_Tb_Pm_PersonList_Filter  where WorkDimissionDate Between DATEADD(mm, DATEDIFF(mm,0,getdate()), 0) and  DATEADD(ms,-3,DATEADD(mm, DATEDIFF(m,0,getdate())+1, 0)) and ISNULL(IsDelete,0)=0) as DECIMAL(18,2)),0)/nullif(cast((select COUNT(1) from View_Tb_Pm_PersonList_Filter where PersonState<>'已离职' AND ISNULL(IsDelete,0)=0) as DECIMAL(18,2)),0)*100) as DECIMAL(18,2)) as Quit
                            from View_Tb_Pm_PersonList_Filter";
            return new DbHelperSQLP(PubConstant.PrivateConnectionString).Query(sSql).Tables[0];
        }

        /// <summary>
        /// 权限控制
        /// </summary>
        private void AccessControl()
        {
            // The login user's roles come from view_Sys_User_RoleData_Filter2, and each role can
            // list several desktop panels; a panel granted by two roles just appears in two rows.
            string sSql = string.Format(@"select * from Tb_Sys_RoleDesktopData where RoleCode in 
                                            (select RoleCode from view_Sys_User_RoleData_Filter2 where UserCode='{0}')", SqlSafe(LoginUserCode));

            DataTable dt = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query(sSql).Tables[0];
            if (dt.Rows.Count > 0)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    // The control id is role_ followed by DesktopModelID, so 013 gives role_013.
                    // Panels are only made visible here, never hidden, so what shows is the union
                    // across the user's roles.
                    this.Page.FindControl("role_" + dr["DesktopModelID"]).Visible = true;
                }
            }
        }

        /// <summary>
        /// 获取当前公司名称。
        /// </summary>
        private void GetOrganName()
        {
            // Looks up the organisation whose code is GardaLio.BlocCode rather than the login
            // organisation. With no match, OrganName keeps its previous value.
            string SQLEx = " and IsDelete = 0 and OrganCode = '"+GardaLio.BlocCode+"'";

            TbSysOrgan organ = new TbSysOrgan();

            // The TbSysOrgan instance only carries the condition text; it is passed by ref to
            // Sys_Organ_Base_Filter.
            organ.SQLEx = SQLEx;

            DataTable dtProject = new VelneRo(LoginSQLConnStr).Sys_Organ_Base_Filter(ref organ);
            if(dtProject.Rows.Count > 0)
            {
                OrganName.Value = dtProject.Rows[0]["OrganName"].ToString();
            }

            dtProject.Dispose();
        }

        /// <summary>
        /// 获取缴费科目名称。
        /// </summary>
        private void GetFeesMonthed()
        {
            // FOR XML PATH('') joins every undeleted cost item with CostBigType 1 into one string,
            // with a comma after each name, such as "Water,Power,". A CAST to varchar without a
            // length keeps at most 30 characters per name, and NOLOCK reads without waiting for
            // locks.
            string strSQL = @" select( select CAST(CostName as varchar)+',' 
            from Tb_HSPR_CorpCostItem  WITH(NOLOCK) where IsDelete = 0 and CostBigType = 1 for xml path('')) as CostName"; ;
            DataTable dtProject = new DbHelperSQLP(PubConstant.PrivateConnectionString).Query(strSQL).Tables[0];
            if (dtProject.Rows.Count > 0)
            {
                // The outer SELECT always returns one row; when no items match, the subquery is
                // NULL and the field becomes an empty string.
                ChargesSubject.Value = dtProject.Rows[0]["CostName"].ToString();
            }
            dtProject.Dispose();
        }
    }
}

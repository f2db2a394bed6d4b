/*
 * On first load only, builds a query over a filtered view of sent-letter records with Chinese
 * column aliases, appends the login's filter fragment, runs it on the login connection and hands
 * the rows to an Excel export helper with a dated file name.
 */
using System.Data;
using System;
using System.Text;
using ELBELIA.DBUtility;
using ELBELIA.Common;


namespace M_Main.IntroductionManage
{
    public class IntroductionSendLetterBrowseCreExcel : Libraries.BasePage
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;

        #region Excel
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                #region  EXCEL

                //文件名
                string aaa = DateTime.Now.ToString("yyyyMMdd");
                // Name is "qjfh" plus today's date as yyyyMMdd, so exports from the same day get
                // the same name.
                string file_name = "qjfh" + aaa + ".xlsx";
                DataTable dt = new DataTable();

                #region  定义SQL语句
                System.Text.StringBuilder strSql = new System.Text.StringBuilder();
                strSql.Append("select ");
                strSql.Append("RegionName as 区域名称, ");
                strSql.Append("CommName as 项目名称, ");
                strSql.Append("StageName as 分期名称, ");
                strSql.Append("UserName as 发函人, ");
                strSql.Append("FoundDate as 发函时间, ");
                strSql.Append("ProposalNumber as 建议数量, ");
                strSql.Append("AdoptNumber as 采纳数量, ");
                // No alias here, so the column keeps the view's own name.
                strSql.Append("采纳率, ");
                strSql.Append("IsReply as 是否回复, ");
                strSql.Append("NoReplyNumber as 未回复数量 ");
                // The always-true condition lets the appended filter start directly with a
                // connector such as "and".
                strSql.Append(" FROM  view_HSPR_IntroductionSendLetter_Filter where 1>0 ");
                if (LoginExcelSQL != "")
                {
                    strSql.Append(LoginExcelSQL);
                }
                strSql.Append(" order by FoundDate desc");
                #endregion

                // Only the first table of the result set is exported.
                dt = new DbHelperSQLP(LoginSQLConnStr).Query(strSql.ToString()).Tables[0];
                global::Common.NPOIHelper.ExportByWeb(dt, "前介发函", file_name);

                #endregion

            }
        }

        #endregion
    }
}

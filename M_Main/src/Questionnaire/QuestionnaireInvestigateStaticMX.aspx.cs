/*
 * On the first request, and only for logins whose organ code is not "01", fixes the community to
 * the login community, disables CommNames and copies QPTitle from the request. With "01" none of
 * this runs, QPTitle included.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Aspose.Cells;
using Common;
using System.Web.UI.HtmlControls;

namespace M_Main.Questionnaire
{
    public partial class QuestionnaireInvestigateStaticMX : Libraries.BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                if (this.LoginOrganCode != "01")
                {
                    // GetCommName receives LoginCommID converted by StrToInt, while CommIDs keeps
                    // the raw string.
                    this.CommNames.Value = AppGlobal.GetCommName(AppGlobal.StrToInt(this.LoginCommID), this.LoginSQLConnStr);//获取社区名称
                    this.CommIDs.Value = this.LoginCommID;
                    this.CommNames.Disabled = true;

                    if (Request["QPTitle"] != null)
                    {
                        this.QPTitle.Value = Request["QPTitle"].ToString();
                    }
                }
            }
        }
    }
}

/*
 * On the first request, and only for logins whose organ code is not "01", copies the QPTitle and
 * MobilePhone parameters into hidden fields. With "01", or when a parameter is absent, the field
 * keeps its markup value.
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
    public partial class QuestionnaireInvestigateStaticMXNewDetail : Libraries.BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                if (this.LoginOrganCode != "01")
                {
                    if (Request["QPTitle"] != null)
                    {
                        this.QPTitle.Value = Request["QPTitle"].ToString();
                    }

                    if (Request["MobilePhone"] != null)
                    {
                        this.MobilePhone.Value = Request["MobilePhone"].ToString();
                    }
                }
            }
        }
    }
}

/*
 * On the first request, copies the SelInvesigateType parameter into the hidden hiSelInvesigateType
 * field; when the parameter is absent, the field keeps its markup value.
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
    public partial class QuestionnaireInvestigateBrowerJF : Libraries.BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                if (Request["SelInvesigateType"] != null)
                {
                    this.hiSelInvesigateType.Value = Request["SelInvesigateType"].ToString();
                }
            }
        }
    }
}

/*
 * Fills the QuestionaireType select through AppGlobal.FillQuestionType on every request, postbacks
 * included, since Page_Load has no IsPostBack check.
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
    public partial class QuestionnaireInvestigateSeachBrower : Libraries.BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            AppGlobal.FillQuestionType(ref QuestionaireType, true, false, "", LoginSQLConnStr);
        }
    }
}

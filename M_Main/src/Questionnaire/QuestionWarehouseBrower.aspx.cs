/*
 * On the first, non-postback request, loads the question-type options into the QuestionType select
 * through AppGlobal.FillQuestionType with the login connection string; postbacks skip the fill.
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
    public partial class QuestionWarehouseBrower : Libraries.BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                AppGlobal.FillQuestionType(ref QuestionType, true, false, "", LoginSQLConnStr);
            }
        }
    }
}

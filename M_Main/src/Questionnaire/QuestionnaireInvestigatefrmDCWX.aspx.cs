/*
 * Page_Load is empty; the page derives from System.Web.UI.Page, not Libraries.BasePage, so it
 * renders its markup without server work.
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
    public partial class QuestionnaireInvestigatefrmDCWX : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}

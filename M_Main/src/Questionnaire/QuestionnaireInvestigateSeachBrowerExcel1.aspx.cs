using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Aspose.Cells;
using Common;
using System.Web.UI.HtmlControls;
using Dapper;

namespace M_Main.Questionnaire
{
    public partial class QuestionnaireInvestigateSeachBrowerExcel1 : Libraries.BasePage
    {
    }
}

using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using WebBLL.Core;
using Aspose.Cells;
using Common;
using M_Model.VModel;
using M_Model;
using BLL;
using System.Web.UI.HtmlControls;
using Dapper;

namespace M_Main.Questionnaire
{
    public partial class QuestionnaireInvestigateSeachBrowerExcel2 : BasePage
    {
    }
}

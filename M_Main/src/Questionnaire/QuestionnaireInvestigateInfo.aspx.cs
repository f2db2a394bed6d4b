/*
 * On the first request, passes the QPID and MobilePhone parameters through AppGlobal.StrToStr and
 * stores the results in same-named hidden fields. A missing parameter leaves its field untouched,
 * and postbacks skip both copies.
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
    public partial class QuestionnaireInvestigateInfo : Libraries.BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                if (Request["QPID"] != null)
                {
                    this.QPID.Value = AppGlobal.StrToStr(Request["QPID"].ToString());
                }

                if (Request["MobilePhone"] != null)
                {
                    this.MobilePhone.Value = AppGlobal.StrToStr(Request["MobilePhone"].ToString());
                }
            }
        }
    }
}

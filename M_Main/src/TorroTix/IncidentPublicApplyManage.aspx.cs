/*
 * Declares filter inputs for title, audit state, user name and a work start date range, plus a
 * hidden FromIndex value. Its load handler is empty, so the server fills none of these fields.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace M_Main.TorroTix
{
    public class IncidentPublicApplyManage : System.Web.UI.Page
    {
        protected HtmlForm frmForm;
        protected HtmlInputText Title;
        protected HtmlSelect AuditState;
        protected HtmlInputText UserName;
        protected HtmlInputText WorkStartDate_Begin;
        protected HtmlInputText WorkStartDate_End;
        protected HtmlInputHidden FromIndex;

        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}

/*
 * Code-behind for the incident rework record page. On the first request it copies the IncidentID
 * request value into a hidden field; on later postbacks the field keeps the value posted with the
 * form.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace M_Main.IncidentNew
{
    /// <summary>
    /// IncidentReworkRecord 的摘要说明。
    /// </summary>
    public class IncidentReworkRecord : Libraries.BasePage
    {
        protected System.Web.UI.HtmlControls.HtmlForm frmForm;
        protected System.Web.UI.HtmlControls.HtmlInputHidden IncidentID;

        protected void Page_Load(object sender, System.EventArgs e)
        {
            if (!IsPostBack)
            {
                if (Request["IncidentID"] != null)
                {
                    IncidentID.Value = Request["IncidentID"].ToString();
                }
            }
        }
    }
}

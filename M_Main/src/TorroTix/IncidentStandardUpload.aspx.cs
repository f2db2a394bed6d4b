/*
 * Web Forms page with no load logic; it only declares the form and the hidden IdList field.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;

namespace M_Main.TorroTix
{
    public class IncidentStandardUpload : System.Web.UI.Page
    {
        protected HtmlForm frmForm;
        protected HtmlInputHidden IdList;

        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}

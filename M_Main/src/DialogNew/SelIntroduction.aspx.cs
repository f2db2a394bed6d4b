/*
 * On the first request only, copies RegionCode and IsCheck from the request into hidden fields for
 * the dialog's script to read. Each is set only when its parameter is present, and postbacks leave
 * both untouched.
 */
using System;
using System.Web.UI;
using System.Web.UI.HtmlControls;

namespace M_Main.DialogNew
{
    public class SelIntroduction : System.Web.UI.Page
    {
        protected HtmlForm frmForm;
        protected HtmlInputHidden RegionCode;
        protected HtmlInputHidden isCheck;
        protected void Page_Load(object sender, EventArgs e)
        { 
            if (!IsPostBack)
            {
                if (Request["RegionCode"] != null)
                {
                    RegionCode.Value = Request["RegionCode"].ToString();
                }
                if (Request["IsCheck"] != null)
                {
                    isCheck.Value = Request["IsCheck"].ToString();
                }
            }
        }
    }
}

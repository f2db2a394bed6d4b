/*
 * On the first request, fills the dialog's hidden CommID with the CommID request value when one is
 * given, and otherwise with the logged-in user's community.
 */
using System;
using System.Web.UI;
using System.Web.UI.HtmlControls;
namespace M_Main.DialogNew
{
    public class MultiPointDlg : Libraries.BasePage
    {
        protected HtmlForm frmForm;
        protected HtmlInputHidden CommID;
        protected HtmlInputHidden IDs;
        protected HtmlInputHidden AllCheck;
        protected HtmlInputText Number;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                if (Request["CommID"] != null)
                {
                    CommID.Value = Request["CommID"].ToString();
                }
                else
                {
                    // Only an absent parameter falls back here. An empty or "0" CommID sent in the
                    // request is kept as it is.
                    CommID.Value = LoginCommID;
                }
            }
        }
    }
}

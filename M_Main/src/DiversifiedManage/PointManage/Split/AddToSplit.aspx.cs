/*
 * On the first request, copies the logged-in community into the hidden CommID unless that value is
 * empty or "0". In that case the field keeps its markup value.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;

namespace M_Main.DiversifiedManage.PointManage.Split
{
    public class AddToSplit : Libraries.BasePage
    {
        protected HtmlInputHidden CommID;
        protected HtmlInputHidden ID;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                if (!string.IsNullOrEmpty(this.LoginCommID) && LoginCommID != "0")
                {
                    CommID.Value = this.LoginCommID;
                }
            }
        }
    }
}

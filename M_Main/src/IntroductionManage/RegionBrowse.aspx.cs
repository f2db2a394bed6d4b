/*
 * On first load, puts the logged-in user's organisation code into the hidden Code field; postbacks
 * keep whatever value the form sends back.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace M_Main.IntroductionManage
{
    public partial class RegionBrowse : Libraries.BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                this.Code.Value = LoginOrganCode;
            }
         

        }


    }
}

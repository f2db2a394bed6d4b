/*
 * On the first request, copies the IID request value into the RegisterSetIID hidden field; on
 * postbacks, or when IID is absent, the field is left unchanged.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using Libraries;

namespace M_Main.InformationManage
{
    public partial class PostSetManage : BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.Page.IsPostBack)
            {
                if (Request["IID"] != null)
                {
                    RegisterSetIID.Value = Request["IID"].ToString();
                }
            }
        }
    }
}

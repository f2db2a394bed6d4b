/*
 * Page shell that derives from System.Web.UI.Page rather than the shared base page; it declares
 * only the form and does nothing on load.
 */
using System;

namespace M_Main.OAWorkFlowNew
{
    public class AdministrationBrowseUpdate : System.Web.UI.Page
    {
        #region 控件
        protected System.Web.UI.HtmlControls.HtmlForm frm;
        #endregion

        #region 页面载入
        protected void Page_Load(object sender, EventArgs e)
        {
        }
        #endregion
    }
}

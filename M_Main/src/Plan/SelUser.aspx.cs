/*
 * Bare user-selection page on System.Web.UI.Page; it declares only the form, and Page_Load is
 * empty.
 */
using System;

namespace M_Main.Plan
{
    public class SelUser : System.Web.UI.Page
    {
        #region 控件
        protected System.Web.UI.HtmlControls.HtmlForm frmForm;
        #endregion

        #region 页面载入
        protected void Page_Load(object sender, EventArgs e)
        {
        }
        #endregion
    }
}

/*
 * Code-behind for a browse page that declares its form and has a load handler whose first-request
 * branch is empty, so neither first requests nor postbacks do any work here.
 */
using System;
using BusinessRule;
using Comm;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace M_Main.UFLJTH_NCVoucher
{
public class FENLEREX_NCConfigSetAccountItemBrowse : Libraries.BasePage
{
    protected System.Web.UI.HtmlControls.HtmlForm frmForm;

    /// <summary>
    /// 页面加载
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!this.Page.IsPostBack)
        {
                        
        }
    }
}
}

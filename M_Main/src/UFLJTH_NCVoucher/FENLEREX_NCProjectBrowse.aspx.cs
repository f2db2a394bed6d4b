/*
 * Code-behind for a page with an empty load handler. On the server side it only declares the form
 * control.
 */
using System;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Web.UI;
using System.Web.UI.WebControls;
using BusinessRule;
using Comm;

namespace M_Main.UFLJTH_NCVoucher
{
    public class FENLEREX_NCProjectBrowse : Libraries.BasePage
    {

        #region 控件变量声明
        protected System.Web.UI.HtmlControls.HtmlForm frmForm;
        #endregion

        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}

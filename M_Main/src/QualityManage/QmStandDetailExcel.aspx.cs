/*
 * Page code-behind that declares a form and a hidden ItemCode input for the server. Its Page_Load
 * is empty, so loading the page sets no values and runs no queries.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ELBELIA.BLL.Qm;
using ELBELIA.Model;
using ELBELIA.Model.Qm;
using ELBELIA.DBUtility;
using NPOI.SS.Util;
using NPOI.SS.UserModel;
using NPOI.HSSF.UserModel;

namespace M_Main.QualityManage
{
    public class QmStandDetailExcel : System.Web.UI.Page
    {
        protected HtmlForm frmForm;
        protected HtmlInputHidden ItemCode;

        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}

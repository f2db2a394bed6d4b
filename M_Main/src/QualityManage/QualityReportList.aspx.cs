/*
 * Page code-behind that exposes only a form to the server. Its Page_Load is empty, so loading the
 * page runs no queries and fills no controls.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using NPOI.SS.UserModel;
using NPOI.HSSF.UserModel;
using System.Data.OleDb;
using ELBELIA.Model;
using ELBELIA.Model.Qm;
using ELBELIA.DBUtility;
using System.Data.SqlClient;

namespace M_Main.QualityManage
{
    public class QualityReportList : System.Web.UI.Page
    {
        protected HtmlForm frmForm;

        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}

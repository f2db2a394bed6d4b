/*
 * Code-behind with an empty load handler, so requests to this page render its markup unchanged and
 * run no server-side query or export here.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using Common;
using Libraries;
using NPOI;
using NPOI.HPSF;
using NPOI.HSSF.UserModel;
using NPOI.HSSF.Util;
using NPOI.POIFS.FileSystem;
using NPOI.SS.UserModel;


using BusinessRule;
using ELBELIA.DBUtility;
namespace M_Main.Supervision
{
    public partial class TaskReport_CheckType : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}

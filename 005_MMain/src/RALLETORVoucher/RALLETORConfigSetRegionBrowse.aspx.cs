using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using BusinessRule;
using DBComTables;
using DBComTables.House;
using DBComTables.Utility;
using HM.DBUtility;
using HM.WF.WFBusinLogic;
using Comm;
using Comm.GridStyle;

namespace M_Main.RALLETORVoucher
{
    public class RALLETORConfigSetRegionBrowse : BasePage
    {
        protected HtmlForm frmForm;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.Page.IsPostBack)
            {
                 
            }
        }
    }
}

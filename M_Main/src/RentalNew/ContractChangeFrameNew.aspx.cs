/*
 * Backs a frame page derived from System.Web.UI.Page that declares one form for its markup; its
 * load handler runs no code.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.Security;
using ELBELIA.DBUtility;
using System.Resources;
using BusinessRule;

namespace M_Main.RentalNew
{
    /// <summary>
    /// ContractChangeFrame 租赁合同变更
    /// </summary>
    public class ContractChangeFrameNew : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;

        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}

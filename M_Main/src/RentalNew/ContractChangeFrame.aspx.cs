/*
 * Backs a frame page that declares one form for its markup and runs no server-side code on load.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.Security;

using ELBELIA.DBUtility;

using System.Resources;

namespace M_Main.RentalNew
{
	/// <summary>
	/// ContractChangeFrame 租赁合同变更框架
	/// </summary>
	public class ContractChangeFrame : System.Web.UI.Page
	{
        protected System.Web.UI.HtmlControls.HtmlForm form1;

        protected void Page_Load(object sender, EventArgs e)
        {

        }
	}
}

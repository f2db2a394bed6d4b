using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using BusinessRule;
using BusinessRule.Auth;

using HM.DBUtility;
namespace M_Main.RentalNew
{
	/// <summary>
	/// NewLeaseContractSearchDeskTop
	/// </summary>
	public class NewLeaseContractSearchDeskTop : BasePage
	{
		protected System.Web.UI.HtmlControls.HtmlForm frmForm;
		protected System.Web.UI.HtmlControls.HtmlInputHidden AdvanceDay;
	
		protected void Page_Load(object sender, System.EventArgs e)
		{
            if (!IsPostBack)
            {
                AdvanceDay.Value = Request["AdvanceDay"];

            }
		}
	}
}

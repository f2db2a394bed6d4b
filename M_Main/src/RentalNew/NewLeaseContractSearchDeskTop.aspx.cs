/*
 * On first load copies the AdvanceDay request value into a hidden field without checking it, so
 * the markup gets whatever the caller passed; postbacks keep the posted value.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using BusinessRule;

using ELBELIA.DBUtility;
namespace M_Main.RentalNew
{
	/// <summary>
	/// NewLeaseContractSearchDeskTop
	/// </summary>
	public class NewLeaseContractSearchDeskTop : Libraries.BasePage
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

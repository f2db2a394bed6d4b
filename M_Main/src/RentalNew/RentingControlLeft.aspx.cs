/*
 * On first load writes the logged-in community ID from Libraries.BasePage's LoginCommID into the
 * hidden CommId field, where the markup can read it; postbacks keep the posted value.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using DBComTables.TELTEVIA;
using ELBELIA.DBUtility;
using BusinessRule;

namespace M_Main.RentalNew
{
	/// <summary>
	/// 租用情况查看左侧搜索框架
	/// </summary>
	public class RentingControlLeft : Libraries.BasePage
	{
		protected System.Web.UI.HtmlControls.HtmlForm form1;
		protected System.Web.UI.HtmlControls.HtmlInputHidden CommId;
		protected System.Web.UI.HtmlControls.HtmlInputHidden IsJude;

		protected void Page_Load(object sender, System.EventArgs e)
		{
            if (!IsPostBack)
            {
                CommId.Value = LoginCommID;
            }
		}
	}
}

/*
 * Backs a room-rental search page derived directly from System.Web.UI.Page. On first load it keeps
 * the UnitSNum and BuildSNum request values in hidden fields, which then travel with each
 * postback. The text boxes and buttons are declared for the markup, with no server-side handlers
 * in this class.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using System.Data.SqlClient;

using ELBELIA.DBUtility;
using BusinessRule;

namespace M_Main.RentalNew
{
	/// <summary>
	/// 租赁合同情况
	/// </summary>
	public class RentingControl : System.Web.UI.Page
	{
		protected System.Web.UI.HtmlControls.HtmlInputHidden UnitSNum;
		protected System.Web.UI.HtmlControls.HtmlInputHidden BuildSNum;
		protected System.Web.UI.HtmlControls.HtmlInputHidden hiRoomids;
		protected System.Web.UI.HtmlControls.HtmlInputText CustName;
		protected System.Web.UI.HtmlControls.HtmlInputText MasterName;
		protected System.Web.UI.HtmlControls.HtmlInputText RoomSign;
		protected System.Web.UI.HtmlControls.HtmlInputButton Button1;
		protected System.Web.UI.HtmlControls.HtmlInputButton btnFilter;

		protected void Page_Load(object sender, System.EventArgs e)
		{
            if (!IsPostBack)
            {
                // Each value is copied only when it is present in the request.
                if (Request["UnitSNum"] != null)
                {
                    UnitSNum.Value = Request["UnitSNum"].ToString();
                }
                if (Request["BuildSNum"] != null)
                {
                    BuildSNum.Value = Request["BuildSNum"].ToString();
                }
            }
		}

	}
}

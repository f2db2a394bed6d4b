/*
 * Backs a frame page whose load handler runs no server-side code.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;

namespace M_Main.RentalNew
{
	/// <summary>
	/// RentingControlFrame 租用情况查看框架
	/// </summary>
	public class RentingControlFrame : System.Web.UI.Page
	{
		protected void Page_Load(object sender, System.EventArgs e)
		{
			// 在此处放置用户代码以初始化页面
		}
	}
}

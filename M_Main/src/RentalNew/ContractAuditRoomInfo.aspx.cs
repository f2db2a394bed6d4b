/*
 * Backs a room-information page under Libraries.BasePage with a single hidden ContID field; its
 * load handler does no server-side work.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using ELBELIA.DBUtility;
using BusinessRule;

namespace M_Main.RentalNew
{
    /// <summary>
    /// 租赁合同维护 房屋信息
    /// </summary>
    public class ContractAuditRoomInfo : Libraries.BasePage
    {
        protected System.Web.UI.HtmlControls.HtmlInputHidden ContID;

        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}

using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using GENCINTF;
using HM.DBUtility;
using BusinessRule;
using BusinessRule.Auth;
using BusinessRule.MMaindefine;

namespace M_Main.RentalNew
{
    /// <summary>
    /// 租赁合同维护 房屋信息
    /// </summary>
    public class ContractAuditRoomInfo : BasePage
    {
        protected System.Web.UI.HtmlControls.HtmlInputHidden ContID;

        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}

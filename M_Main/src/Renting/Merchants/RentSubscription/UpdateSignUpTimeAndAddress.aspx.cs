/*
 * Derives from BasePage, so the login user code and name are inherited members rather than a
 * separate instance. First load prefills the update user id, name and current time as yyyy-MM-dd
 * HH:mm:ss; postbacks keep posted values. SignUpTime and SignUpAddress are not touched here.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using Libraries;
using ELBELIA.Model.Renting;
using ELBELIA.DBUtility;
namespace M_Main.Renting.Merchants.RentSubscription
{
    public class UpdateSignUpTimeAndAddress : BasePage
    {
        protected HtmlInputText SignUpTime;
        protected HtmlInputText SignUpAddress;
        protected HtmlInputText UpdateUserName;
        protected HtmlInputHidden UpdateUserId;
        protected HtmlInputText UpdateTime;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                UpdateUserId.Value = LoginUserCode;
                UpdateUserName.Value = LoginUserName;
                UpdateTime.Value = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            }
        }
    }
}

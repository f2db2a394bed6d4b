/*
 * Prefills a rent-out follow-up form when OpType is "add" with the current user's code and name
 * and the current time. RentOutTime and RentOutReason are left for the user. It runs on every
 * request, postbacks included.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace M_Main.Renting.Merchants.PotentialCustomers_ZJ.FollowUp_ZJ
{
    public class Edit_RentOut : Libraries.BasePage
    {
        protected HtmlInputHidden PotentialCustomersID;
        protected HtmlInputText RentOutTime;
        protected HtmlInputText RentOutReason;
        protected HtmlInputText FollowUpTime;
        protected HtmlInputText FollowUpUserName;
        protected HtmlInputHidden FollowUpUserCode;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Any OpType other than exactly "add", or none at all, leaves every field as the
            // markup renders it.
            if (Request["OpType"] != null)
            {
                if (Request["OpType"].ToString() == "add")
                {
                    this.FollowUpUserCode.Value = this.LoginUserCode;
                    this.FollowUpUserName.Value = this.LoginUserName;

                    this.FollowUpTime.Value = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                }
            }
        }
    }
}

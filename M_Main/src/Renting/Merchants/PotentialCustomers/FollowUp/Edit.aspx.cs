/*
 * Prefills a follow-up form on first load. When the request value OpType equals "add", the
 * logged-in user's code and name from the base page and the current time are written into the
 * form. Any other request leaves every field as the markup sets it.
 */
namespace M_Main.Renting.Merchants.PotentialCustomers.FollowUp
{
    using System;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;

    public class Edit : Libraries.BasePage
    {
        protected System.Web.UI.HtmlControls.HtmlInputHidden PotentialCustomersID;
        protected System.Web.UI.HtmlControls.HtmlInputHidden FollowUpStageID;
        protected System.Web.UI.HtmlControls.HtmlInputText FollowUpTime;
        protected System.Web.UI.HtmlControls.HtmlInputText CustMeetPeople;
        protected System.Web.UI.HtmlControls.HtmlInputText CustMeetPeoplePosition;
        protected System.Web.UI.HtmlControls.HtmlInputText CustMeetPeopleTel;
        protected System.Web.UI.HtmlControls.HtmlInputText FollowUpUserName;
        protected System.Web.UI.HtmlControls.HtmlInputHidden FollowUpUserCode;
        protected System.Web.UI.HtmlControls.HtmlInputText Remark;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Because of the IsPostBack guard, the values a user submits stand on postback and the
            // defaults never overwrite them.
            if (!IsPostBack)
            {
                if (Request["OpType"] != null)
                {
                    // The match is case-sensitive, so "Add" or "ADD" leaves the fields empty.
                    if (Request["OpType"].ToString() == "add")
                    {
                        this.FollowUpUserCode.Value = this.LoginUserCode;
                        this.FollowUpUserName.Value = this.LoginUserName;
                        // Uses server local time on a 24-hour clock, so 2:05:09 PM becomes
                        // 14:05:09 after the yyyy-MM-dd date part.
                        this.FollowUpTime.Value = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                } 
            }
        }
    }
}

/*
 * Prefills a follow-up form on every request, postbacks included. When the request value OpType
 * equals "add", the logged-in user's code and name from the base page and the current time go into
 * the form.
 */
namespace M_Main.Renting.Merchants.PotentialCustomers_ZJ.FollowUp_ZJ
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
            // There is no IsPostBack guard, so while OpType stays "add" each postback resets the
            // user and time fields to the current login and the current moment.
            if (Request["OpType"] != null)
            {
                // The match is case-sensitive, so any other spelling leaves the fields as the
                // markup sets them.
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

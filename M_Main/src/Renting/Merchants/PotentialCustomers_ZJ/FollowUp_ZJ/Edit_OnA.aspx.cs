/*
 * Prefills a monthly operating follow-up form when OpType is "add" with the current user's code
 * and name, the current time, and the previous month as the period. The opening rate, car counts
 * and charge amount are left for the user. It runs on every request, postbacks included.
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

    public class Edit_OnA : Libraries.BasePage
    {
        protected System.Web.UI.HtmlControls.HtmlInputHidden PotentialCustomersID;
        protected System.Web.UI.HtmlControls.HtmlInputText Year;
        protected System.Web.UI.HtmlControls.HtmlInputText Month;
        protected System.Web.UI.HtmlControls.HtmlInputText OpeningRate;
        protected System.Web.UI.HtmlControls.HtmlInputText InCarsNumber;
        protected System.Web.UI.HtmlControls.HtmlInputText OutCarsNumber;
        protected System.Web.UI.HtmlControls.HtmlInputText ChargeAmount;
        protected System.Web.UI.HtmlControls.HtmlInputText FollowUpTime;
        protected System.Web.UI.HtmlControls.HtmlInputText FollowUpUserName;
        protected System.Web.UI.HtmlControls.HtmlInputHidden FollowUpUserCode;

        protected void Page_Load(object sender, EventArgs e)
        {
            // There is no IsPostBack guard, so a postback with OpType still "add" resets these
            // fields.
            if (Request["OpType"] != null)
            {
                if (Request["OpType"].ToString() == "add")
                {
                    this.FollowUpUserCode.Value = this.LoginUserCode;
                    this.FollowUpUserName.Value = this.LoginUserName;
                    this.FollowUpTime.Value = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    // Going back a month from any January day gives last year and Month 12; later
                    // months keep the year, so a date in May gives Month 4.
                    this.Year.Value = DateTime.Now.AddMonths(-1).Year.ToString();
                    this.Month.Value = DateTime.Now.AddMonths(-1).Month.ToString();
                }
            } 
        }
    }
}

/*
 * Prefills a monthly sales follow-up form when OpType is "add" with the current user's code and
 * name, the current time, and the previous month as the period. MonthSalesNumber and
 * YearTotalSalesNumber are left for the user. It runs on every request, postbacks included.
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

    public class Edit_On : Libraries.BasePage
    {
        protected System.Web.UI.HtmlControls.HtmlInputHidden PotentialCustomersID;
        protected System.Web.UI.HtmlControls.HtmlInputText Year;
        protected System.Web.UI.HtmlControls.HtmlInputText Month;
        protected System.Web.UI.HtmlControls.HtmlInputText MonthSalesNumber;
        protected System.Web.UI.HtmlControls.HtmlInputText YearTotalSalesNumber;
        protected System.Web.UI.HtmlControls.HtmlInputText FollowUpTime;
        protected System.Web.UI.HtmlControls.HtmlInputText FollowUpUserName;
        protected System.Web.UI.HtmlControls.HtmlInputHidden FollowUpUserCode;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Without an IsPostBack check, a postback that still carries OpType "add" resets these
            // fields.
            if (Request["OpType"] != null)
            {
                if (Request["OpType"].ToString() == "add")
                {
                    this.FollowUpUserCode.Value = this.LoginUserCode;
                    this.FollowUpUserName.Value = this.LoginUserName;

                    this.FollowUpTime.Value = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    // Both lines shift back one month, so on any January day Year is last year and
                    // Month is 12, written without a leading zero.
                    this.Year.Value = DateTime.Now.AddMonths(-1).Year.ToString();
                    this.Month.Value = DateTime.Now.AddMonths(-1).Month.ToString();
                }
            } 
        }
    }
}

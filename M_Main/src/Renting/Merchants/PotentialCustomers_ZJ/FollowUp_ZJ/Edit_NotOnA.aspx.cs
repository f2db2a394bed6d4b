/*
 * Prefills a monthly follow-up form when OpType is "add". It fills in the current user's code and
 * name, the current time, and the year and month of the previous calendar month as the period. It
 * runs on every request, postbacks included.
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

    public class Edit_NotOnA : Libraries.BasePage
    {
        protected System.Web.UI.HtmlControls.HtmlInputHidden PotentialCustomersID;
        protected System.Web.UI.HtmlControls.HtmlInputText Year;
        protected System.Web.UI.HtmlControls.HtmlInputText Month;
        protected System.Web.UI.HtmlControls.HtmlInputText FollowUpTime;
        protected System.Web.UI.HtmlControls.HtmlInputText FollowUpUserName;
        protected System.Web.UI.HtmlControls.HtmlInputHidden FollowUpUserCode;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Request["OpType"] != null)
            {
                if (Request["OpType"].ToString() == "add")
                {
                    this.FollowUpUserCode.Value = this.LoginUserCode;
                    this.FollowUpUserName.Value = this.LoginUserName;

                    this.FollowUpTime.Value = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    // AddMonths(-1) handles the turn of the year: on any January day, Year is last
                    // year and Month is 12.
                    this.Year.Value = DateTime.Now.AddMonths(-1).Year.ToString();
                    // Month is not zero-padded, so March gives "3".
                    this.Month.Value = DateTime.Now.AddMonths(-1).Month.ToString();
                }
            } 
        }
    }
}

/*
 * A report page that, on first load only, fills the CommName text input, the hidden CommID and
 * their hidden copies from the logged-in user's Comm.
 */
namespace M_Main.Renting.Merchants.PotentialCustomers_ZJ.Report_ZJ
{
    using System;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;

    public class CustomerRise : Libraries.BasePage
    {
        protected System.Web.UI.HtmlControls.HtmlInputText CommName;
        protected System.Web.UI.HtmlControls.HtmlInputHidden CommID;
        protected System.Web.UI.HtmlControls.HtmlInputHidden HidCommID;
        protected System.Web.UI.HtmlControls.HtmlInputHidden HidCommName;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // LoginCommID is turned into an integer and passed with the login connection
                // string to AppGlobal.GetCommName; the same lookup runs a second time for
                // HidCommName.
                CommName.Value = AppGlobal.GetCommName(AppGlobal.StrToInt(this.LoginCommID), LoginSQLConnStr);
                CommID.Value = LoginCommID;

                HidCommID.Value = LoginCommID;
                HidCommName.Value = AppGlobal.GetCommName(AppGlobal.StrToInt(this.LoginCommID), LoginSQLConnStr);
            }
        }
    }
}

/*
 * A report page that, on first load only, fills the CommName text input, the hidden CommID and
 * their hidden copies from the logged-in user's Comm.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace M_Main.Renting.Merchants.PotentialCustomers_ZJ.Report_ZJ
{
    public class CustomerOnContract : Libraries.BasePage
    {
        protected HtmlInputText CommName;
        protected HtmlInputHidden CommID;
        protected HtmlInputHidden HidCommID;
        protected HtmlInputHidden HidCommName;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // LoginCommID is turned into an integer and passed with the login connection
                // string to AppGlobal.GetCommName.
                CommName.Value = AppGlobal.GetCommName(AppGlobal.StrToInt(this.LoginCommID), LoginSQLConnStr);
                CommID.Value = LoginCommID;

                HidCommID.Value = LoginCommID;
                HidCommName.Value = AppGlobal.GetCommName(AppGlobal.StrToInt(this.LoginCommID), LoginSQLConnStr);
            }
        }
    }
}

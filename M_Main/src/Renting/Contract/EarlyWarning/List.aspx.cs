/*
 * On the first request, fills both sets of filter inputs and the hidden pair with the login
 * community's ID and name, and both start-date inputs with today's short date. The name is looked
 * up three separate times. Postbacks leave all of these to what the browser posts back.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace M_Main.Renting.Contract.EarlyWarning
{
    public partial class List : Libraries.BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                CommName.Value = AppGlobal.GetCommName(AppGlobal.StrToInt(LoginCommID), LoginSQLConnStr);
                CommID.Value = LoginCommID;

                CommName3.Value = AppGlobal.GetCommName(AppGlobal.StrToInt(LoginCommID), LoginSQLConnStr);
                CommID3.Value = LoginCommID;

                HidCommID.Value = LoginCommID;
                HidCommName.Value = AppGlobal.GetCommName(AppGlobal.StrToInt(LoginCommID), LoginSQLConnStr);

                StartContractEndTime.Value = System.DateTime.Now.ToShortDateString();
                StartContractEndTime3.Value = System.DateTime.Now.ToShortDateString();
            }
        }
    }
}

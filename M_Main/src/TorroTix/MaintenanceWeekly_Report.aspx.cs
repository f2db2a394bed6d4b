/*
 * Setup page for the maintenance weekly report that, on the first request, prefills the selected
 * community from the login.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;

namespace M_Main.TorroTix
{
    /// <summary>
    /// 报事维修周报
    /// </summary>
    public class MaintenanceWeekly_Report : Libraries.BasePage
    {
        protected HtmlInputHidden CommIDs;
        protected HtmlInputHidden hCommID;
        protected HtmlTextArea CommNames;
        protected HtmlForm form1;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // A login community ID of zero or less leaves the ID fields and the name box
                // unset.
                if ((AppGlobal.StrToInt(LoginCommID)) > 0)
                {
                    hCommID.Value = LoginCommID.ToString();
                    CommNames.Value = AppGlobal.GetCommName(AppGlobal.StrToInt(LoginCommID), LoginSQLConnStr);
                    CommIDs.Value = LoginCommID;

                }
            }
        }
    }
}

/*
 * Prepares the letter list page on the first request. It fills the letter type list from the
 * LetterType dictionary and sets the community id and organ code. Each comes from the request, or
 * from the login's own value when absent or empty.
 */
using System;
using Libraries;


namespace M_Main.InformationManage
{
    public partial class LettersInfo : BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                AppGlobal.FillDictionary3(ref LetterType, true, "LetterType", LoginSQLConnStr);
                if (Request["CommId"] != null && Request["CommId"] != "")
                {
                    CommIds.Value = Request["CommId"];
                }
                else
                {
                    CommIds.Value = LoginCommID.ToString();
                }
                if (Request["OrganCode"] != null && Request["OrganCode"] != "")
                {
                    OrganCode.Value = Request["OrganCode"];
                }
                else
                {
                    OrganCode.Value = LoginOrganCode.ToString();
                }
            }
        }
    }
}

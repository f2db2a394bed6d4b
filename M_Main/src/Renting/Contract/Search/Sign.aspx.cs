/*
 * On first load, fills the visible and hidden community fields with the login community ID and the
 * name returned by GetCommName. DutyDepCode, DutyUserCode, AuditStatus, ContractChangeType and
 * IsRentOut are not assigned. Postbacks leave every field as posted.
 */
namespace M_Main.Renting.Contract.Search
{
    using System;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;

    public class Sign : Libraries.BasePage
    {
        protected HtmlInputText CommName;
        protected HtmlInputHidden CommID;
        protected HtmlInputHidden DutyDepCode;
        protected HtmlInputHidden DutyUserCode;
        protected HtmlInputText AuditStatus;
        protected HtmlInputText ContractChangeType;
        protected HtmlInputText IsRentOut;
        protected HtmlInputHidden HidCommID;
        protected HtmlInputHidden HidCommName;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.IsPostBack)
            {
                this.CommName.Value = AppGlobal.GetCommName(AppGlobal.StrToInt(base.LoginCommID), base.LoginSQLConnStr);
                this.CommID.Value = base.LoginCommID;
                this.HidCommID.Value = base.LoginCommID;
                this.HidCommName.Value = AppGlobal.GetCommName(AppGlobal.StrToInt(base.LoginCommID), base.LoginSQLConnStr);
            }
        }
    }
}

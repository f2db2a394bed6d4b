/*
 * On first load, sets CommName, CommID and their hidden copies from the login community, looking
 * the name up twice through GetCommName. AuditStatus is not assigned, and postbacks keep the
 * posted values.
 */
namespace M_Main.Renting.Contract.Search
{
    using System;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;


    public class Royalty : Libraries.BasePage
    {
        protected HtmlInputText CommName;
        protected HtmlInputHidden CommID;
        protected HtmlInputText AuditStatus;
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

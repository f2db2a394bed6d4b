/*
 * On first load only, fills the update fields with the signed-in user's code and name from
 * BasePage and the current server time as yyyy-MM-dd HH:mm:ss; postbacks keep the posted values.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using DBComTables;
using Libraries;
using BusinessRule;

namespace M_Main.Renting.Contract.Register
{
    public partial class Update : BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                //获取登录人信息
                UpdateUserId.Value = LoginUserCode;
                UpdateUserName.Value = LoginUserName;
                UpdateTime.Value = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            }
        }
    }
}

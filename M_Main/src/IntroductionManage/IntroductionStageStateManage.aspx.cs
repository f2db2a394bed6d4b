/*
 * On first load, pre-fills the hidden entry user and entry time with the login name and the
 * current server time, and fills the CommState dropdown from the IntroductionCommState dictionary.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace M_Main.IntroductionManage
{
    public partial class IntroductionStageStateManage : Libraries.BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                //初始录入人、录入日期
                UserName.Value = LoginUserName;
                FoundDate.Value = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

                AppGlobal.FillDictionary_CommState(ref CommState,  "IntroductionCommState", LoginSQLConnStr);
            }
        }


    }
}

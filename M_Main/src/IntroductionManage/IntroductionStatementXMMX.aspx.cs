/*
 * On first load, puts the RegionName request value, if one is sent, into the hidden RegionName
 * field. The class inherits Page rather than BasePage, so no login values are available.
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
    public partial class IntroductionStatementXMMX : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                //初始化 区域名称
                if (Request["RegionName"] != null) { RegionName.Value = Request["RegionName"].ToString(); }
            }
        }
    }
}

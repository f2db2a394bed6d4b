/*
 * Prepares the filter form for the operating ageing report. On every request, postbacks included,
 * it fills the community fields from the login community and resets the default fee dates.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using Libraries;
using BusinessRule;
using ELBELIA.Model;
using ELBELIA.BLL;
using Common;
using ELBELIA.DBUtility;

namespace M_Main.StatisReport
{
    /// <summary>
    /// 运营账龄报表
    /// </summary>
    public partial class OperateAgeingReport : BasePage
    {
        #region 页面加载事件 +protected void Page_Load(object sender, EventArgs e)
        /// <summary>
        /// 页面加载事件
        /// </summary> 
        protected void Page_Load(object sender, EventArgs e)
        {
            // With a positive login community, its name and id prefill the fields. Otherwise
            // hCommID gets StrToInt's result as text.
            if (AppGlobal.StrToInt(LoginCommID.ToString()) > 0)
            {
                CommNames.Value = AppGlobal.GetCommName(AppGlobal.StrToInt(LoginCommID), LoginSQLConnStr);
                CommIDs.Value = LoginCommID.ToString();
                hCommID.Value = LoginCommID.ToString();
            }
            else
            {
                hCommID.Value = AppGlobal.StrToInt(LoginCommID).ToString();
            }
            // For the current year Y, the cut-off is Y-12-31. The fee range runs from Y-1 January
            // 1 to Y-1 December 31, built through CheckDate and formatted yyyy-MM-dd.
            FeesCutDate.Value = DateTime.Now.Year.ToString() + "-12-31";
            FeesStartDate.Value = AppGlobal.CheckDate(DateTime.Now.Year - 1, 1, 1).ToString("yyyy-MM-dd");
            FeesEndDate.Value = AppGlobal.CheckDate(DateTime.Now.Year - 1, 12, 31).ToString("yyyy-MM-dd");
        }
        #endregion
    }
}

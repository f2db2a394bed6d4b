/*
 * Sets up the fee billing search form. On the first request only, it fills the entry-date range
 * with the current month; postbacks keep whatever the user typed.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Common;

namespace M_Main.InquiriesNew
{
    /// <summary>
    /// FeesBillingSearch 的摘要说明。
    /// </summary>
    public class FeesBillingSearch : Libraries.BasePage
    {
        protected System.Web.UI.HtmlControls.HtmlForm frmForm;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hiLoginUserCode;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hiIsSQLData;
        protected System.Web.UI.HtmlControls.HtmlInputHidden PageIndex;
        protected System.Web.UI.HtmlControls.HtmlInputText CustName;
        protected System.Web.UI.HtmlControls.HtmlInputHidden CustID;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hiCustName;
        protected System.Web.UI.HtmlControls.HtmlSelect FeesDateType;
        protected System.Web.UI.HtmlControls.HtmlInputText EditBeginDate;
        protected System.Web.UI.HtmlControls.HtmlInputText EditEndDate;

        protected void Page_Load(object sender, System.EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                //查询条件录入日期默认当月的1日到31日
                System.DateTime dtNow = System.DateTime.Now;
                System.DateTime dtBeginDate = AppGlobal.CheckDateTime(dtNow.Year, dtNow.Month, 1, 0, 0, 0);

                // Values use the form yyyy-MM-dd HH:mm:ss, starting on day 1 at 00:00:00.
                EditBeginDate.Value = dtBeginDate.ToString("yyyy-MM-dd HH:mm:ss");

                // Day 31 is passed for every month, so the end date for shorter months depends on
                // AppGlobal.CheckDateTime.
                System.DateTime dtEndDate = AppGlobal.CheckDateTime(dtNow.Year, dtNow.Month, 31, 23, 59, 59);
                EditEndDate.Value = dtEndDate.ToString("yyyy-MM-dd HH:mm:ss");
            }
        }
    }
}

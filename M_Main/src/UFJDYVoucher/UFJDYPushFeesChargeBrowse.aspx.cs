/*
 * On the first request, fills a filter page's two visible date inputs with the start and end of
 * the current month and stores the login's community id in the hidden hCommID. Only these three
 * controls are set in this code. The dates are built through AppGlobal.CheckDateTime from the
 * current year and month and written in the yyyy-MM-dd HH:mm:ss format.
 */
using System;
using System.Web;
using System.Web.Configuration;

using BusinessRule;

namespace M_Main.UFJDYVoucher
{
    /// <summary>
    /// UFJDYPushFeesChargeBrowse 的摘要说明
    /// </summary>
    public class UFJDYPushFeesChargeBrowse : Libraries.BasePage
    {
        protected System.Web.UI.HtmlControls.HtmlForm frmForm;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hCommID;
        protected System.Web.UI.HtmlControls.HtmlInputHidden BeginDate;
        protected System.Web.UI.HtmlControls.HtmlInputHidden EndDate;
        protected System.Web.UI.HtmlControls.HtmlInputHidden VID;
        protected System.Web.UI.HtmlControls.HtmlInputHidden TotalSumAmount;
        protected System.Web.UI.HtmlControls.HtmlInputText EditBeginDate;
        protected System.Web.UI.HtmlControls.HtmlInputText EditEndDate;
        protected System.Web.UI.HtmlControls.HtmlSelect StatType;
        protected System.Web.UI.HtmlControls.HtmlTextArea CostNames;
        protected System.Web.UI.HtmlControls.HtmlInputButton btnCre;
        protected System.Web.UI.HtmlControls.HtmlGenericControl lbBeginDate;
        protected System.Web.UI.HtmlControls.HtmlGenericControl lbEndDate;
        protected System.Web.UI.HtmlControls.HtmlGenericControl lbPushAmount;
        protected System.Web.UI.HtmlControls.HtmlGenericControl lbPushDate;
        protected System.Web.UI.HtmlControls.HtmlInputButton btnOk;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                //取得当月的第一天和最后一天
                DateTime dt = DateTime.Now;

                // Day 1 at 00:00:00, so month 5 yields a value ending in "-05-01 00:00:00".
                DateTime beginDate =AppGlobal. CheckDateTime(dt.Year, dt.Month, 1,0,0,0);
                EditBeginDate.Value = beginDate.ToString("yyyy-MM-dd HH:mm:ss");
                // Day 31 at 23:59:59 is requested for every month. For months shorter than 31
                // days, the value shown depends on what AppGlobal.CheckDateTime returns for a day
                // past their end.
                DateTime endDate = AppGlobal.CheckDateTime(dt.Year, dt.Month, 31, 23, 59, 59);
                EditEndDate.Value = endDate.ToString("yyyy-MM-dd HH:mm:ss");

                // The id is copied as text into the hidden field on the first request only; later
                // postbacks keep the posted value.
                hCommID.Value = LoginCommID.ToString();
            }
        }
    }
}

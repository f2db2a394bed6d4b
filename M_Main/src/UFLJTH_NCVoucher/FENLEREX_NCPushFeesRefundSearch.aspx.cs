/*
 * On first load, fills the refund push search range with the first of last month at 00:00:00
 * through day 31 of the current month at 23:59:59.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace M_Main.UFLJTH_NCVoucher
{
    public class FENLEREX_NCPushFeesRefundSearch : Libraries.BasePage
    {
        protected HtmlForm frmForm;
        protected HtmlInputHidden IsRefer;
        protected HtmlInputText EditBeginDate;
        protected HtmlInputText EditEndDate;
        protected HtmlSelect PushSetType;
        protected HtmlSelect ResultCode;
        /// <summary>
        /// 页面加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.Page.IsPostBack)
            {
                // AddMonths(-1) only supplies the year and month, and the day is then forced to 1.
                // In January, for example, the range starts on the first of the previous December.
                DateTime curDate = System.DateTime.Now.AddMonths(-1);
                DateTime beginTime = AppGlobal.CheckDateTime(curDate.Year, curDate.Month, 1, 0, 0, 0);
                this.EditBeginDate.Value = beginTime.ToString("yyyy-MM-dd HH:mm:ss");
                curDate = System.DateTime.Now;
                // Day 31 is passed for every month. What shorter months receive depends on
                // AppGlobal.CheckDateTime.
                DateTime endTime = AppGlobal.CheckDateTime(curDate.Year, curDate.Month, 31, 23, 59, 59);
                this.EditEndDate.Value = endTime.ToString("yyyy-MM-dd HH:mm:ss");
            }
        }
    }
}

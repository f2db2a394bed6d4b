/*
 * Sets the date range on the charge push browse page. On first load the range defaults to the
 * first of yesterday's month through yesterday at 23:59:59. LoadLastPushDate then replaces the
 * start with the last push time stored for the login organisation and CommID.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using BusinessRule;

namespace M_Main.UFLJTH_NCVoucher
{
    public class FENLEREX_NCPushFeesChargeBrowse : Libraries.BasePage
    {
        protected HtmlForm frmForm;
        protected HtmlInputHidden BatchCode;
        protected HtmlInputHidden IsRefer;
        protected HtmlInputText EditBeginDate;
        protected HtmlInputText EditEndDate;
        protected HtmlInputButton btnCre;
        protected HtmlInputButton btnOk;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // Basing the range on yesterday means that on the first day of a month the default
                // range covers the whole previous month.
                DateTime curDate = System.DateTime.Now.AddDays(-1);
                DateTime beginTime = AppGlobal.CheckDateTime(curDate.Year, curDate.Month, 1, 0, 0, 0);
                this.EditBeginDate.Value = beginTime.ToString("yyyy-MM-dd HH:mm:ss");
                DateTime endTime = AppGlobal.CheckDateTime(curDate.Year, curDate.Month, curDate.Day, 23, 59, 59);
                this.EditEndDate.Value = endTime.ToString("yyyy-MM-dd HH:mm:ss");
                LoadLastPushDate();
            }
        }

        #region 推送及过账过滤
        /// <summary>     
        /// 推送及过账过滤最后推送时间
        /// </summary>
        private void LoadLastPushDate()
        {
            //获取代码       
            string strOrganCode = LoginOrganCode;
            //类型ID
            int iCommID = AppGlobal.StrToInt(LoginCommID);
            //主入库代码
            int iInOutType = 2;
            //截止日期
            string strEndDate = this.EditEndDate.Value;

            //调用方法
            VelneRo rule = new VelneRo(this.ContionString_Burst_Charge_Main);
            // This lookup uses the ContionString_Burst_Charge_Main connection rather than the
            // login connection, and fixes the in/out type at 2.
            string lastDate = rule.FENLEREX_NCVoucher_PushHead_LastPushDate(strOrganCode, iCommID, iInOutType);

            //转换类型
            DateTime dt = AppGlobal.StrToDate(lastDate);

            //赋值开始日期
            this.EditBeginDate.Value = dt.ToString("yyyy-MM-dd HH:mm:ss");

            // If the last push is later than the default end, for example a push made earlier
            // today, the end is moved to one minute before now.
            if (AppGlobal.StrToDate(this.EditEndDate.Value) < dt)
            {
                this.EditEndDate.Value = DateTime.Now.AddMinutes(-1).ToString("yyyy-MM-dd HH:mm:ss");
            }
        }
        #endregion
    }
}

/*
 * Prepares a statistics filter page on the first request. It fills the reserve-date and
 * incident-date ranges for the current month. When the login has a community, it also presets the
 * community selection to that community. On postbacks, the values the user entered are kept.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace M_Main.TorroTix
{
    public class IncidentNewCorpStatistics_FenLei : Libraries.BasePage
    {
        protected HtmlInputHidden CommIDs;
        protected HtmlInputHidden OrganCode;
        protected HtmlInputHidden hiCommNames;
        protected HtmlInputHidden Hidden1;
        protected HtmlInputHidden HChargeMode;
        protected HtmlInputHidden CorpTypeID;
        protected HtmlInputHidden hCommID;
        protected HtmlTextArea CommNames;
        protected HtmlSelect IsTousu;
        protected HtmlInputText BeginIncidentDate;
        protected HtmlInputText EndIncidentDate;
        protected HtmlInputText BeginReserveDate;
        protected HtmlInputText EndReserveDate;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                disDate();

                //维护公司
                if (AppGlobal.StrToInt(LoginCommID) > 0)
                {
                    //后台默认把维护公司写死 
                    this.hCommID.Value = LoginCommID.ToString();
                    // The community name is looked up with the login connection string, while
                    // hCommID and CommIDs both get the raw LoginCommID.
                    this.CommNames.Value = AppGlobal.GetCommName(AppGlobal.StrToInt(LoginCommID), LoginSQLConnStr);
                    this.CommIDs.Value = LoginCommID;
                }
              
            }

        }
  
  

        /// <summary>
        /// 初始化日期显示
        /// </summary>
        private void disDate()
        {
            // Begin values use day 1 with a fixed 00:00:00 time. End values ask
            // AppGlobal.CheckDate for day 31 with 23:59:59, so each range covers the current month
            // as that helper resolves the day. DateTime.Now is read separately for each field.
            DateTime starttime = System.DateTime.Now;
            this.BeginReserveDate.Value = AppGlobal.CheckDate(starttime.Year, starttime.Month, 1).ToString("yyyy-MM-dd 00:00:00");

            DateTime endtime = System.DateTime.Now;
            this.EndReserveDate.Value = AppGlobal.CheckDate(endtime.Year, endtime.Month, 31).ToString("yyyy-MM-dd 23:59:59");

            DateTime starttime1 = System.DateTime.Now;
            this.BeginIncidentDate.Value = AppGlobal.CheckDate(starttime1.Year, starttime1.Month, 1).ToString("yyyy-MM-dd 00:00:00");

            DateTime endtime1 = System.DateTime.Now;
            this.EndIncidentDate.Value = AppGlobal.CheckDate(endtime1.Year, endtime1.Month, 31).ToString("yyyy-MM-dd 23:59:59");
        }
    }
}

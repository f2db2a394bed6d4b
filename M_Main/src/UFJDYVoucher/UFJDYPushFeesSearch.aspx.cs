/*
 * Search page code-behind that, on first load only, prefills the date range from the first moment
 * of last month to the last second of the current month; postbacks keep whatever the user entered.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using BusinessRule;
using DBComTables;
using System.DirectoryServices;
using DBComTables.Sys;
using DBComTables.House;
using Newtonsoft.Json;
using DBComTables.Charges;
using ReportSuper;

namespace M_Main.UFJDYVoucher
{
	/// <summary>
	/// 搜索页
	/// </summary>
    public class UFJDYPushFeesSearch : Libraries.BasePage
	{
        protected System.Web.UI.HtmlControls.HtmlForm frmForm;
        protected System.Web.UI.HtmlControls.HtmlInputText EditBeginDate;
        protected System.Web.UI.HtmlControls.HtmlInputText EditEndDate;
        protected System.Web.UI.HtmlControls.HtmlSelect StatType;
        protected System.Web.UI.HtmlControls.HtmlSelect ResultCode;
        protected System.Web.UI.HtmlControls.HtmlSelect IsDel;
		
		protected void Page_Load(object sender, EventArgs e)
		{
            if (!this.Page.IsPostBack)
            {
                // The year comes from the shifted date, so in January the start is 1 December of
                // the previous year at 00:00:00.
                DateTime dtmLast = DateTime.Now.AddMonths(-1);
                DateTime dtmBegin = AppGlobal.CheckDateTime(dtmLast.Year, dtmLast.Month, 1, 0, 0, 0);
                EditBeginDate.Value = dtmBegin.ToString("yyyy-MM-dd HH:mm:ss");
                
                dtmLast = DateTime.Now;
                // Day 31 is passed for every month; how shorter months such as April end up on
                // their last day rests on AppGlobal.CheckDateTime.
                DateTime dtmEnd = AppGlobal.CheckDateTime(dtmLast.Year, dtmLast.Month, 31, 23, 59, 59);
                EditEndDate.Value = dtmEnd.ToString("yyyy-MM-dd HH:mm:ss");
            }
		}
	}
}

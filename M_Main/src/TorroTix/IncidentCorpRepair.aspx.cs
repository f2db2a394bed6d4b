/*
 * Sets the default filters for a company repair incident search page on its first request. It
 * fills the incident class list and presets the incident, reserve and close date ranges for the
 * current month. If the logged-in community ID is positive, it also selects that community.
 */
using Aspose.Cells;
using M_Main;
using Model;
using Newtonsoft.Json;
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace M_Main.TorroTix
{
    public partial class IncidentCorpRepair : Libraries.BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                AppGlobal.FillSelIncidentClass(ref SelClass, false);
                disDate();
                // With no positive community ID, hCommID, CommNames and CommIDs keep their markup
                // defaults.
                if (AppGlobal.StrToInt(LoginCommID) > 0)
                {
                    hCommID.Value = LoginCommID.ToString();
                    CommNames.Value = AppGlobal.GetCommName(AppGlobal.StrToInt(LoginCommID), LoginSQLConnStr);
                    CommIDs.Value = LoginCommID;
                }

            }
        }


        private void disDate()
        { 
            DateTime now = DateTime.Now;
            // Each range starts at 00:00:00 on the date CheckDate returns for day 1. It ends at
            // 23:59:59 on the date CheckDate returns for day 31 of the same month.
            BeginReserveDate.Value = AppGlobal.CheckDate(now.Year, now.Month, 1).ToString("yyyy-MM-dd 00:00:00");
            now = DateTime.Now;
            EndReserveDate.Value = AppGlobal.CheckDate(now.Year, now.Month, 31).ToString("yyyy-MM-dd 23:59:59");
            now = DateTime.Now;
            BeginIncidentDate.Value = AppGlobal.CheckDate(now.Year, now.Month, 1).ToString("yyyy-MM-dd 00:00:00");
            now = DateTime.Now;
            EndIncidentDate.Value = AppGlobal.CheckDate(now.Year, now.Month, 31).ToString("yyyy-MM-dd 23:59:59");
            BeginCloseTime.Value = AppGlobal.CheckDate(now.Year, now.Month, 1).ToString("yyyy-MM-dd 00:00:00");
            EndCloseTime.Value = AppGlobal.CheckDate(now.Year, now.Month, 31).ToString("yyyy-MM-dd 23:59:59");
          
        }
    }
}

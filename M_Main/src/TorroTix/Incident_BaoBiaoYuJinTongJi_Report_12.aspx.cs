/*
 * Prepares a report filter form on the first request. It sets month-based default ranges for the
 * reserve and incident dates and, for a user tied to a community, prefills the community fields.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using ELBELIA.DBUtility;
namespace M_Main.TorroTix
{
    public partial class Incident_BaoBiaoYuJinTongJi_Report_12 : Libraries.BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                disDate();
                // Only a login community that converts to a positive integer prefills the ID and
                // name fields; otherwise they stay empty for the user to choose.
                if (AppGlobal.StrToInt(LoginCommID) > 0)
                {
                    this.hCommID.Value = LoginCommID.ToString();
                    this.CommNames.Value = AppGlobal.GetCommName(AppGlobal.StrToInt(LoginCommID), LoginSQLConnStr);
                    this.CommIDs.Value = LoginCommID;
                }
            }
        }
        /// <summary>
        /// Start dates use day 1 and end dates use day 31 through AppGlobal.CheckDate. The 00:00:00
        /// and 23:59:59 times come from the literal format text, not from the dates.
        /// </summary>
        private void disDate()
        {
            DateTime T = DateTime.Now;
            BeginReserveDate.Value = AppGlobal.CheckDate(T.Year, T.Month, 1).ToString("yyyy-MM-dd 00:00:00");
            T = DateTime.Now;
            EndReserveDate.Value = AppGlobal.CheckDate(T.Year, T.Month, 31).ToString("yyyy-MM-dd 23:59:59");

            T = DateTime.Now;
            BeginIncidentDate.Value = AppGlobal.CheckDate(T.Year, T.Month, 1).ToString("yyyy-MM-dd 00:00:00");
            T = DateTime.Now;
            EndIncidentDate.Value = AppGlobal.CheckDate(T.Year, T.Month, 31).ToString("yyyy-MM-dd 23:59:59");
        }

    }
}

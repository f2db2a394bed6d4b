/*
 * On first load, fills the punch-list filters: BegDate and EndDate get a default range for the
 * current month, and DepCode takes the request value when present.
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
using Common;
using Libraries;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

using BusinessRule;

using Model;
using ELBELIA.BLL;

namespace M_Main.SysNew
{
    public partial class EmployeeCardPunchList : BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                disDate();

                if (Request["DepCode"] != null)
                {
                    DepCode.Value = Request["DepCode"].ToString();
                }
            }
        }

        private void disDate()
        {
            DateTime dtNow = DateTime.Now;

            DateTime dtFirst = AppGlobal.CheckDate(dtNow.Year, dtNow.Month, 1);

            // The start bound is the first of the month at 00:00:00, written as yyyy-MM-dd
            // HH:mm:ss.
            BegDate.Value = AppGlobal.CheckDateTime(dtNow.Year, dtNow.Month, 1, 0, 0, 0).ToString("yyyy-MM-dd HH:mm:ss");

            dtNow = DateTime.Now;

            DateTime dtLast = AppGlobal.CheckDate(dtNow.Year, dtNow.Month, 31);

            // The end bound is requested as day 31 at 23:59:59 for every month; the value shown is
            // whatever AppGlobal.CheckDateTime returns for those arguments.
            EndDate.Value = AppGlobal.CheckDateTime(dtNow.Year, dtNow.Month, 31, 23, 59, 59).ToString("yyyy-MM-dd HH:mm:ss");
        }
    }
}

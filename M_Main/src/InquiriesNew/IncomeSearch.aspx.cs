/*
 * On first load, pre-fills the income search form: the login community's ID and name when that ID
 * parses to a positive number, the charge-mode dropdown from the ChargeMode dictionary, and a
 * default range covering all of the previous month as dates and as date-times. Postbacks keep the
 * user's entries.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Libraries;

namespace M_Main.InquiriesNew
{
    public partial class IncomeSearch : Libraries.BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                //初始化项目
                int iCommID = AppGlobal.StrToInt(LoginCommID);
                if (iCommID > 0)
                {
                    this.hiCommID.Value = iCommID.ToString();
                    this.CommIDs.Value = iCommID.ToString();
                    this.CommNames.Value = AppGlobal.GetCommName(iCommID, LoginSQLConnStr);
                }
                AppGlobal.FillDictionary2(ref ChargeMode, false, "ChargeMode", true, LoginSQLConnStr);

                //设置默认开始结束时间 
                DateTime theDate = DateTime.Now.AddMonths(-1) ;

                //上月第一天
                DateTime firstDay = AppGlobal.CheckDate(theDate.Year, theDate.Month, 1);
                this.EditBeginDate.Value = firstDay.ToString("yyyy-MM-dd");
                this.ChargeBeginDate.Value = AppGlobal.CheckDateTime(theDate.Year, theDate.Month, 1, 0, 0, 0).ToString("yyyy-MM-dd HH:mm:ss");

                // This is taken from the clock again, so it matches the earlier value unless the
                // month rolls over between the two reads. The year also comes from this value, so
                // in January the range falls in December of the prior year.
                theDate = DateTime.Now.AddMonths(-1);
                //31日的指定为末日
                DateTime lastDay = AppGlobal.CheckDate(theDate.Year, theDate.Month, 31);
                this.EditEndDate.Value = lastDay.ToString("yyyy-MM-dd");
                this.ChargeEndDate.Value = AppGlobal.CheckDateTime(theDate.Year, theDate.Month, 31, 23, 59, 59).ToString("yyyy-MM-dd HH:mm:ss");
            }
        }
    }
}

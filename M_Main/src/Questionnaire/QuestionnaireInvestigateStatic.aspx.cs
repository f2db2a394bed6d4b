/*
 * On the first request, fixes the community fields to the login community for organ codes other
 * than "01", and presets the date range to the current calendar month.
 */
using System;
using Common;

namespace M_Main.Questionnaire
{
    public partial class QuestionnaireInvestigateStatic : Libraries.BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                if (this.LoginOrganCode != "01")
                {
                    this.CommNames.Value = AppGlobal.GetCommName(AppGlobal.StrToInt(this.LoginCommID), this.LoginSQLConnStr);//获取社区名称
                    this.CommIDs.Value = this.LoginCommID;
                    this.CommNames.Disabled = true;
                }

                // AddDays(1 - Day) moves to day 1 of this month and .Date drops the time, giving
                // 00:00:00 on the first.
                this.QPStarTime.Value = DateTime.Now.AddDays(1 - DateTime.Now.Day).Date.ToString("yyyy-MM-dd HH:mm:ss");

                // One month after the first, minus one second, is 23:59:59 on the month's last
                // day, whatever its length.
                this.QPEndTime.Value = DateTime.Now.AddDays(1 - DateTime.Now.Day).Date.AddMonths(1).AddSeconds(-1).ToString("yyyy-MM-dd HH:mm:ss");
            }
        }
    }
}

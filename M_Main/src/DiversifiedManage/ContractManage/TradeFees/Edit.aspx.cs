/*
 * Prepares the trade-fee edit form on the first request. It loads the allowed charge modes as JSON
 * into a hidden field for the client script, leaving out four modes named in the query. For an
 * insert it also presets the fee date, the charge time and the logged-in user as payee. Any other
 * OpType keeps the markup defaults.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using Common;
using Libraries;
using System.Data;
using ELBELIA.DBUtility;

namespace M_Main.DiversifiedManage.ContractManage.TradeFees
{
    public class Edit : BasePage
    {
        protected HtmlInputText OrganName;
        protected HtmlInputHidden OrganCode;
        protected HtmlInputText FeesDate;
        protected HtmlInputText ChargeAmount;
        protected HtmlInputText ChargeDate;
        protected HtmlInputText ChargeUserName;
        protected HtmlInputHidden ChargeUserCode;
        protected HtmlInputText ChargeModel;
        protected HtmlInputHidden ChargeModelData;
        protected HtmlInputText Remark;

        /// <summary>
        /// 页面加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.Page.IsPostBack)
            {
                // ID and Name are both the dictionary name, so the value the client stores for a
                // choice is the mode name itself.
                string sqlchaM = @"SELECT DictionaryName AS ID,DictionaryName AS Name FROM Tb_Dictionary_ChargeMode WHERE (DictionaryName <> '自助缴费' and DictionaryName <> '网络预交' and DictionaryName <> '凤凰会APP'  and DictionaryName <> '凤凰会物业券' ) ";
                DataTable dtchaM = new DbHelperSQLP(LoginSQLConnStr).Query(sqlchaM.ToString()).Tables[0];
                // An empty result still yields "[]", so the client always gets a JSON array.
                if (dtchaM.Rows.Count > 0)
                {
                    this.ChargeModelData.Value = global::Common.UtilsExtension.ToJson(dtchaM);
                }
                else
                {
                    this.ChargeModelData.Value = "[]";
                }



                if (Request["OpType"] != null)
                {
                    if (Request["OpType"].ToString() == "insert")
                    {
                        // Subtracting Day-1 days moves back to the 1st of the current month. On
                        // the 17th, AddDays(-16) lands on day 1, and .Date drops the time part.
                        FeesDate.Value = DateTime.Now.AddDays(1 - DateTime.Now.Day).Date.ToString("yyyy-MM-dd");/*费用时间默认当前月1号*/

                        // HH uses the 24-hour clock, so the default charge time carries no AM/PM
                        // ambiguity.
                        ChargeDate.Value = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");/*收款日期默认当前时间*/
                        ChargeUserCode.Value = LoginUserCode; /*收款人编号*/
                        ChargeUserName.Value = LoginUserName;/*收款人*/
                    }

                }


            }

        }
    }
}

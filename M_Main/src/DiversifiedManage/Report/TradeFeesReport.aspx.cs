using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Data;
using ELBELIA.DBUtility;
using BusinessRule;
using System.Data.SqlClient;
using DBComTables.Sys;
using Common;

namespace M_Main.DiversifiedManage.Report
{
    public partial class TradeFeesReport : Libraries.BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // On first load only: fill the charge-mode list, set the login project, and default
            // both date ranges to last month, from day 1 to day 31 as passed to CheckDate.
            if (!IsPostBack)
            {
                #region 缴费方式下拉列表
                // These charge modes are left out of the pick list. ID and Name both carry
                // DictionaryName, so the chosen value is the name itself.
                string str_Pay = @"SELECT DictionaryName AS ID,DictionaryName AS Name FROM Tb_Dictionary_ChargeMode WHERE (DictionaryName <> '自助缴费' and DictionaryName <> '网络预交' and DictionaryName <> '凤凰会APP'  and DictionaryName <> '凤凰会物业券' ) ";
                DataTable dt_Pay = new DbHelperSQLP(LoginSQLConnStr).Query(str_Pay.ToString()).Tables[0];
                // When no mode matches, "[]" is still written, so the page always receives a JSON
                // array.
                if (dt_Pay.Rows.Count > 0)
                {
                    this.ChargeModelData.Value = dt_Pay.ToJson();
                }
                else
                {
                    this.ChargeModelData.Value = "[]";
                }
                #endregion
                this.CommName.Value = AppGlobal.GetCommName(AppGlobal.StrToInt(this.LoginCommID), this.LoginSQLConnStr);
                this.CommID.Value = LoginCommID;

                // The hidden pair carries the same login project as the visible CommName/CommID
                // pair.
                this.HidCommID.Value = LoginCommID;
                this.HidCommName.Value = AppGlobal.GetCommName(AppGlobal.StrToInt(LoginCommID), LoginSQLConnStr);
                //系统时间
                DateTime curTime = System.DateTime.Now.AddMonths(-1);
                //制定日期
                DateTime stratCreDay = AppGlobal.CheckDate(curTime.Year, curTime.Month, 1);

                //时间拼接
                this.StartFeesDate.Value = stratCreDay.ToString("yyyy-MM-dd 00:00:00");
                //时间拼接
                StartChargeDate.Value = AppGlobal.CheckDateTime(curTime.Year, curTime.Month, 1, 0, 0, 0).ToString("yyyy-MM-dd HH:mm:ss");

                //以开始日期为依据
                curTime = System.DateTime.Now.AddMonths(-1);
                //制定日
                DateTime stratDay = AppGlobal.CheckDate(curTime.Year, curTime.Month, 31);
                //时间拼接
                this.EndFeesDate.Value = stratDay.ToString("yyyy-MM-dd 00:00:00");
                //时间拼接
                EndChargeDate.Value = AppGlobal.CheckDateTime(curTime.Year, curTime.Month, 31, 23, 59, 59).ToString("yyyy-MM-dd HH:mm:ss");
            }
        }


        #region 参数声明
        //项目
        protected HtmlInputText CommName;
        protected HtmlInputHidden CommID;

        //费用科目名称
        protected HtmlInputText CorpCostNames;
        //费用科目编码
        protected HtmlInputHidden CorpCostIDs;

        //费项创建周期开始日期
        protected HtmlInputText StartFeesDate;
        //费项创建周期结束日期
        protected HtmlInputText EndFeesDate;

        //收款周期开始日期
        protected HtmlInputText StartChargeDate;
        //收款周期结束日期
        protected HtmlInputText EndChargeDate;

        //房屋名称
        protected HtmlInputText BuildNames;
        //房屋编码
        protected HtmlInputHidden BuildSNums;

        //缴费方式
        protected HtmlInputText ChargeModel;
        /// <summary>
        /// Holds the JSON built from the charge-mode query in Page_Load.
        /// </summary>
        protected HtmlInputHidden ChargeModelData;


        #endregion


        protected HtmlInputHidden HidCommID;
        protected HtmlInputHidden HidCommName;


    }
}

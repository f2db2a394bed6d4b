/*
 * Code-behind for the form that adds or edits one charge-mode setting. On first load Page_Load
 * reads the operation and ConfigID from the request and fills the ListChargeMode select from the
 * ChargeMode dictionary. It then calls InitData, which loads the stored record only for update.
 * The stored charge mode is matched against the select by its display text. Charge-mode name and
 * bank account each keep a visible box, a hidden code and a hidden copy of the name.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using BusinessRule;
using DBComTables;
using DBComTables.Sys;

namespace M_Main.UFJDYVoucher
{
    public class UFJDYConfigSetChargeModeManage : Libraries.BasePage
	{
        protected System.Web.UI.HtmlControls.HtmlForm frmForm;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hiOPType;
        protected System.Web.UI.HtmlControls.HtmlInputHidden ConfigID;
        protected System.Web.UI.HtmlControls.HtmlInputHidden ChargeMode;
        protected System.Web.UI.HtmlControls.HtmlSelect ListChargeMode;
        protected System.Web.UI.HtmlControls.HtmlInputText ChargeModeName;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hiChargeModeName;
        protected System.Web.UI.HtmlControls.HtmlInputHidden ChargeModeCode;
        protected System.Web.UI.HtmlControls.HtmlInputText BankAccountName;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hiBankAccountName;
        protected System.Web.UI.HtmlControls.HtmlInputHidden BankAccountCode;
        protected System.Web.UI.HtmlControls.HtmlInputButton btnClearBankAccount;

		protected void Page_Load(object sender, EventArgs e)
		{
            if (!IsPostBack)
            {
                this.hiOPType.Value = "Insert";
                if (Request["OPType"] != null)
                {
                    hiOPType.Value = Request["OPType"].ToString();
                }
                if (Request["ConfigID"] != null)
                {
                    this.ConfigID.Value = Request["ConfigID"].ToString();
                }
                //往Select控件中添加Items
                AppGlobal.FillDictionary(ref this.ListChargeMode, false, "ChargeMode", LoginSQLConnStr);
                // InitData runs after the list is filled because InitRecord looks up the stored
                // charge mode among its items.
                this.InitData(this.ConfigID.Value, hiOPType.Value.ToString());
            }

		}

        #region 初始化
        /// <summary>
        /// 初始化
        /// </summary>
        private void InitData(string strConfigID, string strOPType)
        {
            // Case-insensitive; any value other than update leaves the form blank.
            switch (strOPType.ToLower())
            {
                case "insert":
                    break;
                case "update":
                    this.InitRecord(strConfigID);
                    break;
            }
        }
        /// <summary>
        /// 编辑记录
        /// </summary>
        private void InitRecord(string strConfigID)
        {
            // ConfigID enters the filter only as the number from StrToLong.
            string strWhere = " and ConfigID = " + AppGlobal.StrToLong(strConfigID).ToString() + " ";
            VelneRo tRule = new VelneRo(LoginSQLConnStr);
            System.Data.DataTable table = tRule.UFJDYVoucher_ConfigChargeMode_Filter(strWhere);
            if (table.Rows.Count > 0)
            {
                DataRow row = table.Rows[0];
                this.ConfigID.Value = row["ConfigID"].ToString();

                // The record stores the mode's text, so the item is found by Text; the select
                // takes that item's Value and the hidden ChargeMode field keeps the text. If no
                // item has that text, both keep their initial values.
                string strChargeMode = row["ChargeMode"].ToString();
                //收款方式
                if (ListChargeMode.Items.FindByText(strChargeMode) != null)
                {
                    ListChargeMode.Value = ListChargeMode.Items.FindByText(strChargeMode).Value;
                    ChargeMode.Value = ListChargeMode.Items.FindByText(strChargeMode).Text.ToString();
                }
                // The remaining fields are copied as stored, whether or not the mode matched.
                ChargeModeCode.Value = row["ChargeModeCode"].ToString();
                ChargeModeName.Value = row["ChargeModeName"].ToString();
                hiChargeModeName.Value = row["ChargeModeName"].ToString();

                BankAccountCode.Value = row["BankAccountCode"].ToString();
                BankAccountName.Value = row["BankAccountName"].ToString();
                hiBankAccountName.Value = row["BankAccountName"].ToString();
            }
            table.Dispose();
        }
		#endregion
	}
}

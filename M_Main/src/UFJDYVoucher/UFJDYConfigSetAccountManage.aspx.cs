/*
 * Code-behind for the form that adds or edits one account setting. On first load Page_Load reads
 * the operation and ConfigID from the request. It fills the OrganCode list through a filter on
 * codes starting with the login organisation code and preselects the login organisation. It also
 * prefills the community fields from the login project. Only then does InitData run, so for update
 * the stored record overwrites those defaults. Community and account each have a visible name box,
 * a hidden code or ID and a hidden copy of the name.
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
    public class UFJDYConfigSetAccountManage : Libraries.BasePage
	{
        protected System.Web.UI.HtmlControls.HtmlForm frmForm;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hiOPType;
        protected System.Web.UI.HtmlControls.HtmlInputHidden ConfigID;
        protected System.Web.UI.WebControls.DropDownList OrganCode;
        protected System.Web.UI.HtmlControls.HtmlInputText CommName;
        protected System.Web.UI.HtmlControls.HtmlInputHidden CommID;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hiCommName;
        protected System.Web.UI.HtmlControls.HtmlInputButton btnClearComm;
        protected System.Web.UI.HtmlControls.HtmlInputText AccountName;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hiAccountName;
        protected System.Web.UI.HtmlControls.HtmlInputHidden AccountCode;
        protected System.Web.UI.HtmlControls.HtmlInputButton btnClearAccount;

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
                // Prefix match: a login code of 01 keeps 01 and 0102 but not 02; quotes in the
                // code are doubled inside the literal.
                string strWhere = " and OrganCode like '" + (LoginOrganCode ?? "").Replace("'", "''") + "%' ";
                //所属经营公司
                AppGlobal.FillOrganCode(ref OrganCode, false, strWhere, LoginSQLConnStr);
                string strOrganCode = LoginOrganCode;
                // The login organisation is selected only if the list contains it, since setting
                // SelectedValue to a value that is not listed throws.
                if (OrganCode.Items.FindByValue(strOrganCode) != null)
                {
                    OrganCode.SelectedValue = strOrganCode;
                }
                
                string strProjectID = LoginProjectID;

                TbHSPRCommunity communityData = new TbHSPRCommunity();
                // LoginProjectID must be numeric for Convert.ToInt32, and a community with that
                // CommID must exist, since Rows[0] is read without a count check.
                communityData.SQLEx = " and CommID = " + Convert.ToInt32(LoginProjectID) + "";
                DataTable tableComm = new VelneRo(LoginSQLConnStr).HSPR_Community_Base_Filter(ref communityData);
                string strProjectName = tableComm.Rows[0]["CommName"].ToString();

                this.CommID.Value = strProjectID;
                this.CommName.Value = strProjectName;
                this.hiCommName.Value = strProjectName;
                this.InitData(this.ConfigID.Value, hiOPType.Value.ToString());
            }

		}

        #region 初始化
        /// <summary>
        /// 初始化
        /// </summary>
        private void InitData(string strConfigID, string strOPType)
        {
            // Case-insensitive; only update loads a record, and any other value keeps the defaults
            // set in Page_Load.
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
            // Only the numeric result of StrToLong enters the filter.
            string strWhere = " and ConfigID = " + AppGlobal.StrToLong(strConfigID).ToString() + " ";
            VelneRo tRule = new VelneRo(LoginSQLConnStr);
            System.Data.DataTable table = tRule.UFJDYVoucher_ConfigAccount_Filter(strWhere);
            if (table.Rows.Count > 0)
            {
                DataRow row = table.Rows[0];
                this.ConfigID.Value = row["ConfigID"].ToString();

                string strProjectCode = row["OrganCode"].ToString();
                // The stored organisation replaces the default only if the list contains it;
                // otherwise the login organisation stays selected.
                if (OrganCode.Items.FindByValue(strProjectCode) != null)
                {
                    OrganCode.SelectedValue = strProjectCode;
                }

                CommID.Value = row["CommID"].ToString();
                CommName.Value = row["CommName"].ToString();
                hiCommName.Value = row["CommName"].ToString();

                AccountCode.Value = row["AccountCode"].ToString();
                AccountName.Value = row["AccountName"].ToString();
                hiAccountName.Value = row["AccountName"].ToString();
            }
            table.Dispose();
        }
		#endregion
	}
}

/*
 * Prepares the edit form for an organization refund configuration on the first request only.
 * Page_Load reads the operation type and ConfigID from the request. It fills the organization
 * drop-down with codes under the login organization and presets the community fields from the
 * login community. InitData then, for an update, lets InitRecord overwrite those defaults with a
 * stored record. The drop-down must be filled before InitRecord runs, because InitRecord selects
 * the record's organization by finding it among the loaded items. Each looked-up name is written
 * twice, to the visible text box and to a matching hidden field.
 */
using System;
using System.Data;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

using BusinessRule;

namespace M_Main.UFLJTH_NCVoucher
{
    public class FENLEREX_NCConfigSetOrganRefundManage : Libraries.BasePage
    {
        #region 控件变量声明
        protected System.Web.UI.HtmlControls.HtmlForm frmForm;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hiOPType;// 操作状态 新增：Insert 更新：update
        protected System.Web.UI.HtmlControls.HtmlInputHidden ConfigID;
        protected System.Web.UI.WebControls.DropDownList OrganCode;
        protected System.Web.UI.HtmlControls.HtmlInputText CommName;
        protected System.Web.UI.HtmlControls.HtmlInputHidden CommID;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hiCommName;
        protected System.Web.UI.HtmlControls.HtmlInputText AccountBodyName;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hiAccountBodyName;
        protected System.Web.UI.HtmlControls.HtmlInputHidden AccountBodyMID;
        protected System.Web.UI.HtmlControls.HtmlInputText ActuallyBodyName;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hiActuallyBodyName;
        protected System.Web.UI.HtmlControls.HtmlInputHidden ActuallyBodyMID;
        protected System.Web.UI.HtmlControls.HtmlInputText PayerName;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hiPayerName;
        protected System.Web.UI.HtmlControls.HtmlInputHidden PayerMID;
        protected System.Web.UI.HtmlControls.HtmlInputHidden PayerType;
        protected System.Web.UI.HtmlControls.HtmlInputHidden PayerBank;
        protected System.Web.UI.HtmlControls.HtmlInputHidden PayerCard;
        protected System.Web.UI.HtmlControls.HtmlInputText ProjectItemName;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hiProjectItemName;
        protected System.Web.UI.HtmlControls.HtmlInputHidden ProjectItemCode;
        protected System.Web.UI.HtmlControls.HtmlInputHidden ProjectItemID;
        #endregion

        protected void Page_Load(object sender, EventArgs e)
        {
            // On a postback none of this runs, so the posted field values are left as they are.
            if (!IsPostBack)
            {
                // Insert is the default when the request carries no OPType. Any other text is
                // stored as sent and is compared case-insensitively in InitData.
                hiOPType.Value = "Insert";
                if (Request["OPType"] != null)
                {
                    hiOPType.Value = Request["OPType"].ToString();
                }
                if (Request["ConfigID"] != null)
                {
                    ConfigID.Value = Request["ConfigID"].ToString();
                }
                
                // 根据登陆账号医院加载运营机构下拉框

                string strOrganLimitCode = " and OrganCode like '" + LoginOrganCode + "%' ";
                // The extra clause keeps only codes that begin with the login organization code,
                // so a login code of 01 lists 01, 0101, 0102 and so on.
                AppGlobal.FillOrganCode(ref OrganCode, false, strOrganLimitCode, LoginSQLConnStr);

                string strLoginOrganCode = LoginOrganCode; // 登陆机构编码
                // The login organization is preselected only if it is among the loaded items.
                // Otherwise the drop-down keeps its default selection.
                if (OrganCode.Items.FindByValue(strLoginOrganCode) != null)
                {
                    OrganCode.SelectedValue = strLoginOrganCode;
                }

                // 社区
                string strLoginCommID = LoginCommID;
                DBComTables.Sys.TbHSPRCommunity tbComm = new DBComTables.Sys.TbHSPRCommunity();
                // The login CommID goes through AppGlobal.StrToInt before it is joined into the
                // filter clause.
                tbComm.SQLEx = " and CommID = " + AppGlobal.StrToInt(strLoginCommID).ToString(); ;
                DataTable dtComm = new VelneRo(LoginSQLConnStr).HSPR_Community_Base_Filter(ref tbComm);
                // A login community with no matching row leaves the community name empty.
                string strCommName = dtComm.Rows.Count > 0 ? dtComm.Rows[0]["CommName"].ToString() : "";
                // These community defaults are written before InitData, so an update record found
                // later replaces them.
                CommID.Value = strLoginCommID;
                CommName.Value = strCommName;
                hiCommName.Value = strCommName;

                InitData(ConfigID.Value, hiOPType.Value.ToString());
            }
        }
        /// <summary>
        /// Only "update", in any letter case, loads a record. "insert" and any other value leave
        /// the form as Page_Load set it.
        /// </summary>
        private void InitData(string strConfigID, string strOPType)
        {
            switch (strOPType.ToLower())
            {
                case "update":
                    InitRecord(strConfigID);
                    break;
                case "insert":
                    break;
            }
          
        }

        private void InitRecord(string strConfigID)
        {
            // The ConfigID text goes through AppGlobal.StrToLong before it is concatenated into
            // the filter clause. Only the first returned row is used.
            string strWhereEx = " and ConfigID = " + AppGlobal.StrToLong(strConfigID).ToString()+ " ";
            VelneRo bll = new VelneRo(LoginSQLConnStr);
            DataTable dt = bll.FENLEREX_NCVoucher_ConfigOrganRefund_Filter(strWhereEx);
            // If no row of the login organization matches, the form keeps the insert defaults
            // but the page still runs in update mode.
            if (dt.Rows.Count > 0 && dt.Rows[0]["OrganCode"].ToString().StartsWith(LoginOrganCode ?? "", StringComparison.OrdinalIgnoreCase))
            {
                DataRow dr = dt.Rows[0];
                ConfigID.Value = dr["ConfigID"].ToString();
                string strOrganCode = dr["OrganCode"].ToString();
                // If the stored organization is not in the login-filtered list, the drop-down
                // keeps the selection made in Page_Load while the other fields show the stored
                // record.
                if (OrganCode.Items.FindByValue(strOrganCode) != null)
                {
                    OrganCode.SelectedValue = strOrganCode;
                }
                // Community, account body, actual body, payer and project item each get an ID or
                // code field plus a visible name and a hidden copy of that name. Payer type, bank
                // and card are hidden fields only.
                CommID.Value = dr["CommID"].ToString();
                CommName.Value = dr["CommName"].ToString();
                hiCommName.Value = dr["CommName"].ToString();
                AccountBodyMID.Value = dr["AccountBodyMID"].ToString();
                AccountBodyName.Value = dr["AccountBodyName"].ToString();
                hiAccountBodyName.Value = dr["AccountBodyName"].ToString();
                ActuallyBodyMID.Value = dr["ActuallyBodyMID"].ToString();
                ActuallyBodyName.Value = dr["ActuallyBodyName"].ToString();
                hiActuallyBodyName.Value = dr["ActuallyBodyName"].ToString();
                PayerMID.Value = dr["PayerMID"].ToString();
                PayerName.Value = dr["PayerName"].ToString();
                hiPayerName.Value = dr["PayerName"].ToString();
                PayerType.Value = dr["PayerType"].ToString();
                PayerBank.Value = dr["PayerBank"].ToString();
                PayerCard.Value = dr["PayerCard"].ToString();
                ProjectItemID.Value = dr["ProjectItemID"].ToString();
                ProjectItemCode.Value = dr["ProjectItemCode"].ToString();
                ProjectItemName.Value = dr["ProjectItemName"].ToString();
                hiProjectItemName.Value = dr["ProjectItemName"].ToString();
            }
            // The table is disposed only after every value has been copied out as a string.
            dt.Dispose();
        }
    }
}

/*
 * Prepares an edit form for one organization configuration record that links an organization,
 * community, organization entry, customer files and project. On the first request Page_Load stores
 * the operation type and ConfigID, fills the OrganCode list with organizations under the login
 * organization code, and selects the login code. It also sets the community fields from the login
 * community. InitData then loads the stored row only for an update, overwriting those defaults.
 * InitRecord accepts the row only when its organ code starts with the login organization code, and
 * postbacks skip all of this.
 */
using Aspose.Cells;
using BusinessRule;
using Comm;
using DBComTables.Sys;
using M_Main;
using System;
using System.Data;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace M_Main.UFLJTH_NCVoucher
{
    public class FENLEREX_NCConfigSetOrganizationManage : Libraries.BasePage
    {
        protected HtmlForm frmForm;
        protected HtmlInputHidden hiOPType;
        protected HtmlInputHidden ConfigID;
        protected DropDownList OrganCode;
        protected HtmlInputText CommName;
        protected HtmlInputHidden CommID;
        protected HtmlInputHidden hiCommName;
        protected HtmlInputText OrganizationName;
        protected HtmlInputHidden hiOrganizationName;
        protected HtmlInputHidden OrganizationCode;
        protected HtmlInputHidden OrganizationID;
        protected HtmlInputText CustFilesName;
        protected HtmlInputHidden hiCustFilesName;
        protected HtmlInputHidden CustFilesCode;
        protected HtmlInputHidden CustFilesID;
        protected HtmlInputText ProjectName;
        protected HtmlInputHidden hiProjectName;
        protected HtmlInputHidden ProjectCode;
        protected HtmlInputHidden ProjectID;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                hiOPType.Value = "Insert";  //操作类型为新增Insert,修改Update
                if (Request["OPType"] != null)
                {
                    hiOPType.Value = Request["OPType"].ToString(); //修改记录时 传递修改的 参数
                }
                if (Request["ConfigID"] != null)
                {
                    ConfigID.Value = Request["ConfigID"].ToString();
                }

                #region 根据管控组织赋值
                // This is a prefix match: the login code followed by % selects that organization
                // and every code beginning with it. A null login code becomes empty, and the
                // pattern then matches any code. Quotes are doubled to stay inside the literal.
                string strSQLEx1 = " and OrganCode like '" + (LoginOrganCode ?? "").Replace("'", "''") + "%' ";
                AppGlobal.FillOrganCode(ref OrganCode, false, strSQLEx1, this.LoginSQLConnStr);
                string strOrganCode = LoginOrganCode;
                // The login code is selected only when the filled list contains it; otherwise the
                // list keeps its default selection.
                if (OrganCode.Items.FindByValue(strOrganCode) != null)
                {
                    OrganCode.SelectedValue = strOrganCode;
                }
                #endregion

                #region 从系统取管理的核算主体
                string strCommID = LoginCommID;
                TbHSPRCommunity TbHSPRCommunity = new TbHSPRCommunity();
                // A login community with no matching row leaves the community name empty, and
                // StrToInt turns a non-numeric ID into a number first.
                TbHSPRCommunity.SQLEx = " and CommID = " + AppGlobal.StrToInt(LoginCommID).ToString() ;
                DataTable dtTbHSPRCommunity = new VelneRo(LoginSQLConnStr).HSPR_Community_Base_Filter(ref TbHSPRCommunity);
                string strCommName = dtTbHSPRCommunity.Rows.Count > 0 ? dtTbHSPRCommunity.Rows[0]["CommName"].ToString() : "";
                // CommID holds the login value as given, even when no community row was found and
                // the name is empty.
                CommID.Value = strCommID;
                CommName.Value = strCommName;
                hiCommName.Value = strCommName;
                #endregion

                #region 绑定科目和 创建信息

                // Runs after the defaults above so that a loaded record overwrites them.
                InitData(ConfigID.Value, hiOPType.Value.ToString());  //根据操作类型进行初始化
                #endregion

            }
        }

        #region 初始化操作 =============================================
        private void InitData(string strConfigID, string strOPType)
        {
            // Only "update" in any casing loads a record; other values keep the login defaults.
            switch (strOPType.ToLower())
            {
                case ("update"):  //修改操作
                    InitRecord(strConfigID);  //初始化修改对象
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 初始化修改的数据对象
        /// </summary>
        private void InitRecord(string strConfigID)
        {
            // StrToLong converts ConfigID to a number for the filter condition.
            string SQLEx = " and ConfigID = " + AppGlobal.StrToLong(strConfigID).ToString() + " ";
            VelneRo BusinRule = new VelneRo(this.LoginSQLConnStr);
            DataTable dtCTOut = BusinRule.FENLEREX_NCVoucher_ConfigOrganization_Filter(SQLEx);
            // Case-insensitive ordinal prefix check against the login organization code, matching
            // the list filter. A record whose organ code does not start with it, e.g. "02" when
            // the login code is "01", is not loaded, and the form keeps its defaults. A null login
            // code passes every record.
            if (dtCTOut.Rows.Count > 0 && dtCTOut.Rows[0]["OrganCode"].ToString().StartsWith(LoginOrganCode ?? "", StringComparison.OrdinalIgnoreCase))
            {
                DataRow dr = dtCTOut.Rows[0];
                #region  赋值
                ConfigID.Value = dr["ConfigID"].ToString();
                string strOrganCode = dr["OrganCode"].ToString();
                // The stored organization is selected when the list holds it.
                if (OrganCode.Items.FindByValue(strOrganCode) != null)
                {
                    OrganCode.SelectedValue = strOrganCode;
                }
                // Unlike Page_Load, this sets CommID, CommName and hiCommName all from the stored
                // row.
                CommID.Value = dr["CommID"].ToString();
                CommName.Value = dr["CommName"].ToString();
                hiCommName.Value = dr["CommName"].ToString();
                OrganizationID.Value = dr["OrganizationID"].ToString();
                OrganizationCode.Value = dr["OrganizationCode"].ToString();
                OrganizationName.Value = dr["OrganizationName"].ToString();
                hiOrganizationName.Value = dr["OrganizationName"].ToString();
                CustFilesID.Value = dr["CustFilesID"].ToString();
                CustFilesCode.Value = dr["CustFilesCode"].ToString();
                CustFilesName.Value = dr["CustFilesName"].ToString();
                hiCustFilesName.Value = dr["CustFilesName"].ToString();
                ProjectID.Value = dr["ProjectID"].ToString();
                ProjectCode.Value = dr["ProjectCode"].ToString();
                ProjectName.Value = dr["ProjectName"].ToString();
                hiProjectName.Value = dr["ProjectName"].ToString();
                #endregion
            }
            dtCTOut.Dispose();
        }
        #endregion  初始化操作 =============================================


        
    }
}

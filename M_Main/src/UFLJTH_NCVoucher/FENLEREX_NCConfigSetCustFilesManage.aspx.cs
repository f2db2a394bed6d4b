/*
 * Prepares an edit form for one configuration record linking a community and customer to a
 * customer-files entry. On the first request Page_Load stores the operation type and ConfigID,
 * fills the community fields from the login project, then calls InitData, which loads the stored
 * row only for an update. Because InitRecord runs last, a stored record's community replaces the
 * login one.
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
    public class FENLEREX_NCConfigSetCustFilesManage : Libraries.BasePage
    {
        protected HtmlForm frmForm;
        protected HtmlInputHidden hiOPType;
        protected HtmlInputHidden ConfigID;
        protected HtmlInputText CommName;
        protected HtmlInputHidden CommID;
        protected HtmlInputHidden hiCommName;
        protected HtmlInputText CustName;
        protected HtmlInputHidden CustID;
        protected HtmlInputText CustFilesName;
        protected HtmlInputHidden hiCustFilesName;
        protected HtmlInputHidden CustFilesCode;
        protected HtmlInputHidden CustFilesID;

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

                #region 从系统取管理的核算主体
                // Expects LoginProjectID to be numeric and to match a community row:
                // Convert.ToInt32 throws on other text, and Rows[0] needs at least one row.
                string strOrganCode = LoginProjectID;
                TbHSPRCommunity TbHSPRCommunity = new TbHSPRCommunity();
                TbHSPRCommunity.SQLEx = " and CommID = " + Convert.ToInt32(LoginProjectID).ToString();
                DataTable dtTbHSPRCommunity = new VelneRo(LoginSQLConnStr).HSPR_Community_Base_Filter(ref TbHSPRCommunity);
                string strOrganName = dtTbHSPRCommunity.Rows[0]["CommName"].ToString();
                // The ID field gets the login project value as given, while the name comes from
                // the looked-up row.
                CommID.Value = strOrganCode;
                CommName.Value = strOrganName;
                hiCommName.Value = strOrganName;
                #endregion

                #region 绑定科目和 创建信息

                // Only an OPType of "update", in any casing, loads a record; otherwise the form
                // keeps the login community and blank customer fields.
                InitData(ConfigID.Value, hiOPType.Value.ToString());  //根据操作类型进行初始化
                #endregion

            }
        }

        #region 初始化操作 =============================================
        private void InitData(string strConfigID, string strOPType)
        {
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
            DataTable dtCTOut = BusinRule.FENLEREX_NCVoucher_ConfigCustFiles_Filter(SQLEx);
            // Only the first row is used; with none, the login community set in Page_Load remains.
            if (dtCTOut.Rows.Count > 0)
            {
                DataRow dr = dtCTOut.Rows[0];
                #region  赋值
                ConfigID.Value = dr["ConfigID"].ToString();
                CommID.Value = dr["CommID"].ToString();
                CommName.Value = dr["CommName"].ToString();
                // CustID and CustName get no hi-prefixed copy, unlike CustFilesName.
                CustID.Value = dr["CustID"].ToString();
                CustName.Value = dr["CustName"].ToString();
                CustFilesCode.Value = dr["CustFilesCode"].ToString();
                CustFilesName.Value = dr["CustFilesName"].ToString();
                hiCustFilesName.Value = dr["CustFilesName"].ToString();
                #endregion
            }
            dtCTOut.Dispose();
        }
        #endregion  初始化操作 =============================================
    }
}

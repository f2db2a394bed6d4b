/**
 * 说明：客商档案设置录入或修改
**/

using System;
using System.Data;
using DBComTables.House;
using BusinessRule;

namespace M_Main.UFJDYVoucher
{
    public class UFJDYConfigSetCustManage : Libraries.BasePage
    {
        protected System.Web.UI.HtmlControls.HtmlForm frmForm;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hiOPType;
        protected System.Web.UI.HtmlControls.HtmlInputHidden ConfigID;
        protected System.Web.UI.HtmlControls.HtmlInputText CommName;
        protected System.Web.UI.HtmlControls.HtmlInputHidden CommID;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hiCommName;
        protected System.Web.UI.HtmlControls.HtmlInputText CustName;
        protected System.Web.UI.HtmlControls.HtmlInputHidden CustID;
        protected System.Web.UI.HtmlControls.HtmlInputText UFCustName;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hiUFCustName;
        protected System.Web.UI.HtmlControls.HtmlInputHidden UFCustCode;
        protected System.Web.UI.HtmlControls.HtmlInputButton btnClearUFCust;

        /// <summary>
        /// Runs only on the first request. It sets Insert or Update from OPType, copies ConfigID
        /// from the query, and fills the project fields from the login project. For Update, it then
        /// loads the stored mapping. Postbacks skip this block so posted values are kept.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                hiOPType.Value = "Insert";
                if (Request["OPType"] != null)
                {
                    hiOPType.Value = Request["OPType"].ToString();
                }

                if (Request["ConfigID"] != null)
                    ConfigID.Value = Request["ConfigID"].ToString();

                string strCommID = LoginProjectID;
                string strCommName = "";
                DBComTables.Sys.TbHSPRCommunity m = new DBComTables.Sys.TbHSPRCommunity();
                // Convert.ToInt32 throws a FormatException when LoginProjectID is not numeric,
                // which ends the page load.
                m.SQLEx = " and CommID = " + Convert.ToInt32(LoginProjectID).ToString();
                VelneRo BLL = new VelneRo(LoginSQLConnStr);
                DataTable dt = BLL.HSPR_Community_Base_Filter(ref m);
                // Rows[0] is read directly. If the project lookup returns no rows, this throws an
                // IndexOutOfRangeException.
                strCommName = dt.Rows[0]["CommName"].ToString();
                CommID.Value = strCommID;
                CommName.Value = strCommName;

                // The project name goes to both the visible CommName box and the hidden hiCommName
                // field.
                hiCommName.Value = strCommName;
                
                InitData(ConfigID.Value, hiOPType.Value.ToString());
            }
        }

        /// <summary>
        /// 初始化数据
        /// </summary>
        /// <param name="strConfigID"></param>
        /// <param name="strOPType">保存类型：Insert 新增，Update 编辑</param>
        private void InitData(string strConfigID, string strOPType)
        {
            // Only "update", in any letter case, loads a record. Insert keeps the login project
            // values.
            switch (strOPType.ToLower())
            {
                case "update":
                    InitRecord(strConfigID);
                    break;
            }
        }

        /// <summary>
        /// 初始化数据
        /// </summary>
        /// <param name="strConfigID"></param>
        private void InitRecord(string strConfigID)
        {
            VelneRo BLL = new VelneRo(LoginSQLConnStr);
            // The ConfigID text is converted to a long, so the filter fragment carries a numeric
            // value.
            string strWhere = " and ConfigID = " + AppGlobal.StrToLong(strConfigID).ToString() + " ";
            DataTable table = BLL.UFJDYVoucher_ConfigCust_Filter(strWhere);
            if (table.Rows.Count > 0)
            {
                DataRow dr = table.Rows[0];

                ConfigID.Value = dr["ConfigID"].ToString();
                // In Update mode, the stored project id and name replace the login project values
                // set in Page_Load.
                CommID.Value = dr["CommID"].ToString();
                CommName.Value = dr["CommName"].ToString();

                // The customer id goes into a hidden field, while the visible box shows the
                // customer's name.
                CustID.Value = dr["CustID"].ToString();
                CustName.Value = dr["CustName"].ToString();

                UFCustCode.Value = dr["UFCustCode"].ToString();
                UFCustName.Value = dr["UFCustName"].ToString();
                // The code name is written to both the visible UFCustName box and the hidden
                // hiUFCustName field; the code itself stays in the hidden UFCustCode.
                hiUFCustName.Value = dr["UFCustName"].ToString();
               
            }
            table.Dispose();
            
        }                
              
    }
}

/*
 * Edit page for a region configuration record. On first load it sets the operation from OPType
 * (default Insert) and copies ConfigID from the query. It then looks up the login project's name
 * through HSPR_Community_Base_Filter and fills the project fields. For Update only, InitRecord
 * replaces these fields with the stored record found by ConfigID. Postbacks leave all fields as
 * posted.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using BusinessRule;
using DBComTables;
using DBComTables.House;
using ELBELIA.DBUtility;
using Comm;

namespace M_Main.RALLETORVoucher
{
    public class RALLETORConfigSetRegionManage : Libraries.BasePage
    {
        protected HtmlForm frmForm;
        protected HtmlInputHidden hiOPType;
        protected HtmlInputHidden ConfigID;
        protected HtmlInputText CommName;
        protected HtmlInputHidden CommID;
        protected HtmlInputHidden hiCommName;
        protected HtmlInputText RegionSNum;
        protected HtmlInputText RegionSName;
        protected HtmlInputText RegionName;
        protected HtmlInputHidden RegionCode;
        protected HtmlInputButton btnClearRegion;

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
                                
                // Only the first row of the lookup is read. If the lookup returns no rows, Rows[0]
                // throws an IndexOutOfRangeException.
                strCommName = dt.Rows[0]["CommName"].ToString();
                CommID.Value = strCommID;
                CommName.Value = strCommName;

                // The project name is written to both the visible CommName box and the hidden
                // hiCommName field.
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
            // Only "update", in any letter case, loads a stored record. Insert keeps the login
            // project values set above.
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
            // Parsing the id to a long and back means the filter fragment carries a numeric value.
            string strWhere = " and ConfigID = " + AppGlobal.StrToLong(strConfigID).ToString() + " ";
            DataTable table = BLL.RALLETORVoucher_ConfigRegion_Filter(strWhere);
            if (table.Rows.Count > 0)
            {
                DataRow dr = table.Rows[0];

                ConfigID.Value = dr["ConfigID"].ToString();
                // In Update mode, the stored CommID and CommName overwrite the login project
                // values that Page_Load set.
                CommID.Value = dr["CommID"].ToString();
                CommName.Value = dr["CommName"].ToString();

                RegionSNum.Value = dr["RegionSNum"].ToString();
                RegionSName.Value = dr["RegionSName"].ToString();

                // The code goes into a hidden field, while the name fills the visible RegionName
                // box.
                RegionCode.Value = dr["RegionCode"].ToString();
                RegionName.Value = dr["RegionName"].ToString();                
            }
            table.Dispose();

        }

    }
}

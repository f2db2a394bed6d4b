/**
 * 说明：组团区域管理编辑页
**/

using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using BusinessRule;

namespace M_Main.RALLETORVoucher
{
    public class RALLETORRegionManage : Libraries.BasePage
    {
        protected HtmlForm frmForm;
        protected HtmlInputHidden hiOPType;
        protected HtmlInputHidden IID;
        protected HtmlInputText RegionCode;
        protected HtmlInputText RegionName;
        protected HtmlInputText RegionID;

        /// <summary>
        /// Runs only on the first request. It chooses Insert or Update from OPType and, for Update,
        /// fills the region fields. Postbacks skip this block so posted values are kept.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {           
            if (!IsPostBack)
            {
                // Insert is the default, so a URL without OPType shows an empty form.
                hiOPType.Value = "Insert";
                if (Request["OPType"] != null)
                {
                    hiOPType.Value = Request["OPType"].ToString();
                }

                // A missing IID leaves the hidden field at its markup value, and that value still
                // goes to InitData.
                if (Request["IID"] != null)
                    IID.Value = Request["IID"].ToString();

                InitData(IID.Value, hiOPType.Value.ToString());
            }
        }

        /// <summary>
        /// 初始化数据
        /// </summary>
        /// <param name="strIID"></param>
        /// <param name="strOPType">保存类型：Insert 新增，Update 编辑</param>
        private void InitData(string strIID, string strOPType)
        {
            // The match is case-insensitive, so "Update" in any letter case loads the record.
            // Other values change nothing.
            switch (strOPType.ToLower())
            {
                case "update":
                    InitRecord(strIID);
                    break;
            }
        }

        /// <summary>
        /// 初始化数据
        /// </summary>
        /// <param name="strIID"></param>
        private void InitRecord(string strIID)
        {
            VelneRo BLL = new VelneRo(LoginSQLConnStr);
            // The id goes through AppGlobal.StrToLong, so the filter fragment carries a long value
            // instead of the raw query text.
            string strWhere = " and IID = " + AppGlobal.StrToLong(strIID).ToString() + " ";
            DataTable table = BLL.RALLETORVoucher_Region_Filter(strWhere);
            // With no matching row, the fields keep their markup values. With several matches,
            // only the first is shown.
            if (table.Rows.Count > 0)
            {
                DataRow dr = table.Rows[0];

                RegionID.Value = dr["RegionID"].ToString();
                RegionCode.Value = dr["RegionCode"].ToString();
                RegionName.Value = dr["RegionName"].ToString();               
            }
            table.Dispose();

        }

    }
}

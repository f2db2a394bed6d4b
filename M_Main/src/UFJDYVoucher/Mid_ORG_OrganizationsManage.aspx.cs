/*
 * Fills an organization edit form on the first request. Page_Load sets the operation type,
 * defaulting to "Insert" and replaced by OPType from the request, and takes the code from the
 * FNumber request value. InitData acts only on an update, calling InitRecord. InitRecord queries
 * the K3Mid database by code and copies the name into the form.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;

using BusinessRule;

namespace M_Main.UFJDYVoucher
{
    /// <summary>
    /// Mid_ORG_OrganizationsManage 的摘要说明
    /// </summary>
    public class Mid_ORG_OrganizationsManage : Libraries.BasePage
    {
        protected System.Web.UI.HtmlControls.HtmlForm frmForm;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hiOPType;
        protected System.Web.UI.HtmlControls.HtmlInputText FNumber;
        protected System.Web.UI.HtmlControls.HtmlInputText FName;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // If the request has no OPType, the form opens for insertion and no record is
                // read.
                hiOPType.Value = "Insert";

                if (Request["OPType"] != null)
                {
                    hiOPType.Value = Request["OPType"].ToString();
                }
                if (Request["FNumber"] != null)
                {
                    FNumber.Value = Request["FNumber"].ToString();
                }
                
                InitData(FNumber.Value, hiOPType.Value.ToString());
            }
        }

        #region 页面初始化数据
        /// <summary>
        /// 页面初始化数据
        /// </summary>
        private void InitData(string strFNumber, string strOPType)
        {
            // Case is ignored, so "UPDATE" loads the record; anything else skips loading.
            switch (strOPType.ToLower())
            {
                case "update":
                    InitRecord(strFNumber);
                    break;
                default:
                    break;
            }
        }
        #endregion


        #region 初始化数据库记录
        /// <summary>
        /// 初始化数据库记录
        /// </summary>
        private void InitRecord(string strFNumber)
        {
            // Doubled quotes keep the code inside the SQL literal (Q'7 becomes Q''7); null turns
            // into an empty literal.
            string filterSQL = " and FNumber = '" + (strFNumber ?? "").Replace("'", "''") + "' ";
            VelneRo rule = new VelneRo(LoginSQLK3MidConnStr);

            DataTable dt = rule.Mid_ORG_Organizations_Filter(filterSQL);
            // Only FName is filled, from the first row; an empty result leaves it blank.
            if (dt.Rows.Count > 0)
            {
                DataRow dr = dt.Rows[0];
                FName.Value = dr["FName"].ToString();
            }
            dt.Dispose();
        }
        #endregion
    }
}

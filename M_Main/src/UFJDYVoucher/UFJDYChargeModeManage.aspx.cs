/*
 * Fills a charge mode edit form on the first request. Page_Load sets the operation type,
 * defaulting to "Insert" and replaced by the OPType request value, and takes the record id from
 * IID. For an update, InitData calls InitRecord. InitRecord queries the database behind
 * LoginSQLConnStr by that numeric id and copies the id, code and name back into the form.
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
    /// UFJDYChargeModeManage 的摘要说明
    /// </summary>
    public class UFJDYChargeModeManage : Libraries.BasePage
    {
        protected System.Web.UI.HtmlControls.HtmlForm frmForm;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hiOPType;
        protected System.Web.UI.HtmlControls.HtmlInputHidden IID;
        protected System.Web.UI.HtmlControls.HtmlInputText ChargeModeCode;
        protected System.Web.UI.HtmlControls.HtmlInputText ChargeModeName;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // With no OPType in the request the form opens for insertion without a lookup.
                hiOPType.Value = "Insert";

                if (Request["OPType"] != null)
                {
                    hiOPType.Value = Request["OPType"].ToString();
                }
                if (Request["IID"] != null)
                {
                    IID.Value = Request["IID"].ToString();
                }
                
                InitData(IID.Value, hiOPType.Value.ToString());
            }
        }

        #region 页面初始化数据
        /// <summary>
        /// 页面初始化数据
        /// </summary>
        private void InitData(string strIID, string strOPType)
        {
            // Any casing of "update" loads the record; other values leave the fields empty.
            switch (strOPType.ToLower())
            {
                case "update":
                    InitRecord(strIID);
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
        private void InitRecord(string strIID)
        {
            // The id text goes through AppGlobal.StrToLong and is written without quotes, so the
            // fragment holds only the formatted number, e.g. " and IID = 15 ".
            string filterSQL = " and IID = " + AppGlobal.StrToLong(strIID).ToString() + " ";
            VelneRo rule = new VelneRo(LoginSQLConnStr);

            DataTable dt = rule.UFJDYVoucher_ChargeMode_Filter(filterSQL);
            // Only the first row is used; IID is rewritten from it, and with no match the code and
            // name fields stay empty.
            if (dt.Rows.Count > 0)
            {
                DataRow dr = dt.Rows[0];
                IID.Value = dr["IID"].ToString();
                ChargeModeCode.Value = dr["ChargeModeCode"].ToString();
                ChargeModeName.Value = dr["ChargeModeName"].ToString();
            }
            dt.Dispose();
        }
        #endregion
    }
}

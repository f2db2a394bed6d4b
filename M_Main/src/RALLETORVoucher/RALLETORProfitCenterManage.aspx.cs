/*
 * Loads a profit center edit form. On first load it reads the operation type from the request
 * (defaulting to Insert) and the record id, and only for an update copies the matching row's
 * fields into the inputs.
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

namespace M_Main.RALLETORVoucher
{
    public class RALLETORProfitCenterManage : Libraries.BasePage
    {
        protected HtmlForm frmForm;
        protected HtmlInputHidden hiOPType;
        protected HtmlInputHidden IID;
        protected HtmlInputText ProfitCenterID;
        protected HtmlInputText ProfitCenterCode;
        protected HtmlInputText ProfitCenterName;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                hiOPType.Value = "Insert";

                if (Request["OPType"] != null)
                    hiOPType.Value = Request["OPType"].ToString();


                if (Request["IID"] != null)
                    IID.Value = Request["IID"].ToString();
                
                InitData(IID.Value, hiOPType.Value.ToString());
            }
        }

        private void InitData(string strIID, string strOPType)
        {
            // Matching is case-insensitive, so Update or UPDATE both load the record; any other
            // type, including the default Insert, leaves the inputs as they are.
            switch (strOPType.ToLower())
            {
                case "update": InitRecord(strIID); break;
            }
        }

        private void InitRecord(string strIID)
        {
            // The id goes through StrToLong before it is placed in the clause, so the clause
            // always holds a number; an id of 12 gives " and IID = 12 ".
            string strSQLWhere = " and IID = " + AppGlobal.StrToLong(strIID).ToString() + " ";
            
            DataTable dt = new VelneRo(LoginSQLConnStr).RALLETORVoucher_ProfitCenter_Filter(strSQLWhere);

            // If no row matches, the inputs keep their request or blank values.
            if (dt.Rows.Count > 0)
            {
                DataRow dr = dt.Rows[0];

                IID.Value = dr["IID"].ToString();
                ProfitCenterID.Value = dr["ProfitCenterID"].ToString();
                ProfitCenterCode.Value = dr["ProfitCenterCode"].ToString();
                ProfitCenterName.Value = dr["ProfitCenterName"].ToString();
            }
            dt.Dispose();
        }

    }
}

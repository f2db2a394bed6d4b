/*
 * Edit form for one customer. On the first request it takes OPType (default Insert) and FNumber
 * from the request, puts the code straight into the FNumber box and, for OPType update only, looks
 * up the name by that code.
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
using Model;
using Comm;

namespace M_Main.UFJDYVoucher
{
    public class Mid_BD_CustomerManage : Libraries.BasePage
    {
        protected HtmlForm frmForm;
        protected HtmlInputHidden hiOPType;
        protected HtmlInputText FNumber;
        protected HtmlInputText FName;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                hiOPType.Value = "Insert";
                if (Request["OPType"] != null)
                {
                    hiOPType.Value = Request["OPType"].ToString();
                }
                if (Request["FNumber"] != null)
                {
                    // The code is shown even when the lookup below finds no row.
                    FNumber.Value = Request["FNumber"].ToString();
                }

                InitData(FNumber.Value, hiOPType.Value.ToString());
            }
        }

        private void InitData(string strFNumber, string strOPType)
        {

            // OPType is compared in lower case, so Update and UPDATE also load the record.
            switch (strOPType.ToLower())
            {
                case "update":
                    InitRecord(strFNumber);
                    break;
            }
        }

        private void InitRecord(string strFNumber)
        { 
            // Single quotes in the code are doubled inside the SQL literal, so a'b becomes a''b.
            string strWhere = " and FNumber = '"+strFNumber.Replace("'", "''")+"' ";

            VelneRo mVelneRo = new VelneRo(LoginSQLK3MidConnStr);
            DataTable dtResult = mVelneRo.Mid_BD_Customer_Filter(strWhere);

            // Only the name is filled from the row; with no match, FName stays empty.
            if (dtResult.Rows.Count > 0)
            {
                DataRow dr = dtResult.Rows[0];
                FName.Value = dr["FName"].ToString(); 
            }

            dtResult.Dispose();
        }
    }
}

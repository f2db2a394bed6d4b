/*
 * Edit form for one assistant data entry. On the first request it reads OPType (default Insert),
 * FNumber and FType from the request. Only for OPType update, matched case-insensitively, it loads
 * the matching row through VelneRo and fills the code, name and type controls.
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
    public class Mid_BAS_AssistantDataEntryManage : Libraries.BasePage
    {
        protected HtmlForm frmForm;
        protected HtmlInputHidden hiOPType;
        protected HtmlSelect FType;
        protected HtmlInputText FNumber;
        protected HtmlInputText FName;

        protected void Page_Load(object sender, EventArgs e)
        {
            // The request is read only on the first load, so values the user typed survive
            // postbacks.
            if (!IsPostBack)
            {
                hiOPType.Value = "Insert";
                if (Request["OPType"] != null)
                {
                    hiOPType.Value = Request["OPType"].ToString();
                }
                string strFNumber = "";
                if (Request["FNumber"] != null)
                {
                    strFNumber = Request["FNumber"].ToString();
                }
                string strFType = "";
                if (Request["FType"] != null)
                {
                    strFType = Request["FType"].ToString();
                }

                InitData(strFNumber, strFType, hiOPType.Value.ToString());
            }
        }

        private void InitData(string strFNumber, string strFType, string strOPType)
        {

            // Any OPType other than update, including the default Insert, leaves the form empty.
            switch (strOPType.ToLower())
            {
                case "update":
                    InitRecord(strFNumber, strFType);
                    break;
            }
        }

        private void InitRecord(string strFNumber, string strFType)
        { 
            // The row is identified by code and type together, and single quotes are doubled
            // inside the literals, so a'b becomes a''b.
            string strWhere = " and FNumber = '"+strFNumber.Replace("'", "''")+"' and FType = '"+strFType.Replace("'", "''")+"' ";

            VelneRo mVelneRo = new VelneRo(LoginSQLK3MidConnStr);
            DataTable dtResult = mVelneRo.Mid_BAS_AssistantDataEntry_Filter(strWhere);

            // When no row matches, the controls keep their initial values.
            if (dtResult.Rows.Count > 0)
            {
                DataRow dr = dtResult.Rows[0];
                FNumber.Value = dr["FNumber"].ToString(); 
                FName.Value = dr["FName"].ToString();
                string strsFType = dr["FType"].ToString();

                // The type is selected only when the drop-down has that option; an unknown stored
                // type leaves the current selection.
                if (FType.Items.FindByValue(strsFType) != null)
                {
                    FType.Value = FType.Items.FindByValue(strsFType).Value;
                } 
            }
            dtResult.Dispose();
        }
    }
}

/*
 * Seeds the dialog's hidden fields from request values on the first request only, so a postback
 * keeps whatever the client script has since written into them. Each of the six copied parameters
 * is taken only when present, and an absent one leaves its field at the markup default. CommID
 * then falls back to the logged-in user's community when its value converts to 0.
 */
using System;
using System.Web.UI;
using System.Web.UI.HtmlControls;
namespace M_Main.DialogNew
{
    public class IncidentDealManChecked : Libraries.BasePage
    {
        protected HtmlForm frmForm;
        protected HtmlInputHidden BigCorpTypeID;
        protected HtmlInputHidden IsAssignedBatch;//批量派单
        protected HtmlInputHidden CheckedUserLists;//选择的Json
        protected HtmlInputHidden IsTransmit;//是否转发
        protected HtmlInputHidden AllCheck;
        protected HtmlInputHidden pdlist;
        protected HtmlInputHidden IncidentID;
        protected HtmlInputHidden CommID;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                if (Request["BigCorpTypeID"] != null)
                {
                    BigCorpTypeID.Value = Request["BigCorpTypeID"].ToString();
                }

                if (Request["CheckedUserLists"] != null)
                {
                    CheckedUserLists.Value = Request["CheckedUserLists"].ToString();
                }

                if (Request["IsAssignedBatch"] != null)
                {
                    IsAssignedBatch.Value = Request["IsAssignedBatch"].ToString();
                }
                if (Request["IsTransmit"] != null)
                {
                    IsTransmit.Value = Request["IsTransmit"].ToString();
                }
                if (Request["IncidentID"] != null)
                {
                    IncidentID.Value = Request["IncidentID"].ToString();
                }
                if (Request["CommID"] != null)
                {
                    CommID.Value = Request["CommID"].ToString();
                }

                // This runs after the copy so that it can override it: any CommID that
                // AppGlobal.StrToInt turns into 0, such as "0", is replaced by LoginCommID.
                if (AppGlobal.StrToInt(CommID.Value) == 0)
                {
                    CommID.Value = LoginCommID;
                }
            
            }
        }
    }
}

/*
 * Code-behind for the visitor invitation form. It only declares the form, a hidden WorkFlowTypeId
 * and the input boxes for the date range, room, customer, phone and visitor.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace M_Main.House
{
    public class VisitorInvitation : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm frmForm;
        protected System.Web.UI.HtmlControls.HtmlInputHidden WorkFlowTypeId;
        protected System.Web.UI.HtmlControls.HtmlInputText StartDate;
        protected System.Web.UI.HtmlControls.HtmlInputText EndDate;
        protected System.Web.UI.HtmlControls.HtmlInputText RoomSign;
        protected System.Web.UI.HtmlControls.HtmlInputText CustName;
        protected System.Web.UI.HtmlControls.HtmlInputText Phone;
        protected System.Web.UI.HtmlControls.HtmlInputText VisitorName;

        /// <summary>
        /// Does nothing on load, so every field keeps whatever the markup or the posted form
        /// supplies.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}

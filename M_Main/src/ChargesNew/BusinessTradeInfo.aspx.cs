/*
 * Code-behind for a page whose markup holds the date range, region, building, room, customer, car
 * park, cost, standard and freeze filter controls declared below. The class itself only seeds the
 * hidden ReceID field from the request on first load. Every other control keeps whatever the
 * markup and browser give it.
 */
using System;
using Newtonsoft.Json;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace M_Main.ChargesNew
{
    public class BusinessTradeInfo : System.Web.UI.Page
    {
        /// <summary>
        /// Each field binds by id to a server-side element in the markup, so renaming a field or an
        /// element id breaks the binding; none of these controls is read or written in this class
        /// except ReceID.
        /// </summary>
        protected HtmlForm frmForm;
        protected HtmlInputHidden ReceID;
        protected HtmlInputHidden SelectRoomList;
        protected HtmlInputHidden SelRoomIDs;
        protected HtmlInputHidden SelRoomSigns;
        protected HtmlInputHidden BuildSNums;
        protected HtmlInputHidden hiBuildNames;
        protected HtmlInputHidden hiRoomSigns;
        protected HtmlInputHidden RoomIDs;
        protected HtmlInputHidden hiRegionNames;
        protected HtmlInputHidden hiParkNames;
        protected HtmlInputHidden ParkIDs;
        protected HtmlInputHidden hiCostNames;
        protected HtmlInputHidden RegionSNums;
        protected HtmlInputHidden hiCommID;
        protected HtmlInputHidden hiLoginUserCode;
        protected HtmlInputHidden hiIsSQLData;
        protected HtmlInputHidden CostIDs;
        protected HtmlInputHidden StanIDs;
        protected HtmlInputHidden hiStanNames;
        protected HtmlInputHidden PageIndex;
        protected HtmlInputHidden PrintParms;
        protected HtmlInputHidden CostGeneType;
        protected HtmlInputHidden OptCode;
        protected HtmlInputHidden Flag;
        protected HtmlInputText EditBeginDate;
        protected HtmlInputText EditEndDate;
        protected HtmlSelect FeesDateType;
        protected HtmlInputText RoomSigns;
        protected HtmlInputText BuildNames;
        protected HtmlInputText RegionNames;
        protected HtmlSelect CustTypeID;
        protected HtmlSelect ChargeTypeID;
        protected HtmlInputText CustName;
        protected HtmlInputHidden CustID;
        protected HtmlInputHidden hiCustName;
        protected HtmlSelect SelectRoomID;
        protected HtmlInputText RoomSign;
        protected HtmlInputHidden RoomID;
        protected HtmlInputHidden hiRoomSign;
        protected HtmlInputText RoomStateNames;
        protected HtmlInputText CarparkNames;
        protected HtmlInputHidden CarparkIDs;
        protected HtmlInputHidden hiCarparkNames;
        protected HtmlInputText ParkNames;
        protected HtmlInputText CostNames;
        protected HtmlInputText StanNames;
        protected HtmlSelect IsFreeze;

        protected void Page_Load(object sender, EventArgs e)
        {
            // On postbacks ReceID already holds its posted value, so the request value is copied
            // only on the first load and a later request parameter cannot overwrite it.
            if (!IsPostBack)
            {
                // Request[...] looks through the query string, form, cookies and server variables
                // in turn; a missing or empty value leaves ReceID at its markup default.
                if (Request["ReceID"] != null && !string.IsNullOrEmpty(Request["ReceID"]))
                {
                    ReceID.Value = Request["ReceID"].ToString();
                }
            }
        }
    }

}

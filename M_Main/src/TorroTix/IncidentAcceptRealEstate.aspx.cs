/*
 * Fills the drop-down lists of a page whose inputs are mostly paired from/to fields and free-text
 * filters. Only the first request loads them, from the session's SQL connection string: buildings
 * and regions come from tables limited to the logged-in community, and incident modes and overdue
 * reasons come from dictionary entries by key. Postbacks do not reload them. Nothing else in this
 * class reads or writes the controls.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using ELBELIA.DBUtility;
using System.Data.SqlClient;
using DBComTables.TELTEVIA;
using BusinessRule;

using System.Data.OleDb;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using DBComTables;
using System.Security.Cryptography;
using Newtonsoft.Json;
namespace M_Main.TorroTix
{
    /// <summary>
    /// The protected fields are bound by ASP.NET to the markup controls with the same IDs.
    /// LoginCommID and LoginSQLConnStr come from Libraries.BasePage.
    /// </summary>
    public class IncidentAcceptRealEstate : Libraries.BasePage
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm frmForm;
        protected System.Web.UI.HtmlControls.HtmlInputHidden IsMore;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hiInfoSource;
        protected System.Web.UI.HtmlControls.HtmlInputText BigTypeName;
        protected System.Web.UI.HtmlControls.HtmlInputText RoleNames;
        protected System.Web.UI.HtmlControls.HtmlSelect IsClose;
        protected System.Web.UI.HtmlControls.HtmlInputText IncidentNum;
        protected System.Web.UI.HtmlControls.HtmlInputText CoordinateNum;
        protected System.Web.UI.HtmlControls.HtmlSelect CloseGoBackTime;
        /// <summary>
        /// Filled from the "IncidentMode" dictionary in Page_Load.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlSelect IncidentMode;
        protected System.Web.UI.HtmlControls.HtmlSelect IncidentSource1;
        /// <summary>
        /// Filled with the community's regions in Page_Load.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlSelect RegionSNum;
        protected System.Web.UI.HtmlControls.HtmlInputText RoleNames1;
        /// <summary>
        /// This is the only WebControls DropDownList in the class; the other lists are HtmlSelect.
        /// It is filled with buildings in Page_Load.
        /// </summary>
        protected System.Web.UI.WebControls.DropDownList BuildSNum;
        protected System.Web.UI.HtmlControls.HtmlInputText RoomSign;
        protected System.Web.UI.HtmlControls.HtmlInputText CustName;
        protected System.Web.UI.HtmlControls.HtmlInputText Phone;
        protected System.Web.UI.HtmlControls.HtmlSelect IncidentPlace;
        protected System.Web.UI.HtmlControls.HtmlInputText RegionalPlace;
        protected System.Web.UI.HtmlControls.HtmlSelect Duty;
        protected System.Web.UI.HtmlControls.HtmlInputText BigTypeName1;
        protected System.Web.UI.HtmlControls.HtmlSelect IsTousu1;
        protected System.Web.UI.HtmlControls.HtmlSelect DrFees1;
        protected System.Web.UI.HtmlControls.HtmlSelect EqId;
        protected System.Web.UI.HtmlControls.HtmlInputText MacRoName;
        protected System.Web.UI.HtmlControls.HtmlSelect CloseType;
        protected System.Web.UI.HtmlControls.HtmlSelect IsBeoverdue;
        /// <summary>
        /// Filled from the "OverDateReasons" dictionary in Page_Load.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlSelect OverdueReason;
        protected System.Web.UI.HtmlControls.HtmlSelect Operat;
        protected System.Web.UI.HtmlControls.HtmlInputText IsBeoverdueHour;
        /// <summary>
        /// The date inputs come in 1/2 pairs, one pair per time field. This class never reads them.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputText IncidentDate1;
        protected System.Web.UI.HtmlControls.HtmlInputText IncidentDate2;
        protected System.Web.UI.HtmlControls.HtmlInputText ReserveDate1;
        protected System.Web.UI.HtmlControls.HtmlInputText ReserveDate2;
        protected System.Web.UI.HtmlControls.HtmlInputText DispDate1;
        protected System.Web.UI.HtmlControls.HtmlInputText DispDate2;
        protected System.Web.UI.HtmlControls.HtmlInputText ReceivingDate1;
        protected System.Web.UI.HtmlControls.HtmlInputText ReceivingDate2;
        protected System.Web.UI.HtmlControls.HtmlInputText ArriveData1;
        protected System.Web.UI.HtmlControls.HtmlInputText ArriveData2;
        protected System.Web.UI.HtmlControls.HtmlInputText MainEndDate1;
        protected System.Web.UI.HtmlControls.HtmlInputText MainEndDate2;
        protected System.Web.UI.HtmlControls.HtmlInputText CloseTime1;
        protected System.Web.UI.HtmlControls.HtmlInputText CloseTime2;
        protected System.Web.UI.HtmlControls.HtmlInputText ReplyDate1;
        protected System.Web.UI.HtmlControls.HtmlInputText ReplyDate2;
        protected System.Web.UI.HtmlControls.HtmlInputText AdmiMan;
        protected System.Web.UI.HtmlControls.HtmlInputText DispMan;
        protected System.Web.UI.HtmlControls.HtmlInputText DealMan;
        protected System.Web.UI.HtmlControls.HtmlInputText CloseMan;
        protected System.Web.UI.HtmlControls.HtmlInputHidden CustID;
        protected System.Web.UI.HtmlControls.HtmlInputHidden RoomID;
        protected System.Web.UI.HtmlControls.HtmlInputHidden TypeID;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hiTypeName;
        protected System.Web.UI.HtmlControls.HtmlInputHidden BigCorpTypeID;
        protected System.Web.UI.HtmlControls.HtmlInputHidden BigCorpTypeID1;

        protected void Page_Load(object sender, EventArgs e)
        {
            // The lists are bound only on the first GET. Rebinding on a postback would replace the
            // items and the user's current choices.
            if (!IsPostBack)
            {
                // The community ID is turned into an integer before it is concatenated, so each
                // filter gets a plain number. For example, "12" gives " and CommID = 12 ".
                Int32 intCommID = AppGlobal.StrToInt(LoginCommID);
                // Both filters start with "and" so they can be appended after conditions already
                // present in the fill helpers. The building filter also drops rows where IsDelete
                // is not 0.
                string strEx5 = "  and IsDelete = 0 and CommID = " + intCommID.ToString() + " ";
                AppGlobal.FillBuilding(ref BuildSNum, false, true, strEx5, LoginSQLConnStr);
                string strCommEx = " and CommID = " + intCommID.ToString() + " ";
                // Unlike the building filter, the region filter carries no IsDelete condition.
                AppGlobal.FillRegionSNum(ref RegionSNum, true, strCommEx, LoginSQLConnStr);

                AppGlobal.FillDictionary(ref  IncidentMode, true, "IncidentMode", false, LoginSQLConnStr);
                AppGlobal.FillDictionary(ref OverdueReason, true, "OverDateReasons", false, LoginSQLConnStr);
            }
        }
    }
}

/*
 * Search page for incident working-hours applications whose filter controls are bound from the
 * markup. On the first request it fills four lists: buildings and regions limited to the logged-in
 * community, and the incident mode and overdue reason dictionaries. Postbacks skip the fill and
 * keep the items the controls restore from view state.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using BusinessRule;
using System.Web.UI.WebControls;
using ELBELIA.DBUtility;
using Model;
using System.Data.SqlClient;
using System.Data.Sql;
using System.Transactions;


namespace M_Main.TorroTix
{
    public class IncidentWorkingHoursApplyManage : Libraries.BasePage
    {
        protected HtmlHead Head1;
        protected HtmlForm frmForm;
        protected HtmlInputHidden IsMore;
        protected HtmlInputHidden hiInfoSource;
        protected HtmlInputText BigTypeName;
        protected HtmlInputText RoleNames;
        protected HtmlSelect IsClose;
        protected HtmlInputText IncidentNum;
        protected HtmlInputText CoordinateNum;
        protected HtmlSelect CloseGoBackTime;
        protected HtmlSelect IncidentMode;
        protected HtmlSelect IncidentSource1;
        protected HtmlSelect RegionSNum;
        protected HtmlInputText RoleNames1;
        protected DropDownList BuildSNum;
        protected HtmlInputText RoomSign;
        protected HtmlInputText CustName;
        protected HtmlInputText Phone;
        protected HtmlSelect IncidentPlace;
        protected HtmlInputText RegionalPlace;
        protected HtmlSelect Duty;
        protected HtmlInputText BigTypeName1;
        protected HtmlSelect IsTousu1;
        protected HtmlSelect DrFees1;
        protected HtmlSelect EqId;
        protected HtmlInputText MacRoName;
        protected HtmlSelect CloseType;
        protected HtmlSelect IsBeoverdue;
        protected HtmlSelect OverdueReason;
        protected HtmlSelect Operat;
        protected HtmlInputText IsBeoverdueHour;
        protected HtmlInputText IncidentDate1;
        protected HtmlInputText IncidentDate2;
        protected HtmlInputText ReserveDate1;
        protected HtmlInputText ReserveDate2;
        protected HtmlInputText DispDate1;
        protected HtmlInputText DispDate2;
        protected HtmlInputText ReceivingDate1;
        protected HtmlInputText ReceivingDate2;
        protected HtmlInputText ArriveData1;
        protected HtmlInputText ArriveData2;
        protected HtmlInputText MainEndDate1;
        protected HtmlInputText MainEndDate2;
        protected HtmlInputText CloseTime1;
        protected HtmlInputText CloseTime2;
        protected HtmlInputText ReplyDate1;
        protected HtmlInputText ReplyDate2;
        protected HtmlInputText AdmiMan;
        protected HtmlInputText DispMan;
        protected HtmlInputText DealMan;
        protected HtmlInputText CloseMan;
        protected HtmlInputHidden CustID;
        protected HtmlInputHidden RoomID;
        protected HtmlInputHidden TypeID;
        protected HtmlInputHidden hiTypeName;
        protected HtmlInputHidden BigCorpTypeID;
        protected HtmlInputHidden BigCorpTypeID1;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // Parsed to an int, so the community ID enters the SQL fragments below as a number
                // rather than as raw request text.
                int commID = AppGlobal.StrToInt(LoginCommID);

                // The fragment starts with and, so it only works appended after an existing
                // condition; IsDelete = 0 leaves deleted buildings out.
                string whereBuilding = "  and IsDelete = 0 and CommID = " + commID + " ";
                // BuildSNum is a server-side DropDownList, while the other filled lists are
                // HtmlSelect controls.
                AppGlobal.FillBuilding(ref BuildSNum, false, true, whereBuilding, LoginSQLConnStr);   //楼宇
                string whereStrSNum = " and CommID = " + commID + " ";
                // Regions use the same community filter but without the IsDelete condition.
                AppGlobal.FillRegionSNum(ref RegionSNum, true, whereStrSNum, LoginSQLConnStr);//区域
                // Both dictionary lists are chosen by key, IncidentMode and OverDateReasons, and
                // are not filtered by community.
                AppGlobal.FillDictionary(ref IncidentMode, true, "IncidentMode", false, LoginSQLConnStr);
                AppGlobal.FillDictionary(ref OverdueReason, true, "OverDateReasons", false, LoginSQLConnStr);
            }
        }
    }
}

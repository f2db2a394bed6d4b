/*
 * Sets up the FeesConSignBillSearch form on the first request only. The entry-date range defaults
 * to the current month, from day 1 at 00:00:00 to day 31 at 23:59:59. The operator list is filled
 * with users of the login community, the deleted and charged lists get yes/no options, and the
 * bill-type list gets types not marked deleted. Later postbacks leave these values as the user set
 * them.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Common;

namespace M_Main.InquiriesNew
{
    /// <summary>
    /// FeesConSignBillSearch 的摘要说明。
    /// </summary>
    public class FeesConSignBillSearch : Libraries.BasePage
    {
        protected System.Web.UI.HtmlControls.HtmlForm frmForm;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hiIsSQLData;
        protected System.Web.UI.HtmlControls.HtmlInputHidden PageIndex;
        protected System.Web.UI.HtmlControls.HtmlInputText CustName;
        protected System.Web.UI.HtmlControls.HtmlInputHidden CustID;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hiCustName;
        protected System.Web.UI.HtmlControls.HtmlSelect SelectRoomID;
        protected System.Web.UI.HtmlControls.HtmlInputText RoomSign;
        protected System.Web.UI.HtmlControls.HtmlInputHidden RoomID;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hiRoomSign;
        protected System.Web.UI.HtmlControls.HtmlInputText CostNames;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hiCostNames;
        protected System.Web.UI.HtmlControls.HtmlInputHidden CostIDs;
        protected System.Web.UI.HtmlControls.HtmlSelect UserCode;
        protected System.Web.UI.HtmlControls.HtmlSelect IsDelete;
        protected System.Web.UI.HtmlControls.HtmlInputText EditBeginDate;
        protected System.Web.UI.HtmlControls.HtmlInputText EditEndDate;
        protected System.Web.UI.HtmlControls.HtmlInputText StartBillsSign;
        protected System.Web.UI.HtmlControls.HtmlInputText EndBillsSign;
        protected System.Web.UI.HtmlControls.HtmlSelect BillTypeID;
        protected System.Web.UI.HtmlControls.HtmlSelect IsCharge;

        protected void Page_Load(object sender, System.EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                //查询条件录入日期默认当月的1日到31日
                int iCommID = AppGlobal.StrToInt(LoginCommID);

                System.DateTime dtNow = System.DateTime.Now;
                System.DateTime dtBeginDate = AppGlobal.CheckDateTime(dtNow.Year, dtNow.Month, 1, 0, 0, 0);

                EditBeginDate.Value = dtBeginDate.ToString("yyyy-MM-dd HH:mm:ss");

                // Day 31 is passed for every month; what shorter months yield depends on
                // AppGlobal.CheckDateTime.
                System.DateTime dtEndDate = AppGlobal.CheckDateTime(dtNow.Year, dtNow.Month, 31, 23, 59, 59);
                EditEndDate.Value = dtEndDate.ToString("yyyy-MM-dd HH:mm:ss");

                // The condition limits the user list to the login community.
                string strCondition = " and CommID = " + iCommID.ToString() + " ";
                AppGlobal.FillCommUser(ref UserCode, false, true, strCondition, LoginSQLConnStr);
                // IsDelete and IsCharge are filled with the same yes/no options.
                AppGlobal.FillIsYesNo(ref IsDelete, true);
                AppGlobal.FillIsYesNo(ref IsCharge, true);
                // isnull treats a missing IsDelete as 0, so bill types with no delete flag are
                // still listed.
                string strCon = " and isnull(IsDelete,0) = 0 ";
                AppGlobal.FillBillType(ref BillTypeID, true, false, strCon, LoginSQLConnStr);
            }
        }
    }
}

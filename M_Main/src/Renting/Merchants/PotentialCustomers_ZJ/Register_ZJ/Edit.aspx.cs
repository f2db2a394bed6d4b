/*
 * Code-behind for a customer registration edit form that only declares its inputs: identity and
 * paper fields, the _ZJ business fields, contract state, people and contact details, who added the
 * record, and the assignment to a follow-up user. Page_Load is empty, so nothing is filled,
 * checked or saved on the server.
 */
namespace M_Main.Renting.Merchants.PotentialCustomers_ZJ.Register_ZJ
{
    using System;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;

    /// <summary>
    /// This class derives straight from Page rather than the base page, so the login user values
    /// used to prefill the follow-up forms are not available here.
    /// </summary>
    public class Edit : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlInputHidden CustTypeID;
        protected System.Web.UI.HtmlControls.HtmlInputText UnitType;
        protected System.Web.UI.HtmlControls.HtmlInputHidden CustID;
        protected System.Web.UI.HtmlControls.HtmlInputHidden PaperNameID;
        protected System.Web.UI.HtmlControls.HtmlInputText PaperCode;
        protected System.Web.UI.HtmlControls.HtmlInputText DistributorLevel_ZJ;
        /// <summary>
        /// Brand, agent level, car type and the two address fields are hidden inputs whose values
        /// are set by the page; the level, the counts and IsOnContract_ZJ are text inputs.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputHidden BusinessBrand_ZJ;
        protected System.Web.UI.HtmlControls.HtmlInputHidden BrandAgentLevel_ZJ;
        protected System.Web.UI.HtmlControls.HtmlInputHidden MainCarType_ZJ;
        protected System.Web.UI.HtmlControls.HtmlInputHidden MainBussinessAddress_ZJ;
        protected System.Web.UI.HtmlControls.HtmlInputHidden OtherBussinessAddress_ZJ;
        protected System.Web.UI.HtmlControls.HtmlInputText SalesNumbersCount_ZJ;
        protected System.Web.UI.HtmlControls.HtmlInputText ServiceNumbersCount_ZJ;
        protected System.Web.UI.HtmlControls.HtmlInputText IsOnContract_ZJ;
        protected System.Web.UI.HtmlControls.HtmlInputText RegisteredCapital_ZJ;
        protected System.Web.UI.HtmlControls.HtmlInputText OwnershipStructure_ZJ;
        protected System.Web.UI.HtmlControls.HtmlInputText LegalRepr;
        protected System.Web.UI.HtmlControls.HtmlInputText LegalReprTel;
        protected System.Web.UI.HtmlControls.HtmlInputText ActualChargePeople_ZJ;
        protected System.Web.UI.HtmlControls.HtmlInputText ActualChargePeopleTel_ZJ;
        protected System.Web.UI.HtmlControls.HtmlInputText ConnectPeople;
        protected System.Web.UI.HtmlControls.HtmlInputText ConnectPeopleTel;
        protected System.Web.UI.HtmlControls.HtmlInputText PostCode;
        protected System.Web.UI.HtmlControls.HtmlInputText EMail;
        protected System.Web.UI.HtmlControls.HtmlInputText CreditLine_ZJ;
        protected System.Web.UI.HtmlControls.HtmlInputText EmployeeNumbers_ZJ;
        protected System.Web.UI.HtmlControls.HtmlInputText DiversifiedBusinessScope_ZJ;
        protected System.Web.UI.HtmlControls.HtmlInputText SecondDistributors_ZJ;
        /// <summary>
        /// AddUserName and AddTime are plain text; the server never prefills them.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputText AddUserName;
        protected System.Web.UI.HtmlControls.HtmlInputText AddTime;
        /// <summary>
        /// FollowUpUserCode is hidden, while AssignUserName, AssignTime and AssignRemark are
        /// visible text; nothing here links the code to the name.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputHidden FollowUpUserCode;
        protected System.Web.UI.HtmlControls.HtmlInputText AssignUserName;
        protected System.Web.UI.HtmlControls.HtmlInputText AssignTime;
        protected System.Web.UI.HtmlControls.HtmlInputText AssignRemark;
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}

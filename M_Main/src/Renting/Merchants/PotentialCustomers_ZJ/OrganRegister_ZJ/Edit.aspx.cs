/*
 * Code-behind for an organisation registration edit form that only declares its inputs: identity
 * and paper fields, the _ZJ business fields, people and contact details, who added the record, and
 * a Comm selection. Page_Load is empty, so the server fills, checks and saves nothing here.
 */
namespace M_Main.Renting.Merchants.PotentialCustomers_ZJ.OrganRegister_ZJ
{
    using System;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;

    /// <summary>
    /// This class derives straight from Page rather than the base page the follow-up forms use, so
    /// the login user and Comm values are not available to this code.
    /// </summary>
    public class Edit : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlInputHidden CustTypeID;
        protected System.Web.UI.HtmlControls.HtmlInputText UnitType;
        protected System.Web.UI.HtmlControls.HtmlInputHidden PaperNameID;
        protected System.Web.UI.HtmlControls.HtmlInputText PaperCode;
        protected System.Web.UI.HtmlControls.HtmlInputText DistributorLevel_ZJ;
        /// <summary>
        /// Brand, agent level, car type and both address fields are hidden inputs, so their values
        /// are set by the page rather than typed into a visible box; DistributorLevel_ZJ and the
        /// counts are text inputs.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputHidden BusinessBrand_ZJ;
        protected System.Web.UI.HtmlControls.HtmlInputHidden BrandAgentLevel_ZJ;
        protected System.Web.UI.HtmlControls.HtmlInputHidden MainCarType_ZJ;
        protected System.Web.UI.HtmlControls.HtmlInputHidden MainBussinessAddress_ZJ;
        protected System.Web.UI.HtmlControls.HtmlInputHidden OtherBussinessAddress_ZJ;
        protected System.Web.UI.HtmlControls.HtmlInputText SalesNumbersCount_ZJ;
        protected System.Web.UI.HtmlControls.HtmlInputText ServiceNumbersCount_ZJ;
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
        /// AddUserName and AddTime are plain text inputs and are never prefilled here, unlike the
        /// follow-up forms.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputText AddUserName;
        protected System.Web.UI.HtmlControls.HtmlInputText AddTime;
        /// <summary>
        /// CommNames is visible text and CommIDs is a hidden input; nothing on the server keeps the
        /// two in step.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputText CommNames;
        protected System.Web.UI.HtmlControls.HtmlInputHidden CommIDs;

        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}

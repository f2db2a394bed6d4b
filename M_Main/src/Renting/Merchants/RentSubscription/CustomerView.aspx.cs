/*
 * A customer detail form's controls are bound to server fields: contact, identity, legal
 * representative, VAT invoicing and bank account inputs, plus hidden CommID and CustID. Page_Load
 * is empty, so code here neither fills nor reads any of them.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace M_Main.Renting.Merchants.RentSubscription
{
    public class CustomerView : System.Web.UI.Page
    {
        protected HtmlInputText CustName;
        protected HtmlInputText PassSign;
        protected HtmlInputText PaperCode;
        protected HtmlInputText CustTypeName;
        protected HtmlInputText FixedTel;
        protected HtmlInputText MobilePhone;
        protected HtmlInputText FaxTel;
        protected HtmlInputText Address;
        protected HtmlInputText PostCode;
        protected HtmlInputText Recipient;
        protected HtmlInputText EMail;
        protected HtmlInputText Linkman;
        protected HtmlInputText LinkmanTel;
        protected HtmlInputText InquireAccount;
        /// <summary>
        /// IsUnit1 and IsUnit2 are declared as a radio pair; this class sets neither.
        /// </summary>
        protected HtmlInputRadioButton IsUnit1;
        protected HtmlInputRadioButton IsUnit2;
        protected HtmlInputText Surname;
        protected HtmlInputText Name;
        protected HtmlInputText Sex;
        protected HtmlInputText Nationality;
        protected HtmlInputText Birthday;
        protected HtmlInputText WorkUnit;
        protected HtmlInputText LegalRepr;
        protected HtmlInputText LegalReprTel;
        protected HtmlInputText Charge;
        protected HtmlInputText ChargeTel;
        protected HtmlInputText VATName;
        protected HtmlInputText VATNumber;
        protected HtmlInputText VATAddLinkTel;
        protected HtmlInputText VATBankAccoutNumber;
        protected HtmlInputText BankName;
        protected HtmlInputText BankIDs;
        protected HtmlInputText BankAccount;
        protected HtmlInputText BankAccountTwo;
        protected HtmlInputText BankAgreement;
        protected HtmlInputText Memo;
        /// <summary>
        /// CommID and CustID travel as hidden inputs; no server code here assigns them.
        /// </summary>
        protected HtmlInputHidden CommID;
        protected HtmlInputHidden CustID;

        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}

// ELBELIA Model class: a row of Tb_DivfManage_Merchants
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.DivfManage
{
    /// <summary>Row of table Tb_DivfManage_Merchants.</summary>
    [Serializable]
    public class Tb_DivfManage_Merchants
    {
        public DateTime? AddTime { get; set; }
        public string AddUserId { get; set; }
        /// <summary>
        /// AuditState is free text; no allowed values are defined here.
        /// </summary>
        public string AuditState { get; set; }
        public string CommID { get; set; }
        public string ID { get; set; }
        public string OrganCode { get; set; }
        public DateTime? UpdateTime { get; set; }
        public string UpdateUserId { get; set; }
        /// <summary>
        /// MerchantsCategoryID is a string, the same type as ID on Tb_DivfManage_Category.
        /// </summary>
        public string MerchantsCategoryID { get; set; }
        public string MerchantsType { get; set; }
        public string MerchantsName { get; set; }
        /// <summary>
        /// CertificatesID and CertificatesNo are separate strings, with no format check on the
        /// number.
        /// </summary>
        public string CertificatesID { get; set; }
        public string CertificatesNo { get; set; }
        public string ContactAddress { get; set; }
        /// <summary>
        /// LegalPerson and LegalPersonCertificatesNo pair a name with a number; both may be null
        /// independently.
        /// </summary>
        public string LegalPerson { get; set; }
        public string LegalPersonCertificatesNo { get; set; }
        public string ContactPeople { get; set; }
        public string ContactPhoneNo { get; set; }
        public string ZipCode { get; set; }
        public string Email { get; set; }
        /// <summary>
        /// BindPhoneName and BindPhoneNo are kept apart from ContactPeople and ContactPhoneNo and
        /// from ChargePeople and ChargePeoplePhoneNo; each pair is set on its own.
        /// </summary>
        public string BindPhoneName { get; set; }
        public string BindPhoneNo { get; set; }
        public string ChargePeople { get; set; }
        public string ChargePeoplePhoneNo { get; set; }
        /// <summary>
        /// TradeStateID is a string key with no link enforced in this class.
        /// </summary>
        public string TradeStateID { get; set; }
        public string Range { get; set; }
        public string Brand { get; set; }
        public string Level { get; set; }
        /// <summary>
        /// The Withhold fields group bank name, account, account number, agreement number and
        /// remark; none is required by this class.
        /// </summary>
        public string WithholdBankName { get; set; }
        public string WithholdBankAccount { get; set; }
        public string WithholdBankAccountNo { get; set; }
        public string WithholdAgreementNo { get; set; }
        public string WithholdRemark { get; set; }
        /// <summary>
        /// The Ticket fields form a second, independent group of bank, address, phone, tax and
        /// contact details; they are not copied from the Withhold group.
        /// </summary>
        public string TicketBankName { get; set; }
        public string TicketBankAccountNo { get; set; }
        public string TicketAddress { get; set; }
        public string TicketPhoneNo { get; set; }
        public string TicketPayTaxesName { get; set; }
        public string TicketPayTaxesDiscernNo { get; set; }
        public string TicketPeople { get; set; }
        public string TicketEmail { get; set; }
        public string TicketRemark { get; set; }
        /// <summary>
        /// IsBlackList is a string flag; nothing here keeps it in step with rows of
        /// Tb_DivfManage_BlackList.
        /// </summary>
        public string IsBlackList { get; set; }
        /// <summary>
        /// Text, so "10" orders before "9".
        /// </summary>
        public string Sort { get; set; }
        /// <summary>
        /// Nullable int, so null and 0 are distinct.
        /// </summary>
        public int? IsDelete { get; set; }
    }
}

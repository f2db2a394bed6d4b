// ELBELIA Model class: a row of Tb_HSPR_CustVATSetting
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.HSPR
{
    /// <summary>Row of table Tb_HSPR_CustVATSetting.</summary>
    [Serializable]
    public class Tb_HSPR_CustVATSetting
    {
        public string VATAddLinkTel { get; set; }
        public string VATBankAccoutNumber { get; set; }
        public string VATCode { get; set; }
        public long VATCustID { get; set; }
        public string VATName { get; set; }
        public string VATNumber { get; set; }
        public string Id { get; set; }
    }
}

// ELBELIA Model class: a row of Tb_HSPR_ContactInfo
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.HSPR
{
    /// <summary>Row of table Tb_HSPR_ContactInfo.</summary>
    [Serializable]
    public class Tb_HSPR_ContactInfo
    {
        public int CommID { get; set; }
        public string ContactID { get; set; }
        public string OrganCode { get; set; }
        public string OfficeAddress { get; set; }
        public string ContactAddress { get; set; }
        public string ContactName { get; set; }
        public string ContactPhone { get; set; }
    }
}

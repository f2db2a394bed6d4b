// ELBELIA Model class: a row of Tb_HSPR_LicenseInfo
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.HSPR
{
    /// <summary>Row of table Tb_HSPR_LicenseInfo.</summary>
    [Serializable]
    public class Tb_HSPR_LicenseInfo
    {
        public int CommID { get; set; }
        public string LicenseID { get; set; }
        public string OrganCode { get; set; }
    }
}

// ELBELIA Model class: a row of Tb_HSPR_ParkingFeeInfo
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.HSPR
{
    /// <summary>Row of table Tb_HSPR_ParkingFeeInfo.</summary>
    [Serializable]
    public class Tb_HSPR_ParkingFeeInfo
    {
        public int CommID { get; set; }
        public string OrganCode { get; set; }
        public string ParkChargeID { get; set; }
        public string CertificateName { get; set; }
        public int? IsDelete { get; set; }
        public string IssueDate { get; set; }
    }
}

// ELBELIA Model class: a row of Tb_HSPR_CommunityVATSetting
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.HSPR
{
    /// <summary>Row of table Tb_HSPR_CommunityVATSetting.</summary>
    [Serializable]
    public class Tb_HSPR_CommunityVATSetting
    {
        public int CommID { get; set; }
        public string VATCode { get; set; }
        public int VATType { get; set; }
    }
}

// ELBELIA Model class (el2): members as the callers use them
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.HSPR
{
    /// <summary>Row of table Tb_Hspr_MailCompanyManage.</summary>
    [Serializable]
    public class Tb_Hspr_MailCompanyManage
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Sort { get; set; }
    }
}

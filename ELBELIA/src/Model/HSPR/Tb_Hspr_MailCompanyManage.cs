// ELBELIA Model class: a row of Tb_Hspr_MailCompanyManage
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

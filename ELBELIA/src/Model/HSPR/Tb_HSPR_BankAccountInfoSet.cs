// ELBELIA Model class: a row of Tb_HSPR_BankAccountInfoSet
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.HSPR
{
    /// <summary>Row of table Tb_HSPR_BankAccountInfoSet.</summary>
    [Serializable]
    public class Tb_HSPR_BankAccountInfoSet
    {
        public string BID { get; set; }
    }
}

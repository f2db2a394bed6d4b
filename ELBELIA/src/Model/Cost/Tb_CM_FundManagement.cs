// ELBELIA Model class: a row of Tb_CM_FundManagement
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.Cost
{
    /// <summary>Row of table Tb_CM_FundManagement.</summary>
    [Serializable]
    public class Tb_CM_FundManagement
    {
        public string Id { get; set; }
    }
}

// ELBELIA Model class: a row of Tb_HSPR_RenoKeys
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.HSPR
{
    /// <summary>Row of table Tb_HSPR_RenoKeys.</summary>
    [Serializable]
    public class Tb_HSPR_RenoKeys
    {
        public int SurplusKeyNum { get; set; }
        public string KeyId { get; set; }
    }
}

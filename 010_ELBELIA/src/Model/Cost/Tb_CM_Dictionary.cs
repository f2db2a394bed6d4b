// ELBELIA Model class (el2): members as the callers use them
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.Cost
{
    /// <summary>Row of table Tb_CM_Dictionary.</summary>
    [Serializable]
    public class Tb_CM_Dictionary
    {
        public string Id { get; set; }
    }
}

// ELBELIA Model class: a row of Tb_CM_Plan
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.Cost
{
    /// <summary>Row of table Tb_CM_Plan.</summary>
    [Serializable]
    public class Tb_CM_Plan
    {
        public int IsDelete { get; set; }
        public int IsFinal { get; set; }
        public string Statue { get; set; }
        public string Id { get; set; }
    }
}

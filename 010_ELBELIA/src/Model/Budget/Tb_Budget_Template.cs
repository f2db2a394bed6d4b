// ELBELIA Model class (el2): members as the callers use them
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.Budget
{
    /// <summary>Row of table Tb_Budget_Template.</summary>
    [Serializable]
    public class Tb_Budget_Template
    {
        public string Id { get; set; }
    }
}

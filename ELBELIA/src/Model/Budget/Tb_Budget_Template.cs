// ELBELIA Model class: a row of Tb_Budget_Template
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

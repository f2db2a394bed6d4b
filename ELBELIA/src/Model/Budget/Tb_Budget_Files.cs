// ELBELIA Model class: a row of Tb_Budget_Files
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.Budget
{
    /// <summary>Row of table Tb_Budget_Files.</summary>
    [Serializable]
    public class Tb_Budget_Files
    {
        public string Id { get; set; }
    }
}

// ELBELIA Model class: a row of Tb_Budget_ChangeDetail
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.Budget
{
    /// <summary>Row of table Tb_Budget_ChangeDetail.</summary>
    [Serializable]
    public class Tb_Budget_ChangeDetail
    {
        public string Id { get; set; }
    }
}

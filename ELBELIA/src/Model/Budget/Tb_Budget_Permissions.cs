// ELBELIA Model class: a row of Tb_Budget_Permissions
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.Budget
{
    /// <summary>Row of table Tb_Budget_Permissions.</summary>
    [Serializable]
    public class Tb_Budget_Permissions
    {
        public string Id { get; set; }
        public string RoleCode { get; set; }
        public string UnitId { get; set; }
    }
}

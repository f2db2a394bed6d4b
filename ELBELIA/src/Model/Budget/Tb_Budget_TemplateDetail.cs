// ELBELIA Model class: a row of Tb_Budget_TemplateDetail
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.Budget
{
    /// <summary>Row of table Tb_Budget_TemplateDetail.</summary>
    [Serializable]
    public class Tb_Budget_TemplateDetail
    {
        public string Id { get; set; }
    }
}

// ELBELIA Model class: a row of Tb_HSPR_Community
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.HSPR
{
    /// <summary>Row of table Tb_HSPR_Community.</summary>
    [Serializable]
    public class Tb_HSPR_Community
    {
        public string Id { get; set; }
    }
}

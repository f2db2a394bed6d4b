// ELBELIA Model class: a row of Tb_CM_PayDetail
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.Cost
{
    /// <summary>Row of table Tb_CM_PayDetail.</summary>
    [Serializable]
    public class Tb_CM_PayDetail
    {
        public string Id { get; set; }
    }
}

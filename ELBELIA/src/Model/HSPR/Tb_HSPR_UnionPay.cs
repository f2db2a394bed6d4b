// ELBELIA Model class: a row of Tb_HSPR_UnionPay
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.HSPR
{
    /// <summary>Row of table Tb_HSPR_UnionPay.</summary>
    [Serializable]
    public class Tb_HSPR_UnionPay
    {
        public string Id { get; set; }
    }
}

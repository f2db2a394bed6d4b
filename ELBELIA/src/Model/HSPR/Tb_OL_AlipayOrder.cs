// ELBELIA Model class: a row of Tb_OL_AlipayOrder
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.HSPR
{
    /// <summary>Row of table Tb_OL_AlipayOrder.</summary>
    [Serializable]
    public class Tb_OL_AlipayOrder
    {
        public string Id { get; set; }
    }
}

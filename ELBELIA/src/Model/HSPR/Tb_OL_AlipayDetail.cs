// ELBELIA Model class: a row of Tb_OL_AlipayDetail
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.HSPR
{
    /// <summary>Row of table Tb_OL_AlipayDetail.</summary>
    [Serializable]
    public class Tb_OL_AlipayDetail
    {
        public string Id { get; set; }
    }
}

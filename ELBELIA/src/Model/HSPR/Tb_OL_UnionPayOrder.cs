// ELBELIA Model class: a row of Tb_OL_UnionPayOrder
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.HSPR
{
    /// <summary>Row of table Tb_OL_UnionPayOrder.</summary>
    [Serializable]
    public class Tb_OL_UnionPayOrder
    {
        public string Id { get; set; }
    }
}

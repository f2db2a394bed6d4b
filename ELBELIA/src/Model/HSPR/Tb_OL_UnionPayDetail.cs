// ELBELIA Model class: a row of Tb_OL_UnionPayDetail
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.HSPR
{
    /// <summary>Row of table Tb_OL_UnionPayDetail.</summary>
    [Serializable]
    public class Tb_OL_UnionPayDetail
    {
        public string Id { get; set; }
    }
}

// ELBELIA Model class: a row of Tb_OL_WeiXinPayOrder
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.HSPR
{
    /// <summary>Row of table Tb_OL_WeiXinPayOrder.</summary>
    [Serializable]
    public class Tb_OL_WeiXinPayOrder
    {
        public string Id { get; set; }
    }
}

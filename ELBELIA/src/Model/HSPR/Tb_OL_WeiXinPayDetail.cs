// ELBELIA Model class: a row of Tb_OL_WeiXinPayDetail
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.HSPR
{
    /// <summary>Row of table Tb_OL_WeiXinPayDetail.</summary>
    [Serializable]
    public class Tb_OL_WeiXinPayDetail
    {
        public string Id { get; set; }
    }
}

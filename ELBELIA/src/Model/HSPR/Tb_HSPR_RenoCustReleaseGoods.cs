// ELBELIA Model class: a row of Tb_HSPR_RenoCustReleaseGoods
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.HSPR
{
    /// <summary>Row of table Tb_HSPR_RenoCustReleaseGoods.</summary>
    [Serializable]
    public class Tb_HSPR_RenoCustReleaseGoods
    {
        public int ReleaseGoodsID { get; set; }
        public string RenoID { get; set; }
        public string CommID { get; set; }
        public int? IsDelete { get; set; }
    }
}

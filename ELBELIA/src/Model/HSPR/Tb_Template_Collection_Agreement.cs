// ELBELIA Model class: a row of Tb_Template_Collection_Agreement
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.HSPR
{
    /// <summary>Row of table Tb_Template_Collection_Agreement.</summary>
    [Serializable]
    public class Tb_Template_Collection_Agreement
    {
        public DateTime CreateDate { get; set; }
        public string ID { get; set; }
        public string Operator { get; set; }
    }
}

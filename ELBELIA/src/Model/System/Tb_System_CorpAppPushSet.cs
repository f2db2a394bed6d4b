// ELBELIA Model class: a row of Tb_System_CorpAppPushSet
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.System
{
    /// <summary>Row of table Tb_System_CorpAppPushSet.</summary>
    [Serializable]
    public class Tb_System_CorpAppPushSet
    {
        public int CorpID { get; set; }
        public Guid IID { get; set; }
        public int IsAppPushMsg { get; set; }
        public string LoginCode { get; set; }
    }
}

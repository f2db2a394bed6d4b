// ELBELIA Model class: a row of Tb_CM_BorrowManager
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.Cost
{
    /// <summary>Row of table Tb_CM_BorrowManager.</summary>
    [Serializable]
    public class Tb_CM_BorrowManager
    {
        public string State { get; set; }
        public string Id { get; set; }
    }
}

// ELBELIA Model class: a row of Tb_HSPR_RenoKeysBorrow
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.HSPR
{
    /// <summary>Row of table Tb_HSPR_RenoKeysBorrow.</summary>
    [Serializable]
    public class Tb_HSPR_RenoKeysBorrow
    {
        public int BorrowNum { get; set; }
        public string BorrowType { get; set; }
        public string KeyId { get; set; }
        public string BorrowId { get; set; }
    }
}

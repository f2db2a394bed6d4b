// ELBELIA Model class (el2): members as the callers use them
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.Material
{
    /// <summary>Row of table Tb_Dict_Dictionary.</summary>
    [Serializable]
    public class Tb_Dict_Dictionary
    {
        public string Id { get; set; }
        public int IsDelete { get; set; }
    }
}

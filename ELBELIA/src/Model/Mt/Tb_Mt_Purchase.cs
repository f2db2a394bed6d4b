/*
 * Serializable Tb_Mt_Purchase row of three string properties, each stored as set, null included.
 */
using System;

namespace ELBELIA.Model.Mt
{
    /// <summary>A row of table Tb_Mt_Purchase.</summary>
    [Serializable]
    public class Tb_Mt_Purchase
    {
        public string Id { get; set; }
        public string Memo { get; set; }
        public string State { get; set; }
    }
}

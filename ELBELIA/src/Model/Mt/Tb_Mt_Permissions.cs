/*
 * Serializable Tb_Mt_Permissions row pairing a RoleCode string with a WareHouseId string, with no
 * checks.
 */
using System;

namespace ELBELIA.Model.Mt
{
    /// <summary>A row of table Tb_Mt_Permissions.</summary>
    [Serializable]
    public class Tb_Mt_Permissions
    {
        public string Id { get; set; }
        public string RoleCode { get; set; }
        public string WareHouseId { get; set; }
    }
}

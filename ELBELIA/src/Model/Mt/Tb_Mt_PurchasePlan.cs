/*
 * Serializable Tb_Mt_PurchasePlan row with an Id, a PlanNum and a State, all plain strings.
 */
using System;

namespace ELBELIA.Model.Mt
{
    /// <summary>A row of table Tb_Mt_PurchasePlan.</summary>
    [Serializable]
    public class Tb_Mt_PurchasePlan
    {
        public string Id { get; set; }
        public string PlanNum { get; set; }
        public string State { get; set; }
    }
}

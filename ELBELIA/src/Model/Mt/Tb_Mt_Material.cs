/*
 * Serializable Tb_Mt_Material row of descriptive string fields plus a nullable IsDelete flag, with
 * no checks on any value.
 */
using System;

namespace ELBELIA.Model.Mt
{
    /// <summary>A row of table Tb_Mt_Material.</summary>
    [Serializable]
    public class Tb_Mt_Material
    {
        public string Id { get; set; }
        /// <summary>
        /// Nullable int rather than bool, so null is distinct from 0.
        /// </summary>
        public int? IsDelete { get; set; }
        public string Num { get; set; }
        public string Specification { get; set; }
        public string Name { get; set; }
        public string TypeCode { get; set; }
        public string Spell { get; set; }
        public string Property { get; set; }
        public string Unit { get; set; }
        public string Brand { get; set; }
        public string Color { get; set; }
        public string OriginPlace { get; set; }
        /// <summary>
        /// Text, not a number or TimeSpan, so this class fixes no unit.
        /// </summary>
        public string WarrantyPeriod { get; set; }
    }
}

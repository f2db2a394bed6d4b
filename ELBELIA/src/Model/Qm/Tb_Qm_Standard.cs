/*
 * Serializable data holder of twelve properties, mostly strings, with IsCoerce, IsUse, Point and
 * Sort as nullable ints; nothing here bounds them or checks SuitableItemTypeId.
 */
using System;

namespace ELBELIA.Model.Qm
{
    /// <summary>A row of table Tb_Qm_Standard.</summary>
    [Serializable]
    public class Tb_Qm_Standard
    {
        public string Id { get; set; }
        public string CheckStandard { get; set; }
        public string CheckWay { get; set; }
        public string Code { get; set; }
        public int? IsCoerce { get; set; }
        public int? IsUse { get; set; }
        /// <summary>
        /// Point is a nullable int here but a non-nullable decimal in Tb_Qm_Task, so copying it
        /// across needs a null check.
        /// </summary>
        public int? Point { get; set; }
        public string Professional { get; set; }
        public int? Sort { get; set; }
        public string SuitableItemTypeId { get; set; }
        public string Type { get; set; }
        public string TypeDescription { get; set; }
    }
}

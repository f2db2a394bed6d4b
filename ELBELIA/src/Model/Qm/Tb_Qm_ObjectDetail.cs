/*
 * Serializable data holder of three strings and a nullable int; nothing here ties ObjId or
 * StandardId to any other record or checks their values.
 */
using System;

namespace ELBELIA.Model.Qm
{
    /// <summary>A row of table Tb_Qm_ObjectDetail.</summary>
    [Serializable]
    public class Tb_Qm_ObjectDetail
    {
        public string Id { get; set; }
        public int? IsDelete { get; set; }
        public string ObjId { get; set; }
        public string StandardId { get; set; }
    }
}

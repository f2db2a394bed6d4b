using System;

namespace ELBELIA.Model.Cp
{
    /// <summary>A row of table Tb_CP_PointObject.</summary>
    [Serializable]
    public class Tb_CP_PointObject
    {
        public string Id { get; set; }
    }
}

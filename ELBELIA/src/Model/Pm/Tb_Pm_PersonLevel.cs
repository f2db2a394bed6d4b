using System;

namespace ELBELIA.Model.Pm
{
    /// <summary>A row of table Tb_Pm_PersonLevel.</summary>
    [Serializable]
    public class Tb_Pm_PersonLevel
    {
        public string Id { get; set; }
    }
}

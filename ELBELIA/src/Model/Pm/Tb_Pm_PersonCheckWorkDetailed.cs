using System;

namespace ELBELIA.Model.Pm
{
    /// <summary>A row of table Tb_Pm_PersonCheckWorkDetailed.</summary>
    [Serializable]
    public class Tb_Pm_PersonCheckWorkDetailed
    {
        public string Id { get; set; }
    }
}

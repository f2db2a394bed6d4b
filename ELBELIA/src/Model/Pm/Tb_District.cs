using System;

namespace ELBELIA.Model.Pm
{
    /// <summary>A row of table Tb_District.</summary>
    [Serializable]
    public class Tb_District
    {
    }
}

using System;

namespace ELBELIA.Model.Pm
{
    /// <summary>A row of table Tb_City.</summary>
    [Serializable]
    public class Tb_City
    {
    }
}

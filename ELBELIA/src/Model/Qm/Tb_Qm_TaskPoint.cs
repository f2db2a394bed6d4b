using System;

namespace ELBELIA.Model.Qm
{
    /// <summary>A row of table Tb_Qm_TaskPoint.</summary>
    [Serializable]
    public class Tb_Qm_TaskPoint
    {
    }
}

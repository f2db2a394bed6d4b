// ELBELIA Model class (el2): members as the callers use them
using System;
using System.Collections.Generic;

namespace ELBELIA.Model.Lease
{
    /// <summary>Row of table Tb_Lease_Contract.</summary>
    [Serializable]
    public class Tb_Lease_Contract
    {

    }
}

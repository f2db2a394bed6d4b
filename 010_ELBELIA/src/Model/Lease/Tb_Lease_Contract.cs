// ELBELIA Model class: a row of Tb_Lease_Contract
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

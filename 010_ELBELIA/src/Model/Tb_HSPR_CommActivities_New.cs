// ELBELIA Model class (el2): members as the callers use them
using System;
using System.Collections.Generic;

namespace ELBELIA.Model
{
    /// <summary>Row of table Tb_HSPR_CommActivities_New.</summary>
    [Serializable]
    public class Tb_HSPR_CommActivities_New
    {

    }
}

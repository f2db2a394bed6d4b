// ELBELIA Model class (el2): members as the callers use them
using System;
using System.Collections.Generic;

namespace ELBELIA.Model
{
    /// <summary>Row of table M_view_HSPR_ExpenseFees_Filter.</summary>
    [Serializable]
    public class M_view_HSPR_ExpenseFees_Filter
    {

    }
}

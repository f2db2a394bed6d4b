// ELBELIA Model class: a row of M_View_HSPR_FeesDueStatic_XH_Filter
using System;
using System.Collections.Generic;

namespace ELBELIA.Model
{
    /// <summary>Row of table M_View_HSPR_FeesDueStatic_XH_Filter.</summary>
    [Serializable]
    public class M_View_HSPR_FeesDueStatic_XH_Filter
    {

    }
}

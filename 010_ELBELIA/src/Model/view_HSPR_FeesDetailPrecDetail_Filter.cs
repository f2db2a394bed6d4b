// ELBELIA Model class (el2): members as the callers use them
using System;
using System.Collections.Generic;

namespace ELBELIA.Model
{
    /// <summary>Row of table view_HSPR_FeesDetailPrecDetail_Filter.</summary>
    [Serializable]
    public class view_HSPR_FeesDetailPrecDetail_Filter
    {

    }
}

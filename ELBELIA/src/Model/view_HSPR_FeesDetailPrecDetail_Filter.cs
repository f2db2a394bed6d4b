// ELBELIA Model class: a row of view_HSPR_FeesDetailPrecDetail_Filter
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

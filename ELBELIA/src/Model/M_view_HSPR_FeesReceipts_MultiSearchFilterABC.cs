// ELBELIA Model class: a row of M_view_HSPR_FeesReceipts_MultiSearchFilterABC
using System;
using System.Collections.Generic;

namespace ELBELIA.Model
{
    /// <summary>Row of table M_view_HSPR_FeesReceipts_MultiSearchFilterABC.</summary>
    [Serializable]
    public class M_view_HSPR_FeesReceipts_MultiSearchFilterABC
    {

    }
}

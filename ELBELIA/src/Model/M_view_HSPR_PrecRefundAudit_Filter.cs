// ELBELIA Model class: a row of M_view_HSPR_PrecRefundAudit_Filter
using System;
using System.Collections.Generic;

namespace ELBELIA.Model
{
    /// <summary>Row of table M_view_HSPR_PrecRefundAudit_Filter.</summary>
    [Serializable]
    public class M_view_HSPR_PrecRefundAudit_Filter
    {

    }
}

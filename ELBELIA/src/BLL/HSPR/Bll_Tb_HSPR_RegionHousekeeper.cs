// ELBELIA BLL class : the methods on table Tb_HSPR_RegionHousekeeper through TableSql
using System;
using System.Collections.Generic;
using System.Data;
using ELBELIA.Common;
using ELBELIA.DAL;
using ELBELIA.Model.HSPR;

namespace ELBELIA.BLL.HSPR
{
    public partial class Bll_Tb_HSPR_RegionHousekeeper
    {
        public Bll_Tb_HSPR_RegionHousekeeper() { }

        public bool Add(Tb_HSPR_RegionHousekeeper model)
        {
            // True when the insert reported at least one row.
            return TableSql.Insert(model) > 0;
        }

        public bool Delete(Guid IID)
        {
            // The key IID is a Guid here, where most of these classes use string keys. True when a
            // row was removed.
            return TableSql.Delete<Tb_HSPR_RegionHousekeeper>("IID", IID) > 0;
        }
    }
}

// ELBELIA BLL class : the methods on table Tb_HSPR_WaivSettlement through TableSql
using System;
using System.Collections.Generic;
using System.Data;
using ELBELIA.Common;
using ELBELIA.DAL;
using ELBELIA.Model.HSPR;

namespace ELBELIA.BLL.HSPR
{
    public partial class Bll_Tb_HSPR_WaivSettlement
    {
        public Bll_Tb_HSPR_WaivSettlement() { }

        public bool Add(Tb_HSPR_WaivSettlement model)
        {
            // True when the insert reported at least one row.
            return TableSql.Insert(model) > 0;
        }

        public bool Delete(string SettlementID)
        {
            // Removes the settlement by SettlementID. Returns false when no row matched.
            return TableSql.Delete<Tb_HSPR_WaivSettlement>("SettlementID", SettlementID) > 0;
        }

        public DataSet GetList(string strWhere)
        {
            // Returns every row matching the filter, with no row limit or ordering, unlike the
            // three-argument overload.
            return TableSql.Select<Tb_HSPR_WaivSettlement>(strWhere);
        }
    }
}

// ELBELIA BLL class : the methods on table Tb_CM_CostUnit through TableSql
using System;
using System.Collections.Generic;
using System.Data;
using ELBELIA.Common;
using ELBELIA.DAL;
using ELBELIA.Model.Cost;

namespace ELBELIA.BLL.Cost
{
    public partial class Bll_Tb_CM_CostUnit
    {
        public Bll_Tb_CM_CostUnit() { }

        public bool Add(Tb_CM_CostUnit model)
        {
            return TableSql.Insert(model) > 0;
        }

        /// <summary>
        /// Deletes by CostId and yields true only when TableSql.Delete counts more than zero rows.
        /// </summary>
        public bool Delete(string CostId)
        {
            return TableSql.Delete<Tb_CM_CostUnit>("CostId", CostId) > 0;
        }

        /// <summary>
        /// Returns whatever TableSql.Select gives for strWhere, which is passed without change.
        /// </summary>
        public DataSet GetList(string strWhere)
        {
            return TableSql.Select<Tb_CM_CostUnit>(strWhere);
        }

        /// <summary>
        /// Shares the CostId key with Delete; an Update count of 0 becomes false.
        /// </summary>
        public bool Update(Tb_CM_CostUnit model)
        {
            return TableSql.Update(model, "CostId") > 0;
        }
    }
}

// ELBELIA BLL class : the methods on table Tb_CM_CostWorkFlow through TableSql
using System;
using System.Collections.Generic;
using System.Data;
using ELBELIA.Common;
using ELBELIA.DAL;
using ELBELIA.Model.Cost;

namespace ELBELIA.BLL.Cost
{
    public partial class Bll_Tb_CM_CostWorkFlow
    {
        public Bll_Tb_CM_CostWorkFlow() { }

        public bool Add(Tb_CM_CostWorkFlow model)
        {
            return TableSql.Insert(model) > 0;
        }

        /// <summary>
        /// Deletes by the Id column and is true only when TableSql.Delete counts more than zero
        /// rows, so an unmatched Id gives false.
        /// </summary>
        public bool Delete(string Id)
        {
            return TableSql.Delete<Tb_CM_CostWorkFlow>("Id", Id) > 0;
        }

        /// <summary>
        /// Hands strWhere unchanged to TableSql.Select.
        /// </summary>
        public DataSet GetList(string strWhere)
        {
            return TableSql.Select<Tb_CM_CostWorkFlow>(strWhere);
        }

        /// <summary>
        /// Uses the same Id key as Delete; a count of 0 becomes false.
        /// </summary>
        public bool Update(Tb_CM_CostWorkFlow model)
        {
            return TableSql.Update(model, "Id") > 0;
        }
    }
}

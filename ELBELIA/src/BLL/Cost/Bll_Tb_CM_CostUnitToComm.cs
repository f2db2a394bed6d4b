// ELBELIA BLL class : the methods on table Tb_CM_CostUnitToComm through TableSql
using System;
using System.Collections.Generic;
using System.Data;
using ELBELIA.Common;
using ELBELIA.DAL;
using ELBELIA.Model.Cost;

namespace ELBELIA.BLL.Cost
{
    public partial class Bll_Tb_CM_CostUnitToComm
    {
        public Bll_Tb_CM_CostUnitToComm() { }

        public bool Add(Tb_CM_CostUnitToComm model)
        {
            return TableSql.Insert(model) > 0;
        }

        /// <summary>
        /// Returns the rows as a DataSet; GetModelList takes the same kind of filter text but asks
        /// TableSql.ModelList for typed objects.
        /// </summary>
        public DataSet GetList(string strWhere)
        {
            return TableSql.Select<Tb_CM_CostUnitToComm>(strWhere);
        }

        /// <summary>
        /// Passes strWhere unchanged to TableSql.ModelList and returns its list as is.
        /// </summary>
        public List<Tb_CM_CostUnitToComm> GetModelList(string strWhere)
        {
            return TableSql.ModelList<Tb_CM_CostUnitToComm>(strWhere);
        }

        /// <summary>
        /// Keys the update on UcId and returns true only for a count above zero.
        /// </summary>
        public bool Update(Tb_CM_CostUnitToComm model)
        {
            return TableSql.Update(model, "UcId") > 0;
        }
    }
}

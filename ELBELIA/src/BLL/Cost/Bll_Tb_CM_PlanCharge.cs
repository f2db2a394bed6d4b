// ELBELIA BLL class : the methods on table Tb_CM_PlanCharge through TableSql
using System;
using System.Collections.Generic;
using System.Data;
using ELBELIA.Common;
using ELBELIA.DAL;
using ELBELIA.Model.Cost;

namespace ELBELIA.BLL.Cost
{
    public partial class Bll_Tb_CM_PlanCharge
    {
        /// <summary>
        /// The constructor sets nothing; both methods key or filter through TableSql directly.
        /// </summary>
        public Bll_Tb_CM_PlanCharge() { }

        /// <summary>
        /// Removes rows by Id and is true only when TableSql.Delete reports more than zero rows.
        /// </summary>
        public bool Delete(string Id)
        {
            return TableSql.Delete<Tb_CM_PlanCharge>("Id", Id) > 0;
        }

        /// <summary>
        /// Hands strWhere to TableSql.Select without change.
        /// </summary>
        public DataSet GetList(string strWhere)
        {
            return TableSql.Select<Tb_CM_PlanCharge>(strWhere);
        }
    }
}

// ELBELIA BLL class : the methods on table Tb_CM_Plan through TableSql
using System;
using System.Collections.Generic;
using System.Data;
using ELBELIA.Common;
using ELBELIA.DAL;
using ELBELIA.Model.Cost;

namespace ELBELIA.BLL.Cost
{
    public partial class Bll_Tb_CM_Plan
    {
        public Bll_Tb_CM_Plan() { }

        /// <summary>
        /// Reads by Id, the same key column that Update writes against.
        /// </summary>
        public Tb_CM_Plan GetModel(string Id)
        {
            return TableSql.GetModel<Tb_CM_Plan>("Id", Id);
        }

        /// <summary>
        /// True only for an Update count above zero; a count of 0 gives false.
        /// </summary>
        public bool Update(Tb_CM_Plan model)
        {
            return TableSql.Update(model, "Id") > 0;
        }
    }
}

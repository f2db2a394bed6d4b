// ELBELIA BLL class : the methods on table Tb_Budget_Plan through TableSql
using System;
using System.Collections.Generic;
using System.Data;
using ELBELIA.Common;
using ELBELIA.DAL;
using ELBELIA.Model.Budget;

namespace ELBELIA.BLL.Budget
{
    public partial class Bll_Tb_Budget_Plan
    {
        /// <summary>
        /// Holds no fields. All work is forwarded to static TableSql members.
        /// </summary>
        public Bll_Tb_Budget_Plan() { }

        public Tb_Budget_Plan GetModel(string Id)
        {
            // Passes the column name "Id" and the given value to TableSql.GetModel.
            return TableSql.GetModel<Tb_Budget_Plan>("Id", Id);
        }

        public bool Update(Tb_Budget_Plan model)
        {
            // Uses "Id" as the key column. It returns true only when TableSql.Update returns a
            // count above 0, and false otherwise.
            return TableSql.Update(model, "Id") > 0;
        }
    }
}

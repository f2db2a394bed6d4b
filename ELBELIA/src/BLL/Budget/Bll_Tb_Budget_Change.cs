// ELBELIA BLL class : the methods on table Tb_Budget_Change through TableSql
using System;
using System.Collections.Generic;
using System.Data;
using ELBELIA.Common;
using ELBELIA.DAL;
using ELBELIA.Model.Budget;

namespace ELBELIA.BLL.Budget
{
    public partial class Bll_Tb_Budget_Change
    {
        /// <summary>
        /// Holds no fields. Every method forwards to static TableSql members, so any instance
        /// behaves the same.
        /// </summary>
        public Bll_Tb_Budget_Change() { }

        public Tb_Budget_Change GetModel(string ChangeID)
        {
            // Passes the key column name "ChangeID" and the given value to TableSql.GetModel.
            return TableSql.GetModel<Tb_Budget_Change>("ChangeID", ChangeID);
        }

        public bool Update(Tb_Budget_Change model)
        {
            // Uses "ChangeID" as the key column and returns true only when TableSql.Update returns
            // a count above 0.
            return TableSql.Update(model, "ChangeID") > 0;
        }
    }
}

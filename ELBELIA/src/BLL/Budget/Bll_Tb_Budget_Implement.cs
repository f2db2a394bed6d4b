// ELBELIA BLL class : the methods on table Tb_Budget_Implement through TableSql
using System;
using System.Collections.Generic;
using System.Data;
using ELBELIA.Common;
using ELBELIA.DAL;
using ELBELIA.Model.Budget;

namespace ELBELIA.BLL.Budget
{
    public partial class Bll_Tb_Budget_Implement
    {
        /// <summary>
        /// Holds no state. Each method is a single call to static TableSql members.
        /// </summary>
        public Bll_Tb_Budget_Implement() { }

        public Tb_Budget_Implement GetModel(string ImplementID)
        {
            // Looks up a row by the column named "ImplementID", passing the given id to
            // TableSql.GetModel.
            return TableSql.GetModel<Tb_Budget_Implement>("ImplementID", ImplementID);
        }

        public bool Update(Tb_Budget_Implement model)
        {
            // Updates by the "ImplementID" key column. The result is true only when the count
            // returned is greater than 0.
            return TableSql.Update(model, "ImplementID") > 0;
        }
    }
}

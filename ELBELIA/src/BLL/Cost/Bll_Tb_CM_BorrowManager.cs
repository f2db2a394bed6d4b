// ELBELIA BLL class : the methods on table Tb_CM_BorrowManager through TableSql
using System;
using System.Collections.Generic;
using System.Data;
using ELBELIA.Common;
using ELBELIA.DAL;
using ELBELIA.Model.Cost;

namespace ELBELIA.BLL.Cost
{
    public partial class Bll_Tb_CM_BorrowManager
    {
        /// <summary>
        /// Holds no state, so a new instance is no different from any other.
        /// </summary>
        public Bll_Tb_CM_BorrowManager() { }

        public Tb_CM_BorrowManager GetModel(string Id)
        {
            // Fetches by the column named "Id", handing the value to TableSql.GetModel.
            return TableSql.GetModel<Tb_CM_BorrowManager>("Id", Id);
        }

        public bool Update(Tb_CM_BorrowManager model)
        {
            // Updates by the "Id" key column and turns the count returned into a bool: positive
            // gives true, 0 or less gives false.
            return TableSql.Update(model, "Id") > 0;
        }
    }
}

// ELBELIA BLL class : the methods on table Tb_CM_ContractChange through TableSql
using System;
using System.Collections.Generic;
using System.Data;
using ELBELIA.Common;
using ELBELIA.DAL;
using ELBELIA.Model.Cost;

namespace ELBELIA.BLL.Cost
{
    public partial class Bll_Tb_CM_ContractChange
    {
        /// <summary>
        /// Holds no state; all work goes through static TableSql members.
        /// </summary>
        public Bll_Tb_CM_ContractChange() { }

        public bool Add(Tb_CM_ContractChange model)
        {
            // The count from TableSql.Insert becomes true only when it is above 0.
            return TableSql.Insert(model) > 0;
        }

        public DataSet GetList(string strWhere)
        {
            // Passes strWhere unchanged to TableSql.Select and returns its DataSet.
            return TableSql.Select<Tb_CM_ContractChange>(strWhere);
        }

        public Tb_CM_ContractChange GetModel(string ChangeId)
        {
            // Looks up by the column named "ChangeId", spelled with a lower-case d, unlike
            // "ChangeID" in Bll_Tb_Budget_Change.
            return TableSql.GetModel<Tb_CM_ContractChange>("ChangeId", ChangeId);
        }

        public bool Update(Tb_CM_ContractChange model)
        {
            // Uses "ChangeId" as the key column and returns true only when the count is above 0.
            return TableSql.Update(model, "ChangeId") > 0;
        }
    }
}

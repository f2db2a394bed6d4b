// ELBELIA BLL class : the methods on table Tb_CM_ContractCharge through TableSql
using System;
using System.Collections.Generic;
using System.Data;
using ELBELIA.Common;
using ELBELIA.DAL;
using ELBELIA.Model.Cost;

namespace ELBELIA.BLL.Cost
{
    public partial class Bll_Tb_CM_ContractCharge
    {
        /// <summary>
        /// Holds no fields. Each method is one call to static TableSql members.
        /// </summary>
        public Bll_Tb_CM_ContractCharge() { }

        public bool Add(Tb_CM_ContractCharge model)
        {
            // Returns true only when TableSql.Insert returns a positive count.
            return TableSql.Insert(model) > 0;
        }

        public DataSet GetList(string strWhere)
        {
            // Hands strWhere to TableSql.Select unchanged and returns the DataSet it gives back.
            return TableSql.Select<Tb_CM_ContractCharge>(strWhere);
        }

        public Tb_CM_ContractCharge GetModel(string ChId)
        {
            // Looks up by the key column "ChId", passing the given id to TableSql.GetModel.
            return TableSql.GetModel<Tb_CM_ContractCharge>("ChId", ChId);
        }

        public bool Update(Tb_CM_ContractCharge model)
        {
            // Updates by the "ChId" key column. A count of 0 or less gives false, and any positive
            // count gives true.
            return TableSql.Update(model, "ChId") > 0;
        }
    }
}

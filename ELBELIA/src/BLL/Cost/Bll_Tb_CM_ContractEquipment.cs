// ELBELIA BLL class : the methods on table Tb_CM_ContractEquipment through TableSql
using System;
using System.Collections.Generic;
using System.Data;
using ELBELIA.Common;
using ELBELIA.DAL;
using ELBELIA.Model.Cost;

namespace ELBELIA.BLL.Cost
{
    public partial class Bll_Tb_CM_ContractEquipment
    {
        public Bll_Tb_CM_ContractEquipment() { }

        /// <summary>
        /// True only when TableSql.Insert returns more than zero, so a count of 1 yields true and 0
        /// yields false.
        /// </summary>
        public bool Add(Tb_CM_ContractEquipment model)
        {
            return TableSql.Insert(model) > 0;
        }

        public Tb_CM_ContractEquipment GetModel(string CeId)
        {
            return TableSql.GetModel<Tb_CM_ContractEquipment>("CeId", CeId);
        }

        /// <summary>
        /// Keys the update on CeId, the same column GetModel looks up, and reports false when the
        /// count is 0.
        /// </summary>
        public bool Update(Tb_CM_ContractEquipment model)
        {
            return TableSql.Update(model, "CeId") > 0;
        }
    }
}

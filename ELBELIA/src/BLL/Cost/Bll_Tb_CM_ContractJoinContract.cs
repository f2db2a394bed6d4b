// ELBELIA BLL class : the methods on table Tb_CM_ContractJoinContract through TableSql
using System;
using System.Collections.Generic;
using System.Data;
using ELBELIA.Common;
using ELBELIA.DAL;
using ELBELIA.Model.Cost;

namespace ELBELIA.BLL.Cost
{
    public partial class Bll_Tb_CM_ContractJoinContract
    {
        public Bll_Tb_CM_ContractJoinContract() { }

        /// <summary>
        /// Reports true only when the Insert count is above zero, such as 1; a count of 0 reports
        /// false.
        /// </summary>
        public bool Add(Tb_CM_ContractJoinContract model)
        {
            return TableSql.Insert(model) > 0;
        }

        public Tb_CM_ContractJoinContract GetModel(string JcId)
        {
            return TableSql.GetModel<Tb_CM_ContractJoinContract>("JcId", JcId);
        }

        /// <summary>
        /// Updates by JcId, the key GetModel also uses; any count above zero gives true, not just a
        /// count of exactly one.
        /// </summary>
        public bool Update(Tb_CM_ContractJoinContract model)
        {
            return TableSql.Update(model, "JcId") > 0;
        }
    }
}

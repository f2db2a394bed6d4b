// ELBELIA BLL class : the methods on table Tb_CM_ContractTender through TableSql
using System;
using System.Collections.Generic;
using System.Data;
using ELBELIA.Common;
using ELBELIA.DAL;
using ELBELIA.Model.Cost;

namespace ELBELIA.BLL.Cost
{
    public partial class Bll_Tb_CM_ContractTender
    {
        public Bll_Tb_CM_ContractTender() { }

        /// <summary>
        /// True only when TableSql.Insert returns more than zero; a count of 0 maps to false.
        /// </summary>
        public bool Add(Tb_CM_ContractTender model)
        {
            return TableSql.Insert(model) > 0;
        }

        public Tb_CM_ContractTender GetModel(string CtId)
        {
            return TableSql.GetModel<Tb_CM_ContractTender>("CtId", CtId);
        }

        /// <summary>
        /// Keys the update on CtId, the column GetModel reads by; a count of 0 gives false.
        /// </summary>
        public bool Update(Tb_CM_ContractTender model)
        {
            return TableSql.Update(model, "CtId") > 0;
        }
    }
}

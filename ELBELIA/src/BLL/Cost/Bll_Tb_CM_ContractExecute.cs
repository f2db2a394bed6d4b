// ELBELIA BLL class : the methods on table Tb_CM_ContractExecute through TableSql
using System;
using System.Collections.Generic;
using System.Data;
using ELBELIA.Common;
using ELBELIA.DAL;
using ELBELIA.Model.Cost;

namespace ELBELIA.BLL.Cost
{
    public partial class Bll_Tb_CM_ContractExecute
    {
        public Bll_Tb_CM_ContractExecute() { }

        public bool Add(Tb_CM_ContractExecute model)
        {
            return TableSql.Insert(model) > 0;
        }

        /// <summary>
        /// Deletes by the CeId column and is true only when TableSql.Delete returns a count above
        /// zero, so an id that matches nothing gives false.
        /// </summary>
        public bool Delete(string CeId)
        {
            return TableSql.Delete<Tb_CM_ContractExecute>("CeId", CeId) > 0;
        }

        /// <summary>
        /// Uses CeId as the key column, as Delete does, and maps a count of 0 to false.
        /// </summary>
        public bool Update(Tb_CM_ContractExecute model)
        {
            return TableSql.Update(model, "CeId") > 0;
        }
    }
}

// ELBELIA BLL class : the methods on table Tb_CM_ContractContent through TableSql
using System;
using System.Collections.Generic;
using System.Data;
using ELBELIA.Common;
using ELBELIA.DAL;
using ELBELIA.Model.Cost;

namespace ELBELIA.BLL.Cost
{
    public partial class Bll_Tb_CM_ContractContent
    {
        /// <summary>
        /// The constructor sets nothing, and each method below makes a single TableSql call for
        /// this table.
        /// </summary>
        public Bll_Tb_CM_ContractContent() { }

        /// <summary>
        /// Returns true only when TableSql.Insert reports a count above zero, so a count of 1 gives
        /// true and 0 gives false.
        /// </summary>
        public bool Add(Tb_CM_ContractContent model)
        {
            return TableSql.Insert(model) > 0;
        }

        /// <summary>
        /// Passes strWhere to TableSql.Select unchanged and adds no checks of its own.
        /// </summary>
        public DataSet GetList(string strWhere)
        {
            return TableSql.Select<Tb_CM_ContractContent>(strWhere);
        }

        public Tb_CM_ContractContent GetModel(string CcId)
        {
            return TableSql.GetModel<Tb_CM_ContractContent>("CcId", CcId);
        }

        /// <summary>
        /// Matches the row on CcId, the same column GetModel reads by, so both strings must name
        /// one key; a count of 0 gives false.
        /// </summary>
        public bool Update(Tb_CM_ContractContent model)
        {
            return TableSql.Update(model, "CcId") > 0;
        }
    }
}

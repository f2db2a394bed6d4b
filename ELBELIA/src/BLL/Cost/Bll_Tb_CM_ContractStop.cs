// ELBELIA BLL class : the methods on table Tb_CM_ContractStop through TableSql
using System;
using System.Collections.Generic;
using System.Data;
using ELBELIA.Common;
using ELBELIA.DAL;
using ELBELIA.Model.Cost;

namespace ELBELIA.BLL.Cost
{
    public partial class Bll_Tb_CM_ContractStop
    {
        public Bll_Tb_CM_ContractStop() { }

        /// <summary>
        /// Passes strWhere unchanged to TableSql.Select for this table.
        /// </summary>
        public DataSet GetList(string strWhere)
        {
            return TableSql.Select<Tb_CM_ContractStop>(strWhere);
        }

        /// <summary>
        /// Looks the row up by CStopId, the same key column that Update writes against.
        /// </summary>
        public Tb_CM_ContractStop GetModel(string CStopId)
        {
            return TableSql.GetModel<Tb_CM_ContractStop>("CStopId", CStopId);
        }

        /// <summary>
        /// True for any Update count above zero; a count of 0 gives false.
        /// </summary>
        public bool Update(Tb_CM_ContractStop model)
        {
            return TableSql.Update(model, "CStopId") > 0;
        }
    }
}

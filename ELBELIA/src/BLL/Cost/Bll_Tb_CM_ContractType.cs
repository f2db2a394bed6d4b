// ELBELIA BLL class : the methods on table Tb_CM_ContractType through TableSql
using System;
using System.Collections.Generic;
using System.Data;
using ELBELIA.Common;
using ELBELIA.DAL;
using ELBELIA.Model.Cost;

namespace ELBELIA.BLL.Cost
{
    public partial class Bll_Tb_CM_ContractType
    {
        public Bll_Tb_CM_ContractType() { }

        public bool Add(Tb_CM_ContractType model)
        {
            return TableSql.Insert(model) > 0;
        }

        /// <summary>
        /// Hands strWhere to TableSql.Select as it stands, with no filtering added here.
        /// </summary>
        public DataSet GetList(string strWhere)
        {
            return TableSql.Select<Tb_CM_ContractType>(strWhere);
        }

        /// <summary>
        /// Updates by the CtId column and gives true only for a count above zero, so a count of 0
        /// gives false.
        /// </summary>
        public bool Update(Tb_CM_ContractType model)
        {
            return TableSql.Update(model, "CtId") > 0;
        }
    }
}

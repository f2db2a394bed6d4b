// ELBELIA BLL class : the methods on table Tb_CM_ContractPerform through TableSql
using System;
using System.Collections.Generic;
using System.Data;
using ELBELIA.Common;
using ELBELIA.DAL;
using ELBELIA.Model.Cost;

namespace ELBELIA.BLL.Cost
{
    public partial class Bll_Tb_CM_ContractPerform
    {
        public Bll_Tb_CM_ContractPerform() { }

        public bool Add(Tb_CM_ContractPerform model)
        {
            return TableSql.Insert(model) > 0;
        }

        /// <summary>
        /// Removes rows by CpId and is true only when TableSql.Delete counts more than zero rows.
        /// </summary>
        public bool Delete(string CpId)
        {
            return TableSql.Delete<Tb_CM_ContractPerform>("CpId", CpId) > 0;
        }

        /// <summary>
        /// Hands strWhere to TableSql.Select as given; this method adds no filter and no checks.
        /// </summary>
        public DataSet GetList(string strWhere)
        {
            return TableSql.Select<Tb_CM_ContractPerform>(strWhere);
        }

        /// <summary>
        /// Keys on CpId like Delete does, and turns a count of 0 into false.
        /// </summary>
        public bool Update(Tb_CM_ContractPerform model)
        {
            return TableSql.Update(model, "CpId") > 0;
        }
    }
}

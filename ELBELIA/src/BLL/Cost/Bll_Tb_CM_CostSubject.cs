// ELBELIA BLL class : the methods on table Tb_CM_CostSubject through TableSql
using System;
using System.Collections.Generic;
using System.Data;
using ELBELIA.Common;
using ELBELIA.DAL;
using ELBELIA.Model.Cost;

namespace ELBELIA.BLL.Cost
{
    public partial class Bll_Tb_CM_CostSubject
    {
        public Bll_Tb_CM_CostSubject() { }

        /// <summary>
        /// True only when TableSql.Insert counts above zero, so a count of 1 gives true and 0 gives
        /// false.
        /// </summary>
        public bool Add(Tb_CM_CostSubject model)
        {
            return TableSql.Insert(model) > 0;
        }

        /// <summary>
        /// Hands strWhere to TableSql.Select unchanged.
        /// </summary>
        public DataSet GetList(string strWhere)
        {
            return TableSql.Select<Tb_CM_CostSubject>(strWhere);
        }

        public Tb_CM_CostSubject GetModel(string CsId)
        {
            return TableSql.GetModel<Tb_CM_CostSubject>("CsId", CsId);
        }

        /// <summary>
        /// Keys on CsId, which GetModel also uses, so both strings must name the same column; a
        /// count of 0 gives false.
        /// </summary>
        public bool Update(Tb_CM_CostSubject model)
        {
            return TableSql.Update(model, "CsId") > 0;
        }
    }
}

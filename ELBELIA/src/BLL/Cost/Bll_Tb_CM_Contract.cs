// ELBELIA BLL class : the methods on table Tb_CM_Contract through TableSql
using System;
using System.Collections.Generic;
using System.Data;
using ELBELIA.Common;
using ELBELIA.DAL;
using ELBELIA.Model.Cost;

namespace ELBELIA.BLL.Cost
{
    public partial class Bll_Tb_CM_Contract
    {
        /// <summary>
        /// Holds no fields. Each method forwards to static TableSql members for Tb_CM_Contract.
        /// </summary>
        public Bll_Tb_CM_Contract() { }

        public bool Add(Tb_CM_Contract model)
        {
            // Returns true only when TableSql.Insert returns a count above 0.
            return TableSql.Insert(model) > 0;
        }

        public DataSet GetList(string strWhere)
        {
            // Passes strWhere to TableSql.Select unchanged and returns the DataSet it gives back.
            return TableSql.Select<Tb_CM_Contract>(strWhere);
        }

        public Tb_CM_Contract GetModel(string CId)
        {
            // Looks up the row by the column named "CId".
            return TableSql.GetModel<Tb_CM_Contract>("CId", CId);
        }

        public bool Update(Tb_CM_Contract model)
        {
            // Uses "CId" as the key column. A count of 0 gives false.
            return TableSql.Update(model, "CId") > 0;
        }
    }
}

/*
 * Adds, lists as models and updates Tb_Pm_BuildProgressCount rows through TableSql, and deletes
 * them by person.
 */
using System.Collections.Generic;
using ELBELIA.Common;
using ELBELIA.Model.Pm;

namespace ELBELIA.BLL.Pm
{
    /// <summary>Rows of table Tb_Pm_BuildProgressCount (see TableSql).</summary>
    public class Bll_Tb_Pm_BuildProgressCount
    {
        public bool Add(Tb_Pm_BuildProgressCount model) { return TableSql.Insert(model) > 0; }
        /// <summary>
        /// Returns a List of models built by TableSql.ModelList for the where-text, not a DataSet.
        /// </summary>
        public List<Tb_Pm_BuildProgressCount> GetModelList(string strWhere) { return TableSql.ModelList<Tb_Pm_BuildProgressCount>(strWhere); }
        /// <summary>
        /// Matches on Id, while Delete matches on PersonId.
        /// </summary>
        public bool Update(Tb_Pm_BuildProgressCount model) { return TableSql.Update(model, "Id") > 0; }
        /// <summary>Deletes the progress rows of a person.</summary>
        public bool Delete(string PersonId) { return TableSql.Delete<Tb_Pm_BuildProgressCount>("PersonId", PersonId) > 0; }
    }
}

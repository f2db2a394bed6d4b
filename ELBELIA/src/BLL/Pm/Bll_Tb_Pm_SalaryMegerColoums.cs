/*
 * Updates merge-column models by "MergeId" and inserts new ones, each through TableSql.
 */
using ELBELIA.Common;
using ELBELIA.Model.Pm;

namespace ELBELIA.BLL.Pm
{
    /// <summary>Rows of table Tb_Pm_SalaryMegerColoums (see TableSql).</summary>
    public class Bll_Tb_Pm_SalaryMegerColoums
    {
        /// <summary>
        /// The key column is MergeId, not Id.
        /// </summary>
        public bool Update(Tb_Pm_SalaryMegerColoums model) { return TableSql.Update(model, "MergeId") > 0; }
        public bool Add(Tb_Pm_SalaryMegerColoums model) { return TableSql.Insert(model) > 0; }
    }
}

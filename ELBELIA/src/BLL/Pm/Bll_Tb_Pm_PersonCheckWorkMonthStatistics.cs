/*
 * Deletes month-statistics models by "Id" through TableSql, reporting true only for a result above
 * zero.
 */
using ELBELIA.Common;
using ELBELIA.Model.Pm;

namespace ELBELIA.BLL.Pm
{
    /// <summary>Rows of table Tb_Pm_PersonCheckWorkMonthStatistics (see TableSql).</summary>
    public class Bll_Tb_Pm_PersonCheckWorkMonthStatistics
    {
        public bool Delete(string Id) { return TableSql.Delete<Tb_Pm_PersonCheckWorkMonthStatistics>("Id", Id) > 0; }
    }
}

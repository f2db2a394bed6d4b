/*
 * Adds and updates Tb_Plan_Adjustment rows through TableSql; Update matches on AdjustmentID, not
 * on Id.
 */
using ELBELIA.Common;
using ELBELIA.Model.Plan;

namespace ELBELIA.BLL.Plan
{
    /// <summary>Rows of table Tb_Plan_Adjustment (see TableSql).</summary>
    public class Bll_Tb_Plan_Adjustment
    {
        public bool Add(Tb_Plan_Adjustment model) { return TableSql.Insert(model) > 0; }
        public bool Update(Tb_Plan_Adjustment model) { return TableSql.Update(model, "AdjustmentID") > 0; }
    }
}

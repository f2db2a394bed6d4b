/*
 * Adds Tb_Plan_AdjustmentDetail rows and lists them by a where-text through TableSql; Add is true
 * only for a count above zero.
 */
using System.Data;
using ELBELIA.Common;
using ELBELIA.Model.Plan;

namespace ELBELIA.BLL.Plan
{
    /// <summary>Rows of table Tb_Plan_AdjustmentDetail (see TableSql).</summary>
    public class Bll_Tb_Plan_AdjustmentDetail
    {
        public bool Add(Tb_Plan_AdjustmentDetail model) { return TableSql.Insert(model) > 0; }
        public DataSet GetList(string strWhere) { return TableSql.Select<Tb_Plan_AdjustmentDetail>(strWhere); }
    }
}

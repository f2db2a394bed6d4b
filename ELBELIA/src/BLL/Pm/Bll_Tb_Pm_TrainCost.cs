/*
 * Inserts, lists and deletes training-cost models through TableSql; Delete matches on "CostId".
 */
using System.Data;
using ELBELIA.Common;
using ELBELIA.Model.Pm;

namespace ELBELIA.BLL.Pm
{
    /// <summary>Rows of table Tb_Pm_TrainCost (see TableSql).</summary>
    public class Bll_Tb_Pm_TrainCost
    {
        public bool Add(Tb_Pm_TrainCost model) { return TableSql.Insert(model) > 0; }
        public DataSet GetList(string strWhere) { return TableSql.Select<Tb_Pm_TrainCost>(strWhere); }
        /// <summary>
        /// The argument is matched against CostId, not Id.
        /// </summary>
        public bool Delete(string CostId) { return TableSql.Delete<Tb_Pm_TrainCost>("CostId", CostId) > 0; }
    }
}

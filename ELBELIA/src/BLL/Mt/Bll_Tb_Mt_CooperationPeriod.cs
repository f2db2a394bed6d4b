/*
 * Adds, updates and deletes Tb_Mt_CooperationPeriod rows through TableSql by Id; each method
 * returns true only when TableSql gives a count above zero.
 */
using ELBELIA.Common;
using ELBELIA.Model.Mt;

namespace ELBELIA.BLL.Mt
{
    /// <summary>Rows of table Tb_Mt_CooperationPeriod (see TableSql).</summary>
    public class Bll_Tb_Mt_CooperationPeriod
    {
        public bool Delete(string Id) { return TableSql.Delete<Tb_Mt_CooperationPeriod>("Id", Id) > 0; }
        public bool Add(Tb_Mt_CooperationPeriod model) { return TableSql.Insert(model) > 0; }
        public bool Update(Tb_Mt_CooperationPeriod model) { return TableSql.Update(model, "Id") > 0; }
    }
}

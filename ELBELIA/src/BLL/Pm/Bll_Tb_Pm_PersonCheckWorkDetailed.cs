/*
 * Delete is the one member here: it removes by "Id" and returns true when TableSql.Delete gives a
 * positive result.
 */
using ELBELIA.Common;
using ELBELIA.Model.Pm;

namespace ELBELIA.BLL.Pm
{
    /// <summary>Rows of table Tb_Pm_PersonCheckWorkDetailed (see TableSql).</summary>
    public class Bll_Tb_Pm_PersonCheckWorkDetailed
    {
        public bool Delete(string Id) { return TableSql.Delete<Tb_Pm_PersonCheckWorkDetailed>("Id", Id) > 0; }
    }
}

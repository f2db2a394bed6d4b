/*
 * Inserts, updates and deletes Tb_CP_Point rows through TableSql; update and delete both key on
 * PointId, and each returns true only for a count above zero.
 */
using ELBELIA.Common;
using ELBELIA.Model.Cp;

namespace ELBELIA.BLL.Cp
{
    /// <summary>Rows of table Tb_CP_Point (see TableSql).</summary>
    public class Bll_Tb_CP_Point
    {
        public bool Add(Tb_CP_Point model) { return TableSql.Insert(model) > 0; }
        public bool Update(Tb_CP_Point model) { return TableSql.Update(model, "PointId") > 0; }
        public bool Delete(string PointId) { return TableSql.Delete<Tb_CP_Point>("PointId", PointId) > 0; }
    }
}

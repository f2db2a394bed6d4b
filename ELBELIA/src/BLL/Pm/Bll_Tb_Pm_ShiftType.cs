/*
 * Updates shift types by "ShiftTypeID" and inserts new ones through TableSql, each returning true
 * for a positive result.
 */
using ELBELIA.Common;
using ELBELIA.Model.Pm;

namespace ELBELIA.BLL.Pm
{
    /// <summary>Rows of table Tb_Pm_ShiftType (see TableSql).</summary>
    public class Bll_Tb_Pm_ShiftType
    {
        public bool Update(Tb_Pm_ShiftType model) { return TableSql.Update(model, "ShiftTypeID") > 0; }
        public bool Add(Tb_Pm_ShiftType model) { return TableSql.Insert(model) > 0; }
    }
}

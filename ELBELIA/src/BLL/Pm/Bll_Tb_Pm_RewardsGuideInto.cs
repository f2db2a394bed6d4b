/*
 * Reads, updates and inserts rewards models through TableSql, keyed on the upper-case column name
 * "ID" rather than "Id".
 */
using ELBELIA.Common;
using ELBELIA.Model.Pm;

namespace ELBELIA.BLL.Pm
{
    /// <summary>Rows of table Tb_Pm_RewardsGuideInto (see TableSql).</summary>
    public class Bll_Tb_Pm_RewardsGuideInto
    {
        public Tb_Pm_RewardsGuideInto GetModel(string ID) { return TableSql.GetModel<Tb_Pm_RewardsGuideInto>("ID", ID); }
        public bool Update(Tb_Pm_RewardsGuideInto model) { return TableSql.Update(model, "ID") > 0; }
        /// <summary>
        /// Add is true only for a positive insert result.
        /// </summary>
        public bool Add(Tb_Pm_RewardsGuideInto model) { return TableSql.Insert(model) > 0; }
    }
}

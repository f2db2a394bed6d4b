/*
 * Inserts and updates Tb_Eq_EventChronicle rows via TableSql, updating by EventId; each is true
 * only for a count above zero.
 */
using ELBELIA.Common;
using ELBELIA.Model.Eq;

namespace ELBELIA.BLL.Eq
{
    /// <summary>Rows of table Tb_Eq_EventChronicle (see TableSql).</summary>
    public class Bll_Tb_Eq_EventChronicle
    {
        public bool Add(Tb_Eq_EventChronicle model) { return TableSql.Insert(model) > 0; }
        public bool Update(Tb_Eq_EventChronicle model) { return TableSql.Update(model, "EventId") > 0; }
    }
}

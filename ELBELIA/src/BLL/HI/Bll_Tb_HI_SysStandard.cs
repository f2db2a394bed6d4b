/*
 * Loads, updates and inserts Tb_HI_SysStandard rows through TableSql, keyed on StandardId; the
 * writes are true only when TableSql returns a positive number.
 */
using ELBELIA.Common;
using ELBELIA.Model.HI;

namespace ELBELIA.BLL.HI
{
    /// <summary>Rows of table Tb_HI_SysStandard (see TableSql).</summary>
    public class Bll_Tb_HI_SysStandard
    {
        public Tb_HI_SysStandard GetModel(string StandardId) { return TableSql.GetModel<Tb_HI_SysStandard>("StandardId", StandardId); }
        public bool Update(Tb_HI_SysStandard model) { return TableSql.Update(model, "StandardId") > 0; }
        public bool Add(Tb_HI_SysStandard model) { return TableSql.Insert(model) > 0; }
    }
}

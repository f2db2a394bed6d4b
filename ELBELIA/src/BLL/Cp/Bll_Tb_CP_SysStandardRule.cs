/*
 * Updates, inserts and reads Tb_CP_SysStandardRule rows through TableSql, with Update and GetModel
 * sharing the RuleId key; the writes are true only for counts above zero.
 */
using ELBELIA.Common;
using ELBELIA.Model.Cp;

namespace ELBELIA.BLL.Cp
{
    /// <summary>Rows of table Tb_CP_SysStandardRule (see TableSql).</summary>
    public class Bll_Tb_CP_SysStandardRule
    {
        public bool Update(Tb_CP_SysStandardRule model) { return TableSql.Update(model, "RuleId") > 0; }
        public bool Add(Tb_CP_SysStandardRule model) { return TableSql.Insert(model) > 0; }
        public Tb_CP_SysStandardRule GetModel(string RuleId) { return TableSql.GetModel<Tb_CP_SysStandardRule>("RuleId", RuleId); }
    }
}

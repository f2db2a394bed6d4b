/*
 * Loads and updates Tb_HI_TemplateStandard rows through TableSql, keyed on Id; Update is true only
 * when TableSql returns a positive number.
 */
using ELBELIA.Common;
using ELBELIA.Model.HI;

namespace ELBELIA.BLL.HI
{
    /// <summary>Rows of table Tb_HI_TemplateStandard (see TableSql).</summary>
    public class Bll_Tb_HI_TemplateStandard
    {
        public Tb_HI_TemplateStandard GetModel(string Id) { return TableSql.GetModel<Tb_HI_TemplateStandard>("Id", Id); }
        public bool Update(Tb_HI_TemplateStandard model) { return TableSql.Update(model, "Id") > 0; }
    }
}

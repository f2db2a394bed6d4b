/*
 * Loads one Tb_HI_Template row and updates it through TableSql, both keyed on TemplateId; Update
 * reports true only for a positive result.
 */
using ELBELIA.Common;
using ELBELIA.Model.HI;

namespace ELBELIA.BLL.HI
{
    /// <summary>Rows of table Tb_HI_Template (see TableSql).</summary>
    public class Bll_Tb_HI_Template
    {
        public Tb_HI_Template GetModel(string TemplateId) { return TableSql.GetModel<Tb_HI_Template>("TemplateId", TemplateId); }
        public bool Update(Tb_HI_Template model) { return TableSql.Update(model, "TemplateId") > 0; }
    }
}

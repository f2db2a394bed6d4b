/*
 * Loads one Tb_HI_Files row and updates it through TableSql, both keyed on FilesId; Update is true
 * only for a positive result.
 */
using ELBELIA.Common;
using ELBELIA.Model.HI;

namespace ELBELIA.BLL.HI
{
    /// <summary>Rows of table Tb_HI_Files (see TableSql).</summary>
    public class Bll_Tb_HI_Files
    {
        public Tb_HI_Files GetModel(string FilesId) { return TableSql.GetModel<Tb_HI_Files>("FilesId", FilesId); }
        public bool Update(Tb_HI_Files model) { return TableSql.Update(model, "FilesId") > 0; }
    }
}

/*
 * Reads and updates training-file models through TableSql, keyed on "FilesId".
 */
using ELBELIA.Common;
using ELBELIA.Model.Pm;

namespace ELBELIA.BLL.Pm
{
    /// <summary>Rows of table Tb_Pm_TrainFiles (see TableSql).</summary>
    public class Bll_Tb_Pm_TrainFiles
    {
        public Tb_Pm_TrainFiles GetModel(string FilesId) { return TableSql.GetModel<Tb_Pm_TrainFiles>("FilesId", FilesId); }
        public bool Update(Tb_Pm_TrainFiles model) { return TableSql.Update(model, "FilesId") > 0; }
    }
}

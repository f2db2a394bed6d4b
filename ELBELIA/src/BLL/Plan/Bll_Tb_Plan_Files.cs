/*
 * Adds and deletes Tb_Plan_Files rows through TableSql; Delete matches on FilesId, and each is
 * true only for a count above zero.
 */
using ELBELIA.Common;
using ELBELIA.Model.Plan;

namespace ELBELIA.BLL.Plan
{
    /// <summary>Rows of table Tb_Plan_Files (see TableSql).</summary>
    public class Bll_Tb_Plan_Files
    {
        public bool Delete(string FilesId) { return TableSql.Delete<Tb_Plan_Files>("FilesId", FilesId) > 0; }
        public bool Add(Tb_Plan_Files model) { return TableSql.Insert(model) > 0; }
    }
}

/*
 * Lists Tb_Qm_TaskFiles rows by where-text, loads one by Id and writes it back through TableSql.
 */
using System.Data;
using ELBELIA.Common;
using ELBELIA.Model.Qm;

namespace ELBELIA.BLL.Qm
{
    /// <summary>Rows of table Tb_Qm_TaskFiles (see TableSql).</summary>
    public class Bll_Tb_Qm_TaskFiles
    {
        public DataSet GetList(string strWhere) { return TableSql.Select<Tb_Qm_TaskFiles>(strWhere); }
        public Tb_Qm_TaskFiles GetModel(string Id) { return TableSql.GetModel<Tb_Qm_TaskFiles>("Id", Id); }
        /// <summary>
        /// Every property except Id is written, so a property left null sets its column to NULL.
        /// </summary>
        public bool Update(Tb_Qm_TaskFiles model) { return TableSql.Update(model, "Id") > 0; }
    }
}

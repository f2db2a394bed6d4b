/*
 * Reads and writes Tb_Qm_Problem rows through TableSql, with Id as the key for update and delete,
 * and each write answers true when at least one row changed.
 */
using System.Data;
using ELBELIA.Common;
using ELBELIA.Model.Qm;

namespace ELBELIA.BLL.Qm
{
    /// <summary>Rows of table Tb_Qm_Problem (see TableSql).</summary>
    public class Bll_Tb_Qm_Problem
    {
        public DataSet GetList(string strWhere) { return TableSql.Select<Tb_Qm_Problem>(strWhere); }
        public bool Delete(string Id) { return TableSql.Delete<Tb_Qm_Problem>("Id", Id) > 0; }
        public bool Add(Tb_Qm_Problem model) { return TableSql.Insert(model) > 0; }
        public bool Update(Tb_Qm_Problem model) { return TableSql.Update(model, "Id") > 0; }
    }
}

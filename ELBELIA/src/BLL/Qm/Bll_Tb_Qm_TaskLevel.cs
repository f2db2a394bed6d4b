/*
 * Adds, updates and deletes Tb_Qm_TaskLevel rows by Id through TableSql, and lists them by a
 * where-text.
 */
using System.Data;
using ELBELIA.Common;
using ELBELIA.Model.Qm;

namespace ELBELIA.BLL.Qm
{
    /// <summary>Rows of table Tb_Qm_TaskLevel (see TableSql).</summary>
    public class Bll_Tb_Qm_TaskLevel
    {
        /// <summary>
        /// Null properties are left out of the INSERT, so their columns take the database default
        /// or NULL.
        /// </summary>
        public bool Add(Tb_Qm_TaskLevel model) { return TableSql.Insert(model) > 0; }
        public bool Update(Tb_Qm_TaskLevel model) { return TableSql.Update(model, "Id") > 0; }
        public bool Delete(string Id) { return TableSql.Delete<Tb_Qm_TaskLevel>("Id", Id) > 0; }
        public DataSet GetList(string strWhere) { return TableSql.Select<Tb_Qm_TaskLevel>(strWhere); }
    }
}

/*
 * Lists, deletes, adds and updates Qm dictionary models through TableSql, keyed on "Id" for delete
 * and update.
 */
using System.Data;
using ELBELIA.Common;
using ELBELIA.Model.Qm;

namespace ELBELIA.BLL.Qm
{
    /// <summary>Rows of table Tb_QM_Dictionary (see TableSql).</summary>
    public class Bll_Tb_QM_Dictionary
    {
        public DataSet GetList(string strWhere) { return TableSql.Select<Tb_QM_Dictionary>(strWhere); }
        public bool Delete(string Id) { return TableSql.Delete<Tb_QM_Dictionary>("Id", Id) > 0; }
        public bool Add(Tb_QM_Dictionary model) { return TableSql.Insert(model) > 0; }
        /// <summary>
        /// Update is true only when TableSql.Update returns a value above zero.
        /// </summary>
        public bool Update(Tb_QM_Dictionary model) { return TableSql.Update(model, "Id") > 0; }
    }
}

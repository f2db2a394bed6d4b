/*
 * Checks, updates, adds, lists, loads and deletes Tb_Pm_Certificate rows through TableSql, all
 * keyed on Id; write methods return true only when the returned count is above zero.
 */
using System.Data;
using ELBELIA.Common;
using ELBELIA.Model.Pm;

namespace ELBELIA.BLL.Pm
{
    /// <summary>Rows of table Tb_Pm_Certificate (see TableSql).</summary>
    public class Bll_Tb_Pm_Certificate
    {
        /// <summary>
        /// Add does not call this check itself.
        /// </summary>
        public bool Exists(string Id) { return TableSql.Exists<Tb_Pm_Certificate>("Id", Id); }
        public bool Update(Tb_Pm_Certificate model) { return TableSql.Update(model, "Id") > 0; }
        public bool Add(Tb_Pm_Certificate model) { return TableSql.Insert(model) > 0; }
        public DataSet GetList(string strWhere) { return TableSql.Select<Tb_Pm_Certificate>(strWhere); }
        public Tb_Pm_Certificate GetModel(string Id) { return TableSql.GetModel<Tb_Pm_Certificate>("Id", Id); }
        public bool Delete(string Id) { return TableSql.Delete<Tb_Pm_Certificate>("Id", Id) > 0; }
    }
}

/*
 * Adds, updates, lists and deletes salary templates through TableSql, using "Id" as the key for
 * update and delete.
 */
using System.Data;
using ELBELIA.Common;
using ELBELIA.Model.Pm;

namespace ELBELIA.BLL.Pm
{
    /// <summary>Rows of table Tb_Pm_SalaryTemplate (see TableSql).</summary>
    public class Bll_Tb_Pm_SalaryTemplate
    {
        public bool Add(Tb_Pm_SalaryTemplate model) { return TableSql.Insert(model) > 0; }
        public bool Update(Tb_Pm_SalaryTemplate model) { return TableSql.Update(model, "Id") > 0; }
        public DataSet GetList(string strWhere) { return TableSql.Select<Tb_Pm_SalaryTemplate>(strWhere); }
        /// <summary>
        /// A result of zero from TableSql.Delete gives false.
        /// </summary>
        public bool Delete(string Id) { return TableSql.Delete<Tb_Pm_SalaryTemplate>("Id", Id) > 0; }
    }
}

/*
 * Each method forwards to TableSql for the department salary-submit model, using "Id" as the key
 * column where one is needed, and Update turns the integer result into true only when it is above
 * zero.
 */
using System.Data;
using ELBELIA.Common;
using ELBELIA.Model.Pm;

namespace ELBELIA.BLL.Pm
{
    /// <summary>Rows of table Tb_Pm_DepartSalarySubmit (see TableSql).</summary>
    public class Bll_Tb_Pm_DepartSalarySubmit
    {
        /// <summary>
        /// The filter text reaches TableSql.Select unchanged.
        /// </summary>
        public DataSet GetList(string strWhere) { return TableSql.Select<Tb_Pm_DepartSalarySubmit>(strWhere); }
        public bool Exists(string Id) { return TableSql.Exists<Tb_Pm_DepartSalarySubmit>("Id", Id); }
        public Tb_Pm_DepartSalarySubmit GetModel(string Id) { return TableSql.GetModel<Tb_Pm_DepartSalarySubmit>("Id", Id); }
        public bool Update(Tb_Pm_DepartSalarySubmit model) { return TableSql.Update(model, "Id") > 0; }
    }
}

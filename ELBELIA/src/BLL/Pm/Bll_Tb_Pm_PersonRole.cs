/*
 * Role models use "Code" as their key, so GetModel and Update pass "Code" to TableSql, while
 * GetList and Add take a filter or model as given.
 */
using System.Data;
using ELBELIA.Common;
using ELBELIA.Model.Pm;

namespace ELBELIA.BLL.Pm
{
    /// <summary>Rows of table Tb_Pm_PersonRole (see TableSql).</summary>
    public class Bll_Tb_Pm_PersonRole
    {
        public DataSet GetList(string strWhere) { return TableSql.Select<Tb_Pm_PersonRole>(strWhere); }
        public bool Update(Tb_Pm_PersonRole model) { return TableSql.Update(model, "Code") > 0; }
        public bool Add(Tb_Pm_PersonRole model) { return TableSql.Insert(model) > 0; }
        /// <summary>
        /// The argument is matched against the Code column.
        /// </summary>
        public Tb_Pm_PersonRole GetModel(string Code) { return TableSql.GetModel<Tb_Pm_PersonRole>("Code", Code); }
    }
}

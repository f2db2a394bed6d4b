/*
 * Lists, deletes, adds and updates person-level models through TableSql; Delete and Update match
 * on "Id".
 */
using System.Data;
using ELBELIA.Common;
using ELBELIA.Model.Pm;

namespace ELBELIA.BLL.Pm
{
    /// <summary>Rows of table Tb_Pm_PersonLevel (see TableSql).</summary>
    public class Bll_Tb_Pm_PersonLevel
    {
        public DataSet GetList(string strWhere) { return TableSql.Select<Tb_Pm_PersonLevel>(strWhere); }
        public bool Delete(string Id) { return TableSql.Delete<Tb_Pm_PersonLevel>("Id", Id) > 0; }
        public bool Add(Tb_Pm_PersonLevel model) { return TableSql.Insert(model) > 0; }
        /// <summary>
        /// The bool is true only when TableSql.Update returns more than zero.
        /// </summary>
        public bool Update(Tb_Pm_PersonLevel model) { return TableSql.Update(model, "Id") > 0; }
    }
}

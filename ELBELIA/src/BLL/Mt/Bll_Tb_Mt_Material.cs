/*
 * Lists, adds, updates and deletes Tb_Mt_Material rows through TableSql, matching writes on Id and
 * reporting success as a count above zero.
 */
using System.Data;
using ELBELIA.Common;
using ELBELIA.Model.Mt;

namespace ELBELIA.BLL.Mt
{
    /// <summary>Rows of table Tb_Mt_Material (see TableSql).</summary>
    public class Bll_Tb_Mt_Material
    {
        public bool Delete(string Id) { return TableSql.Delete<Tb_Mt_Material>("Id", Id) > 0; }
        public DataSet GetList(string strWhere) { return TableSql.Select<Tb_Mt_Material>(strWhere); }
        public bool Add(Tb_Mt_Material model) { return TableSql.Insert(model) > 0; }
        public bool Update(Tb_Mt_Material model) { return TableSql.Update(model, "Id") > 0; }
        /// <summary>
        /// Makes the same call as GetList, with an empty where-text.
        /// </summary>
        public DataSet GetAllList() { return TableSql.Select<Tb_Mt_Material>(""); }
    }
}

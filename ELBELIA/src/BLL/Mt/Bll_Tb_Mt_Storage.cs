/*
 * Lists, loads, updates and adds Tb_Mt_Storage rows through TableSql, with Id as the key; writes
 * succeed only for a count above zero.
 */
using System.Data;
using ELBELIA.Common;
using ELBELIA.Model.Mt;

namespace ELBELIA.BLL.Mt
{
    /// <summary>Rows of table Tb_Mt_Storage (see TableSql).</summary>
    public class Bll_Tb_Mt_Storage
    {
        /// <summary>
        /// The arguments reach TableSql.Select reordered as where-text, Top, then order text.
        /// </summary>
        public DataSet GetList(int Top, string strWhere, string filedOrder) { return TableSql.Select<Tb_Mt_Storage>(strWhere, Top, filedOrder); }
        public Tb_Mt_Storage GetModel(string Id) { return TableSql.GetModel<Tb_Mt_Storage>("Id", Id); }
        public bool Update(Tb_Mt_Storage model) { return TableSql.Update(model, "Id") > 0; }
        public bool Add(Tb_Mt_Storage model) { return TableSql.Insert(model) > 0; }
    }
}

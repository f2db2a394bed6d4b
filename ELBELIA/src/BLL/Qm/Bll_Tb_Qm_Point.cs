/*
 * Point models can be listed, read, deleted, added and updated, each a single TableSql call keyed
 * on "Id" where needed.
 */
using System.Data;
using ELBELIA.Common;
using ELBELIA.Model.Qm;

namespace ELBELIA.BLL.Qm
{
    /// <summary>Rows of table Tb_Qm_Point (see TableSql).</summary>
    public class Bll_Tb_Qm_Point
    {
        public DataSet GetList(string strWhere) { return TableSql.Select<Tb_Qm_Point>(strWhere); }
        public Tb_Qm_Point GetModel(string Id) { return TableSql.GetModel<Tb_Qm_Point>("Id", Id); }
        /// <summary>
        /// Zero from TableSql.Delete gives false.
        /// </summary>
        public bool Delete(string Id) { return TableSql.Delete<Tb_Qm_Point>("Id", Id) > 0; }
        public bool Add(Tb_Qm_Point model) { return TableSql.Insert(model) > 0; }
        public bool Update(Tb_Qm_Point model) { return TableSql.Update(model, "Id") > 0; }
    }
}

/*
 * Lists, inserts, reads by "Id" and updates point-object models through TableSql, with integer
 * results folded to true above zero.
 */
using System.Data;
using ELBELIA.Common;
using ELBELIA.Model.Qm;

namespace ELBELIA.BLL.Qm
{
    /// <summary>Rows of table Tb_Qm_PointObject (see TableSql).</summary>
    public class Bll_Tb_Qm_PointObject
    {
        public DataSet GetList(string strWhere) { return TableSql.Select<Tb_Qm_PointObject>(strWhere); }
        public bool Add(Tb_Qm_PointObject model) { return TableSql.Insert(model) > 0; }
        public Tb_Qm_PointObject GetModel(string Id) { return TableSql.GetModel<Tb_Qm_PointObject>("Id", Id); }
        /// <summary>
        /// Update picks its row by the model's Id column.
        /// </summary>
        public bool Update(Tb_Qm_PointObject model) { return TableSql.Update(model, "Id") > 0; }
    }
}

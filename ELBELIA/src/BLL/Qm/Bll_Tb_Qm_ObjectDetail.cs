/*
 * Lists, inserts, reads by "Id" and updates object-detail models through TableSql.
 */
using System.Data;
using ELBELIA.Common;
using ELBELIA.Model.Qm;

namespace ELBELIA.BLL.Qm
{
    /// <summary>Rows of table Tb_Qm_ObjectDetail (see TableSql).</summary>
    public class Bll_Tb_Qm_ObjectDetail
    {
        public DataSet GetList(string strWhere) { return TableSql.Select<Tb_Qm_ObjectDetail>(strWhere); }
        public bool Add(Tb_Qm_ObjectDetail model) { return TableSql.Insert(model) > 0; }
        public Tb_Qm_ObjectDetail GetModel(string Id) { return TableSql.GetModel<Tb_Qm_ObjectDetail>("Id", Id); }
        /// <summary>
        /// Update matches on Id and returns true only for a positive result.
        /// </summary>
        public bool Update(Tb_Qm_ObjectDetail model) { return TableSql.Update(model, "Id") > 0; }
    }
}

/*
 * Adds, updates by "Id" and lists item-type models, each through one TableSql call, with Add and
 * Update true only for a positive result.
 */
using System.Data;
using ELBELIA.Common;
using ELBELIA.Model.Qm;

namespace ELBELIA.BLL.Qm
{
    /// <summary>Rows of table Tb_Qm_ItemType (see TableSql).</summary>
    public class Bll_Tb_Qm_ItemType
    {
        public bool Add(Tb_Qm_ItemType model) { return TableSql.Insert(model) > 0; }
        public bool Update(Tb_Qm_ItemType model) { return TableSql.Update(model, "Id") > 0; }
        public DataSet GetList(string strWhere) { return TableSql.Select<Tb_Qm_ItemType>(strWhere); }
    }
}

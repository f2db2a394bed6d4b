/*
 * Existence test, insert, keyed read, filtered list and update for punishment models, all
 * forwarded to TableSql; the keyed members use the "Id" column.
 */
using System.Data;
using ELBELIA.Common;
using ELBELIA.Model.Pm;

namespace ELBELIA.BLL.Pm
{
    /// <summary>Rows of table Tb_Pm_PunishmentManage (see TableSql).</summary>
    public class Bll_Tb_Pm_PunishmentManage
    {
        /// <summary>
        /// Reports what TableSql.Exists reports for the given Id, with no conversion.
        /// </summary>
        public bool Exists(string Id) { return TableSql.Exists<Tb_Pm_PunishmentManage>("Id", Id); }
        public bool Add(Tb_Pm_PunishmentManage model) { return TableSql.Insert(model) > 0; }
        public Tb_Pm_PunishmentManage GetModel(string Id) { return TableSql.GetModel<Tb_Pm_PunishmentManage>("Id", Id); }
        public DataSet GetList(string strWhere) { return TableSql.Select<Tb_Pm_PunishmentManage>(strWhere); }
        public bool Update(Tb_Pm_PunishmentManage model) { return TableSql.Update(model, "Id") > 0; }
    }
}

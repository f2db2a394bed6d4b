/*
 * Person-list extension models are keyed by "PpId": Update and GetModel pass that column to
 * TableSql, while GetList and Add forward the filter or model unchanged.
 */
using System.Data;
using ELBELIA.Common;
using ELBELIA.Model.Pm;

namespace ELBELIA.BLL.Pm
{
    /// <summary>Rows of table Tb_Pm_PersonListExtend (see TableSql).</summary>
    public class Bll_Tb_Pm_PersonListExtend
    {
        public DataSet GetList(string strWhere) { return TableSql.Select<Tb_Pm_PersonListExtend>(strWhere); }
        public bool Add(Tb_Pm_PersonListExtend model) { return TableSql.Insert(model) > 0; }
        /// <summary>
        /// The row is picked by the model's PpId value, not by an Id column.
        /// </summary>
        public bool Update(Tb_Pm_PersonListExtend model) { return TableSql.Update(model, "PpId") > 0; }
        public Tb_Pm_PersonListExtend GetModel(string PpId) { return TableSql.GetModel<Tb_Pm_PersonListExtend>("PpId", PpId); }
    }
}

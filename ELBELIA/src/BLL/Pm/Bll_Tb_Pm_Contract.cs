/*
 * Gives keyed read, existence check, filtered listing and update for contract models by handing
 * each call to TableSql, with "Id" as the key column or the caller's filter text passed on
 * unchanged.
 */
using System.Data;
using ELBELIA.Common;
using ELBELIA.Model.Pm;

namespace ELBELIA.BLL.Pm
{
    /// <summary>Rows of table Tb_Pm_Contract (see TableSql).</summary>
    public class Bll_Tb_Pm_Contract
    {
        public Tb_Pm_Contract GetModel(string Id) { return TableSql.GetModel<Tb_Pm_Contract>("Id", Id); }
        public bool Update(Tb_Pm_Contract model) { return TableSql.Update(model, "Id") > 0; }
        public bool Exists(string Id) { return TableSql.Exists<Tb_Pm_Contract>("Id", Id); }
        public DataSet GetList(string strWhere) { return TableSql.Select<Tb_Pm_Contract>(strWhere); }
        /// <summary>
        /// Makes the same TableSql.Update call with key "Id" as Update does, so what a stop changes
        /// depends only on the field values the caller has set in the model.
        /// </summary>
        public bool StopContract(Tb_Pm_Contract model) { return TableSql.Update(model, "Id") > 0; }
    }
}

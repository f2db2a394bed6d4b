/*
 * Person-demand models are keyed by "DemandID", not "Id": GetModel, Update and Exists pass that
 * column name to TableSql, while Add and GetList need no key.
 */
using System.Data;
using ELBELIA.Common;
using ELBELIA.Model.Pm;

namespace ELBELIA.BLL.Pm
{
    /// <summary>Rows of table Tb_Pm_PersonDemand (see TableSql).</summary>
    public class Bll_Tb_Pm_PersonDemand
    {
        public Tb_Pm_PersonDemand GetModel(string DemandID) { return TableSql.GetModel<Tb_Pm_PersonDemand>("DemandID", DemandID); }
        /// <summary>
        /// Update passes "DemandID" as the key column, so the model's DemandID field is the one
        /// TableSql is told to match on.
        /// </summary>
        public bool Update(Tb_Pm_PersonDemand model) { return TableSql.Update(model, "DemandID") > 0; }
        public DataSet GetList(string strWhere) { return TableSql.Select<Tb_Pm_PersonDemand>(strWhere); }
        public bool Exists(string DemandID) { return TableSql.Exists<Tb_Pm_PersonDemand>("DemandID", DemandID); }
        public bool Add(Tb_Pm_PersonDemand model) { return TableSql.Insert(model) > 0; }
    }
}

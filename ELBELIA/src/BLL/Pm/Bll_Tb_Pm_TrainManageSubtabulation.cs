/*
 * Sub-table rows of training management can be added, read, updated, listed and deleted, each in
 * one TableSql call keyed on "Id" where a key is needed.
 */
using System.Data;
using ELBELIA.Common;
using ELBELIA.Model.Pm;

namespace ELBELIA.BLL.Pm
{
    /// <summary>Rows of table Tb_Pm_TrainManageSubtabulation (see TableSql).</summary>
    public class Bll_Tb_Pm_TrainManageSubtabulation
    {
        public bool Add(Tb_Pm_TrainManageSubtabulation model) { return TableSql.Insert(model) > 0; }
        public Tb_Pm_TrainManageSubtabulation GetModel(string Id) { return TableSql.GetModel<Tb_Pm_TrainManageSubtabulation>("Id", Id); }
        public bool Update(Tb_Pm_TrainManageSubtabulation model) { return TableSql.Update(model, "Id") > 0; }
        public DataSet GetList(string strWhere) { return TableSql.Select<Tb_Pm_TrainManageSubtabulation>(strWhere); }
        /// <summary>
        /// Delete turns TableSql's integer into a bool at zero: 0 gives false, 1 or more gives
        /// true.
        /// </summary>
        public bool Delete(string Id) { return TableSql.Delete<Tb_Pm_TrainManageSubtabulation>("Id", Id) > 0; }
    }
}

/*
 * Same shape as the education wrapper: six members, each one TableSql call on the experience
 * model, with "Id" as the key column where a key is needed.
 */
using System.Data;
using ELBELIA.Common;
using ELBELIA.Model.Pm;

namespace ELBELIA.BLL.Pm
{
    /// <summary>Rows of table Tb_Pm_Experience (see TableSql).</summary>
    public class Bll_Tb_Pm_Experience
    {
        public bool Exists(string Id) { return TableSql.Exists<Tb_Pm_Experience>("Id", Id); }
        /// <summary>
        /// Update reduces the integer from TableSql.Update to a bool, so 1 gives true and 0 gives
        /// false.
        /// </summary>
        public bool Update(Tb_Pm_Experience model) { return TableSql.Update(model, "Id") > 0; }
        public bool Add(Tb_Pm_Experience model) { return TableSql.Insert(model) > 0; }
        public DataSet GetList(string strWhere) { return TableSql.Select<Tb_Pm_Experience>(strWhere); }
        public Tb_Pm_Experience GetModel(string Id) { return TableSql.GetModel<Tb_Pm_Experience>("Id", Id); }
        public bool Delete(string Id) { return TableSql.Delete<Tb_Pm_Experience>("Id", Id) > 0; }
    }
}

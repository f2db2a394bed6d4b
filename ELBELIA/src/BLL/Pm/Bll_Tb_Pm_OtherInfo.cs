/*
 * Covers exists, update, add, list, read and delete for other-info models; each member is one
 * TableSql call, and those needing a key use "Id".
 */
using System.Data;
using ELBELIA.Common;
using ELBELIA.Model.Pm;

namespace ELBELIA.BLL.Pm
{
    /// <summary>Rows of table Tb_Pm_OtherInfo (see TableSql).</summary>
    public class Bll_Tb_Pm_OtherInfo
    {
        public bool Exists(string Id) { return TableSql.Exists<Tb_Pm_OtherInfo>("Id", Id); }
        public bool Update(Tb_Pm_OtherInfo model) { return TableSql.Update(model, "Id") > 0; }
        public bool Add(Tb_Pm_OtherInfo model) { return TableSql.Insert(model) > 0; }
        public DataSet GetList(string strWhere) { return TableSql.Select<Tb_Pm_OtherInfo>(strWhere); }
        public Tb_Pm_OtherInfo GetModel(string Id) { return TableSql.GetModel<Tb_Pm_OtherInfo>("Id", Id); }
        /// <summary>
        /// Delete, Update and Add share one convention: the integer from TableSql becomes true only
        /// when greater than zero.
        /// </summary>
        public bool Delete(string Id) { return TableSql.Delete<Tb_Pm_OtherInfo>("Id", Id) > 0; }
    }
}

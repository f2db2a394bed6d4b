/*
 * Adds, updates, loads and lists Tb_Mt_WareHouse rows through TableSql, with Id as the key for
 * Update and GetModel.
 */
using System.Data;
using ELBELIA.Common;
using ELBELIA.Model.Mt;

namespace ELBELIA.BLL.Mt
{
    /// <summary>Rows of table Tb_Mt_WareHouse (see TableSql).</summary>
    public class Bll_Tb_Mt_WareHouse
    {
        public bool Add(Tb_Mt_WareHouse model) { return TableSql.Insert(model) > 0; }
        public bool Update(Tb_Mt_WareHouse model) { return TableSql.Update(model, "Id") > 0; }
        public Tb_Mt_WareHouse GetModel(string Id) { return TableSql.GetModel<Tb_Mt_WareHouse>("Id", Id); }
        public DataSet GetList(string strWhere) { return TableSql.Select<Tb_Mt_WareHouse>(strWhere); }
        /// <summary>
        /// Makes the same TableSql call as GetList.
        /// </summary>
        public DataSet GetTbList(string strWhere) { return TableSql.Select<Tb_Mt_WareHouse>(strWhere); }
    }
}

/*
 * Loads, updates, lists and adds Tb_Mt_StorageDetail rows through TableSql; GetModel and Update
 * use Id as the key, and writes are true only when the returned count is above zero.
 */
using System.Data;
using ELBELIA.Common;
using ELBELIA.Model.Mt;

namespace ELBELIA.BLL.Mt
{
    /// <summary>Rows of table Tb_Mt_StorageDetail (see TableSql).</summary>
    public class Bll_Tb_Mt_StorageDetail
    {
        public Tb_Mt_StorageDetail GetModel(string Id) { return TableSql.GetModel<Tb_Mt_StorageDetail>("Id", Id); }
        public bool Update(Tb_Mt_StorageDetail model) { return TableSql.Update(model, "Id") > 0; }
        public DataSet GetList(string strWhere) { return TableSql.Select<Tb_Mt_StorageDetail>(strWhere); }
        public bool Add(Tb_Mt_StorageDetail model) { return TableSql.Insert(model) > 0; }
    }
}

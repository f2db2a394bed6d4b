/*
 * Deletes, lists, inserts and updates Tb_CP_SysPointObject rows through TableSql; Delete and
 * Update both key on Id, and every write is true only for a count above zero.
 */
using System.Data;
using ELBELIA.Common;
using ELBELIA.Model.Cp;

namespace ELBELIA.BLL.Cp
{
    /// <summary>Rows of table Tb_CP_SysPointObject (see TableSql).</summary>
    public class Bll_Tb_CP_SysPointObject
    {
        public bool Delete(string Id) { return TableSql.Delete<Tb_CP_SysPointObject>("Id", Id) > 0; }
        public DataSet GetList(string strWhere) { return TableSql.Select<Tb_CP_SysPointObject>(strWhere); }
        public bool Add(Tb_CP_SysPointObject model) { return TableSql.Insert(model) > 0; }
        public bool Update(Tb_CP_SysPointObject model) { return TableSql.Update(model, "Id") > 0; }
    }
}

/*
 * Wraps TableSql select, insert, update and delete for Tb_CP_Dictionary; update and delete key on
 * Id, and each write returns true only for a count above zero.
 */
using System.Data;
using ELBELIA.Common;
using ELBELIA.Model.Cp;

namespace ELBELIA.BLL.Cp
{
    /// <summary>Rows of table Tb_CP_Dictionary (see TableSql).</summary>
    public class Bll_Tb_CP_Dictionary
    {
        public DataSet GetList(string strWhere) { return TableSql.Select<Tb_CP_Dictionary>(strWhere); }
        public bool Add(Tb_CP_Dictionary model) { return TableSql.Insert(model) > 0; }
        public bool Update(Tb_CP_Dictionary model) { return TableSql.Update(model, "Id") > 0; }
        public bool Delete(string Id) { return TableSql.Delete<Tb_CP_Dictionary>("Id", Id) > 0; }
    }
}

/*
 * Lists, inserts and updates Tb_Eq_Dictionary rows through TableSql; the filter text reaches
 * Select unchanged, Update keys on Id, and writes need a count above zero.
 */
using System.Data;
using ELBELIA.Common;
using ELBELIA.Model.Eq;

namespace ELBELIA.BLL.Eq
{
    /// <summary>Rows of table Tb_Eq_Dictionary (see TableSql).</summary>
    public class Bll_Tb_Eq_Dictionary
    {
        public DataSet GetList(string strWhere) { return TableSql.Select<Tb_Eq_Dictionary>(strWhere); }
        public bool Add(Tb_Eq_Dictionary model) { return TableSql.Insert(model) > 0; }
        public bool Update(Tb_Eq_Dictionary model) { return TableSql.Update(model, "Id") > 0; }
    }
}

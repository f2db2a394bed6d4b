/*
 * Lists, updates by "Id" and inserts person-record models through TableSql, with Update and Add
 * true only when TableSql returns a value above zero.
 */
using System.Data;
using ELBELIA.Common;
using ELBELIA.Model.Pm;

namespace ELBELIA.BLL.Pm
{
    /// <summary>Rows of table Tb_Pm_PersonRecord (see TableSql).</summary>
    public class Bll_Tb_Pm_PersonRecord
    {
        public DataSet GetList(string strWhere) { return TableSql.Select<Tb_Pm_PersonRecord>(strWhere); }
        public bool Update(Tb_Pm_PersonRecord model) { return TableSql.Update(model, "Id") > 0; }
        public bool Add(Tb_Pm_PersonRecord model) { return TableSql.Insert(model) > 0; }
    }
}

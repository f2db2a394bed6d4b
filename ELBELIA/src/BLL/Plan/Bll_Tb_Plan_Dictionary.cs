/*
 * Deletes, lists, adds and updates Tb_Plan_Dictionary rows through TableSql; Delete and Update
 * match on Id, and each write is true only when the returned count is above zero.
 */
using System.Data;
using ELBELIA.Common;
using ELBELIA.Model.Plan;

namespace ELBELIA.BLL.Plan
{
    /// <summary>Rows of table Tb_Plan_Dictionary (see TableSql).</summary>
    public class Bll_Tb_Plan_Dictionary
    {
        public bool Delete(string Id) { return TableSql.Delete<Tb_Plan_Dictionary>("Id", Id) > 0; }
        public DataSet GetList(string strWhere) { return TableSql.Select<Tb_Plan_Dictionary>(strWhere); }
        public bool Add(Tb_Plan_Dictionary model) { return TableSql.Insert(model) > 0; }
        public bool Update(Tb_Plan_Dictionary model) { return TableSql.Update(model, "Id") > 0; }
    }
}

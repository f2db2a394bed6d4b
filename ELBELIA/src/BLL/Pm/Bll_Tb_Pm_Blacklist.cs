/*
 * Updates, adds and lists Tb_Pm_Blacklist rows through TableSql; Update matches on BlacklistId,
 * and writes are true only for a count above zero.
 */
using System.Data;
using ELBELIA.Common;
using ELBELIA.Model.Pm;

namespace ELBELIA.BLL.Pm
{
    /// <summary>Rows of table Tb_Pm_Blacklist (see TableSql).</summary>
    public class Bll_Tb_Pm_Blacklist
    {
        public bool Update(Tb_Pm_Blacklist model) { return TableSql.Update(model, "BlacklistId") > 0; }
        public bool Add(Tb_Pm_Blacklist model) { return TableSql.Insert(model) > 0; }
        public DataSet GetList(string strWhere) { return TableSql.Select<Tb_Pm_Blacklist>(strWhere); }
    }
}

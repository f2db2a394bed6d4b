/*
 * Adds, updates and deletes Tb_Plan_IssueDetail rows through TableSql, with DetailId as the key
 * for Update and Delete; each returns true only for a count above zero.
 */
using ELBELIA.Common;
using ELBELIA.Model.Plan;

namespace ELBELIA.BLL.Plan
{
    /// <summary>Rows of table Tb_Plan_IssueDetail (see TableSql).</summary>
    public class Bll_Tb_Plan_IssueDetail
    {
        public bool Add(Tb_Plan_IssueDetail model) { return TableSql.Insert(model) > 0; }
        public bool Update(Tb_Plan_IssueDetail model) { return TableSql.Update(model, "DetailId") > 0; }
        public bool Delete(string DetailId) { return TableSql.Delete<Tb_Plan_IssueDetail>("DetailId", DetailId) > 0; }
    }
}

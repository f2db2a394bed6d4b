/*
 * Adds, loads and updates Tb_Plan_IssueList rows through TableSql, with IssueId as the key for
 * GetModel and Update; writes are true only for a count above zero.
 */
using ELBELIA.Common;
using ELBELIA.Model.Plan;

namespace ELBELIA.BLL.Plan
{
    /// <summary>Rows of table Tb_Plan_IssueList (see TableSql).</summary>
    public class Bll_Tb_Plan_IssueList
    {
        public bool Add(Tb_Plan_IssueList model) { return TableSql.Insert(model) > 0; }
        public Tb_Plan_IssueList GetModel(string IssueId) { return TableSql.GetModel<Tb_Plan_IssueList>("IssueId", IssueId); }
        public bool Update(Tb_Plan_IssueList model) { return TableSql.Update(model, "IssueId") > 0; }
    }
}

/*
 * Adds, lists and deletes Tb_WorkFlow_RelationWorkFlowList rows through TableSql, deleting by Id.
 */
using System.Data;
using ELBELIA.Common;
using ELBELIA.Model.WorkFlow;

namespace ELBELIA.BLL.WorkFlow
{
    /// <summary>Rows of table Tb_WorkFlow_RelationWorkFlowList (see TableSql).</summary>
    public class Bll_Tb_WorkFlow_RelationWorkFlowList
    {
        public bool Add(Tb_WorkFlow_RelationWorkFlowList model) { return TableSql.Insert(model) > 0; }
        public DataSet GetList(string strWhere) { return TableSql.Select<Tb_WorkFlow_RelationWorkFlowList>(strWhere); }
        /// <summary>
        /// Every row with the given Id is deleted; true when at least one went.
        /// </summary>
        public bool Delete(string Id) { return TableSql.Delete<Tb_WorkFlow_RelationWorkFlowList>("Id", Id) > 0; }
    }
}

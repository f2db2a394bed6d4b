/*
 * Leave models are reached by "Id" for single-row read, update and delete, and by "LeaveFlowId"
 * for an existence test and a delete, each through TableSql.
 */
using System.Data;
using ELBELIA.Common;
using ELBELIA.Model.Pm;

namespace ELBELIA.BLL.Pm
{
    /// <summary>Rows of table Tb_Pm_Leave (see TableSql).</summary>
    public class Bll_Tb_Pm_Leave
    {
        public DataSet GetList(string strWhere) { return TableSql.Select<Tb_Pm_Leave>(strWhere); }
        public bool Delete(string Id) { return TableSql.Delete<Tb_Pm_Leave>("Id", Id) > 0; }
        public bool Update(Tb_Pm_Leave model) { return TableSql.Update(model, "Id") > 0; }
        public Tb_Pm_Leave GetModel(string Id) { return TableSql.GetModel<Tb_Pm_Leave>("Id", Id); }
        public bool ExistsBuss(string LeaveFlowId) { return TableSql.Exists<Tb_Pm_Leave>("LeaveFlowId", LeaveFlowId); }
        /// <summary>
        /// Unlike Delete, this returns TableSql.Delete's integer unchanged, so a caller can tell a
        /// zero result from a positive one and see its size; the filter column is LeaveFlowId, not
        /// Id.
        /// </summary>
        public int DeleteLeaveFlowId(string LeaveFlowId) { return TableSql.Delete<Tb_Pm_Leave>("LeaveFlowId", LeaveFlowId); }
    }
}

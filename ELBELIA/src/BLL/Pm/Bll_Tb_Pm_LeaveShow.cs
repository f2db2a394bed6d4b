/*
 * Lists, updates and reads leave-show models by "Id" through TableSql, plus an existence test on
 * "LeaveFlowId".
 */
using System.Data;
using ELBELIA.Common;
using ELBELIA.Model.Pm;

namespace ELBELIA.BLL.Pm
{
    /// <summary>Rows of table Tb_Pm_LeaveShow (see TableSql).</summary>
    public class Bll_Tb_Pm_LeaveShow
    {
        public DataSet GetList(string strWhere) { return TableSql.Select<Tb_Pm_LeaveShow>(strWhere); }
        public bool Update(Tb_Pm_LeaveShow model) { return TableSql.Update(model, "Id") > 0; }
        public Tb_Pm_LeaveShow GetModel(string Id) { return TableSql.GetModel<Tb_Pm_LeaveShow>("Id", Id); }
        /// <summary>
        /// The filter column is LeaveFlowId, not the Id key used by the other members.
        /// </summary>
        public bool ExistsBuss(string LeaveFlowId) { return TableSql.Exists<Tb_Pm_LeaveShow>("LeaveFlowId", LeaveFlowId); }
    }
}

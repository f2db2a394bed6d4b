/*
 * Lists, deletes and updates leave-back models through TableSql keyed on "Id", and tests for rows
 * by "LeaveFlowId".
 */
using System.Data;
using ELBELIA.Common;
using ELBELIA.Model.Pm;

namespace ELBELIA.BLL.Pm
{
    /// <summary>Rows of table Tb_Pm_LeaveBack (see TableSql).</summary>
    public class Bll_Tb_Pm_LeaveBack
    {
        public DataSet GetList(string strWhere) { return TableSql.Select<Tb_Pm_LeaveBack>(strWhere); }
        public bool Delete(string Id) { return TableSql.Delete<Tb_Pm_LeaveBack>("Id", Id) > 0; }
        public bool Update(Tb_Pm_LeaveBack model) { return TableSql.Update(model, "Id") > 0; }
        /// <summary>
        /// ExistsBuss checks the LeaveFlowId column rather than the Id key, like the method of the
        /// same name on the leave wrapper.
        /// </summary>
        public bool ExistsBuss(string LeaveFlowId) { return TableSql.Exists<Tb_Pm_LeaveBack>("LeaveFlowId", LeaveFlowId); }
    }
}

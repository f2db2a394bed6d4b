/*
 * Wraps a single stored procedure call keyed by a bigint IncidentID.
 */
using System.Data;
using KernelDev.DataAccess;

namespace BusinessRule
{
    /// <summary>
    /// 报事回访（Libraries.Questionnaire_H5）
    /// </summary>
    public partial class VelneRo
    {
        /// <summary>
        /// 业主在问卷中确认回访后修改报事的状态
        /// </summary>
        public void HSPR_ReplaYConfirm_UpDate(ref long IncidentID)
        {
            DbParamters dbSP = new DbParamters();
            dbSP.CommandText = "Proc_HSPR_ReplaYConfirm_UpDate";
            dbSP.CommandType = CommandType.StoredProcedure;
            dbSP.ProcParamters = "@IncidentID";
            // IncidentID is taken by ref but never assigned in this method, so the caller's
            // variable comes back unchanged.
            dbSP.Add("IncidentID", IncidentID, SqlDbType.BigInt);
            DAccess.Excute(dbSP);
            Dispose();
        }
    }
}

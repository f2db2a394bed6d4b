/*
 * Sets the carry-over flag on waiver receivable detail rows through two stored procedures: one for
 * a single ID and one for every row matching a caller-supplied condition. Both build a DbParamters
 * command, run it with DAccess.DataTable and then call this.Dispose().
 */
using System.Data;
using DBComTables.TELTEVIA;
using KernelDev.DataAccess;
using RuleDataAchieve;
using RuleDataAchieve.Charges;

namespace BusinessRule
{
    public partial class VelneRo
    {
        /// <summary>
        /// 修改是否结转
        /// </summary>
        /// <param name="ID">明细表ID</param>
        /// <param name="IsSettlement">结转标志 1结转，2不结转</param>
        public void TELTEVIA_WaiverReceivableDetails_UpdateIsSettlement(string ID, int IsSettlement)
        {
            DbParamters Dbpar = new DbParamters();
            Dbpar.CommandText = "Proc_TELTEVIA_Remission_UpdateIsSettlement";
            Dbpar.CommandType = CommandType.StoredProcedure;
            Dbpar.ProcParamters = "@ID,@IsSettlement";
            // The detail ID is sent as VarChar text, not as a number.
            Dbpar.Add("ID", ID, SqlDbType.VarChar);
            Dbpar.Add("IsSettlement", IsSettlement, SqlDbType.Int);
            DataTable DT = DAccess.DataTable(Dbpar);
            this.Dispose();
        }

        /// <summary>
        /// 修改是否结转
        /// </summary>
        /// <param name="sql">条件</param>
        /// <param name="IsSettlement">结转标志 1标前结转，2标后结转，3取消结转</param>
        public void TELTEVIA_WaiverReceivableDetails_UpdateIsSettlementAll(string sql,int IsSettlement)
        {
            DbParamters Dbpar = new DbParamters();
            Dbpar.CommandText = "Proc_TELTEVIA_Remission_UpdateIsSettlementAll";
            Dbpar.CommandType = CommandType.StoredProcedure;
            Dbpar.ProcParamters = "@SQLEx,@IsSettlement";
            // The caller's condition travels as one NVarChar string named SQLEx, so the caller
            // writes the full condition text.
            Dbpar.Add("SQLEx", sql, SqlDbType.NVarChar);
            Dbpar.Add("IsSettlement", IsSettlement, SqlDbType.Int);
            DataTable DT = DAccess.DataTable(Dbpar);
            this.Dispose();
        }
    }//class
}//ns

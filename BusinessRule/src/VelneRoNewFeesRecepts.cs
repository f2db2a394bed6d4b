/*
 * Two fee detail lookups. Each runs its own stored procedure with the same three inputs, community
 * ID, receipt ID and receipt type, and returns the rows as a DataTable.
 */
using System.Data;
using KernelDev.DataAccess;
using RuleDataAchieve;

namespace BusinessRule
{
    public partial class VelneRo
    {
        #region 水电/费用新实现表示法

        /// <summary>
        /// 费用明细
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="ReceID"></param>
        /// <param name="ReceiptType"></param>
        /// <returns></returns>
        public System.Data.DataTable HSPR_New_FeesReceipts_Detail_SDDSFP_Filter(int CommID, long ReceID, int ReceiptType)
        {
            DbParamters DbParam = new DbParamters();
            DbParam.CommandText = "Proc_HSPR_NewFeesReceipts_Detail_SDDSFP_Filter";
            DbParam.CommandType = System.Data.CommandType.StoredProcedure;
            // ProcParamters names the three parameters with @ in the order of the Add calls below.
            // ReceID goes as BigInt because it is a long, and the other two go as Int.
            DbParam.ProcParamters = "@CommID,@ReceID,@ReceiptType";
            DbParam.Add("CommID", CommID, SqlDbType.Int);
            DbParam.Add("ReceID", ReceID, SqlDbType.BigInt);
            DbParam.Add("ReceiptType", ReceiptType, SqlDbType.Int);

            System.Data.DataTable dt = this.DAccess.DataTable(DbParam);
            // Dispose is called after the table is read into dt and before it is returned.
            this.Dispose();
            return dt;
        }

        /// <summary>
        /// 费用明细
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="ReceID"></param>
        /// <param name="ReceiptType"></param>
        /// <returns></returns>
        public System.Data.DataTable HSPR_NewFeesReceipts_Detail_SDDSFHY_Filter(int CommID, long ReceID, int ReceiptType)
        {
            // Takes the same parameters, with the same types, as the method above, and only the
            // procedure name differs, so a change to the parameter list needs making in both.
            DbParamters DbParam = new DbParamters();
            DbParam.CommandText = "Proc_HSPR_NewFeesReceipts_Detail_SDDSFHY_Filter";
            DbParam.CommandType = System.Data.CommandType.StoredProcedure;
            DbParam.ProcParamters = "@CommID,@ReceID,@ReceiptType";
            DbParam.Add("CommID", CommID, SqlDbType.Int);
            DbParam.Add("ReceID", ReceID, SqlDbType.BigInt);
            DbParam.Add("ReceiptType", ReceiptType, SqlDbType.Int);

            System.Data.DataTable dt = this.DAccess.DataTable(DbParam);
            this.Dispose();
            return dt;
        }


        #endregion

    }
}

/*
 * Wraps stored procedures for late-fee adjustment and waiver, fee-waiver filtering, conflict
 * checks, waiver audit and cancel-audit, offset deletion, modify-audit, fee import and NC voucher
 * rows. Most methods build one DbParamters command by hand, run it through DAccess and then call
 * Dispose on this instance. The waiver filter instead takes its command from RDAHSPRWaiversFee,
 * built for the item passed in. The two check methods turn a result table into a yes/no or a
 * reason string, to be read before the matching update or delete. ClearLogStr is a string helper
 * that strips enclosing square brackets.
 */
using System;
using System.Data;
using DBComTables.Charges;
using KernelDev.DataAccess;
using RuleDataAchieve;
using RuleDataAchieve.Charges;

namespace BusinessRule
{
    /// <summary>
    /// 费用审核、滞纳金豁免、减免审核、NC凭证（Libraries 的 AuditManage、AuditManageIndex、NCVoucher、UnionPay 调用）
    /// </summary>
    public partial class VelneRo
    {
        /// <summary>
        /// 修改费用表中的滞纳金
        /// </summary>
        /// <param name="FeesID">费用ID</param>
        /// <param name="IsLate">滞纳金修改方向 1天减，2天加</param>
        /// <param name="ThisDay">结束日期</param>
        public void HSPR_Fees_UpdateLateFeeAfter(long FeesID, int IsLate, string ThisDay)
        {
            // IsLate picks the direction given in the summary, 1 to subtract days and 2 to add
            // them, and it goes out as SmallInt with no range check here.
            DbParamters Dbpar = new DbParamters();
            Dbpar.CommandText = "Proc_HSPR_Fees_UpdateLateFeeAfter";
            Dbpar.CommandType = CommandType.StoredProcedure;
            Dbpar.ProcParamters = "@FeesID,@IsLate,@ThisDay";
            Dbpar.Add("FeesID", FeesID, SqlDbType.BigInt);
            Dbpar.Add("IsLate", IsLate, SqlDbType.SmallInt);
            // ThisDay is a string typed DateTime and serves as the end date for the recalculation.
            Dbpar.Add("ThisDay", ThisDay, SqlDbType.DateTime);
            // Excute runs the command without returning rows, and the Dispose after it is reached
            // only if it does not throw.
            DAccess.Excute(Dbpar);
            this.Dispose();
        }

        /// <summary>
        /// 滞纳金豁免
        /// </summary>
        public void HSPR_WaiversLateFee_InWaiv(int CommID, long WaivID, long FeesID, int WaivType, decimal WaivFeesAmount, string LateFeeEndDate, decimal WaivRates, string UserCode, string WaivMemo)
        {
            // Records a late-fee waiver for one fee: WaivFeesAmount and WaivRates both go out as
            // Decimal, and WaivMemo is capped at 50 characters.
            DbParamters Dbpar = new DbParamters();
            Dbpar.CommandText = "Proc_HSPR_WaiversLateFee_InWaiv";
            Dbpar.CommandType = CommandType.StoredProcedure;
            Dbpar.ProcParamters = "@CommID,@WaivID,@FeesID,@WaivType,@WaivFeesAmount,@LateFeeEndDate,@WaivRates,@UserCode,@WaivMemo";
            Dbpar.Add("CommID", CommID, SqlDbType.Int);
            Dbpar.Add("WaivID", WaivID, SqlDbType.BigInt);
            Dbpar.Add("FeesID", FeesID, SqlDbType.BigInt);
            Dbpar.Add("WaivType", WaivType, SqlDbType.SmallInt);
            Dbpar.Add("WaivFeesAmount", WaivFeesAmount, SqlDbType.Decimal);
            // LateFeeEndDate is text typed DateTime, so it has to hold a readable date.
            Dbpar.Add("LateFeeEndDate", LateFeeEndDate, SqlDbType.DateTime);
            Dbpar.Add("WaivRates", WaivRates, SqlDbType.Decimal);
            Dbpar.Add("UserCode", UserCode, 20);
            Dbpar.Add("WaivMemo", WaivMemo, 50);
            DAccess.Excute(Dbpar);
            this.Dispose();
        }

        /// <summary>
        /// 滞纳金解除豁免
        /// </summary>
        public void HSPR_WaiversLateFee_UnWaiv(int CommID, long WaivID, long FeesID, string UserCode)
        {
            // Identifies the waiver to undo by CommID, WaivID and FeesID together, along with the
            // code of the acting user.
            DbParamters Dbpar = new DbParamters();
            Dbpar.CommandText = "Proc_HSPR_WaiversLateFee_UnWaiv";
            Dbpar.CommandType = CommandType.StoredProcedure;
            Dbpar.ProcParamters = "@CommID,@WaivID,@FeesID,@UserCode";
            Dbpar.Add("CommID", CommID, SqlDbType.Int);
            Dbpar.Add("WaivID", WaivID, SqlDbType.BigInt);
            Dbpar.Add("FeesID", FeesID, SqlDbType.BigInt);
            Dbpar.Add("UserCode", UserCode, 20);
            DAccess.Excute(Dbpar);
            this.Dispose();
        }

        /// <summary>
        /// 减免费用_自定义查询_返回Table
        /// </summary>
        public DataTable HSPR_WaiversFee_Base_Filter(ref TbHSPRWaiversFee Item)
        {
            // RDAHSPRWaiversFee builds the query from the fields of Item, and although Item is
            // passed by ref, this method never reassigns it.
            RDAHSPRWaiversFee cMod = new RDAHSPRWaiversFee();
            cMod.Item = Item;
            // DbParamtersEnum.Filter asks for the query form of the command, not an insert or
            // update.
            DbParamters Dbpar = cMod.SQLParamters(DbParamtersEnum.Filter);
            DataTable DT = DAccess.DataTable(Dbpar);
            this.Dispose();
            return DT;
        }

        /// <summary>
        /// 检查是否允许修改或删除此记录（有冲突记录时不允许）
        /// </summary>
        public bool HSPR_WaiversFee_IsCheck(long WaivID, int CommID, long CustID, long RoomID, long CostID, string WaivStateDuring, string WaivEndDuring)
        {
            // The answer starts as allowed, and any row the procedure returns counts as a
            // conflicting record.
            bool IsCanDo = true;
            DbParamters Dbpar = new DbParamters();
            Dbpar.CommandText = "Proc_HSPR_WaiversFee_IsCheck";
            Dbpar.CommandType = CommandType.StoredProcedure;
            Dbpar.ProcParamters = "@WaivID,@CommID,@CustID,@RoomID,@CostID,@WaivStateDuring,@WaivEndDuring";
            Dbpar.Add("WaivID", WaivID, SqlDbType.BigInt);
            Dbpar.Add("CommID", CommID, SqlDbType.Int);
            Dbpar.Add("CustID", CustID, SqlDbType.BigInt);
            Dbpar.Add("RoomID", RoomID, SqlDbType.BigInt);
            Dbpar.Add("CostID", CostID, SqlDbType.BigInt);
            Dbpar.Add("WaivStateDuring", WaivStateDuring, SqlDbType.DateTime);
            Dbpar.Add("WaivEndDuring", WaivEndDuring, SqlDbType.DateTime);
            DataTable DT = DAccess.DataTable(Dbpar);
            // For example, zero rows leaves true, so the change may go ahead, while one or more
            // rows gives false; the row contents themselves are never read.
            if (DT.Rows.Count > 0)
            {
                IsCanDo = false;
            }
            // The table is disposed here because only its row count was needed.
            DT.Dispose();
            this.Dispose();
            return IsCanDo;
        }

        /// <summary>
        /// 减免审核
        /// </summary>
        /// <param name="IsAudit">1 审核通过，2 审核不通过</param>
        public void HSPR_WaiversFee_UpdateAudit(int CommID, long WaivID, string AuditUsercode, string UserRoles, string AuditReason, int IsAudit)
        {
            // IsAudit 1 passes and 2 rejects, sent as SmallInt, and UserRoles goes as one string
            // of up to 1000 characters.
            DbParamters Dbpar = new DbParamters();
            Dbpar.CommandText = "Proc_HSPR_WaiversFee_UpdateAudit";
            Dbpar.CommandType = CommandType.StoredProcedure;
            Dbpar.ProcParamters = "@CommID,@WaivID,@AuditUsercode,@UserRoles,@AuditReason,@IsAudit";
            Dbpar.Add("CommID", CommID, SqlDbType.Int);
            Dbpar.Add("WaivID", WaivID, SqlDbType.BigInt);
            Dbpar.Add("AuditUsercode", AuditUsercode, 20);
            Dbpar.Add("UserRoles", UserRoles, 1000);
            Dbpar.Add("AuditReason", AuditReason, 200);
            Dbpar.Add("IsAudit", IsAudit, SqlDbType.SmallInt);
            DAccess.Excute(Dbpar);
            this.Dispose();
        }

        /// <summary>
        /// 减免取消审核
        /// </summary>
        public void HSPR_WaiversFee_CancelAudit(int CommID, long WaivID, string AuditUsercode, string AuditReason)
        {
            // Cancelling takes no pass or reject flag and sends only the auditor code and reason,
            // limited to 20 and 200 characters.
            DbParamters Dbpar = new DbParamters();
            Dbpar.CommandText = "Proc_HSPR_WaiversFee_CancelAudit";
            Dbpar.CommandType = CommandType.StoredProcedure;
            Dbpar.ProcParamters = "@CommID,@WaivID,@AuditUsercode,@AuditReason";
            Dbpar.Add("CommID", CommID, SqlDbType.Int);
            Dbpar.Add("WaivID", WaivID, SqlDbType.BigInt);
            Dbpar.Add("AuditUsercode", AuditUsercode, 20);
            Dbpar.Add("AuditReason", AuditReason, 200);
            DAccess.Excute(Dbpar);
            this.Dispose();
        }

        /// <summary>
        /// 减免冲抵删除检查：返回不能删除的原因，空串表示可删除
        /// </summary>
        public string HSPR_WaiversFee_OffsetDelCheck(long IID)
        {
            // An empty string is the "may delete" answer, so the result stays empty when the
            // procedure returns no rows.
            string MyResult = "";
            DbParamters Dbpar = new DbParamters();
            Dbpar.CommandText = "Proc_HSPR_WaiversFee_OffsetDelCheck";
            Dbpar.CommandType = CommandType.StoredProcedure;
            Dbpar.ProcParamters = "@IID";
            Dbpar.Add("IID", IID, SqlDbType.BigInt);
            DataTable DT = DAccess.DataTable(Dbpar);
            if (DT.Rows.Count > 0)
            {
                // Only the first column of the first row is read, and a DBNull cell turns into an
                // empty string through ToString, which reads as deletable.
                MyResult = DT.Rows[0][0].ToString();
            }
            DT.Dispose();
            this.Dispose();
            return MyResult;
        }

        /// <summary>
        /// 减免冲抵删除
        /// </summary>
        public void HSPR_WaiversFee_OffsetDel(long IID, string UserCode)
        {
            // Call HSPR_WaiversFee_OffsetDelCheck first and go ahead only when it returns an empty
            // string, because this method runs the delete procedure without consulting that check.
            DbParamters Dbpar = new DbParamters();
            Dbpar.CommandText = "Proc_HSPR_WaiversFee_OffsetDel";
            Dbpar.CommandType = CommandType.StoredProcedure;
            Dbpar.ProcParamters = "@IID,@UserCode";
            Dbpar.Add("IID", IID, SqlDbType.BigInt);
            Dbpar.Add("UserCode", UserCode, 20);
            DAccess.Excute(Dbpar);
            this.Dispose();
        }

        /// <summary>
        /// 减免修改审核
        /// </summary>
        /// <param name="IsModifyAudit">1 审核通过，2 审核不通过</param>
        public void HSPR_WaiversFee_UpdateModifyAudit(long WaivID, int IsModifyAudit, string ModifyAuditUserCode, string ModifyAuditMemo)
        {
            // IsModifyAudit goes out as Int, whereas IsAudit in HSPR_WaiversFee_UpdateAudit is
            // sent as SmallInt.
            DbParamters Dbpar = new DbParamters();
            Dbpar.CommandText = "Proc_HSPR_WaiversFee_UpdateModifyAudit";
            Dbpar.CommandType = CommandType.StoredProcedure;
            Dbpar.ProcParamters = "@WaivID,@IsModifyAudit,@ModifyAuditUserCode,@ModifyAuditMemo";
            Dbpar.Add("WaivID", WaivID, SqlDbType.BigInt);
            Dbpar.Add("IsModifyAudit", IsModifyAudit, SqlDbType.Int);
            Dbpar.Add("ModifyAuditUserCode", ModifyAuditUserCode, 20);
            Dbpar.Add("ModifyAuditMemo", ModifyAuditMemo, 200);
            DAccess.Excute(Dbpar);
            this.Dispose();
        }

        /// <summary>
        /// 费用导入（不拆分）
        /// </summary>
        public void HSPR_Fees_InputExcel(int CommID, string LiveTypeName, string CustName, string BuildName, string RoomSign, int CostSNum, string CostName, DateTime FeesDueDate,
            DateTime FeesStateDate, DateTime FeesEndDate, DateTime AccountsDueDate, string ParkName, decimal DueAmount,
            string UserCode, string FeesMemo)
        {
            // Forwards every argument plus a trailing 0 to the same-named overload that takes one
            // more parameter.
            HSPR_Fees_InputExcel(CommID, LiveTypeName, CustName, BuildName, RoomSign, CostSNum, CostName, FeesDueDate,
                FeesStateDate, FeesEndDate, AccountsDueDate, ParkName, DueAmount, UserCode, FeesMemo, 0);
        }

        /// <summary>
        /// 费用导入，带入客户ID（不拆分）
        /// </summary>
        public void HSPR_Fees_InputExcel2(int CommID, string LiveTypeName, string CustName, string BuildName, string RoomSign, int CostSNum, string CostName, DateTime FeesDueDate,
            DateTime FeesStateDate, DateTime FeesEndDate, DateTime AccountsDueDate, string ParkName, decimal DueAmount,
            string UserCode, string FeesMemo, long CustID)
        {
            // Forwards to the overload with one more parameter, inserting 0 just before CustID so
            // that the customer ID stays last.
            HSPR_Fees_InputExcel2(CommID, LiveTypeName, CustName, BuildName, RoomSign, CostSNum, CostName, FeesDueDate,
                FeesStateDate, FeesEndDate, AccountsDueDate, ParkName, DueAmount, UserCode, FeesMemo, 0, CustID);
        }

        /// <summary>
        /// 添加客户账单一个(NC)
        /// </summary>
        public void UFVoucher_Head_FeesCust_NCInsUpdateOne(Int64 VID, String OrganCode, Int32 CommID, String UserCode, String StartDate, String EndDate, Int64 CustID, Int64 RoomID, Int64 CostID, String ChargeMode, Int32 DailyType, Decimal Amount)
        {
            // Adds or updates one customer line of voucher VID; StartDate and EndDate are strings
            // typed DateTime, and Amount goes as Decimal.
            DbParamters dbp = new DbParamters();
            dbp.CommandText = "Proc_UFVoucher_Head_FeesCust_NCInsUpdateOne";
            dbp.CommandType = CommandType.StoredProcedure;
            dbp.ProcParamters = "@VID,@OrganCode,@CommID,@UserCode,@StartDate,@EndDate,@CustID,@RoomID,@CostID,@ChargeMode,@DailyType,@Amount";
            dbp.Add("VID", VID, SqlDbType.BigInt);
            dbp.Add("OrganCode", OrganCode, 20);
            dbp.Add("CommID", CommID, SqlDbType.Int);
            dbp.Add("UserCode", UserCode, 20);
            dbp.Add("StartDate", StartDate, SqlDbType.DateTime);
            dbp.Add("EndDate", EndDate, SqlDbType.DateTime);
            dbp.Add("CustID", CustID, SqlDbType.BigInt);
            dbp.Add("RoomID", RoomID, SqlDbType.BigInt);
            dbp.Add("CostID", CostID, SqlDbType.BigInt);
            dbp.Add("ChargeMode", ChargeMode, 20);
            dbp.Add("DailyType", DailyType, SqlDbType.Int);
            dbp.Add("Amount", Amount, SqlDbType.Decimal);
            DAccess.Excute(dbp);
            Dispose();
        }

        /// <summary>
        /// 客户收费模式(NC，套餐转账)
        /// </summary>
        public DataTable UFVoucher_Head_FeesCust_NCModeFilter(Int64 VID)
        {
            // Returns the charge-mode rows for one voucher, and the table is passed straight to
            // the caller without being disposed here.
            DbParamters dbp = new DbParamters();
            dbp.CommandText = "Proc_UFVoucher_Head_FeesCust_NCModeFilter";
            dbp.CommandType = CommandType.StoredProcedure;
            dbp.ProcParamters = "@VID";
            dbp.Add("VID", VID, SqlDbType.BigInt);
            DataTable resDT = DAccess.DataTable(dbp);
            Dispose();
            return resDT;
        }

        /// <summary>
        /// 去掉库名两端的方括号，如 [HM_wygl_new_1853] 得 HM_wygl_new_1853
        /// </summary>
        public string ClearLogStr(string str)
        {
            // Both brackets must sit at the very start and end of the untrimmed string, otherwise
            // str comes back unchanged, so "[abc" is returned as is; a null str throws here.
            if (str.StartsWith("[") && str.EndsWith("]"))
            {
                string dbName = str.Trim();
                // Drops the last character and then the first, so "[ab]" becomes "[ab" and then
                // "ab", while "[]" ends as an empty string.
                dbName = dbName.Substring(0, dbName.Length - 1);
                dbName = dbName.Substring(1);
                return dbName;
            }
            return str;
        }
    }
}

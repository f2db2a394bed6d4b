/*
 * Wraps the stored procedures for voucher batches, voucher heads and entries, charge modes and
 * subject settings. Each method fills a DbParamters with the procedure name and its parameters,
 * then hands it to DAccess. Methods that return a result take it into a local before calling
 * this.Dispose(), and return it after. The two batch-generation methods take a separate path: they
 * prepare the call, register an output parameter, execute, and then read the new batch ID back by
 * name.
 */
using System;
using System.Data;
using KernelDev.DataAccess;

namespace BusinessRule
{
    /// <summary>
    /// 金蝶凭证(UFJDYVoucher)：批次、凭证头/分录、收费方式与科目设置的删除
    /// </summary>
    public partial class VelneRo
    {
        /// <summary>
        /// Runs the batch delete procedure for the batch VID and returns nothing, so whether a row
        /// was removed is not reported here.
        /// </summary>
        public void UFJDYVoucher_Batch_Delete(long VID)
        {
            DbParamters P = new DbParamters();
            P.CommandText = "Proc_UFJDYVoucher_Batch_Delete";
            P.CommandType = CommandType.StoredProcedure;
            // The "@"-prefixed names listed here must match, in order, the names given to the Add
            // calls below, which are written without the prefix.
            P.ProcParamters = "@VID";
            P.Add("VID", VID, SqlDbType.BigInt);
            DAccess.Excute(P);
            // Dispose comes last in every method, after the database call has finished.
            this.Dispose();
        }

        /// <summary>
        /// Passes SQLEx to the head filter procedure as a text condition and returns whatever rows
        /// the procedure selects.
        /// </summary>
        public DataTable UFJDYVoucher_Head_Filter(string SQLEx)
        {
            DbParamters P = new DbParamters();
            P.CommandText = "Proc_UFJDYVoucher_Head_Filter";
            P.CommandType = CommandType.StoredProcedure;
            P.ProcParamters = "@SQLEx";
            // A numeric third argument gives a string length, here 1000, while the ID parameters
            // pass a SqlDbType instead.
            P.Add("SQLEx", SQLEx, 1000);
            var DT = DAccess.DataTable(P);
            this.Dispose();
            return DT;
        }

        /// <summary>
        /// Works like UFJDYVoucher_Head_Filter, but it calls the entry filter procedure.
        /// </summary>
        public DataTable UFJDYVoucher_Entry_Filter(string SQLEx)
        {
            DbParamters P = new DbParamters();
            P.CommandText = "Proc_UFJDYVoucher_Entry_Filter";
            P.CommandType = CommandType.StoredProcedure;
            P.ProcParamters = "@SQLEx";
            P.Add("SQLEx", SQLEx, 1000);
            var DT = DAccess.DataTable(P);
            this.Dispose();
            return DT;
        }

        /// <summary>
        /// 记录批次推送结果
        /// </summary>
        public void UFJDYVoucher_Batch_UpdateSend(long VID, string RetVal, string ResultMsg)
        {
            DbParamters P = new DbParamters();
            P.CommandText = "Proc_UFJDYVoucher_Batch_UpdateSend";
            P.CommandType = CommandType.StoredProcedure;
            P.ProcParamters = "@VID,@RetVal,@ResultMsg";
            P.Add("VID", VID, SqlDbType.BigInt);
            // RetVal is bound with a length of 50 and ResultMsg with 4000, so a push result longer
            // than these limits depends on how DbParamters sizes the parameter.
            P.Add("RetVal", RetVal, 50);
            P.Add("ResultMsg", ResultMsg, 4000);
            DAccess.Excute(P);
            this.Dispose();
        }

        /// <summary>
        /// 批次检查，返回的每行 Msg 为一条问题
        /// </summary>
        public DataTable UFJDYVoucher_Batch_Check(long VID)
        {
            DbParamters P = new DbParamters();
            P.CommandText = "Proc_UFJDYVoucher_Batch_Check";
            P.CommandType = CommandType.StoredProcedure;
            P.ProcParamters = "@VID";
            P.Add("VID", VID, SqlDbType.BigInt);
            // Each returned row's Msg is one problem, so an empty table means the check found
            // nothing.
            var DT = DAccess.DataTable(P);
            this.Dispose();
            return DT;
        }

        /// <summary>
        /// Runs the refer procedure for batch VID, with no inputs other than the ID.
        /// </summary>
        public void UFJDYVoucher_Batch_Refer(long VID)
        {
            DbParamters P = new DbParamters();
            P.CommandText = "Proc_UFJDYVoucher_Batch_Refer";
            P.CommandType = CommandType.StoredProcedure;
            P.ProcParamters = "@VID";
            P.Add("VID", VID, SqlDbType.BigInt);
            DAccess.Excute(P);
            this.Dispose();
        }

        /// <summary>
        /// 生成应收凭证批次，返回批次号 VID
        /// </summary>
        public long UFJDYVoucher_Head_RunBatchDue(int CommID, string UserCode, string BeginDate, string EndDate, string CorpCostIDs)
        {
            DbParamters P = new DbParamters();
            P.CommandText = "Proc_UFJDYVoucher_Head_RunBatchDue";
            P.CommandType = CommandType.StoredProcedure;
            P.ProcParamters = "@CommID,@UserCode,@BeginDate,@EndDate,@CorpCostIDs";
            P.Add("CommID", CommID, SqlDbType.Int);
            P.Add("UserCode", UserCode, 20);
            // BeginDate and EndDate arrive as strings but are bound as DateTime, so the text must
            // be parseable as a date for the call to succeed.
            P.Add("BeginDate", BeginDate, SqlDbType.DateTime);
            P.Add("EndDate", EndDate, SqlDbType.DateTime);
            // CorpCostIDs is one string of up to 4000 characters, which the procedure receives as
            // a whole.
            P.Add("CorpCostIDs", CorpCostIDs, 4000);
            // The order matters: PrepareCall sets up the command, RegisterOutParameter adds @VID
            // as a BigInt output, and the argument-less DataTable() then executes the prepared
            // call.
            DAccess.PrepareCall(P);
            DAccess.RegisterOutParameter("@VID", SqlDbType.BigInt, 0);
            DAccess.DataTable();
            // The output is read as "VID", without the "@", after execution and before Dispose.
            long VID = DAccess.GetInt64("VID");
            this.Dispose();
            return VID;
        }

        /// <summary>
        /// 生成实收凭证批次，返回批次号 VID
        /// </summary>
        public long UFJDYVoucher_Head_RunBatchPaid(int CommID, string UserCode, string BeginDate, string EndDate, string CorpCostIDs, string StatType)
        {
            DbParamters P = new DbParamters();
            P.CommandText = "Proc_UFJDYVoucher_Head_RunBatchPaid";
            P.CommandType = CommandType.StoredProcedure;
            P.ProcParamters = "@CommID,@UserCode,@BeginDate,@EndDate,@CorpCostIDs,@StatType";
            P.Add("CommID", CommID, SqlDbType.Int);
            P.Add("UserCode", UserCode, 20);
            P.Add("BeginDate", BeginDate, SqlDbType.DateTime);
            P.Add("EndDate", EndDate, SqlDbType.DateTime);
            P.Add("CorpCostIDs", CorpCostIDs, 4000);
            // StatType is the only addition to the due-batch call and is bound with a length of
            // 20.
            P.Add("StatType", StatType, 20);
            DAccess.PrepareCall(P);
            DAccess.RegisterOutParameter("@VID", SqlDbType.BigInt, 0);
            DAccess.DataTable();
            long VID = DAccess.GetInt64("VID");
            this.Dispose();
            return VID;
        }

        /// <summary>
        /// Deletes one charge mode by its IID through the matching procedure.
        /// </summary>
        public void UFJDYVoucher_ChargeMode_Delete(long IID)
        {
            DbParamters P = new DbParamters();
            P.CommandText = "Proc_UFJDYVoucher_ChargeMode_Delete";
            P.CommandType = CommandType.StoredProcedure;
            P.ProcParamters = "@IID";
            P.Add("IID", IID, SqlDbType.BigInt);
            DAccess.Excute(P);
            this.Dispose();
        }

        /// <summary>
        /// Deletes one subject setting by ConfigID.
        /// </summary>
        public void UFJDYVoucher_ConfigAccSubj_Delete(long ConfigID)
        {
            DbParamters P = new DbParamters();
            P.CommandText = "Proc_UFJDYVoucher_ConfigAccSubj_Delete";
            P.CommandType = CommandType.StoredProcedure;
            P.ProcParamters = "@ConfigID";
            P.Add("ConfigID", ConfigID, SqlDbType.BigInt);
            DAccess.Excute(P);
            this.Dispose();
        }
    }
}

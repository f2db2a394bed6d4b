/*
 * Passes calls from the business layer straight to stored procedures and a paging helper, grouped
 * by fee, lease, property and club records. Most methods build a DbParamters with a procedure
 * name, a comma-separated list of @-names and one Add per value, hand it to DAccess, then call
 * Dispose on this instance before returning. Reads return the DataTable that DAccess.DataTable
 * produces, and writes go through DAccess.Excute and return nothing. The operator-help methods
 * instead let an RDSysmOperatorHelp object turn a TbSysOperatorHelp item into the command, and
 * their paging method goes through GetProcCutPages.
 */
using System;
using KernelDev.DataAccess;
using System.Data;
using DBComTables.Charges;
using RuleDataAchieve;
using RuleDataAchieve.Charges;
using KernelDev;

namespace BusinessRule
{
    public partial class VelneRo
    {
        #region 统计合计
        //减免台账
        public DataTable HSPR_WaiversFee_Audit_FilterCount(string SQLEx)
        {
            // Each FilterCount method in this region has the same shape and differs only in the
            // procedure it names. The caller's SQLEx text is the only input and goes to the
            // procedure unchanged, so any filtering or totalling is decided inside the procedure.
            DbParamters dbparm = new DbParamters();
            dbparm.CommandText = "Proc_HSPR_WaiversFee_Audit_FilterCount";
            dbparm.CommandType = CommandType.StoredProcedure;
            // This list names the same parameters, in the same order, as the Add calls that
            // follow, so a new parameter goes in both places.
            dbparm.ProcParamters = "@SQLEx";
            // This overload takes a plain number as its third argument rather than a SqlDbType,
            // unlike the typed Add calls further down.
            dbparm.Add("SQLEx", SQLEx, 1000);
            DataTable dt = DAccess.DataTable(dbparm);
            // The table has already been read into dt, so it is still returned after Dispose runs
            // on this instance.
            Dispose();
            return dt;
        }
        //费用收款单
        public DataTable HSPR_FeesReceipts_FilterCount(string SQLEx)
        {
            DbParamters dbparm = new DbParamters();
            // Same shape as the waiver method above; the only change is the receipts procedure
            // name.
            dbparm.CommandText = "Proc_HSPR_FeesReceipts_FilterCount";
            dbparm.CommandType = CommandType.StoredProcedure;
            dbparm.ProcParamters = "@SQLEx";
            dbparm.Add("SQLEx", SQLEx, 1000);
            DataTable dt = DAccess.DataTable(dbparm);
            Dispose();
            return dt;
        }
        //费用退款台账
        public DataTable HSPR_RefundFees_Audit_FilterCount(string SQLEx)
        {
            DbParamters dbparm = new DbParamters();
            dbparm.CommandText = "Proc_HSPR_RefundFees_Audit_FilterCount";
            dbparm.CommandType = CommandType.StoredProcedure;
            dbparm.ProcParamters = "@SQLEx";
            dbparm.Add("SQLEx", SQLEx, 1000);
            DataTable dt = DAccess.DataTable(dbparm);
            Dispose();
            return dt;
        }
        //预退台账
        public DataTable HSPR_PrecRefundAudit_FilterCount(string SQLEx)
        {
            DbParamters dbparm = new DbParamters();
            // Only the procedure name sets this apart from the refund query above.
            dbparm.CommandText = "Proc_HSPR_PrecRefundAudit_FilterCount";
            dbparm.CommandType = CommandType.StoredProcedure;
            dbparm.ProcParamters = "@SQLEx";
            dbparm.Add("SQLEx", SQLEx, 1000);
            DataTable dt = DAccess.DataTable(dbparm);
            Dispose();
            return dt;
        }

        //II. 租赁
        public DataTable HSPR_LeaseContract_FilterCount(string SQLEx)
        {
            DbParamters dbparm = new DbParamters();
            // The lease, property and club counts below repeat the same five steps, so a change to
            // the pattern has to be made in each of them.
            dbparm.CommandText = "Proc_HSPR_LeaseContract_FilterCount";
            dbparm.CommandType = CommandType.StoredProcedure;
            dbparm.ProcParamters = "@SQLEx";
            dbparm.Add("SQLEx", SQLEx, 1000);
            DataTable dt = DAccess.DataTable(dbparm);
            Dispose();
            return dt;
        }

        //III.物业
        public DataTable HSPR_Contract_FilterCount(string SQLEx)
        {
            DbParamters dbparm = new DbParamters();
            dbparm.CommandText = "Proc_HSPR_Contract_FilterCount";
            dbparm.CommandType = CommandType.StoredProcedure;
            dbparm.ProcParamters = "@SQLEx";
            dbparm.Add("SQLEx", SQLEx, 1000);
            DataTable dt = DAccess.DataTable(dbparm);
            Dispose();
            return dt;
        }

        /*IV.会所*/
        //开收据申请
        public DataTable Club_AskForReceipt_FilterCount(string SQLEx)
        {
            DbParamters dbparm = new DbParamters();
            // Club queries use their own Proc_Club_ procedures but the same single SQLEx
            // parameter.
            dbparm.CommandText = "Proc_Club_AskForReceipt_FilterCount";
            dbparm.CommandType = CommandType.StoredProcedure;
            dbparm.ProcParamters = "@SQLEx";
            dbparm.Add("SQLEx", SQLEx, 1000);
            DataTable dt = DAccess.DataTable(dbparm);
            Dispose();
            return dt;
        }
        //定金收据
        public DataTable Club_Receipt_FilterCount(string SQLEx)
        {
            DbParamters dbparm = new DbParamters();
            dbparm.CommandText = "Proc_Club_Receipt_FilterCount";
            dbparm.CommandType = CommandType.StoredProcedure;
            dbparm.ProcParamters = "@SQLEx";
            dbparm.Add("SQLEx", SQLEx, 1000);
            DataTable dt = DAccess.DataTable(dbparm);
            Dispose();
            return dt;
        }
        //定金退款
        public DataTable Club_Inventory_FilterCount(string SQLEx)
        {
            DbParamters dbparm = new DbParamters();
            dbparm.CommandText = "Proc_Club_Inventory_FilterCount";
            dbparm.CommandType = CommandType.StoredProcedure;
            dbparm.ProcParamters = "@SQLEx";
            dbparm.Add("SQLEx", SQLEx, 1000);
            DataTable dt = DAccess.DataTable(dbparm);
            Dispose();
            return dt;
        }

        #endregion

        #region 收款单主表
        //===============================================================================================================================
        //滞纳金处理
        public DataTable HSPR_Fees_LateReceiveFilter(int CommID, long CustID, long RoomID, long CostID, long FeesID)
        {
            // Filters late fees on four bigint keys plus the community id, which is the only one
            // typed Int; all five values are passed even when the caller has only some of them.
            DbParamters dbparm = new DbParamters();
            dbparm.CommandText = "Proc_HSPR_Fees_LateReceiveFilter";//过滤
            dbparm.CommandType = CommandType.StoredProcedure;
            dbparm.ProcParamters = "@CommID,@CustID,@RoomID,@CostID,@FeesID";
            dbparm.Add("CommID", CommID, SqlDbType.Int);
            dbparm.Add("CustID", CustID, SqlDbType.BigInt);
            dbparm.Add("RoomID", RoomID, SqlDbType.BigInt);
            dbparm.Add("CostID", CostID, SqlDbType.BigInt);
            dbparm.Add("FeesID", FeesID, SqlDbType.BigInt);
            DataTable dt = DAccess.DataTable(dbparm);
            Dispose();
            return dt;
        }
        //欠费处理明细
        public DataTable HSPR_Fees_Arrearage_ReceiveFilter(int CommID, long CustID, long RoomID, string SQLEx)
        {
            // Here SQLEx is typed NVarChar with no number, unlike the FilterCount methods, and it
            // travels alongside three fixed id parameters.
            DbParamters dbparm = new DbParamters();
            dbparm.CommandText = "Proc_HSPR_Fees_Arrearage_ReceiveFilter";//过滤
            dbparm.CommandType = CommandType.StoredProcedure;
            dbparm.ProcParamters = "@CommID,@CustID,@RoomID,@SQLEx";
            dbparm.Add("CommID", CommID, SqlDbType.Int);
            dbparm.Add("CustID", CustID, SqlDbType.BigInt);
            dbparm.Add("RoomID", RoomID, SqlDbType.BigInt);
            dbparm.Add("SQLEx", SQLEx, SqlDbType.NVarChar);
            DataTable dt = DAccess.DataTable(dbparm);
            Dispose();
            return dt;
        }
        //票据汇总
        public System.Data.DataTable HSPR_New_FeesReceipts_DetailFilter(int CommID
           , long ReceID
           , int ReceiptType
            )
        {
            // Reads the detail rows of one receipt: CommID and ReceiptType go as Int and ReceID as
            // BigInt, in the order the list declares.
            DbParamters dbparm = new DbParamters();
            dbparm.CommandText = "Proc_HSPR_NewFeesReceipts_DetailFilter";
            dbparm.CommandType = CommandType.StoredProcedure;
            dbparm.ProcParamters = "@CommID,@ReceID,@ReceiptType";
            dbparm.Add("CommID", CommID, SqlDbType.Int);
            dbparm.Add("ReceID", ReceID, SqlDbType.BigInt);
            dbparm.Add("ReceiptType", ReceiptType, SqlDbType.Int);
            System.Data.DataTable dt = DAccess.DataTable(dbparm);
            Dispose();
            return dt;
        }
        //cdd添加详细
        public System.Data.DataTable HSPR_New_FeesReceipts_Detail_CDDSFilter(int CommID
           , long ReceID
           , int ReceiptType
            )
        {
            // Same three parameters as the method above, sent to a separate detail procedure.
            DbParamters dbparm = new DbParamters();
            dbparm.CommandText = "Proc_HSPR_NewFeesReceipts_Detail_CDDSFilter";
            dbparm.CommandType = CommandType.StoredProcedure;
            dbparm.ProcParamters = "@CommID,@ReceID,@ReceiptType";
            dbparm.Add("CommID", CommID, SqlDbType.Int);
            dbparm.Add("ReceID", ReceID, SqlDbType.BigInt);
            dbparm.Add("ReceiptType", ReceiptType, SqlDbType.Int);
            System.Data.DataTable dt = DAccess.DataTable(dbparm);
            Dispose();
            return dt;
        }
        #endregion
        //租赁的收费项目更新的所有记录更新至算费表
        public void HSPR_AuditingLeaseConFees_Update(long IID, int CommID, long ContID, long CostID, long CustID, long RoomID, DateTime FeesDueDate
            , DateTime FeesStateDate, DateTime FeesEndDate, decimal DueAmount, DateTime AccountsDueDate, string FeesMemo)
        {
            // Writes one lease fee row. It passes twelve values: the ids, three fee dates, the
            // amount, an accounts due date and a memo, each with an explicit SqlDbType.
            DbParamters dbparm = new DbParamters();
            dbparm.CommandText = "Proc_HSPR_AuditingLeaseConFees_Update";
            dbparm.CommandType = CommandType.StoredProcedure;
            dbparm.ProcParamters = "@IID,@CommID,@ContID,@CostID,@CustID,@RoomID,@FeesDueDate,@FeesStateDate,@FeesEndDate,@DueAmount,@AccountsDueDate,@FeesMemo";
            dbparm.Add("IID", IID, SqlDbType.BigInt);
            dbparm.Add("CommID", CommID, SqlDbType.Int);
            dbparm.Add("ContID", ContID, SqlDbType.BigInt);
            dbparm.Add("CostID", CostID, SqlDbType.BigInt);
            dbparm.Add("CustID", CustID, SqlDbType.BigInt);
            dbparm.Add("RoomID", RoomID, SqlDbType.BigInt);
            dbparm.Add("FeesDueDate", FeesDueDate, SqlDbType.DateTime);
            dbparm.Add("FeesStateDate", FeesStateDate, SqlDbType.DateTime);
            dbparm.Add("FeesEndDate", FeesEndDate, SqlDbType.DateTime);
            dbparm.Add("DueAmount", DueAmount, SqlDbType.Decimal);
            dbparm.Add("AccountsDueDate", AccountsDueDate, SqlDbType.DateTime);
            dbparm.Add("FeesMemo", FeesMemo, SqlDbType.NVarChar);
            // Excute is used because no rows are expected back; the method returns nothing and
            // gives the caller no result to check.
            DAccess.Excute(dbparm);
            Dispose();
        }

        public void HSPR_AuditingLeaseConFees_Delete(long IID)
        {
            // Deletes by IID alone, so the caller must already know the row id from an earlier
            // query.
            DbParamters dbparm = new DbParamters();
            dbparm.CommandText = "Proc_HSPR_AuditingLeaseConFees_Detele";
            dbparm.CommandType = CommandType.StoredProcedure;
            dbparm.ProcParamters = "@IID";
            dbparm.Add("IID", IID, SqlDbType.BigInt);
            DAccess.Excute(dbparm);
            Dispose();
        }

        public void HSPR_AuditingConFees_Delete(long IID)
        {
            DbParamters dbparm = new DbParamters();
            dbparm.CommandText = "Proc_HSPR_AuditingConFees_Detele";
            dbparm.CommandType = CommandType.StoredProcedure;
            dbparm.ProcParamters = "@IID";
            dbparm.Add("IID", IID, SqlDbType.BigInt);
            DAccess.Excute(dbparm);
            Dispose();
        }

        //物业的租赁的收费项目更新的所有记录更新至算费表
        public void HSPR_AuditingConFees_Update(long IID, int CommID, long ContID, long CostID, long CustID, long RoomID, DateTime FeesDueDate
            , DateTime FeesStateDate, DateTime FeesEndDate, decimal DueAmount, DateTime AccountsDueDate, string FeesMemo)
        {
            // The parameter list is identical to the lease update above; only the procedure
            // differs, so the two methods need to change together.
            DbParamters dbparm = new DbParamters();
            dbparm.CommandText = "Proc_HSPR_AuditingConFees_Update";
            dbparm.CommandType = CommandType.StoredProcedure;
            dbparm.ProcParamters = "@IID,@CommID,@ContID,@CostID,@CustID,@RoomID,@FeesDueDate,@FeesStateDate,@FeesEndDate,@DueAmount,@AccountsDueDate,@FeesMemo";
            dbparm.Add("IID", IID, SqlDbType.BigInt);
            dbparm.Add("CommID", CommID, SqlDbType.Int);
            dbparm.Add("ContID", ContID, SqlDbType.BigInt);
            dbparm.Add("CostID", CostID, SqlDbType.BigInt);
            dbparm.Add("CustID", CustID, SqlDbType.BigInt);
            dbparm.Add("RoomID", RoomID, SqlDbType.BigInt);
            dbparm.Add("FeesDueDate", FeesDueDate, SqlDbType.DateTime);
            dbparm.Add("FeesStateDate", FeesStateDate, SqlDbType.DateTime);
            dbparm.Add("FeesEndDate", FeesEndDate, SqlDbType.DateTime);
            dbparm.Add("DueAmount", DueAmount, SqlDbType.Decimal);
            dbparm.Add("AccountsDueDate", AccountsDueDate, SqlDbType.DateTime);
            dbparm.Add("FeesMemo", FeesMemo, SqlDbType.NVarChar);
            DAccess.Excute(dbparm);
            Dispose();
        }

        #region 帮助信息
        public void System_OperatorHelp_Insert(ref DBComTables.Sys.TbSysOperatorHelp Item)
        {
            // The rules object builds the whole command from Item, so no procedure name or
            // parameter list appears here.
            RuleDataAchieve.Sys.RDSysmOperatorHelp Rules = new RuleDataAchieve.Sys.RDSysmOperatorHelp();
            Rules.Item = Item;
            // The DbParamtersEnum value is the only thing that tells the rules object which
            // command to produce; Update and Filter below use the same Item path.
            DbParamters dbparm = Rules.SQLParamters(DbParamtersEnum.Insert);
            DAccess.Excute(dbparm);
            Dispose();
        }

        public void System_OperatorHelp_Update(ref DBComTables.Sys.TbSysOperatorHelp Item)
        {
            RuleDataAchieve.Sys.RDSysmOperatorHelp Rules = new RuleDataAchieve.Sys.RDSysmOperatorHelp();
            Rules.Item = Item;
            DbParamters dbparm = Rules.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(dbparm);
            Dispose();
        }

        public void System_OperatorHelp_Delete(Int64 IID)
        {
            RuleDataAchieve.Sys.RDSysmOperatorHelp Rules = new RuleDataAchieve.Sys.RDSysmOperatorHelp();
            // Only IID is set, on the Item the rules object already holds, because a delete needs
            // nothing else from the record.
            Rules.Item.IID = IID;
            DbParamters dbparm = Rules.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(dbparm);
            Dispose();
        }

        public DataTable System_OperatorHelp_Filter(ref DBComTables.Sys.TbSysOperatorHelp Item)
        {
            RuleDataAchieve.Sys.RDSysmOperatorHelp Rules = new RuleDataAchieve.Sys.RDSysmOperatorHelp();
            Rules.Item = Item;
            DbParamters dbparm = Rules.SQLParamters(DbParamtersEnum.Filter);
            DataTable dt = DAccess.DataTable(dbparm);
            Dispose();
            return dt;
        }

        public DataTable System_OperatorHelp_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            // Pages Tb_System_OperatorHelp with every column, keyed and ordered on SNum; orderType
            // and tempOrderType are both 0.
            string tableEx = "Tb_System_OperatorHelp";
            string selectField = "*";
            string primaryKey = "SNum";
            int orderType = 0;
            string sqlEx = "";
            string tempKey = "SNum";
            int tempOrderType = 0;
            // The caller's SQLEx is appended after a single leading space and passed on as the
            // condition text.
            sqlEx = " ";
            sqlEx += SQLEx;
            // Arguments bind by position, so Counts goes to GetProcCutPages' first out slot and
            // pageCount to the second, the reverse of this method's own parameter order.
            dt = GetProcCutPages(out Counts, out pageCount, tableEx, selectField, PageSize, PageNo, primaryKey, orderType, sqlEx, tempKey, tempOrderType);
            return dt;
        }
        #endregion

        #region 抄表册
        public DataTable Report_PaymentMeterResult_Filter(int CommID, Int64 RoomID, string MeterStartDate, string MeterEndDate)
        {
            DbParamters dbparm = new DbParamters();
            // The meter dates are passed as NVarChar strings, not DateTime, so their format is
            // left to the procedure to interpret.
            dbparm.CommandText = "Proc_Report_PaymentMeterResult_Filter";//
            dbparm.CommandType = CommandType.StoredProcedure;
            dbparm.ProcParamters = "@CommID,@RoomID,@MeterStartDate,@MeterEndDate";
            dbparm.Add("CommID", CommID, SqlDbType.Int);
            dbparm.Add("RoomID", RoomID, SqlDbType.BigInt);
            dbparm.Add("MeterStartDate", MeterStartDate, SqlDbType.NVarChar);
            dbparm.Add("MeterEndDate", MeterEndDate, SqlDbType.NVarChar);
            DataTable dt = DAccess.DataTable(dbparm);
            Dispose();
            return dt;
        }
        #endregion

        #region 公摊抄表册
        public DataTable Report_PaymentPubicMeterResult_Filter(int CommID, Int64 RoomID, string MeterStartDate, string MeterEndDate)
        {
            DbParamters dbparm = new DbParamters();
            // Takes the same four inputs as the meter report above and sends them to the
            // shared-meter procedure.
            dbparm.CommandText = "Proc_Report_PaymentPublicMeterResult_Filter";//
            dbparm.CommandType = CommandType.StoredProcedure;
            dbparm.ProcParamters = "@CommID,@RoomID,@MeterStartDate,@MeterEndDate";
            dbparm.Add("CommID", CommID, SqlDbType.Int);
            dbparm.Add("RoomID", RoomID, SqlDbType.BigInt);
            dbparm.Add("MeterStartDate", MeterStartDate, SqlDbType.NVarChar);
            dbparm.Add("MeterEndDate", MeterEndDate, SqlDbType.NVarChar);
            DataTable dt = DAccess.DataTable(dbparm);
            Dispose();
            return dt;
        }
        #endregion
    }
}

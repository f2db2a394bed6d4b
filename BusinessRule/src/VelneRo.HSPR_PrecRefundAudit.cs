/*
 * Keeps refund request records. Insert, update, delete and filter go through an
 * RDAHSPRPrecRefundAudit loaded with a TbHSPRPrecRefundAudit. A pager reads the refund audit view
 * through GetProcCutPages, and two methods call stored procedures to record an audit decision and
 * to carry out the refund. Insert returns the new IID through an output parameter that is read
 * after the call has run.
 */
using System;
using System.Data;
using KernelDev.DataAccess;
using DBComTables;
using DBComTables.Charges;
using RuleDataAchieve;
using RuleDataAchieve.Charges;


namespace BusinessRule
{
    /// <summary>
    /// 退款申请记录
    /// </summary>
    public partial class VelneRo
    {
        /// <summary>
        /// 新增
        /// </summary>
        public Int64 HSPR_PrecRefundAudit_Insert(ref TbHSPRPrecRefundAudit Item)
        {
            // PrepareCall must precede RegisterOutParameter for @IID, and GetInt64 can read the
            // new IID only after the argument-free DataTable() has run the call.
            long TID = 0;
            RDAHSPRPrecRefundAudit rda = new RDAHSPRPrecRefundAudit();
            rda.Item = Item;
            DbParamters DbParam = rda.SQLParamters(DbParamtersEnum.Insert);
            DAccess.PrepareCall(DbParam);
            DAccess.RegisterOutParameter("@IID", SqlDbType.BigInt, 0);
            DataTable DTMain = DAccess.DataTable();
            TID = DAccess.GetInt64("IID");
            Dispose();
            return TID;
        }

        /// <summary>
        /// 修改
        /// </summary>
        public void HSPR_PrecRefundAudit_Update(ref TbHSPRPrecRefundAudit Item)
        {
            // Update parameters come from the caller's Item and run through Excute, so nothing is
            // read back; Item is taken by ref but not reassigned.
            RDAHSPRPrecRefundAudit rda = new RDAHSPRPrecRefundAudit();
            rda.Item = Item;
            DbParamters DbParam = rda.SQLParamters(DbParamtersEnum.Update);
            DAccess.Excute(DbParam);
            Dispose();
        }

        /// <summary>
        /// 删除
        /// </summary>
        public void HSPR_PrecRefundAudit_Delete(Int64 IID)
        {
            RDAHSPRPrecRefundAudit rda = new RDAHSPRPrecRefundAudit();
            // Only IID is filled in on the RDA object's own Item before the Delete parameters are
            // built.
            rda.Item.IID = IID;
            DbParamters DbParam = rda.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(DbParam);
            Dispose();
        }

        /// <summary>
        /// 筛选
        /// </summary>
        public DataTable HSPR_PrecRefundAudit_Filter(ref TbHSPRPrecRefundAudit Item)
        {
            RDAHSPRPrecRefundAudit rda = new RDAHSPRPrecRefundAudit();
            rda.Item = Item;
            DbParamters DbParam = rda.SQLParamters(DbParamtersEnum.Filter);
            DataTable dt = DAccess.DataTable(DbParam);
            Dispose();
            return dt;
        }

        /// <summary>
        /// 退款申请记录 筛选--分页
        /// </summary>
        public DataTable HSPR_PrecRefundAudit_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // Rows are keyed by IID but ordered by PrecID, whereas the other pagers use the same
            // column for key and order; Mode is 1 and SQLEx is passed behind a leading space.
            DataTable objData = null;
            string TableName = "view_HSPR_PrecRefundAudit_Filter";
            string strShowColName = "*";
            string strKeyColName = "IID";
            int Mode = 1;
            string Options = "";
            string strOrderKeyColName = "PrecID";
            int Type = 0;
            Options = " " + SQLEx;
            // Counts and pageCount go to GetProcCutPages in the reverse order of this method's out
            // parameters.
            objData = this.GetProcCutPages(out Counts, out pageCount, TableName, strShowColName, PageSize, PageNo, strKeyColName, Mode, Options, strOrderKeyColName, Type);
            return objData;
        }

        /// <summary>
        /// 退款申请记录审核
        /// </summary>
        public void HSPR_RefundPrecFees_UpdateAudit(Int64 IID, int IsAudit, string AuditUsercode, string AuditUserRoles)
        {
            // IsAudit is an int but is declared BigInt to the procedure; AuditUserRoles is sent as
            // one string of length 1000 and AuditUsercode with length 20.
            DbParamters rda = new DbParamters();
            rda.CommandText = "Proc_HSPR_RefundPrecFees_UpdateAudit";
            rda.CommandType = CommandType.StoredProcedure;
            rda.ProcParamters = "@IID,@IsAudit,@AuditUsercode,@AuditUserRoles";
            rda.Add("IID", IID, SqlDbType.BigInt);
            rda.Add("IsAudit", IsAudit, SqlDbType.BigInt);
            rda.Add("AuditUsercode", AuditUsercode, 20);
            rda.Add("AuditUserRoles", AuditUserRoles, 1000);
            DAccess.Excute(rda);
            Dispose();
        }

        /// <summary>
        /// 退款
        /// </summary>
        public void HSPR_RefundPrecFees_UpdateRefund(Int64 IID, int CommID)
        {
            // Sends the request IID and CommID to the refund procedure; no result is read back.
            DbParamters rda = new DbParamters();
            rda.CommandText = "Proc_HSPR_RefundPrecFees_UpdateRefund";
            rda.CommandType = CommandType.StoredProcedure;
            rda.ProcParamters = "@IID,@CommID";
            rda.Add("IID", IID, SqlDbType.BigInt);
            rda.Add("CommID", CommID, SqlDbType.Int);
            DAccess.Excute(rda);
            Dispose();
        }

    }
}

// ELBELIA BLL: refund applications, their detail rows (Tb_HSPR_RefundFeesApplyDetail) and attachments
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using ELBELIA.Common;
using ELBELIA.DAL;
using ELBELIA.DBUtility;
using ELBELIA.Model.HSPR;

namespace ELBELIA.BLL.HSPR
{
    public partial class Bll_Tb_HSPR_RefundFeesApply
    {
        /// <summary>
        /// Reads applications from the database given by conn rather than the default one.
        /// </summary>
        public DataSet GetList(string strWhere, string conn) { return TableSql.Select<Tb_HSPR_RefundFeesApply>(strWhere, conn: conn); }

        /// <summary>
        /// Uses TableSql's default connection, while the overload below uses the one given.
        /// </summary>
        public DataSet GetDetailList(string strWhere) { return TableSql.Select<Tb_HSPR_RefundFeesApplyDetail>(strWhere); }

        public DataSet GetDetailList(string strWhere, string conn) { return TableSql.Select<Tb_HSPR_RefundFeesApplyDetail>(strWhere, conn: conn); }

        /// <summary>
        /// True when the insert on the given connection reported at least one row.
        /// </summary>
        public bool AddDetail(Tb_HSPR_RefundFeesApplyDetail model, string conn) { return TableSql.Insert(model, conn: conn) > 0; }

        /// <summary>
        /// Matches the detail row by its ID column on the given connection.
        /// </summary>
        public bool UpdateDetail(Tb_HSPR_RefundFeesApplyDetail model, string conn) { return TableSql.Update(model, "ID", conn: conn) > 0; }

        /// <summary>Removes the detail rows of an application.</summary>
        public bool DeleteDetail(string RFAID, string conn)
        {
            // Deletes all detail rows of application RFAID. Returns false when the application had
            // none, and a null RFAID is sent as an empty string.
            return new DbHelperSQLP(conn).ExecuteSql("DELETE FROM Tb_HSPR_RefundFeesApplyDetail WHERE RFAID=@RFAID", new SqlParameter("@RFAID", RFAID ?? "")) > 0;
        }

        /// <summary>Takes a refund out of the applications it was listed in.</summary>
        public bool CancelRefundFeesApply(string RefundID, string conn)
        {
            // Deletes by RefundID across every application, so a refund listed in several
            // applications leaves all of them at once.
            return new DbHelperSQLP(conn).ExecuteSql("DELETE FROM Tb_HSPR_RefundFeesApplyDetail WHERE RefundID=@RefundID", new SqlParameter("@RefundID", RefundID ?? "")) > 0;
        }

        /// <summary>Removes an application's attachment (by application when RFAID is given, else by its code).</summary>
        public bool DeleteAdjunct(string RFAID, string AdjunctCode, string conn)
        {
            // When RFAID is null or empty, the row matched is the one with that AdjunctCode.
            // Otherwise every attachment of the application goes and AdjunctCode plays no part.
            string sql = string.IsNullOrEmpty(RFAID) ? "DELETE FROM Tb_HSPR_RefundFeesApplyAdjunct WHERE AdjunctCode=@AdjunctCode"
                : "DELETE FROM Tb_HSPR_RefundFeesApplyAdjunct WHERE RFAID=@RFAID";
            // Both parameters are always sent even though each statement uses only one. Null
            // values become empty strings.
            return new DbHelperSQLP(conn).ExecuteSql(sql, new SqlParameter("@AdjunctCode", AdjunctCode ?? ""), new SqlParameter("@RFAID", RFAID ?? "")) > 0;
        }

        /// <summary>Audit of one refund of the application (procedure Proc_HSPR_RefundFees_SecUpdateAudit).</summary>
        public void RefundSecFees_UpdateAudit(long CommID, long RefundID, int BusinessType, string UserRoles, int IsAudit, string AuditUsercode)
        {
            // Runs through the static DbHelperSQL, not DbHelperSQLP(conn), so it uses the default
            // database. In the EXEC, BusinessType comes before RefundID, unlike the method's
            // parameter order. No result is returned to the caller.
            DbHelperSQL.ExecuteSql("EXEC Proc_HSPR_RefundFees_SecUpdateAudit @CommID,@BusinessType,@RefundID,@AuditUsercode,@UserRoles,@IsAudit",
                new SqlParameter("@CommID", CommID), new SqlParameter("@BusinessType", BusinessType), new SqlParameter("@RefundID", RefundID),
                new SqlParameter("@AuditUsercode", AuditUsercode ?? ""), new SqlParameter("@UserRoles", UserRoles ?? ""), new SqlParameter("@IsAudit", IsAudit));
        }
    }
}

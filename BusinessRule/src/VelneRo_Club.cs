/*
 * Wraps the club's sales, shift-takings and consumption-deposit stored procedures for the partial
 * class VelneRo. Most methods fill a fresh DbParamters with a procedure name, a comma list of
 * parameter names and typed values. They hand it to DAccess, either for a table through
 * DAccess.DataTable or for a plain run through DAccess.Excute, and then call Dispose on this
 * instance. The two paging methods use no DbParamters and call no Dispose. They pass a view name,
 * key columns and the caller's filter text to GetProcCutPages, which fills the row and page
 * counts.
 */
using System;
using System.Data;
using RuleDataAchieve;
using KernelDev.DataAccess;
using RuleDataAchieve.Club;

namespace BusinessRule
{
    public partial class VelneRo
    {
        /// <summary>
        /// 销售消费功能 分页
        /// </summary>
        /// <param name="pageCount">总页数</param>
        /// <param name="Counts">行数</param>
        /// <param name="SQLEx">增加条件</param>
        /// <param name="PageNo">页码</param>
        /// <param name="PageSize">每页行数</param>
        /// <returns>返回表</returns>
        public DataTable Club_ConsumeListSale_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            // Rows come from this view and are both paged and sorted on its DailyID column, as
            // strPageBy and strOrderby below show.
            string strViewName = "view_Club_ConsumeListSale_Filter";
            string strSelector = "*";
            string strPageBy = "DailyID";
            // CommID is a local value handed to GetProcCutPages unchanged; the method has no
            // parameter that sets it.
            int CommID = 0;
            string strWhere = "";
            string strOrderby = "DailyID";
            int option = 0; //0,linsql

            // The caller's SQLEx is appended after one space, so a fragment "AND CommID=3" reaches
            // the helper as " AND CommID=3", and an empty SQLEx leaves only the space.
            strWhere = " "; strWhere += SQLEx;

            // Counts fills the first out slot and pageCount the second, the reverse of this
            // method's own signature; keep that pairing if either call changes.
            dt = GetProcCutPages(out Counts, out pageCount, strViewName, strSelector,
                PageSize, PageNo, strPageBy, CommID, strWhere, strOrderby, option);
            return dt;
        }
        /// <summary>
        /// 销售消费功能 交班业绩统计
        /// </summary>
        /// <param name="CommID">场馆ID</param>
        /// <param name="UserCode">操作员</param>
        /// <param name="StartDate">开始日期</param>
        /// <param name="EndDate">结束日期</param>
        /// <param name="SearchUserCode">搜索操作员</param>
        /// <param name="FlagKeyAll">搜索类型</param>
        public void Club_ConsumeListSale_PaidIns(int CommID, string UserCode, string StartDate, string EndDate, string SearchUserCode, string FlagKeyAll)
        {
            DbParamters dp = new DbParamters();
            dp.CommandText = "Proc_Club_ConsumeListSale_PaidIns";
            dp.CommandType = CommandType.StoredProcedure;
            // ProcParamters names the same six parameters, in the same order, as the Add calls
            // below; a parameter added to one list must be added to the other.
            dp.ProcParamters = "@CommID,@UserCode,@StartDate,@EndDate,@SearchUserCode,@FlagKeyAll";
            dp.Add("CommID", CommID, SqlDbType.Int);
            // Text parameters are added with a size instead of a SqlDbType; UserCode,
            // SearchUserCode and FlagKeyAll each get 20.
            dp.Add("UserCode", UserCode, 20);
            // StartDate and EndDate arrive as strings but are typed DateTime, so callers must pass
            // text the database can read as a date.
            dp.Add("StartDate", StartDate, SqlDbType.DateTime);
            dp.Add("EndDate", EndDate, SqlDbType.DateTime);
            dp.Add("SearchUserCode", SearchUserCode, 20);
            dp.Add("FlagKeyAll", FlagKeyAll, 20);
            // Nothing is read back from the procedure; the method only returns once Excute has
            // finished.
            DAccess.Excute(dp);
            // Dispose runs only after Excute returns, so an exception from Excute skips it.
            Dispose();
        }
        /// <summary>
        /// 销售消费功能 更新录入统计数据
        /// </summary>
        /// <param name="CommID">场馆ID</param>
        /// <param name="StartDate">开始日期</param>
        /// <param name="EndDate">结束日期</param>
        /// <param name="SearchUserCode">搜索操作员</param>
        public void Club_ConsumeListSale_UpdateStatist(int CommID, string StartDate, string EndDate, string SearchUserCode)
        {
            DbParamters dp = new DbParamters();
            dp.CommandText = "Proc_Club_ConsumeListSale_UpdateStatist";
            dp.CommandType = CommandType.StoredProcedure;
            // Same call shape as Club_ConsumeListSale_PaidIns but without UserCode and FlagKeyAll,
            // leaving four parameters.
            dp.ProcParamters = "@CommID,@StartDate,@EndDate,@SearchUserCode";
            dp.Add("CommID", CommID, SqlDbType.Int);
            dp.Add("StartDate", StartDate, SqlDbType.DateTime);
            dp.Add("EndDate", EndDate, SqlDbType.DateTime);
            dp.Add("SearchUserCode", SearchUserCode, 20);
            DAccess.Excute(dp);
            Dispose();
        }
        /// <summary>
        /// 消费押金收款 查询
        /// </summary>
        /// <param name="SQLEx">增加条件</param>
        /// <returns>返回表</returns>
        public DataTable Club_ConsumeDepositReceive_Filter(string SQLEx)
        { 
            DbParamters dp = new DbParamters();
            dp.CommandText = "Proc_Club_ConsumeDepositReceive_Filter";
            dp.CommandType = CommandType.StoredProcedure;
            dp.ProcParamters = "@SQLEx";
            // The whole filter travels as a single text parameter of size 1000, so the filtering
            // happens inside the procedure rather than in this code.
            dp.Add("SQLEx", SQLEx, 1000);
            // The result is held in dt so Dispose can run before the method returns it.
            DataTable dt = DAccess.DataTable(dp);
            Dispose();
            return dt;
        }
        /// <summary>
        /// 消费押金收款 更新打印次数
        /// </summary>
        /// <param name="ReceiveID">收款ID</param>
        public void Club_ConsumeDepositReceive_UpdateTimes(Int64 ReceiveID)
        { 
            DbParamters dp = new DbParamters();
            dp.CommandText = "Proc_Club_ConsumeDepositReceive_UpdateTimes";
            dp.CommandType = CommandType.StoredProcedure;
            dp.ProcParamters = "@ReceiveID";
            // The 64-bit ReceiveID goes out as BigInt, the SQL type that matches Int64.
            dp.Add("ReceiveID", ReceiveID, SqlDbType.BigInt );
            DAccess.Excute(dp);
            Dispose();
        }
        /// <summary>
        /// 消费押金退款管理 查询
        /// </summary>
        /// <param name="SQLEx">增加条件</param>
        /// <returns>返回表</returns>
        public DataTable Club_ConsumeDepositRefund_Filter(string SQLEx)
        { 
            DbParamters dp = new DbParamters();
            dp.CommandText = "Proc_Club_ConsumeDepositRefund_Filter";
            dp.CommandType = CommandType.StoredProcedure;
            dp.ProcParamters = "@SQLEx";
            // Same single-parameter filter pattern as the deposit-receive query, with SQLEx sized
            // 1000.
            dp.Add("SQLEx", SQLEx, 1000);
            DataTable dt = DAccess.DataTable(dp);
            Dispose();
            return dt;
        }
        /// <summary>
        /// 消费押金退款管理 更新打印次数
        /// </summary>
        /// <param name="RefundID">退款ID</param>
        public void Club_ConsumeDepositRefund_UpdateTimes(Int64 RefundID)
        { 
            DbParamters dp = new DbParamters();
            dp.CommandText = "Proc_Club_ConsumeDepositRefund_UpdateTimes";
            dp.CommandType = CommandType.StoredProcedure;
            dp.ProcParamters = "@RefundID";
            // Mirrors the receive counter update, with RefundID as the only BigInt parameter.
            dp.Add("RefundID", RefundID , SqlDbType.BigInt );
            DAccess.Excute(dp);
            Dispose();
        }
        /// <summary>
        /// 消费押金减免 删除
        /// </summary>
        /// <param name="WaivID">减免ID</param>
        /// <param name="DelUserCode">删除操作员</param>
        public void Club_ConsumeDepositWaiv_Delete(Int64 WaivID, string DelUserCode)
        {
            DbParamters dp = new DbParamters();
            dp.CommandText = "Proc_Club_ConsumeDepositWaiv_Delete";
            dp.CommandType = CommandType.StoredProcedure;
            dp.ProcParamters = "@WaivID,@DelUserCode";
            dp.Add("WaivID", WaivID, SqlDbType.BigInt );
            // The deleting operator code goes with the key as text of size 20.
            dp.Add("DelUserCode", DelUserCode , 20);
            DAccess.Excute(dp);
            Dispose();
        }
        /// <summary>
        /// 消费押金减免 查询
        /// </summary>  
        /// <param name="SQLEx">增加条件</param>
        /// <returns>返回表</returns>
        public DataTable Club_ConsumeDepositWaiv_Filter(string SQLEx)
        { 
            DbParamters dp = new DbParamters();
            dp.CommandText = "Proc_Club_ConsumeDepositWaiv_Filter";
            dp.CommandType = CommandType.StoredProcedure;
            dp.ProcParamters = "@SQLEx";
            dp.Add("SQLEx", SQLEx, 1000);
            DataTable dt = DAccess.DataTable(dp);
            Dispose();
            return dt;
        }
        /// <summary>
        /// 消费押金减免 新增修改
        /// </summary>
        /// <param name="WaivID">减免ID</param>
        /// <param name="CommID">场馆ID</param>
        public void Club_ConsumeDepositWaiv_InsUpdate(Int64 WaivID,int CommID,Int64 ConsumeID,string WaivItemName,decimal MayWaivAmount,decimal OldWaivAmount,string UserCode,string WaivReason,string WaivMemo)
        {
            DbParamters dp = new DbParamters();
            dp.CommandText = "Proc_Club_ConsumeDepositWaiv_InsUpdate";
            dp.CommandType = CommandType.StoredProcedure;
            // Nine parameters in signature order; the one procedure serves both the insert and the
            // update path, and this method does not choose between them.
            dp.ProcParamters = "@WaivID,@CommID,@ConsumeID,@WaivItemName,@MayWaivAmount,@OldWaivAmount,@UserCode,@WaivReason,@WaivMemo";
            dp.Add("WaivID", WaivID , SqlDbType.BigInt );
            dp.Add("CommID", CommID , SqlDbType.Int );
            dp.Add("ConsumeID", ConsumeID , SqlDbType.BigInt );
            dp.Add("WaivItemName", WaivItemName , 50);
            // MayWaivAmount and OldWaivAmount go as Decimal with no precision or scale set here.
            dp.Add("MayWaivAmount", MayWaivAmount , SqlDbType.Decimal );
            dp.Add("OldWaivAmount", OldWaivAmount , SqlDbType.Decimal );
            dp.Add("UserCode", UserCode , 20);
            // WaivReason and WaivMemo are sized 200 and WaivItemName 50; UserCode keeps the usual
            // 20.
            dp.Add("WaivReason", WaivReason , 200);
            dp.Add("WaivMemo", WaivMemo , 200);
            DAccess.Excute(dp);
            Dispose(); 
        }
        /// <summary>
        /// 消费押金减免 分页
        /// </summary>
        /// <param name="pageCount">总页数</param>
        /// <param name="Counts">行数</param>
        /// <param name="SQLEx">增加条件</param>
        /// <param name="PageNo">页码</param>
        /// <param name="PageSize">每页行数</param>
        /// <returns>返回表</returns>
        public DataTable Club_ConsumeDepositWaiv_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            string strViewName = "view_Club_ConsumeDepositWaiv_Filter";
            string strSelector = "*";
            // This list is paged and sorted on WaivID from the waiver view.
            string strPageBy = "WaivID";
            // This paging call sends CommID 1 where the sales list sends 0; the value is passed
            // through unchanged.
            int CommID = 1;
            string strWhere = "";
            string strOrderby = "WaivID";
            int option = 0; //0,linsql

            // As in the sales list, SQLEx is appended after one space with no further wrapping.
            strWhere = " "; strWhere += SQLEx;

            dt = GetProcCutPages(out Counts, out pageCount, strViewName, strSelector,
                PageSize, PageNo, strPageBy, CommID, strWhere, strOrderby, option);
            return dt;
        }
        /// <summary>
        /// 消费押金减免 确认减免
        /// </summary>
        /// <param name="WaivID">减免ID</param>
        /// <param name="CommID">场馆ID</param>
        public void Club_ConsumeDepositWaiv_ConfirmWaiv(Int64 WaivID, int CommID)
        {
            DbParamters dp = new DbParamters();
            dp.CommandText = "Proc_Club_ConsumeDepositWaiv_ConfirmWaiv";
            dp.CommandType = CommandType.StoredProcedure;
            // Confirming needs only the waiver key and the venue ID.
            dp.ProcParamters = "@WaivID,@CommID";
            dp.Add("WaivID", WaivID , SqlDbType.BigInt );
            dp.Add("CommID", CommID , SqlDbType.Int );
            DAccess.Excute(dp);
            Dispose();
        }
        /// <summary>
        /// 消费押金减免 审核
        /// </summary>
        /// <param name="CommID">场馆ID</param>
        /// <param name="WaivID">减免ID</param>
        /// <param name="AuditUserCode">审核操作员</param>
        public void Club_ConsumeDepositWaiv_InAudit(int CommID, Int64 WaivID,string AuditUserCode,string AuditReason)
        {
            DbParamters dp = new DbParamters();
            dp.CommandText = "Proc_Club_ConsumeDepositWaiv_InAudit";
            dp.CommandType = CommandType.StoredProcedure;
            // Audit and un-audit send the same four parameters, AuditReason sized 200.
            dp.ProcParamters = "@CommID,@WaivID,@AuditUserCode,@AuditReason";
            dp.Add("CommID", CommID , SqlDbType.Int );
            dp.Add("WaivID", WaivID , SqlDbType.BigInt );
            dp.Add("AuditUserCode", AuditUserCode , 20);
            dp.Add("AuditReason", AuditReason , 200);
            DAccess.Excute(dp);
            Dispose();
        }
        /// <summary>
        /// 消费押金减免 取消审核
        /// </summary>
        /// <param name="CommID">场馆ID</param>
        /// <param name="WaivID">减免ID</param>
        /// <param name="AuditUserCode">审核操作员</param>
        public void Club_ConsumeDepositWaiv_UnAudit(int CommID, Int64 WaivID,string AuditUserCode,string AuditReason)
        {
            DbParamters dp = new DbParamters();
            // Differs from Club_ConsumeDepositWaiv_InAudit only in the procedure name; the
            // parameter list and sizes are identical.
            dp.CommandText = "Proc_Club_ConsumeDepositWaiv_UnAudit";
            dp.CommandType = CommandType.StoredProcedure;
            dp.ProcParamters = "@CommID,@WaivID,@AuditUserCode,@AuditReason";
            dp.Add("CommID", CommID, SqlDbType.Int);
            dp.Add("WaivID", WaivID, SqlDbType.BigInt);
            dp.Add("AuditUserCode", AuditUserCode, 20);
            dp.Add("AuditReason", AuditReason, 200);
            DAccess.Excute(dp);
            Dispose();
        }
        /// <summary>
        /// 消费押金退款管理 查询
        /// </summary>
        /// <param name="SQLEx">增加条件</param>
        /// <returns>返回表</returns>
        public DataTable Club_ConsumePledgeRefund_Filter(string SQLEx)
        { 
            DbParamters dp = new DbParamters();
            dp.CommandText = "Proc_Club_ConsumePledgeRefund_Filter";
            dp.CommandType = CommandType.StoredProcedure;
            dp.ProcParamters = "@SQLEx";
            // Same single-text filter pattern as the deposit refund query, sent to the
            // pledge-refund procedure instead.
            dp.Add("SQLEx", SQLEx, 1000);
            DataTable dt = DAccess.DataTable(dp);
            Dispose();
            return dt;
        }
        /// <summary>
        /// 消费押金退款管理 更新打印次数
        /// </summary>
        /// <param name="RefundID">退款ID</param>
        public void Club_ConsumePledgeRefund_UpdateTimes(Int64 RefundID)
        { 
            DbParamters dp = new DbParamters();
            dp.CommandText = "Proc_Club_ConsumePledgeRefund_UpdateTimes";
            dp.CommandType = CommandType.StoredProcedure;
            dp.ProcParamters = "@RefundID";
            // The 64-bit RefundID is the only parameter, sent as BigInt.
            dp.Add("RefundID", RefundID , SqlDbType.BigInt );
            DAccess.Excute(dp);
            Dispose();
        }
    }
}

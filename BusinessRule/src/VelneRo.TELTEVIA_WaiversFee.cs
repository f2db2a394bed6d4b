/*
 * Maintains fee-waiver records: creating, changing, deleting and listing waivers, audit, reverse
 * audit and audit cancellation, post-audit amount changes, rounding-off offsets, and Excel import
 * with a separate pre-check. Single-record insert, update, delete, filter and max-number lookups
 * go through an RDAHSPRWaiversFee model that builds the command from its Item and a
 * DbParamtersEnum value. Other methods fill a DbParamters for a named stored procedure. Values
 * returned as output parameters follow a fixed DAccess order: PrepareCall, RegisterOutParameter, a
 * parameterless DataTable() that runs the command, then a Get call by name.
 */
using System;
using System.Text;
using System.Data;
using DBComTables.TELTEVIA;
using DBComTables.Charges;
using KernelDev.DataAccess;
using RuleDataAchieve;
using RuleDataAchieve.Charges;

namespace BusinessRule
{
    public partial class VelneRo
    {
        /// <summary>
        /// 豁免费用_从表_插入数据_返回ID
        /// </summary>
        public long TELTEVIA_WaiversFee_Base_Insert(ref TbTELTEVIAWaiversFee Item)
        {
            // Holds the returned ID; it is replaced by the value read from the @WaivID output
            // after the command runs.
            long MyResult = 0;
            RDAHSPRWaiversFee cMod = new RDAHSPRWaiversFee(); ;
            cMod.Item = Item;
            DbParamters Dbpar = cMod.SQLParamters(DbParamtersEnum.Insert);
            // The order matters: the insert is prepared first, the output parameter is registered
            // before DataTable() executes it, and only then is the value read by name.
            DAccess.PrepareCall(Dbpar);
            DAccess.RegisterOutParameter("@WaivID", SqlDbType.BigInt, 0);
            DataTable DT = DAccess.DataTable();

            // The new WaivID is taken from the output parameter registered above, not from any
            // returned row.
            MyResult = DAccess.GetInt64("WaivID");

            this.Dispose();
            return MyResult;
        }
        /// <summary>
        /// 豁免费用_从表_更新数据
        /// </summary>
        public void TELTEVIA_WaiversFee_Base_Update(ref TbTELTEVIAWaiversFee Item)
        {
            RDAHSPRWaiversFee cMod = new RDAHSPRWaiversFee(); ;
            cMod.Item = Item;
            DbParamters Dbpar = cMod.SQLParamters(DbParamtersEnum.Update);
            // Update and Delete run with Excute and read nothing back, while Filter uses DataTable
            // to return rows; here the model builds the Update command from the whole caller
            // record.
            DAccess.Excute(Dbpar);

            this.Dispose();
        }
        /// <summary>
        /// 豁免费用_从表_删除数据
        /// </summary>
        public void TELTEVIA_WaiversFee_Base_Delete(long WaivID)
        {
            RDAHSPRWaiversFee cMod = new RDAHSPRWaiversFee(); ;
            // Only WaivID is set on the model's Item, so the Delete command is keyed on that one
            // value.
            cMod.Item.WaivID = WaivID;
            DbParamters Dbpar = cMod.SQLParamters(DbParamtersEnum.Delete);
            DAccess.Excute(Dbpar);
            this.Dispose();
        }

        /// <summary>
        /// 豁免费用_从表_自定义查询_返回Table
        /// </summary>
        public DataTable TELTEVIA_WaiversFee_Base_Filter(ref TbTELTEVIAWaiversFee Item)
        {
            RDAHSPRWaiversFee cMod = new RDAHSPRWaiversFee(); ;
            // The model builds the Filter command from the caller's record, and the resulting rows
            // are returned as they come.
            cMod.Item = Item;
            DbParamters Dbpar = cMod.SQLParamters(DbParamtersEnum.Filter);
            DataTable DT = DAccess.DataTable(Dbpar);
            this.Dispose();
            return DT;
        }

        /// <summary>
        /// 豁免费用_从表_批量删除
        /// </summary>
        public void TELTEVIA_WaiversFee_MultiDel(string WaivIDs)
        {
            DbParamters Dbpar = new DbParamters();
            Dbpar.CommandText = "Proc_TELTEVIA_WaiversFee_MultiDel";
            Dbpar.CommandType = CommandType.StoredProcedure;
            Dbpar.ProcParamters = "@WaivIDs";
            // Every ID to remove travels in one WaivIDs string, so the whole batch is a single
            // procedure call rather than one call per ID.
            Dbpar.Add("WaivIDs", WaivIDs, 8000);
            DAccess.Excute(Dbpar);
            this.Dispose();
        }

        /// <summary>
        /// 豁免费用_获取最大编号
        /// </summary>
        private long TELTEVIA_WaiversFee_GetMaxNum(int CommID, string strSQL)
        {
            // Starts at 0, which the caller gets when no row comes back or when the first cell
            // cannot be parsed.
            long MyResult = 0;
            RDAHSPRWaiversFee cMod = new RDAHSPRWaiversFee(); ;
            cMod.Item.CommID = CommID;
            // Only CommID and the extra SQL text are set; the model builds the GetMaxNum command
            // from them.
            cMod.Item.SQLEx = strSQL;
            DbParamters Dbpar = cMod.SQLParamters(DbParamtersEnum.GetMaxNum);
            DataTable DT = DAccess.DataTable(Dbpar);
            // Only the first cell of the first row is read; further rows or columns are ignored.
            if (DT.Rows.Count > 0)
            {
                try
                {
                    // The first cell goes through ToString before parsing. A cell holding 1024
                    // gives 1024. A DBNull cell gives an empty string, the parse throws, the empty
                    // catch swallows the exception and 0 is returned.
                    MyResult = Convert.ToInt64(DT.Rows[0][0].ToString());
                }
                catch
                {
                }
            }
            // The table is disposed once the number has been read, on both the found and the
            // not-found paths.
            DT.Dispose();
            return MyResult;
        }

        /// <summary>
        /// 用于获取小区的最大豁免协议编号
        /// </summary>
        /// <param name="CommID">小区ID</param>
        /// <returns>最大编号</returns>
        public string TELTEVIA_WaivFees_GetWaivAgreementMaxNum(int CommID)
        {
            DbParamters Dbpar = new DbParamters();
            Dbpar.CommandText = "Proc_TELTEVIA_WaivFees_GetWaivAgreementMaxNum";
            Dbpar.CommandType = CommandType.StoredProcedure;
            Dbpar.ProcParamters = "@CommID";
            Dbpar.Add("CommID", CommID, SqlDbType.Int);
            // Same output-parameter order as the insert above: prepare, register @WaivAgreement as
            // NVarChar with 50 as its size argument, run with DataTable(), then read it by name as
            // a string.
            DAccess.PrepareCall(Dbpar);
            DAccess.RegisterOutParameter("@WaivAgreement", SqlDbType.NVarChar, 50);
            DataTable DT = DAccess.DataTable();

            // The agreement number comes from the output parameter, not from the returned rows.
            return DAccess.GetString("WaivAgreement");
        }

        /// <summary>
        /// 豁免费用_C#控制分页
        /// </summary>
        public System.Data.DataTable TELTEVIA_WaiversFee_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            string tableName = "view_TELTEVIA_WaiversFee_Filter";
            string term = "*";
            string primaryKey = "WaivID";
            int orderType = 1;
            string SelStr = "";
            string orderKey = "WaivID";//排序字段  声明一个字符串类型变量用于绑定排序字段
            int ifGetCounts = 0;
            // A single space is put before the caller's condition, so "and CommID=5" reaches
            // GetProcCutPages as " and CommID=5".
            SelStr = " ";
            SelStr += SQLEx;
            // GetProcCutPages takes PageSize before PageNo and fills Counts before pageCount, the
            // reverse of this method's own parameter order; orderType 1 and ifGetCounts 0 are
            // fixed for every call.
            dt = GetProcCutPages(out Counts, out pageCount, tableName, term, PageSize, PageNo,
                                   primaryKey, orderType, SelStr, orderKey, ifGetCounts);
            return dt;
        }

        /// <summary>
        /// 豁免费用审计_C#控制分页
        /// </summary>
        public System.Data.DataTable TELTEVIA_WaiversFee_Audit_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            // Differs from the list above only in the view it reads, so key, sort field and
            // condition handling are the same for both lists.
            string tableName = "view_TELTEVIA_WaiversFee_Audit_Filter";
            string term = "*";
            string primaryKey = "WaivID";
            int orderType = 1;
            string SelStr = "";
            string orderKey = "WaivID";//排序字段  声明一个字符串类型变量用于绑定排序字段
            int ifGetCounts = 0;
            SelStr = " ";
            SelStr += SQLEx;
            dt = GetProcCutPages(out Counts, out pageCount, tableName, term, PageSize, PageNo,
                                   primaryKey, orderType, SelStr, orderKey, ifGetCounts);
            return dt;
        }

        /// <summary>
        ///  豁免费用相应房间久欠查询
        /// </summary>
        /// <param name="CommID">小区ID</param>
        /// <param name="BuildSNum">楼宇编号</param>
        /// <param name="CustTypeID">产权类型</param>
        /// <param name="CostID">费用类型</param>
        /// <param name="CreYear">入账年</param>
        /// <param name="CreMonth">入账月</param>
        public DataTable TELTEVIA_WaiversFee_FilterRoom(int CommID, int BuildSNum, long CustTypeID, long CostID, int CreYear, int CreMonth)
        {
            DbParamters Dbpar = new DbParamters();
            Dbpar.CommandText = "Proc_TELTEVIA_WaiversFee_FilterRoom";
            Dbpar.CommandType = CommandType.StoredProcedure;
            // The six arguments go straight to the procedure; entry year and month travel as two
            // separate Int values, not as one date.
            Dbpar.ProcParamters = "@CommID,@BuildSNum,@CustTypeID,@CostID,@CreYear,@CreMonth";
            Dbpar.Add("CommID", CommID, SqlDbType.Int);
            Dbpar.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            Dbpar.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            Dbpar.Add("CostID", CostID, SqlDbType.BigInt);
            Dbpar.Add("CreYear", CreYear, SqlDbType.Int);
            Dbpar.Add("CreMonth", CreMonth, SqlDbType.Int);
            // Rows are read with DAccess.DataTable and returned unchanged.
            DataTable DT = DAccess.DataTable(Dbpar);
            this.Dispose();
            return DT;
        }

        /// <summary>
        ///  抹零
        /// </summary>
        /// <param name="CommID">小区ID</param>
        /// <param name="CustID">客户信息表ID</param>
        /// <param name="RoomID">房间ID</param>
        /// <param name="CostID">费用ID</param>
        public void TELTEVIA_WaiversFee_OffsetAll(int CommID, long CustID, long RoomID, long CostID)
        {
            DbParamters Dbpar = new DbParamters();
            Dbpar.CommandText = "Proc_TELTEVIA_WaiversFee_OffsetAll";
            Dbpar.CommandType = CommandType.StoredProcedure;
            // The offset is addressed by community, customer, room and cost together; Excute runs
            // it and nothing is read back.
            Dbpar.ProcParamters = "@CommID,@CustID,@RoomID,@CostID";
            Dbpar.Add("CommID", CommID, SqlDbType.Int);
            Dbpar.Add("CustID", CustID, SqlDbType.BigInt);
            Dbpar.Add("RoomID", RoomID, SqlDbType.BigInt);
            Dbpar.Add("CostID", CostID, SqlDbType.BigInt);
            DAccess.Excute(Dbpar);

            this.Dispose();
        }

        /// <summary>
        /// 抹零删除
        /// </summary>
        /// <param name="IID">抹零ID</param>
        /// <param name="UserCode">操作员</param>
        public void TELTEVIA_WaiversFee_OffsetDel(long IID, string UserCode)
        {
            DbParamters Dbpar = new DbParamters();
            Dbpar.CommandText = "Proc_TELTEVIA_WaiversFee_OffsetDel";
            Dbpar.CommandType = CommandType.StoredProcedure;
            Dbpar.ProcParamters = "@IID,@UserCode";
            // The offset is removed by its IID alone, with the operator code sent alongside.
            Dbpar.Add("IID", IID, SqlDbType.BigInt);
            Dbpar.Add("UserCode", UserCode, 20);
            DAccess.Excute(Dbpar);

            this.Dispose();
        }

        /// <summary>
        /// 抹零删除检查方法_获取相关协议
        /// </summary>
        /// <param name="IID">抹零ID</param>
        /// <returns>协议编号</returns>
        public string TELTEVIA_WaiversFee_OffsetDelCheck(long IID)
        {
            // Returns an empty string when the check yields no rows; otherwise it returns the
            // first cell of the first row as text.
            string MyResult = "";
            DbParamters Dbpar = new DbParamters();
            Dbpar.CommandText = "Proc_TELTEVIA_WaiversFee_OffsetDelCheck";
            Dbpar.CommandType = CommandType.StoredProcedure;
            Dbpar.ProcParamters = "@IID";
            Dbpar.Add("IID", IID, SqlDbType.Int);
            DataTable DT = DAccess.DataTable(Dbpar);
            // Only the first cell is read; additional rows from the check procedure do not change
            // the result.
            if (DT.Rows.Count > 0)
            {
                MyResult = DT.Rows[0][0].ToString();
            }
            DT.Dispose();
            this.Dispose();
            return MyResult;
        }

        /// <summary>
        /// 反审计时向审计记录表插入一条记录
        /// </summary>
        /// <param name="CommID">小区ID</param>
        /// <param name="WaivID">豁免费用ID</param>
        /// <param name="AuditUserCode">审计人员</param>
        /// <param name="AuditReason">反审计原因</param>
        public void TELTEVIA_WaiversFee_InAudit(int CommID, long WaivID, string AuditUserCode, string AuditReason)
        {
            DbParamters Dbpar = new DbParamters();
            Dbpar.CommandText = "Proc_TELTEVIA_WaiversFee_InAudit";
            Dbpar.CommandType = CommandType.StoredProcedure;
            // InAudit and UnAudit send the same four parameters with the same types and sizes, and
            // differ only in the procedure they call.
            Dbpar.ProcParamters = "@CommID,@WaivID,@AuditUserCode,@AuditReason";
            Dbpar.Add("CommID", CommID, SqlDbType.Int);
            Dbpar.Add("WaivID", WaivID, SqlDbType.BigInt);
            Dbpar.Add("AuditUserCode", AuditUserCode, 20);
            Dbpar.Add("AuditReason", AuditReason, 200);
            DAccess.Excute(Dbpar);
            this.Dispose();
        }

        /// <summary>
        /// 反审核时改变相应的字段
        /// </summary>
        /// <param name="CommID">小区ID</param>
        /// <param name="WaivID">豁免费用ID</param>
        /// <param name="AuditUserCode">审计人员</param>
        /// <param name="AuditReason">反审计原因</param>
        public void TELTEVIA_WaiversFee_UnAudit(int CommID, long WaivID, string AuditUserCode, string AuditReason)
        {
            DbParamters Dbpar = new DbParamters();
            Dbpar.CommandText = "Proc_TELTEVIA_WaiversFee_UnAudit";
            Dbpar.CommandType = CommandType.StoredProcedure;
            Dbpar.ProcParamters = "@CommID,@WaivID,@AuditUserCode,@AuditReason";
            // Because only the procedure differs from InAudit, writing the audit record and
            // changing the waiver fields are two separate calls.
            Dbpar.Add("CommID", CommID, SqlDbType.Int);
            Dbpar.Add("WaivID", WaivID, SqlDbType.BigInt);
            Dbpar.Add("AuditUserCode", AuditUserCode, 20);
            Dbpar.Add("AuditReason", AuditReason, 200);
            DAccess.Excute(Dbpar);
            this.Dispose();
        }

        /// <summary>
        /// 豁免审计
        /// </summary>
        /// <param name="CommID">小区ID</param>
        /// <param name="WaivID">豁免费用ID</param>
        /// <param name="AuditUsercode">审计编码</param>
        /// <param name="UserRoles">角色</param>
        /// <param name="AuditReason">审计原因</param>
        /// <param name="IsAudit">0为针对已审核的进行反审核,1为针对未审核的进行审核</param>
        public void TELTEVIA_WaiversFee_UpdateAudit(int CommID, long WaivID, string AuditUsercode, string UserRoles, string AuditReason, int IsAudit)
        {
            DbParamters Dbpar = new DbParamters();
            Dbpar.CommandText = "Proc_TELTEVIA_WaiversFee_UpdateAudit";
            Dbpar.CommandType = CommandType.StoredProcedure;
            // Audit and reverse audit share this one procedure: the IsAudit flag selects the
            // direction, and the user's roles go along as one text argument.
            Dbpar.ProcParamters = "@CommID,@WaivID,@AuditUsercode,@UserRoles,@AuditReason,@IsAudit";
            Dbpar.Add("CommID", CommID, SqlDbType.Int);
            Dbpar.Add("WaivID", WaivID, SqlDbType.BigInt);
            Dbpar.Add("AuditUsercode", AuditUsercode, 20);
            Dbpar.Add("UserRoles", UserRoles, 1000);
            Dbpar.Add("AuditReason", AuditReason, 200);
            // IsAudit is declared SmallInt, so its value must fit in -32768 to 32767.
            Dbpar.Add("IsAudit", IsAudit, SqlDbType.SmallInt);
            DAccess.Excute(Dbpar);
            this.Dispose();
        }

        /// <summary>
        /// 取消审计操作
        /// </summary>
        /// <param name="CommID">小区ID</param>
        /// <param name="WaivID">豁免费用</param>
        /// <param name="AuditUsercode">操作员</param>
        /// <param name="AuditReason">原因</param>
        public void TELTEVIA_WaiversFee_CancelAudit(int CommID, long WaivID, string AuditUsercode, string AuditReason)
        {
            DbParamters Dbpar = new DbParamters();
            Dbpar.CommandText = "Proc_TELTEVIA_WaiversFee_CancelAudit";
            Dbpar.CommandType = CommandType.StoredProcedure;
            // Cancelling an audit sends the same four values as InAudit; the check below takes
            // only CommID and WaivID.
            Dbpar.ProcParamters = "@CommID,@WaivID,@AuditUsercode,@AuditReason";
            Dbpar.Add("CommID", CommID, SqlDbType.Int);
            Dbpar.Add("WaivID", WaivID, SqlDbType.BigInt);
            Dbpar.Add("AuditUsercode", AuditUsercode, 20);
            Dbpar.Add("AuditReason", AuditReason, 200);
            DAccess.Excute(Dbpar);
            this.Dispose();
        }

        /// <summary>
        /// 用于解除审计时的检查方法
        /// </summary>
        /// <param name="CommID">小区ID</param>
        /// <param name="WaivID">豁免费用ID</param>
        /// <returns>相应的错误表</returns>
        public DataTable TELTEVIA_WaiversFee_CancelAudit_Check(int CommID, long WaivID)
        {
            DbParamters Dbpar = new DbParamters();
            // Runs the check procedure with just CommID and WaivID and hands its rows back without
            // inspecting them.
            Dbpar.CommandText = "Proc_TELTEVIA_WaiversFee_CancelAudit_Check";
            Dbpar.CommandType = CommandType.StoredProcedure;
            Dbpar.ProcParamters = "@CommID,@WaivID";
            Dbpar.Add("CommID", CommID, SqlDbType.Int);
            Dbpar.Add("WaivID", WaivID, SqlDbType.BigInt);
            DataTable DT = DAccess.DataTable(Dbpar);
            DT.Dispose();
            this.Dispose();
            return DT;
        }

        /// <summary>
        /// 检查是否允许修改或删除此记录
        /// </summary>
        /// <param name="WaivID">豁免费用ID</param>
        /// <param name="CommID">小区ID</param>
        /// <param name="CustID">商户ID</param>
        /// <param name="RoomID">房间ID</param>
        /// <param name="CostID">费用ID</param>
        /// <param name="WaivStateDuring">开始日期</param>
        /// <param name="WaivEndDuring">结束日期</param>
        /// <returns>是否允许修改</returns>
        public bool TELTEVIA_WaiversFee_IsCheck(long WaivID, int CommID, long CustID, long RoomID, long CostID, string WaivStateDuring, string WaivEndDuring)
        {
            // Starts as true, and any row returned by the check procedure turns it to false. One
            // conflicting row or ten give the same false; only an empty result allows the change.
            bool IsCanDo = true;
            DbParamters Dbpar = new DbParamters();
            Dbpar.CommandText = "Proc_TELTEVIA_WaiversFee_IsCheck";
            Dbpar.CommandType = CommandType.StoredProcedure;
            Dbpar.ProcParamters = "@WaivID,@CommID,@CustID,@RoomID,@CostID,@WaivStateDuring,@WaivEndDuring";
            Dbpar.Add("WaivID", WaivID, SqlDbType.BigInt);
            Dbpar.Add("CommID", CommID, SqlDbType.Int);
            Dbpar.Add("CustID", CustID, SqlDbType.BigInt);
            Dbpar.Add("RoomID", RoomID, SqlDbType.BigInt);
            Dbpar.Add("CostID", CostID, SqlDbType.BigInt);
            // The period bounds arrive as strings but are declared as DateTime on the command.
            Dbpar.Add("WaivStateDuring", WaivStateDuring, SqlDbType.DateTime);
            Dbpar.Add("WaivEndDuring", WaivEndDuring, SqlDbType.DateTime);
            DataTable DT = DAccess.DataTable(Dbpar);
            if (DT.Rows.Count > 0)
            {
                IsCanDo = false;
            }
            DT.Dispose();
            this.Dispose();
            return IsCanDo;
        }

        /// <summary>
        /// 豁免费用导入
        /// </summary>
        /// <param name="CommID">小区ID</param>
        /// <param name="LiveTypeName">入住类型</param>
        /// <param name="CustName">名称</param>
        /// <param name="BuildName">建筑物名</param>
        /// <param name="RoomSign">房间标识</param>
        /// <param name="ParkName">车位名</param>
        /// <param name="MeterName">采表点名</param>
        /// <param name="CostSNum">费用编号</param>
        /// <param name="CostName">费用个名字</param>
        /// <param name="WaivAmount">豁免额</param>
        /// <param name="WaivMonthAmount">豁免月金额</param>
        /// <param name="WaivRates">豁免百分比</param>
        /// <param name="WaivType">按月还是按次</param>
        /// <param name="StartDate">开始日期</param>
        /// <param name="EndDate">结束日期</param>
        /// <param name="UserCode">操作员</param>
		/// <param name="WaivMemo">豁免备注</param>
		/// <param name="WaiversCategory">豁免类别</param>
        /// <param name="PaidUnit">收款单位</param>
        public void TELTEVIA_WaiversFee_InputExcel(int CommID, string LiveTypeName, string CustName, string BuildName, string RoomSign, string ParkName, string MeterName, int CostSNum, string CostName, decimal WaivAmount, decimal WaivMonthAmount,
            decimal WaivRates, int WaivType, DateTime StartDate, DateTime EndDate, string UserCode, string WaivMemo, string WaiversCategory = "", string PaidUnit = "")
        {
            // Only runs the import procedure; TELTEVIA_WaiversFee_InputExcelCheck takes the same
            // fields except WaivMemo and reports whether a row passes.
            DbParamters Dbpar = new DbParamters();
            Dbpar.CommandText = "Proc_TELTEVIA_WaiversFee_InputExcel";
            Dbpar.CommandType = CommandType.StoredProcedure;
            // All nineteen arguments are sent, including WaiversCategory and PaidUnit, which
            // default to empty strings when the caller omits them.
            Dbpar.ProcParamters = "@CommID,@LiveTypeName,@CustName,@BuildName,@RoomSign,@ParkName,@MeterName,@CostSNum,@CostName,@WaivAmount,@WaivMonthAmount,@WaivRates,@WaivType,@StartDate,@EndDate,@UserCode,@WaivMemo,@WaiversCategory,@PaidUnit";
            Dbpar.Add("CommID", CommID, SqlDbType.Int);
            Dbpar.Add("LiveTypeName", LiveTypeName, 20);
            Dbpar.Add("CustName", CustName, 50);
            Dbpar.Add("BuildName", BuildName, 20);
            Dbpar.Add("RoomSign", RoomSign, 20);
            Dbpar.Add("ParkName", ParkName, 30);
            Dbpar.Add("MeterName", MeterName, 30);
            Dbpar.Add("CostSNum", CostSNum, SqlDbType.Int);
            Dbpar.Add("CostName", CostName, 30);
            Dbpar.Add("WaivAmount", WaivAmount, SqlDbType.Decimal);
            Dbpar.Add("WaivMonthAmount", WaivMonthAmount, SqlDbType.Decimal);
            Dbpar.Add("WaivRates", WaivRates, SqlDbType.Decimal);
            Dbpar.Add("WaivType", WaivType, SqlDbType.SmallInt);
            // Start and end dates are DateTime values here, unlike the string period bounds in
            // TELTEVIA_WaiversFee_IsCheck.
            Dbpar.Add("StartDate", StartDate, SqlDbType.DateTime);
            Dbpar.Add("EndDate", EndDate, SqlDbType.DateTime);
            Dbpar.Add("WaiversCategory", WaiversCategory, 20);
            Dbpar.Add("PaidUnit", PaidUnit, 50);
            Dbpar.Add("UserCode", UserCode, 20);
            Dbpar.Add("WaivMemo", WaivMemo, 200);
            // Excute runs the import and nothing is read back.
            DAccess.Excute(Dbpar);
            this.Dispose();
        }

        /// <summary>
        /// EXCEL导入检查方法
        /// </summary>
        /// <param name="CommID">小区ID</param>
        /// <param name="LiveTypeName">入住类型</param>
        /// <param name="CustName">名称</param>
        /// <param name="BuildName">建筑物名</param>
        /// <param name="RoomSign">房间标识</param>
        /// <param name="ParkName">车位名</param>
        /// <param name="MeterName">采表点名</param>
        /// <param name="CostSNum">费用编号</param>
        /// <param name="CostName">费用个名字</param>
        /// <param name="WaivAmount">豁免额</param>
        /// <param name="WaivMonthAmount">豁免月金额</param>
        /// <param name="WaivRates">豁免百分比</param>
        /// <param name="WaivType">按月还是按次</param>
        /// <param name="StartDate">开始日期</param>
        /// <param name="EndDate">结束日期</param>
        /// <param name="UserCode">操作员</param>
		/// <param name="WaiversCategory">豁免类别</param>
        /// <param name="PaidUnit">收款单位</param>
        /// <param name="IsPass">检查是否通过 0为不通过，1为通过</param>
        /// <returns>检查返回值</returns>
        public string TELTEVIA_WaiversFee_InputExcelCheck(int CommID, string LiveTypeName, string CustName, string BuildName, string RoomSign, string ParkName, string MeterName, int CostSNum, string CostName, decimal WaivAmount, decimal WaivMonthAmount,
            decimal WaivRates, int WaivType, DateTime StartDate, DateTime EndDate, string UserCode, out int IsPass, string WaiversCategory = "", string PaidUnit = "")
        {
            // IsPass is assigned up front because an out parameter must be set on every path; the
            // @IsPass output value then overwrites it.
            IsPass = 0;
            string MyResult = "";
            DbParamters Dbpar = new DbParamters();
            Dbpar.CommandText = "Proc_TELTEVIA_WaiversFee_InputExcelCheck";
            Dbpar.CommandType = CommandType.StoredProcedure;
            // The check receives the same fields as the import except WaivMemo, and its two
            // optional fields also default to empty strings.
            Dbpar.ProcParamters = "@CommID,@LiveTypeName,@CustName,@BuildName,@RoomSign,@ParkName,@MeterName,@CostSNum,@CostName,@WaivAmount,@WaivMonthAmount,@WaivRates,@WaivType,@StartDate,@EndDate,@WaiversCategory,@PaidUnit,@UserCode,@IsPass";
            Dbpar.Add("CommID", CommID, SqlDbType.Int);
            Dbpar.Add("LiveTypeName", LiveTypeName, 20);
            Dbpar.Add("CustName", CustName, 50);
            Dbpar.Add("BuildName", BuildName, 20);
            Dbpar.Add("RoomSign", RoomSign, 20);
            Dbpar.Add("ParkName", ParkName, 30);
            Dbpar.Add("MeterName", MeterName, 30);
            Dbpar.Add("CostSNum", CostSNum, SqlDbType.Int);
            Dbpar.Add("CostName", CostName, 30);
            Dbpar.Add("WaivAmount", WaivAmount, SqlDbType.Decimal);
            Dbpar.Add("WaivMonthAmount", WaivMonthAmount, SqlDbType.Decimal);
            Dbpar.Add("WaivRates", WaivRates, SqlDbType.Decimal);
            Dbpar.Add("WaivType", WaivType, SqlDbType.SmallInt);
            Dbpar.Add("StartDate", StartDate, SqlDbType.DateTime);
            Dbpar.Add("EndDate", EndDate, SqlDbType.DateTime);
            Dbpar.Add("WaiversCategory", WaiversCategory, 20);
            Dbpar.Add("PaidUnit", PaidUnit, 50);
            Dbpar.Add("UserCode", UserCode, 20);
            // Same output-parameter order as the insert: prepare, register @IsPass, run with
            // DataTable(), then read the flag by name.
            DAccess.PrepareCall(Dbpar);
            DAccess.RegisterOutParameter("@IsPass", SqlDbType.Int, 0);
            DataTable DT = DAccess.DataTable();
            IsPass = DAccess.GetInt32("IsPass");
            if (DT.Rows.Count > 0)
            {
                // The message comes from the Result column of the first row; with no rows it stays
                // empty while IsPass still holds the procedure's output.
                MyResult = DT.Rows[0]["Result"].ToString();
            }
            DT.Dispose();
            this.Dispose();
            return MyResult;
        }

        /// <summary>
        /// 审计修改更新
        /// </summary>
        /// <param name="WaivID">豁免费用ID</param>
        /// <param name="CommID">小区ID</param>
        /// <param name="ModifyAuditAmount">调整审计金额</param>
        /// <param name="ModifyReason">修改原因</param>
        /// <param name="ModifyUserCode">修改人员</param>
        public void TELTEVIA_WaiversFee_UpdateModify(long WaivID, int CommID, decimal ModifyAuditAmount, string ModifyReason, string ModifyUserCode)
        {
            DbParamters Dbpar = new DbParamters();
            Dbpar.CommandText = "Proc_TELTEVIA_WaiversFee_UpdateModify";
            Dbpar.CommandType = CommandType.StoredProcedure;
            // The record is addressed by WaivID and CommID together, and the reason and operator
            // code travel with the new amount.
            Dbpar.ProcParamters = "@WaivID,@CommID,@ModifyAuditAmount,@ModifyReason,@ModifyUserCode";
            Dbpar.Add("WaivID", WaivID, SqlDbType.BigInt);
            // Two Add calls share this line: CommID as Int and the adjusted audit amount as
            // Decimal.
            Dbpar.Add("CommID", CommID, SqlDbType.Int);Dbpar.Add("ModifyAuditAmount", ModifyAuditAmount, SqlDbType.Decimal);
            Dbpar.Add("ModifyReason", ModifyReason, 200);
            Dbpar.Add("ModifyUserCode", ModifyUserCode, 20);
            DAccess.Excute(Dbpar);

            this.Dispose();
        }

        /// <summary>
        /// 修改审计
        /// </summary>
        /// <param name="WaivID">豁免费用ID</param>
        /// <param name="IsModifyAudit">调整审计项(0为未修改,1为已修改)</param>
        /// <param name="ModifyAuditUserCode">审计人员</param>
        /// <param name="ModifyAuditMemo">审计备注</param>
        public void TELTEVIA_WaiversFee_UpdateModifyAudit(long WaivID, int IsModifyAudit, string ModifyAuditUserCode, string ModifyAuditMemo)
        {
            DbParamters Dbpar = new DbParamters();
            Dbpar.CommandText = "Proc_TELTEVIA_WaiversFee_UpdateModifyAudit";
            Dbpar.CommandType = CommandType.StoredProcedure;
            // Only WaivID identifies the record here, without CommID, unlike
            // TELTEVIA_WaiversFee_UpdateModify above.
            Dbpar.ProcParamters = "@WaivID,@IsModifyAudit,@ModifyAuditUserCode,@ModifyAuditMemo";
            Dbpar.Add("WaivID", WaivID, SqlDbType.BigInt);
            Dbpar.Add("IsModifyAudit", IsModifyAudit, SqlDbType.Int);
            Dbpar.Add("ModifyAuditUserCode", ModifyAuditUserCode, 20);
            Dbpar.Add("ModifyAuditMemo", ModifyAuditMemo, 200);
            DAccess.Excute(Dbpar);

            this.Dispose();
        }
    }//class
}//ns

/*
 * Wraps stored procedures and paged view queries for refund receipts, outstanding refunds and
 * prepaid-refund auditing as methods of the partial VelneRo class. Each method builds a KernelDev
 * DbParamters object that names a procedure, its parameter list and typed values, then hands it to
 * DAccess. It either calls DataTable or Excute directly, or, when an output value is needed, calls
 * PrepareCall, RegisterOutParameter, DataTable() and a typed getter in that order. The paging
 * methods fix a view, key column and descending sort and pass a caller-built SQL filter to
 * GetProcCutPages. Most methods call this.Dispose() right after their single database call; the
 * private max-number lookup and the paging methods do not.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using KernelDev.DataAccess;

namespace BusinessRule
{
	public partial class VelneRo
	{
		#region 延迟退费

		/// <summary>
		/// Delegates query building to the RDA helper: the caller's Item is placed on the helper,
		/// the helper is asked for its Filter command, and the resulting table is returned. Item is
		/// passed by ref, but this method never reassigns it, so the caller's reference stays as it
		/// was.
		/// </summary>
		public DataTable HSPR_RefundFeesReceiptsPrint_Filter(ref DBComTables.Charges.TbHSPRRefundFeesReceipts Item)
		{
			RuleDataAchieve.Charges.RDAHSPRRefundFeesReceipts O = new RuleDataAchieve.Charges.RDAHSPRRefundFeesReceipts();
			O.Item = Item;
			// The DbParamtersEnum value chooses which command SQLParamters builds from O.Item. The
			// private max-number lookup uses the same helper with GetMaxNum instead of Filter.
			KernelDev.DataAccess.DbParamters dbParamters = O.SQLParamters(RuleDataAchieve.DbParamtersEnum.Filter);
			DataTable t = this.DAccess.DataTable(dbParamters);
			// The instance is disposed only after the table has been read. The table itself is
			// returned undisposed for the caller to use.
			this.Dispose();
			return t;
		}

        /// <summary>
        /// 获得退费单据的当前最大退费号
        /// </summary>
        /// <returns></returns>
        private long HSPR_RefundFeesReceiptsReceID_GetMaxNum(int CommID, string strSQL)
        {
            long nums = 0;
            // Unlike the filter method, no caller object is supplied. CommID and the extra
            // condition text strSQL are written into the helper's own Item, and SQLParamters reads
            // them when it builds the GetMaxNum command.
            RuleDataAchieve.Charges.RDAHSPRRefundFeesReceipts O = new RuleDataAchieve.Charges.RDAHSPRRefundFeesReceipts();
            O.Item.CommID = CommID;
            O.Item.SQLEx = strSQL;
            KernelDev.DataAccess.DbParamters dbParamters = O.SQLParamters(RuleDataAchieve.DbParamtersEnum.GetMaxNum);
            DataTable t = this.DAccess.DataTable(dbParamters);
            // Only the first column of the first row is read. An empty result leaves nums at 0
            // without entering the try block.
            if (t.Rows.Count > 0)
            {
                try
                {
                    // A DBNull cell turns into an empty string, and empty or non-numeric text
                    // makes Convert.ToInt64 throw. The empty catch keeps nums at 0. For example,
                    // "57" gives 57, while "" or "abc" gives 0.
                    nums = Convert.ToInt64(t.Rows[0][0].ToString());
                }
                catch { }
            }
            // Only the table is disposed here. This private method does not call this.Dispose(),
            // unlike the public methods in this class.
            t.Dispose();
            return nums;
        }

        /// <summary>
        /// 更新退费预收
        /// </summary>
        public void HSPR_RefundFees_Detail_Update(int CommID, long ReceID, long RefundID)
        {
            // Sends CommID, ReceID and RefundID together to one update procedure. Nothing is read
            // back, so the caller gets no row count or message.
            KernelDev.DataAccess.DbParamters dbParamters = new KernelDev.DataAccess.DbParamters();
            dbParamters.CommandText = "Proc_HSPR_RefundFees_Detail_Update";
            dbParamters.CommandType = CommandType.StoredProcedure;
            // ProcParamters lists the procedure's parameter names as one comma-separated string.
            // Each name here has a matching Add call below with the same name minus the @.
            dbParamters.ProcParamters = "@CommID,@ReceID,@RefundID";

            dbParamters.Add("CommID", CommID, SqlDbType.Int);
            dbParamters.Add("ReceID", ReceID, SqlDbType.BigInt);
            dbParamters.Add("RefundID", RefundID, SqlDbType.BigInt);

            this.DAccess.Excute(dbParamters);//执行
            this.Dispose();
        }


        /// <summary>
        /// 获取延迟退费单收款单列表
        /// </summary>
        /// <param name="pageCount"></param>
        /// <param name="Counts"></param>
        /// <param name="SQLEx"></param>
        /// <param name="PageNo"></param>
        /// <param name="PageSize"></param>
        /// <returns></returns>
        public DataTable HSPR_RefundFeesReceipts_All_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dtReturn = null;
            // The page shape is fixed: this view, all columns ("*"), ReceID as both the key and
            // the group column, and descending order (IsDesc 1). Only the filter text and the page
            // position come from the caller.
            string StrTableOrViewName = "view_HSPR_RefundFeesReceipts_All_Filter";
            string keyid = "*";
            string ID = "ReceID";
            int IsDesc = 1;
            string Filter = "";
            string Group = "ReceID";
            int FieldsType = 0;
            // The filter is a single space followed by SQLEx exactly as given, so SQLEx must
            // already be condition text that fits the view's columns. An empty SQLEx leaves the
            // filter as just " ".
            Filter = " ";
            Filter += SQLEx;
            // GetProcCutPages receives Counts before pageCount and PageSize before PageNo, which
            // is the reverse of this method's own parameter order. Keep that order when editing
            // the call, or the two out values and the paging inputs swap.
            dtReturn = GetProcCutPages(out Counts, out pageCount, StrTableOrViewName, keyid, PageSize, PageNo, ID, IsDesc, Filter, Group, FieldsType);
            return dtReturn;
        }

        /// <summary>
        /// 延迟退费统计
        /// </summary>
        /// <returns></returns>
        public DataTable HSPR_RefundFeesReceipts_SumFilter(string SQLEx)
        {
            KernelDev.DataAccess.DbParamters dbParamters = new KernelDev.DataAccess.DbParamters();
            dbParamters.CommandText = "Proc_HSPR_RefundFeesReceipts_SumFilter";
            dbParamters.CommandType = CommandType.StoredProcedure;
            dbParamters.ProcParamters = "@SQLEx";

            // The whole condition text goes to the procedure as the single @SQLEx value. It is not
            // appended to a query here, unlike in the paging methods.
            dbParamters.Add("SQLEx", SQLEx, 1000);//执行

            DataTable t = this.DAccess.DataTable(dbParamters);
            this.Dispose();
            return t;
        }


        /// <summary>
        /// 获取延迟退费单列表
        /// </summary>
        /// <param name="pageCount"></param>
        /// <param name="Counts"></param>
        /// <param name="SQLEx"></param>
        /// <param name="PageNo"></param>
        /// <param name="PageSize"></param>
        /// <returns></returns>
        public DataTable HSPR_RefundFeesReceipts_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dtReturn = null;
            // Same paging setup as the receipt list above, but over the refund-bill view. Here the
            // view is keyed and grouped by RefundID instead of ReceID.
            string StrTableOrViewName = "view_HSPR_RefundFeesReceipts_Filter";
            string keyid = "*";
            string ID = "RefundID";
            int IsDesc = 1;
            string Filter = "";
            string Group = "RefundID";
            int FieldsType = 0;
            Filter = " ";
            Filter += SQLEx;
            dtReturn = GetProcCutPages(out Counts, out pageCount, StrTableOrViewName, keyid, PageSize, PageNo, ID, IsDesc, Filter, Group, FieldsType);
            return dtReturn;
        }

        /// <summary>
        /// 延迟退费单冲红检查（成功返回：空）
        /// </summary>
        /// <returns></returns>
        public string HSPR_RefundFeesReceipts_CheckRefer(long ReceID)
        {
            string strReturn = "";
            KernelDev.DataAccess.DbParamters dbParamters = new KernelDev.DataAccess.DbParamters();
            dbParamters.CommandText = "Proc_HSPR_RefundFeesReceipts_CheckRefer";
            dbParamters.CommandType = CommandType.StoredProcedure;
            dbParamters.ProcParamters = "@ReceID";
            dbParamters.Add("ReceID", ReceID, SqlDbType.BigInt);
            // PrepareCall comes first so that RegisterOutParameter can add @ErrorMsg (NVarChar,
            // size 200) to the prepared call. DataTable() with no argument then runs that prepared
            // call.
            this.DAccess.PrepareCall(dbParamters);
            this.DAccess.RegisterOutParameter("@ErrorMsg", SqlDbType.NVarChar, 200);

            // The returned table is not used further. The outcome is carried only by the @ErrorMsg
            // output, which is read after the call has run.
            DataTable t = this.DAccess.DataTable();
            strReturn = this.DAccess.GetString("ErrorMsg");
            this.Dispose();
            return strReturn;
        }

        /// <summary>
        /// 延迟退费单撤消检查（成功返回：空）
        /// </summary>
        /// <returns></returns>
        public string HSPR_RefundFeesReceipts_CheckRepeal(long ReceID)
        {
            string strReturn = "";
            KernelDev.DataAccess.DbParamters dbParamters = new KernelDev.DataAccess.DbParamters();
            dbParamters.CommandText = "Proc_HSPR_RefundFeesReceipts_CheckRepeal";
            dbParamters.CommandType = CommandType.StoredProcedure;
            dbParamters.ProcParamters = "@ReceID";
            dbParamters.Add("ReceID", ReceID, SqlDbType.BigInt);
            // Mirrors HSPR_RefundFeesReceipts_CheckRefer step for step; only the procedure name
            // differs. The result is likewise the @ErrorMsg text read after DataTable() executes.
            this.DAccess.PrepareCall(dbParamters);
            this.DAccess.RegisterOutParameter("@ErrorMsg", SqlDbType.NVarChar, 200);

            DataTable t = this.DAccess.DataTable();
            strReturn = this.DAccess.GetString("ErrorMsg");
            this.Dispose();
            return strReturn;
        }


        /// <summary>
        /// 更新延迟退费单单据
        /// </summary>
        public void HSPR_RefundFeesReceipts_UpdateNewBills(int CommID, long ReceID, long BillTypeID, string BillsSign, string UserCode)
        {
            // Sends a bill type ID and bill number (BillsSign) for one ReceID under CommID,
            // together with the acting user code. Nothing is returned.
            KernelDev.DataAccess.DbParamters dbParamters = new KernelDev.DataAccess.DbParamters();
            dbParamters.CommandText = "Proc_HSPR_RefundFeesReceipts_UpdateNewBills";
            dbParamters.CommandType = CommandType.StoredProcedure;
            dbParamters.ProcParamters = "@CommID,@ReceID,@BillTypeID,@BillsSign,@UserCode";
            dbParamters.Add("CommID", CommID, SqlDbType.Int);
            dbParamters.Add("ReceID", ReceID, SqlDbType.BigInt);
            dbParamters.Add("BillTypeID", BillTypeID, SqlDbType.BigInt);
            dbParamters.Add("BillsSign", BillsSign, 20);
            dbParamters.Add("UserCode", UserCode, 20);
            this.DAccess.Excute(dbParamters);//执行
            this.Dispose();
        }


        /// <summary>
        /// 更新延迟退费单单据号
        /// </summary>
        public void HSPR_RefundFeesReceipts_UpdateExchangeBills(int CommID, long ReceID, long OtherReceID, string UserCode)
        {
            // Passes two receipt IDs, ReceID and OtherReceID, to the procedure in one call along
            // with CommID and the user code. What changes on each receipt is decided inside the
            // procedure.
            KernelDev.DataAccess.DbParamters dbParamters = new KernelDev.DataAccess.DbParamters();
            dbParamters.CommandText = "Proc_HSPR_RefundFeesReceipts_UpdateExchangeBills";
            dbParamters.CommandType = CommandType.StoredProcedure;
            dbParamters.ProcParamters = "@CommID,@ReceID,@OtherReceID,@UserCode";
            dbParamters.Add("CommID", CommID, SqlDbType.Int);
            dbParamters.Add("ReceID", ReceID, SqlDbType.BigInt);
            dbParamters.Add("OtherReceID", OtherReceID, SqlDbType.BigInt);
            dbParamters.Add("UserCode", UserCode, 20);
            this.DAccess.Excute(dbParamters);//执行
            this.Dispose();
        }


        /// <summary>
        /// 延迟退费单冲红/取消冲红
        /// </summary>
        public void HSPR_RefundFeesReceipts_UpdateRefer(long ReceID, int IsRefer, string ReferReason, string ReferUserCode, string ReferDate, int IsRestore)
        {
            // One procedure serves both directions of the change. IsRefer and IsRestore are sent
            // as SmallInt flags, and the procedure decides what each value means.
            KernelDev.DataAccess.DbParamters dbParamters = new KernelDev.DataAccess.DbParamters();
            dbParamters.CommandText = "Proc_HSPR_RefundFeesReceipts_UpdateRefer";
            dbParamters.CommandType = CommandType.StoredProcedure;
            dbParamters.ProcParamters = "@ReceID,@IsRefer,@ReferReason,@ReferUserCode,@ReferDate,@IsRestore";
            dbParamters.Add("ReceID", ReceID, SqlDbType.BigInt);
            dbParamters.Add("IsRefer", IsRefer, SqlDbType.SmallInt);
            dbParamters.Add("ReferReason", ReferReason, 200);
            dbParamters.Add("ReferUserCode", ReferUserCode, 20);
            // ReferDate is accepted as a string but typed DateTime, so callers must supply text
            // that converts to a date.
            dbParamters.Add("ReferDate", ReferDate, SqlDbType.DateTime);
            dbParamters.Add("IsRestore", IsRestore, SqlDbType.SmallInt);
            this.DAccess.Excute(dbParamters);//执行
            this.Dispose();
        }

        /// <summary>
        /// 延迟退费单审账/取消审账
        /// </summary>
        public void HSPR_RefundFeesReceipts_UpdateAudit(long ReceID, int IsAudit, string AuditUserCode, string AuditUserRoles, int IsRestore)
        {
            // Like the reversal update, one procedure handles both setting and undoing. IsAudit
            // and IsRestore go as SmallInt flags, and the roles text goes with the auditing user's
            // code.
            KernelDev.DataAccess.DbParamters dbParamters = new KernelDev.DataAccess.DbParamters();
            dbParamters.CommandText = "Proc_HSPR_RefundFeesReceipts_UpdateAudit";
            dbParamters.CommandType = CommandType.StoredProcedure;
            dbParamters.ProcParamters = "@ReceID,@IsAudit,@AuditUserCode,@AuditUserRoles,@IsRestore";
            dbParamters.Add("ReceID", ReceID, SqlDbType.BigInt);
            dbParamters.Add("IsAudit", IsAudit, SqlDbType.SmallInt);
            dbParamters.Add("AuditUserCode", AuditUserCode, 20);
            dbParamters.Add("AuditUserRoles", AuditUserRoles, 1000);
            dbParamters.Add("IsRestore", IsRestore, SqlDbType.SmallInt);
            this.DAccess.Excute(dbParamters);//执行
            this.Dispose();
        }

        /// <summary>
        ///延迟退费复核状态
        /// </summary>
        /// <returns></returns>
        public bool HSPR_RefundFeesReceipts_IsCheck(long ReceID)
        {
            bool bl = false;
            // nums starts at 1 rather than 0. An empty result, or a first cell that cannot be
            // parsed, therefore counts as checked, and the method returns true.
            int nums = 1;
            KernelDev.DataAccess.DbParamters dbParamters = new KernelDev.DataAccess.DbParamters();
            dbParamters.CommandText = "Proc_HSPR_RefundFeesReceipts_IsCheck";
            dbParamters.CommandType = CommandType.StoredProcedure;
            dbParamters.ProcParamters = "@ReceID";
            dbParamters.Add("ReceID", ReceID, SqlDbType.BigInt);
            DataTable t = this.DAccess.DataTable(dbParamters);
            if (t.Rows.Count > 0)
            {
                try
                {
                    // Only the first cell is read. "1" gives true; "0" or "2" gives false; DBNull,
                    // "" or "abc" throws inside the try, leaves nums at 1, and gives true.
                    nums = Convert.ToInt32(t.Rows[0][0].ToString());
                }
                catch { }
            }
            t.Dispose();
            this.Dispose();
            // Only the exact value 1 maps to true. Every other number that parses maps to false.
            if (nums == 1)
            {
                bl = true;
            }
            else
            {
                bl = false;
            }
            return bl;
        }


        /// <summary>
        /// 撤消延迟退费单
        /// </summary>
        public void HSPR_RefundFeesReceipts_Repeal(long ReceID)
        {
            // Cancels using ReceID alone. No CommID or user code is passed, and nothing is read
            // back.
            KernelDev.DataAccess.DbParamters dbParamters = new KernelDev.DataAccess.DbParamters();
            dbParamters.CommandText = "Proc_HSPR_RefundFeesReceipts_Repeal";
            dbParamters.CommandType = CommandType.StoredProcedure;
            dbParamters.ProcParamters = "@ReceID";
            dbParamters.Add("ReceID", ReceID, SqlDbType.BigInt);
            this.DAccess.Excute(dbParamters);//执行
            this.Dispose();
        }
        #endregion


        #region 应退未退
        /// <summary>
        /// 导入Excel 更新应退表
        /// </summary>
        /// <returns></returns>
        public void HSPR_RefundFees_InputExcel(int CommID,string PassSign, string CustName, DateTime LiveDate, string BillsSign, decimal RefundAmount, string RoomSign, string UserCode)
        {
            // Writes one imported row with the acting user. HSPR_RefundFees_InputExcelCheck takes
            // the same seven data fields in the same order, without UserCode, and reports whether
            // such a row passes; this method does not call that check itself.
            KernelDev.DataAccess.DbParamters dbParamters = new KernelDev.DataAccess.DbParamters();
            dbParamters.CommandText = "Proc_HSPR_RefundFees_InputExcel";
            dbParamters.CommandType = CommandType.StoredProcedure;
            dbParamters.ProcParamters = "@CommID,@PassSign,@CustName,@LiveDate,@BillsSign,@RefundAmount,@RoomSign,@UserCode";
            dbParamters.Add("CommID", CommID, SqlDbType.Int);
            dbParamters.Add("PassSign", PassSign, 20);
            dbParamters.Add("CustName", CustName, 50);
            // LiveDate is a real DateTime here, whereas the date parameters elsewhere in this
            // class arrive as strings.
            dbParamters.Add("LiveDate", LiveDate, SqlDbType.DateTime);
            dbParamters.Add("BillsSign", BillsSign, 20);
            dbParamters.Add("RefundAmount", RefundAmount, SqlDbType.Decimal);
            dbParamters.Add("RoomSign", RoomSign, 20);
            dbParamters.Add("UserCode", UserCode, 20);
            this.DAccess.Excute(dbParamters);//执行
            this.Dispose();
        }


        /// <summary>
        /// Excel导入数据检查
        /// </summary>
        /// <returns></returns>
        public string HSPR_RefundFees_InputExcelCheck(int CommID, string PassSign, string CustName, DateTime LiveDate, string BillsSign, decimal RefundAmount, string RoomSign, out int IsPass)
        {
            // IsPass starts at 0 and is overwritten by the @IsPass output once the prepared call
            // has run.
            IsPass = 0;
            string strReturn = "";
            KernelDev.DataAccess.DbParamters dbParamters = new KernelDev.DataAccess.DbParamters();
            dbParamters.CommandText = "Proc_HSPR_RefundFees_InputExcelCheck";
            dbParamters.CommandType = CommandType.StoredProcedure;
            // @IsPass appears in this list but has no Add call below. It is supplied instead by
            // RegisterOutParameter after PrepareCall.
            dbParamters.ProcParamters = "@CommID,@PassSign,@CustName,@LiveDate,@BillsSign,@RefundAmount,@RoomSign,@IsPass";

            dbParamters.Add("CommID", CommID, SqlDbType.Int);
            dbParamters.Add("PassSign", PassSign, 20);
            dbParamters.Add("CustName", CustName, 50);
            dbParamters.Add("LiveDate", LiveDate, SqlDbType.DateTime);
            dbParamters.Add("BillsSign", BillsSign, 20);
            dbParamters.Add("RefundAmount", RefundAmount, SqlDbType.Decimal);
            dbParamters.Add("RoomSign", RoomSign, 20);
            this.DAccess.PrepareCall(dbParamters);
            this.DAccess.RegisterOutParameter("@IsPass", SqlDbType.Int, 0);
            DataTable t = this.DAccess.DataTable();
            // The method returns two separate things: IsPass from the output parameter, and a
            // message from the Result column of the first returned row. With no rows, the message
            // is empty while IsPass still holds the output value.
            IsPass = this.DAccess.GetInt32("IsPass");
            if (t.Rows.Count > 0)
            {
                strReturn = t.Rows[0]["Result"].ToString();
            }
            t.Dispose();
            this.Dispose();
            return strReturn;
        }


        /// <summary>
        /// 更新应退日期 应退表
        /// </summary>
        public void HSPR_RefundFees_UpdateDate(long ReceID, string RefundDate, string UserCode)
        {
            // This method sets the date directly and does no checking itself.
            // HSPR_RefundFees_CheckUpdateDate validates a proposed date for the same ReceID
            // through its own procedure.
            KernelDev.DataAccess.DbParamters dbParamters = new KernelDev.DataAccess.DbParamters();
            dbParamters.CommandText = "Proc_HSPR_RefundFees_UpdateDate";
            dbParamters.CommandType = CommandType.StoredProcedure;
            dbParamters.ProcParamters = "@ReceID,@RefundDate,@UserCode";
            dbParamters.Add("ReceID", ReceID, SqlDbType.BigInt);
            // RefundDate is a string typed as DateTime, so it must be text that converts to a
            // date.
            dbParamters.Add("RefundDate", RefundDate, SqlDbType.DateTime);
            dbParamters.Add("UserCode", UserCode, 20);
            this.DAccess.Excute(dbParamters);//执行
            this.Dispose();
        }


        /// <summary>
        /// 应退表更新应退日期-检查应退日期
        /// </summary>
        /// <returns></returns>
        public string HSPR_RefundFees_CheckUpdateDate(long ReceID, string NewBillsDate)
        {
            string strReturn = "";
            KernelDev.DataAccess.DbParamters dbParamters = new KernelDev.DataAccess.DbParamters();
            dbParamters.CommandText = "Proc_HSPR_RefundFees_CheckUpdateDate";
            dbParamters.CommandType = CommandType.StoredProcedure;
            dbParamters.ProcParamters = "@ReceID,@NewBillsDate";
            dbParamters.Add("ReceID", ReceID, SqlDbType.BigInt);
            dbParamters.Add("NewBillsDate", NewBillsDate, SqlDbType.DateTime);
            // This uses the same prepared-call pattern with an @ErrorMsg output as the refund
            // receipt checks. The proposed NewBillsDate is sent as text typed DateTime.
            this.DAccess.PrepareCall(dbParamters);
            this.DAccess.RegisterOutParameter("@ErrorMsg", SqlDbType.NVarChar, 200);

            DataTable t = this.DAccess.DataTable();
            strReturn = this.DAccess.GetString("ErrorMsg");
            this.Dispose();
            return strReturn;
        }


        /// <summary>
        /// 更新应退方式 应退表
        /// </summary>
        public void HSPR_RefundFees_UpdateChargeMode(long ReceID, string ChargeMode, string UserCode)
        {
            // Writes the new charge mode text for one ReceID with the acting user.
            // HSPR_RefundFees_CheckChargeMode is the matching check, and this method does not run
            // it.
            KernelDev.DataAccess.DbParamters dbParamters = new KernelDev.DataAccess.DbParamters();
            dbParamters.CommandText = "Proc_HSPR_RefundFees_UpdateChargeMode";
            dbParamters.CommandType = CommandType.StoredProcedure;
            dbParamters.ProcParamters = "@ReceID,@ChargeMode,@UserCode";
            dbParamters.Add("ReceID", ReceID, SqlDbType.BigInt);
            dbParamters.Add("ChargeMode", ChargeMode, 20);
            dbParamters.Add("UserCode", UserCode, 20);

            this.DAccess.Excute(dbParamters);//执行
            this.Dispose();
        }


        /// <summary>
        /// 应退表更新应退方式-检查
        /// </summary>
        /// <returns></returns>
        public string HSPR_RefundFees_CheckChargeMode(long ReceID)
        {
            string strReturn = "";
            KernelDev.DataAccess.DbParamters dbParamters = new KernelDev.DataAccess.DbParamters();
            dbParamters.CommandText = "Proc_HSPR_RefundFees_CheckChargeMode";
            dbParamters.CommandType = CommandType.StoredProcedure;
            dbParamters.ProcParamters = "@ReceID";
            // Only ReceID is sent; the proposed ChargeMode is not. The check can therefore only
            // look at the record's current state, not at the new mode.
            dbParamters.Add("ReceID", ReceID, SqlDbType.BigInt);
            this.DAccess.PrepareCall(dbParamters);
            this.DAccess.RegisterOutParameter("@ErrorMsg", SqlDbType.NVarChar, 200);

            DataTable t = this.DAccess.DataTable();
            strReturn = this.DAccess.GetString("ErrorMsg");
            this.Dispose();
            return strReturn;
        }

        #endregion


        #region 应退款导出


        /// <summary>
        /// 退费审核计算
        /// </summary> 
        /// <returns></returns>
        public DataTable Proc_HSPR_RefundMultiAudit_Cre(int CommID, long CustID, long RoomID, string SubdataStarttime,
            string SubdataEndtime, string LoginRoles, string CostIDs, int BusinessType, string UserCode)
        {
            // Two overloads share this name and call the same procedure. This one also sends
            // @UserCode; the other leaves it out of both the name list and the values.
            KernelDev.DataAccess.DbParamters dbParamters = new KernelDev.DataAccess.DbParamters();
            dbParamters.CommandText = "Proc_HSPR_RefundMultiAudit_Cre";
            dbParamters.CommandType = CommandType.StoredProcedure;
            dbParamters.ProcParamters = "@CommID,@CustID,@RoomID,@SubdataStarttime,@SubdataEndtime,@LoginRoles,@CostIDs,@BusinessType,@UserCode";

            dbParamters.Add("CommID", CommID, SqlDbType.Int);
            dbParamters.Add("CustID", CustID, SqlDbType.BigInt);
            dbParamters.Add("RoomID", RoomID, SqlDbType.BigInt);
            // The date bounds, role text, CostIDs and user code all travel as NVarChar text. Their
            // format is whatever the procedure expects.
            dbParamters.Add("SubdataStarttime", SubdataStarttime, SqlDbType.NVarChar);
            dbParamters.Add("SubdataEndtime", SubdataEndtime, SqlDbType.NVarChar);
            dbParamters.Add("CostIDs", CostIDs, SqlDbType.NVarChar);
            dbParamters.Add("LoginRoles", LoginRoles, SqlDbType.NVarChar);
            dbParamters.Add("BusinessType", BusinessType, SqlDbType.SmallInt);
            dbParamters.Add("UserCode", UserCode, SqlDbType.NVarChar);

            DataTable t = this.DAccess.DataTable(dbParamters);
            this.Dispose();
            return t;
        }

        /// <summary>
        /// 获取退费明细数据
        /// </summary> 
        /// <returns></returns>
        public DataTable HSPR_RefundFeesDetail_Cre(int CommID, long CustID, long RoomID, string BillsSign,
            string ChargeBeginDate, string ChargeEndDate, string CostIDs, int BusinessType)
        {
            // BillsSign, the charge date range and CostIDs go as text, CustID and RoomID go as
            // BigInt, and BusinessType goes as SmallInt.
            KernelDev.DataAccess.DbParamters dbParamters = new KernelDev.DataAccess.DbParamters();
            dbParamters.CommandText = "Proc_HSPR_RefundFeesDetail_Cre";
            dbParamters.CommandType = CommandType.StoredProcedure;
            dbParamters.ProcParamters = "@CommID,@CustID,@RoomID,@BillsSign,@ChargeBeginDate,@ChargeEndDate,@CostIDs,@BusinessType";

            dbParamters.Add("CommID", CommID, SqlDbType.Int);
            dbParamters.Add("CustID", CustID, SqlDbType.BigInt);
            dbParamters.Add("RoomID", RoomID, SqlDbType.BigInt);
            dbParamters.Add("BillsSign", BillsSign, SqlDbType.NVarChar); 
            dbParamters.Add("ChargeBeginDate", ChargeBeginDate, SqlDbType.NVarChar);
            dbParamters.Add("ChargeEndDate", ChargeEndDate, SqlDbType.NVarChar);
            dbParamters.Add("CostIDs", CostIDs, SqlDbType.NVarChar);
            dbParamters.Add("BusinessType", BusinessType, SqlDbType.SmallInt); 

            DataTable t = this.DAccess.DataTable(dbParamters);
            this.Dispose();
            return t;
        }
        /// <summary>
        /// 获取退费明细数据
        /// </summary> 
        /// <returns></returns>
        public DataTable HSPR_RefundFeesDetail_Cre_New(int CommID, long CustID, long RoomID, string BillsSign,
            string ChargeBeginDate, string ChargeEndDate, string CostIDs, int BusinessType,string BuildSNums)
        {
            // Calls the same procedure as HSPR_RefundFeesDetail_Cre but adds @BuildSNums as a
            // ninth parameter, as text. The older method sends only the first eight.
            KernelDev.DataAccess.DbParamters dbParamters = new KernelDev.DataAccess.DbParamters();
            dbParamters.CommandText = "Proc_HSPR_RefundFeesDetail_Cre";
            dbParamters.CommandType = CommandType.StoredProcedure;
            dbParamters.ProcParamters = "@CommID,@CustID,@RoomID,@BillsSign,@ChargeBeginDate,@ChargeEndDate,@CostIDs,@BusinessType,@BuildSNums";

            dbParamters.Add("CommID", CommID, SqlDbType.Int);
            dbParamters.Add("CustID", CustID, SqlDbType.BigInt);
            dbParamters.Add("RoomID", RoomID, SqlDbType.BigInt);
            dbParamters.Add("BillsSign", BillsSign, SqlDbType.NVarChar);
            dbParamters.Add("ChargeBeginDate", ChargeBeginDate, SqlDbType.NVarChar);
            dbParamters.Add("ChargeEndDate", ChargeEndDate, SqlDbType.NVarChar);
            dbParamters.Add("CostIDs", CostIDs, SqlDbType.NVarChar);
            dbParamters.Add("BusinessType", BusinessType, SqlDbType.SmallInt);
            dbParamters.Add("BuildSNums", BuildSNums, SqlDbType.NVarChar);

            DataTable t = this.DAccess.DataTable(dbParamters);
            this.Dispose();
            return t;
        }
        
        
        /// <summary>
        /// 退费审核计算
        /// </summary> 
        /// <returns></returns>
        public DataTable Proc_HSPR_RefundMultiAudit_Cre(int CommID, long CustID, long RoomID, string SubdataStarttime,
            string SubdataEndtime, string LoginRoles, string CostIDs, int BusinessType)
        {
            // Identical to the overload above except that no @UserCode is listed or added.
            KernelDev.DataAccess.DbParamters dbParamters = new KernelDev.DataAccess.DbParamters();
            dbParamters.CommandText = "Proc_HSPR_RefundMultiAudit_Cre";
            dbParamters.CommandType = CommandType.StoredProcedure;
            dbParamters.ProcParamters = "@CommID,@CustID,@RoomID,@SubdataStarttime,@SubdataEndtime,@LoginRoles,@CostIDs,@BusinessType";

            dbParamters.Add("CommID", CommID, SqlDbType.Int);
            dbParamters.Add("CustID", CustID, SqlDbType.BigInt);
            dbParamters.Add("RoomID", RoomID, SqlDbType.BigInt);
            dbParamters.Add("SubdataStarttime", SubdataStarttime, SqlDbType.NVarChar);
            dbParamters.Add("SubdataEndtime", SubdataEndtime, SqlDbType.NVarChar);
            dbParamters.Add("CostIDs", CostIDs, SqlDbType.NVarChar);
            dbParamters.Add("LoginRoles", LoginRoles, SqlDbType.NVarChar);
            dbParamters.Add("BusinessType", BusinessType, SqlDbType.SmallInt);
            DataTable t = this.DAccess.DataTable(dbParamters);
            this.Dispose();
            return t;
        }

        /// <summary> 
        /// 退费审核列表
        /// </summary> 
        /// <returns></returns>
        public DataTable HSPR_RefundMultiAudit_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dtReturn = null;
            // Pages over the multi-audit view, keyed and grouped by IID in descending order. The
            // caller's SQLEx is appended after a single space, with the same argument order to
            // GetProcCutPages as the other paging methods.
            string StrTableOrViewName = "view_HSPR_RefundMultiAudit_Filter";
            string keyid = "*";
            string ID = "IID";
            int IsDesc = 1;
            string Filter = "";
            string Group = "IID";
            int FieldsType = 0;
            Filter = " ";
            Filter += SQLEx;
            dtReturn = GetProcCutPages(out Counts, out pageCount, StrTableOrViewName, keyid, PageSize, PageNo, ID, IsDesc, Filter, Group, FieldsType);
            return dtReturn;
        }

        /// <summary>
        /// 更新退费单审账状态
        /// </summary>
        public void HSPR_RefundSecFees_UpdateAudit(int CommID, long IID, string AuditUsercode, string UserRoles, int IsAudit)
        {

            // Sets the audit state of the row identified by IID under CommID. IsAudit is a
            // SmallInt flag whose meaning is decided by the procedure, and the roles text can be
            // longer than the user code.
            KernelDev.DataAccess.DbParamters dbParamters = new KernelDev.DataAccess.DbParamters();
            dbParamters.CommandText = "Proc_HSPR_RefundFees_SecUpdateAudit";
            dbParamters.CommandType = CommandType.StoredProcedure;
            dbParamters.ProcParamters = "@CommID,@IID,@AuditUsercode,@UserRoles,@IsAudit";
            dbParamters.Add("CommID", CommID, SqlDbType.Int);
            dbParamters.Add("IID", IID, SqlDbType.BigInt);
            dbParamters.Add("AuditUsercode", AuditUsercode, 20);
            dbParamters.Add("UserRoles", UserRoles, 1000);
            dbParamters.Add("IsAudit", IsAudit, SqlDbType.SmallInt);
            this.DAccess.Excute(dbParamters);//执行
            this.Dispose();
        }

        /// <summary>
        /// 更新退费单审账状态
        /// </summary>
        public void HSPR_RefundSecFees_UpdateAuditNew(int CommID, long IID, string AuditUsercode, string UserRoles, int IsAudit)
        {
            KernelDev.DataAccess.DbParamters dbParamters = new KernelDev.DataAccess.DbParamters();
            // Takes the same arguments as HSPR_RefundSecFees_UpdateAudit but calls a different
            // procedure.
            dbParamters.CommandText = "Proc_HSPR_RefundFees_SecUpdateAuditNew";
            dbParamters.CommandType = CommandType.StoredProcedure;
            dbParamters.ProcParamters = "@CommID,@RefundID,@AuditUsercode,@UserRoles,@IsAudit";
            dbParamters.Add("CommID", CommID, SqlDbType.Int);
            // The method's IID argument is sent under the name @RefundID, matching the name in the
            // list above.
            dbParamters.Add("RefundID", IID, SqlDbType.BigInt);
            dbParamters.Add("AuditUsercode", AuditUsercode, 20);
            dbParamters.Add("UserRoles", UserRoles, 1000);
            dbParamters.Add("IsAudit", IsAudit, SqlDbType.SmallInt);
            this.DAccess.Excute(dbParamters);//执行
            this.Dispose();
        }

        /// <summary>
        /// 预存款退的转退款单据
        /// </summary>
        public long HSPR_PreCosts_Refund_BillsSign(int CommID, long CustID, long RoomID, string BillsSign, decimal RefundAmount, 
                                               string RefundDate, string UserCode, string ChargeMode, int AccountWay,string RefundMemo,
                                               long BillTypeID,string DrawMoneyMan,string DrawIdentityCard,
                                               string HandleMan,string AcceptMan)
        {
            // ReceID starts at 0 and is replaced by the @ReceID output after the call. If the
            // getter reads no value, the caller sees whatever it returns rather than this 0.
            long ReceID = 0;
            KernelDev.DataAccess.DbParamters dbParamters = new KernelDev.DataAccess.DbParamters();
            dbParamters.CommandText = "Proc_HSPR_PreCosts_Refund_BillsSign";
            dbParamters.CommandType = CommandType.StoredProcedure;
            // Fifteen values describe one refund: who and which room, the amount, date, charge
            // mode, account way, memo, bill type and number, and the people who drew, handled and
            // accepted it. @ReceID is not in this list; it is added only as an output below.
            dbParamters.ProcParamters = "@CommID,@CustID,@RoomID,@BillsSign,@RefundAmount,@RefundDate,@UserCode,@ChargeMode,@AccountWay,@RefundMemo,@BillTypeID,@DrawMoneyMan,@DrawIdentityCard,@HandleMan,@AcceptMan";
            dbParamters.Add("CommID", CommID, SqlDbType.Int);
            dbParamters.Add("CustID", CustID, SqlDbType.BigInt);
            dbParamters.Add("RoomID", RoomID, SqlDbType.BigInt);
            dbParamters.Add("BillsSign", BillsSign, SqlDbType.NVarChar);
            dbParamters.Add("RefundAmount", RefundAmount, SqlDbType.Decimal);
            dbParamters.Add("RefundDate", RefundDate, SqlDbType.DateTime);
            dbParamters.Add("UserCode", UserCode, SqlDbType.NVarChar);
            dbParamters.Add("ChargeMode", ChargeMode, SqlDbType.NVarChar);
            dbParamters.Add("AccountWay", AccountWay, SqlDbType.Int);
            dbParamters.Add("RefundMemo", RefundMemo, SqlDbType.NVarChar);
            dbParamters.Add("BillTypeID", BillTypeID, SqlDbType.BigInt);
            dbParamters.Add("DrawMoneyMan", DrawMoneyMan, SqlDbType.NVarChar);
            dbParamters.Add("DrawIdentityCard", DrawIdentityCard, SqlDbType.NVarChar);
            dbParamters.Add("HandleMan", HandleMan, SqlDbType.NVarChar);
            dbParamters.Add("AcceptMan", AcceptMan, SqlDbType.NVarChar);
            
            this.DAccess.PrepareCall(dbParamters);
            this.DAccess.RegisterOutParameter("@ReceID",SqlDbType.BigInt,0);
            DataTable t = this.DAccess.DataTable();
            // The output is read only after DataTable() has executed the prepared procedure. The
            // steps therefore must stay in the order PrepareCall, RegisterOutParameter, DataTable,
            // GetInt64.
            ReceID = this.DAccess.GetInt64("ReceID");
            t.Dispose();
            this.Dispose();
            return ReceID;
        }


        /// <summary>
        /// 更新预存款单已退款表（退款保存）
        /// </summary>
        public void HSPR_PreCosts_SecRefund(int CommID, long PrecID, decimal RefundAmount, string RefundDate, string RefundMemo, string UserCode, string ChargeMode, string BillsSign, long BillTypeID, long FeesID, long ReceID)
        {

            // Records a refund against one prepayment identified by PrecID under CommID. FeesID
            // and ReceID are passed through with the amount, date and bill details, and nothing is
            // read back.
            KernelDev.DataAccess.DbParamters dbParamters = new KernelDev.DataAccess.DbParamters();
            dbParamters.CommandText = "Proc_HSPR_PreCosts_SecRefund";
            dbParamters.CommandType = CommandType.StoredProcedure;
            dbParamters.ProcParamters = "@CommID,@PrecID,@RefundAmount,@RefundDate,@RefundMemo,@UserCode,@ChargeMode,@BillsSign,@BillTypeID,@FeesID,@ReceID";
            dbParamters.Add("CommID", CommID, SqlDbType.Int);
            dbParamters.Add("PrecID", PrecID, SqlDbType.BigInt);
            dbParamters.Add("RefundAmount", RefundAmount, SqlDbType.Decimal);
            dbParamters.Add("RefundDate", RefundDate, SqlDbType.DateTime);
            // Memo, user code, charge mode and bill number are given numeric sizes instead of a
            // SqlDbType, like the other string parameters in this class.
            dbParamters.Add("RefundMemo", RefundMemo, 30);
            dbParamters.Add("UserCode", UserCode, 20);
            dbParamters.Add("ChargeMode", ChargeMode, 20);
            dbParamters.Add("BillsSign", BillsSign, 20); 
            dbParamters.Add("BillTypeID", BillTypeID, SqlDbType.BigInt);
            dbParamters.Add("FeesID", FeesID, SqlDbType.BigInt);
            dbParamters.Add("ReceID", ReceID, SqlDbType.BigInt);
            this.DAccess.Excute(dbParamters);//执行
            this.Dispose();
        }


        /// <summary>
        /// 获取冲销预存退款单列表
        /// </summary>
        public DataTable HSPR_OffsetPreRefundFees_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dtReturn = null;
            // Pages over the offset-refund view, keyed and grouped by IID in descending order,
            // with the caller's SQLEx appended after a space.
            string StrTableOrViewName = "view_HSPR_OffsetPreRefundFees_Filter";
            string keyid = "*";
            string ID = "IID";
            int IsDesc = 1;
            string Filter = "";
            string Group = "IID";
            int FieldsType = 0;
            Filter = " ";
            Filter += SQLEx;
            dtReturn = GetProcCutPages(out Counts, out pageCount, StrTableOrViewName, keyid, PageSize, PageNo, ID, IsDesc, Filter, Group, FieldsType);
            return dtReturn;
        }

        /// <summary>
        /// 退款冲销检查
        /// </summary>
        public string HSPR_PreCosts_ReFundCheck(int CommID,string RefundFeesIDS)
        {
            string result = "";
            KernelDev.DataAccess.DbParamters dbParamters = new KernelDev.DataAccess.DbParamters();
            dbParamters.CommandText = "Proc_HSPR_PreCosts_ReFundCheck";
            dbParamters.CommandType = CommandType.StoredProcedure;
            dbParamters.ProcParamters = "@CommID,@RefundFeesIDS";
            dbParamters.Add("CommID", CommID, SqlDbType.Int);
            // All the refund IDs to check are sent as one NVarChar string, not as separate
            // parameters.
            dbParamters.Add("RefundFeesIDS", RefundFeesIDS, SqlDbType.NVarChar);
            // PrepareCall is used here without registering any output, so the answer comes only
            // from the returned rows.
            this.DAccess.PrepareCall(dbParamters);
            DataTable t = this.DAccess.DataTable();
            if (t.Rows.Count > 0)
            {
                // The result is the Result column of the first row. It stays empty when the
                // procedure returns no rows.
                result = t.Rows[0]["Result"].ToString();
            }
            t.Dispose();
            this.Dispose();
            return result;
        }

        #endregion
    }
}

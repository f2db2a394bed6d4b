/*
 * Exposes stored procedures and paged view reads as methods of the partial class VelneRo. Each
 * stored-procedure wrapper builds a DbParamters command from a procedure name, a comma-separated
 * parameter list and matching Add calls. It then either returns the DataTable from
 * DAccess.DataTable or runs DAccess.Excute and returns nothing. The paging wrappers build no
 * command: they pass a view name, column list, sort and key columns and a filter string to
 * GetProcCutPages, which also returns the row and page counts through out parameters. Every
 * stored-procedure wrapper calls this.Dispose() after its database call, and the paging wrappers
 * do not. No method here validates its inputs or calls another method here.
 */
using System;
using System.Data;
using DBComTables;
using RuleDataAchieve;
using KernelDev.DataAccess;

namespace BusinessRule
{
    public partial class VelneRo
    {
        #region 周期性费用产生规则        
        /// <summary>
        /// 1、周期性费用筛选
        /// </summary>
        public DataTable HSPR_RepatedCustFees_Filter(int CommID, long CustID, long RoomID, long CostID, string FeesBeginDueDate, string FeesEndDueDate
          )
        {
            // The command is described twice: ProcParamters names the parameters in order, and
            // each Add call supplies one value with its type. In every wrapper in this file the
            // two agree in order and spelling, so a new parameter belongs in both places.
            DbParamters InParam = new DbParamters();
            InParam.CommandText = "Proc_HSPR_RepatedCustFees_Filter";
            InParam.CommandType = CommandType.StoredProcedure;
            InParam.ProcParamters = "@CommID,@CustID,@RoomID,@CostID,@FeesBeginDueDate,@FeesEndDueDate";
            // CommID is sent as Int and the three ids as BigInt, matching their C# int and long
            // types.
            InParam.Add("CommID", CommID, SqlDbType.Int);
            InParam.Add("CustID", CustID, SqlDbType.BigInt);
            InParam.Add("RoomID", RoomID, SqlDbType.BigInt);
            InParam.Add("CostID", CostID, SqlDbType.BigInt);
            // The due-date bounds go as NVarChar text here, whereas the later update wrappers tag
            // their date strings as SqlDbType.DateTime.
            InParam.Add("FeesBeginDueDate", FeesBeginDueDate, SqlDbType.NVarChar);
            InParam.Add("FeesEndDueDate", FeesEndDueDate, SqlDbType.NVarChar);
            // The result table is obtained before Dispose runs, so the returned object is already
            // filled. Dispose is reached only when DataTable returns normally, since no
            // try/finally surrounds the call.
            DataTable ds = DAccess.DataTable(InParam);
            this.Dispose();
            return ds;
        }
        #endregion

        #region 费用调整
        /// <summary>
        /// 费用调整表分页
        /// </summary>
        public DataTable HSPR_FeesChange_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // Paged read: nothing is sent as a procedure parameter here; the view name, columns,
            // sort column, key column and filter go straight to GetProcCutPages, whose out values
            // become this method's pageCount and Counts.
            DataTable Dt = null;
            string strTable = "view_HSPR_FeesChange_Filter";
            string strColumn = "*";
            string strOrder = "ChangeID";
            // type is 1 here, while the other paging wrappers in this file pass 0; the value is
            // only forwarded, and its effect lies inside GetProcCutPages.
            int type = 1;
            string strWhere = "";
            string main = "ChangeID";
            int CountFlag = 0;
            // The filter is a single space followed by SQLEx unchanged. An empty SQLEx gives " ",
            // and a null SQLEx gives " " too, because C# string concatenation treats null as
            // empty. A value such as "and CommID=5" becomes " and CommID=5".
            strWhere = " ";
            strWhere += SQLEx;
            // The positions differ from this method's own signature: Counts fills the first out
            // slot and pageCount the second, and PageSize comes before PageNo. Reordering these
            // arguments would silently swap the counts or the paging values.
            Dt = GetProcCutPages(out Counts, out pageCount, strTable, strColumn, PageSize, PageNo, strOrder, type, strWhere, main, CountFlag);
            return Dt;
        }
        /// <summary>
        /// 费用调整表超级搜索
        /// </summary>
        public DataTable HSPR_FeesChange_Filter(string SQLEx)
        {
            DbParamters InParam = new DbParamters();
            InParam.CommandText = "Proc_HSPR_FeesChange_Filter";
            InParam.CommandType = CommandType.StoredProcedure;
            InParam.ProcParamters = "@SQLEx";
            // SQLEx is the only parameter and is added with the numeric argument 1000 instead of
            // an SqlDbType; the text is handed over exactly as the caller built it.
            InParam.Add("SQLEx", SQLEx, 1000);
            DataTable ds = DAccess.DataTable(InParam);
            this.Dispose();
            return ds;
        }
        #endregion

        #region 费用到期处理
        #region 欠费结转 欠费查询
        /// <summary>
        /// 费用清算表分页
        /// </summary>
        public DataTable HSPR_FeesDebtsCutSearch_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // Same paging pattern as the adjustment list, but over a different view, sorted and
            // keyed by StatID and forwarding type 0 rather than 1.
            DataTable Dt = null;
            string strTable = "view_HSPR_FeesDebtsCutSearch_Filter";
            string strColumn = "*";
            string strOrder = "StatID";
            int type = 0;
            string strWhere = "";
            string main = "StatID";
            int CountFlag = 0;
            strWhere = " ";
            strWhere += SQLEx;
            // The out arguments are passed in the same swapped order as in the adjustment paging
            // method: Counts first, then pageCount.
            Dt = GetProcCutPages(out Counts, out pageCount, strTable, strColumn, PageSize, PageNo, strOrder, type, strWhere, main, CountFlag);
            return Dt;
        }
        /// <summary>
        /// 费用清算表分页 -- 收费日报表用
        /// </summary>
        public DataTable HSPR_FeesDebtsCutMultiSearch_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize, string strFlag)
        {
            DataTable Dt = null;
            // strFlag is joined onto the view name, so one method can read several views. For
            // example, strFlag "1" reads view_HSPR_FeesDebtsCutMultiSearch_Filter1, while an empty
            // or null strFlag leaves the base name unchanged.
            string strTable = "view_HSPR_FeesDebtsCutMultiSearch_Filter" + strFlag;
            string strColumn = "*";
            string strOrder = "StatID";
            int type = 0;
            string strWhere = "";
            string main = "StatID";
            int CountFlag = 0;
            strWhere = " ";
            strWhere += SQLEx;
            Dt = GetProcCutPages(out Counts, out pageCount, strTable, strColumn, PageSize, PageNo, strOrder, type, strWhere, main, CountFlag);
            return Dt;
        }
        /// <summary>
        /// 费用清算表-- 收费日报表用-- 统计费用
        /// </summary>
        public DataTable HSPR_FeesDebtsCutMultiSearch_SumFilter(string SQLEx
            , string Flag)
        {
            // Unlike the paging method above, where the flag becomes part of a view name, this
            // method sends the flag to the procedure as @Flag. It is added with the numeric
            // argument 30, and SQLEx with 1000.
            DbParamters InParam = new DbParamters();
            InParam.CommandText = "Proc_HSPR_FeesDebtsCutMultiSearch_SumFilter";
            InParam.CommandType = CommandType.StoredProcedure;
            InParam.ProcParamters = "@SQLEx,@Flag";
            InParam.Add("SQLEx", SQLEx, 1000);
            InParam.Add("Flag", Flag, 30);

            // The returned table is whatever the procedure yields; this method does not reshape it
            // or check for an empty result.
            DataTable ds = DAccess.DataTable(InParam);
            this.Dispose();
            return ds;
        }
        /// <summary>
        /// 费用清算表超级搜索
        /// </summary>
        public DataTable HSPR_FeesDebtsCutSearch_Filter(string SQLEx)
        {
            // Non-paged counterpart of the clearing-search paging method: the whole filtered
            // result comes back as one DataTable, with no page or count values.
            DbParamters InParam = new DbParamters();
            InParam.CommandText = "Proc_HSPR_FeesDebtsCutSearch_Filter";
            InParam.CommandType = CommandType.StoredProcedure;
            InParam.ProcParamters = "@SQLEx";
            InParam.Add("SQLEx", SQLEx, 1000);
            DataTable ds = DAccess.DataTable(InParam);
            this.Dispose();
            return ds;
        }
        /// <summary>
        /// 费用清算表超级搜索 -- 收费日报表用
        /// </summary>
        public DataTable HSPR_FeesDebtsCutMultiSearch_Filter(string SQLEx
            , string strFlag)
        {
            // This filter gives SQLEx the numeric argument 4000, where the single-view filters
            // above use 1000, and it passes the flag as @Flag with 30.
            DbParamters InParam = new DbParamters();
            InParam.CommandText = "Proc_HSPR_FeesDebtsCutMultiSearch_Filter";
            InParam.CommandType = CommandType.StoredProcedure;
            InParam.ProcParamters = "@SQLEx,@Flag";
            InParam.Add("SQLEx", SQLEx, 4000);
            InParam.Add("Flag", strFlag, 30);

            DataTable ds = DAccess.DataTable(InParam);
            this.Dispose();
            return ds;
        }

        /// <summary>
        /// 费用清算筛选-更新费已交用金额
        /// </summary>
        public void HSPR_FeesDebtsCutSearch_InsInitFees(int CommID
            , string UserCode
            , string FeeDueDate1
            , string FeeDueDate2
            , string CutEndDate
            , int FeesDateType
            )
        {
            // The run of update wrappers from here onward shares one shape: CommID, UserCode, two
            // due-date bounds, CutEndDate and FeesDateType go to a procedure through
            // DAccess.Excute, and nothing comes back to the caller.
            DbParamters InParam = new DbParamters();
            InParam.CommandText = "Proc_HSPR_FeesDebtsCutSearch_InsInitFees";
            InParam.CommandType = CommandType.StoredProcedure;
            InParam.ProcParamters = "@CommID,@UserCode,@FeeDueDate1,@FeeDueDate2,@CutEndDate,@FeesDateType";
            InParam.Add("CommID", CommID, SqlDbType.Int);
            InParam.Add("UserCode", UserCode, 20);
            // The date arguments arrive as strings but are tagged SqlDbType.DateTime; turning the
            // text into a date is left to the DbParamters and DAccess layer.
            InParam.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            InParam.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            InParam.Add("CutEndDate", CutEndDate , SqlDbType.DateTime);
            // FeesDateType is an int in C# but is declared as SmallInt, whose range is -32768 to
            // 32767; no check here keeps the value inside that range.
            InParam.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);

            // Any value Excute may return is discarded, so the caller learns nothing about the
            // rows affected.
            DAccess.Excute(InParam);
            this.Dispose();
        }

        /// <summary>
        /// 费用清算筛选-更新欠费记录 - 已缴用金额
        /// </summary>
        public void HSPR_FeesDebtsCutSearch_PaidUpdate(int CommID
            , string UserCode
            , string FeeDueDate1
            , string FeeDueDate2
            , string CutEndDate
            , int FeesDateType

          )
        {
            // Same six parameters, in the same order and with the same types, as the wrapper
            // above; only CommandText differs, so the procedure name alone distinguishes them.
            DbParamters InParam = new DbParamters();
            InParam.CommandText = "Proc_HSPR_FeesDebtsCutSearch_PaidUpdate";
            InParam.CommandType = CommandType.StoredProcedure;
            InParam.ProcParamters = "@CommID,@UserCode,@FeeDueDate1,@FeeDueDate2,@CutEndDate,@FeesDateType";
            InParam.Add("CommID", CommID, SqlDbType.Int);
            InParam.Add("UserCode", UserCode, 20);
            InParam.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            InParam.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            InParam.Add("CutEndDate", CutEndDate, SqlDbType.DateTime);
            InParam.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);

            DAccess.Excute(InParam);
            this.Dispose();
        }

        /// <summary>
        /// 费用清算筛选-更新欠费记录 - 预存款抵扣金额 - 排业主锁
        /// </summary>
        public void HSPR_FeesDebtsCutSearch_AdvancePaidUpdate(int CommID
            , string UserCode
            , string FeeDueDate1
            , string FeeDueDate2
            , string CutEndDate
            , int FeesDateType
            )
        {
            // Differs from the paid update only in the procedure it names. The wrapper does not
            // itself tie this step to any earlier or later one.
            DbParamters InParam = new DbParamters();
            InParam.CommandText = "Proc_HSPR_FeesDebtsCutSearch_AdvancePaidUpdate";
            InParam.CommandType = CommandType.StoredProcedure;
            InParam.ProcParamters = "@CommID,@UserCode,@FeeDueDate1,@FeeDueDate2,@CutEndDate,@FeesDateType";
            InParam.Add("CommID", CommID, SqlDbType.Int);
            InParam.Add("UserCode", UserCode, 20);
            InParam.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            InParam.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            InParam.Add("CutEndDate", CutEndDate, SqlDbType.DateTime);
            InParam.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);

            DAccess.Excute(InParam);
            this.Dispose();
        }
        /// <summary>
        /// 费用清算筛选-更新欠费记录 - 预收款 - 排业主锁
        /// </summary>
        public void HSPR_FeesDebtsCutSearch_PrecPaidUpdate(int CommID
            , string UserCode
            , string FeeDueDate1
            , string FeeDueDate2
            , string CutEndDate
            , int FeesDateType

          )
        {
            // Same parameter set again. The wrappers from here to the statistics step change only
            // the procedure name, unless they add IsHis.
            DbParamters InParam = new DbParamters();
            InParam.CommandText = "Proc_HSPR_FeesDebtsCutSearch_PrecPaidUpdate";
            InParam.CommandType = CommandType.StoredProcedure;
            InParam.ProcParamters = "@CommID,@UserCode,@FeeDueDate1,@FeeDueDate2,@CutEndDate,@FeesDateType";
            InParam.Add("CommID", CommID, SqlDbType.Int);
            InParam.Add("UserCode", UserCode, 20);
            InParam.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            InParam.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            InParam.Add("CutEndDate", CutEndDate, SqlDbType.DateTime);
            InParam.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);

            DAccess.Excute(InParam);
            this.Dispose();
        }
        /// <summary>
        /// 费用清算筛选-更新欠费记录 -冲预开发票
        /// </summary>
        public void HSPR_FeesDebtsCutSearch_OffsetPreUpdate(int CommID
            , string UserCode
            , string FeeDueDate1
            , string FeeDueDate2
            , string CutEndDate
            , int FeesDateType
            , int IsHis
        )
        {
            // Adds IsHis to the shared six parameters. It is listed last in ProcParamters and
            // added last, so its name and position stay in step.
            DbParamters InParam = new DbParamters();
            InParam.CommandText = "Proc_HSPR_FeesDebtsCutSearch_OffsetPreUpdate";
            InParam.CommandType = CommandType.StoredProcedure;
            InParam.ProcParamters = "@CommID,@UserCode,@FeeDueDate1,@FeeDueDate2,@CutEndDate,@FeesDateType,@IsHis";
            InParam.Add("CommID", CommID, SqlDbType.Int);
            InParam.Add("UserCode", UserCode, 20);
            InParam.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            InParam.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            InParam.Add("CutEndDate", CutEndDate, SqlDbType.DateTime);
            InParam.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
            // IsHis is an int sent as SmallInt without any check, so the method does not restrict
            // it to particular values.
            InParam.Add("IsHis", IsHis, SqlDbType.SmallInt);

            DAccess.Excute(InParam);
            this.Dispose();
        }
        /// <summary>
        /// 费用清算筛选-更新欠费记录 -冲预开发票取消
        /// </summary>
        public void HSPR_FeesDebtsCutSearch_OffsetPreDelUpdate(int CommID
            , string UserCode
            , string FeeDueDate1
            , string FeeDueDate2
            , string CutEndDate
            , int FeesDateType
            , int IsHis
            
        )
        {
            // Takes the same seven parameters, in the same order, as the offset update above, and
            // names a different procedure.
            DbParamters InParam = new DbParamters();
            InParam.CommandText = "Proc_HSPR_FeesDebtsCutSearch_OffsetPreDelUpdate";
            InParam.CommandType = CommandType.StoredProcedure;
            InParam.ProcParamters = "@CommID,@UserCode,@FeeDueDate1,@FeeDueDate2,@CutEndDate,@FeesDateType,@IsHis";
            InParam.Add("CommID", CommID, SqlDbType.Int);
            InParam.Add("UserCode", UserCode, 20);
            InParam.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            InParam.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            InParam.Add("CutEndDate", CutEndDate, SqlDbType.DateTime);
            InParam.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
            InParam.Add("IsHis", IsHis, SqlDbType.SmallInt);

            DAccess.Excute(InParam);
            this.Dispose();
        }

        /// <summary>
        /// 费用清算筛选-更新欠费记录 -冲全免发票
        /// </summary>
        public void HSPR_FeesDebtsCutSearch_OffsetWaivUpdate(int CommID
            , string UserCode
            , string FeeDueDate1
            , string FeeDueDate2
            , string CutEndDate
            , int FeesDateType
            , int IsHis
        )
        {
            // A third wrapper with IsHis, using the identical seven-parameter list and types.
            DbParamters InParam = new DbParamters();
            InParam.CommandText = "Proc_HSPR_FeesDebtsCutSearch_OffsetWaivUpdate";
            InParam.CommandType = CommandType.StoredProcedure;
            InParam.ProcParamters = "@CommID,@UserCode,@FeeDueDate1,@FeeDueDate2,@CutEndDate,@FeesDateType,@IsHis";
            InParam.Add("CommID", CommID, SqlDbType.Int);
            InParam.Add("UserCode", UserCode, 20);
            InParam.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            InParam.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            InParam.Add("CutEndDate", CutEndDate, SqlDbType.DateTime);
            InParam.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
            InParam.Add("IsHis", IsHis, SqlDbType.SmallInt);

            DAccess.Excute(InParam);
            this.Dispose();
        }
        /// <summary>
        /// 费用清算筛选-更新欠费记录 -冲全免发票取消
        /// </summary>
        public void HSPR_FeesDebtsCutSearch_OffsetWaivDelUpdate(int CommID
            , string UserCode
            , string FeeDueDate1
            , string FeeDueDate2
            , string CutEndDate
            , int FeesDateType
            , int IsHis
        )
        {
            // The last of the four IsHis-taking wrappers; its parameter list matches the other
            // three exactly.
            DbParamters InParam = new DbParamters();
            InParam.CommandText = "Proc_HSPR_FeesDebtsCutSearch_OffsetWaivDelUpdate";
            InParam.CommandType = CommandType.StoredProcedure;
            InParam.ProcParamters = "@CommID,@UserCode,@FeeDueDate1,@FeeDueDate2,@CutEndDate,@FeesDateType,@IsHis";
            InParam.Add("CommID", CommID, SqlDbType.Int);
            InParam.Add("UserCode", UserCode, 20);
            InParam.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            InParam.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            InParam.Add("CutEndDate", CutEndDate, SqlDbType.DateTime);
            InParam.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
            InParam.Add("IsHis", IsHis, SqlDbType.SmallInt);

            DAccess.Excute(InParam);
            this.Dispose();
        }


        /// <summary>
        /// 费用清算筛选-更新欠费记录 - 锁定(费本金总额中)预收款
        /// </summary>
        public void HSPR_FeesDebtsCutSearch_PrecAmountUpdate(int CommID
            , string UserCode
            , string FeeDueDate1
            , string FeeDueDate2
            , string CutEndDate
            , int FeesDateType

         )
        {
            // First of six wrappers with identical six-parameter shapes: PrecAmountUpdate, then
            // PrecAmount1Update through PrecAmount5Update. Only the digit in the procedure name
            // separates them, so copying one into another must also change CommandText.
            DbParamters InParam = new DbParamters();
            InParam.CommandText = "Proc_HSPR_FeesDebtsCutSearch_PrecAmountUpdate";
            InParam.CommandType = CommandType.StoredProcedure;
            InParam.ProcParamters = "@CommID,@UserCode,@FeeDueDate1,@FeeDueDate2,@CutEndDate,@FeesDateType";
            InParam.Add("CommID", CommID, SqlDbType.Int);
            InParam.Add("UserCode", UserCode, 20);
            InParam.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            InParam.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            InParam.Add("CutEndDate", CutEndDate, SqlDbType.DateTime);
            InParam.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);

            DAccess.Excute(InParam);
            this.Dispose();
        }
        /// <summary>
        /// 费用清算筛选-更新欠费记录 - 锁定收费员(费本金总额中)预收款
        /// </summary>
        public void HSPR_FeesDebtsCutSearch_PrecAmount1Update(int CommID
            , string UserCode
            , string FeeDueDate1
            , string FeeDueDate2
            , string CutEndDate
            , int FeesDateType
         )
        {
            // Same shape as PrecAmountUpdate; the procedure name carries the digit 1.
            DbParamters InParam = new DbParamters();
            InParam.CommandText = "Proc_HSPR_FeesDebtsCutSearch_PrecAmount1Update";
            InParam.CommandType = CommandType.StoredProcedure;
            InParam.ProcParamters = "@CommID,@UserCode,@FeeDueDate1,@FeeDueDate2,@CutEndDate,@FeesDateType";
            InParam.Add("CommID", CommID, SqlDbType.Int);
            InParam.Add("UserCode", UserCode, 20);
            InParam.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            InParam.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            InParam.Add("CutEndDate", CutEndDate, SqlDbType.DateTime);
            InParam.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);

            DAccess.Excute(InParam);
            this.Dispose();
        }
        /// <summary>
        /// 费用清算筛选-更新欠费记录 - 锁定收费员业委主装修(费本金总额中)预收款
        /// </summary>
        public void HSPR_FeesDebtsCutSearch_PrecAmount2Update(int CommID
            , string UserCode
            , string FeeDueDate1
            , string FeeDueDate2
            , string CutEndDate
            , int FeesDateType
         )
        {
            // Same shape again, with the procedure name ending in PrecAmount2Update.
            DbParamters InParam = new DbParamters();
            InParam.CommandText = "Proc_HSPR_FeesDebtsCutSearch_PrecAmount2Update";
            InParam.CommandType = CommandType.StoredProcedure;
            InParam.ProcParamters = "@CommID,@UserCode,@FeeDueDate1,@FeeDueDate2,@CutEndDate,@FeesDateType";
            InParam.Add("CommID", CommID, SqlDbType.Int);
            InParam.Add("UserCode", UserCode, 20);
            InParam.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            InParam.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            InParam.Add("CutEndDate", CutEndDate, SqlDbType.DateTime);
            InParam.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);

            DAccess.Excute(InParam);
            this.Dispose();
        }

        /// <summary>
        /// 费用清算筛选-更新欠费记录 - 锁定业主装修期限外(费本金总额中)预收款
        /// </summary>
        public void HSPR_FeesDebtsCutSearch_PrecAmount3Update(int CommID
            , string UserCode
            , string FeeDueDate1
            , string FeeDueDate2
            , string CutEndDate
            , int FeesDateType

         )
        {
            // Identical parameters, naming the procedure with digit 3.
            DbParamters InParam = new DbParamters();
            InParam.CommandText = "Proc_HSPR_FeesDebtsCutSearch_PrecAmount3Update";
            InParam.CommandType = CommandType.StoredProcedure;
            InParam.ProcParamters = "@CommID,@UserCode,@FeeDueDate1,@FeeDueDate2,@CutEndDate,@FeesDateType";
            InParam.Add("CommID", CommID, SqlDbType.Int);
            InParam.Add("UserCode", UserCode, 20);
            InParam.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            InParam.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            InParam.Add("CutEndDate", CutEndDate, SqlDbType.DateTime);
            InParam.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);

            DAccess.Excute(InParam);
            this.Dispose();
        }

        /// <summary>
        /// 费用清算筛选-更新欠费记录 - 锁定业主租户来访(费本金总额中)预收款
        /// </summary>
        public void HSPR_FeesDebtsCutSearch_PrecAmount4Update(int CommID
            , string UserCode
            , string FeeDueDate1
            , string FeeDueDate2
            , string CutEndDate
            , int FeesDateType
         )
        {
            // Identical parameters, naming the procedure with digit 4.
            DbParamters InParam = new DbParamters();
            InParam.CommandText = "Proc_HSPR_FeesDebtsCutSearch_PrecAmount4Update";
            InParam.CommandType = CommandType.StoredProcedure;
            InParam.ProcParamters = "@CommID,@UserCode,@FeeDueDate1,@FeeDueDate2,@CutEndDate,@FeesDateType";
            InParam.Add("CommID", CommID, SqlDbType.Int);
            InParam.Add("UserCode", UserCode, 20);
            InParam.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            InParam.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            InParam.Add("CutEndDate", CutEndDate, SqlDbType.DateTime);
            InParam.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);

            DAccess.Excute(InParam);
            this.Dispose();
        }
        /// <summary>
        /// 费用清算筛选-更新欠费记录 - 锁定物业更改(费本金总额中)预收款
        /// </summary>
        public void HSPR_FeesDebtsCutSearch_PrecAmount5Update(int CommID
            , string UserCode
            , string FeeDueDate1
            , string FeeDueDate2
            , string CutEndDate
            , int FeesDateType
         )
        {
            // Last of the numbered variants, using digit 5 with the same six parameters.
            DbParamters InParam = new DbParamters();
            InParam.CommandText = "Proc_HSPR_FeesDebtsCutSearch_PrecAmount5Update";
            InParam.CommandType = CommandType.StoredProcedure;
            InParam.ProcParamters = "@CommID,@UserCode,@FeeDueDate1,@FeeDueDate2,@CutEndDate,@FeesDateType";
            InParam.Add("CommID", CommID, SqlDbType.Int);
            InParam.Add("UserCode", UserCode, 20);
            InParam.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            InParam.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            InParam.Add("CutEndDate", CutEndDate, SqlDbType.DateTime);
            InParam.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);

            DAccess.Excute(InParam);
            this.Dispose();
        }


        /// <summary>
        /// 费用清算筛选-更新欠费记录 - 前置条件 - 排户锁
        /// </summary>
        public void HSPR_FeesDebtsCutSearch_RoomStateUpdate(int CommID
            , string UserCode
            , string FeeDueDate1
            , string FeeDueDate2
            , string CutEndDate
            , int FeesDateType

         )
        {
            // RoomStateUpdate, BankRecordUpdate and ArrearsTypeUpdate keep the same six parameters
            // as the earlier updates, so the same CommID, UserCode and date window can be passed
            // to each.
            DbParamters InParam = new DbParamters();
            InParam.CommandText = "Proc_HSPR_FeesDebtsCutSearch_RoomStateUpdate";
            InParam.CommandType = CommandType.StoredProcedure;
            InParam.ProcParamters = "@CommID,@UserCode,@FeeDueDate1,@FeeDueDate2,@CutEndDate,@FeesDateType";
            InParam.Add("CommID", CommID, SqlDbType.Int);
            InParam.Add("UserCode", UserCode, 20);
            InParam.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            InParam.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            InParam.Add("CutEndDate", CutEndDate, SqlDbType.DateTime);
            InParam.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);

            DAccess.Excute(InParam);
            this.Dispose();
        }
        /// <summary>
        /// 费用清算筛选-更新欠费记录 - 前置条件 - 银行开发票的锁
        /// </summary>
        public void HSPR_FeesDebtsCutSearch_BankRecordUpdate(int CommID
            , string UserCode
            , string FeeDueDate1
            , string FeeDueDate2
            , string CutEndDate
            , int FeesDateType

         )
        {
            // Shares the parameter list and types with RoomStateUpdate; only the procedure name
            // changes.
            DbParamters InParam = new DbParamters();
            InParam.CommandText = "Proc_HSPR_FeesDebtsCutSearch_BankRecordUpdate";
            InParam.CommandType = CommandType.StoredProcedure;
            InParam.ProcParamters = "@CommID,@UserCode,@FeeDueDate1,@FeeDueDate2,@CutEndDate,@FeesDateType";
            InParam.Add("CommID", CommID, SqlDbType.Int);
            InParam.Add("UserCode", UserCode, 20);
            InParam.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            InParam.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            InParam.Add("CutEndDate", CutEndDate, SqlDbType.DateTime);
            InParam.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);

            DAccess.Excute(InParam);
            this.Dispose();
        }
        /// <summary>
        /// 费用清算筛选-更新欠费记录 - 前置条件 - 应收账款区分业委
        /// </summary>
        public void HSPR_FeesDebtsCutSearch_ArrearsTypeUpdate(int CommID
            , string UserCode, string FeeDueDate1
            , string FeeDueDate2
            , string CutEndDate
            , int FeesDateType
         )
        {
            // UserCode is declared on the same source line as CommID, but its position and type
            // match the other wrappers.
            DbParamters InParam = new DbParamters();
            InParam.CommandText = "Proc_HSPR_FeesDebtsCutSearch_ArrearsTypeUpdate";
            InParam.CommandType = CommandType.StoredProcedure;
            InParam.ProcParamters = "@CommID,@UserCode,@FeeDueDate1,@FeeDueDate2,@CutEndDate,@FeesDateType";
            InParam.Add("CommID", CommID, SqlDbType.Int);
            InParam.Add("UserCode", UserCode, 20);
            InParam.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            InParam.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            InParam.Add("CutEndDate", CutEndDate, SqlDbType.DateTime);
            InParam.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);

            DAccess.Excute(InParam);
            this.Dispose();
        }


        /// <summary>
        /// 费用清算筛选-统计
        /// </summary>
        public void HSPR_FeesDebtsCutSearch_UpdateStatist(int CommID
            , string UserCode
            , string FeeDueDate1
            , string FeeDueDate2
            , string CutEndDate

         )
        {
            // Takes no FeesDateType: ProcParamters and the Add calls both stop at CutEndDate,
            // leaving five parameters in place of six.
            DbParamters InParam = new DbParamters();
            InParam.CommandText = "Proc_HSPR_FeesDebtsCutSearch_UpdateStatist";
            InParam.CommandType = CommandType.StoredProcedure;
            InParam.ProcParamters = "@CommID,@UserCode,@FeeDueDate1,@FeeDueDate2,@CutEndDate";
            InParam.Add("CommID", CommID, SqlDbType.Int);
            InParam.Add("UserCode", UserCode, 20);
            InParam.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            InParam.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            InParam.Add("CutEndDate", CutEndDate, SqlDbType.DateTime);

            DAccess.Excute(InParam);
            this.Dispose();
        }
        /// <summary>
        /// 费用清算筛选-汇总
        /// </summary>
        public void HSPR_FeesDebtsCutSearch_UpdateSum(int CommID
            , string UserCode
            , string FeeDueDate1
            , string FeeDueDate2
            , string CutEndDate

         )
        {
            // Same five parameters as the statistics wrapper, in the same order, passed to a
            // different procedure.
            DbParamters InParam = new DbParamters();
            InParam.CommandText = "Proc_HSPR_FeesDebtsCutSearch_UpdateSum";
            InParam.CommandType = CommandType.StoredProcedure;
            InParam.ProcParamters = "@CommID,@UserCode,@FeeDueDate1,@FeeDueDate2,@CutEndDate";
            InParam.Add("CommID", CommID, SqlDbType.Int);
            InParam.Add("UserCode", UserCode, 20);
            InParam.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            InParam.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            InParam.Add("CutEndDate", CutEndDate, SqlDbType.DateTime);

            DAccess.Excute(InParam);
            this.Dispose();
        }
        #endregion

        #region 费用清算筛选
        /// <summary>
        /// 费用清算筛选-初始化
        /// </summary>
        public void HSPR_FeesDebtsCutSearchFst_InsInit(int CommID
            , string UserCode
            , int FeesDateType
            , string StanIDs
            , string IsProperty
            , string IsPrec
            )
        {
            // Uses a different parameter set with no date window. StanIDs, IsProperty and IsPrec
            // are strings added with the numeric arguments 2000, 20 and 20, and FeesDateType is
            // still sent as SmallInt.
            DbParamters InParam = new DbParamters();
            InParam.CommandText = "Proc_HSPR_FeesDebtsCutSearchFst_InsInit";
            InParam.CommandType = CommandType.StoredProcedure;
            InParam.ProcParamters = "@CommID,@UserCode,@FeesDateType,@StanIDs,@IsProperty,@IsPrec";
            InParam.Add("CommID", CommID, SqlDbType.Int);
            InParam.Add("UserCode", UserCode, 20);
            InParam.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
            InParam.Add("StanIDs", StanIDs, 2000);
            InParam.Add("IsProperty", IsProperty, 20);
            InParam.Add("IsPrec", IsPrec, 20);

            DAccess.Excute(InParam);
            this.Dispose();
        }
        /// <summary>
        /// 费用清算筛选-分页
        /// </summary>
        public DataTable HSPR_FeesDebtsCutSearchFst_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize,string strFlag)
        {
            DataTable Dt = null;
            // As in the multi-search paging method, strFlag picks the view by suffix. Rows are
            // sorted by the four columns UserCode, CommID, CustID and RoomID, while StatID is
            // still passed as the key column.
            string strTable = "view_HSPR_FeesDebtsCutSearchFst_Filter" + strFlag;
            string strColumn = "*";
            string strOrder = "UserCode,CommID,CustID,RoomID";
            int type = 0;
            string strWhere = "";
            string main = "StatID";
            int CountFlag = 0;
            strWhere = " ";
            strWhere += SQLEx;
            // The swapped out order applies here too: Counts fills GetProcCutPages' first out slot
            // and pageCount its second.
            Dt = GetProcCutPages(out Counts, out pageCount, strTable, strColumn, PageSize, PageNo, strOrder, type, strWhere, main, CountFlag);
            return Dt;
        }

        /// <summary>
        /// 费用清算筛选-费用清算超级搜索
        /// </summary>
        public DataTable FeesDebtsCutSearchFst_Filter(string SQLEx
            , string strFlag)
        {
            // Non-paged counterpart of the Fst paging method. Unlike that method, it does not
            // build a view name from the flag; it sends the flag to the procedure as @Flag with
            // 30, and SQLEx with 4000.
            DbParamters InParam = new DbParamters();
            InParam.CommandText = "Proc_HSPR_FeesDebtsCutSearchFst_Filter";
            InParam.CommandType = CommandType.StoredProcedure;
            InParam.ProcParamters = "@SQLEx,@Flag";
            InParam.Add("SQLEx", SQLEx, 4000);
            InParam.Add("Flag", strFlag, 30);

            DataTable ds = DAccess.DataTable(InParam);
            this.Dispose();
            return ds;
        }
        #endregion

        #region 费用清算费用明细
        /// <summary>
        /// 费用清算费用明细-删除
        /// </summary>
        public void HSPR_FeesDebtsCutSearchSec_DeleteMain(int CommID
            , string UserCode
            )
        {
            // Takes only CommID and UserCode, so the call is scoped by that pair alone, without
            // the date window used by the update wrappers.
            DbParamters InParam = new DbParamters();
            InParam.CommandText = "Proc_HSPR_FeesDebtsCutSearchSec_DeleteMain";
            InParam.CommandType = CommandType.StoredProcedure;
            InParam.ProcParamters = "@CommID,@UserCode";
            InParam.Add("CommID", CommID, SqlDbType.Int);
            InParam.Add("UserCode", UserCode, 20);

            DAccess.Excute(InParam);
            this.Dispose();
        }
        /// <summary>
        /// 费用清算费用明细-费用收费科目统计
        /// </summary>
        public void HSPR_FeesDebtsCutSearchSec_InsCostItem(int CommID
            , string UserCode
            )
        {
            // Same two-parameter shape as the delete wrapper. Neither wrapper calls the other, so
            // any pairing of the delete and this insert is left to the caller.
            DbParamters InParam = new DbParamters();
            InParam.CommandText = "Proc_HSPR_FeesDebtsCutSearchSec_InsCostItem";
            InParam.CommandType = CommandType.StoredProcedure;
            InParam.ProcParamters = "@CommID,@UserCode";
            InParam.Add("CommID", CommID, SqlDbType.Int);
            InParam.Add("UserCode", UserCode, 20);

            DAccess.Excute(InParam);
            this.Dispose();
        }
        #endregion
        #endregion
    }
}

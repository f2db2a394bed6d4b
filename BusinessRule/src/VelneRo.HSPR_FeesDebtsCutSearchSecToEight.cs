/*
 * Calls a family of stored procedures and paged views, keyed mostly by CommID and UserCode, that
 * initialise, update, total and read working tables grouped by suffix (Sec, Thd, Four, Five,
 * Eight, PreCosts). Each wrapper fills a new DbParamters with a procedure name, a comma-separated
 * parameter list and typed values. It then runs the call through DAccess.Excute when nothing is
 * read back, or DAccess.DataTable when rows are returned. Every wrapper except the CutPage ones
 * then calls this.Dispose(). CutPage methods instead pass a view name, StatID ordering and the
 * caller's where text to GetProcCutPages. No method checks call order, so sequencing init, update,
 * statistics and reads is left to callers.
 */
using System;
using KernelDev.DataAccess;
using DBComTables;
using System.Data;
namespace BusinessRule
{
	public partial class VelneRo
	{
        #region 按CommID+UserCode删除统计初始化
        /// <summary>
        /// 按CommID+UserCode删除统计初始化HSPR_FeesDebtsCutSearchSec
        /// </summary>
        public void HSPR_FeesDebtsCutSearchSec_InsInitFees(int CommID, string UserCode)
        {
            // Each call builds its own DbParamters, so no parameter values carry over from one
            // wrapper call to the next; the wrapper only describes the call and leaves running it
            // to DAccess.
            DbParamters myParamters = new DbParamters();
            myParamters.CommandText = "Proc_HSPR_FeesDebtsCutSearchSec_InsInitFees";
            myParamters.CommandType = CommandType.StoredProcedure;
            // The names in ProcParamters and the Add calls below list the same parameters in the
            // same order, with the "@" prefix only in this string; every wrapper in the class
            // keeps the two in step, so a parameter added or removed must change both.
            myParamters.ProcParamters = "@CommID,@UserCode";
            myParamters.Add("CommID", CommID, SqlDbType.Int);
            // UserCode goes through the Add overload that takes a number instead of a SqlDbType,
            // and every UserCode in this class passes 20.
            myParamters.Add("UserCode", UserCode, 20);
            // Excute is used because nothing from the procedure is read here; an exception thrown
            // by it leaves the method before the Dispose call below runs.
            DAccess.Excute(myParamters);
            // Dispose is called on this instance itself, so after any non-paging wrapper returns
            // normally the object has been disposed; whether the same instance can serve another
            // call depends on what Dispose does to it.
            this.Dispose();
        }
        #endregion
        #region 厂商项目科目过滤HSPR_FeesDebtsCutSearchSec
        /// <summary>
        /// 厂商项目科目过滤HSPR_FeesDebtsCutSearchSec
        /// </summary>
        /// <param name="SQLEx"></param>
        /// <returns></returns>
        public DataTable HSPR_FeesDebtsCutSearchSec_CostItem_Filter(string SQLEx)
        {
            DbParamters myParamters = new DbParamters();
            // The procedure receives only the SQLEx text, with no CommID or UserCode, so any
            // narrowing by community or user has to be written into that text by the caller.
            myParamters.CommandText = "Proc_HSPR_FeesDebtsCutSearchSec_CostItem_Filter";
            myParamters.CommandType = CommandType.StoredProcedure;
            myParamters.ProcParamters = "@SQLEx";
            // SQLEx is sent with the number 1000 here, while the Sec filter declares it as NText
            // and the Four and Eight filters use 4000, so the filters in this class do not share
            // one declaration for this argument.
            myParamters.Add("SQLEx", SQLEx, 1000);
            // The result is held in a local so that Dispose can run between the query and the
            // return.
            DataTable myDT = DAccess.DataTable(myParamters);
            this.Dispose();
            return myDT;
        }
        #endregion
        #region 更新费用统计表(清欠)
        /// <summary>
        /// 更新费用统计表(清欠)HSPR_FeesDebtsCutSearchSec
        /// </summary>
        public void HSPR_FeesDebtsCutSearchSec_FeesUpdateOne(int CommID, string UserCode, long TmpCostID, string IsProperty, string IsPrec, int Num)
        {
            DbParamters myParamters = new DbParamters();
            myParamters.CommandText = "Proc_HSPR_FeesDebtsCutSearchSec_FeesUpdateOne";
            myParamters.CommandType = CommandType.StoredProcedure;
            // Six parameters; the order here must match the six Add calls below one for one.
            myParamters.ProcParamters = "@CommID,@UserCode,@TmpCostID,@IsProperty,@IsPrec,@Num";
            myParamters.Add("CommID", CommID, SqlDbType.Int);
            myParamters.Add("UserCode", UserCode, 20);
            // TmpCostID is a long sent as BigInt, so any 64-bit value passes through without
            // narrowing.
            myParamters.Add("TmpCostID", TmpCostID, SqlDbType.BigInt);
            // IsProperty and IsPrec are strings rather than bools and use the same numeric
            // overload with 20 as UserCode, so the exact flag text the procedure expects must come
            // from the caller.
            myParamters.Add("IsProperty", IsProperty, 20);
            myParamters.Add("IsPrec", IsPrec, 20);
            // Num is passed through unchanged; this wrapper does not check its range or sign.
            myParamters.Add("Num", Num, SqlDbType.Int);
            DAccess.Excute(myParamters);
            this.Dispose();
        }
        #endregion
        #region 更新统计
        /// <summary>
        /// 更新统计HSPR_FeesDebtsCutSearchSec
        /// </summary>
        public void HSPR_FeesDebtsCutSearchSec_UpdateStatist(int CommID, string UserCode)
        {
            DbParamters myParamters = new DbParamters();
            myParamters.CommandText = "Proc_HSPR_FeesDebtsCutSearchSec_UpdateStatist";
            myParamters.CommandType = CommandType.StoredProcedure;
            // Only CommID and UserCode are sent; most init, delete and statistics wrappers in this
            // class share this two-value shape and differ only in CommandText.
            myParamters.ProcParamters = "@CommID,@UserCode";
            myParamters.Add("CommID", CommID, SqlDbType.Int);
            myParamters.Add("UserCode", UserCode, 20);
            DAccess.Excute(myParamters);
            this.Dispose();
        }
        #endregion
        #region 过滤HSPR_FeesDebtsCutSearchSec
        /// <summary>
        /// 过滤HSPR_FeesDebtsCutSearchSec
        /// </summary>
        public DataTable HSPR_FeesDebtsCutSearchSec_Filter(string SQLEx)
        {
            DbParamters myParamters = new DbParamters();
            myParamters.CommandText = "Proc_HSPR_FeesDebtsCutSearchSec_Filter";
            myParamters.CommandType = CommandType.StoredProcedure;
            myParamters.ProcParamters = "@SQLEx";
            // SQLEx is declared as NText here instead of being given a numeric size, the only
            // filter in this class to do so.
            myParamters.Add("SQLEx", SQLEx, SqlDbType.NText);
            // Returns whatever table the procedure produces; an empty result comes back as a table
            // with no rows, not as null, as long as DAccess.DataTable returns one.
            DataTable myDT = DAccess.DataTable(myParamters);
            this.Dispose();
            return myDT;
        }
        #endregion
        #region 查询费用清欠查看页面数据HSPR_FeesDebtsCutSearchSec
        /// <summary>
        /// 查询费用清欠查看页面数据HSPR_FeesDebtsCutSearchSec
        /// </summary>
        public DataTable HSPR_FeesDebtsCutSearchSec_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // myPage starts null but is replaced by the value GetProcCutPages returns before the
            // method returns.
            DataTable myPage = null;
            // Rows are read from a view by name, not from a table filled by the Sec wrappers
            // above; only this string differs between the CutPage methods.
            string tab = "view_HSPR_FeesDebtsCutSearchSec_Filter";
            // key "*", field and order "StatID", and the two zero values are passed unchanged to
            // GetProcCutPages; every CutPage method in this class uses these same values.
            string key = "*";
            string field = "StatID";
            int op = 0;
            string wh = "";
            string order = "StatID";
            int psc = 0;
            // wh is reset to one space and SQLEx appended, so SQLEx "AND CommID=5" gives " AND
            // CommID=5". A null SQLEx gives " ", because C# string concatenation treats null as
            // empty.
            wh = " ";
            wh += SQLEx;
            // The out arguments go Counts then pageCount, and PageSize comes before PageNo, the
            // reverse of this method's own parameter order. Both outs are assigned by this call,
            // which meets the C# rule that out parameters are set before return.
            myPage = GetProcCutPages(out Counts, out pageCount, tab, (key), PageSize, PageNo, (field), op, (wh), order, psc);
            return myPage;
        }
        #endregion
        #region 查询费用清欠分页数据
        /// <summary>
        /// 查询费用清欠分页数据
        /// </summary>
        public DataTable HSPR_FeesDebtsCutSearchThd_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable myPage = null;
            // Same shape as the Sec paging method; only the view name differs.
            string tab = "view_HSPR_FeesDebtsCutSearchThd_Filter";
            string key = "*";
            string field = "StatID";
            int op = 0;
            string wh = "";
            string order = "StatID";
            int psc = 0;
            wh = " ";
            // The caller's SQLEx is appended as raw text, so whatever clause it holds reaches
            // GetProcCutPages unchanged apart from the leading space.
            wh += SQLEx;
            // As in the other CutPage methods, this one does not call this.Dispose(), so the
            // instance is left as it was after paging.
            myPage = GetProcCutPages(out Counts, out pageCount, tab, (key), PageSize, PageNo, (field), op, (wh), order, psc);
            return myPage;
        }
        #endregion
        #region 费用清欠（过滤）
        /// <summary>
        /// 费用清欠（过滤）
        /// </summary>
        public DataTable HSPR_FeesDebtsCutSearchThd_Filter(string SQLEx)
        {
            DbParamters myParamters = new DbParamters();
            // Unlike the Thd paging method, which reads a view through GetProcCutPages, this sends
            // SQLEx to a procedure as a parameter value.
            myParamters.CommandText = "Proc_HSPR_FeesDebtsCutSearchThd_Filter";
            myParamters.CommandType = CommandType.StoredProcedure;
            myParamters.ProcParamters = "@SQLEx";
            // Sent with 1000, the same number as the CostItem, Five and PreCosts filters.
            myParamters.Add("SQLEx", SQLEx, 1000);
            DataTable myDT = DAccess.DataTable(myParamters);
            this.Dispose();
            return myDT;
        }
        #endregion
        #region 费用清欠取最小的应收日期
        /// <summary>
        /// 费用清欠取最小的应收日期HSPR_FeesDebtsCutSearch
        /// </summary>
        public string HSPR_FeesDebtsCutSearch_FilterMinDueDate(int CommID, string UserCode)
        {
            // Starts as "" so that an empty result set returns an empty string rather than null.
            string MinDueDate = "";
            DbParamters myParamters = new DbParamters();
            myParamters.CommandText = "Proc_HSPR_FeesDebtsCutSearch_FilterMinDueDate";
            myParamters.CommandType = CommandType.StoredProcedure;
            myParamters.ProcParamters = "@CommID,@UserCode";
            myParamters.Add("CommID", CommID, SqlDbType.Int);
            myParamters.Add("UserCode", UserCode, 20);
            // The procedure's result is read as a table even though only one value from it is
            // used.
            DataTable myDT = DAccess.DataTable(myParamters);
            // Only the first row is read; any further rows are ignored.
            if (myDT.Rows.Count > 0)
            {
                DataRow myRow = myDT.Rows[0];
                // FeesDueDate must be a column of the result or the DataRow indexer throws an
                // ArgumentException. A DBNull value becomes "" through ToString, the same as no
                // rows, so callers cannot tell the two apart. If the column holds a DateTime, its
                // text follows the current culture.
                MinDueDate = myRow["FeesDueDate"].ToString();
            }
            // Dispose runs after the value has been copied into a string, so the returned text
            // does not depend on the table afterwards.
            this.Dispose();
            // The result is a string, the same type as the MinDueDate argument of
            // HSPR_FeesDebtsCutSearchThd_InsInitFees, which declares that argument to its
            // procedure as DateTime.
            return MinDueDate;
        }
        #endregion
        #region 按CommID+UserCode删除清欠初始化数据HSPR_FeesDebtsCutSearchThd
        /// <summary>
        /// 按CommID+UserCode删除清欠初始化数据HSPR_FeesDebtsCutSearchThd
        /// </summary>
        public void HSPR_FeesDebtsCutSearchThd_Init(int CommID, string UserCode)
        {
            DbParamters myParamters = new DbParamters();
            // Same CommID and UserCode pair as the other init wrappers; what is removed or set up
            // is decided inside the procedure.
            myParamters.CommandText = "Proc_HSPR_FeesDebtsCutSearchThd_Init";
            myParamters.CommandType = CommandType.StoredProcedure;
            myParamters.ProcParamters = "@CommID,@UserCode";
            myParamters.Add("CommID", CommID, SqlDbType.Int);
            myParamters.Add("UserCode", UserCode, 20);
            DAccess.Excute(myParamters);
            this.Dispose();
        }
        #endregion
        #region 费用初始化统计临时表HSPR_FeesDebtsCutSearchThd
        /// <summary>
        /// 费用初始化统计临时表HSPR_FeesDebtsCutSearchThd
        /// </summary>
        public void HSPR_FeesDebtsCutSearchThd_InsInitFees(int CommID, string UserCode, string FeeDueDate1, string FeeDueDate2, string CutEndDate, string MinDueDate, int FeesDateType, string IsProperty, string IsPrec, int MonthNum)
        {
            DbParamters myParamters = new DbParamters();
            myParamters.CommandText = "Proc_HSPR_FeesDebtsCutSearchThd_InsInitFees";
            myParamters.CommandType = CommandType.StoredProcedure;
            // Ten parameters, the longest list in this class; the Add calls below must follow this
            // order exactly.
            myParamters.ProcParamters = "@CommID,@UserCode,@FeeDueDate1,@FeeDueDate2,@CutEndDate,@MinDueDate,@FeesDateType,@IsProperty,@IsPrec,@MonthNum";
            myParamters.Add("CommID", CommID, SqlDbType.Int);
            myParamters.Add("UserCode", UserCode, 20);
            // FeeDueDate1, FeeDueDate2, CutEndDate and MinDueDate arrive as strings but are
            // declared DateTime. Turning the text into a date is left to DbParamters and the
            // database, so each string must be in a form they accept.
            myParamters.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            myParamters.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            myParamters.Add("CutEndDate", CutEndDate, SqlDbType.DateTime);
            myParamters.Add("MinDueDate", MinDueDate, SqlDbType.DateTime);
            // FeesDateType is an int declared as SmallInt, so values must stay within -32768 to
            // 32767.
            myParamters.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
            // IsProperty and IsPrec use the same 20 size here as in the Sec update wrapper.
            myParamters.Add("IsProperty", IsProperty, 20);
            myParamters.Add("IsPrec", IsPrec, 20);
            // MonthNum is sent as Int with no check on sign or range in this wrapper.
            myParamters.Add("MonthNum", MonthNum, SqlDbType.Int);
            DAccess.Excute(myParamters);
            this.Dispose();
        }
        #endregion
        #region 清欠统计
        /// <summary>
        /// 清欠统计HSPR_FeesDebtsCutSearchThd
        /// </summary>
        public void HSPR_FeesDebtsCutSearchThd_Stat(int CommID, string UserCode)
        {
            DbParamters myParamters = new DbParamters();
            // Takes only CommID and UserCode, like the Thd init wrapper; nothing here checks that
            // InsInitFees ran first.
            myParamters.CommandText = "Proc_HSPR_FeesDebtsCutSearchThd_Stat";
            myParamters.CommandType = CommandType.StoredProcedure;
            myParamters.ProcParamters = "@CommID,@UserCode";
            myParamters.Add("CommID", CommID, SqlDbType.Int);
            myParamters.Add("UserCode", UserCode, 20);
            DAccess.Excute(myParamters);
            this.Dispose();
        }
        #endregion
        #region 清除4阶段临时表主表数据HSPR_FeesDebtsCutSearchFour
        /// <summary>
        /// 清除4阶段临时表主表数据HSPR_FeesDebtsCutSearchFour
        /// </summary>
        public void HSPR_FeesDebtsCutSearchFour_DeleteMain(int CommID, string UserCode)
        {
            DbParamters myParamters = new DbParamters();
            // Removes or resets the Four rows for this CommID and UserCode pair, as decided by the
            // procedure; it reads nothing back.
            myParamters.CommandText = "Proc_HSPR_FeesDebtsCutSearchFour_DeleteMain";
            myParamters.CommandType = CommandType.StoredProcedure;
            myParamters.ProcParamters = "@CommID,@UserCode";
            myParamters.Add("CommID", CommID, SqlDbType.Int);
            myParamters.Add("UserCode", UserCode, 20);
            DAccess.Excute(myParamters);
            this.Dispose();
        }
        #endregion
        #region 周期清楚初始化HSPR_FeesDebtsCutSearchFour
        /// <summary>
        /// 周期清楚初始化HSPR_FeesDebtsCutSearchFour
        /// </summary>
        public void HSPR_FeesDebtsCutSearchFour_InsInit(int CommID, string UserCode)
        {
            DbParamters myParamters = new DbParamters();
            // Same argument shape as the Four delete wrapper; only the procedure name differs.
            myParamters.CommandText = "Proc_HSPR_FeesDebtsCutSearchFour_InsInit";
            myParamters.CommandType = CommandType.StoredProcedure;
            myParamters.ProcParamters = "@CommID,@UserCode";
            myParamters.Add("CommID", CommID, SqlDbType.Int);
            myParamters.Add("UserCode", UserCode, 20);
            DAccess.Excute(myParamters);
            this.Dispose();
        }
        #endregion
        #region 周期清欠过滤HSPR_FeesDebtsCutSearchFour
        /// <summary>
        /// 周期清欠过滤HSPR_FeesDebtsCutSearchFour
        /// </summary>
        public DataTable HSPR_FeesDebtsCutSearchFour_ListFilter(int CommID, string UserCode, long CostID, string IsProperty, string IsPrec, int PeriodType)
        {
            DbParamters myParamters = new DbParamters();
            myParamters.CommandText = "Proc_HSPR_FeesDebtsCutSearchFour_ListFilter";
            myParamters.CommandType = CommandType.StoredProcedure;
            // Six parameters; CostID and PeriodType sit in the middle of the list, so their Add
            // calls must stay in this position.
            myParamters.ProcParamters = "@CommID,@UserCode,@CostID,@IsProperty,@IsPrec,@PeriodType";
            myParamters.Add("CommID", CommID, SqlDbType.Int);
            myParamters.Add("UserCode", UserCode, 20);
            // CostID is a long sent as BigInt, matching TmpCostID in the Sec update wrapper.
            myParamters.Add("CostID", CostID, SqlDbType.BigInt);
            myParamters.Add("IsProperty", IsProperty, 20);
            myParamters.Add("IsPrec", IsPrec, 20);
            // PeriodType is an int declared as SmallInt, so values must stay within -32768 to
            // 32767.
            myParamters.Add("PeriodType", PeriodType, SqlDbType.SmallInt);
            // Returns the listed rows as a table, unlike the Four update wrappers, which read
            // nothing back.
            DataTable myDT = DAccess.DataTable(myParamters);
            this.Dispose();
            return myDT;
        }
        #endregion
        #region 周期清欠数据修改HSPR_FeesDebtsCutSearchFour
        /// <summary>
        /// 周期清欠数据修改HSPR_FeesDebtsCutSearchFour
        /// </summary>
        public void HSPR_FeesDebtsCutSearchFour_UpdateOne(int CommID, string UserCode, int PeriodType, long ArrearsSubID, int Counts, Decimal Amount, int Num)
        {
            DbParamters myParamters = new DbParamters();
            myParamters.CommandText = "Proc_HSPR_FeesDebtsCutSearchFour_UpdateOne";
            myParamters.CommandType = CommandType.StoredProcedure;
            // Seven parameters; the order here must match the Add calls below.
            myParamters.ProcParamters = "@CommID,@UserCode,@PeriodType,@ArrearsSubID,@Counts,@Amount,@Num";
            myParamters.Add("CommID", CommID, SqlDbType.Int);
            myParamters.Add("UserCode", UserCode, 20);
            myParamters.Add("PeriodType", PeriodType, SqlDbType.SmallInt);
            myParamters.Add("ArrearsSubID", ArrearsSubID, SqlDbType.BigInt);
            // This Counts is an input passed to the procedure, unrelated to the out Counts filled
            // by the CutPage methods.
            myParamters.Add("Counts", Counts, SqlDbType.Int);
            // Amount is sent as SqlDbType.Decimal with no precision or scale set in this call, and
            // the wrapper does no arithmetic or range check on it.
            myParamters.Add("Amount", Amount, SqlDbType.Decimal);
            myParamters.Add("Num", Num, SqlDbType.Int);
            DAccess.Excute(myParamters);
            this.Dispose();
        }
        #endregion
        #region 更新周期清欠统计HSPR_FeesDebtsCutSearchFour
        /// <summary>
        /// 更新周期清欠统计HSPR_FeesDebtsCutSearchFour
        /// </summary>
        public void HSPR_FeesDebtsCutSearchFour_UpdateStatist(int CommID, string UserCode)
        {
            DbParamters myParamters = new DbParamters();
            // Same CommID and UserCode pair as the Four init and delete wrappers.
            myParamters.CommandText = "Proc_HSPR_FeesDebtsCutSearchFour_UpdateStatist";
            myParamters.CommandType = CommandType.StoredProcedure;
            myParamters.ProcParamters = "@CommID,@UserCode";
            myParamters.Add("CommID", CommID, SqlDbType.Int);
            myParamters.Add("UserCode", UserCode, 20);
            DAccess.Excute(myParamters);
            this.Dispose();
        }
        #endregion
        #region 过滤HSPR_FeesDebtsCutSearchFour
        /// <summary>
        /// 过滤HSPR_FeesDebtsCutSearchFour
        /// </summary>
        public DataTable HSPR_FeesDebtsCutSearchFour_Filter(string SQLEx)
        {
            DbParamters myParamters = new DbParamters();
            myParamters.CommandText = "Proc_HSPR_FeesDebtsCutSearchFour_Filter";
            myParamters.CommandType = CommandType.StoredProcedure;
            myParamters.ProcParamters = "@SQLEx";
            // SQLEx is sent with 4000 here, as in the Eight filter.
            myParamters.Add("SQLEx", SQLEx, 4000);
            DataTable myDT = DAccess.DataTable(myParamters);
            this.Dispose();
            return myDT;
        }
        #endregion
        #region 查询周期清欠分页数据HSPR_FeesDebtsCutSearchFour
        /// <summary>
        /// 查询周期清欠分页数据HSPR_FeesDebtsCutSearchFour
        /// </summary>
        public DataTable HSPR_FeesDebtsCutSearchFour_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable myPage = null;
            // Same paging path as the other CutPage methods, reading the Four filter view.
            string tab = "view_HSPR_FeesDebtsCutSearchFour_Filter";
            string key = "*";
            string field = "StatID";
            int op = 0;
            string wh = "";
            string order = "StatID";
            int psc = 0;
            wh = " ";
            wh += SQLEx;
            myPage = GetProcCutPages(out Counts, out pageCount, tab, (key), PageSize, PageNo, (field), op, (wh), order, psc);
            return myPage;
        }
        #endregion
        #region 清除5阶段临时表主表数据HSPR_FeesDebtsCutSearchFive
        /// <summary>
        /// 清除5阶段临时表主表数据HSPR_FeesDebtsCutSearchFive
        /// </summary>
        public void HSPR_FeesDebtsCutSearchFive_DeleteMain(int CommID, string UserCode)
        {
            DbParamters myParamters = new DbParamters();
            // Same two-argument shape as the Four delete wrapper, aimed at the Five procedure.
            myParamters.CommandText = "Proc_HSPR_FeesDebtsCutSearchFive_DeleteMain";
            myParamters.CommandType = CommandType.StoredProcedure;
            myParamters.ProcParamters = "@CommID,@UserCode";
            myParamters.Add("CommID", CommID, SqlDbType.Int);
            myParamters.Add("UserCode", UserCode, 20);
            DAccess.Excute(myParamters);
            this.Dispose();
        }
        #endregion
        #region 周期清楚初始化HSPR_FeesDebtsCutSearchFive
        /// <summary>
        /// 周期清楚初始化HSPR_FeesDebtsCutSearchFive
        /// </summary>
        public void HSPR_FeesDebtsCutSearchFive_InsInit(int CommID, string UserCode)
        {
            DbParamters myParamters = new DbParamters();
            // Unlike the Eight init wrapper, this takes no RegionSNum, only CommID and UserCode.
            myParamters.CommandText = "Proc_HSPR_FeesDebtsCutSearchFive_InsInit";
            myParamters.CommandType = CommandType.StoredProcedure;
            myParamters.ProcParamters = "@CommID,@UserCode";
            myParamters.Add("CommID", CommID, SqlDbType.Int);
            myParamters.Add("UserCode", UserCode, 20);
            DAccess.Excute(myParamters);
            this.Dispose();
        }
        #endregion
        #region 周期清欠过滤HSPR_FeesDebtsCutSearchFive
        /// <summary>
        /// 周期清欠过滤HSPR_FeesDebtsCutSearchFive
        /// </summary>
        public DataTable HSPR_FeesDebtsCutSearchFive_ListFilter(int CommID, string UserCode, int RegionSNum, string IsProperty, string IsPrec, int PeriodType)
        {
            DbParamters myParamters = new DbParamters();
            myParamters.CommandText = "Proc_HSPR_FeesDebtsCutSearchFive_ListFilter";
            myParamters.CommandType = CommandType.StoredProcedure;
            // Same list as the Four list filter except that RegionSNum, an int, replaces CostID, a
            // long.
            myParamters.ProcParamters = "@CommID,@UserCode,@RegionSNum,@IsProperty,@IsPrec,@PeriodType";
            myParamters.Add("CommID", CommID, SqlDbType.Int);
            myParamters.Add("UserCode", UserCode, 20);
            myParamters.Add("RegionSNum", RegionSNum, SqlDbType.Int);
            myParamters.Add("IsProperty", IsProperty, 20);
            myParamters.Add("IsPrec", IsPrec, 20);
            // PeriodType is declared SmallInt here too, with the same -32768 to 32767 range.
            myParamters.Add("PeriodType", PeriodType, SqlDbType.SmallInt);
            DataTable myDT = DAccess.DataTable(myParamters);
            this.Dispose();
            return myDT;
        }
        #endregion
        #region 周期清欠数据修改HSPR_FeesDebtsCutSearchFive
        /// <summary>
        /// 周期清欠数据修改HSPR_FeesDebtsCutSearchFive
        /// </summary>
        public void HSPR_FeesDebtsCutSearchFive_UpdateOne(int CommID, string UserCode, int PeriodType, long ArrearsSubID, string ArrearsTypeCode, int Counts, Decimal Amount, int Num)
        {
            DbParamters myParamters = new DbParamters();
            myParamters.CommandText = "Proc_HSPR_FeesDebtsCutSearchFive_UpdateOne";
            myParamters.CommandType = CommandType.StoredProcedure;
            // Eight parameters: the Four update list plus ArrearsTypeCode after ArrearsSubID.
            myParamters.ProcParamters = "@CommID,@UserCode,@PeriodType,@ArrearsSubID,@ArrearsTypeCode,@Counts,@Amount,@Num";
            myParamters.Add("CommID", CommID, SqlDbType.Int);
            myParamters.Add("UserCode", UserCode, 20);
            myParamters.Add("PeriodType", PeriodType, SqlDbType.SmallInt);
            myParamters.Add("ArrearsSubID", ArrearsSubID, SqlDbType.BigInt);
            // ArrearsTypeCode uses the numeric overload with 10, the only place in this class that
            // passes 10.
            myParamters.Add("ArrearsTypeCode", ArrearsTypeCode, 10);
            myParamters.Add("Counts", Counts, SqlDbType.Int);
            // Amount is sent as Decimal with no precision or scale set in this call, as in the
            // Four update wrapper.
            myParamters.Add("Amount", Amount, SqlDbType.Decimal);
            myParamters.Add("Num", Num, SqlDbType.Int);
            DAccess.Excute(myParamters);
            this.Dispose();
        }
        #endregion
        #region 更新周期清欠统计HSPR_FeesDebtsCutSearchFive
        /// <summary>
        /// 更新周期清欠统计HSPR_FeesDebtsCutSearchFive
        /// </summary>
        public void HSPR_FeesDebtsCutSearchFive_UpdateStatist(int CommID, string UserCode)
        {
            DbParamters myParamters = new DbParamters();
            // Same CommID and UserCode pair as the Five init and delete wrappers.
            myParamters.CommandText = "Proc_HSPR_FeesDebtsCutSearchFive_UpdateStatist";
            myParamters.CommandType = CommandType.StoredProcedure;
            myParamters.ProcParamters = "@CommID,@UserCode";
            myParamters.Add("CommID", CommID, SqlDbType.Int);
            myParamters.Add("UserCode", UserCode, 20);
            DAccess.Excute(myParamters);
            this.Dispose();
        }
        #endregion
        #region 过滤HSPR_FeesDebtsCutSearchFive
        /// <summary>
        /// 过滤HSPR_FeesDebtsCutSearchFive
        /// </summary>
        public DataTable HSPR_FeesDebtsCutSearchFive_Filter(string SQLEx)
        {
            DbParamters myParamters = new DbParamters();
            myParamters.CommandText = "Proc_HSPR_FeesDebtsCutSearchFive_Filter";
            myParamters.CommandType = CommandType.StoredProcedure;
            myParamters.ProcParamters = "@SQLEx";
            // SQLEx is sent with 1000 here, not the 4000 used by the Four and Eight filters.
            myParamters.Add("SQLEx", SQLEx, 1000);
            DataTable myDT = DAccess.DataTable(myParamters);
            this.Dispose();
            return myDT;
        }
        #endregion
        #region 查询停车场清欠查看页面数据HSPR_FeesDebtsCutSearchFive
        /// <summary>
        /// 查询停车场清欠查看页面数据HSPR_FeesDebtsCutSearchFive
        /// </summary>
        public DataTable HSPR_FeesDebtsCutSearchFive_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable myPage = null;
            // Same paging path as the other CutPage methods, reading the Five filter view.
            string tab = "view_HSPR_FeesDebtsCutSearchFive_Filter";
            string key = "*";
            string field = "StatID";
            int op = 0;
            string wh = "";
            string order = "StatID";
            int psc = 0;
            wh = " ";
            wh += SQLEx;
            myPage = GetProcCutPages(out Counts, out pageCount, tab, (key), PageSize, PageNo, (field), op, (wh), order, psc);
            return myPage;
        }
        #endregion
        #region 清除8阶段临时表主表数据HSPR_FeesDebtsCutSearchEight
        /// <summary>
        /// 清除8阶段临时表主表数据HSPR_FeesDebtsCutSearchEight
        /// </summary>
        public void HSPR_FeesDebtsCutSearchEight_DeleteMain(int CommID, string UserCode)
        {
            DbParamters myParamters = new DbParamters();
            // Same two-argument shape as the Four and Five delete wrappers.
            myParamters.CommandText = "Proc_HSPR_FeesDebtsCutSearchEight_DeleteMain";
            myParamters.CommandType = CommandType.StoredProcedure;
            myParamters.ProcParamters = "@CommID,@UserCode";
            myParamters.Add("CommID", CommID, SqlDbType.Int);
            myParamters.Add("UserCode", UserCode, 20);
            DAccess.Excute(myParamters);
            this.Dispose();
        }
        #endregion
        #region 周期清楚初始化HSPR_FeesDebtsCutSearchEight
        /// <summary>
        /// 周期清楚初始化HSPR_FeesDebtsCutSearchEight
        /// </summary>
        public void HSPR_FeesDebtsCutSearchEight_InsInit(int CommID, string UserCode, int RegionSNum)
        {
            DbParamters myParamters = new DbParamters();
            myParamters.CommandText = "Proc_HSPR_FeesDebtsCutSearchEight_InsInit";
            myParamters.CommandType = CommandType.StoredProcedure;
            // RegionSNum is an extra argument here, unlike the Four and Five init wrappers, which
            // take only CommID and UserCode.
            myParamters.ProcParamters = "@CommID,@UserCode,@RegionSNum";
            myParamters.Add("CommID", CommID, SqlDbType.Int);
            myParamters.Add("UserCode", UserCode, 20);
            myParamters.Add("RegionSNum", RegionSNum, SqlDbType.Int);
            DAccess.Excute(myParamters);
            this.Dispose();
        }
        #endregion
        /// <summary>
        /// 周期清欠过滤HSPR_FeesDebtsCutSearchEight
        /// </summary>
        public DataTable HSPR_FeesDebtsCutSearchEight_ListFilter(int CommID, string UserCode, Int64 CostID, int RegionSNum, int RoomState)
        {
            DbParamters myParamters = new DbParamters();
            myParamters.CommandText = "Proc_HSPR_FeesDebtsCutSearchEight_ListFilter";
            myParamters.CommandType = CommandType.StoredProcedure;
            // Takes CostID and RegionSNum together plus RoomState, but none of the IsProperty,
            // IsPrec or PeriodType arguments used by the Four and Five list filters.
            myParamters.ProcParamters = "@CommID,@UserCode,@CostID,@RegionSNum,@RoomState";
            myParamters.Add("CommID", CommID, SqlDbType.Int);
            myParamters.Add("UserCode", UserCode, 20);
            myParamters.Add("CostID", CostID, SqlDbType.BigInt);
            myParamters.Add("RegionSNum", RegionSNum, SqlDbType.Int);
            // RoomState is sent as Int, unlike PeriodType in the other list filters, which is
            // declared SmallInt.
            myParamters.Add("RoomState", RoomState, SqlDbType.Int);
            DataTable myDT = DAccess.DataTable(myParamters);
            this.Dispose();
            return myDT;
        }
        #region 周期清欠过滤HSPR_FeesDebtsCutSearchEight
        /// <summary>
        /// 周期清欠过滤HSPR_FeesDebtsCutSearchEight
        /// </summary>
        public DataTable HSPR_New_FeesDebtsCutSearchEight_ListFilter(int CommID, string UserCode, Int64 CostID, int RegionSNum, int RoomState)
        {
            DbParamters myParamters = new DbParamters();
            // The argument list is identical to HSPR_FeesDebtsCutSearchEight_ListFilter and only
            // the procedure name differs, so choosing between the two wrappers chooses which
            // procedure produces the rows.
            myParamters.CommandText = "Proc_HSPR_New_FeesDebtsCutSearchEight_ListFilter";
            myParamters.CommandType = CommandType.StoredProcedure;
            myParamters.ProcParamters = "@CommID,@UserCode,@CostID,@RegionSNum,@RoomState";
            myParamters.Add("CommID", CommID, SqlDbType.Int);
            myParamters.Add("UserCode", UserCode, 20);
            myParamters.Add("CostID", CostID, SqlDbType.BigInt);
            myParamters.Add("RegionSNum", RegionSNum, SqlDbType.Int);
            // RegionSNum and RoomState are passed through without checks, as in the other Eight
            // list filter.
            myParamters.Add("RoomState", RoomState, SqlDbType.Int);
            DataTable myDT = DAccess.DataTable(myParamters);
            this.Dispose();
            return myDT;
        }
        #endregion
        #region 更新周期清欠统计HSPR_FeesDebtsCutSearchEight
        /// <summary>
        /// 更新周期清欠统计HSPR_FeesDebtsCutSearchEight
        /// </summary>
        public void HSPR_FeesDebtsCutSearchEight_InsUpdate(int CommID, string UserCode, int RegionSNum, Decimal DueAmount,
            Decimal WaivAmount, Decimal PaidAmount, Decimal PrecAmount, Decimal DebtsAmount, Decimal RefundAmount, Decimal LateFeeAmount)
        {
            DbParamters myParamters = new DbParamters();
            myParamters.CommandText = "Proc_HSPR_FeesDebtsCutSearchEight_InsUpdate";
            myParamters.CommandType = CommandType.StoredProcedure;
            // Seven decimal amounts follow CommID, UserCode and RegionSNum, and each Add below
            // must keep this order.
            myParamters.ProcParamters = "@CommID,@UserCode,@RegionSNum,@DueAmount,@WaivAmount,@PaidAmount,@PrecAmount,@DebtsAmount,@RefundAmount,@LateFeeAmount";
            myParamters.Add("CommID", CommID, SqlDbType.Int);
            myParamters.Add("UserCode", UserCode, 20);
            myParamters.Add("RegionSNum", RegionSNum, SqlDbType.Int);
            // Each amount is sent as SqlDbType.Decimal; the wrapper neither adds them up nor
            // checks them, so zero or negative values reach the procedure as given.
            myParamters.Add("DueAmount", DueAmount, SqlDbType.Decimal);
            myParamters.Add("WaivAmount", WaivAmount, SqlDbType.Decimal);
            myParamters.Add("PaidAmount", PaidAmount, SqlDbType.Decimal);
            myParamters.Add("PrecAmount", PrecAmount, SqlDbType.Decimal);
            myParamters.Add("DebtsAmount", DebtsAmount, SqlDbType.Decimal);
            myParamters.Add("RefundAmount", RefundAmount, SqlDbType.Decimal);
            myParamters.Add("LateFeeAmount", LateFeeAmount, SqlDbType.Decimal);
            DAccess.Excute(myParamters);
            this.Dispose();
        }
        #endregion
        #region 更新周期清欠统计HSPR_FeesDebtsCutSearchEight
        /// <summary>
        /// 更新周期清欠统计HSPR_FeesDebtsCutSearchEight
        /// </summary>
        public void HSPR_FeesDebtsCutSearchEight_UpdateStatist(int CommID, string UserCode)
        {
            DbParamters myParamters = new DbParamters();
            // Takes only CommID and UserCode, not the RegionSNum used by the Eight init and update
            // wrappers.
            myParamters.CommandText = "Proc_HSPR_FeesDebtsCutSearchEight_UpdateStatist";
            myParamters.CommandType = CommandType.StoredProcedure;
            myParamters.ProcParamters = "@CommID,@UserCode";
            myParamters.Add("CommID", CommID, SqlDbType.Int);
            myParamters.Add("UserCode", UserCode, 20);
            DAccess.Excute(myParamters);
            this.Dispose();
        }
        #endregion
        #region 过滤HSPR_FeesDebtsCutSearchEight
        /// <summary>
        /// 过滤HSPR_FeesDebtsCutSearchEight
        /// </summary>
        public DataTable HSPR_FeesDebtsCutSearchEight_Filter(string SQLEx)
        {
            DbParamters myParamters = new DbParamters();
            myParamters.CommandText = "Proc_HSPR_FeesDebtsCutSearchEight_Filter";
            myParamters.CommandType = CommandType.StoredProcedure;
            myParamters.ProcParamters = "@SQLEx";
            // SQLEx is sent with 4000 here, as in the Four filter.
            myParamters.Add("SQLEx", SQLEx, 4000);
            DataTable myDT = DAccess.DataTable(myParamters);
            this.Dispose();
            return myDT;
        }
        #endregion
        #region 查询住宅清欠查看页面数据HSPR_FeesDebtsCutSearchEight
        /// <summary>
        /// 查询住宅清欠查看页面数据HSPR_FeesDebtsCutSearchEight
        /// </summary>
        public DataTable HSPR_FeesDebtsCutSearchEight_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable myPage = null;
            // Same paging path as the other CutPage methods, reading the Eight filter view.
            string tab = "view_HSPR_FeesDebtsCutSearchEight_Filter";
            string key = "*";
            string field = "StatID";
            int op = 0;
            string wh = "";
            string order = "StatID";
            int psc = 0;
            wh = " ";
            wh += SQLEx;
            myPage = GetProcCutPages(out Counts, out pageCount, tab, (key), PageSize, PageNo, (field), op, (wh), order, psc);
            return myPage;
        }
        #endregion
        #region 查询欠费记录分页数据HSPR_PreCostsCutSearch
        /// <summary>
        /// 查询欠费记录分页数据HSPR_PreCostsCutSearch
        /// </summary>
        public DataTable HSPR_PreCostsCutSearch_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable myPage = null;
            // The PreCosts view is also ordered by StatID, so it is read with the same key, field
            // and order as the CutSearch views.
            string tab = "view_HSPR_PreCostsCutSearch_Filter";
            string key = "*";
            string field = "StatID";
            int op = 0;
            string wh = "";
            string order = "StatID";
            int psc = 0;
            wh = " ";
            wh += SQLEx;
            myPage = GetProcCutPages(out Counts, out pageCount, tab, (key), PageSize, PageNo, (field), op, (wh), order, psc);
            return myPage;
        }
        #endregion
        #region 欠费记录过滤(查询)HSPR_PreCostsCutSearch
        /// <summary>
        ///  欠费记录过滤(查询)HSPR_PreCostsCutSearch
        /// </summary>
        public DataTable HSPR_PreCostsCutSearch_Filter(string SQLEx)
        {
            DbParamters myParamters = new DbParamters();
            myParamters.CommandText = "Proc_HSPR_PreCostsCutSearch_Filter";
            myParamters.CommandType = CommandType.StoredProcedure;
            myParamters.ProcParamters = "@SQLEx";
            // SQLEx is sent with 1000, and the caller's text goes to the procedure as a parameter
            // value.
            myParamters.Add("SQLEx", SQLEx, 1000);
            DataTable myDT = DAccess.DataTable(myParamters);
            this.Dispose();
            return myDT;
        }
        #endregion
        #region 欠费记录预缴清欠初始化HSPR_PreCostsCutSearch
        /// <summary>
        ///  欠费记录预缴清欠初始化HSPR_PreCostsCutSearch
        /// </summary>
        public void HSPR_PreCostsCutSearch_InsInit(int CommID, string UserCode, string CutEndDate)
        {
            DbParamters myParamters = new DbParamters();
            myParamters.CommandText = "Proc_HSPR_PreCostsCutSearch_InsInit";
            myParamters.CommandType = CommandType.StoredProcedure;
            // CutEndDate is the only argument beyond the CommID and UserCode pair.
            myParamters.ProcParamters = "@CommID,@UserCode,@CutEndDate";
            myParamters.Add("CommID", CommID, SqlDbType.Int);
            myParamters.Add("UserCode", UserCode, 20);
            // CutEndDate arrives as a string declared DateTime, so it must be text that
            // DbParamters and the database can turn into a date.
            myParamters.Add("CutEndDate", CutEndDate, SqlDbType.DateTime);
            DAccess.Excute(myParamters);
            this.Dispose();
        }
        #endregion
        #region 欠费记录六种预缴费更新HSPR_PreCostsCutSearch
        /// <summary>
        ///  欠费记录六种预缴费更新HSPR_PreCostsCutSearch
        /// </summary>
        public void HSPR_PreCostsCutSearch_PrecAmount1Update(int CommID, string UserCode, string CutEndDate)
        {
            DbParamters myParamters = new DbParamters();
            // The numbered PrecAmount update wrappers share this exact argument list and differ
            // only in the number inside the procedure name. No wrapper calls another, so running
            // them in sequence is up to the caller.
            myParamters.CommandText = "Proc_HSPR_PreCostsCutSearch_PrecAmount1Update";
            myParamters.CommandType = CommandType.StoredProcedure;
            myParamters.ProcParamters = "@CommID,@UserCode,@CutEndDate";
            myParamters.Add("CommID", CommID, SqlDbType.Int);
            myParamters.Add("UserCode", UserCode, 20);
            myParamters.Add("CutEndDate", CutEndDate, SqlDbType.DateTime);
            DAccess.Excute(myParamters);
            this.Dispose();
        }
        #endregion
        #region 欠费记录六种预缴费更新HSPR_PreCostsCutSearch
        /// <summary>
        ///  欠费记录六种预缴费更新HSPR_PreCostsCutSearch
        /// </summary>
        public void HSPR_PreCostsCutSearch_PrecAmount2Update(int CommID, string UserCode, string CutEndDate)
        {
            DbParamters myParamters = new DbParamters();
            // Same CommID, UserCode and CutEndDate as the first numbered update; only the
            // procedure number changes.
            myParamters.CommandText = "Proc_HSPR_PreCostsCutSearch_PrecAmount2Update";
            myParamters.CommandType = CommandType.StoredProcedure;
            myParamters.ProcParamters = "@CommID,@UserCode,@CutEndDate";
            myParamters.Add("CommID", CommID, SqlDbType.Int);
            myParamters.Add("UserCode", UserCode, 20);
            myParamters.Add("CutEndDate", CutEndDate, SqlDbType.DateTime);
            DAccess.Excute(myParamters);
            this.Dispose();
        }
        #endregion
        #region 欠费记录六种预缴费更新HSPR_PreCostsCutSearch
        /// <summary>
        ///  欠费记录六种预缴费更新HSPR_PreCostsCutSearch
        /// </summary>
        public void HSPR_PreCostsCutSearch_PrecAmount3Update(int CommID, string UserCode, string CutEndDate)
        {
            DbParamters myParamters = new DbParamters();
            // Third numbered update, with the same three arguments passed in the same order.
            myParamters.CommandText = "Proc_HSPR_PreCostsCutSearch_PrecAmount3Update";
            myParamters.CommandType = CommandType.StoredProcedure;
            myParamters.ProcParamters = "@CommID,@UserCode,@CutEndDate";
            myParamters.Add("CommID", CommID, SqlDbType.Int);
            myParamters.Add("UserCode", UserCode, 20);
            myParamters.Add("CutEndDate", CutEndDate, SqlDbType.DateTime);
            DAccess.Excute(myParamters);
            this.Dispose();
        }
        #endregion
        #region 欠费记录六种预缴费更新HSPR_PreCostsCutSearch
        /// <summary>
        ///  欠费记录六种预缴费更新HSPR_PreCostsCutSearch
        /// </summary>
        public void HSPR_PreCostsCutSearch_PrecAmount4Update(int CommID, string UserCode, string CutEndDate)
        {
            DbParamters myParamters = new DbParamters();
            // Fourth numbered update; CutEndDate is again a string declared DateTime.
            myParamters.CommandText = "Proc_HSPR_PreCostsCutSearch_PrecAmount4Update";
            myParamters.CommandType = CommandType.StoredProcedure;
            myParamters.ProcParamters = "@CommID,@UserCode,@CutEndDate";
            myParamters.Add("CommID", CommID, SqlDbType.Int);
            myParamters.Add("UserCode", UserCode, 20);
            myParamters.Add("CutEndDate", CutEndDate, SqlDbType.DateTime);
            DAccess.Excute(myParamters);
            this.Dispose();
        }
        #endregion
        #region 欠费记录六种预缴费更新HSPR_PreCostsCutSearch
        /// <summary>
        ///  欠费记录六种预缴费更新HSPR_PreCostsCutSearch
        /// </summary>
        public void HSPR_PreCostsCutSearch_PrecAmount5Update(int CommID, string UserCode, string CutEndDate)
        {
            DbParamters myParamters = new DbParamters();
            // Fifth numbered update, built the same way as the others.
            myParamters.CommandText = "Proc_HSPR_PreCostsCutSearch_PrecAmount5Update";
            myParamters.CommandType = CommandType.StoredProcedure;
            myParamters.ProcParamters = "@CommID,@UserCode,@CutEndDate";
            myParamters.Add("CommID", CommID, SqlDbType.Int);
            myParamters.Add("UserCode", UserCode, 20);
            myParamters.Add("CutEndDate", CutEndDate, SqlDbType.DateTime);
            DAccess.Excute(myParamters);
            // Disposes this instance after the last numbered update, as every non-paging wrapper
            // here does.
            this.Dispose();
        }
        #endregion



    }
}

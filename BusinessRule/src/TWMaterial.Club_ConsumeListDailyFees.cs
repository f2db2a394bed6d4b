/*
 * Wraps a set of stored procedures for daily fee and daily bill lists as methods on the partial
 * TWMaterial class. Almost every method follows one path. It builds a DbParamters object that
 * names a procedure, lists the procedure's parameter names in ProcParamters, and adds each value
 * with a SQL type. It then runs the call through DAccess and calls Dispose on the instance before
 * returning. Queries return a DataTable from DAccess.DataTable, while the delete and
 * insert-or-update methods use DAccess.Excute and return nothing. The paging method differs: it
 * passes a view name and a caller-supplied where fragment to GetProcCutPages and calls no Dispose.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using KernelDev;
using KernelDev.DataAccess;
using BusinessRule;

namespace BusinessRule
{
    public partial class TWMaterial
    {
        /// <summary>
        /// Passes CommID, UserCode, ChargeMode, CustTypeID, ChargeTypeID, a StateDate/EndDate pair
        /// and FlagKeyAll to Proc_Club_ConsumeListDailyBill_ProcFilter and returns the resulting
        /// table. The same eight parameters, in the same order, open every filter and stat method
        /// in this class except AllChargeModeFilter, Filter, DeleteMain, CutPage and InsUpdate.
        /// </summary>
        public DataTable Club_ConsumeListDailyBill_ProcFilter(int CommID, string UserCode, string ChargeMode, long CustTypeID, long ChargeTypeID, string StateDate, string EndDate, string FlagKeyAll)
        {
            // A new DbParamters is created on each call, so no parameter value set by an earlier
            // call on this instance is reused.
            DbParamters pa = new DbParamters();
            pa.CommandText = "Proc_Club_ConsumeListDailyBill_ProcFilter";
            // The command type is StoredProcedure, so CommandText holds only the procedure name
            // and no SQL text is built in this method.
            pa.CommandType = CommandType.StoredProcedure;
            // In every method of this class the comma-separated names here match the Add calls one
            // for one and in the same order. When a parameter is added or removed, this string and
            // the Add list have to change together.
            pa.ProcParamters = "@CommID,@UserCode,@ChargeMode,@CustTypeID,@ChargeTypeID,@StateDate,@EndDate,@FlagKeyAll";

            // CommID goes as Int. CustTypeID and ChargeTypeID are C# long values declared as
            // BigInt, so both sides hold the same 64-bit range.
            pa.Add("CommID", CommID, SqlDbType.Int);
            // Each text parameter uses the Add overload whose third argument is the number 20
            // rather than a SqlDbType. Every string in this class goes through that overload, and
            // SQLEx is the only one that passes 1000 instead of 20.
            pa.Add("UserCode", UserCode, 20);
            pa.Add("ChargeMode", ChargeMode, 20);
            pa.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            pa.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            // StateDate and EndDate arrive as strings but are declared DateTime. This method does
            // no parsing or checking, so any conversion from text to a date happens further down
            // in the data layer.
            pa.Add("StateDate", StateDate, SqlDbType.DateTime);
            pa.Add("EndDate", EndDate, SqlDbType.DateTime);
            // FlagKeyAll is passed through as text with no checks on its content in this method.
            pa.Add("FlagKeyAll", FlagKeyAll, 20);

            // The table that DAccess.DataTable returns goes back to the caller as it is, with no
            // filtering or reshaping of rows here.
            DataTable dt = DAccess.DataTable(pa);
            // Dispose runs on this instance after the query and is not inside a finally block. It
            // is reached only when DAccess.DataTable returns without throwing, and the same order
            // repeats in every DataTable and Excute method below.
            this.Dispose();
            return dt;
        }
        /// <summary>
        /// Identical in shape to ProcFilter, with the same eight parameters, but it calls
        /// Proc_Club_ConsumeListDailyBill_RefundFilter. The procedure name is the only difference.
        /// </summary>
        public DataTable Club_ConsumeListDailyBill_RefundFilter(int CommID, string UserCode, string ChargeMode, long CustTypeID, long ChargeTypeID, string StateDate, string EndDate, string FlagKeyAll)
        {
            DbParamters pa = new DbParamters();
            pa.CommandText = "Proc_Club_ConsumeListDailyBill_RefundFilter";
            pa.CommandType = CommandType.StoredProcedure;
            pa.ProcParamters = "@CommID,@UserCode,@ChargeMode,@CustTypeID,@ChargeTypeID,@StateDate,@EndDate,@FlagKeyAll";

            pa.Add("CommID", CommID, SqlDbType.Int);
            pa.Add("UserCode", UserCode, 20);
            pa.Add("ChargeMode", ChargeMode, 20);
            pa.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            pa.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            pa.Add("StateDate", StateDate, SqlDbType.DateTime);
            pa.Add("EndDate", EndDate, SqlDbType.DateTime);
            pa.Add("FlagKeyAll", FlagKeyAll, 20);

            DataTable dt = DAccess.DataTable(pa);
            this.Dispose();
            return dt;
        }
        /// <summary>
        /// The third DailyBill variant. It takes the same eight parameters and calls the
        /// RefundProcFilter procedure.
        /// </summary>
        public DataTable Club_ConsumeListDailyBill_RefundProcFilter(int CommID, string UserCode, string ChargeMode, long CustTypeID, long ChargeTypeID, string StateDate, string EndDate, string FlagKeyAll)
        {
            DbParamters pa = new DbParamters();
            pa.CommandText = "Proc_Club_ConsumeListDailyBill_RefundProcFilter";
            pa.CommandType = CommandType.StoredProcedure;
            pa.ProcParamters = "@CommID,@UserCode,@ChargeMode,@CustTypeID,@ChargeTypeID,@StateDate,@EndDate,@FlagKeyAll";

            pa.Add("CommID", CommID, SqlDbType.Int);
            pa.Add("UserCode", UserCode, 20);
            pa.Add("ChargeMode", ChargeMode, 20);
            pa.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            pa.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            pa.Add("StateDate", StateDate, SqlDbType.DateTime);
            pa.Add("EndDate", EndDate, SqlDbType.DateTime);
            pa.Add("FlagKeyAll", FlagKeyAll, 20);

            DataTable dt = DAccess.DataTable(pa);
            this.Dispose();
            return dt;
        }

        /// <summary>
        /// The narrowest DailyBill query: only CommID and UserCode are sent, with no date range,
        /// type IDs or FlagKeyAll.
        /// </summary>
        public DataTable Club_ConsumeListDailyBill_AllChargeModeFilter(int CommID, string UserCode)
        {
            DbParamters pa = new DbParamters();
            pa.CommandText = "Proc_Club_ConsumeListDailyBill_AllChargeModeFilter";
            pa.CommandType = CommandType.StoredProcedure;
            pa.ProcParamters = "@CommID,@UserCode";

            pa.Add("CommID", CommID, SqlDbType.Int);
            pa.Add("UserCode", UserCode, 20);

            DataTable dt = DAccess.DataTable(pa);
            this.Dispose();
            return dt;
        }
        /// <summary>
        /// Sends a single text value, SQLEx, to Proc_Club_ConsumeListDailyFees_Filter and returns
        /// its rows. How the procedure uses the text cannot be seen from this method.
        /// </summary>
        public DataTable Club_ConsumeListDailyFees_Filter(string SQLEx)
        {
            DbParamters pa = new DbParamters();
            pa.CommandText = "Proc_Club_ConsumeListDailyFees_Filter";
            pa.CommandType = CommandType.StoredProcedure;
            pa.ProcParamters = "@SQLEx";

            // SQLEx goes through the same int overload as the other strings, but with 1000 in
            // place of 20.
            pa.Add("SQLEx", SQLEx, 1000);
            DataTable dt = DAccess.DataTable(pa);
            this.Dispose();
            return dt;
        }
        /// <summary>
        /// Runs Proc_Club_ConsumeListDailyFees_DeleteMain for one CommID and SearchUserCode. It
        /// takes SearchUserCode, not the UserCode the filter methods use, and returns nothing to
        /// the caller.
        /// </summary>
        public void Club_ConsumeListDailyFees_DeleteMain(int CommID, string SearchUserCode)
        {
            DbParamters pa = new DbParamters();

            pa.CommandText = "Proc_Club_ConsumeListDailyFees_DeleteMain";
            pa.CommandType = CommandType.StoredProcedure;
            pa.ProcParamters = "@CommID,@SearchUserCode";

            pa.Add("CommID", CommID, SqlDbType.Int);
            pa.Add("SearchUserCode", SearchUserCode, 20);

            // Excute is used instead of DataTable, and any return value it has is dropped, so
            // callers get no rows and no count from this method.
            DAccess.Excute(pa);
            this.Dispose();
        }
        /// <summary>
        /// Returns one page of rows from view_Club_ConsumeListDailyFees_Filter, with pageCount and
        /// Counts set by GetProcCutPages. Unlike every other method here, it builds no DbParamters
        /// and does not call Dispose, so the instance is left as it was.
        /// </summary>
        public DataTable Club_ConsumeListDailyFees_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable dt = null;
            // The view, the "*" column list, and DailyID as both key and sort field are fixed.
            // Callers can change only the where text, the page number and the page size.
            string pager_tables = "view_Club_ConsumeListDailyFees_Filter";
            string pager_fields = "*";
            string pager_field_key = "DailyID";
            // Both the order type and, below, the tag type are passed to GetProcCutPages as 0.
            // What those values select is decided inside that method.
            int pager_order_type = 0;
            string pager_strWhere = "";
            string pager_order_field = "DailyID";
            int pager_tag_type = 0;

            // The empty starting value is replaced here. The where text becomes one space followed
            // by SQLEx, so an empty SQLEx gives " " and an SQLEx of "x" gives " x".
            pager_strWhere = " ";
            pager_strWhere += SQLEx;
            // Counts is passed as the first out argument and pageCount as the second, the reverse
            // of this method's own signature. PageSize likewise comes before PageNo. Swapping
            // either pair here would swap the values callers receive.
            dt = GetProcCutPages(out Counts, out pageCount,
                        pager_tables, pager_fields,
                        PageSize, PageNo,
                        pager_field_key,
                        pager_order_type,
                        pager_strWhere,
                        pager_order_field,
                        pager_tag_type
                        );
            return dt;
        }
        /// <summary>
        /// Sends thirteen values to Proc_Club_ConsumeListDailyFees_InsUpdate through Excute and
        /// returns nothing. Besides the shared filter fields, it carries SearchUserCode and
        /// UserCode as separate parameters, plus the charge details CostID, Period, ChargeAmount
        /// and AccountWay.
        /// </summary>
        public void Club_ConsumeListDailyFees_InsUpdate(int CommID, string SearchUserCode, string StartDate, string EndDate, int DailyType, long CostID, string Period, decimal ChargeAmount, int AccountWay, string ChargeMode, string UserCode, long CustTypeID, long ChargeTypeID)
        {
            DbParamters pa = new DbParamters();

            pa.CommandText = "Proc_Club_ConsumeListDailyFees_InsUpdate";
            pa.CommandType = CommandType.StoredProcedure;
            pa.ProcParamters = "@CommID,@SearchUserCode,@StartDate,@EndDate,@DailyType,@CostID,@Period,@ChargeAmount,@AccountWay,@ChargeMode,@UserCode,@CustTypeID,@ChargeTypeID";

            pa.Add("CommID", CommID, SqlDbType.Int);
            pa.Add("SearchUserCode", SearchUserCode, 20);
            // This parameter is StartDate, while the filter methods use StateDate. Like those, it
            // is a string declared as DateTime with no parsing in this method.
            pa.Add("StartDate", StartDate, SqlDbType.DateTime);
            pa.Add("EndDate", EndDate, SqlDbType.DateTime);
            // DailyType is a plain Int, so any C# int value fits the declared type.
            pa.Add("DailyType", DailyType, SqlDbType.Int);
            pa.Add("CostID", CostID, SqlDbType.BigInt);
            pa.Add("Period", Period, 20);
            // ChargeAmount is a C# decimal declared as Decimal, and this call gives no precision
            // or scale.
            pa.Add("ChargeAmount", ChargeAmount, SqlDbType.Decimal);
            // AccountWay is a C# int declared as SmallInt, whose range is -32768 to 32767. A value
            // such as 40000 fits the int argument but not the declared type.
            pa.Add("AccountWay", AccountWay, SqlDbType.SmallInt);
            pa.Add("ChargeMode", ChargeMode, 20);
            pa.Add("UserCode", UserCode, 20);
            pa.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            pa.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);

            DAccess.Excute(pa);
            this.Dispose();
        }
        /// <summary>
        /// Takes the eight shared filter parameters plus BuildSNum as Int and calls the PaidFilter
        /// procedure. AdvancePaidFilter, RefundFilter, RefundFilterCash, PrecAccountStat and
        /// PrecAccountStats below use exactly this nine-parameter list.
        /// </summary>
        public DataTable Club_ConsumeListDailyFees_PaidFilter(int CommID, string UserCode, string ChargeMode, long CustTypeID, long ChargeTypeID, string StateDate, string EndDate, string FlagKeyAll, int BuildSNum)
        {
            DbParamters pa = new DbParamters();
            pa.CommandText = "Proc_Club_ConsumeListDailyFees_PaidFilter";
            pa.CommandType = CommandType.StoredProcedure;
            pa.ProcParamters = "@CommID,@UserCode,@ChargeMode,@CustTypeID,@ChargeTypeID,@StateDate,@EndDate,@FlagKeyAll,@BuildSNum";

            pa.Add("CommID", CommID, SqlDbType.Int);
            pa.Add("UserCode", UserCode, 20);
            pa.Add("ChargeMode", ChargeMode, 20);
            pa.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            pa.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            pa.Add("StateDate", StateDate, SqlDbType.DateTime);
            pa.Add("EndDate", EndDate, SqlDbType.DateTime);
            pa.Add("FlagKeyAll", FlagKeyAll, 20);
            pa.Add("BuildSNum", BuildSNum, SqlDbType.Int);

            DataTable dt = DAccess.DataTable(pa);
            this.Dispose();
            return dt;
        }
        /// <summary>
        /// Adds IsHis after BuildSNum, making ten parameters. PrecRefundFilter,
        /// PrecRefundFilterCash, OffsetPreFilter and OffsetPreDelFilter share this list and differ
        /// only in the procedure they call.
        /// </summary>
        public DataTable Club_ConsumeListDailyFees_PrecPaidFilter(int CommID, string UserCode, string ChargeMode, long CustTypeID, long ChargeTypeID, string StateDate, string EndDate, string FlagKeyAll, int BuildSNum, int IsHis)
        {
            DbParamters pa = new DbParamters();
            pa.CommandText = "Proc_Club_ConsumeListDailyFees_PrecPaidFilter";
            pa.CommandType = CommandType.StoredProcedure;
            pa.ProcParamters = "@CommID,@UserCode,@ChargeMode,@CustTypeID,@ChargeTypeID,@StateDate,@EndDate,@FlagKeyAll,@BuildSNum,@IsHis";

            pa.Add("CommID", CommID, SqlDbType.Int);
            pa.Add("UserCode", UserCode, 20);
            pa.Add("ChargeMode", ChargeMode, 20);
            pa.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            pa.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            pa.Add("StateDate", StateDate, SqlDbType.DateTime);
            pa.Add("EndDate", EndDate, SqlDbType.DateTime);
            pa.Add("FlagKeyAll", FlagKeyAll, 20);
            pa.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            // IsHis is a C# int declared as SmallInt, so any value outside -32768 to 32767 is
            // wider than the declared type.
            pa.Add("IsHis", IsHis, SqlDbType.SmallInt);

            DataTable dt = DAccess.DataTable(pa);
            this.Dispose();
            return dt;
        }
        /// <summary>
        /// Takes the same ten parameters as PrecPaidFilter, including IsHis, and calls the
        /// PrecRefundFilter procedure.
        /// </summary>
        public DataTable Club_ConsumeListDailyFees_PrecRefundFilter(int CommID, string UserCode, string ChargeMode, long CustTypeID, long ChargeTypeID, string StateDate, string EndDate, string FlagKeyAll, int BuildSNum, int IsHis)
        {
            DbParamters pa = new DbParamters();
            pa.CommandText = "Proc_Club_ConsumeListDailyFees_PrecRefundFilter";
            pa.CommandType = CommandType.StoredProcedure;
            pa.ProcParamters = "@CommID,@UserCode,@ChargeMode,@CustTypeID,@ChargeTypeID,@StateDate,@EndDate,@FlagKeyAll,@BuildSNum,@IsHis";

            pa.Add("CommID", CommID, SqlDbType.Int);
            pa.Add("UserCode", UserCode, 20);
            pa.Add("ChargeMode", ChargeMode, 20);
            pa.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            pa.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            pa.Add("StateDate", StateDate, SqlDbType.DateTime);
            pa.Add("EndDate", EndDate, SqlDbType.DateTime);
            pa.Add("FlagKeyAll", FlagKeyAll, 20);
            pa.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            pa.Add("IsHis", IsHis, SqlDbType.SmallInt);

            DataTable dt = DAccess.DataTable(pa);
            this.Dispose();
            return dt;
        }
        /// <summary>
        /// The Cash counterpart of PrecRefundFilter. The parameter list and order are identical,
        /// and only the procedure name differs.
        /// </summary>
        public DataTable Club_ConsumeListDailyFees_PrecRefundFilterCash(int CommID, string UserCode, string ChargeMode, long CustTypeID, long ChargeTypeID, string StateDate, string EndDate, string FlagKeyAll, int BuildSNum, int IsHis)
        {
            DbParamters pa = new DbParamters();
            pa.CommandText = "Proc_Club_ConsumeListDailyFees_PrecRefundFilterCash";
            pa.CommandType = CommandType.StoredProcedure;
            pa.ProcParamters = "@CommID,@UserCode,@ChargeMode,@CustTypeID,@ChargeTypeID,@StateDate,@EndDate,@FlagKeyAll,@BuildSNum,@IsHis";

            pa.Add("CommID", CommID, SqlDbType.Int);
            pa.Add("UserCode", UserCode, 20);
            pa.Add("ChargeMode", ChargeMode, 20);
            pa.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            pa.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            pa.Add("StateDate", StateDate, SqlDbType.DateTime);
            pa.Add("EndDate", EndDate, SqlDbType.DateTime);
            pa.Add("FlagKeyAll", FlagKeyAll, 20);
            pa.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            pa.Add("IsHis", IsHis, SqlDbType.SmallInt);

            DataTable dt = DAccess.DataTable(pa);
            this.Dispose();
            return dt;
        }

        /// <summary>
        /// Takes the nine-parameter list ending in BuildSNum, with no IsHis, and calls the
        /// AdvancePaidFilter procedure.
        /// </summary>
        public DataTable Club_ConsumeListDailyFees_AdvancePaidFilter(int CommID, string UserCode, string ChargeMode, long CustTypeID, long ChargeTypeID, string StateDate, string EndDate, string FlagKeyAll, int BuildSNum)
        {
            DbParamters pa = new DbParamters();
            pa.CommandText = "Proc_Club_ConsumeListDailyFees_AdvancePaidFilter";
            pa.CommandType = CommandType.StoredProcedure;
            pa.ProcParamters = "@CommID,@UserCode,@ChargeMode,@CustTypeID,@ChargeTypeID,@StateDate,@EndDate,@FlagKeyAll,@BuildSNum";

            pa.Add("CommID", CommID, SqlDbType.Int);
            pa.Add("UserCode", UserCode, 20);
            pa.Add("ChargeMode", ChargeMode, 20);
            pa.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            pa.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            pa.Add("StateDate", StateDate, SqlDbType.DateTime);
            pa.Add("EndDate", EndDate, SqlDbType.DateTime);
            pa.Add("FlagKeyAll", FlagKeyAll, 20);
            pa.Add("BuildSNum", BuildSNum, SqlDbType.Int);

            DataTable dt = DAccess.DataTable(pa);
            this.Dispose();
            return dt;
        }
        /// <summary>
        /// Takes the nine-parameter BuildSNum list and calls the RefundFilter procedure. It is not
        /// the DailyBill method of a similar name near the top, which takes no BuildSNum.
        /// </summary>
        public DataTable Club_ConsumeListDailyFees_RefundFilter(int CommID, string UserCode, string ChargeMode, long CustTypeID, long ChargeTypeID, string StateDate, string EndDate, string FlagKeyAll, int BuildSNum)
        {
            DbParamters pa = new DbParamters();
            pa.CommandText = "Proc_Club_ConsumeListDailyFees_RefundFilter";
            pa.CommandType = CommandType.StoredProcedure;
            pa.ProcParamters = "@CommID,@UserCode,@ChargeMode,@CustTypeID,@ChargeTypeID,@StateDate,@EndDate,@FlagKeyAll,@BuildSNum";

            pa.Add("CommID", CommID, SqlDbType.Int);
            pa.Add("UserCode", UserCode, 20);
            pa.Add("ChargeMode", ChargeMode, 20);
            pa.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            pa.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            pa.Add("StateDate", StateDate, SqlDbType.DateTime);
            pa.Add("EndDate", EndDate, SqlDbType.DateTime);
            pa.Add("FlagKeyAll", FlagKeyAll, 20);
            pa.Add("BuildSNum", BuildSNum, SqlDbType.Int);

            DataTable dt = DAccess.DataTable(pa);
            this.Dispose();
            return dt;
        }
        /// <summary>
        /// The Cash counterpart of the DailyFees RefundFilter, with the same nine parameters.
        /// </summary>
        public DataTable Club_ConsumeListDailyFees_RefundFilterCash(int CommID, string UserCode, string ChargeMode, long CustTypeID, long ChargeTypeID, string StateDate, string EndDate, string FlagKeyAll, int BuildSNum)
        {
            DbParamters pa = new DbParamters();
            pa.CommandText = "Proc_Club_ConsumeListDailyFees_RefundFilterCash";
            pa.CommandType = CommandType.StoredProcedure;
            pa.ProcParamters = "@CommID,@UserCode,@ChargeMode,@CustTypeID,@ChargeTypeID,@StateDate,@EndDate,@FlagKeyAll,@BuildSNum";

            pa.Add("CommID", CommID, SqlDbType.Int);
            pa.Add("UserCode", UserCode, 20);
            pa.Add("ChargeMode", ChargeMode, 20);
            pa.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            pa.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            pa.Add("StateDate", StateDate, SqlDbType.DateTime);
            pa.Add("EndDate", EndDate, SqlDbType.DateTime);
            pa.Add("FlagKeyAll", FlagKeyAll, 20);
            pa.Add("BuildSNum", BuildSNum, SqlDbType.Int);

            DataTable dt = DAccess.DataTable(pa);
            this.Dispose();
            return dt;
        }
        /// <summary>
        /// Takes the ten-parameter list ending in IsHis and calls the OffsetPreFilter procedure.
        /// </summary>
        public DataTable Club_ConsumeListDailyFees_OffsetPreFilter(int CommID, string UserCode, string ChargeMode, long CustTypeID, long ChargeTypeID, string StateDate, string EndDate, string FlagKeyAll, int BuildSNum, int IsHis)
        {
            DbParamters pa = new DbParamters();
            pa.CommandText = "Proc_Club_ConsumeListDailyFees_OffsetPreFilter";
            pa.CommandType = CommandType.StoredProcedure;
            pa.ProcParamters = "@CommID,@UserCode,@ChargeMode,@CustTypeID,@ChargeTypeID,@StateDate,@EndDate,@FlagKeyAll,@BuildSNum,@IsHis";

            pa.Add("CommID", CommID, SqlDbType.Int);
            pa.Add("UserCode", UserCode, 20);
            pa.Add("ChargeMode", ChargeMode, 20);
            pa.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            pa.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            pa.Add("StateDate", StateDate, SqlDbType.DateTime);
            pa.Add("EndDate", EndDate, SqlDbType.DateTime);
            pa.Add("FlagKeyAll", FlagKeyAll, 20);
            pa.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            pa.Add("IsHis", IsHis, SqlDbType.SmallInt);

            DataTable dt = DAccess.DataTable(pa);
            this.Dispose();
            return dt;
        }
        /// <summary>
        /// Takes the same ten parameters as OffsetPreFilter and calls the OffsetPreDelFilter
        /// procedure.
        /// </summary>
        public DataTable Club_ConsumeListDailyFees_OffsetPreDelFilter(int CommID, string UserCode, string ChargeMode, long CustTypeID, long ChargeTypeID, string StateDate, string EndDate, string FlagKeyAll, int BuildSNum, int IsHis)
        {
            DbParamters pa = new DbParamters();
            pa.CommandText = "Proc_Club_ConsumeListDailyFees_OffsetPreDelFilter";
            pa.CommandType = CommandType.StoredProcedure;
            pa.ProcParamters = "@CommID,@UserCode,@ChargeMode,@CustTypeID,@ChargeTypeID,@StateDate,@EndDate,@FlagKeyAll,@BuildSNum,@IsHis";

            pa.Add("CommID", CommID, SqlDbType.Int);
            pa.Add("UserCode", UserCode, 20);
            pa.Add("ChargeMode", ChargeMode, 20);
            pa.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            pa.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            pa.Add("StateDate", StateDate, SqlDbType.DateTime);
            pa.Add("EndDate", EndDate, SqlDbType.DateTime);
            pa.Add("FlagKeyAll", FlagKeyAll, 20);
            pa.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            pa.Add("IsHis", IsHis, SqlDbType.SmallInt);

            DataTable dt = DAccess.DataTable(pa);
            this.Dispose();
            return dt;
        }
        /// <summary>
        /// PrecAccountStat and PrecAccountStats below differ only by the trailing s in the
        /// procedure name. Both take the nine-parameter BuildSNum list, so calling the wrong one
        /// compiles and runs with no error from this code.
        /// </summary>
        public DataTable Club_ConsumeListDailyFees_PrecAccountStat(int CommID, string UserCode, string ChargeMode, long CustTypeID, long ChargeTypeID, string StateDate, string EndDate, string FlagKeyAll, int BuildSNum)
        {
            DbParamters pa = new DbParamters();
            pa.CommandText = "Proc_Club_ConsumeListDailyFees_PrecAccountStat";
            pa.CommandType = CommandType.StoredProcedure;
            pa.ProcParamters = "@CommID,@UserCode,@ChargeMode,@CustTypeID,@ChargeTypeID,@StateDate,@EndDate,@FlagKeyAll,@BuildSNum";

            pa.Add("CommID", CommID, SqlDbType.Int);
            pa.Add("UserCode", UserCode, 20);
            pa.Add("ChargeMode", ChargeMode, 20);
            pa.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            pa.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            pa.Add("StateDate", StateDate, SqlDbType.DateTime);
            pa.Add("EndDate", EndDate, SqlDbType.DateTime);
            pa.Add("FlagKeyAll", FlagKeyAll, 20);
            pa.Add("BuildSNum", BuildSNum, SqlDbType.Int);

            DataTable dt = DAccess.DataTable(pa);
            this.Dispose();
            return dt;
        }
        /// <summary>
        /// Takes the same parameters as PrecAccountStat and calls the procedure whose name ends in
        /// Stats.
        /// </summary>
        public DataTable Club_ConsumeListDailyFees_PrecAccountStats(int CommID, string UserCode, string ChargeMode, long CustTypeID, long ChargeTypeID, string StateDate, string EndDate, string FlagKeyAll, int BuildSNum)
        {
            DbParamters pa = new DbParamters();
            pa.CommandText = "Proc_Club_ConsumeListDailyFees_PrecAccountStats";
            pa.CommandType = CommandType.StoredProcedure;
            pa.ProcParamters = "@CommID,@UserCode,@ChargeMode,@CustTypeID,@ChargeTypeID,@StateDate,@EndDate,@FlagKeyAll,@BuildSNum";

            pa.Add("CommID", CommID, SqlDbType.Int);
            pa.Add("UserCode", UserCode, 20);
            pa.Add("ChargeMode", ChargeMode, 20);
            pa.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            pa.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            pa.Add("StateDate", StateDate, SqlDbType.DateTime);
            pa.Add("EndDate", EndDate, SqlDbType.DateTime);
            pa.Add("FlagKeyAll", FlagKeyAll, 20);
            pa.Add("BuildSNum", BuildSNum, SqlDbType.Int);

            DataTable dt = DAccess.DataTable(pa);
            this.Dispose();
            return dt;
        }
        /// <summary>
        /// PeriodType takes the place of IsHis as the tenth parameter. PrecRefundStat and
        /// OffsetPreStat below share this list.
        /// </summary>
        public DataTable Club_ConsumeListDailyFees_PrecPaidStat(int CommID, string UserCode, string ChargeMode, long CustTypeID, long ChargeTypeID, string StateDate, string EndDate, string FlagKeyAll, int BuildSNum, int PeriodType)
        {
            DbParamters pa = new DbParamters();
            pa.CommandText = "Proc_Club_ConsumeListDailyFees_PrecPaidStat";
            pa.CommandType = CommandType.StoredProcedure;
            pa.ProcParamters = "@CommID,@UserCode,@ChargeMode,@CustTypeID,@ChargeTypeID,@StateDate,@EndDate,@FlagKeyAll,@BuildSNum,@PeriodType";

            pa.Add("CommID", CommID, SqlDbType.Int);
            pa.Add("UserCode", UserCode, 20);
            pa.Add("ChargeMode", ChargeMode, 20);
            pa.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            pa.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            pa.Add("StateDate", StateDate, SqlDbType.DateTime);
            pa.Add("EndDate", EndDate, SqlDbType.DateTime);
            pa.Add("FlagKeyAll", FlagKeyAll, 20);
            pa.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            // PeriodType is a C# int declared as SmallInt, the same range limit as IsHis and
            // AccountWay.
            pa.Add("PeriodType", PeriodType, SqlDbType.SmallInt);

            DataTable dt = DAccess.DataTable(pa);
            this.Dispose();
            return dt;
        }
        /// <summary>
        /// Takes the same ten parameters, ending in PeriodType, as PrecPaidStat and calls the
        /// PrecRefundStat procedure.
        /// </summary>
        public DataTable Club_ConsumeListDailyFees_PrecRefundStat(int CommID, string UserCode, string ChargeMode, long CustTypeID, long ChargeTypeID, string StateDate, string EndDate, string FlagKeyAll, int BuildSNum, int PeriodType)
        {
            DbParamters pa = new DbParamters();
            pa.CommandText = "Proc_Club_ConsumeListDailyFees_PrecRefundStat";
            pa.CommandType = CommandType.StoredProcedure;
            pa.ProcParamters = "@CommID,@UserCode,@ChargeMode,@CustTypeID,@ChargeTypeID,@StateDate,@EndDate,@FlagKeyAll,@BuildSNum,@PeriodType";

            pa.Add("CommID", CommID, SqlDbType.Int);
            pa.Add("UserCode", UserCode, 20);
            pa.Add("ChargeMode", ChargeMode, 20);
            pa.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            pa.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            pa.Add("StateDate", StateDate, SqlDbType.DateTime);
            pa.Add("EndDate", EndDate, SqlDbType.DateTime);
            pa.Add("FlagKeyAll", FlagKeyAll, 20);
            pa.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            pa.Add("PeriodType", PeriodType, SqlDbType.SmallInt);

            DataTable dt = DAccess.DataTable(pa);
            this.Dispose();
            return dt;
        }
        /// <summary>
        /// The last of the three PeriodType methods. It has the same parameter list and order and
        /// calls the OffsetPreStat procedure.
        /// </summary>
        public DataTable Club_ConsumeListDailyFees_OffsetPreStat(int CommID, string UserCode, string ChargeMode, long CustTypeID, long ChargeTypeID, string StateDate, string EndDate, string FlagKeyAll, int BuildSNum, int PeriodType)
        {
            DbParamters pa = new DbParamters();
            pa.CommandText = "Proc_Club_ConsumeListDailyFees_OffsetPreStat";
            pa.CommandType = CommandType.StoredProcedure;
            pa.ProcParamters = "@CommID,@UserCode,@ChargeMode,@CustTypeID,@ChargeTypeID,@StateDate,@EndDate,@FlagKeyAll,@BuildSNum,@PeriodType";

            pa.Add("CommID", CommID, SqlDbType.Int);
            pa.Add("UserCode", UserCode, 20);
            pa.Add("ChargeMode", ChargeMode, 20);
            pa.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            pa.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            pa.Add("StateDate", StateDate, SqlDbType.DateTime);
            pa.Add("EndDate", EndDate, SqlDbType.DateTime);
            pa.Add("FlagKeyAll", FlagKeyAll, 20);
            pa.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            pa.Add("PeriodType", PeriodType, SqlDbType.SmallInt);

            DataTable dt = DAccess.DataTable(pa);
            this.Dispose();
            return dt;
        }
    }
}

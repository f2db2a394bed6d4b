/*
 * Wraps a set of SQL Server stored procedures in methods of the partial class VelneRo. Read
 * methods return the DataTable the procedure produces, and write methods run the procedure through
 * DAccess.Excute and return nothing. Each wrapper except the paging method follows the same steps:
 * build a fresh DbParamters, set the procedure name and StoredProcedure type, list the parameter
 * names in ProcParamters, add each value, call DAccess, then call Dispose() on the instance. The
 * paging method instead hands a fixed view name and the caller's text to GetProcCutPages. None of
 * the methods checks its arguments before sending them, and the code imposes no order among the
 * calls.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using KernelDev;
using KernelDev.DataAccess;
using BusinessRule;

namespace BusinessRule
{
    public partial class VelneRo 
    {
        /// <summary>
        /// Runs Proc_Club_ConsumeListDailyFees_PrecAccountStats with nine inputs and returns its
        /// table. It is the only one of the eight DailyFees wrappers without PeriodType; the other
        /// seven send this same list with a trailing SmallInt PeriodType added.
        /// </summary>
        public DataTable Club_ConsumeListDailyFees_PrecAccountStats(int CommID, string UserCode, string ChargeMode, long CustTypeID, long ChargeTypeID,
          string StateDate, string EndDate, string FlagKeyAll, int BuildSNum)
        {
            // A new DbParamters is built on every call, so parameters from one call do not carry
            // into the next.
            DbParamters _dbParams = new DbParamters();
            _dbParams.CommandText = "Proc_Club_ConsumeListDailyFees_PrecAccountStats";
            // With CommandType set to StoredProcedure, CommandText holds a procedure name rather
            // than query text.
            _dbParams.CommandType = System.Data.CommandType.StoredProcedure;
            // The names here are in the same order as the Add calls below, which keeps the two
            // lists matching name for name; to add or remove a parameter, change both at the same
            // position.
            _dbParams.ProcParamters = "@CommID,@UserCode,@ChargeMode,@CustTypeID,@ChargeTypeID,@StateDate,@EndDate,@FlagKeyAll,@BuildSNum";
            _dbParams.Add("CommID", CommID, System.Data.SqlDbType.Int);
            // UserCode goes through the Add overload that takes a number (20) instead of an
            // SqlDbType, as FlagKeyAll does further down, while ChargeMode is added with no third
            // argument at all.
            _dbParams.Add("UserCode", UserCode, 20);
            _dbParams.Add("ChargeMode", ChargeMode);
            _dbParams.Add("CustTypeID", CustTypeID, System.Data.SqlDbType.BigInt);
            _dbParams.Add("ChargeTypeID", ChargeTypeID, System.Data.SqlDbType.BigInt);
            // StateDate and EndDate stay strings in C# but are tagged DateTime here, so the text a
            // caller passes has to be something that can be read as a date.
            _dbParams.Add("StateDate", StateDate, System.Data.SqlDbType.DateTime);
            _dbParams.Add("EndDate", EndDate, System.Data.SqlDbType.DateTime);
            _dbParams.Add("FlagKeyAll", FlagKeyAll, 20);
            _dbParams.Add("BuildSNum", BuildSNum, System.Data.SqlDbType.Int);
            // The table is held in a local so that Dispose() on this instance can be called before
            // the method returns it.
            DataTable result = DAccess.DataTable(_dbParams);
            Dispose();
            return result;
        }

        /// <summary>
        /// Same inputs as PrecAccountStats plus PeriodType, sent to the PrecPaidStat procedure.
        /// Only the procedure name separates this method from PrecPaidStats further down, whose
        /// inputs and types are identical.
        /// </summary>
        public DataTable Club_ConsumeListDailyFees_PrecPaidStat(int CommID, string UserCode, string ChargeMode, long CustTypeID, long ChargeTypeID,
          string StateDate, string EndDate, string FlagKeyAll, int BuildSNum, int PeriodType)
        {
            DbParamters _dbParams = new DbParamters();
            _dbParams.CommandText = "Proc_Club_ConsumeListDailyFees_PrecPaidStat";
            _dbParams.CommandType = System.Data.CommandType.StoredProcedure;
            _dbParams.ProcParamters = "@CommID,@UserCode,@ChargeMode,@CustTypeID,@ChargeTypeID,@StateDate,@EndDate,@FlagKeyAll,@BuildSNum,@PeriodType";
            _dbParams.Add("CommID", CommID, System.Data.SqlDbType.Int);
            _dbParams.Add("UserCode", UserCode, 20);
            _dbParams.Add("ChargeMode", ChargeMode);
            _dbParams.Add("CustTypeID", CustTypeID, System.Data.SqlDbType.BigInt);
            _dbParams.Add("ChargeTypeID", ChargeTypeID, System.Data.SqlDbType.BigInt);
            _dbParams.Add("StateDate", StateDate, System.Data.SqlDbType.DateTime);
            _dbParams.Add("EndDate", EndDate, System.Data.SqlDbType.DateTime);
            _dbParams.Add("FlagKeyAll", FlagKeyAll, 20);
            _dbParams.Add("BuildSNum", BuildSNum, System.Data.SqlDbType.Int);
            // PeriodType is an int in C# but is tagged SmallInt, whose range is -32768 to 32767,
            // so a caller's value has to fall inside that range.
            _dbParams.Add("PeriodType", PeriodType, System.Data.SqlDbType.SmallInt);
            DataTable result = DAccess.DataTable(_dbParams);
            Dispose();
            return result;
        }

        /// <summary>
        /// Counterpart of PrecPaidStat with identical inputs, types and order; only the procedure
        /// it runs, PrecRefundStat, is different.
        /// </summary>
        public DataTable Club_ConsumeListDailyFees_PrecRefundStat(int CommID, string UserCode, string ChargeMode, long CustTypeID, long ChargeTypeID,
          string StateDate, string EndDate, string FlagKeyAll, int BuildSNum, int PeriodType)
        {
            DbParamters _dbParams = new DbParamters();
            _dbParams.CommandText = "Proc_Club_ConsumeListDailyFees_PrecRefundStat";
            _dbParams.CommandType = System.Data.CommandType.StoredProcedure;
            _dbParams.ProcParamters = "@CommID,@UserCode,@ChargeMode,@CustTypeID,@ChargeTypeID,@StateDate,@EndDate,@FlagKeyAll,@BuildSNum,@PeriodType";
            _dbParams.Add("CommID", CommID, System.Data.SqlDbType.Int);
            _dbParams.Add("UserCode", UserCode, 20);
            _dbParams.Add("ChargeMode", ChargeMode);
            _dbParams.Add("CustTypeID", CustTypeID, System.Data.SqlDbType.BigInt);
            _dbParams.Add("ChargeTypeID", ChargeTypeID, System.Data.SqlDbType.BigInt);
            _dbParams.Add("StateDate", StateDate, System.Data.SqlDbType.DateTime);
            _dbParams.Add("EndDate", EndDate, System.Data.SqlDbType.DateTime);
            _dbParams.Add("FlagKeyAll", FlagKeyAll, 20);
            _dbParams.Add("BuildSNum", BuildSNum, System.Data.SqlDbType.Int);
            _dbParams.Add("PeriodType", PeriodType, System.Data.SqlDbType.SmallInt);
            DataTable result = DAccess.DataTable(_dbParams);
            Dispose();
            return result;
        }

        /// <summary>
        /// Runs the OffsetPreStat procedure with the ten shared DailyFees inputs. Its procedure
        /// name differs from OffsetPreStats below by one trailing letter, so check the name when
        /// copying or renaming a wrapper.
        /// </summary>
        public DataTable Club_ConsumeListDailyFees_OffsetPreStat(int CommID, string UserCode, string ChargeMode, long CustTypeID, long ChargeTypeID,
          string StateDate, string EndDate, string FlagKeyAll, int BuildSNum, int PeriodType)
        {
            DbParamters _dbParams = new DbParamters();
            _dbParams.CommandText = "Proc_Club_ConsumeListDailyFees_OffsetPreStat";
            _dbParams.CommandType = System.Data.CommandType.StoredProcedure;
            _dbParams.ProcParamters = "@CommID,@UserCode,@ChargeMode,@CustTypeID,@ChargeTypeID,@StateDate,@EndDate,@FlagKeyAll,@BuildSNum,@PeriodType";
            _dbParams.Add("CommID", CommID, System.Data.SqlDbType.Int);
            _dbParams.Add("UserCode", UserCode, 20);
            _dbParams.Add("ChargeMode", ChargeMode);
            _dbParams.Add("CustTypeID", CustTypeID, System.Data.SqlDbType.BigInt);
            _dbParams.Add("ChargeTypeID", ChargeTypeID, System.Data.SqlDbType.BigInt);
            _dbParams.Add("StateDate", StateDate, System.Data.SqlDbType.DateTime);
            _dbParams.Add("EndDate", EndDate, System.Data.SqlDbType.DateTime);
            _dbParams.Add("FlagKeyAll", FlagKeyAll, 20);
            _dbParams.Add("BuildSNum", BuildSNum, System.Data.SqlDbType.Int);
            _dbParams.Add("PeriodType", PeriodType, System.Data.SqlDbType.SmallInt);
            DataTable result = DAccess.DataTable(_dbParams);
            Dispose();
            return result;
        }


        /// <summary>
        /// Same ten inputs as OffsetPreStat, sent to the OffsetPreDelStat procedure; it pairs with
        /// OffsetPreDelStats the way the other singular and plural wrappers in this group pair.
        /// </summary>
        public DataTable Club_ConsumeListDailyFees_OffsetPreDelStat(int CommID, string UserCode, string ChargeMode, long CustTypeID, long ChargeTypeID,
          string StateDate, string EndDate, string FlagKeyAll, int BuildSNum, int PeriodType)
        {
            DbParamters _dbParams = new DbParamters();
            _dbParams.CommandText = "Proc_Club_ConsumeListDailyFees_OffsetPreDelStat";
            _dbParams.CommandType = System.Data.CommandType.StoredProcedure;
            _dbParams.ProcParamters = "@CommID,@UserCode,@ChargeMode,@CustTypeID,@ChargeTypeID,@StateDate,@EndDate,@FlagKeyAll,@BuildSNum,@PeriodType";
            _dbParams.Add("CommID", CommID, System.Data.SqlDbType.Int);
            _dbParams.Add("UserCode", UserCode, 20);
            _dbParams.Add("ChargeMode", ChargeMode);
            _dbParams.Add("CustTypeID", CustTypeID, System.Data.SqlDbType.BigInt);
            _dbParams.Add("ChargeTypeID", ChargeTypeID, System.Data.SqlDbType.BigInt);
            _dbParams.Add("StateDate", StateDate, System.Data.SqlDbType.DateTime);
            _dbParams.Add("EndDate", EndDate, System.Data.SqlDbType.DateTime);
            _dbParams.Add("FlagKeyAll", FlagKeyAll, 20);
            _dbParams.Add("BuildSNum", BuildSNum, System.Data.SqlDbType.Int);
            _dbParams.Add("PeriodType", PeriodType, System.Data.SqlDbType.SmallInt);
            DataTable result = DAccess.DataTable(_dbParams);
            Dispose();
            return result;
        }

        /// <summary>
        /// Plural twin of PrecPaidStat: the same ten inputs with the same types, differing only in
        /// running Proc_Club_ConsumeListDailyFees_PrecPaidStats.
        /// </summary>
        public DataTable Club_ConsumeListDailyFees_PrecPaidStats(int CommID, string UserCode, string ChargeMode, long CustTypeID, long ChargeTypeID,
          string StateDate, string EndDate, string FlagKeyAll, int BuildSNum, int PeriodType)
        {
            DbParamters _dbParams = new DbParamters();
            _dbParams.CommandText = "Proc_Club_ConsumeListDailyFees_PrecPaidStats";
            _dbParams.CommandType = System.Data.CommandType.StoredProcedure;
            _dbParams.ProcParamters = "@CommID,@UserCode,@ChargeMode,@CustTypeID,@ChargeTypeID,@StateDate,@EndDate,@FlagKeyAll,@BuildSNum,@PeriodType";
            _dbParams.Add("CommID", CommID, System.Data.SqlDbType.Int);
            _dbParams.Add("UserCode", UserCode, 20);
            _dbParams.Add("ChargeMode", ChargeMode);
            _dbParams.Add("CustTypeID", CustTypeID, System.Data.SqlDbType.BigInt);
            _dbParams.Add("ChargeTypeID", ChargeTypeID, System.Data.SqlDbType.BigInt);
            _dbParams.Add("StateDate", StateDate, System.Data.SqlDbType.DateTime);
            _dbParams.Add("EndDate", EndDate, System.Data.SqlDbType.DateTime);
            _dbParams.Add("FlagKeyAll", FlagKeyAll, 20);
            _dbParams.Add("BuildSNum", BuildSNum, System.Data.SqlDbType.Int);
            _dbParams.Add("PeriodType", PeriodType, System.Data.SqlDbType.SmallInt);
            DataTable result = DAccess.DataTable(_dbParams);
            Dispose();
            return result;
        }

        /// <summary>
        /// Plural twin of OffsetPreStat, sending the same ten inputs to
        /// Proc_Club_ConsumeListDailyFees_OffsetPreStats and returning its table.
        /// </summary>
        public DataTable Club_ConsumeListDailyFees_OffsetPreStats(int CommID, string UserCode, string ChargeMode, long CustTypeID, long ChargeTypeID,
          string StateDate, string EndDate, string FlagKeyAll, int BuildSNum, int PeriodType)
        {
            DbParamters _dbParams = new DbParamters();
            _dbParams.CommandText = "Proc_Club_ConsumeListDailyFees_OffsetPreStats";
            _dbParams.CommandType = System.Data.CommandType.StoredProcedure;
            _dbParams.ProcParamters = "@CommID,@UserCode,@ChargeMode,@CustTypeID,@ChargeTypeID,@StateDate,@EndDate,@FlagKeyAll,@BuildSNum,@PeriodType";
            _dbParams.Add("CommID", CommID, System.Data.SqlDbType.Int);
            _dbParams.Add("UserCode", UserCode, 20);
            _dbParams.Add("ChargeMode", ChargeMode);
            _dbParams.Add("CustTypeID", CustTypeID, System.Data.SqlDbType.BigInt);
            _dbParams.Add("ChargeTypeID", ChargeTypeID, System.Data.SqlDbType.BigInt);
            _dbParams.Add("StateDate", StateDate, System.Data.SqlDbType.DateTime);
            _dbParams.Add("EndDate", EndDate, System.Data.SqlDbType.DateTime);
            _dbParams.Add("FlagKeyAll", FlagKeyAll, 20);
            _dbParams.Add("BuildSNum", BuildSNum, System.Data.SqlDbType.Int);
            _dbParams.Add("PeriodType", PeriodType, System.Data.SqlDbType.SmallInt);
            DataTable result = DAccess.DataTable(_dbParams);
            Dispose();
            return result;
        }

        /// <summary>
        /// Plural twin of OffsetPreDelStat, sending the same ten inputs to
        /// Proc_Club_ConsumeListDailyFees_OffsetPreDelStats and returning its table.
        /// </summary>
        public DataTable Club_ConsumeListDailyFees_OffsetPreDelStats(int CommID, string UserCode, string ChargeMode, long CustTypeID, long ChargeTypeID,
          string StateDate, string EndDate, string FlagKeyAll, int BuildSNum, int PeriodType)
        {
            DbParamters _dbParams = new DbParamters();
            _dbParams.CommandText = "Proc_Club_ConsumeListDailyFees_OffsetPreDelStats";
            _dbParams.CommandType = System.Data.CommandType.StoredProcedure;
            _dbParams.ProcParamters = "@CommID,@UserCode,@ChargeMode,@CustTypeID,@ChargeTypeID,@StateDate,@EndDate,@FlagKeyAll,@BuildSNum,@PeriodType";
            _dbParams.Add("CommID", CommID, System.Data.SqlDbType.Int);
            _dbParams.Add("UserCode", UserCode, 20);
            _dbParams.Add("ChargeMode", ChargeMode);
            _dbParams.Add("CustTypeID", CustTypeID, System.Data.SqlDbType.BigInt);
            _dbParams.Add("ChargeTypeID", ChargeTypeID, System.Data.SqlDbType.BigInt);
            _dbParams.Add("StateDate", StateDate, System.Data.SqlDbType.DateTime);
            _dbParams.Add("EndDate", EndDate, System.Data.SqlDbType.DateTime);
            _dbParams.Add("FlagKeyAll", FlagKeyAll, 20);
            _dbParams.Add("BuildSNum", BuildSNum, System.Data.SqlDbType.Int);
            _dbParams.Add("PeriodType", PeriodType, System.Data.SqlDbType.SmallInt);
            DataTable result = DAccess.DataTable(_dbParams);
            Dispose();
            return result;
        }

        /// <summary>
        /// Passes one caller-built string as the only procedure input and returns the resulting
        /// table. The procedure run is Proc_Club_ConsumeListCardStatist_Filter, whose name lacks
        /// the Base part of this method's name.
        /// </summary>
        public DataTable Club_ConsumeListCardStatist_Base_Filter(string SQLEx)
        {
            DbParamters _dbParams = new DbParamters();
            _dbParams.CommandText = "Proc_Club_ConsumeListCardStatist_Filter";
            _dbParams.CommandType = System.Data.CommandType.StoredProcedure;
            _dbParams.ProcParamters = "@SQLEx";
            // SQLEx goes through the number overload with 1000, the largest number given to any
            // parameter in this class; its content is sent as the caller built it.
            _dbParams.Add("SQLEx", SQLEx, 1000);
            DataTable result = DAccess.DataTable(_dbParams);
            Dispose();
            return result;
        }
        /// <summary>
        /// Returns one page of rows from view_Club_ConsumeListCardStatist_Filter through
        /// GetProcCutPages, with the caller's SQLEx text appended to the query string, and hands
        /// back the paging totals through the two out parameters.
        /// </summary>
        public DataTable Club_ConsumeListCardStatist_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable result = null;
            // All of these arguments are fixed, so every call reads the same view with the same
            // columns, key and sort settings; only SQLEx, PageNo and PageSize vary between calls.
            string TableName = "view_Club_ConsumeListCardStatist_Filter";
            string FieldColumns = "*";
            string Id = "DailyID";
            int Types = 0;
            string StringQuery = "";
            string shortName = "DailyID";
            int ShortType = 0;
            // StringQuery is overwritten with a single space before SQLEx is appended, so the text
            // always starts with a space. SQLEx "X" becomes " X", and a null SQLEx gives just " ",
            // because string concatenation treats null as empty.
            StringQuery = " ";
            StringQuery += SQLEx;
            // Counts is passed first and pageCount second, the reverse of this method's own out
            // order, and PageSize comes before PageNo; the arguments follow GetProcCutPages'
            // order, not this signature's. Unlike the other wrappers, no Dispose() call follows.
            result = GetProcCutPages(out Counts, out pageCount, TableName, FieldColumns, PageSize, PageNo, Id, Types, StringQuery, shortName, ShortType);
            return result;
        }
        /// <summary>
        /// Runs the DeleteMain procedure for one CommID and SearchUserCode through DAccess.Excute.
        /// It returns nothing, so the caller gets no row count or result from this method.
        /// </summary>
        public void Club_ConsumeListCardStatist_DeleteMain(int CommID, string SearchUserCode)
        {
            DbParamters _dbParams = new DbParamters();
            _dbParams.CommandText = "Proc_Club_ConsumeListCardStatist_DeleteMain";
            _dbParams.CommandType = System.Data.CommandType.StoredProcedure;
            _dbParams.ProcParamters = "@CommID,@SearchUserCode";
            _dbParams.Add("CommID", CommID, System.Data.SqlDbType.Int);
            _dbParams.Add("SearchUserCode", SearchUserCode, 20);
            DAccess.Excute(_dbParams);
            Dispose();
        }

        /// <summary>
        /// Sends one full set of 17 values to the InsUpdate procedure in a single call: CommID, the
        /// date range, CostID, ChargeMode, UserCode, DailyType and ten decimal amounts. Nothing is
        /// returned. InsUpdateOne below sends a single named amount instead.
        /// </summary>
        public void Club_ConsumeListCardStatist_InsUpdate(int CommID, string StartDate, string EndDate, long CostID, decimal ChargeAmount, decimal OffsetPrecAmount, decimal RefundAmount, string ChargeMode, string UserCode, int DailyType, decimal BeforePrecAmount, decimal CurrPrecAmount, decimal RefundPrecAmount, decimal AfterPrecAmount, decimal PerSurplusAmount, decimal ExpenseAmount, decimal OffsetPrecDelAmount)
        {
            DbParamters _dbParams = new DbParamters();
            _dbParams.CommandText = "Proc_Club_ConsumeListCardStatist_InsUpdate";
            _dbParams.CommandType = System.Data.CommandType.StoredProcedure;
            // The seventeen names run in the same order as the Add calls, with ChargeMode,
            // UserCode and DailyType sitting between the amounts. A new field has to go at the
            // same position in this string and in the Add sequence.
            _dbParams.ProcParamters = "@CommID,@StartDate,@EndDate,@CostID,@ChargeAmount,@OffsetPrecAmount,@RefundAmount,@ChargeMode,@UserCode,@DailyType,@BeforePrecAmount,@CurrPrecAmount,@RefundPrecAmount,@AfterPrecAmount,@PerSurplusAmount,@ExpenseAmount,@OffsetPrecDelAmount";
            _dbParams.Add("CommID", CommID, System.Data.SqlDbType.Int);
            // The two dates are strings tagged DateTime, as in the read methods, so each must be
            // text that can be read as a date.
            _dbParams.Add("StartDate", StartDate, System.Data.SqlDbType.DateTime);
            _dbParams.Add("EndDate", EndDate, System.Data.SqlDbType.DateTime);
            _dbParams.Add("CostID", CostID, System.Data.SqlDbType.BigInt);
            // Each amount is tagged Decimal, with no precision or scale given at this point.
            _dbParams.Add("ChargeAmount", ChargeAmount, System.Data.SqlDbType.Decimal);
            _dbParams.Add("OffsetPrecAmount", OffsetPrecAmount, System.Data.SqlDbType.Decimal);
            _dbParams.Add("RefundAmount", RefundAmount, System.Data.SqlDbType.Decimal);
            _dbParams.Add("ChargeMode", ChargeMode);
            // This user value is named UserCode, whereas DeleteMain, InsUpdateOne and UpdateDaily
            // send SearchUserCode; all of them use the number overload with 20.
            _dbParams.Add("UserCode", UserCode, 20);
            _dbParams.Add("DailyType", DailyType, System.Data.SqlDbType.Int);
            _dbParams.Add("BeforePrecAmount", BeforePrecAmount, System.Data.SqlDbType.Decimal);
            _dbParams.Add("CurrPrecAmount", CurrPrecAmount, System.Data.SqlDbType.Decimal);
            _dbParams.Add("RefundPrecAmount", RefundPrecAmount, System.Data.SqlDbType.Decimal);
            _dbParams.Add("AfterPrecAmount", AfterPrecAmount, System.Data.SqlDbType.Decimal);
            _dbParams.Add("PerSurplusAmount", PerSurplusAmount, System.Data.SqlDbType.Decimal);
            _dbParams.Add("ExpenseAmount", ExpenseAmount, System.Data.SqlDbType.Decimal);
            _dbParams.Add("OffsetPrecDelAmount", OffsetPrecDelAmount, System.Data.SqlDbType.Decimal);
            DAccess.Excute(_dbParams);
            Dispose();
        }
        /// <summary>
        /// Sends one amount together with a field name, instead of the ten amounts InsUpdate takes.
        /// The same CommID, date range, CostID, ChargeMode and DailyType values go with it, and
        /// nothing is returned.
        /// </summary>
        public void  Club_ConsumeListCardStatist_InsUpdateOne(int CommID, string StartDate, string EndDate, long CostID, string ChargeMode, string SearchUserCode, int DailyType, string FieldName, decimal Amount)
        {
            DbParamters _dbParams = new DbParamters();
            _dbParams.CommandText = "Proc_Club_ConsumeListCardStatist_InsUpdateOne";
            _dbParams.CommandType = System.Data.CommandType.StoredProcedure;
            _dbParams.ProcParamters = "@CommID,@StartDate,@EndDate,@CostID,@ChargeMode,@SearchUserCode,@DailyType,@FieldName,@Amount";
            _dbParams.Add("CommID", CommID, System.Data.SqlDbType.Int);
            _dbParams.Add("StartDate", StartDate, System.Data.SqlDbType.DateTime);
            _dbParams.Add("EndDate", EndDate, System.Data.SqlDbType.DateTime);
            _dbParams.Add("CostID", CostID, System.Data.SqlDbType.BigInt);
            _dbParams.Add("ChargeMode", ChargeMode);
            _dbParams.Add("SearchUserCode", SearchUserCode, 20);
            _dbParams.Add("DailyType", DailyType, System.Data.SqlDbType.Int);
            // FieldName goes through the number overload with 50 and Amount is tagged Decimal. The
            // field the amount belongs to is carried as data, not chosen in this method.
            _dbParams.Add("FieldName", FieldName, 50);
            _dbParams.Add("Amount", Amount, System.Data.SqlDbType.Decimal);            
            DAccess.Excute(_dbParams);
            Dispose();
        }        
        /// <summary>
        /// Runs the UpdateDaily procedure for one CommID, SearchUserCode and date range through
        /// DAccess.Excute, returning nothing.
        /// </summary>
        public void Club_ConsumeListCardStatist_UpdateDaily(int CommID, string SearchUserCode, string StartDate, string EndDate)
        {
            DbParamters _dbParams = new DbParamters();
            _dbParams.CommandText = "Proc_Club_ConsumeListCardStatist_UpdateDaily";
            _dbParams.CommandType = System.Data.CommandType.StoredProcedure;
            _dbParams.ProcParamters = "@CommID,@SearchUserCode,@StartDate,@EndDate";
            _dbParams.Add("CommID", CommID, System.Data.SqlDbType.Int);
            _dbParams.Add("SearchUserCode", SearchUserCode, 20);
            _dbParams.Add("StartDate", StartDate, System.Data.SqlDbType.DateTime);
            _dbParams.Add("EndDate", EndDate, System.Data.SqlDbType.DateTime);
            DAccess.Excute(_dbParams);
            Dispose();
        }
        /// <summary>
        /// Returns the table from the PaidFilter procedure for one CommID, UserCode, date range,
        /// CardMerchTypeCode and FlagKeyAll. This set of six inputs is shared with
        /// FeesRefundCardFilter and MemberCardBalanceFilter.
        /// </summary>
        public DataTable Club_ConsumeListCardStatist_PaidFilter(int CommID, string UserCode, string StartDate, string EndDate, string CardMerchTypeCode, string FlagKeyAll)
        {
            DbParamters _dbParams = new DbParamters();
            _dbParams.CommandText = "Proc_Club_ConsumeListCardStatist_PaidFilter";
            _dbParams.CommandType = System.Data.CommandType.StoredProcedure;
            _dbParams.ProcParamters = "@CommID,@UserCode,@ChargeMode,@StartDate,@EndDate,@CardMerchTypeCode,@FlagKeyAll";
            _dbParams.Add("CommID", CommID, System.Data.SqlDbType.Int);
            _dbParams.Add("UserCode", UserCode, 20);
            _dbParams.Add("StartDate", StartDate, System.Data.SqlDbType.DateTime);
            _dbParams.Add("EndDate", EndDate, System.Data.SqlDbType.DateTime);
            // CardMerchTypeCode goes through the number overload with 30, a number used only for
            // this parameter in the class.
            _dbParams.Add("CardMerchTypeCode", CardMerchTypeCode, 30);
            _dbParams.Add("FlagKeyAll", FlagKeyAll, 20);
            DataTable result = DAccess.DataTable(_dbParams);
            Dispose();
            return result;
        }
        /// <summary>
        /// Same six inputs and types as PaidFilter, sent to the FeesRefundCardFilter procedure; its
        /// result is returned unchanged.
        /// </summary>
        public DataTable Club_ConsumeListCardStatist_FeesRefundCardFilter(int CommID, string UserCode, string StartDate, string EndDate, string CardMerchTypeCode, string FlagKeyAll)
        {

            DbParamters _dbParams = new DbParamters();
            _dbParams.CommandText = "Proc_Club_ConsumeListCardStatist_FeesRefundCardFilter";
            _dbParams.CommandType = System.Data.CommandType.StoredProcedure;
            _dbParams.ProcParamters = "@CommID,@UserCode,@ChargeMode,@StartDate,@EndDate,@CardMerchTypeCode,@FlagKeyAll";
            _dbParams.Add("CommID", CommID, System.Data.SqlDbType.Int);
            _dbParams.Add("UserCode", UserCode, 20);
            _dbParams.Add("StartDate", StartDate, System.Data.SqlDbType.DateTime);
            _dbParams.Add("EndDate", EndDate, System.Data.SqlDbType.DateTime);
            _dbParams.Add("CardMerchTypeCode", CardMerchTypeCode, 30);
            _dbParams.Add("FlagKeyAll", FlagKeyAll, 20);
            DataTable result = DAccess.DataTable(_dbParams);
            Dispose();
            return result;
        }
        /// <summary>
        /// Takes five inputs, leaving out the CardMerchTypeCode that the card filters send, and
        /// returns the ModeDetailFilter procedure's table.
        /// </summary>
        public DataTable Club_ConsumeListCardStatist_ModeDetailFilter(int CommID, string UserCode, string StartDate, string EndDate, string FlagKeyAll)
        {

            DbParamters _dbParams = new DbParamters();
            _dbParams.CommandText = "Proc_Club_ConsumeListCardStatist_ModeDetailFilter";
            _dbParams.CommandType = System.Data.CommandType.StoredProcedure;
            _dbParams.ProcParamters = "@CommID,@UserCode,@StartDate,@EndDate,@FlagKeyAll";
            _dbParams.Add("CommID", CommID, System.Data.SqlDbType.Int);
            _dbParams.Add("UserCode", UserCode, 20);
            _dbParams.Add("StartDate", StartDate, System.Data.SqlDbType.DateTime);
            _dbParams.Add("EndDate", EndDate, System.Data.SqlDbType.DateTime);
            _dbParams.Add("FlagKeyAll", FlagKeyAll, 20);
            DataTable result = DAccess.DataTable(_dbParams);
            Dispose();
            return result;
        }
        /// <summary>
        /// Same six inputs as PaidFilter, sent to the MemberCardBalanceFilter procedure; the
        /// Recharge, Consumer and Refund variants below add PeriodType to this list.
        /// </summary>
        public DataTable Club_ConsumeListCardStatist_MemberCardBalanceFilter(int CommID, string UserCode, string StartDate, string EndDate, string CardMerchTypeCode, string FlagKeyAll)
        {
            DbParamters _dbParams = new DbParamters();
            _dbParams.CommandText = "Proc_Club_ConsumeListCardStatist_MemberCardBalanceFilter";
            _dbParams.CommandType = System.Data.CommandType.StoredProcedure;
            _dbParams.ProcParamters = "@CommID,@UserCode,@ChargeMode,@StartDate,@EndDate,@CardMerchTypeCode,@FlagKeyAll";
            _dbParams.Add("CommID", CommID, System.Data.SqlDbType.Int);
            _dbParams.Add("UserCode", UserCode, 20);
            _dbParams.Add("StartDate", StartDate, System.Data.SqlDbType.DateTime);
            _dbParams.Add("EndDate", EndDate, System.Data.SqlDbType.DateTime);
            _dbParams.Add("CardMerchTypeCode", CardMerchTypeCode, 30);
            _dbParams.Add("FlagKeyAll", FlagKeyAll, 20);
            DataTable result = DAccess.DataTable(_dbParams);
            Dispose();
            return result;
        }
        /// <summary>
        /// Adds PeriodType, tagged SmallInt, to the six MemberCardBalanceFilter inputs and returns
        /// the Recharge procedure's table. The Consumer and Refund variants below take the same
        /// seven inputs.
        /// </summary>
        public DataTable Club_ConsumeListCardStatist_MemberCardBalanceRechargeFilter(int CommID, string UserCode, string StartDate, string EndDate, string CardMerchTypeCode, string FlagKeyAll,int PeriodType)
        {
            DbParamters _dbParams = new DbParamters();
            _dbParams.CommandText = "Proc_Club_ConsumeListCardStatist_MemberCardBalanceRechargeFilter";
            _dbParams.CommandType = System.Data.CommandType.StoredProcedure;
            _dbParams.ProcParamters = "@CommID,@UserCode,@ChargeMode,@StartDate,@EndDate,@CardMerchTypeCode,@FlagKeyAll,@PeriodType";
            _dbParams.Add("CommID", CommID, System.Data.SqlDbType.Int);
            _dbParams.Add("UserCode", UserCode, 20);
            _dbParams.Add("StartDate", StartDate, System.Data.SqlDbType.DateTime);
            _dbParams.Add("EndDate", EndDate, System.Data.SqlDbType.DateTime);
            _dbParams.Add("CardMerchTypeCode", CardMerchTypeCode, 30);
            _dbParams.Add("FlagKeyAll", FlagKeyAll, 20);
            _dbParams.Add("PeriodType", PeriodType, System.Data.SqlDbType.SmallInt);
            DataTable result = DAccess.DataTable(_dbParams);
            Dispose();
            return result;
        }
        /// <summary>
        /// Same seven inputs as the Recharge variant, including the SmallInt PeriodType, sent to
        /// the MemberCardBalanceConsumerFilter procedure.
        /// </summary>
        public DataTable Club_ConsumeListCardStatist_MemberCardBalanceConsumerFilter(int CommID, string UserCode, string StartDate, string EndDate, string CardMerchTypeCode, string FlagKeyAll, int PeriodType)
        {
            DbParamters _dbParams = new DbParamters();
            _dbParams.CommandText = "Proc_Club_ConsumeListCardStatist_MemberCardBalanceConsumerFilter";
            _dbParams.CommandType = System.Data.CommandType.StoredProcedure;
            _dbParams.ProcParamters = "@CommID,@UserCode,@ChargeMode,@StartDate,@EndDate,@CardMerchTypeCode,@FlagKeyAll,@PeriodType";
            _dbParams.Add("CommID", CommID, System.Data.SqlDbType.Int);
            _dbParams.Add("UserCode", UserCode, 20);
            _dbParams.Add("StartDate", StartDate, System.Data.SqlDbType.DateTime);
            _dbParams.Add("EndDate", EndDate, System.Data.SqlDbType.DateTime);
            _dbParams.Add("CardMerchTypeCode", CardMerchTypeCode, 30);
            _dbParams.Add("FlagKeyAll", FlagKeyAll, 20);
            _dbParams.Add("PeriodType", PeriodType, System.Data.SqlDbType.SmallInt);
            DataTable result = DAccess.DataTable(_dbParams);
            Dispose();
            return result;
        }
        /// <summary>
        /// Same seven inputs as the Recharge and Consumer variants, sent to the
        /// MemberCardBalanceRefundFilter procedure; its table is returned unchanged.
        /// </summary>
        public DataTable Club_ConsumeListCardStatist_MemberCardBalanceRefundFilter(int CommID, string UserCode, string StartDate, string EndDate, string CardMerchTypeCode, string FlagKeyAll,int PeriodType)
        {
           
            DbParamters _dbParams = new DbParamters();
            _dbParams.CommandText = "Proc_Club_ConsumeListCardStatist_MemberCardBalanceRefundFilter";
            _dbParams.CommandType = System.Data.CommandType.StoredProcedure;
            _dbParams.ProcParamters = "@CommID,@UserCode,@ChargeMode,@StartDate,@EndDate,@CardMerchTypeCode,@FlagKeyAll,@PeriodType";
            _dbParams.Add("CommID", CommID, System.Data.SqlDbType.Int);
            _dbParams.Add("UserCode", UserCode, 20);
            _dbParams.Add("StartDate", StartDate, System.Data.SqlDbType.DateTime);
            _dbParams.Add("EndDate", EndDate, System.Data.SqlDbType.DateTime);
            _dbParams.Add("CardMerchTypeCode", CardMerchTypeCode, 30);
            _dbParams.Add("FlagKeyAll", FlagKeyAll, 20);
            _dbParams.Add("PeriodType", PeriodType, System.Data.SqlDbType.SmallInt);
            DataTable result = DAccess.DataTable(_dbParams);
            Dispose();
            return result;
        }
        /// <summary>
        /// Same five inputs as ModeDetailFilter, without CardMerchTypeCode or PeriodType, sent to
        /// the ModeMemberCardRechargeFilter procedure.
        /// </summary>
        public DataTable Club_ConsumeListCardStatist_ModeMemberCardRechargeFilter(int CommID, string UserCode, string StartDate, string EndDate, string FlagKeyAll)
        {
            DbParamters _dbParams = new DbParamters();
            _dbParams.CommandText = "Proc_Club_ConsumeListCardStatist_ModeMemberCardRechargeFilter";
            _dbParams.CommandType = System.Data.CommandType.StoredProcedure;
            _dbParams.ProcParamters = "@CommID,@UserCode,@StartDate,@EndDate,@FlagKeyAll";
            _dbParams.Add("CommID", CommID, System.Data.SqlDbType.Int);
            _dbParams.Add("UserCode", UserCode, 20);
            _dbParams.Add("StartDate", StartDate, System.Data.SqlDbType.DateTime);
            _dbParams.Add("EndDate", EndDate, System.Data.SqlDbType.DateTime);
            _dbParams.Add("FlagKeyAll", FlagKeyAll, 20);
            DataTable result = DAccess.DataTable(_dbParams);
            Dispose();
            return result;

        }
        /// <summary>
        /// Same five inputs as ModeMemberCardRechargeFilter, sent to the matching Refund procedure,
        /// whose table is returned.
        /// </summary>
        public DataTable Club_ConsumeListCardStatist_ModeMemberCardRefundFilter(int CommID, string UserCode, string StartDate, string EndDate, string FlagKeyAll)
        {
            DbParamters _dbParams = new DbParamters();
            _dbParams.CommandText = "Proc_Club_ConsumeListCardStatist_ModeMemberCardRefundFilter";
            _dbParams.CommandType = System.Data.CommandType.StoredProcedure;
            _dbParams.ProcParamters = "@CommID,@UserCode,@StartDate,@EndDate,@FlagKeyAll";
            _dbParams.Add("CommID", CommID, System.Data.SqlDbType.Int);
            _dbParams.Add("UserCode", UserCode, 20);
            _dbParams.Add("StartDate", StartDate, System.Data.SqlDbType.DateTime);
            _dbParams.Add("EndDate", EndDate, System.Data.SqlDbType.DateTime);
            _dbParams.Add("FlagKeyAll", FlagKeyAll, 20);
            DataTable result = DAccess.DataTable(_dbParams);
            Dispose();
            return result;
        }

        /// <summary>
        /// Works like Club_ConsumeListCardStatist_Base_Filter, passing the caller's SQLEx string
        /// with 1000 to the Sale filter procedure and returning its table.
        /// </summary>
        public DataTable Club_ConsumeListSale_Filter(string SQLEx)
        {
            DbParamters _dbParams = new DbParamters();
            _dbParams.CommandText = "Proc_Club_ConsumeListSale_Filter";
            _dbParams.CommandType = System.Data.CommandType.StoredProcedure;
            _dbParams.ProcParamters = "@SQLEx";
            _dbParams.Add("SQLEx", SQLEx, 1000);
            DataTable result = DAccess.DataTable(_dbParams);
            Dispose();
            return result;
        }
        /// <summary>
        /// Same two inputs as Club_ConsumeListCardStatist_DeleteMain, run against the Sale
        /// procedure through DAccess.Excute, with nothing returned.
        /// </summary>
        public void Club_ConsumeListSale_DeleteMain(int CommID, string SearchUserCode)
        {
            DbParamters _dbParams = new DbParamters();
            _dbParams.CommandText = "Proc_Club_ConsumeListSale_DeleteMain";
            _dbParams.CommandType = System.Data.CommandType.StoredProcedure;
            _dbParams.ProcParamters = "@CommID,@SearchUserCode";
            _dbParams.Add("CommID", CommID, System.Data.SqlDbType.Int);
            _dbParams.Add("SearchUserCode", SearchUserCode, 20);
            DAccess.Excute(_dbParams);
            Dispose();
        }


    }

}

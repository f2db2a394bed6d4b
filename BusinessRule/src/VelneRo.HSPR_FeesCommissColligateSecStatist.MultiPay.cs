/*
 * Wraps a family of commission-statistics stored procedures behind plain C# methods on the partial
 * VelneRo class. Six query methods send one identical set of nineteen filter values and return the
 * DataTable that DAccess.DataTable yields; they differ only in the procedure they name. Three
 * write methods send a wider set of twenty-eight values through DAccess.Excute and return nothing.
 * A filter method hands one condition string to a procedure, and a paging method passes a view
 * name, key column and condition to GetProcCutPages. Every method except the paging one calls
 * this.Dispose() once its database call has returned.
 */
using System;
using KernelDev.DataAccess;
using DBComTables;
using System.Data.SqlClient;
using System.Data;

namespace BusinessRule
{
	public partial class VelneRo
	{

		#region TWFee 收费类
		

        #region (HSPR_FeesCommissColligateSecStatist)佣金统计

        /// <summary>
        /// (HSPR_FeesCommissColligateSecStatist)佣金统计
        /// 实现类似于合并费用管理Proc_HSPR_FeesCommissColligateSecStatist 合并费用实现
        /// </summary>
        /// <returns>费用科目表</returns>
        public DataTable HSPR_FeesCommissColligateSecStatist_MultiPayOffsetPreStat(int CommID, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, string RegionSNums, long CustTypeID, long ChargeTypeID, int RoomState, long CustID, long RoomID, string BuildSNums, string CarparkIDs, int ListType, int FeesDateType, string PeriodType, string OptUserCode, string OptCode, int IsHis)
        {
            // A fresh DbParamters is built on each call, so no values carry over between calls.
            // The command text, command type, name list and Add calls below together describe a
            // single stored procedure call.
            DbParamters SqlPar = new DbParamters();
            // The procedure name is what separates this method from the other five query methods
            // in this region. They all send the same nineteen parameters in the same order.
            SqlPar.CommandText = "Proc_HSPR_FeesCommissColligateSecStatist_MultiPayOffsetPreStat";
            SqlPar.CommandType = CommandType.StoredProcedure;
            // ProcParamters is one comma-separated string of the nineteen names, each with an @
            // prefix. The Add calls below use the same names without the @, so adding or removing
            // a parameter means editing both places by name.
            SqlPar.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@RegionSNums,@CustTypeID,@ChargeTypeID,@RoomState,@CustID,@RoomID,@BuildSNums,@CarparkIDs,@ListType,@FeesDateType,@PeriodType,@OptUserCode,@OptCode,@IsHis";
            // CommID is declared Int, the same width as the C# int passed in, so any caller value
            // fits.
            SqlPar.Add("CommID", CommID, System.Data.SqlDbType.Int);
            // The four date bounds arrive as strings but are declared DateTime, so each must be
            // text that converts to a date when the command runs. FeeDueDate1 and FeeDueDate2 form
            // one pair and ChargeDate1 and ChargeDate2 the other.
            SqlPar.Add("FeeDueDate1", FeeDueDate1, System.Data.SqlDbType.DateTime);
            SqlPar.Add("FeeDueDate2", FeeDueDate2, System.Data.SqlDbType.DateTime);
            SqlPar.Add("ChargeDate1", ChargeDate1, System.Data.SqlDbType.DateTime);
            SqlPar.Add("ChargeDate2", ChargeDate2, System.Data.SqlDbType.DateTime);
            // RegionSNums, BuildSNums and CarparkIDs use the Add overload that takes a number in
            // place of a SqlDbType, here 2000. A list such as "3,7,12" travels as one string, and
            // nothing in this method splits or checks it.
            SqlPar.Add("RegionSNums", RegionSNums, 2000);
            // CustTypeID, ChargeTypeID, CustID and RoomID are C# long values declared BigInt, the
            // matching 64-bit SQL type, so none is narrowed on the way.
            SqlPar.Add("CustTypeID", CustTypeID, System.Data.SqlDbType.BigInt);
            SqlPar.Add("ChargeTypeID", ChargeTypeID, System.Data.SqlDbType.BigInt);
            // RoomState is declared Int in all six query methods, matching the int the caller
            // passes.
            SqlPar.Add("RoomState", RoomState, System.Data.SqlDbType.Int);
            SqlPar.Add("CustID", CustID, System.Data.SqlDbType.BigInt);
            SqlPar.Add("RoomID", RoomID, System.Data.SqlDbType.BigInt);
            SqlPar.Add("BuildSNums", BuildSNums, 2000);
            SqlPar.Add("CarparkIDs", CarparkIDs, 2000);
            // ListType and FeesDateType arrive as int but are declared SmallInt, so only values
            // from -32768 to 32767 fit that type.
            SqlPar.Add("ListType", ListType, System.Data.SqlDbType.SmallInt);
            SqlPar.Add("FeesDateType", FeesDateType, System.Data.SqlDbType.SmallInt);
            // PeriodType and OptUserCode use the numeric overload with 20, as the other text
            // parameters do with their own numbers.
            SqlPar.Add("PeriodType", PeriodType, 20);
            SqlPar.Add("OptUserCode", OptUserCode, 20);
            // OptCode is a string declared UniqueIdentifier, so it must hold GUID text in the
            // usual 8-4-4-4-12 hexadecimal form for the command to run.
            SqlPar.Add("OptCode", OptCode, System.Data.SqlDbType.UniqueIdentifier);
            SqlPar.Add("IsHis", IsHis, System.Data.SqlDbType.SmallInt);
            // DAccess.DataTable runs the procedure, and its table is what this method returns
            // unchanged. The columns and rows are set by the procedure, not by anything in this
            // class.
            DataTable dt = DAccess.DataTable(SqlPar);
            // Dispose runs after the query returns and before the table is handed back. There is
            // no try/finally here, so an exception thrown from DAccess leaves this line unreached.
            this.Dispose();
            // The table is returned as DAccess produced it, after this object's Dispose has
            // already run.
            return dt;
        }

        /// <summary>
        /// (HSPR_FeesCommissColligateSecStatist)佣金统计
        /// 实现类似于合并费用管理Proc_HSPR_FeesCommissColligateSecStatist 合并费用实现
        /// </summary>
        /// <returns>费用科目表</returns>
        public DataTable HSPR_FeesCommissColligateSecStatist_MultiPayOffsetPreDelStat(int CommID, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, string RegionSNums, long CustTypeID, long ChargeTypeID, int RoomState, long CustID, long RoomID, string BuildSNums, string CarparkIDs, int ListType, int FeesDateType, string PeriodType, string OptUserCode, string OptCode, int IsHis)
        {
            // Built exactly like the OffsetPreStat query above, with the same nineteen names,
            // types and numbers.
            DbParamters SqlPar = new DbParamters();
            // Only this procedure name differs from the first query method. Its last word,
            // PreDelStat, must be kept exact because the name is the sole thing that selects the
            // procedure.
            SqlPar.CommandText = "Proc_HSPR_FeesCommissColligateSecStatist_MultiPayOffsetPreDelStat";
            SqlPar.CommandType = CommandType.StoredProcedure;
            // The name list is identical to the other five query methods, so any change to one
            // signature has to be repeated in all six by hand.
            SqlPar.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@RegionSNums,@CustTypeID,@ChargeTypeID,@RoomState,@CustID,@RoomID,@BuildSNums,@CarparkIDs,@ListType,@FeesDateType,@PeriodType,@OptUserCode,@OptCode,@IsHis";
            SqlPar.Add("CommID", CommID, System.Data.SqlDbType.Int);
            // The date strings again go in as DateTime, so an empty or non-date string reaches the
            // data layer as text that cannot convert.
            SqlPar.Add("FeeDueDate1", FeeDueDate1, System.Data.SqlDbType.DateTime);
            SqlPar.Add("FeeDueDate2", FeeDueDate2, System.Data.SqlDbType.DateTime);
            SqlPar.Add("ChargeDate1", ChargeDate1, System.Data.SqlDbType.DateTime);
            SqlPar.Add("ChargeDate2", ChargeDate2, System.Data.SqlDbType.DateTime);
            // The same three comma-separated ID lists follow, each with 2000 as its number.
            SqlPar.Add("RegionSNums", RegionSNums, 2000);
            SqlPar.Add("CustTypeID", CustTypeID, System.Data.SqlDbType.BigInt);
            SqlPar.Add("ChargeTypeID", ChargeTypeID, System.Data.SqlDbType.BigInt);
            SqlPar.Add("RoomState", RoomState, System.Data.SqlDbType.Int);
            SqlPar.Add("CustID", CustID, System.Data.SqlDbType.BigInt);
            SqlPar.Add("RoomID", RoomID, System.Data.SqlDbType.BigInt);
            SqlPar.Add("BuildSNums", BuildSNums, 2000);
            SqlPar.Add("CarparkIDs", CarparkIDs, 2000);
            SqlPar.Add("ListType", ListType, System.Data.SqlDbType.SmallInt);
            SqlPar.Add("FeesDateType", FeesDateType, System.Data.SqlDbType.SmallInt);
            SqlPar.Add("PeriodType", PeriodType, 20);
            SqlPar.Add("OptUserCode", OptUserCode, 20);
            SqlPar.Add("OptCode", OptCode, System.Data.SqlDbType.UniqueIdentifier);
            SqlPar.Add("IsHis", IsHis, System.Data.SqlDbType.SmallInt);
            // The returned table comes straight from
            // Proc_HSPR_FeesCommissColligateSecStatist_MultiPayOffsetPreDelStat, with no filtering
            // or reshaping here.
            DataTable dt = DAccess.DataTable(SqlPar);
            // As in the other query methods, Dispose follows the data call and is skipped if that
            // call throws.
            this.Dispose();
            return dt;
        }

        /// <summary>
        /// (HSPR_FeesCommissColligateSecStatist)佣金统计
        /// 实现类似于合并费用管理Proc_HSPR_FeesCommissColligateSecStatist 合并费用实现
        /// </summary>
        /// <returns>费用科目表</returns>
        public DataTable HSPR_FeesCommissColligateSecStatist_MultiPayPrecAccountStats(int CommID, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, string RegionSNums, long CustTypeID, long ChargeTypeID, int RoomState, long CustID, long RoomID, string BuildSNums, string CarparkIDs, int ListType, int FeesDateType, string PeriodType, string OptUserCode, string OptCode, int IsHis)
        {
            // Same construction again, this time for the PrecAccountStats procedure.
            DbParamters SqlPar = new DbParamters();
            // PrecAccountStats and PrecPaidStats, in the next method, differ only in the middle
            // word of the procedure name.
            SqlPar.CommandText = "Proc_HSPR_FeesCommissColligateSecStatist_MultiPayPrecAccountStats";
            SqlPar.CommandType = CommandType.StoredProcedure;
            // Parameter names and order match the other query methods one for one.
            SqlPar.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@RegionSNums,@CustTypeID,@ChargeTypeID,@RoomState,@CustID,@RoomID,@BuildSNums,@CarparkIDs,@ListType,@FeesDateType,@PeriodType,@OptUserCode,@OptCode,@IsHis";
            SqlPar.Add("CommID", CommID, System.Data.SqlDbType.Int);
            SqlPar.Add("FeeDueDate1", FeeDueDate1, System.Data.SqlDbType.DateTime);
            SqlPar.Add("FeeDueDate2", FeeDueDate2, System.Data.SqlDbType.DateTime);
            SqlPar.Add("ChargeDate1", ChargeDate1, System.Data.SqlDbType.DateTime);
            SqlPar.Add("ChargeDate2", ChargeDate2, System.Data.SqlDbType.DateTime);
            SqlPar.Add("RegionSNums", RegionSNums, 2000);
            SqlPar.Add("CustTypeID", CustTypeID, System.Data.SqlDbType.BigInt);
            SqlPar.Add("ChargeTypeID", ChargeTypeID, System.Data.SqlDbType.BigInt);
            SqlPar.Add("RoomState", RoomState, System.Data.SqlDbType.Int);
            SqlPar.Add("CustID", CustID, System.Data.SqlDbType.BigInt);
            SqlPar.Add("RoomID", RoomID, System.Data.SqlDbType.BigInt);
            SqlPar.Add("BuildSNums", BuildSNums, 2000);
            SqlPar.Add("CarparkIDs", CarparkIDs, 2000);
            SqlPar.Add("ListType", ListType, System.Data.SqlDbType.SmallInt);
            SqlPar.Add("FeesDateType", FeesDateType, System.Data.SqlDbType.SmallInt);
            SqlPar.Add("PeriodType", PeriodType, 20);
            SqlPar.Add("OptUserCode", OptUserCode, 20);
            SqlPar.Add("OptCode", OptCode, System.Data.SqlDbType.UniqueIdentifier);
            SqlPar.Add("IsHis", IsHis, System.Data.SqlDbType.SmallInt);
            // Whatever table the PrecAccountStats procedure produces is passed back unchanged.
            DataTable dt = DAccess.DataTable(SqlPar);
            // This object's Dispose runs here, before the table is returned.
            this.Dispose();
            return dt;
        }

        /// <summary>
        /// (HSPR_FeesCommissColligateSecStatist)佣金统计
        /// 实现类似于合并费用管理Proc_HSPR_FeesCommissColligateSecStatist 合并费用实现
        /// </summary>
        /// <returns>费用科目表</returns>
        public DataTable HSPR_FeesCommissColligateSecStatist_MultiPayPrecPaidStats(int CommID, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, string RegionSNums, long CustTypeID, long ChargeTypeID, int RoomState, long CustID, long RoomID, string BuildSNums, string CarparkIDs, int ListType, int FeesDateType, string PeriodType, string OptUserCode, string OptCode, int IsHis)
        {
            // Same nineteen-parameter construction, calling the PrecPaidStats procedure.
            DbParamters SqlPar = new DbParamters();
            // Apart from this name, the method body is identical to the PrecAccountStats one
            // above.
            SqlPar.CommandText = "Proc_HSPR_FeesCommissColligateSecStatist_MultiPayPrecPaidStats";
            SqlPar.CommandType = CommandType.StoredProcedure;
            SqlPar.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@RegionSNums,@CustTypeID,@ChargeTypeID,@RoomState,@CustID,@RoomID,@BuildSNums,@CarparkIDs,@ListType,@FeesDateType,@PeriodType,@OptUserCode,@OptCode,@IsHis";
            SqlPar.Add("CommID", CommID, System.Data.SqlDbType.Int);
            SqlPar.Add("FeeDueDate1", FeeDueDate1, System.Data.SqlDbType.DateTime);
            SqlPar.Add("FeeDueDate2", FeeDueDate2, System.Data.SqlDbType.DateTime);
            SqlPar.Add("ChargeDate1", ChargeDate1, System.Data.SqlDbType.DateTime);
            SqlPar.Add("ChargeDate2", ChargeDate2, System.Data.SqlDbType.DateTime);
            SqlPar.Add("RegionSNums", RegionSNums, 2000);
            SqlPar.Add("CustTypeID", CustTypeID, System.Data.SqlDbType.BigInt);
            SqlPar.Add("ChargeTypeID", ChargeTypeID, System.Data.SqlDbType.BigInt);
            SqlPar.Add("RoomState", RoomState, System.Data.SqlDbType.Int);
            SqlPar.Add("CustID", CustID, System.Data.SqlDbType.BigInt);
            SqlPar.Add("RoomID", RoomID, System.Data.SqlDbType.BigInt);
            SqlPar.Add("BuildSNums", BuildSNums, 2000);
            SqlPar.Add("CarparkIDs", CarparkIDs, 2000);
            // ListType and FeesDateType are declared SmallInt here as in every query method.
            SqlPar.Add("ListType", ListType, System.Data.SqlDbType.SmallInt);
            SqlPar.Add("FeesDateType", FeesDateType, System.Data.SqlDbType.SmallInt);
            SqlPar.Add("PeriodType", PeriodType, 20);
            SqlPar.Add("OptUserCode", OptUserCode, 20);
            SqlPar.Add("OptCode", OptCode, System.Data.SqlDbType.UniqueIdentifier);
            SqlPar.Add("IsHis", IsHis, System.Data.SqlDbType.SmallInt);
            // The PrecPaidStats procedure's result table becomes the return value.
            DataTable dt = DAccess.DataTable(SqlPar);
            this.Dispose();
            return dt;
        }

        /// <summary>
        /// (HSPR_FeesCommissColligateSecStatist)佣金统计
        /// 实现类似于合并费用管理Proc_HSPR_FeesCommissColligateSecStatist 合并费用实现
        /// </summary>
        /// <returns>费用科目表</returns>
        public DataTable HSPR_FeesCommissColligateSecStatist_MultiPayOffsetPreStats(int CommID, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, string RegionSNums, long CustTypeID, long ChargeTypeID, int RoomState, long CustID, long RoomID, string BuildSNums, string CarparkIDs, int ListType, int FeesDateType, string PeriodType, string OptUserCode, string OptCode, int IsHis)
        {
            // Same construction, for the OffsetPreStats procedure.
            DbParamters SqlPar = new DbParamters();
            // This name differs from the first method's procedure only by the trailing s, so the
            // two methods call different procedures despite near-identical names.
            SqlPar.CommandText = "Proc_HSPR_FeesCommissColligateSecStatist_MultiPayOffsetPreStats";
            SqlPar.CommandType = CommandType.StoredProcedure;
            // Names and order are the same nineteen as the OffsetPreStat query.
            SqlPar.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@RegionSNums,@CustTypeID,@ChargeTypeID,@RoomState,@CustID,@RoomID,@BuildSNums,@CarparkIDs,@ListType,@FeesDateType,@PeriodType,@OptUserCode,@OptCode,@IsHis";
            SqlPar.Add("CommID", CommID, System.Data.SqlDbType.Int);
            SqlPar.Add("FeeDueDate1", FeeDueDate1, System.Data.SqlDbType.DateTime);
            SqlPar.Add("FeeDueDate2", FeeDueDate2, System.Data.SqlDbType.DateTime);
            SqlPar.Add("ChargeDate1", ChargeDate1, System.Data.SqlDbType.DateTime);
            SqlPar.Add("ChargeDate2", ChargeDate2, System.Data.SqlDbType.DateTime);
            SqlPar.Add("RegionSNums", RegionSNums, 2000);
            SqlPar.Add("CustTypeID", CustTypeID, System.Data.SqlDbType.BigInt);
            SqlPar.Add("ChargeTypeID", ChargeTypeID, System.Data.SqlDbType.BigInt);
            SqlPar.Add("RoomState", RoomState, System.Data.SqlDbType.Int);
            SqlPar.Add("CustID", CustID, System.Data.SqlDbType.BigInt);
            SqlPar.Add("RoomID", RoomID, System.Data.SqlDbType.BigInt);
            SqlPar.Add("BuildSNums", BuildSNums, 2000);
            SqlPar.Add("CarparkIDs", CarparkIDs, 2000);
            SqlPar.Add("ListType", ListType, System.Data.SqlDbType.SmallInt);
            SqlPar.Add("FeesDateType", FeesDateType, System.Data.SqlDbType.SmallInt);
            SqlPar.Add("PeriodType", PeriodType, 20);
            SqlPar.Add("OptUserCode", OptUserCode, 20);
            SqlPar.Add("OptCode", OptCode, System.Data.SqlDbType.UniqueIdentifier);
            SqlPar.Add("IsHis", IsHis, System.Data.SqlDbType.SmallInt);
            // The table returned comes from the plural OffsetPreStats procedure.
            DataTable dt = DAccess.DataTable(SqlPar);
            this.Dispose();
            return dt;
        }

        /// <summary>
        /// (HSPR_FeesCommissColligateSecStatist)佣金统计
        /// 实现类似于合并费用管理Proc_HSPR_FeesCommissColligateSecStatist 合并费用实现
        /// </summary>
        /// <returns>费用科目表</returns>
        public DataTable HSPR_FeesCommissColligateSecStatist_MultiPayOffsetPreDelStats(int CommID, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, string RegionSNums, long CustTypeID, long ChargeTypeID, int RoomState, long CustID, long RoomID, string BuildSNums, string CarparkIDs, int ListType, int FeesDateType, string PeriodType, string OptUserCode, string OptCode, int IsHis)
        {
            // Same construction, for the OffsetPreDelStats procedure.
            DbParamters SqlPar = new DbParamters();
            // This is the plural counterpart of the OffsetPreDelStat call in the second method,
            // again differing by the trailing s.
            SqlPar.CommandText = "Proc_HSPR_FeesCommissColligateSecStatist_MultiPayOffsetPreDelStats";
            SqlPar.CommandType = CommandType.StoredProcedure;
            // The same nineteen names are listed in the same order.
            SqlPar.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@RegionSNums,@CustTypeID,@ChargeTypeID,@RoomState,@CustID,@RoomID,@BuildSNums,@CarparkIDs,@ListType,@FeesDateType,@PeriodType,@OptUserCode,@OptCode,@IsHis";
            SqlPar.Add("CommID", CommID, System.Data.SqlDbType.Int);
            SqlPar.Add("FeeDueDate1", FeeDueDate1, System.Data.SqlDbType.DateTime);
            SqlPar.Add("FeeDueDate2", FeeDueDate2, System.Data.SqlDbType.DateTime);
            SqlPar.Add("ChargeDate1", ChargeDate1, System.Data.SqlDbType.DateTime);
            SqlPar.Add("ChargeDate2", ChargeDate2, System.Data.SqlDbType.DateTime);
            SqlPar.Add("RegionSNums", RegionSNums, 2000);
            SqlPar.Add("CustTypeID", CustTypeID, System.Data.SqlDbType.BigInt);
            SqlPar.Add("ChargeTypeID", ChargeTypeID, System.Data.SqlDbType.BigInt);
            SqlPar.Add("RoomState", RoomState, System.Data.SqlDbType.Int);
            SqlPar.Add("CustID", CustID, System.Data.SqlDbType.BigInt);
            SqlPar.Add("RoomID", RoomID, System.Data.SqlDbType.BigInt);
            SqlPar.Add("BuildSNums", BuildSNums, 2000);
            SqlPar.Add("CarparkIDs", CarparkIDs, 2000);
            SqlPar.Add("ListType", ListType, System.Data.SqlDbType.SmallInt);
            SqlPar.Add("FeesDateType", FeesDateType, System.Data.SqlDbType.SmallInt);
            SqlPar.Add("PeriodType", PeriodType, 20);
            SqlPar.Add("OptUserCode", OptUserCode, 20);
            SqlPar.Add("OptCode", OptCode, System.Data.SqlDbType.UniqueIdentifier);
            SqlPar.Add("IsHis", IsHis, System.Data.SqlDbType.SmallInt);
            // Result table of the OffsetPreDelStats procedure, returned unchanged.
            DataTable dt = DAccess.DataTable(SqlPar);
            // Dispose runs last before returning, as in the five other query methods.
            this.Dispose();
            return dt;
        }

        /// <summary>
        /// (HSPR_FeesCommissColligateSecStatist)佣金统计
        /// 实现类似于合并费用管理Proc_HSPR_FeesCommissColligateSecStatist 合并费用实现
        /// </summary>
        /// <returns>费用科目表</returns>
        public DataTable HSPR_FeesCommissColligateSecStatistDetail_Filter(string SQLEx)
        {
            // Unlike the query methods above, this one takes no typed filters. The whole selection
            // is whatever text the caller builds in SQLEx.
            DbParamters SqlPar = new DbParamters();
            SqlPar.CommandText = "Proc_HSPR_FeesCommissColligateSecStatistDetail_Filter";
            SqlPar.CommandType = CommandType.StoredProcedure;
            // A single parameter is named, so the name list and the one Add call must stay in
            // step.
            SqlPar.ProcParamters = "@SQLEx";
            // SQLEx uses the numeric overload with 1000, half the number the ID lists use.
            SqlPar.Add("SQLEx", SQLEx, 1000);
            // DAccess.DataTable runs the filter procedure, and its table is returned.
            DataTable dt = DAccess.DataTable(SqlPar);
            // Dispose runs after the filter query, just as in the statistics methods.
            this.Dispose();
            return dt;
        }

        /// <summary>
        ///(HSPR_FeesCommissColligateSecStatist)佣金统计
        /// 实现类似于合并费用管理Proc_HSPR_FeesCommissColligateSecStatist_Filter 合并费用实现（需要使用 Proc_HSPR_FeesCommissColligateSecStatist_SearchFilter 实现条件搜索）
        /// </summary>
        /// <returns>费用科目表</returns>
        public DataTable HSPR_FeesCommissColligateSecStatistDetail_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // dt starts as null but is replaced by the result of GetProcCutPages before the
            // return.
            System.Data.DataTable dt = null;

            //返回指定查询条件的表
            string TABLE = "view_HSPR_FeesCommissColligateSecStatistDetail_Filter";
            // FILEDLIST "*" selects every column of the view named in TABLE.
            string FILEDLIST = "*";
            string ORDERFIELD = "IID";//此实现需要OrderField是ID
            // ORDERTYPE 0 is passed through unchanged, and its meaning is decided inside
            // GetProcCutPages.
            int ORDERTYPE = 0;
            string SQLEX = "";
            // SQLKEY names the same IID column as ORDERFIELD, so paging and ordering both rest on
            // that one column.
            string SQLKEY = "IID";
            // START 0 is passed through as a fixed value on every call.
            int START = 0;
            // SQLEX is first set to an empty string, then to a single space, and the caller's
            // condition is appended. For SQLEx " and CommID=5" the result is "  and CommID=5". A
            // null SQLEx yields just " ", because C# string concatenation treats null as empty.
            SQLEX = " ";
            SQLEX += SQLEx;

            // GetProcCutPages receives Counts first and pageCount second, the reverse of their
            // order in this method's own signature. Keep this order in line with GetProcCutPages'
            // parameters, or the two totals reach the caller swapped.
            dt = GetProcCutPages(out Counts, out pageCount, TABLE, FILEDLIST, PageSize, PageNo, ORDERFIELD, ORDERTYPE, SQLEX, SQLKEY, START);

            // Unlike every other method in this region, this one returns without calling Dispose.
            return dt;
        }

        /// <summary>
        /// (HSPR_FeesCommissColligateSecStatist)佣金统计
        /// 实现类似于合并费用管理StatP_ChargeMonth_History（原StatP_ChargeMonth已经取消，因此需要实现StatP_ChargeMonth_History -> Proc_HSPR_FeesCommissColligateSecStatistDetail_MultiPaidInsUpdate）
        /// </summary>
        /// <param name="CommID">项目ID</param>
        /// <param name="FeeDueDate1">应缴日期|开始时间</param>
        /// <param name="FeeDueDate2">应缴日期|结束时间</param>
        /// <param name="ChargeDate1">收费日期|开始时间</param>
        /// <param name="ChargeDate2">收费日期|结束时间</param>
        /// <param name="CustID">客户ID</param>
        /// <param name="RoomID">房间ID</param>
        /// <param name="BuildSNums">楼层ID,多个楼层ID以逗号分割</param>
        /// <param name="CarparkIDs">车位ID,多个车位ID以逗号分割</param>
        /// <param name="RegionSNums">片区ID,多个片区ID以逗号分割</param>
        /// <param name="CustTypeID">客户类型ID</param>
        /// <param name="ChargeTypeID">收费类型id默认为-1</param>
        /// <param name="RoomState">销售状态默认为-1：所有，1：已定，2：已签约，3：已入伙</param>
        /// <param name="IsProperty">物业信息的标志1 物业信息 2 非物业信息</param>
        /// <param name="OptUserCode">操作人</param>
        /// <param name="OptCode">操作事件</param>
        /// <param name="CostID">空缴费用科目ID</param>
        /// <param name="StanID">空缴费用标准ID</param>
        /// <param name="ListType">列表类型</param>
        /// <param name="FeesDateType">查询条件类型</param>
        /// <param name="PeriodType">费用期间</param>
        /// <param name="FeesType">应收费用类型(单次收费和多次收费)</param>
        /// <param name="StatType">统计类型</param>
        /// <param name="StatID">统计类型ID</param>
        /// <param name="IsCommision">是否佣金 (0 统计全部 1 是佣金）</param>
        /// <param name="IsHis">是否统计迁入数据 1统计 2不统计 一个项目只需统计一次</param>
        /// <param name="IsLateFee">计算滞纳金(计算滞纳金 ：1是 ，0 否) 当且仅当非查询操作传入1, 详情不要传入1</param>
        /// <returns>无返回</returns>
        public void HSPR_FeesCommissColligateSecStatistDetail_MultiDueInsUpdate(int CommID, string UserCode, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, long CustID, long RoomID, string BuildSNums, string CarparkIDs,
            string RegionSNums, long CustTypeID, long ChargeTypeID, int RoomState, int IsProperty, string OptUserCode, string OptCode,
            long CostID, long StanID, int ListType, int FeesDateType, string PeriodType, string FeesType, int StatType, long StatID,
            int IsCommision, int IsHis, int IsLateFee)
        {
            // Built like the query methods but with twenty-eight parameters. The extras are
            // UserCode, IsProperty, CostID, StanID, FeesType, StatType, StatID, IsCommision and
            // IsLateFee, which the queries do not send.
            DbParamters SqlPar = new DbParamters();
            // The three write methods in this region share one body and differ only in this
            // procedure name: MultiDueInsUpdate here, then MultiPaidInsUpdate and
            // MultiAdvancePaidInsUpdate.
            SqlPar.CommandText = "Proc_HSPR_FeesCommissColligateSecStatistDetail_MultiDueInsUpdate";
            SqlPar.CommandType = CommandType.StoredProcedure;
            // In this name list @StatType comes before @FeesType, while the Add calls below add
            // FeesType before StatType. Compare the two lists by name, not by position, when
            // editing either one.
            SqlPar.ProcParamters = "@CommID,@UserCode,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@CustID,@RoomID,@BuildSNums,@CarparkIDs,@RegionSNums,@CustTypeID,@ChargeTypeID,@RoomState,@IsProperty,@OptUserCode,@OptCode,@CostID,@StanID,@ListType,@FeesDateType,@PeriodType,@StatType,@FeesType,@StatID,@IsCommision,@IsHis,@IsLateFee";
            SqlPar.Add("CommID", CommID, System.Data.SqlDbType.Int);
            // UserCode and OptUserCode are separate parameters, both sent with 20 through the
            // numeric overload.
            SqlPar.Add("UserCode", UserCode, 20);
            // The date bounds are strings declared DateTime here too, so each must convert to a
            // date when the command runs.
            SqlPar.Add("FeeDueDate1", FeeDueDate1, System.Data.SqlDbType.DateTime);
            SqlPar.Add("FeeDueDate2", FeeDueDate2, System.Data.SqlDbType.DateTime);
            SqlPar.Add("ChargeDate1", ChargeDate1, System.Data.SqlDbType.DateTime);
            SqlPar.Add("ChargeDate2", ChargeDate2, System.Data.SqlDbType.DateTime);
            SqlPar.Add("CustID", CustID, System.Data.SqlDbType.BigInt);
            SqlPar.Add("RoomID", RoomID, System.Data.SqlDbType.BigInt);
            // The building, carpark and region lists are sent in that order here, while the query
            // methods add region first. The name list above follows the same building, carpark,
            // region order.
            SqlPar.Add("BuildSNums", BuildSNums, 2000);
            SqlPar.Add("CarparkIDs", CarparkIDs, 2000);
            SqlPar.Add("RegionSNums", RegionSNums, 2000);
            SqlPar.Add("CustTypeID", CustTypeID, System.Data.SqlDbType.BigInt);
            SqlPar.Add("ChargeTypeID", ChargeTypeID, System.Data.SqlDbType.BigInt);
            // RoomState is declared BigInt in the write methods, wider than the Int used by the
            // queries. The C# int widens without loss.
            SqlPar.Add("RoomState", RoomState, System.Data.SqlDbType.BigInt);
            // IsProperty is a SmallInt flag; the values 1 and 2 from its doc comment both fit.
            SqlPar.Add("IsProperty", IsProperty, System.Data.SqlDbType.SmallInt);
            SqlPar.Add("OptUserCode", OptUserCode, 20);
            SqlPar.Add("OptCode", OptCode, System.Data.SqlDbType.UniqueIdentifier);
            // CostID and StanID are long values declared BigInt.
            SqlPar.Add("CostID", CostID, System.Data.SqlDbType.BigInt);
            SqlPar.Add("StanID", StanID, System.Data.SqlDbType.BigInt);
            SqlPar.Add("ListType", ListType, System.Data.SqlDbType.SmallInt);
            SqlPar.Add("FeesDateType", FeesDateType, System.Data.SqlDbType.SmallInt);
            SqlPar.Add("PeriodType", PeriodType, 20);
            // FeesType is text sent with 20, not a number, even though StatType next to it is
            // numeric.
            SqlPar.Add("FeesType", FeesType, 20);
            SqlPar.Add("StatType", StatType, System.Data.SqlDbType.SmallInt);
            // StatID is declared BigInt, pairing with the SmallInt StatType above it.
            SqlPar.Add("StatID", StatID, System.Data.SqlDbType.BigInt);
            // IsCommision, IsHis and IsLateFee are each declared SmallInt, so plain 0, 1 or 2
            // values fit.
            SqlPar.Add("IsCommision", IsCommision, System.Data.SqlDbType.SmallInt);
            SqlPar.Add("IsHis", IsHis, System.Data.SqlDbType.SmallInt);
            SqlPar.Add("IsLateFee", IsLateFee, System.Data.SqlDbType.SmallInt);
            // DAccess.Excute runs the procedure and nothing is read back. The method is void, so
            // whatever the procedure writes is seen only through a later read.
            DAccess.Excute(SqlPar);
            // Dispose follows the write and, with no try/finally, is skipped if Excute throws.
            this.Dispose();
        }

        /// <summary>
        /// (HSPR_FeesCommissColligateSecStatist)佣金统计
        /// 实现类似于合并费用管理StatP_ChargeMonth_History（原StatP_ChargeMonth已经取消，因此需要实现StatP_ChargeMonth_History -> Proc_HSPR_FeesCommissColligateSecStatistDetail_MultiPaidInsUpdate）
        /// </summary>
        /// <param name="CommID">项目ID</param>
        /// <param name="FeeDueDate1">应缴日期|开始时间</param>
        /// <param name="FeeDueDate2">应缴日期|结束时间</param>
        /// <param name="ChargeDate1">收费日期|开始时间</param>
        /// <param name="ChargeDate2">收费日期|结束时间</param>
        /// <param name="CustID">客户ID</param>
        /// <param name="RoomID">房间ID</param>
        /// <param name="BuildSNums">楼层ID,多个楼层ID以逗号分割</param>
        /// <param name="CarparkIDs">车位ID,多个车位ID以逗号分割</param>
        /// <param name="RegionSNums">片区ID,多个片区ID以逗号分割</param>
        /// <param name="CustTypeID">客户类型ID</param>
        /// <param name="ChargeTypeID">收费类型id默认为-1</param>
        /// <param name="RoomState">销售状态默认为-1：所有，1：已定，2：已签约，3：已入伙</param>
        /// <param name="IsProperty">物业信息的标志1 物业信息 2 非物业信息</param>
        /// <param name="OptUserCode">操作人</param>
        /// <param name="OptCode">操作事件</param>
        /// <param name="CostID">空缴费用科目ID</param>
        /// <param name="StanID">空缴费用标准ID</param>
        /// <param name="ListType">列表类型</param>
        /// <param name="FeesDateType">查询条件类型</param>
        /// <param name="PeriodType">费用期间</param>
        /// <param name="FeesType">应收费用类型(单次收费和多次收费)</param>
        /// <param name="StatType">统计类型</param>
        /// <param name="StatID">统计类型ID</param>
        /// <param name="IsCommision">是否佣金 (0 统计全部 1 是佣金）</param>
        /// <param name="IsHis">是否统计迁入数据 1统计 2不统计 一个项目只需统计一次</param>
        /// <param name="IsLateFee">计算滞纳金(计算滞纳金 ：1是 ，0 否) 当且仅当非查询操作传入1, 详情不要传入1</param>
        /// <returns>无返回</returns>
        public void HSPR_FeesCommissColligateSecStatistDetail_MultiPaidInsUpdate(int CommID, string UserCode, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, long CustID, long RoomID, string BuildSNums, string CarparkIDs,
            string RegionSNums, long CustTypeID, long ChargeTypeID, int RoomState, int IsProperty, string OptUserCode, string OptCode,
            long CostID, long StanID, int ListType, int FeesDateType, string PeriodType, string FeesType, int StatType, long StatID,
            int IsCommision, int IsHis, int IsLateFee)
        {
            // Same twenty-eight-parameter body as MultiDueInsUpdate, aimed at a different
            // procedure.
            DbParamters SqlPar = new DbParamters();
            // MultiPaidInsUpdate is the procedure this method runs, and the only line that differs
            // from its two sibling write methods.
            SqlPar.CommandText = "Proc_HSPR_FeesCommissColligateSecStatistDetail_MultiPaidInsUpdate";
            SqlPar.CommandType = CommandType.StoredProcedure;
            // This name list also puts @StatType before @FeesType, the reverse of the Add order
            // further down.
            SqlPar.ProcParamters = "@CommID,@UserCode,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@CustID,@RoomID,@BuildSNums,@CarparkIDs,@RegionSNums,@CustTypeID,@ChargeTypeID,@RoomState,@IsProperty,@OptUserCode,@OptCode,@CostID,@StanID,@ListType,@FeesDateType,@PeriodType,@StatType,@FeesType,@StatID,@IsCommision,@IsHis,@IsLateFee";
            SqlPar.Add("CommID", CommID, System.Data.SqlDbType.Int);
            SqlPar.Add("UserCode", UserCode, 20);
            SqlPar.Add("FeeDueDate1", FeeDueDate1, System.Data.SqlDbType.DateTime);
            SqlPar.Add("FeeDueDate2", FeeDueDate2, System.Data.SqlDbType.DateTime);
            SqlPar.Add("ChargeDate1", ChargeDate1, System.Data.SqlDbType.DateTime);
            SqlPar.Add("ChargeDate2", ChargeDate2, System.Data.SqlDbType.DateTime);
            SqlPar.Add("CustID", CustID, System.Data.SqlDbType.BigInt);
            SqlPar.Add("RoomID", RoomID, System.Data.SqlDbType.BigInt);
            SqlPar.Add("BuildSNums", BuildSNums, 2000);
            SqlPar.Add("CarparkIDs", CarparkIDs, 2000);
            SqlPar.Add("RegionSNums", RegionSNums, 2000);
            SqlPar.Add("CustTypeID", CustTypeID, System.Data.SqlDbType.BigInt);
            SqlPar.Add("ChargeTypeID", ChargeTypeID, System.Data.SqlDbType.BigInt);
            // RoomState is declared BigInt here as well, matching the other write methods.
            SqlPar.Add("RoomState", RoomState, System.Data.SqlDbType.BigInt);
            SqlPar.Add("IsProperty", IsProperty, System.Data.SqlDbType.SmallInt);
            SqlPar.Add("OptUserCode", OptUserCode, 20);
            SqlPar.Add("OptCode", OptCode, System.Data.SqlDbType.UniqueIdentifier);
            SqlPar.Add("CostID", CostID, System.Data.SqlDbType.BigInt);
            SqlPar.Add("StanID", StanID, System.Data.SqlDbType.BigInt);
            SqlPar.Add("ListType", ListType, System.Data.SqlDbType.SmallInt);
            SqlPar.Add("FeesDateType", FeesDateType, System.Data.SqlDbType.SmallInt);
            SqlPar.Add("PeriodType", PeriodType, 20);
            // FeesType is added before StatType, the same order as in the Due write method.
            SqlPar.Add("FeesType", FeesType, 20);
            SqlPar.Add("StatType", StatType, System.Data.SqlDbType.SmallInt);
            SqlPar.Add("StatID", StatID, System.Data.SqlDbType.BigInt);
            SqlPar.Add("IsCommision", IsCommision, System.Data.SqlDbType.SmallInt);
            SqlPar.Add("IsHis", IsHis, System.Data.SqlDbType.SmallInt);
            // IsLateFee is the last value added, matching the end of the name list.
            SqlPar.Add("IsLateFee", IsLateFee, System.Data.SqlDbType.SmallInt);
            // Excute runs MultiPaidInsUpdate without a result table.
            DAccess.Excute(SqlPar);
            // This object is disposed once the write returns.
            this.Dispose();
        }

        /// <summary>
        /// (HSPR_FeesCommissColligateSecStatist)佣金统计
        /// 实现类似于合并费用管理StatP_ChargeMonth_History（原StatP_ChargeMonth已经取消，因此需要实现StatP_ChargeMonth_History -> Proc_HSPR_FeesCommissColligateSecStatistDetail_MultiPaidInsUpdate）
        /// </summary>
        /// <param name="CommID">项目ID</param>
        /// <param name="FeeDueDate1">应缴日期|开始时间</param>
        /// <param name="FeeDueDate2">应缴日期|结束时间</param>
        /// <param name="ChargeDate1">收费日期|开始时间</param>
        /// <param name="ChargeDate2">收费日期|结束时间</param>
        /// <param name="CustID">客户ID</param>
        /// <param name="RoomID">房间ID</param>
        /// <param name="BuildSNums">楼层ID,多个楼层ID以逗号分割</param>
        /// <param name="CarparkIDs">车位ID,多个车位ID以逗号分割</param>
        /// <param name="RegionSNums">片区ID,多个片区ID以逗号分割</param>
        /// <param name="CustTypeID">客户类型ID</param>
        /// <param name="ChargeTypeID">收费类型id默认为-1</param>
        /// <param name="RoomState">销售状态默认为-1：所有，1：已定，2：已签约，3：已入伙</param>
        /// <param name="IsProperty">物业信息的标志1 物业信息 2 非物业信息</param>
        /// <param name="OptUserCode">操作人</param>
        /// <param name="OptCode">操作事件</param>
        /// <param name="CostID">空缴费用科目ID</param>
        /// <param name="StanID">空缴费用标准ID</param>
        /// <param name="ListType">列表类型</param>
        /// <param name="FeesDateType">查询条件类型</param>
        /// <param name="PeriodType">费用期间</param>
        /// <param name="FeesType">应收费用类型(单次收费和多次收费)</param>
        /// <param name="StatType">统计类型</param>
        /// <param name="StatID">统计类型ID</param>
        /// <param name="IsCommision">是否佣金 (0 统计全部 1 是佣金）</param>
        /// <param name="IsHis">是否统计迁入数据 1统计 2不统计 一个项目只需统计一次</param>
        /// <param name="IsLateFee">计算滞纳金(计算滞纳金 ：1是 ，0 否) 当且仅当非查询操作传入1, 详情不要传入1</param>
        /// <returns>无返回</returns>
        public void HSPR_FeesCommissColligateSecStatistDetail_MultiAdvancePaidInsUpdate(int CommID, string UserCode, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, long CustID, long RoomID, string BuildSNums, string CarparkIDs,
            string RegionSNums, long CustTypeID, long ChargeTypeID, int RoomState, int IsProperty, string OptUserCode, string OptCode,
            long CostID, long StanID, int ListType, int FeesDateType, string PeriodType, string FeesType, int StatType, long StatID,
            int IsCommision, int IsHis, int IsLateFee)
        {
            // Third write method, with the same body once more.
            DbParamters SqlPar = new DbParamters();
            // MultiAdvancePaidInsUpdate is the procedure this method runs; every parameter matches
            // the Due and Paid methods.
            SqlPar.CommandText = "Proc_HSPR_FeesCommissColligateSecStatistDetail_MultiAdvancePaidInsUpdate";
            SqlPar.CommandType = CommandType.StoredProcedure;
            // The name list is identical to the two write methods above, including the
            // StatType/FeesType ordering.
            SqlPar.ProcParamters = "@CommID,@UserCode,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@CustID,@RoomID,@BuildSNums,@CarparkIDs,@RegionSNums,@CustTypeID,@ChargeTypeID,@RoomState,@IsProperty,@OptUserCode,@OptCode,@CostID,@StanID,@ListType,@FeesDateType,@PeriodType,@StatType,@FeesType,@StatID,@IsCommision,@IsHis,@IsLateFee";
            SqlPar.Add("CommID", CommID, System.Data.SqlDbType.Int);
            SqlPar.Add("UserCode", UserCode, 20);
            SqlPar.Add("FeeDueDate1", FeeDueDate1, System.Data.SqlDbType.DateTime);
            SqlPar.Add("FeeDueDate2", FeeDueDate2, System.Data.SqlDbType.DateTime);
            SqlPar.Add("ChargeDate1", ChargeDate1, System.Data.SqlDbType.DateTime);
            SqlPar.Add("ChargeDate2", ChargeDate2, System.Data.SqlDbType.DateTime);
            SqlPar.Add("CustID", CustID, System.Data.SqlDbType.BigInt);
            SqlPar.Add("RoomID", RoomID, System.Data.SqlDbType.BigInt);
            SqlPar.Add("BuildSNums", BuildSNums, 2000);
            SqlPar.Add("CarparkIDs", CarparkIDs, 2000);
            SqlPar.Add("RegionSNums", RegionSNums, 2000);
            SqlPar.Add("CustTypeID", CustTypeID, System.Data.SqlDbType.BigInt);
            SqlPar.Add("ChargeTypeID", ChargeTypeID, System.Data.SqlDbType.BigInt);
            // RoomState goes as BigInt, as in the other two writes.
            SqlPar.Add("RoomState", RoomState, System.Data.SqlDbType.BigInt);
            SqlPar.Add("IsProperty", IsProperty, System.Data.SqlDbType.SmallInt);
            SqlPar.Add("OptUserCode", OptUserCode, 20);
            SqlPar.Add("OptCode", OptCode, System.Data.SqlDbType.UniqueIdentifier);
            SqlPar.Add("CostID", CostID, System.Data.SqlDbType.BigInt);
            SqlPar.Add("StanID", StanID, System.Data.SqlDbType.BigInt);
            SqlPar.Add("ListType", ListType, System.Data.SqlDbType.SmallInt);
            SqlPar.Add("FeesDateType", FeesDateType, System.Data.SqlDbType.SmallInt);
            SqlPar.Add("PeriodType", PeriodType, 20);
            // FeesType is sent with 20, like PeriodType on the line before.
            SqlPar.Add("FeesType", FeesType, 20);
            SqlPar.Add("StatType", StatType, System.Data.SqlDbType.SmallInt);
            SqlPar.Add("StatID", StatID, System.Data.SqlDbType.BigInt);
            SqlPar.Add("IsCommision", IsCommision, System.Data.SqlDbType.SmallInt);
            SqlPar.Add("IsHis", IsHis, System.Data.SqlDbType.SmallInt);
            // IsLateFee is sent as SmallInt, the same as IsCommision and IsHis above it.
            SqlPar.Add("IsLateFee", IsLateFee, System.Data.SqlDbType.SmallInt);
            // Excute runs the advance-paid procedure and the method returns nothing.
            DAccess.Excute(SqlPar);
            // Dispose closes this method, as it does each of the other write methods.
            this.Dispose();
        }
        #endregion

		#endregion
	}
}

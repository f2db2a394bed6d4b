/*
 * Wraps a set of stored procedures for fee and commission statistics so callers can run them with
 * plain C# arguments. Every database method here follows the same path: build a DbParamters, set
 * the procedure name and mark it as a stored procedure, list its parameter names in ProcParamters,
 * add each argument, hand the set to DAccess, then call Dispose on this object. Methods that
 * return nothing go through DAccess.Excute, methods that return rows go through DAccess.DataTable,
 * and one insert/update method reads a generated StatID back through a registered output
 * parameter. The paging method does not build parameters at all; it passes a fixed view, column
 * list, order and key to GetProcCutPages on this object, with the caller's SQLEx as the filter.
 */
using System;
using System.Data;
/*用于数据库取值类*/
using KernelDev.DataAccess;


namespace BusinessRule
{
    public partial class VelneRo
    {
        /// <summary>
        /// Sends 29 arguments to one stored procedure through DAccess.Excute and returns nothing.
        /// The caller sees no outcome apart from an exception. The later reads below are the only
        /// way to see the effect.
        /// </summary>
        public void HSPR_FeesCommissColligateStatistDetail_MultiPrecOffsetStatDelInsUpdate(int CommID, string UserCode, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, long CustID, long RoomID, string BuildSNums, string CarparkIDs, string RegionSNums, long CustTypeID, long ChargeTypeID, int RoomState, int IsProperty, string OptUserCode, string OptCode, long CostID, long StanID, int ListType, int FeesDateType, string PeriodType, string FeesType, int StatType, long StatID, int IsCommision, int IsHis, int IsLateFee, string DetailMemo)
        {
            // A new parameter set is built on each call, so no argument carries over from an
            // earlier call to any method in this class.
            DbParamters sqlPara=new DbParamters ();
            // CommandText holds only the procedure name; CommandType.StoredProcedure on the next
            // line is what marks it as a procedure rather than SQL text.
            sqlPara.CommandText ="Proc_HSPR_FeesCommissColligateStatistDetail_MultiPrecOffsetStatDelInsUpdate";
            sqlPara.CommandType =CommandType.StoredProcedure; 
            // Each name in this list has a matching Add call below, written there without the '@'
            // prefix. Adding or removing a parameter therefore touches both this string and the
            // Add sequence.
            sqlPara.ProcParamters ="@CommID,@UserCode,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@CustID,@RoomID,@BuildSNums,@CarparkIDs,@RegionSNums,@CustTypeID,@ChargeTypeID,@RoomState,@IsProperty,@OptUserCode,@OptCode,@CostID,@StanID,@ListType,@FeesDateType,@PeriodType,@StatType,@FeesType,@StatID,@IsCommision,@IsHis,@IsLateFee,@DetailMemo";
            sqlPara.Add ("CommID",CommID,System.Data.SqlDbType.Int );
            // Text arguments use the Add overload whose third value is a number (20 here) rather
            // than a SqlDbType. The same overload appears below with 2000 and 50.
            sqlPara.Add ("UserCode",UserCode,20);
            // The date bounds arrive as strings but are declared as SqlDbType.DateTime. This
            // method does no parsing or checking of them, so an empty or malformed string is
            // passed on unchanged.
            sqlPara.Add ("FeeDueDate1",FeeDueDate1,System.Data.SqlDbType.DateTime );
            sqlPara.Add ("FeeDueDate2",FeeDueDate2,System.Data.SqlDbType.DateTime );
            sqlPara.Add ("ChargeDate1",ChargeDate1,System.Data.SqlDbType.DateTime );
            sqlPara.Add ("ChargeDate2",ChargeDate2,System.Data.SqlDbType.DateTime );
            sqlPara.Add ("CustID",CustID,System.Data.SqlDbType.BigInt );
            sqlPara.Add ("RoomID",RoomID,System.Data.SqlDbType.BigInt );
            // BuildSNums, CarparkIDs and RegionSNums are each passed as one string with the number
            // 2000; nothing here splits, trims or checks them.
            sqlPara.Add ("BuildSNums",BuildSNums,2000);
            sqlPara.Add ("CarparkIDs",CarparkIDs,2000);
            sqlPara.Add ("RegionSNums",RegionSNums,2000);
            sqlPara.Add ("CustTypeID",CustTypeID,System.Data.SqlDbType.BigInt );
            sqlPara.Add ("ChargeTypeID",ChargeTypeID,System.Data.SqlDbType.BigInt );
            sqlPara.Add ("RoomState",RoomState,System.Data.SqlDbType.BigInt );
            sqlPara.Add ("IsProperty",IsProperty,System.Data.SqlDbType.SmallInt );
            sqlPara.Add ("OptUserCode",OptUserCode,20);
            // OptCode is a string declared as SqlDbType.UniqueIdentifier and is forwarded without
            // any conversion in this method.
            sqlPara.Add ("OptCode",OptCode,System.Data.SqlDbType.UniqueIdentifier );
            sqlPara.Add ("CostID",CostID,System.Data.SqlDbType.BigInt );
            sqlPara.Add ("StanID",StanID,System.Data.SqlDbType.BigInt );
            sqlPara.Add ("ListType",ListType,System.Data.SqlDbType.SmallInt );
            sqlPara.Add ("FeesDateType",FeesDateType,System.Data.SqlDbType.SmallInt );
            sqlPara.Add ("PeriodType",PeriodType,20);
            sqlPara.Add ("FeesType",FeesType,20);
            sqlPara.Add ("StatType",StatType,System.Data.SqlDbType.SmallInt );
            sqlPara.Add ("StatID",StatID,System.Data.SqlDbType.BigInt );
            sqlPara.Add ("IsCommision",IsCommision,System.Data.SqlDbType.SmallInt );
            sqlPara.Add ("IsHis",IsHis,System.Data.SqlDbType.SmallInt );
            sqlPara.Add ("IsLateFee",IsLateFee,System.Data.SqlDbType.SmallInt );
            sqlPara.Add ("DetailMemo",DetailMemo,50);
            // Excute gives nothing back to this method, so the only result of the call is whatever
            // the procedure changes in the database.
            DAccess.Excute (sqlPara);
            // Dispose runs only after Excute returns. With no try/finally, an exception from
            // Excute leaves the method before this line, and the same holds for every other method
            // here.
            Dispose ();
        }

        /// <summary>
        /// Runs a procedure scoped only by CommID and UserCode, with no dates or filters, and
        /// returns nothing. It uses the same build, Excute and Dispose sequence as the method
        /// above.
        /// </summary>
        public void HSPR_FeesCommissColligateStatistDetail_UpdateStatist(int CommID, string UserCode)
        {
            DbParamters sqlPara=new DbParamters ();
            sqlPara.CommandText ="Proc_HSPR_FeesCommissColligateStatistDetail_UpdateStatist";
            sqlPara.CommandType =CommandType.StoredProcedure; 
            sqlPara.ProcParamters ="@CommID,@UserCode";
            sqlPara.Add ("CommID",CommID,System.Data.SqlDbType.Int );
            // UserCode is added with the number 20, as in every method here that takes it.
            sqlPara.Add ("UserCode",UserCode,20);
            DAccess.Excute (sqlPara);
            Dispose ();
        }

        /// <summary>
        /// Forwards a caller-built SQLEx string to one procedure and returns the procedure's rows
        /// as a DataTable.
        /// </summary>
        public DataTable HSPR_FeesCommissColligateSecStatist_MultiFilter(string SQLEx)
        {
            DbParamters sqlPara=new DbParamters ();
            sqlPara.CommandText ="Proc_HSPR_FeesCommissColligateSecStatist_MultiFilter";
            sqlPara.CommandType =CommandType.StoredProcedure; 
            sqlPara.ProcParamters ="@SQLEx";
            // SQLEx is added with the number 1000 and forwarded as is; this method neither
            // inspects nor rewrites it.
            sqlPara.Add ("SQLEx",SQLEx,1000);
            // DataTable(sqlPara) runs the procedure and returns its rows in one call. The table is
            // held in a local before Dispose is called and is then returned.
            DataTable dt=DAccess.DataTable (sqlPara);
            Dispose ();
            return dt;
        }

        /// <summary>
        /// Returns the StatID produced by the procedure, or 0 when the guard skips the database
        /// entirely. Unlike the other methods, it reads an output parameter instead of returning
        /// rows or nothing.
        /// </summary>
        public long HSPR_FeesCommissColligateSecStatist_MultiInsUpdate(int CommID, string UserCode, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, int StatType, long CostID, long StanID, string PeriodType, string FeesType, decimal Amount)
        {
            // 0 is the value returned whenever the guard below is false, since nothing else
            // assigns StatID on that path.
            long StatID =0;
            // The call happens when Amount is nonzero or StatType is positive. For example, Amount
            // 0 with StatType 0 returns 0 without a call, and Amount 0 with StatType 2 makes the
            // call. Amount -15.5 with StatType 0 also makes the call, because only exact zero is
            // excluded. Amount 0 with a negative StatType is skipped.
            if (Amount !=0|| StatType >0)
            {
                DbParamters sqlPara=new DbParamters ();
                sqlPara.CommandText ="Proc_HSPR_FeesCommissColligateSecStatist_MultiInsUpdate";
                sqlPara.CommandType =CommandType.StoredProcedure; 
                sqlPara.ProcParamters ="@CommID,@UserCode,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@StatType,@CostID,@StanID,@PeriodType,@FeesType,@Amount";
                sqlPara.Add ("CommID",CommID,System.Data.SqlDbType.Int );
                sqlPara.Add ("UserCode",UserCode,20);
                sqlPara.Add ("FeeDueDate1",FeeDueDate1,System.Data.SqlDbType.DateTime );
                sqlPara.Add ("FeeDueDate2",FeeDueDate2,System.Data.SqlDbType.DateTime );
                sqlPara.Add ("ChargeDate1",ChargeDate1,System.Data.SqlDbType.DateTime );
                sqlPara.Add ("ChargeDate2",ChargeDate2,System.Data.SqlDbType.DateTime );
                sqlPara.Add ("StatType",StatType,System.Data.SqlDbType.SmallInt );
                sqlPara.Add ("CostID",CostID,System.Data.SqlDbType.BigInt );
                sqlPara.Add ("StanID",StanID,System.Data.SqlDbType.BigInt );
                sqlPara.Add ("PeriodType",PeriodType,20);
                sqlPara.Add ("FeesType",FeesType,20);
                // Amount is the only decimal argument in this file and is declared
                // SqlDbType.Decimal.
                sqlPara.Add ("Amount",Amount,System.Data.SqlDbType.Decimal );
                // Here the parameter set goes to PrepareCall instead of straight to Excute or
                // DataTable(sqlPara). The steps that follow keep a fixed order: register the
                // output, run the prepared call, then read the output.
                DAccess.PrepareCall (sqlPara);
                // The output name carries the '@' prefix, as in ProcParamters, while GetInt64
                // below reads it by the bare name "StatID". The third argument passed here is 0.
                DAccess.RegisterOutParameter ("@StatID" ,System.Data.SqlDbType.BigInt ,0);
                // The argumentless DataTable runs the call set up by PrepareCall; the output value
                // is available only after this line.
                DataTable dt=DAccess.DataTable ();
                // The value read here replaces the 0 set at the top and becomes the method's
                // return value.
                StatID =DAccess.GetInt64 ("StatID");
                // This Dispose sits inside the guarded branch, so when the guard is false no
                // database object is used and Dispose is not called.
                Dispose ();
            }
            return StatID;
        }

        /// <summary>
        /// Runs a procedure scoped by CommID and UserCode alone and returns nothing. Its argument
        /// list matches HSPR_FeesCommissColligateStatistDetail_UpdateStatist, but it calls a
        /// different procedure.
        /// </summary>
        public void HSPR_FeesCommissColligateSecStatist_MultiDeleteMain(int CommID, string UserCode)
        {
            DbParamters sqlPara=new DbParamters ();
            sqlPara.CommandText ="Proc_HSPR_FeesCommissColligateSecStatist_MultiDeleteMain";
            sqlPara.CommandType =CommandType.StoredProcedure; 
            sqlPara.ProcParamters ="@CommID,@UserCode";
            sqlPara.Add ("CommID",CommID,System.Data.SqlDbType.Int );
            sqlPara.Add ("UserCode",UserCode,20);
            DAccess.Excute (sqlPara);
            Dispose ();
        }

        /// <summary>
        /// Extends the CommID and UserCode pair with the four date bounds. The bounds are again
        /// strings declared as DateTime, and the method returns nothing.
        /// </summary>
        public void HSPR_FeesCommissColligateSecStatist_MultiUpdateStatist(int CommID, string UserCode, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2)
        {
            DbParamters sqlPara=new DbParamters ();
            sqlPara.CommandText ="Proc_HSPR_FeesCommissColligateSecStatist_MultiUpdateStatist";
            sqlPara.CommandType =CommandType.StoredProcedure; 
            sqlPara.ProcParamters ="@CommID,@UserCode,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2";
            sqlPara.Add ("CommID",CommID,System.Data.SqlDbType.Int );
            sqlPara.Add ("UserCode",UserCode,20);
            sqlPara.Add ("FeeDueDate1",FeeDueDate1,System.Data.SqlDbType.DateTime );
            sqlPara.Add ("FeeDueDate2",FeeDueDate2,System.Data.SqlDbType.DateTime );
            sqlPara.Add ("ChargeDate1",ChargeDate1,System.Data.SqlDbType.DateTime );
            sqlPara.Add ("ChargeDate2",ChargeDate2,System.Data.SqlDbType.DateTime );
            DAccess.Excute (sqlPara);
            Dispose ();
        }

        /// <summary>
        /// Returns one page of rows from the view view_HSPR_FeesCommissColligateSecStatist_Filter,
        /// filtered by SQLEx. The total row count comes back through Counts and the number of pages
        /// through pageCount. No DbParamters or DAccess call is made here; all work is delegated to
        /// GetProcCutPages.
        /// </summary>
        public DataTable HSPR_FeesCommissColligateSecStatist_MultiCutPage(out int pageCount,out int Counts,string SQLEx, int PageNo, int PageSize)
        {
            // dt starts as null and is overwritten by whatever GetProcCutPages returns, so a null
            // from that call reaches the caller unchanged.
            DataTable dt=null;
            string tbName="view_HSPR_FeesCommissColligateSecStatist_Filter";
            // "*" selects every column of the view for the page.
            string PageProcName="*";
            // Rows are ordered by StatID with OrderType 0, and StatID is also the key field passed
            // below.
            string OrderField = "StatID";
            int OrderType = 0;
            string strWhere="";
            string KeyField = "StatID";
            // TabcleCount is fixed at 0 and passed through unchanged.
            int TabcleCount = 0;

            // strWhere starts as a single space and SQLEx is appended to it. SQLEx "X" gives " X",
            // an empty SQLEx gives " ", and a null SQLEx also gives " " because C# string
            // concatenation treats null as empty.
            strWhere=" ";
            strWhere += SQLEx;
            // GetProcCutPages takes Counts before pageCount, the reverse of this method's own out
            // parameters, and takes PageSize before PageNo. These pairings must be kept if either
            // signature changes.
            dt = this.GetProcCutPages(out Counts,out pageCount,tbName, PageProcName, PageSize, PageNo, OrderField, OrderType, strWhere, KeyField, TabcleCount);
            return dt;
        }

        /// <summary>
        /// Runs one filter procedure with 18 arguments and returns its rows. The two methods that
        /// follow take exactly the same arguments with the same types and order, and differ only in
        /// the procedure they name.
        /// </summary>
        public DataTable HSPR_FeesCommissColligateSecStatist_MultiDueFilter(int CommID, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, string RegionSNums, long CustTypeID, long ChargeTypeID, int RoomState, long CustID, long RoomID, string BuildSNums, string CarparkIDs, int ListType, int FeesDateType, string PeriodType, string OptUserCode, string OptCode)
        {
            DbParamters sqlPara=new DbParamters ();
            sqlPara.CommandText ="Proc_HSPR_FeesCommissColligateSecStatist_MultiDueFilter";
            sqlPara.CommandType =CommandType.StoredProcedure; 
            sqlPara.ProcParamters ="@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@RegionSNums,@CustTypeID,@ChargeTypeID,@RoomState,@CustID,@RoomID,@BuildSNums,@CarparkIDs,@ListType,@FeesDateType,@PeriodType,@OptUserCode,@OptCode";
            sqlPara.Add ("CommID",CommID,System.Data.SqlDbType.Int );
            // As in the methods above, the four date bounds are strings declared as DateTime and
            // are not checked here.
            sqlPara.Add ("FeeDueDate1",FeeDueDate1,System.Data.SqlDbType.DateTime );
            sqlPara.Add ("FeeDueDate2",FeeDueDate2,System.Data.SqlDbType.DateTime );
            sqlPara.Add ("ChargeDate1",ChargeDate1,System.Data.SqlDbType.DateTime );
            sqlPara.Add ("ChargeDate2",ChargeDate2,System.Data.SqlDbType.DateTime );
            sqlPara.Add ("RegionSNums",RegionSNums,2000);
            sqlPara.Add ("CustTypeID",CustTypeID,System.Data.SqlDbType.BigInt );
            sqlPara.Add ("ChargeTypeID",ChargeTypeID,System.Data.SqlDbType.BigInt );
            // In all the filter methods RoomState is declared as SqlDbType.Int.
            sqlPara.Add ("RoomState",RoomState,System.Data.SqlDbType.Int );
            sqlPara.Add ("CustID",CustID,System.Data.SqlDbType.BigInt );
            sqlPara.Add ("RoomID",RoomID,System.Data.SqlDbType.BigInt );
            sqlPara.Add ("BuildSNums",BuildSNums,2000);
            sqlPara.Add ("CarparkIDs",CarparkIDs,2000);
            sqlPara.Add ("ListType",ListType,System.Data.SqlDbType.SmallInt );
            sqlPara.Add ("FeesDateType",FeesDateType,System.Data.SqlDbType.SmallInt );
            sqlPara.Add ("PeriodType",PeriodType,20);
            sqlPara.Add ("OptUserCode",OptUserCode,20);
            // OptCode is again a string declared as UniqueIdentifier, and it is the last of the 18
            // arguments here.
            sqlPara.Add ("OptCode",OptCode,System.Data.SqlDbType.UniqueIdentifier );
            // The rows are taken before Dispose and returned as they are; an empty result comes
            // back as whatever table DAccess returns.
            DataTable dt=DAccess.DataTable (sqlPara);
            Dispose ();
            return dt;
        }

        /// <summary>
        /// Same 18 arguments, types and order as the method above; only the procedure name differs.
        /// </summary>
        public DataTable HSPR_FeesCommissColligateSecStatist_MultiPaidFilter(int CommID, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, string RegionSNums, long CustTypeID, long ChargeTypeID, int RoomState, long CustID, long RoomID, string BuildSNums, string CarparkIDs, int ListType, int FeesDateType, string PeriodType, string OptUserCode, string OptCode)
        {
            DbParamters sqlPara=new DbParamters ();
            sqlPara.CommandText ="Proc_HSPR_FeesCommissColligateSecStatist_MultiPaidFilter";
            sqlPara.CommandType =CommandType.StoredProcedure; 
            sqlPara.ProcParamters ="@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@RegionSNums,@CustTypeID,@ChargeTypeID,@RoomState,@CustID,@RoomID,@BuildSNums,@CarparkIDs,@ListType,@FeesDateType,@PeriodType,@OptUserCode,@OptCode";
            sqlPara.Add ("CommID",CommID,System.Data.SqlDbType.Int );
            sqlPara.Add ("FeeDueDate1",FeeDueDate1,System.Data.SqlDbType.DateTime );
            sqlPara.Add ("FeeDueDate2",FeeDueDate2,System.Data.SqlDbType.DateTime );
            sqlPara.Add ("ChargeDate1",ChargeDate1,System.Data.SqlDbType.DateTime );
            sqlPara.Add ("ChargeDate2",ChargeDate2,System.Data.SqlDbType.DateTime );
            sqlPara.Add ("RegionSNums",RegionSNums,2000);
            sqlPara.Add ("CustTypeID",CustTypeID,System.Data.SqlDbType.BigInt );
            sqlPara.Add ("ChargeTypeID",ChargeTypeID,System.Data.SqlDbType.BigInt );
            // RoomState is declared Int here as well.
            sqlPara.Add ("RoomState",RoomState,System.Data.SqlDbType.Int );
            sqlPara.Add ("CustID",CustID,System.Data.SqlDbType.BigInt );
            sqlPara.Add ("RoomID",RoomID,System.Data.SqlDbType.BigInt );
            sqlPara.Add ("BuildSNums",BuildSNums,2000);
            sqlPara.Add ("CarparkIDs",CarparkIDs,2000);
            sqlPara.Add ("ListType",ListType,System.Data.SqlDbType.SmallInt );
            sqlPara.Add ("FeesDateType",FeesDateType,System.Data.SqlDbType.SmallInt );
            sqlPara.Add ("PeriodType",PeriodType,20);
            sqlPara.Add ("OptUserCode",OptUserCode,20);
            sqlPara.Add ("OptCode",OptCode,System.Data.SqlDbType.UniqueIdentifier );
            // The result is captured before Dispose and returned unchanged.
            DataTable dt=DAccess.DataTable (sqlPara);
            Dispose ();
            return dt;
        }

        /// <summary>
        /// Third method with the identical 18-argument list; only the procedure name sets it apart.
        /// </summary>
        public DataTable HSPR_FeesCommissColligateSecStatist_MultiAdvancePaidFilter(int CommID, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, string RegionSNums, long CustTypeID, long ChargeTypeID, int RoomState, long CustID, long RoomID, string BuildSNums, string CarparkIDs, int ListType, int FeesDateType, string PeriodType, string OptUserCode, string OptCode)
        {
            DbParamters sqlPara=new DbParamters ();
            sqlPara.CommandText ="Proc_HSPR_FeesCommissColligateSecStatist_MultiAdvancePaidFilter";
            sqlPara.CommandType =CommandType.StoredProcedure; 
            sqlPara.ProcParamters ="@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@RegionSNums,@CustTypeID,@ChargeTypeID,@RoomState,@CustID,@RoomID,@BuildSNums,@CarparkIDs,@ListType,@FeesDateType,@PeriodType,@OptUserCode,@OptCode";
            sqlPara.Add ("CommID",CommID,System.Data.SqlDbType.Int );
            sqlPara.Add ("FeeDueDate1",FeeDueDate1,System.Data.SqlDbType.DateTime );
            sqlPara.Add ("FeeDueDate2",FeeDueDate2,System.Data.SqlDbType.DateTime );
            sqlPara.Add ("ChargeDate1",ChargeDate1,System.Data.SqlDbType.DateTime );
            sqlPara.Add ("ChargeDate2",ChargeDate2,System.Data.SqlDbType.DateTime );
            sqlPara.Add ("RegionSNums",RegionSNums,2000);
            sqlPara.Add ("CustTypeID",CustTypeID,System.Data.SqlDbType.BigInt );
            sqlPara.Add ("ChargeTypeID",ChargeTypeID,System.Data.SqlDbType.BigInt );
            // RoomState is declared Int here too, matching the two methods above.
            sqlPara.Add ("RoomState",RoomState,System.Data.SqlDbType.Int );
            sqlPara.Add ("CustID",CustID,System.Data.SqlDbType.BigInt );
            sqlPara.Add ("RoomID",RoomID,System.Data.SqlDbType.BigInt );
            sqlPara.Add ("BuildSNums",BuildSNums,2000);
            sqlPara.Add ("CarparkIDs",CarparkIDs,2000);
            sqlPara.Add ("ListType",ListType,System.Data.SqlDbType.SmallInt );
            sqlPara.Add ("FeesDateType",FeesDateType,System.Data.SqlDbType.SmallInt );
            sqlPara.Add ("PeriodType",PeriodType,20);
            sqlPara.Add ("OptUserCode",OptUserCode,20);
            sqlPara.Add ("OptCode",OptCode,System.Data.SqlDbType.UniqueIdentifier );
            // The table from DAccess is returned without filtering or reshaping.
            DataTable dt=DAccess.DataTable (sqlPara);
            Dispose ();
            return dt;
        }

        /// <summary>
        /// Takes the same 18 arguments as the three filters above plus IsHis as a 19th. The three
        /// methods that follow share this exact 19-argument list and differ only in the procedure
        /// called.
        /// </summary>
        public DataTable HSPR_FeesCommissColligateSecStatist_MultiPrecReceFilter(int CommID, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, string RegionSNums, long CustTypeID, long ChargeTypeID, int RoomState, long CustID, long RoomID, string BuildSNums, string CarparkIDs, int ListType, int FeesDateType, string PeriodType, string OptUserCode, string OptCode, int IsHis)
        {
            DbParamters sqlPara=new DbParamters ();
            sqlPara.CommandText ="Proc_HSPR_FeesCommissColligateSecStatist_MultiPrecReceFilter";
            sqlPara.CommandType =CommandType.StoredProcedure; 
            // IsHis is the last entry in this name list and the last Add below, so the first 18
            // names stay in the same order as in the 18-argument filters.
            sqlPara.ProcParamters ="@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@RegionSNums,@CustTypeID,@ChargeTypeID,@RoomState,@CustID,@RoomID,@BuildSNums,@CarparkIDs,@ListType,@FeesDateType,@PeriodType,@OptUserCode,@OptCode,@IsHis";
            sqlPara.Add ("CommID",CommID,System.Data.SqlDbType.Int );
            sqlPara.Add ("FeeDueDate1",FeeDueDate1,System.Data.SqlDbType.DateTime );
            sqlPara.Add ("FeeDueDate2",FeeDueDate2,System.Data.SqlDbType.DateTime );
            sqlPara.Add ("ChargeDate1",ChargeDate1,System.Data.SqlDbType.DateTime );
            sqlPara.Add ("ChargeDate2",ChargeDate2,System.Data.SqlDbType.DateTime );
            sqlPara.Add ("RegionSNums",RegionSNums,2000);
            sqlPara.Add ("CustTypeID",CustTypeID,System.Data.SqlDbType.BigInt );
            sqlPara.Add ("ChargeTypeID",ChargeTypeID,System.Data.SqlDbType.BigInt );
            sqlPara.Add ("RoomState",RoomState,System.Data.SqlDbType.Int );
            sqlPara.Add ("CustID",CustID,System.Data.SqlDbType.BigInt );
            sqlPara.Add ("RoomID",RoomID,System.Data.SqlDbType.BigInt );
            sqlPara.Add ("BuildSNums",BuildSNums,2000);
            sqlPara.Add ("CarparkIDs",CarparkIDs,2000);
            sqlPara.Add ("ListType",ListType,System.Data.SqlDbType.SmallInt );
            sqlPara.Add ("FeesDateType",FeesDateType,System.Data.SqlDbType.SmallInt );
            sqlPara.Add ("PeriodType",PeriodType,20);
            sqlPara.Add ("OptUserCode",OptUserCode,20);
            sqlPara.Add ("OptCode",OptCode,System.Data.SqlDbType.UniqueIdentifier );
            // IsHis is declared SmallInt, like the other int flags in this file.
            sqlPara.Add ("IsHis",IsHis,System.Data.SqlDbType.SmallInt );
            // Rows come back through DataTable(sqlPara) just as in the 18-argument filters.
            DataTable dt=DAccess.DataTable (sqlPara);
            Dispose ();
            return dt;
        }

        /// <summary>
        /// Same 19 arguments as the method above; only the procedure name differs.
        /// </summary>
        public DataTable HSPR_FeesCommissColligateSecStatist_MultiPrecOffsetFilter(int CommID, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, string RegionSNums, long CustTypeID, long ChargeTypeID, int RoomState, long CustID, long RoomID, string BuildSNums, string CarparkIDs, int ListType, int FeesDateType, string PeriodType, string OptUserCode, string OptCode, int IsHis)
        {
            DbParamters sqlPara=new DbParamters ();
            sqlPara.CommandText ="Proc_HSPR_FeesCommissColligateSecStatist_MultiPrecOffsetFilter";
            sqlPara.CommandType =CommandType.StoredProcedure; 
            sqlPara.ProcParamters ="@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@RegionSNums,@CustTypeID,@ChargeTypeID,@RoomState,@CustID,@RoomID,@BuildSNums,@CarparkIDs,@ListType,@FeesDateType,@PeriodType,@OptUserCode,@OptCode,@IsHis";
            sqlPara.Add ("CommID",CommID,System.Data.SqlDbType.Int );
            sqlPara.Add ("FeeDueDate1",FeeDueDate1,System.Data.SqlDbType.DateTime );
            sqlPara.Add ("FeeDueDate2",FeeDueDate2,System.Data.SqlDbType.DateTime );
            sqlPara.Add ("ChargeDate1",ChargeDate1,System.Data.SqlDbType.DateTime );
            sqlPara.Add ("ChargeDate2",ChargeDate2,System.Data.SqlDbType.DateTime );
            sqlPara.Add ("RegionSNums",RegionSNums,2000);
            sqlPara.Add ("CustTypeID",CustTypeID,System.Data.SqlDbType.BigInt );
            sqlPara.Add ("ChargeTypeID",ChargeTypeID,System.Data.SqlDbType.BigInt );
            sqlPara.Add ("RoomState",RoomState,System.Data.SqlDbType.Int );
            sqlPara.Add ("CustID",CustID,System.Data.SqlDbType.BigInt );
            sqlPara.Add ("RoomID",RoomID,System.Data.SqlDbType.BigInt );
            sqlPara.Add ("BuildSNums",BuildSNums,2000);
            sqlPara.Add ("CarparkIDs",CarparkIDs,2000);
            sqlPara.Add ("ListType",ListType,System.Data.SqlDbType.SmallInt );
            sqlPara.Add ("FeesDateType",FeesDateType,System.Data.SqlDbType.SmallInt );
            sqlPara.Add ("PeriodType",PeriodType,20);
            sqlPara.Add ("OptUserCode",OptUserCode,20);
            sqlPara.Add ("OptCode",OptCode,System.Data.SqlDbType.UniqueIdentifier );
            // IsHis is again added last, as SmallInt.
            sqlPara.Add ("IsHis",IsHis,System.Data.SqlDbType.SmallInt );
            // The table is stored before Dispose and then returned.
            DataTable dt=DAccess.DataTable (sqlPara);
            Dispose ();
            return dt;
        }

        /// <summary>
        /// Third of the 19-argument filters; its argument list matches the two methods above, and
        /// only the procedure name differs.
        /// </summary>
        public DataTable HSPR_FeesCommissColligateSecStatist_MultiPrecOffsetDelFilter(int CommID, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, string RegionSNums, long CustTypeID, long ChargeTypeID, int RoomState, long CustID, long RoomID, string BuildSNums, string CarparkIDs, int ListType, int FeesDateType, string PeriodType, string OptUserCode, string OptCode, int IsHis)
        {
            DbParamters sqlPara=new DbParamters ();
            sqlPara.CommandText ="Proc_HSPR_FeesCommissColligateSecStatist_MultiPrecOffsetDelFilter";
            sqlPara.CommandType =CommandType.StoredProcedure; 
            sqlPara.ProcParamters ="@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@RegionSNums,@CustTypeID,@ChargeTypeID,@RoomState,@CustID,@RoomID,@BuildSNums,@CarparkIDs,@ListType,@FeesDateType,@PeriodType,@OptUserCode,@OptCode,@IsHis";
            sqlPara.Add ("CommID",CommID,System.Data.SqlDbType.Int );
            sqlPara.Add ("FeeDueDate1",FeeDueDate1,System.Data.SqlDbType.DateTime );
            sqlPara.Add ("FeeDueDate2",FeeDueDate2,System.Data.SqlDbType.DateTime );
            sqlPara.Add ("ChargeDate1",ChargeDate1,System.Data.SqlDbType.DateTime );
            sqlPara.Add ("ChargeDate2",ChargeDate2,System.Data.SqlDbType.DateTime );
            sqlPara.Add ("RegionSNums",RegionSNums,2000);
            sqlPara.Add ("CustTypeID",CustTypeID,System.Data.SqlDbType.BigInt );
            sqlPara.Add ("ChargeTypeID",ChargeTypeID,System.Data.SqlDbType.BigInt );
            sqlPara.Add ("RoomState",RoomState,System.Data.SqlDbType.Int );
            sqlPara.Add ("CustID",CustID,System.Data.SqlDbType.BigInt );
            sqlPara.Add ("RoomID",RoomID,System.Data.SqlDbType.BigInt );
            sqlPara.Add ("BuildSNums",BuildSNums,2000);
            sqlPara.Add ("CarparkIDs",CarparkIDs,2000);
            sqlPara.Add ("ListType",ListType,System.Data.SqlDbType.SmallInt );
            sqlPara.Add ("FeesDateType",FeesDateType,System.Data.SqlDbType.SmallInt );
            sqlPara.Add ("PeriodType",PeriodType,20);
            sqlPara.Add ("OptUserCode",OptUserCode,20);
            sqlPara.Add ("OptCode",OptCode,System.Data.SqlDbType.UniqueIdentifier );
            // IsHis keeps its last position and SmallInt type here as well.
            sqlPara.Add ("IsHis",IsHis,System.Data.SqlDbType.SmallInt );
            // Rows are read and held before Dispose, then returned.
            DataTable dt=DAccess.DataTable (sqlPara);
            Dispose ();
            return dt;
        }

        /// <summary>
        /// Last of the four 19-argument filters; it differs from the other three only in the
        /// procedure it calls.
        /// </summary>
        public DataTable HSPR_FeesCommissColligateSecStatist_MultiWaivOffsetFilter(int CommID, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, string RegionSNums, long CustTypeID, long ChargeTypeID, int RoomState, long CustID, long RoomID, string BuildSNums, string CarparkIDs, int ListType, int FeesDateType, string PeriodType, string OptUserCode, string OptCode, int IsHis)
        {
            DbParamters sqlPara=new DbParamters ();
            sqlPara.CommandText ="Proc_HSPR_FeesCommissColligateSecStatist_MultiWaivOffsetFilter";
            sqlPara.CommandType =CommandType.StoredProcedure; 
            sqlPara.ProcParamters ="@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@RegionSNums,@CustTypeID,@ChargeTypeID,@RoomState,@CustID,@RoomID,@BuildSNums,@CarparkIDs,@ListType,@FeesDateType,@PeriodType,@OptUserCode,@OptCode,@IsHis";
            sqlPara.Add ("CommID",CommID,System.Data.SqlDbType.Int );
            sqlPara.Add ("FeeDueDate1",FeeDueDate1,System.Data.SqlDbType.DateTime );
            sqlPara.Add ("FeeDueDate2",FeeDueDate2,System.Data.SqlDbType.DateTime );
            sqlPara.Add ("ChargeDate1",ChargeDate1,System.Data.SqlDbType.DateTime );
            sqlPara.Add ("ChargeDate2",ChargeDate2,System.Data.SqlDbType.DateTime );
            sqlPara.Add ("RegionSNums",RegionSNums,2000);
            sqlPara.Add ("CustTypeID",CustTypeID,System.Data.SqlDbType.BigInt );
            sqlPara.Add ("ChargeTypeID",ChargeTypeID,System.Data.SqlDbType.BigInt );
            sqlPara.Add ("RoomState",RoomState,System.Data.SqlDbType.Int );
            sqlPara.Add ("CustID",CustID,System.Data.SqlDbType.BigInt );
            sqlPara.Add ("RoomID",RoomID,System.Data.SqlDbType.BigInt );
            sqlPara.Add ("BuildSNums",BuildSNums,2000);
            sqlPara.Add ("CarparkIDs",CarparkIDs,2000);
            sqlPara.Add ("ListType",ListType,System.Data.SqlDbType.SmallInt );
            sqlPara.Add ("FeesDateType",FeesDateType,System.Data.SqlDbType.SmallInt );
            sqlPara.Add ("PeriodType",PeriodType,20);
            sqlPara.Add ("OptUserCode",OptUserCode,20);
            sqlPara.Add ("OptCode",OptCode,System.Data.SqlDbType.UniqueIdentifier );
            // IsHis closes the parameter list, matching its position in the ProcParamters string
            // above.
            sqlPara.Add ("IsHis",IsHis,System.Data.SqlDbType.SmallInt );
            // As in every filter here, one DataTable(sqlPara) call both runs the procedure and
            // yields the rows returned to the caller.
            DataTable dt=DAccess.DataTable (sqlPara);
            Dispose ();
            return dt;
        }
    }
}

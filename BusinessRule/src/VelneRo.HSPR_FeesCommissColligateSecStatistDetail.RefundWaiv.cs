/*
 * Wraps the stored procedures behind a branch-company statistics report. Most methods pack their
 * arguments into a DbParamters object, set a procedure name as the command text, and run it
 * through DAccess. Writes use Excute, and the one filter query that returns rows uses DataTable.
 * The two paging methods instead read view_HSPR_FeesCorpCommissColligateSecStatist_Filter through
 * the inherited GetProcCutPages helper, appending the caller's SQLEx text to the filter. Each
 * DAccess-based method calls Dispose on the instance after its DAccess call returns, and nothing
 * here enforces an order between the calls.
 */
using System;
using KernelDev.DataAccess;
using System.Data;
using System.Data.SqlClient;
using DBComTables;

namespace BusinessRule
{
    public partial class VelneRo
    {
        /// <summary>
        /// 分公司往来调账、代付对账、往来转费用明细统计表 -多收预收款对冲明细统计
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="UserCode"></param>
        /// <param name="FeeDueDate1"></param>
        /// <param name="FeeDueDate2"></param>
        /// <param name="ChargeDate1"></param>
        /// <param name="ChargeDate2"></param>
        /// <param name="CustID"></param>
        /// <param name="RoomID"></param>
        /// <param name="BuildSNums"></param>
        /// <param name="CarparkIDs"></param>
        /// <param name="RegionSNums"></param>
        /// <param name="CustTypeID"></param>
        /// <param name="ChargeTypeID"></param>
        /// <param name="RoomState"></param>
        /// <param name="IsProperty"></param>
        /// <param name="OptUserCode"></param>
        /// <param name="OptCode"></param>
        /// <param name="CostID"></param>
        /// <param name="StanID"></param>
        /// <param name="ListType"></param>
        /// <param name="FeesDateType"></param>
        /// <param name="PeriodType"></param>
        /// <param name="FeesType"></param>
        /// <param name="StatType"></param>
        /// <param name="StatID"></param>
        /// <param name="IsCommision"></param>
        /// <param name="IsHis"></param>
        /// <param name="IsLateFee"></param>
        public void HSPR_FeesCommissColligateSecStatistDetail_MultiPrecRefundInsUpdate(int CommID,string UserCode
            ,string FeeDueDate1,string FeeDueDate2,string ChargeDate1,string ChargeDate2,long CustID
            , long RoomID, string BuildSNums, string CarparkIDs, string RegionSNums, long CustTypeID, long ChargeTypeID
            , int RoomState, int IsProperty, string OptUserCode, string OptCode
            , long CostID, long StanID, int ListType, int FeesDateType,string PeriodType, string FeesType, int StatType, long StatID, int IsCommision, int IsHis, int IsLateFee)
        {            
            // A fresh DbParamters is built on every call, so no parameter state carries over
            // between this method and the other wrappers in the class.
            DbParamters pars = new DbParamters();
            // The command text is the bare procedure name. The six detail wrappers differ only on
            // this line, and each sends the same 28 arguments with the same types and sizes.
            pars.CommandText = "Proc_HSPR_FeesCommissColligateSecStatistDetail_MultiPrecRefundInsUpdate";
            pars.CommandType = CommandType.StoredProcedure;
            // ProcParamters holds the full @-prefixed name list as one comma-joined string. It and
            // the Add calls below are maintained separately by hand, so adding or removing a
            // parameter means editing both places.
            pars.ProcParamters = "@CommID,@UserCode"
                + ",@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@CustID"
            + ",@RoomID,@BuildSNums,@CarparkIDs,@RegionSNums,@CustTypeID,@ChargeTypeID"
            + ",@RoomState,@IsProperty,@OptUserCode,@OptCode"
            + ",@CostID,@StanID,@ListType,@FeesDateType,@PeriodType,@StatType,@FeesType,@StatID,@IsCommision,@IsHis,@IsLateFee";
 

            // Add takes the name without the @ sign while ProcParamters uses it with one, for
            // example "CommID" here against "@CommID" in the list above.
            pars.Add("CommID", CommID, SqlDbType.Int);
            // String parameters are added with a numeric size instead of a SqlDbType. The size is
            // 20 for the user, period and fee type codes, and 2000 for the three list-like
            // strings.
            pars.Add("UserCode", UserCode, 20);
            // The four date bounds arrive as strings yet are tagged SqlDbType.DateTime, so they
            // are expected in a form convertible to a date. FeeDueDate1/2 and ChargeDate1/2 are
            // two separate ranges sent side by side.
            pars.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            pars.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            pars.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            pars.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
            pars.Add("CustID", CustID, SqlDbType.BigInt);
            pars.Add("RoomID", RoomID, SqlDbType.BigInt);
            // BuildSNums, CarparkIDs and RegionSNums each go across as one string of up to 2000
            // characters rather than as separate values.
            pars.Add("BuildSNums", BuildSNums, 2000);
            pars.Add("CarparkIDs", CarparkIDs, 2000);
            pars.Add("RegionSNums", RegionSNums, 2000);
            pars.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            pars.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            pars.Add("RoomState", RoomState, SqlDbType.BigInt);
            pars.Add("IsProperty", IsProperty, SqlDbType.SmallInt);
            pars.Add("OptUserCode", OptUserCode, 20);
            // OptCode is a string tagged UniqueIdentifier, so it is expected to carry GUID text.
            pars.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);

            pars.Add("CostID", CostID, SqlDbType.BigInt);
            pars.Add("StanID", StanID, SqlDbType.BigInt);
            pars.Add("ListType", ListType, SqlDbType.SmallInt);
            pars.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
            pars.Add("PeriodType", PeriodType, 20);
            pars.Add("FeesType", FeesType, 20);
            pars.Add("StatType", StatType, SqlDbType.SmallInt);
            pars.Add("StatID", StatID, SqlDbType.BigInt);
            pars.Add("IsCommision", IsCommision, SqlDbType.SmallInt);
            pars.Add("IsHis", IsHis, SqlDbType.SmallInt);
            pars.Add("IsLateFee", IsLateFee, SqlDbType.SmallInt);
            // Excute is used because nothing is read back from this procedure, and no result is
            // passed to the caller. If it throws, the exception propagates and the Dispose below
            // is not reached.
            DAccess.Excute(pars);
            // Dispose runs on this instance only after the procedure call has returned, ending the
            // wrapper.
            this.Dispose();
        }
        /// <summary>
        /// 分公司往来调账、代付对账、往来转费用明细统计表 -退款明细统计
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="UserCode"></param>
        /// <param name="FeeDueDate1"></param>
        /// <param name="FeeDueDate2"></param>
        /// <param name="ChargeDate1"></param>
        /// <param name="ChargeDate2"></param>
        /// <param name="CustID"></param>
        /// <param name="RoomID"></param>
        /// <param name="BuildSNums"></param>
        /// <param name="CarparkIDs"></param>
        /// <param name="RegionSNums"></param>
        /// <param name="CustTypeID"></param>
        /// <param name="ChargeTypeID"></param>
        /// <param name="RoomState"></param>
        /// <param name="IsProperty"></param>
        /// <param name="OptUserCode"></param>
        /// <param name="OptCode"></param>
        /// <param name="CostID"></param>
        /// <param name="StanID"></param>
        /// <param name="ListType"></param>
        /// <param name="FeesDateType"></param>
        /// <param name="PeriodType"></param>
        /// <param name="FeesType"></param>
        /// <param name="StatType"></param>
        /// <param name="StatID"></param>
        /// <param name="IsCommision"></param>
        /// <param name="IsHis"></param>
        /// <param name="IsLateFee"></param>
        public void HSPR_FeesCommissColligateSecStatistDetail_MultiRefundInsUpdate(int CommID, string UserCode
            , string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, long CustID
            , long RoomID, string BuildSNums, string CarparkIDs, string RegionSNums, long CustTypeID, long ChargeTypeID
            , int RoomState, int IsProperty, string OptUserCode, string OptCode
            , long CostID, long StanID, int ListType, int FeesDateType, string PeriodType, string FeesType, int StatType, long StatID, int IsCommision, int IsHis, int IsLateFee)
        {
            // Builds its own parameter set from scratch like the first detail wrapper; only the
            // procedure name on the next line sets it apart.
            DbParamters pars = new DbParamters();
            pars.CommandText = "Proc_HSPR_FeesCommissColligateSecStatistDetail_MultiRefundInsUpdate";
            pars.CommandType = CommandType.StoredProcedure;
            // This name list is identical across the six detail wrappers, so a change to their
            // shared signature has to be repeated in every copy of this string.
            pars.ProcParamters = "@CommID,@UserCode"
                + ",@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@CustID"
            + ",@RoomID,@BuildSNums,@CarparkIDs,@RegionSNums,@CustTypeID,@ChargeTypeID"
            + ",@RoomState,@IsProperty,@OptUserCode,@OptCode"
            + ",@CostID,@StanID,@ListType,@FeesDateType,@PeriodType,@StatType,@FeesType,@StatID,@IsCommision,@IsHis,@IsLateFee";


            pars.Add("CommID", CommID, SqlDbType.Int);
            pars.Add("UserCode", UserCode, 20);
            pars.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            pars.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            pars.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            pars.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
            pars.Add("CustID", CustID, SqlDbType.BigInt);
            pars.Add("RoomID", RoomID, SqlDbType.BigInt);
            pars.Add("BuildSNums", BuildSNums, 2000);
            pars.Add("CarparkIDs", CarparkIDs, 2000);
            pars.Add("RegionSNums", RegionSNums, 2000);
            pars.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            pars.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            pars.Add("RoomState", RoomState, SqlDbType.BigInt);
            pars.Add("IsProperty", IsProperty, SqlDbType.SmallInt);
            pars.Add("OptUserCode", OptUserCode, 20);
            pars.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);

            pars.Add("CostID", CostID, SqlDbType.BigInt);
            pars.Add("StanID", StanID, SqlDbType.BigInt);
            pars.Add("ListType", ListType, SqlDbType.SmallInt);
            pars.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
            pars.Add("PeriodType", PeriodType, 20);
            pars.Add("FeesType", FeesType, 20);
            pars.Add("StatType", StatType, SqlDbType.SmallInt);
            pars.Add("StatID", StatID, SqlDbType.BigInt);
            // IsCommision, IsHis and IsLateFee are int arguments sent as SmallInt, so their values
            // have to fit the SmallInt range of -32768 to 32767.
            pars.Add("IsCommision", IsCommision, SqlDbType.SmallInt);
            pars.Add("IsHis", IsHis, SqlDbType.SmallInt);
            pars.Add("IsLateFee", IsLateFee, SqlDbType.SmallInt);
            // Runs the procedure for its side effects only; the method returns void and hands no
            // count or status back.
            DAccess.Excute(pars);
            this.Dispose();
        }
        /// <summary>
        /// 分公司往来调账、代付对账、往来转费用明细统计表 -冲销明细统计
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="UserCode"></param>
        /// <param name="FeeDueDate1"></param>
        /// <param name="FeeDueDate2"></param>
        /// <param name="ChargeDate1"></param>
        /// <param name="ChargeDate2"></param>
        /// <param name="CustID"></param>
        /// <param name="RoomID"></param>
        /// <param name="BuildSNums"></param>
        /// <param name="CarparkIDs"></param>
        /// <param name="RegionSNums"></param>
        /// <param name="CustTypeID"></param>
        /// <param name="ChargeTypeID"></param>
        /// <param name="RoomState"></param>
        /// <param name="IsProperty"></param>
        /// <param name="OptUserCode"></param>
        /// <param name="OptCode"></param>
        /// <param name="CostID"></param>
        /// <param name="StanID"></param>
        /// <param name="ListType"></param>
        /// <param name="FeesDateType"></param>
        /// <param name="PeriodType"></param>
        /// <param name="FeesType"></param>
        /// <param name="StatType"></param>
        /// <param name="StatID"></param>
        /// <param name="IsCommision"></param>
        /// <param name="IsHis"></param>
        /// <param name="IsLateFee"></param>
        public void HSPR_FeesCommissColligateSecStatistDetail_MultiWaivOffsetInsUpdate(int CommID, string UserCode
            , string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, long CustID
            , long RoomID, string BuildSNums, string CarparkIDs, string RegionSNums, long CustTypeID, long ChargeTypeID
            , int RoomState, int IsProperty, string OptUserCode, string OptCode
            , long CostID, long StanID, int ListType, int FeesDateType, string PeriodType, string FeesType, int StatType, long StatID, int IsCommision, int IsHis, int IsLateFee)
        {

            // This procedure name is the base of a pair: the DelInsUpdate wrapper below sends the
            // same arguments to a procedure whose name only inserts Del.
            DbParamters pars = new DbParamters();
            pars.CommandText = "Proc_HSPR_FeesCommissColligateSecStatistDetail_MultiWaivOffsetInsUpdate";
            pars.CommandType = CommandType.StoredProcedure;
            pars.ProcParamters = "@CommID,@UserCode"
                + ",@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@CustID"
            + ",@RoomID,@BuildSNums,@CarparkIDs,@RegionSNums,@CustTypeID,@ChargeTypeID"
            + ",@RoomState,@IsProperty,@OptUserCode,@OptCode"
            + ",@CostID,@StanID,@ListType,@FeesDateType,@PeriodType,@StatType,@FeesType,@StatID,@IsCommision,@IsHis,@IsLateFee";


            pars.Add("CommID", CommID, SqlDbType.Int);
            pars.Add("UserCode", UserCode, 20);
            pars.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            pars.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            pars.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            pars.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
            pars.Add("CustID", CustID, SqlDbType.BigInt);
            pars.Add("RoomID", RoomID, SqlDbType.BigInt);
            pars.Add("BuildSNums", BuildSNums, 2000);
            pars.Add("CarparkIDs", CarparkIDs, 2000);
            pars.Add("RegionSNums", RegionSNums, 2000);
            pars.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            pars.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            pars.Add("RoomState", RoomState, SqlDbType.BigInt);
            pars.Add("IsProperty", IsProperty, SqlDbType.SmallInt);
            pars.Add("OptUserCode", OptUserCode, 20);
            pars.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);

            pars.Add("CostID", CostID, SqlDbType.BigInt);
            pars.Add("StanID", StanID, SqlDbType.BigInt);
            pars.Add("ListType", ListType, SqlDbType.SmallInt);
            pars.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
            pars.Add("PeriodType", PeriodType, 20);
            pars.Add("FeesType", FeesType, 20);
            pars.Add("StatType", StatType, SqlDbType.SmallInt);
            pars.Add("StatID", StatID, SqlDbType.BigInt);
            pars.Add("IsCommision", IsCommision, SqlDbType.SmallInt);
            pars.Add("IsHis", IsHis, SqlDbType.SmallInt);
            pars.Add("IsLateFee", IsLateFee, SqlDbType.SmallInt);
            DAccess.Excute(pars);
            this.Dispose();
        }
        /// <summary>
        /// Has no summary of its own. Apart from the procedure name it repeats the WaivOffset
        /// wrapper above argument for argument, so the two must be kept in step when the parameter
        /// list changes.
        /// </summary>
        public void HSPR_FeesCommissColligateSecStatistDetail_MultiWaivOffsetDelInsUpdate(int CommID, string UserCode
            , string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, long CustID
            , long RoomID, string BuildSNums, string CarparkIDs, string RegionSNums, long CustTypeID, long ChargeTypeID
            , int RoomState, int IsProperty, string OptUserCode, string OptCode
            , long CostID, long StanID, int ListType, int FeesDateType, string PeriodType, string FeesType, int StatType, long StatID, int IsCommision, int IsHis, int IsLateFee)
        {
            DbParamters pars = new DbParamters();
            // Only this name differs from the wrapper above; the name list, types, sizes and order
            // of Add calls that follow are the same.
            pars.CommandText = "Proc_HSPR_FeesCommissColligateSecStatistDetail_MultiWaivOffsetDelInsUpdate";
            pars.CommandType = CommandType.StoredProcedure;
            pars.ProcParamters = "@CommID,@UserCode"
                + ",@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@CustID"
            + ",@RoomID,@BuildSNums,@CarparkIDs,@RegionSNums,@CustTypeID,@ChargeTypeID"
            + ",@RoomState,@IsProperty,@OptUserCode,@OptCode"
            + ",@CostID,@StanID,@ListType,@FeesDateType,@PeriodType,@StatType,@FeesType,@StatID,@IsCommision,@IsHis,@IsLateFee";


            pars.Add("CommID", CommID, SqlDbType.Int);
            pars.Add("UserCode", UserCode, 20);
            pars.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            pars.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            pars.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            pars.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
            pars.Add("CustID", CustID, SqlDbType.BigInt);
            pars.Add("RoomID", RoomID, SqlDbType.BigInt);
            pars.Add("BuildSNums", BuildSNums, 2000);
            pars.Add("CarparkIDs", CarparkIDs, 2000);
            pars.Add("RegionSNums", RegionSNums, 2000);
            pars.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            pars.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            pars.Add("RoomState", RoomState, SqlDbType.BigInt);
            pars.Add("IsProperty", IsProperty, SqlDbType.SmallInt);
            pars.Add("OptUserCode", OptUserCode, 20);
            pars.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);

            pars.Add("CostID", CostID, SqlDbType.BigInt);
            pars.Add("StanID", StanID, SqlDbType.BigInt);
            pars.Add("ListType", ListType, SqlDbType.SmallInt);
            pars.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
            pars.Add("PeriodType", PeriodType, 20);
            pars.Add("FeesType", FeesType, 20);
            pars.Add("StatType", StatType, SqlDbType.SmallInt);
            pars.Add("StatID", StatID, SqlDbType.BigInt);
            pars.Add("IsCommision", IsCommision, SqlDbType.SmallInt);
            pars.Add("IsHis", IsHis, SqlDbType.SmallInt);
            pars.Add("IsLateFee", IsLateFee, SqlDbType.SmallInt);
            // As in every detail wrapper, the method has no return value, so any outcome of the
            // procedure is visible only in what it writes.
            DAccess.Excute(pars);
            this.Dispose();
        }
        /// <summary>
        /// 分公司往来调账、代付对账、往来转费用明细统计表 -预收冲销统计明细
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="UserCode"></param>
        /// <param name="FeeDueDate1"></param>
        /// <param name="FeeDueDate2"></param>
        /// <param name="ChargeDate1"></param>
        /// <param name="ChargeDate2"></param>
        /// <param name="CustID"></param>
        /// <param name="RoomID"></param>
        /// <param name="BuildSNums"></param>
        /// <param name="CarparkIDs"></param>
        /// <param name="RegionSNums"></param>
        /// <param name="CustTypeID"></param>
        /// <param name="ChargeTypeID"></param>
        /// <param name="RoomState"></param>
        /// <param name="IsProperty"></param>
        /// <param name="OptUserCode"></param>
        /// <param name="OptCode"></param>
        /// <param name="CostID"></param>
        /// <param name="StanID"></param>
        /// <param name="ListType"></param>
        /// <param name="FeesDateType"></param>
        /// <param name="PeriodType"></param>
        /// <param name="FeesType"></param>
        /// <param name="StatType"></param>
        /// <param name="StatID"></param>
        /// <param name="IsCommision"></param>
        /// <param name="IsHis"></param>
        /// <param name="IsLateFee"></param>
        public void HSPR_FeesCommissColligateSecStatistDetail_MultiPrecOffsetStatInsUpdate(int CommID, string UserCode
         , string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, long CustID
         , long RoomID, string BuildSNums, string CarparkIDs, string RegionSNums, long CustTypeID, long ChargeTypeID
         , int RoomState, int IsProperty, string OptUserCode, string OptCode
         , long CostID, long StanID, int ListType, int FeesDateType, string PeriodType, string FeesType, int StatType, long StatID, int IsCommision, int IsHis, int IsLateFee)
        {

            DbParamters pars = new DbParamters();
            // Paired with MultiPrecOffsetStatDelInsUpdate below in the same way as the WaivOffset
            // pair above, sharing the full 28-argument set.
            pars.CommandText = "Proc_HSPR_FeesCommissColligateSecStatistDetail_MultiPrecOffsetStatInsUpdate";
            pars.CommandType = CommandType.StoredProcedure;
            pars.ProcParamters = "@CommID,@UserCode"
                + ",@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@CustID"
            + ",@RoomID,@BuildSNums,@CarparkIDs,@RegionSNums,@CustTypeID,@ChargeTypeID"
            + ",@RoomState,@IsProperty,@OptUserCode,@OptCode"
            + ",@CostID,@StanID,@ListType,@FeesDateType,@PeriodType,@StatType,@FeesType,@StatID,@IsCommision,@IsHis,@IsLateFee";


            pars.Add("CommID", CommID, SqlDbType.Int);
            pars.Add("UserCode", UserCode, 20);
            pars.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            pars.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            pars.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            pars.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
            pars.Add("CustID", CustID, SqlDbType.BigInt);
            pars.Add("RoomID", RoomID, SqlDbType.BigInt);
            pars.Add("BuildSNums", BuildSNums, 2000);
            pars.Add("CarparkIDs", CarparkIDs, 2000);
            pars.Add("RegionSNums", RegionSNums, 2000);
            pars.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            pars.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            pars.Add("RoomState", RoomState, SqlDbType.BigInt);
            pars.Add("IsProperty", IsProperty, SqlDbType.SmallInt);
            pars.Add("OptUserCode", OptUserCode, 20);
            pars.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);

            pars.Add("CostID", CostID, SqlDbType.BigInt);
            pars.Add("StanID", StanID, SqlDbType.BigInt);
            pars.Add("ListType", ListType, SqlDbType.SmallInt);
            pars.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
            pars.Add("PeriodType", PeriodType, 20);
            pars.Add("FeesType", FeesType, 20);
            pars.Add("StatType", StatType, SqlDbType.SmallInt);
            pars.Add("StatID", StatID, SqlDbType.BigInt);
            pars.Add("IsCommision", IsCommision, SqlDbType.SmallInt);
            pars.Add("IsHis", IsHis, SqlDbType.SmallInt);
            pars.Add("IsLateFee", IsLateFee, SqlDbType.SmallInt);
            DAccess.Excute(pars);
            this.Dispose();
        }
        /// <summary>
        /// Undocumented counterpart of the wrapper above. It takes the same 28 arguments with the
        /// same types and sizes, and its procedure name differs only by Del.
        /// </summary>
        public void HSPR_FeesCommissColligateSecStatistDetail_MultiPrecOffsetStatDelInsUpdate(int CommID, string UserCode
            , string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, long CustID
            , long RoomID, string BuildSNums, string CarparkIDs, string RegionSNums, long CustTypeID, long ChargeTypeID
            , int RoomState, int IsProperty, string OptUserCode, string OptCode
            , long CostID, long StanID, int ListType, int FeesDateType, string PeriodType, string FeesType, int StatType, long StatID, int IsCommision, int IsHis, int IsLateFee)
        {
            DbParamters pars = new DbParamters();
            pars.CommandText = "Proc_HSPR_FeesCommissColligateSecStatistDetail_MultiPrecOffsetStatDelInsUpdate";
            pars.CommandType = CommandType.StoredProcedure;
            pars.ProcParamters = "@CommID,@UserCode"
                + ",@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@CustID"
            + ",@RoomID,@BuildSNums,@CarparkIDs,@RegionSNums,@CustTypeID,@ChargeTypeID"
            + ",@RoomState,@IsProperty,@OptUserCode,@OptCode"
            + ",@CostID,@StanID,@ListType,@FeesDateType,@PeriodType,@StatType,@FeesType,@StatID,@IsCommision,@IsHis,@IsLateFee";


            pars.Add("CommID", CommID, SqlDbType.Int);
            pars.Add("UserCode", UserCode, 20);
            pars.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            pars.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            pars.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            pars.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
            pars.Add("CustID", CustID, SqlDbType.BigInt);
            pars.Add("RoomID", RoomID, SqlDbType.BigInt);
            pars.Add("BuildSNums", BuildSNums, 2000);
            pars.Add("CarparkIDs", CarparkIDs, 2000);
            pars.Add("RegionSNums", RegionSNums, 2000);
            pars.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            pars.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            pars.Add("RoomState", RoomState, SqlDbType.BigInt);
            pars.Add("IsProperty", IsProperty, SqlDbType.SmallInt);
            pars.Add("OptUserCode", OptUserCode, 20);
            pars.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);

            pars.Add("CostID", CostID, SqlDbType.BigInt);
            pars.Add("StanID", StanID, SqlDbType.BigInt);
            pars.Add("ListType", ListType, SqlDbType.SmallInt);
            pars.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
            pars.Add("PeriodType", PeriodType, 20);
            pars.Add("FeesType", FeesType, 20);
            pars.Add("StatType", StatType, SqlDbType.SmallInt);
            pars.Add("StatID", StatID, SqlDbType.BigInt);
            pars.Add("IsCommision", IsCommision, SqlDbType.SmallInt);
            pars.Add("IsHis", IsHis, SqlDbType.SmallInt);
            pars.Add("IsLateFee", IsLateFee, SqlDbType.SmallInt);
            DAccess.Excute(pars);
            // Disposes the instance after the call, as every wrapper here does.
            this.Dispose();
        }
        /// <summary>
        /// 分公司往来调账、代付对账、往来转费用明细统计表 -预收统计
        ///分公司往来调账、代付对账、往来转费用明细统计表 -退款统计
        ///分公司往来调账、代付对账、往来转费用明细统计表 -冲销统计
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="UserCode"></param>
        /// <param name="FeeDueDate1"></param>
        /// <param name="FeeDueDate2"></param>
        /// <param name="ChargeDate1"></param>
        /// <param name="ChargeDate2"></param>
        public void HSPR_FeesCommissColligateSecStatistDetail_UpdateStatist(int CommID, string UserCode
            , string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2)
        {

            // Sends only CommID, UserCode and the two date ranges. None of the customer, room,
            // type or flag arguments of the detail wrappers reach this procedure.
            DbParamters pars = new DbParamters();
            pars.CommandText = "Proc_HSPR_FeesCommissColligateSecStatistDetail_UpdateStatist";
            pars.CommandType = CommandType.StoredProcedure;
            // Six names here match the six Add calls below, which use the same types and sizes as
            // in the detail wrappers.
            pars.ProcParamters = "@CommID,@UserCode,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2";
            pars.Add("CommID", CommID, SqlDbType.Int);
            pars.Add("UserCode", UserCode, 20);
            pars.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            pars.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            pars.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            pars.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);

            DAccess.Excute(pars);
            this.Dispose();
        }
        /// <summary>
        /// 分公司往来调账、代付对账、往来转费用明细统计表 -预收统计
        ///分公司往来调账、代付对账、往来转费用明细统计表 -退款统计
        ///分公司往来调账、代付对账、往来转费用明细统计表 -冲销统计
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="UserCode"></param>
        /// <param name="FeeDueDate1"></param>
        /// <param name="FeeDueDate2"></param>
        /// <param name="ChargeDate1"></param>
        /// <param name="ChargeDate2"></param>
        public void HSPR_FeesCommissColligateSecStatistDetail_UpdateStatistStep(int CommID, string UserCode
            , string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2,int StepNum)
        {

            DbParamters pars = new DbParamters();
            // The procedure name is assembled at run time by appending StepNum. For example,
            // StepNum 2 gives Proc_HSPR_FeesCommissColligateSecStatistDetail_UpdateStatistStep2,
            // and -1 gives ...UpdateStatistStep-1. The trailing empty string adds nothing. StepNum
            // is not checked here, so a number with no matching procedure shows up only when the
            // database call is made.
            pars.CommandText = "Proc_HSPR_FeesCommissColligateSecStatistDetail_UpdateStatistStep"+StepNum+"";
            pars.CommandType = CommandType.StoredProcedure;
            // Apart from the step-dependent name, the parameters are the same six as in
            // UpdateStatist above.
            pars.ProcParamters = "@CommID,@UserCode,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2";
            pars.Add("CommID", CommID, SqlDbType.Int);
            pars.Add("UserCode", UserCode, 20);
            pars.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            pars.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            pars.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            pars.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);

            DAccess.Excute(pars);
            this.Dispose();
        }
        /// <summary>
        /// 分公司往来调账、代付对账、往来转费用统计表
        /// </summary>
        /// <param name="pageCount">输出参数 返回总页数</param>
        /// <param name="Counts">输出参数 返回 总数量,</param>
        /// <param name="PageNo">当前页码数</param>
        /// <param name="PageSize">页面显示的数量</param>
        public System.Data.DataTable HSPR_FeesCorpCommissColligateSecStatist_CutPage(out int pageCount
            , out int Counts, string SQLEx
             , int PageNo, int PageSize)
        {
            // Reads one page of the statistics view. Unlike the wrappers above, it goes through
            // the inherited GetProcCutPages helper and never calls Dispose.
            DataTable TABLENAME = null;
            string Tables = "view_HSPR_FeesCorpCommissColligateSecStatist_Filter";
            string ZdNames = "*";
            // StatID is both the key column and the order column, each with sort flag 0, so pages
            // are keyed and ordered on the same column.
            string KeyZdName = "StatID";
            int KeySort = 0;
           
            string Filter = "";
            string OrderZdName = "StatID";
            int OrderSort = 0;

            // The filter becomes a single space followed by SQLEx as given. An empty SQLEx leaves
            // just " ", and a non-empty one, for instance "and CommID=1", becomes " and CommID=1".
            Filter = " ";
            Filter += SQLEx;


            // The helper's argument order differs from this method's signature: Counts comes
            // before pageCount, and PageSize before PageNo. Swapping them here would exchange
            // total rows with total pages and page size with page number.
            TABLENAME = GetProcCutPages(out Counts, out pageCount, Tables, ZdNames, PageSize, PageNo, KeyZdName, KeySort
                , Filter, OrderZdName, OrderSort);
            return TABLENAME;
        }
        /// <summary>
        /// 分公司往来调账、代付对账、往来转费用统计表
        /// </summary>
        public System.Data.DataTable HSPR_FeesCorpCommissColligateSecStatist_MultiFilter(string SQLEx)
        {


            // The caller's SQLEx goes to this procedure as a parameter of size 1000, instead of
            // being appended to a view filter as in the two paging methods.
            DbParamters pars = new DbParamters();
            pars.CommandText = "Proc_HSPR_FeesCorpCommissColligateSecStatist_MultiFilter";
            pars.CommandType = CommandType.StoredProcedure;
            pars.ProcParamters = "@SQLEx";

            pars.Add("SQLEx", SQLEx, 1000);
            // DataTable is used instead of Excute because this procedure's rows are wanted. The
            // table is captured before Dispose runs and is then returned.
            DataTable dataTemp = DAccess.DataTable(pars);
            this.Dispose();
            return dataTemp;
        }
        /// <summary>
        /// 分公司往来调账、代付对账、往来转费用统计表
        /// </summary>
        public void HSPR_FeesCorpCommissColligateSecStatist_MultiInsUpdate(int CommID,string UserCode
        ,string FeeDueDate1,string FeeDueDate2,string ChargeDate1,string ChargeDate2
        ,int StatType,long CorpCostID,long CorpStanID,string PeriodType, string FeesType,decimal Amount)
        {
            // A zero Amount ends the call before any parameter is built or the database is
            // reached, and Dispose is not called on that path. Decimal equality ignores scale, so
            // 0.00m also returns early, while any nonzero value such as -5.5m or 12m goes on.
            if (Amount == 0) return;
            DbParamters pars = new DbParamters();
            pars.CommandText = "Proc_HSPR_FeesCorpCommissColligateSecStatist_MultiInsUpdate";
            pars.CommandType = CommandType.StoredProcedure;
            // Twelve names, matching the twelve Add calls below; StatType, the two Corp IDs, the
            // codes and Amount follow the shared date block.
            pars.ProcParamters = "@CommID,@UserCode,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2"
                + ",@StatType,@CorpCostID,@CorpStanID,@PeriodType,@FeesType,@Amount";


            pars.Add("CommID", CommID, SqlDbType.Int);
            pars.Add("UserCode", UserCode, 20);
            pars.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            pars.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            pars.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            pars.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
            
            pars.Add("StatType", StatType, SqlDbType.SmallInt);
            // CorpCostID and CorpStanID take the place that CostID and StanID hold in the detail
            // wrappers, under their own parameter names.
            pars.Add("CorpCostID", CorpCostID, SqlDbType.BigInt);
            pars.Add("CorpStanID", CorpStanID, SqlDbType.BigInt);
            pars.Add("PeriodType", PeriodType, 20);
            pars.Add("FeesType", FeesType, 20);
            // Amount is tagged Decimal with no precision or scale set in this code.
            pars.Add("Amount", Amount, SqlDbType.Decimal);
           
            DAccess.Excute(pars);
            this.Dispose();
        }
        /// <summary>
        /// 分公司往来调账、代付对账、往来转费用统计表
        /// </summary>
        public void HSPR_FeesCorpCommissColligateSecStatist_MultiDeleteMain(string UserCode)
        {

            // Sends nothing but UserCode, so whatever this procedure acts on is chosen by that one
            // value.
            DbParamters pars = new DbParamters();
            pars.CommandText = "Proc_HSPR_FeesCorpCommissColligateSecStatist_MultiDeleteMain";
            pars.CommandType = CommandType.StoredProcedure;
            pars.ProcParamters = "@UserCode";

            pars.Add("UserCode", UserCode, 20);
            DAccess.Excute(pars);
            this.Dispose();
        }
        /// <summary>
        /// 分公司往来调账、代付对账、往来转费用统计表
        /// </summary>
        public void HSPR_FeesCorpCommissColligateSecStatist_MultiUpdateStatist(string UserCode
       , string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2,int IsPrec)
        {

            // Unlike the detail UpdateStatist wrapper, this one sends no CommID and adds IsPrec,
            // an int tagged SmallInt.
            DbParamters pars = new DbParamters();
            pars.CommandText = "Proc_HSPR_FeesCorpCommissColligateSecStatist_MultiUpdateStatist";
            pars.CommandType = CommandType.StoredProcedure;
            pars.ProcParamters = "@UserCode,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@IsPrec";
            pars.Add("UserCode", UserCode, 20);
            pars.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            pars.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            pars.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            pars.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
            pars.Add("IsPrec", IsPrec, SqlDbType.SmallInt);

            DAccess.Excute(pars);
            this.Dispose();
        }
        /// <summary>
        /// 分公司往来调账、代付对账、往来转费用统计表
        /// </summary>
        /// <param name="pageCount">输出参数 返回总页数</param>
        /// <param name="Counts">输出参数 返回 总数量,</param>
        /// <param name="PageNo">当前页码数</param>
        /// <param name="PageSize">页面显示的数量</param>
        public System.Data.DataTable HSPR_FeesCorpCommissColligateSecStatist_MultiCutPage(out int pageCount
            , out int Counts, string SQLEx
             , int PageNo, int PageSize)
        {
            // Same body as HSPR_FeesCorpCommissColligateSecStatist_CutPage above, against the same
            // view with the same key, order and filter handling; the two methods differ only in
            // name.
            DataTable TABLENAME = null;
            string Tables = "view_HSPR_FeesCorpCommissColligateSecStatist_Filter";
            string ZdNames = "*";
            string KeyZdName = "StatID";
            int KeySort = 0;

            string Filter = "";
            string OrderZdName = "StatID";
            int OrderSort = 0;

            // As above, the filter is a single space followed by SQLEx unchanged.
            Filter = " ";
            Filter += SQLEx;
         

            // The same argument order applies as in the other paging method: Counts before
            // pageCount, and PageSize before PageNo.
            TABLENAME = GetProcCutPages(out Counts, out pageCount, Tables, ZdNames, PageSize, PageNo, KeyZdName, KeySort
                , Filter, OrderZdName, OrderSort);
            return TABLENAME;
        }
    }
}

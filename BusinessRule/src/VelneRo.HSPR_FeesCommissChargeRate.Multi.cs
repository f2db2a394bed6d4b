/*
 * Most public methods of this part of VelneRo wrap one stored procedure call each. They fill a new
 * KernelDev.DataAccess.DbParamters with the procedure name, a comma-separated list of "@"-prefixed
 * parameter names and one typed Add per name. They then hand it to DAccess, reading rows back with
 * DataTable or running a write with Excute, and call Dispose before returning. The subsidy methods
 * share one set of filter inputs and differ only in procedure name and an optional trailing flag.
 * The corporate methods key on UserCode, a caller-built SQLEx or a CommIDs string, and the paging
 * method calls GetProcCutPages on a fixed view instead.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using KernelDev.DataAccess;

namespace BusinessRule
{
    public partial class VelneRo
    {
        #region 补贴

        #region 多次冲预收

        /// <summary>
        /// 多次冲减免-费用补贴筛选
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="FeeDueDate1"></param>
        /// <param name="FeeDueDate2"></param>
        /// <param name="ChargeDate1"></param>
        /// <param name="ChargeDate2"></param>
        /// <param name="BuildSNums"></param>
        /// <param name="CarparkIDs"></param>
        /// <param name="RegionSNums"></param>
        /// <param name="CustTypeID"></param>
        /// <param name="ChargeTypeID"></param>
        /// <param name="RoomStates"></param>
        /// <param name="PeriodType"></param>
        /// <param name="OptUserCode"></param>
        /// <param name="OptCode"></param>
        /// <returns></returns>
        public DataTable HSPR_FeesCommissChargeRate_MultiWaivOffsetFilter(int CommID, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, string BuildSNums,
            string CarparkIDs, string RegionSNums, long CustTypeID, long ChargeTypeID, string RoomStates, string PeriodType, string OptUserCode, string OptCode, int IsHis)
        {
            // Returns rows from the waiver-offset filter procedure; nothing in this method
            // filters, converts or counts rows, so the columns and rows the caller sees are
            // exactly those DAccess.DataTable hands back.
            KernelDev.DataAccess.DbParamters DPcls = new DbParamters();
            // CommandText carries the procedure name because CommandType is set to StoredProcedure
            // just after it; a renamed procedure in the database needs only this string changed
            // here.
            DPcls.CommandText = "Proc_HSPR_FeesCommissChargeRate_MultiWaivOffsetFilter";
            DPcls.CommandType = CommandType.StoredProcedure;
            // The fifteen names in ProcParamters appear in the same order as the Add calls below,
            // with an "@" prefix that the Add calls leave off. Adding, removing or reordering a
            // parameter therefore touches both this string and the matching Add.
            DPcls.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@BuildSNums,@CarparkIDs,@RegionSNums,@CustTypeID,@ChargeTypeID,@RoomStates,@PeriodType,@OptUserCode,@OptCode,@IsHis";
            DPcls.Add("CommID", CommID, SqlDbType.Int);
            // The four date bounds arrive as C# strings but are declared SqlDbType.DateTime, so
            // converting the text into a date happens below this method. Nothing here parses the
            // text, checks that FeeDueDate1 is not after FeeDueDate2, or treats an empty string
            // specially.
            DPcls.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            DPcls.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            DPcls.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            DPcls.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
            // Building, car park and region selections are strings passed with an integer third
            // argument of 2000 instead of a SqlDbType. The same overload is used with 1000 for
            // RoomStates and 20 for PeriodType and OptUserCode.
            DPcls.Add("BuildSNums", BuildSNums, 2000);
            DPcls.Add("CarparkIDs", CarparkIDs, 2000);
            DPcls.Add("RegionSNums", RegionSNums, 2000);
            // The C# long IDs go as BigInt, which has the same 64-bit range, so any long value
            // fits. CommID, an int, goes as Int for the same reason.
            DPcls.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            DPcls.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            DPcls.Add("RoomStates", RoomStates, 1000);
            DPcls.Add("PeriodType", PeriodType, 20);
            DPcls.Add("OptUserCode", OptUserCode, 20);
            // OptCode is a string declared UniqueIdentifier, so text that is not in GUID form
            // cannot be stored as that type. No format check is made here before the call.
            DPcls.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);
            // IsHis is a C# int sent as SmallInt, whose range is -32768 to 32767. A flag of 0 or 1
            // fits, but a value such as 40000 cannot be represented in that type.
            DPcls.Add("IsHis", IsHis, SqlDbType.SmallInt);

            // The procedure runs here and its result set becomes dt. If the call throws, the
            // exception leaves the method at this point, so the Dispose call below is skipped for
            // that failure.
            DataTable dt = DAccess.DataTable(DPcls);

            // Dispose runs on the current instance once the result is held in the local dt and
            // before dt is returned. Each method below repeats this step after its own database
            // call.
            Dispose();

            return dt;
        }

        #endregion

        #region 多次冲预收

        /// <summary>
        /// 多次冲预收-费用补贴筛选
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="FeeDueDate1"></param>
        /// <param name="FeeDueDate2"></param>
        /// <param name="ChargeDate1"></param>
        /// <param name="ChargeDate2"></param>
        /// <param name="BuildSNums"></param>
        /// <param name="CarparkIDs"></param>
        /// <param name="RegionSNums"></param>
        /// <param name="CustTypeID"></param>
        /// <param name="ChargeTypeID"></param>
        /// <param name="RoomStates"></param>
        /// <param name="PeriodType"></param>
        /// <param name="OptUserCode"></param>
        /// <param name="OptCode"></param>
        /// <returns></returns>
        public DataTable HSPR_FeesCommissChargeRate_MultiPrecOffsetDelFilter(int CommID, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, string BuildSNums,
            string CarparkIDs, string RegionSNums, long CustTypeID, long ChargeTypeID, string RoomStates, string PeriodType, string OptUserCode, string OptCode, int IsHis)
        {
            // Same fifteen inputs, types and order as the waiver-offset filter above; only the
            // procedure name differs. A caller that builds the arguments for one can pass them
            // unchanged to the other.
            KernelDev.DataAccess.DbParamters DPcls = new DbParamters();
            DPcls.CommandText = "Proc_HSPR_FeesCommissChargeRate_MultiPrecOffsetDelFilter";
            DPcls.CommandType = CommandType.StoredProcedure;
            // The name list matches the one used by the waiver-offset filter, ending in @IsHis,
            // and is kept in step with the Add calls that follow.
            DPcls.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@BuildSNums,@CarparkIDs,@RegionSNums,@CustTypeID,@ChargeTypeID,@RoomStates,@PeriodType,@OptUserCode,@OptCode,@IsHis";
            DPcls.Add("CommID", CommID, SqlDbType.Int);
            DPcls.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            DPcls.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            DPcls.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            DPcls.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
            DPcls.Add("BuildSNums", BuildSNums, 2000);
            DPcls.Add("CarparkIDs", CarparkIDs, 2000);
            DPcls.Add("RegionSNums", RegionSNums, 2000);
            DPcls.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            DPcls.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            DPcls.Add("RoomStates", RoomStates, 1000);
            DPcls.Add("PeriodType", PeriodType, 20);
            DPcls.Add("OptUserCode", OptUserCode, 20);
            DPcls.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);
            // As in the other IsHis filters, the int flag is narrowed to SmallInt. Any value
            // outside -32768 to 32767 cannot be represented in that type.
            DPcls.Add("IsHis", IsHis, SqlDbType.SmallInt);

            DataTable dt = DAccess.DataTable(DPcls);

            Dispose();

            return dt;
        }

        /// <summary>
        /// 多次冲减免-费用补贴筛选
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="FeeDueDate1"></param>
        /// <param name="FeeDueDate2"></param>
        /// <param name="ChargeDate1"></param>
        /// <param name="ChargeDate2"></param>
        /// <param name="BuildSNums"></param>
        /// <param name="CarparkIDs"></param>
        /// <param name="RegionSNums"></param>
        /// <param name="CustTypeID"></param>
        /// <param name="ChargeTypeID"></param>
        /// <param name="RoomStates"></param>
        /// <param name="PeriodType"></param>
        /// <param name="OptUserCode"></param>
        /// <param name="OptCode"></param>
        /// <returns></returns>
        public DataTable HSPR_FeesCommissChargeRate_MultiWaivOffsetDelFilter(int CommID, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, string BuildSNums,
            string CarparkIDs, string RegionSNums, long CustTypeID, long ChargeTypeID, string RoomStates, string PeriodType, string OptUserCode, string OptCode, int IsHis)
        {
            // Same fifteen inputs as the two filters above, pointed at the waiver-offset deletion
            // filter procedure. The DataTable is returned after Dispose, exactly as in those
            // methods.
            KernelDev.DataAccess.DbParamters DPcls = new DbParamters();
            DPcls.CommandText = "Proc_HSPR_FeesCommissChargeRate_MultiWaivOffsetDelFilter";
            DPcls.CommandType = CommandType.StoredProcedure;
            // Identical name list to the two filters above; each name still has one matching Add
            // below in the same position.
            DPcls.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@BuildSNums,@CarparkIDs,@RegionSNums,@CustTypeID,@ChargeTypeID,@RoomStates,@PeriodType,@OptUserCode,@OptCode,@IsHis";
            DPcls.Add("CommID", CommID, SqlDbType.Int);
            DPcls.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            DPcls.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            DPcls.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            DPcls.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
            DPcls.Add("BuildSNums", BuildSNums, 2000);
            DPcls.Add("CarparkIDs", CarparkIDs, 2000);
            DPcls.Add("RegionSNums", RegionSNums, 2000);
            DPcls.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            DPcls.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            DPcls.Add("RoomStates", RoomStates, 1000);
            DPcls.Add("PeriodType", PeriodType, 20);
            DPcls.Add("OptUserCode", OptUserCode, 20);
            DPcls.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);
            DPcls.Add("IsHis", IsHis, SqlDbType.SmallInt);

            DataTable dt = DAccess.DataTable(DPcls);

            Dispose();

            return dt;
        }

        #endregion

        #region 多次冲预收

        /// <summary>
        /// 多次冲预收-费用补贴筛选
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="FeeDueDate1"></param>
        /// <param name="FeeDueDate2"></param>
        /// <param name="ChargeDate1"></param>
        /// <param name="ChargeDate2"></param>
        /// <param name="BuildSNums"></param>
        /// <param name="CarparkIDs"></param>
        /// <param name="RegionSNums"></param>
        /// <param name="CustTypeID"></param>
        /// <param name="ChargeTypeID"></param>
        /// <param name="RoomStates"></param>
        /// <param name="PeriodType"></param>
        /// <param name="OptUserCode"></param>
        /// <param name="OptCode"></param>
        /// <returns></returns>
        public DataTable HSPR_FeesCommissChargeRate_MultiPrecFilter(int CommID, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, string BuildSNums,
            string CarparkIDs, string RegionSNums, long CustTypeID, long ChargeTypeID, string RoomStates, string PeriodType, string OptUserCode, string OptCode, int IsPrec)
        {
            // Differs from the IsHis filters only in its last input. IsPrec takes that place,
            // still as an int sent as SmallInt, so the procedure receives @IsPrec and never
            // @IsHis.
            KernelDev.DataAccess.DbParamters DPcls = new DbParamters();
            DPcls.CommandText = "Proc_HSPR_FeesCommissChargeRate_MultiPrecFilter";
            DPcls.CommandType = CommandType.StoredProcedure;
            // The list ends in @IsPrec rather than @IsHis, matching the last Add call. A rename of
            // either one alone would leave the two out of step.
            DPcls.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@BuildSNums,@CarparkIDs,@RegionSNums,@CustTypeID,@ChargeTypeID,@RoomStates,@PeriodType,@OptUserCode,@OptCode,@IsPrec";
            DPcls.Add("CommID", CommID, SqlDbType.Int);
            DPcls.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            DPcls.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            DPcls.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            DPcls.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
            DPcls.Add("BuildSNums", BuildSNums, 2000);
            DPcls.Add("CarparkIDs", CarparkIDs, 2000);
            DPcls.Add("RegionSNums", RegionSNums, 2000);
            DPcls.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            DPcls.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            DPcls.Add("RoomStates", RoomStates, 1000);
            DPcls.Add("PeriodType", PeriodType, 20);
            DPcls.Add("OptUserCode", OptUserCode, 20);
            DPcls.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);
            // IsPrec is narrowed from int to SmallInt, so 0 and 1 fit and any value beyond 32767
            // cannot be represented.
            DPcls.Add("IsPrec", IsPrec, SqlDbType.SmallInt);

            DataTable dt = DAccess.DataTable(DPcls);

            Dispose();

            return dt;
        }

        #endregion

        /// <summary>
        /// 多次冲预收-费用补贴筛选
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="FeeDueDate1"></param>
        /// <param name="FeeDueDate2"></param>
        /// <param name="ChargeDate1"></param>
        /// <param name="ChargeDate2"></param>
        /// <param name="BuildSNums"></param>
        /// <param name="CarparkIDs"></param>
        /// <param name="RegionSNums"></param>
        /// <param name="CustTypeID"></param>
        /// <param name="ChargeTypeID"></param>
        /// <param name="RoomStates"></param>
        /// <param name="PeriodType"></param>
        /// <param name="OptUserCode"></param>
        /// <param name="OptCode"></param>
        /// <returns></returns>
        public DataTable HSPR_FeesCommissChargeRate_MultiPreCostsFilter(int CommID, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, string BuildSNums,
            string CarparkIDs, string RegionSNums, long CustTypeID, long ChargeTypeID, string RoomStates, string PeriodType, string OptUserCode, string OptCode)
        {
            // This procedure and the three statistics reads below take fourteen inputs ending at
            // OptCode, with no trailing flag. The first fourteen types match those of the
            // fifteen-input filters exactly.
            KernelDev.DataAccess.DbParamters DPcls = new DbParamters();
            DPcls.CommandText = "Proc_HSPR_FeesCommissChargeRate_MultiPreCostsFilter";
            DPcls.CommandType = CommandType.StoredProcedure;
            // The list stops at @OptCode, matching the fourteen Add calls below; appending a flag
            // would need a new name here and a new Add together.
            DPcls.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@BuildSNums,@CarparkIDs,@RegionSNums,@CustTypeID,@ChargeTypeID,@RoomStates,@PeriodType,@OptUserCode,@OptCode";
            DPcls.Add("CommID", CommID, SqlDbType.Int);
            DPcls.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            DPcls.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            DPcls.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            DPcls.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
            DPcls.Add("BuildSNums", BuildSNums, 2000);
            DPcls.Add("CarparkIDs", CarparkIDs, 2000);
            DPcls.Add("RegionSNums", RegionSNums, 2000);
            DPcls.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            DPcls.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            DPcls.Add("RoomStates", RoomStates, 1000);
            DPcls.Add("PeriodType", PeriodType, 20);
            DPcls.Add("OptUserCode", OptUserCode, 20);
            DPcls.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);

            // Rows come back unchanged from the cost filter procedure; no totals are computed in
            // C#.
            DataTable dt = DAccess.DataTable(DPcls);

            Dispose();

            return dt;
        }
        /// <summary>
        /// 多次冲预收-费用补贴统计
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="FeeDueDate1"></param>
        /// <param name="FeeDueDate2"></param>
        /// <param name="ChargeDate1"></param>
        /// <param name="ChargeDate2"></param>
        /// <param name="BuildSNums"></param>
        /// <param name="CarparkIDs"></param>
        /// <param name="RegionSNums"></param>
        /// <param name="CustTypeID"></param>
        /// <param name="ChargeTypeID"></param>
        /// <param name="RoomStates"></param>
        /// <param name="PeriodType"></param>
        /// <param name="OptUserCode"></param>
        /// <param name="OptCode"></param>
        /// <returns></returns>
        public DataTable HSPR_FeesCommissChargeRate_MultiPrecStat(int CommID, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, string BuildSNums,
            string CarparkIDs, string RegionSNums, long CustTypeID, long ChargeTypeID, string RoomStates, string PeriodType, string OptUserCode, string OptCode)
        {
            // Reads subsidy statistics with the same fourteen inputs and types as the cost filter
            // above. Any aggregation happens inside the procedure, since this method returns its
            // DataTable as received.
            KernelDev.DataAccess.DbParamters DPcls = new DbParamters();
            DPcls.CommandText = "Proc_HSPR_FeesCommissChargeRate_MultiPrecStat";
            DPcls.CommandType = CommandType.StoredProcedure;
            // Same fourteen-name list as the cost filter; the order must keep matching the Add
            // calls beneath.
            DPcls.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@BuildSNums,@CarparkIDs,@RegionSNums,@CustTypeID,@ChargeTypeID,@RoomStates,@PeriodType,@OptUserCode,@OptCode";
            DPcls.Add("CommID", CommID, SqlDbType.Int);
            DPcls.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            DPcls.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            DPcls.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            DPcls.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
            DPcls.Add("BuildSNums", BuildSNums, 2000);
            DPcls.Add("CarparkIDs", CarparkIDs, 2000);
            DPcls.Add("RegionSNums", RegionSNums, 2000);
            DPcls.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            DPcls.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            DPcls.Add("RoomStates", RoomStates, 1000);
            DPcls.Add("PeriodType", PeriodType, 20);
            DPcls.Add("OptUserCode", OptUserCode, 20);
            DPcls.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);

            // The statistics rows are returned as one DataTable after Dispose, like every other
            // read here.
            DataTable dt = DAccess.DataTable(DPcls);

            Dispose();

            return dt;
        }

        /// <summary>
        /// 多次冲预收-费用补贴统计
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="FeeDueDate1"></param>
        /// <param name="FeeDueDate2"></param>
        /// <param name="ChargeDate1"></param>
        /// <param name="ChargeDate2"></param>
        /// <param name="BuildSNums"></param>
        /// <param name="CarparkIDs"></param>
        /// <param name="RegionSNums"></param>
        /// <param name="CustTypeID"></param>
        /// <param name="ChargeTypeID"></param>
        /// <param name="RoomStates"></param>
        /// <param name="PeriodType"></param>
        /// <param name="OptUserCode"></param>
        /// <param name="OptCode"></param>
        /// <returns></returns>
        public DataTable HSPR_FeesCommissChargeRate_MultiPrecOffsetStat(int CommID, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, string BuildSNums,
            string CarparkIDs, string RegionSNums, long CustTypeID, long ChargeTypeID, string RoomStates, string PeriodType, string OptUserCode, string OptCode)
        {
            // Statistics for prepaid offsets, with the same fourteen inputs as the other
            // statistics read. Only the procedure name distinguishes this call.
            KernelDev.DataAccess.DbParamters DPcls = new DbParamters();
            DPcls.CommandText = "Proc_HSPR_FeesCommissChargeRate_MultiPrecOffsetStat";
            DPcls.CommandType = CommandType.StoredProcedure;
            DPcls.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@BuildSNums,@CarparkIDs,@RegionSNums,@CustTypeID,@ChargeTypeID,@RoomStates,@PeriodType,@OptUserCode,@OptCode";
            DPcls.Add("CommID", CommID, SqlDbType.Int);
            DPcls.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            DPcls.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            DPcls.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            DPcls.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
            DPcls.Add("BuildSNums", BuildSNums, 2000);
            DPcls.Add("CarparkIDs", CarparkIDs, 2000);
            DPcls.Add("RegionSNums", RegionSNums, 2000);
            DPcls.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            DPcls.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            DPcls.Add("RoomStates", RoomStates, 1000);
            DPcls.Add("PeriodType", PeriodType, 20);
            DPcls.Add("OptUserCode", OptUserCode, 20);
            DPcls.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);

            // As elsewhere, a failure in this call leaves the method before Dispose.
            DataTable dt = DAccess.DataTable(DPcls);

            Dispose();

            return dt;
        }

        /// <summary>
        /// 多次冲预收-费用补贴统计
        /// </summary>
        /// <param name="CommID"></param>
        /// <param name="FeeDueDate1"></param>
        /// <param name="FeeDueDate2"></param>
        /// <param name="ChargeDate1"></param>
        /// <param name="ChargeDate2"></param>
        /// <param name="BuildSNums"></param>
        /// <param name="CarparkIDs"></param>
        /// <param name="RegionSNums"></param>
        /// <param name="CustTypeID"></param>
        /// <param name="ChargeTypeID"></param>
        /// <param name="RoomStates"></param>
        /// <param name="PeriodType"></param>
        /// <param name="OptUserCode"></param>
        /// <param name="OptCode"></param>
        /// <returns></returns>
        public DataTable HSPR_FeesCommissChargeRate_MultiPrecOffsetDelStat(int CommID, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, string BuildSNums,
            string CarparkIDs, string RegionSNums, long CustTypeID, long ChargeTypeID, string RoomStates, string PeriodType, string OptUserCode, string OptCode)
        {
            // Statistics for prepaid-offset deletions, with the same fourteen inputs; the date
            // strings again pass through unparsed as DateTime values.
            KernelDev.DataAccess.DbParamters DPcls = new DbParamters();
            DPcls.CommandText = "Proc_HSPR_FeesCommissChargeRate_MultiPrecOffsetDelStat";
            DPcls.CommandType = CommandType.StoredProcedure;
            DPcls.ProcParamters = "@CommID,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@BuildSNums,@CarparkIDs,@RegionSNums,@CustTypeID,@ChargeTypeID,@RoomStates,@PeriodType,@OptUserCode,@OptCode";
            DPcls.Add("CommID", CommID, SqlDbType.Int);
            DPcls.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            DPcls.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            DPcls.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            DPcls.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
            DPcls.Add("BuildSNums", BuildSNums, 2000);
            DPcls.Add("CarparkIDs", CarparkIDs, 2000);
            DPcls.Add("RegionSNums", RegionSNums, 2000);
            DPcls.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            DPcls.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            DPcls.Add("RoomStates", RoomStates, 1000);
            DPcls.Add("PeriodType", PeriodType, 20);
            DPcls.Add("OptUserCode", OptUserCode, 20);
            DPcls.Add("OptCode", OptCode, SqlDbType.UniqueIdentifier);

            // The returned table is whatever this procedure yields.
            DataTable dt = DAccess.DataTable(DPcls);

            Dispose();

            return dt;
        }

        #endregion

        #region 公司费用补贴

        #region 公司费用补贴-筛选
        /// <summary>
        /// 公司费用补贴-筛选
        /// </summary>
        /// <param name="SQLEx"></param>
        /// <returns></returns>
        public DataTable HSPR_FeesCorpCommissChargeRate_Filter(string SQLEx)
        {
            // Passes the caller's SQLEx as the only input, with the integer argument 1000. The
            // method adds no condition of its own, so every restriction on the rows comes from the
            // text the caller placed in SQLEx.
            KernelDev.DataAccess.DbParamters DPcls = new DbParamters();
            DPcls.CommandText = "Proc_HSPR_FeesCorpCommissChargeRate_Filter";
            DPcls.CommandType = CommandType.StoredProcedure;
            DPcls.ProcParamters = "@SQLEx";
            // SQLEx goes to the procedure as given; an empty string sends an empty value, and no
            // trimming or checking happens first.
            DPcls.Add("SQLEx", SQLEx, 1000);
            DataTable dt = DAccess.DataTable(DPcls);

            Dispose();

            return dt;
        }
        #endregion

        #region 公司费用补贴-插入更新
        /// <summary>
        /// 公司费用补贴-插入更新
        /// </summary>
        /// <param name="UserCode"></param>
        /// <param name="FeeDueDate1"></param>
        /// <param name="FeeDueDate2"></param>
        /// <param name="ChargeDate1"></param>
        /// <param name="ChargeDate2"></param>
        /// <param name="ChargeRateType"></param>
        /// <param name="CommID"></param>
        /// <param name="CorpCostID"></param>
        /// <param name="BefLastDueAmount"></param>
        /// <param name="BefThisDueAmount"></param>
        /// <param name="CurDueAmount"></param>
        /// <param name="BefLastPaidAmount"></param>
        /// <param name="BefThisPaidAmount"></param>
        /// <param name="CurPaidAmount"></param>
        /// <param name="BefLastPrecOffsetAmount"></param>
        /// <param name="BefThisPrecOffsetAmount"></param>
        /// <param name="CurPrecOffsetAmount"></param>
        /// <param name="BefLastWaivOffsetAmount"></param>
        /// <param name="BefThisWaivOffsetAmount"></param>
        /// <param name="CurWaivOffsetAmount"></param>
        /// <param name="BefLastDebtsAmount"></param>
        /// <param name="BefThisDebtsAmount"></param>
        /// <param name="CurDebtsAmount"></param>
        /// <param name="BefLastPaidBefAmount"></param>
        /// <param name="BefLastWaivBefAmount"></param>
        /// <param name="BefLastPrecBefAmount"></param>
        /// <param name="BefThisPaidBefAmount"></param>
        /// <param name="BefThisWaivBefAmount"></param>
        /// <param name="BefThisPrecBefAmount"></param>
        public void HSPR_FeesCorpCommissChargeRate_InsUpdate(string UserCode, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2,
            int ChargeRateType, int CommID, long CorpCostID, decimal BefLastDueAmount, decimal BefThisDueAmount, decimal CurDueAmount, decimal BefLastPaidAmount, decimal BefThisPaidAmount,
            decimal CurPaidAmount, decimal BefLastPrecOffsetAmount, decimal BefThisPrecOffsetAmount, decimal CurPrecOffsetAmount, decimal BefLastWaivOffsetAmount, decimal BefThisWaivOffsetAmount,
            decimal CurWaivOffsetAmount, decimal BefLastDebtsAmount, decimal BefThisDebtsAmount, decimal CurDebtsAmount, decimal BefLastPaidBefAmount, decimal BefLastWaivBefAmount, decimal BefLastPrecBefAmount, 
            decimal BefThisPaidBefAmount,decimal BefThisWaivBefAmount,decimal BefThisPrecBefAmount)
        {
            // Sends 29 inputs to the insert-or-update procedure and returns nothing. There are
            // eight key and date inputs, then fifteen amounts in five groups of three: due, paid,
            // prepaid offset, waiver offset and debts, each as BefLast, BefThis and Cur. Six more
            // amounts follow for paid, waiver and prepaid under BefLast and BefThis.
            KernelDev.DataAccess.DbParamters DPcls = new DbParamters();
            DPcls.CommandText = "Proc_HSPR_FeesCorpCommissChargeRate_InsUpdate";
            DPcls.CommandType = CommandType.StoredProcedure;
            // All 29 names appear here in the same order as the method's parameters and the Add
            // calls below. Inserting an amount means changing the signature, this string and the
            // Add sequence at the same position.
            DPcls.ProcParamters = "@UserCode,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@ChargeRateType,@CommID,@CorpCostID,@BefLastDueAmount,@BefThisDueAmount,@CurDueAmount,@BefLastPaidAmount,@BefThisPaidAmount,@CurPaidAmount,@BefLastPrecOffsetAmount,@BefThisPrecOffsetAmount,@CurPrecOffsetAmount,@BefLastWaivOffsetAmount,@BefThisWaivOffsetAmount,@CurWaivOffsetAmount,@BefLastDebtsAmount,@BefThisDebtsAmount,@CurDebtsAmount,@BefLastPaidBefAmount,@BefLastWaivBefAmount,@BefLastPrecBefAmount,@BefThisPaidBefAmount,@BefThisWaivBefAmount,@BefThisPrecBefAmount";
            // UserCode uses the text overload with 20, as DeleteMain and UpdateRate also do for
            // the same value.
            DPcls.Add("UserCode", UserCode, 20);
            DPcls.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            DPcls.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            DPcls.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            DPcls.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
            // ChargeRateType is a C# int sent as SmallInt, so only -32768 to 32767 fit; CorpCostID
            // as a long goes as BigInt without narrowing.
            DPcls.Add("ChargeRateType", ChargeRateType, SqlDbType.SmallInt);
            DPcls.Add("CommID", CommID, SqlDbType.Int);
            DPcls.Add("CorpCostID", CorpCostID, SqlDbType.BigInt);
            // Each decimal amount is declared SqlDbType.Decimal with no precision or scale passed
            // here. This method neither rounds nor checks the sign of any amount.
            DPcls.Add("BefLastDueAmount", BefLastDueAmount, SqlDbType.Decimal);
            DPcls.Add("BefThisDueAmount", BefThisDueAmount, SqlDbType.Decimal);
            DPcls.Add("CurDueAmount", CurDueAmount, SqlDbType.Decimal);
            DPcls.Add("BefLastPaidAmount", BefLastPaidAmount, SqlDbType.Decimal);
            DPcls.Add("BefThisPaidAmount", BefThisPaidAmount, SqlDbType.Decimal);
            DPcls.Add("CurPaidAmount", CurPaidAmount, SqlDbType.Decimal);
            DPcls.Add("BefLastPrecOffsetAmount", BefLastPrecOffsetAmount, SqlDbType.Decimal);
            DPcls.Add("BefThisPrecOffsetAmount", BefThisPrecOffsetAmount, SqlDbType.Decimal);
            DPcls.Add("CurPrecOffsetAmount", CurPrecOffsetAmount, SqlDbType.Decimal);
            DPcls.Add("BefLastWaivOffsetAmount", BefLastWaivOffsetAmount, SqlDbType.Decimal);
            DPcls.Add("BefThisWaivOffsetAmount", BefThisWaivOffsetAmount, SqlDbType.Decimal);
            DPcls.Add("CurWaivOffsetAmount", CurWaivOffsetAmount, SqlDbType.Decimal);
            DPcls.Add("BefLastDebtsAmount", BefLastDebtsAmount, SqlDbType.Decimal);
            DPcls.Add("BefThisDebtsAmount", BefThisDebtsAmount, SqlDbType.Decimal);
            DPcls.Add("CurDebtsAmount", CurDebtsAmount, SqlDbType.Decimal);
            // The last six amounts are ordered Paid, Waiv, Prec for BefLast, then the same three
            // for BefThis. This differs from the grouping of the fifteen amounts above, so care is
            // needed when adding to either block.
            DPcls.Add("BefLastPaidBefAmount", BefLastPaidBefAmount, SqlDbType.Decimal);
            DPcls.Add("BefLastWaivBefAmount", BefLastWaivBefAmount, SqlDbType.Decimal);
            DPcls.Add("BefLastPrecBefAmount", BefLastPrecBefAmount, SqlDbType.Decimal);
            DPcls.Add("BefThisPaidBefAmount", BefThisPaidBefAmount, SqlDbType.Decimal);
            DPcls.Add("BefThisWaivBefAmount", BefThisWaivBefAmount, SqlDbType.Decimal);
            DPcls.Add("BefThisPrecBefAmount", BefThisPrecBefAmount, SqlDbType.Decimal);

            // Excute runs the procedure without reading rows back. Because the method is void, a
            // caller learns of a failure only through an exception from this call, which also
            // skips the Dispose below.
            DAccess.Excute(DPcls);

            Dispose();
        }
        #endregion

        #region 公司费用补贴-删除缓存主表
        /// <summary>
        /// 公司费用补贴-删除缓存主表
        /// </summary>
        /// <param name="UserCode"></param>
        public void HSPR_FeesCorpCommissChargeRate_DeleteMain(string UserCode)
        {
            // Takes only UserCode, as text with 20, so the procedure receives no date range,
            // community or cost ID with which to choose what it removes.
            KernelDev.DataAccess.DbParamters DPcls = new DbParamters();
            DPcls.CommandText = "Proc_HSPR_FeesCorpCommissChargeRate_DeleteMain";
            DPcls.CommandType = CommandType.StoredProcedure;
            DPcls.ProcParamters = "@UserCode";
            DPcls.Add("UserCode", UserCode, 20);

            // Runs as a write through Excute with nothing returned to the caller.
            DAccess.Excute(DPcls);

            Dispose();
        }
        #endregion

        #region 公司费用补贴-更新补贴
        /// <summary>
        /// 公司费用补贴-更新补贴
        /// </summary>
        /// <param name="UserCode"></param>
        /// <param name="FeeDueDate1"></param>
        /// <param name="FeeDueDate2"></param>
        /// <param name="ChargeDate1"></param>
        /// <param name="ChargeDate2"></param>
        /// <param name="IsPrec"></param>
        public void HSPR_FeesCorpCommissChargeRate_UpdateRate(string UserCode, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, int IsPrec)
        {
            // Passes UserCode, both date ranges and IsPrec as SmallInt, but no community or amount
            // inputs. Those six values are all the procedure receives to choose and recompute what
            // it updates.
            KernelDev.DataAccess.DbParamters DPcls = new DbParamters();
            DPcls.CommandText = "Proc_HSPR_FeesCorpCommissChargeRate_UpdateRate";
            DPcls.CommandType = CommandType.StoredProcedure;
            DPcls.ProcParamters = "@UserCode,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@IsPrec";
            // UserCode here has the same 20 argument as in DeleteMain and InsUpdate, so the three
            // write methods pass it in the same form.
            DPcls.Add("UserCode", UserCode, 20);
            DPcls.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            DPcls.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            DPcls.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            DPcls.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
            // IsPrec is narrowed from int to SmallInt, as in the subsidy filter that also takes
            // IsPrec.
            DPcls.Add("IsPrec", IsPrec, SqlDbType.SmallInt);

            // Excute runs the update; nothing is returned, and an exception leaves before Dispose.
            DAccess.Excute(DPcls);

            Dispose();
        }
        #endregion

        #region 公司费用补贴-分页存储过程
        /// <summary>
        /// 公司费用补贴-分页存储过程
        /// </summary>
        /// <param name="pageCount"></param>
        /// <param name="Counts"></param>
        /// <param name="SQLEx"></param>
        /// <param name="PageNo"></param>
        /// <param name="PageSize"></param>
        /// <returns></returns>
        public DataTable HSPR_FeesCorpCommissChargeRate_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            // Pages through the view named below by way of GetProcCutPages instead of a
            // DbParamters call. Unlike the other methods here, it calls no Dispose afterwards.
            DataTable dt = null;
            string ViewName = "view_HSPR_FeesCorpCommissChargeRate_Filter";
            string FieldList = "*";
            // Ordering is by StatID with OrderType 0, and GroupStr is also StatID with IsGroupCnt
            // 0. These are fixed in the method, so a caller can change only the filter, page
            // number and page size.
            string OrderStr = "StatID";
            int OrderType = 0;
            // Filter starts empty and is replaced by a single space before SQLEx is appended
            // verbatim. For example, SQLEx " and CommID=5" yields "  and CommID=5" with two
            // leading spaces. A null SQLEx leaves just " ", since C# concatenation treats null as
            // empty.
            string Filter = "";
            string GroupStr = "StatID";
            int IsGroupCnt = 0;
            Filter = " ";
            Filter += SQLEx;
            // GetProcCutPages takes Counts first and pageCount second, the reverse of this
            // method's own out list. Swapping these two arguments would give callers the total row
            // count as the page count and vice versa.
            dt = GetProcCutPages(out Counts, out pageCount, ViewName, FieldList, PageSize, PageNo, OrderStr, OrderType, Filter, GroupStr, IsGroupCnt);
           

            // dt is whatever GetProcCutPages returned for the requested page; it starts as null
            // only until that call assigns it.
            return dt;
        }
        #endregion

        #region 公司费用补贴-已收筛选
        /// <summary>
        /// 公司费用补贴-已收筛选
        /// </summary>
        /// <param name="CommIDs"></param>
        /// <param name="FeeDueDate1"></param>
        /// <param name="FeeDueDate2"></param>
        /// <param name="ChargeDate1"></param>
        /// <param name="ChargeDate2"></param>
        /// <param name="PeriodType"></param>
        /// <param name="CorpCostID"></param>
        /// <param name="CostCode"></param>
        /// <returns></returns>
        public DataTable HSPR_FeesCorpCommissChargeRate_PaidFilter(string CommIDs, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, int PeriodType, long CorpCostID, string CostCode)
            
        {
            // Reads paid figures for corporate subsidies. Communities arrive as one string CommIDs
            // with the integer argument 2000, rather than the single int CommID of the subsidy
            // filters.
            KernelDev.DataAccess.DbParamters DPcls = new DbParamters();
            DPcls.CommandText = "Proc_HSPR_FeesCorpCommissChargeRate_PaidFilter";
            DPcls.CommandType = CommandType.StoredProcedure;
            DPcls.ProcParamters = "@CommIDs,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@PeriodType,@CorpCostID,@CostCode";
            DPcls.Add("CommIDs", CommIDs, 2000);
            DPcls.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            DPcls.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            DPcls.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            DPcls.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
            // PeriodType here is a C# int sent as SmallInt, unlike the string PeriodType passed
            // with 20 in the subsidy filters, so the two families cannot share that argument as
            // is.
            DPcls.Add("PeriodType", PeriodType, SqlDbType.SmallInt);
            DPcls.Add("CorpCostID", CorpCostID, SqlDbType.BigInt);
            // CostCode is text with 20 and CorpCostID a long sent as BigInt; both go to the
            // procedure as given without a check that they refer to the same cost.
            DPcls.Add("CostCode", CostCode, 20);

            DataTable dt = DAccess.DataTable(DPcls);

            Dispose();

            return dt;
        }
        #endregion

        #region 公司费用补贴-预收筛选
        /// <summary>
        /// 公司费用补贴-预收筛选
        /// </summary>
        /// <param name="CommIDs"></param>
        /// <param name="FeeDueDate1"></param>
        /// <param name="FeeDueDate2"></param>
        /// <param name="ChargeDate1"></param>
        /// <param name="ChargeDate2"></param>
        /// <param name="PeriodType"></param>
        /// <param name="CorpCostID"></param>
        /// <param name="CostCode"></param>
        /// <returns></returns>
        public DataTable HSPR_FeesCorpCommissChargeRate_AdvancePaidFilter(string CommIDs, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, int PeriodType, long CorpCostID, string CostCode)
            
        {
            // Same eight inputs, types and order as the paid filter; only the procedure name
            // differs, here the advance-paid one.
            KernelDev.DataAccess.DbParamters DPcls = new DbParamters();
            DPcls.CommandText = "Proc_HSPR_FeesCorpCommissChargeRate_AdvancePaidFilter";
            DPcls.CommandType = CommandType.StoredProcedure;
            DPcls.ProcParamters = "@CommIDs,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@PeriodType,@CorpCostID,@CostCode";
            DPcls.Add("CommIDs", CommIDs, 2000);
            DPcls.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            DPcls.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            DPcls.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            DPcls.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
            // The int PeriodType is narrowed to SmallInt, as in the paid filter.
            DPcls.Add("PeriodType", PeriodType, SqlDbType.SmallInt);
            DPcls.Add("CorpCostID", CorpCostID, SqlDbType.BigInt);
            DPcls.Add("CostCode", CostCode, 20);

            // Rows return unchanged, and Dispose runs only once this call has completed.
            DataTable dt = DAccess.DataTable(DPcls);

            Dispose();

            return dt;
        }
        #endregion

        #region 公司费用补贴-应收筛选
        /// <summary>
        /// 公司费用补贴-应收筛选
        /// </summary>
        /// <param name="CommIDs"></param>
        /// <param name="FeeDueDate1"></param>
        /// <param name="FeeDueDate2"></param>
        /// <param name="ChargeDate1"></param>
        /// <param name="ChargeDate2"></param>
        /// <param name="PeriodType"></param>
        /// <param name="CorpCostID"></param>
        /// <param name="CostCode"></param>
        /// <returns></returns>
        public DataTable HSPR_FeesCorpCommissChargeRate_DueFilter(string CommIDs, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2, int PeriodType, long CorpCostID, string CostCode)
            
        {
            // Same eight inputs as the paid and advance-paid filters, sent to the due-amount
            // procedure; callers can reuse one argument set across all three.
            KernelDev.DataAccess.DbParamters DPcls = new DbParamters();
            DPcls.CommandText = "Proc_HSPR_FeesCorpCommissChargeRate_DueFilter";
            DPcls.CommandType = CommandType.StoredProcedure;
            DPcls.ProcParamters = "@CommIDs,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@PeriodType,@CorpCostID,@CostCode";
            DPcls.Add("CommIDs", CommIDs, 2000);
            DPcls.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            DPcls.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            DPcls.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            DPcls.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
            DPcls.Add("PeriodType", PeriodType, SqlDbType.SmallInt);
            DPcls.Add("CorpCostID", CorpCostID, SqlDbType.BigInt);
            DPcls.Add("CostCode", CostCode, 20);

            // A single DataTable comes back from the procedure, and Dispose follows before it is
            // returned.
            DataTable dt = DAccess.DataTable(DPcls);

            Dispose();

            return dt;
        }
        #endregion

        #endregion
    }
}

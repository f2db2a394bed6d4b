/*
 * Builds and reads HSPR_FeesStatistDetail rows for a community and user. DeleteMain runs its
 * procedure with only CommID and UserCode. InsCostItem, InsInitFees, DueUpdate, PaidUpdate and
 * DebtsUpdate all send one shared set of fourteen values: community, user, two due-date bounds,
 * two charge-date bounds, building and region numbers, customer type, charge type, customer, room,
 * cost and FeesDateType. DebtsUpdate adds an EndDate, and the three update methods return the
 * procedure's table. Results are read through two filter procedures or paged from
 * view_HSPR_FeesStatistDetail_Filter. The code itself enforces no order among these calls.
 */
using System;
using System.Data;
using System.Web;
using System.Data.SqlClient;
using KernelDev.DataAccess;

namespace BusinessRule
{
    public partial class VelneRo
    {
        #region HSPR_FeesStatistDetail
        /// <summary>
        /// Runs the filter procedure with SQLEx unchanged and returns its table. The CostItem
        /// filter further down has the same shape against its own procedure.
        /// </summary>
        public DataTable HSPR_FeesStatistDetail_Filter(string SQLEx)
        {
            DbParamters Paramters = new DbParamters();
            Paramters.CommandText = "Proc_HSPR_FeesStatistDetail_Filter";
            Paramters.CommandType = CommandType.StoredProcedure;
            Paramters.ProcParamters = "@SQLEx";
            Paramters.Add("SQLEx", SQLEx, 1000);

            DataTable Tbl = DAccess.DataTable(Paramters);

            Dispose();
            return Tbl;
        }

        /// <summary>
        /// Pages view_HSPR_FeesStatistDetail_Filter keyed and ordered by StatID with Descending 0,
        /// the same setting as the monthly statistics page.
        /// </summary>
        public DataTable HSPR_FeesStatistDetail_CutPage(out int pageCount, out int Counts, string SQLEx, int PageNo, int PageSize)
        {
            DataTable Tbl = null;
            string Temptable = "view_HSPR_FeesStatistDetail_Filter";
            string selection = "*";
            string ID = "StatID";
            int Descending = 0;
            string strTemp = "";
            string OrderField = "StatID";
            int PrintMode = 0;
            // With SQLEx "and RoomID=3" the condition sent is " and RoomID=3". GetProcCutPages
            // receives Counts before pageCount and PageSize before PageNo.
            strTemp = " ";
            strTemp += SQLEx;
            Tbl = GetProcCutPages(out Counts, out pageCount, Temptable, selection, PageSize, PageNo, ID, Descending, strTemp, OrderField, PrintMode);
            return Tbl;
        }

        /// <summary>
        /// Takes only CommID and UserCode, none of the date or scope values that the insert and
        /// update methods carry.
        /// </summary>
        public void HSPR_FeesStatistDetail_DeleteMain(int CommID, string UserCode)
        {
            DbParamters Paramters = new DbParamters();
            Paramters.CommandText = "Proc_HSPR_FeesStatistDetail_DeleteMain";
            Paramters.CommandType = CommandType.StoredProcedure;
            Paramters.ProcParamters = "@CommID,@UserCode";
            Paramters.Add("CommID", CommID, SqlDbType.Int);
            Paramters.Add("UserCode", UserCode, 20);

            DAccess.Excute(Paramters);
            Dispose();
        }

        /// <summary>
        /// HSPR_FeesStatistDetail_InsCostItem
        /// </summary>
        public void HSPR_FeesStatistDetail_InsCostItem(int CommID, string UserCode, string FeeDueDate1, string FeeDueDate2,
                                                       string ChargeDate1, string ChargeDate2, int BuildSNum, int RegionSNum,
                                                       long CustTypeID, long ChargeTypeID, long CustID,long RoomID, long CostID,
                                                       int FeesDateType)
        {
            // Each of these methods builds a fresh DbParamters, so no value carries over between
            // calls. CustID comes before RoomID in both the signature and the list, the reverse of
            // HSPR_FeesMonthStatist_Create.
            DbParamters Paramters = new DbParamters();
            Paramters.CommandText = "Proc_HSPR_FeesStatistDetail_InsCostItem";
            Paramters.CommandType = CommandType.StoredProcedure;
            Paramters.ProcParamters =
                "@CommID,@UserCode,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@BuildSNum,@RegionSNum,@CustTypeID,@ChargeTypeID,@CustID,@RoomID,@CostID,@FeesDateType";
            // The Add calls here follow the ProcParamters list exactly, fourteen names on each
            // side.
            Paramters.Add("CommID", CommID, SqlDbType.Int);
            Paramters.Add("UserCode", UserCode, 20);
            // The four date bounds are strings typed as DateTime. Nothing here checks that
            // FeeDueDate1 precedes FeeDueDate2 or that ChargeDate1 precedes ChargeDate2.
            Paramters.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            Paramters.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            Paramters.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            Paramters.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
            Paramters.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            Paramters.Add("RegionSNum", RegionSNum, SqlDbType.Int);
            Paramters.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            Paramters.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            Paramters.Add("CustID", CustID, SqlDbType.BigInt);
            Paramters.Add("RoomID", RoomID, SqlDbType.BigInt);
            Paramters.Add("CostID", CostID, SqlDbType.BigInt);
            // FeesDateType is an int in C# but a SmallInt parameter, so only -32768 to 32767 can
            // be sent.
            Paramters.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
            DAccess.Excute(Paramters);
            Dispose();
        }

        /// <summary>
        /// HSPR_FeesStatistDetail_InsInitFees
        /// </summary>
        public void HSPR_FeesStatistDetail_InsInitFees(int CommID, string UserCode, string FeeDueDate1, string FeeDueDate2, string ChargeDate1,
                                                       string ChargeDate2, int BuildSNum, int RegionSNum,
                                                       long CustTypeID, long ChargeTypeID, long CustID,long RoomID, long CostID,
                                                       int FeesDateType)
        {
            // Same fourteen values, names and types as InsCostItem; only the procedure name
            // differs.
            DbParamters Paramters = new DbParamters();
            Paramters.CommandText = "Proc_HSPR_FeesStatistDetail_InsInitFees";
            Paramters.CommandType = CommandType.StoredProcedure;
            Paramters.ProcParamters =
                "@CommID,@UserCode,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@BuildSNum,@RegionSNum,@CustTypeID,@ChargeTypeID,@CustID,@RoomID,@CostID,@FeesDateType";
            // As in InsCostItem, the Add order matches the list one for one.
            Paramters.Add("CommID", CommID, SqlDbType.Int);
            Paramters.Add("UserCode", UserCode, 20);
            Paramters.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            Paramters.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            Paramters.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            Paramters.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
            Paramters.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            Paramters.Add("RegionSNum", RegionSNum, SqlDbType.Int);
            Paramters.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            Paramters.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            Paramters.Add("CustID", CustID, SqlDbType.BigInt);
            Paramters.Add("RoomID", RoomID, SqlDbType.BigInt);
            Paramters.Add("CostID", CostID, SqlDbType.BigInt);
            Paramters.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
            DAccess.Excute(Paramters);
            Dispose();
        }

        public DataTable HSPR_FeesStatistDetail_CostItem_Filter(string SQLEx)
        {
            // Same single-SQLEx shape as the plain filter, but against the cost-item procedure.
            DbParamters Paramters = new DbParamters();
            Paramters.CommandText = "Proc_HSPR_FeesStatistDetail_CostItem_Filter";
            Paramters.CommandType = CommandType.StoredProcedure;
            Paramters.ProcParamters = "@SQLEx";
            Paramters.Add("SQLEx", SQLEx, 1000);

            // The table is returned without checks, so an empty result reaches the caller as an
            // empty table.
            DataTable Tbl = DAccess.DataTable(Paramters);

            Dispose();

            return Tbl;
        }

        /// <summary>
        /// HSPR_FeesStatistDetail_DueUpdate 应收
        /// </summary>
        public DataTable HSPR_FeesStatistDetail_DueUpdate(int CommID, string UserCode, string FeeDueDate1, string FeeDueDate2,
                                                          string ChargeDate1, string ChargeDate2, int BuildSNum, int RegionSNum,
                                                          long CustTypeID, long ChargeTypeID, long CustID,long RoomID, long CostID,
                                                          int FeesDateType)
        {
            // Runs through DataTable, not Excute like the two insert methods, so the caller gets
            // whatever table the procedure yields.
            DbParamters Paramters = new DbParamters();
            Paramters.CommandText = "Proc_HSPR_FeesStatistDetail_DueUpdate";
            Paramters.CommandType = CommandType.StoredProcedure;
            Paramters.ProcParamters =
                "@CommID,@UserCode,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@BuildSNum,@RegionSNum,@CustTypeID,@ChargeTypeID,@CustID,@RoomID,@CostID,@FeesDateType";
            // The Add calls put the building, region and type values before the four dates, which
            // differs from the ProcParamters list. Every name in the list still has exactly one
            // matching Add.
            Paramters.Add("CommID", CommID, SqlDbType.Int);
            Paramters.Add("UserCode", UserCode, 20);
            Paramters.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            Paramters.Add("RegionSNum", RegionSNum, SqlDbType.Int);
            Paramters.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            Paramters.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            Paramters.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            Paramters.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            Paramters.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            Paramters.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
            // CustID, RoomID and CostID come last among the ids, as in the list, so their order
            // relative to each other still agrees.
            Paramters.Add("CustID", CustID, SqlDbType.BigInt);
            Paramters.Add("RoomID", RoomID, SqlDbType.BigInt);
            Paramters.Add("CostID", CostID, SqlDbType.BigInt);
            Paramters.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
            DataTable Tbl = DAccess.DataTable(Paramters);
            Dispose();
            return Tbl;
        }

        /// <summary>
        /// HSPR_FeesStatistDetail_PaidUpdate ʵ
        /// </summary>
        public DataTable HSPR_FeesStatistDetail_PaidUpdate(int CommID, string UserCode, string FeeDueDate1, string FeeDueDate2,
                                                           string ChargeDate1, string ChargeDate2, int BuildSNum, int RegionSNum,
                                                           long CustTypeID, long ChargeTypeID, long CustID,long RoomID, long CostID,
                                                           int FeesDateType)
        {
            // Same fourteen parameters as DueUpdate, added in the same order that differs from the
            // list; only the procedure name changes.
            DbParamters Paramters = new DbParamters();
            Paramters.CommandText = "Proc_HSPR_FeesStatistDetail_PaidUpdate";
            Paramters.CommandType = CommandType.StoredProcedure;
            Paramters.ProcParamters =
                "@CommID,@UserCode,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@BuildSNum,@RegionSNum,@CustTypeID,@ChargeTypeID,@CustID,@RoomID,@CostID,@FeesDateType";
            Paramters.Add("CommID", CommID, SqlDbType.Int);
            Paramters.Add("UserCode", UserCode, 20);
            Paramters.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            Paramters.Add("RegionSNum", RegionSNum, SqlDbType.Int);
            Paramters.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            Paramters.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            Paramters.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            Paramters.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            Paramters.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            Paramters.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
            Paramters.Add("CustID", CustID, SqlDbType.BigInt);
            Paramters.Add("RoomID", RoomID, SqlDbType.BigInt);
            Paramters.Add("CostID", CostID, SqlDbType.BigInt);
            Paramters.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
            // As with DueUpdate, the result is the procedure's table, passed on as is even when it
            // is empty.
            DataTable Tbl = DAccess.DataTable(Paramters);
            Dispose();
            return Tbl;
        }

        /// <summary>
        /// HSPR_FeesStatistDetail_DebtsUpdate Ƿ
        /// </summary>
        public DataTable HSPR_FeesStatistDetail_DebtsUpdate(int CommID, string UserCode, string FeeDueDate1, string FeeDueDate2,
                                                           string ChargeDate1, string ChargeDate2, int BuildSNum, int RegionSNum,
                                                           long CustTypeID, long ChargeTypeID, long CustID,long RoomID, long CostID,
                                                           int FeesDateType, string EndDate)
        {
            // The only method here with fifteen parameters. EndDate is appended last, after
            // FeesDateType, in both the list and the Add calls, and is typed DateTime like the
            // four range bounds.
            DbParamters Paramters = new DbParamters();
            Paramters.CommandText = "Proc_HSPR_FeesStatistDetail_DebtsUpdate";
            Paramters.CommandType = CommandType.StoredProcedure;
            Paramters.ProcParamters =
                "@CommID,@UserCode,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2,@BuildSNum,@RegionSNum,@CustTypeID,@ChargeTypeID,@CustID,@RoomID,@CostID,@FeesDateType,@EndDate";
            Paramters.Add("CommID", CommID, SqlDbType.Int);
            Paramters.Add("UserCode", UserCode, 20);
            Paramters.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            Paramters.Add("RegionSNum", RegionSNum, SqlDbType.Int);
            Paramters.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            Paramters.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            Paramters.Add("FeeDueDate1", FeeDueDate1, SqlDbType.DateTime);
            Paramters.Add("FeeDueDate2", FeeDueDate2, SqlDbType.DateTime);
            Paramters.Add("ChargeDate1", ChargeDate1, SqlDbType.DateTime);
            Paramters.Add("ChargeDate2", ChargeDate2, SqlDbType.DateTime);
            Paramters.Add("CustID", CustID, SqlDbType.BigInt);
            Paramters.Add("RoomID", RoomID, SqlDbType.BigInt);
            Paramters.Add("CostID", CostID, SqlDbType.BigInt);
            Paramters.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);
            Paramters.Add("EndDate", EndDate, SqlDbType.DateTime);
            // Returns the debts procedure's table unchanged; the caller gets no separate count or
            // status.
            DataTable Tbl = DAccess.DataTable(Paramters);
            Dispose();
            return Tbl;
        }
        #endregion
    }
}

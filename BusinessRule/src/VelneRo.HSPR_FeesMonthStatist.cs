/*
 * Creates and reads HSPR_FeesMonthStatist rows. HSPR_FeesMonthStatist_Create makes one procedure
 * call with sixteen values: CommID, Cxlb, the user code, room, customer and cost ids, building and
 * region numbers, customer and charge type ids, five date strings and FeesDateType. The two read
 * methods query afterwards. One goes through Proc_HSPR_FeesMonthStatist_Filter and the other pages
 * Tb_HSPR_FeesMonthStatist by name. Like the rest of the class, each method calls Dispose() on
 * this instance after its data call.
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
        #region HSPR_FeesMonthStatistTable
        public void HSPR_FeesMonthStatist_Create(int CommID, int Cxlb, string UserCode, long RoomID, long CustID,
                                                 long CostID, int BuildSNum, int RegionSNum, long CustTypeID,
                                                 long ChargeTypeID, string StatStartDate, string StatEndDate,
                                                 string StartChargeDate,
                                                 string EndChargeDate, string EndDate, int FeesDateType)
        {
            DbParamters Paramters = new DbParamters();
            Paramters.CommandText = "Proc_HSPR_FeesMonthStatist";
            Paramters.CommandType = CommandType.StoredProcedure;
            // The name list and the Add calls below follow the same order, sixteen entries on each
            // side. RoomID comes before CustID here, unlike the HSPR_FeesStatistDetail methods.
            Paramters.ProcParamters =
                "@CommID,@Cxlb,@UserCode,@RoomID,@CustID,@CostID,@BuildSNum,@RegionSNum,@CustTypeID,@ChargeTypeID,@StatStartDate,@StatEndDate,@StartChargeDate,@EndChargeDate,@EndDate,@FeesDateType";
            Paramters.Add("CommID", CommID, SqlDbType.Int);
            Paramters.Add("Cxlb", Cxlb, SqlDbType.Int);
            Paramters.Add("UserCode", UserCode, 20);
            Paramters.Add("RoomID", RoomID, SqlDbType.BigInt);
            Paramters.Add("CustID", CustID, SqlDbType.BigInt);
            Paramters.Add("CostID", CostID, SqlDbType.BigInt);
            Paramters.Add("BuildSNum", BuildSNum, SqlDbType.Int);
            Paramters.Add("RegionSNum", RegionSNum, SqlDbType.Int);
            Paramters.Add("CustTypeID", CustTypeID, SqlDbType.BigInt);
            Paramters.Add("ChargeTypeID", ChargeTypeID, SqlDbType.BigInt);
            // All five dates are strings typed as DateTime. FeesDateType is an int sent as
            // SmallInt, so it is limited to -32768 to 32767.
            Paramters.Add("StatStartDate", StatStartDate, SqlDbType.DateTime);
            Paramters.Add("StatEndDate", StatEndDate, SqlDbType.DateTime);
            Paramters.Add("StartChargeDate", StartChargeDate, SqlDbType.DateTime);
            Paramters.Add("EndChargeDate", EndChargeDate, SqlDbType.DateTime);
            Paramters.Add("EndDate", EndDate, SqlDbType.DateTime);
            Paramters.Add("FeesDateType", FeesDateType, SqlDbType.SmallInt);

            DAccess.Excute(Paramters);
            Dispose();
        }

        public DataTable HSPR_FeesMonthStatist_Base_Filter(string SQLEx)
        {
            DbParamters Paramters = new DbParamters();
            Paramters.CommandText = "Proc_HSPR_FeesMonthStatist_Filter";
            Paramters.CommandType = CommandType.StoredProcedure;
            Paramters.ProcParamters = "@SQLEx";
            // SQLEx is handed to the filter procedure as is, and the table from DAccess is
            // returned without checks.
            Paramters.Add("SQLEx", SQLEx, 1000);

            DataTable Tbl = DAccess.DataTable(Paramters);

            Dispose();
            return Tbl;
        }

        /// <summary>
        /// Pages Tb_HSPR_FeesMonthStatist itself rather than a view_ name, keyed and ordered by
        /// StatID with Descending 0. The condition is a space plus SQLEx. Counts and PageSize go to
        /// GetProcCutPages ahead of pageCount and PageNo.
        /// </summary>
        public DataTable HSPR_FeesMonthStatist_Search_CutPage(out int pageCount, out int Counts, string SQLEx,
                                                              int PageNo, int PageSize)
        {
            DataTable Tbl = null;
            string Temptable = "Tb_HSPR_FeesMonthStatist";
            string selection = "*";
            string ID = "StatID";
            int Descending = 0;
            string strTemp = "";
            string OrderField = "StatID";
            int PrintMode = 0;

            strTemp = " ";
            strTemp += SQLEx;

            Tbl = GetProcCutPages(out Counts, out pageCount, Temptable, selection, PageSize, PageNo, ID, Descending,
                                  strTemp, OrderField, PrintMode);
            return Tbl;
        }
        #endregion
    }
}

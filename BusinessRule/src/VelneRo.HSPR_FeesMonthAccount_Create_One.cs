/*
 * Runs Proc_HSPR_FeesMonthAccount once for one set of filters and returns nothing. It binds room,
 * customer, cost, building, region, customer-type and charge-type identifiers plus three dates:
 * StatStartDate, StatEndDate and EndDate.
 */
using System;
using System.Data;
using System.Data.OleDb;
using KernelDev.DataAccess;
namespace BusinessRule
{
public partial class VelneRo
{

    /// <summary>
    /// Dispose() runs only after the procedure completes; a failing call throws before reaching it.
    /// </summary>
    public void HSPR_FeesMonthAccount_Create_One(int CommID, string UserCode, long RoomID, long CustID, long CostID, int BuildSNum, int RegionSNum, long CustTypeID, long ChargeTypeID, string StatStartDate, string StatEndDate, string EndDate)
    {
     	DbParamters Dbparam = new DbParamters();
     	Dbparam.CommandText = "Proc_HSPR_FeesMonthAccount";
     	Dbparam.CommandType = System.Data.CommandType.StoredProcedure;
     	Dbparam.ProcParamters = "@CommID,@UserCode,@RoomID,@CustID,@CostID,@BuildSNum,@RegionSNum,@CustTypeID,@ChargeTypeID,@StatStartDate,@StatEndDate,@EndDate";
     	Dbparam.Add("CommID",CommID, System.Data.SqlDbType.Int);
        Dbparam.Add("UserCode",UserCode, 20);
        Dbparam.Add("RoomID",RoomID, System.Data.SqlDbType.BigInt);
        Dbparam.Add("CustID",CustID, System.Data.SqlDbType.BigInt);
        Dbparam.Add("CostID",CostID, System.Data.SqlDbType.BigInt);
        Dbparam.Add("BuildSNum",BuildSNum, System.Data.SqlDbType.Int);
        Dbparam.Add("RegionSNum",RegionSNum, System.Data.SqlDbType.Int);
        Dbparam.Add("CustTypeID",CustTypeID, System.Data.SqlDbType.BigInt);
        Dbparam.Add("ChargeTypeID",ChargeTypeID, System.Data.SqlDbType.BigInt);
        // All three dates are strings bound as SqlDbType.DateTime, with no parsing or checking
        // done in this method.
        Dbparam.Add("StatStartDate",StatStartDate, System.Data.SqlDbType.DateTime);
        Dbparam.Add("StatEndDate",StatEndDate, System.Data.SqlDbType.DateTime);
        Dbparam.Add("EndDate",EndDate, System.Data.SqlDbType.DateTime);
     	DAccess.Excute(Dbparam);
     	Dispose();
    }

}
}

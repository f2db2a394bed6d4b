/*
 * Runs Proc_HSPR_FeesMonthAccount_Two with the same identifier filters as Create_One and calls
 * Dispose() afterwards, returning nothing. In place of the three date strings it passes two
 * integers, ny1 and ny2, and a FeesDateType bound as SmallInt.
 */
using System.Data;
using System.Data.OleDb;
using KernelDev.DataAccess;
namespace BusinessRule
{
public partial class VelneRo
{

    public void HSPR_FeesMonthAccount_Create_Two(int CommID, string UserCode, long RoomID, long CustID, long CostID, int BuildSNum, int RegionSNum, long CustTypeID, long ChargeTypeID,int ny1,int ny2,int FeesDateType)
    {
     	DbParamters Dbparam = new DbParamters();
     	Dbparam.CommandText = "Proc_HSPR_FeesMonthAccount_Two";
     	Dbparam.CommandType = System.Data.CommandType.StoredProcedure;
     	Dbparam.ProcParamters = "@CommID,@UserCode,@RoomID,@CustID,@CostID,@BuildSNum,@RegionSNum,@CustTypeID,@ChargeTypeID,@ny1,@ny2,@FeesDateType";
     	Dbparam.Add("CommID",CommID, System.Data.SqlDbType.Int);
        Dbparam.Add("UserCode",UserCode, 20);
        Dbparam.Add("RoomID",RoomID, System.Data.SqlDbType.BigInt);
        Dbparam.Add("CustID",CustID, System.Data.SqlDbType.BigInt);
        Dbparam.Add("CostID",CostID, System.Data.SqlDbType.BigInt);
        Dbparam.Add("BuildSNum",BuildSNum, System.Data.SqlDbType.Int);
        Dbparam.Add("RegionSNum",RegionSNum, System.Data.SqlDbType.Int);
        Dbparam.Add("CustTypeID", CustTypeID, System.Data.SqlDbType.BigInt);
        Dbparam.Add("ChargeTypeID", ChargeTypeID, System.Data.SqlDbType.BigInt);
        // ny1 and ny2 are forwarded as Int with no check or conversion here; the procedure alone
        // decides how they are used.
        Dbparam.Add("ny1", ny1, System.Data.SqlDbType.Int);
        Dbparam.Add("ny2", ny2, System.Data.SqlDbType.Int);
        // FeesDateType narrows from int to SmallInt, whose range is -32768 to 32767.
        Dbparam.Add("FeesDateType", FeesDateType, System.Data.SqlDbType.SmallInt);
     	DAccess.Excute(Dbparam);
     	Dispose();
    }

}
}

/*
 * Runs Proc_HSPR_FeesStatistDetail_UpdateStatist for one CommID and UserCode over a fee-due date
 * range and a charge date range, then calls Dispose(); nothing is returned. All four dates are
 * strings bound as DateTime. The six arguments match HSPR_FeesMonthLedger_UpdateStatist in name
 * and order.
 */
using System;
using System.Data;
using System.Data.OleDb;
using KernelDev.DataAccess;
namespace BusinessRule
{
public partial class VelneRo
{

    public void HSPR_FeesStatistDetail_UpdateStatist(int CommID, string UserCode, string FeeDueDate1, string FeeDueDate2, string ChargeDate1, string ChargeDate2)
    {
     	DbParamters Dbparam = new DbParamters();
     	Dbparam.CommandText = "Proc_HSPR_FeesStatistDetail_UpdateStatist";
     	Dbparam.CommandType = System.Data.CommandType.StoredProcedure;
     	Dbparam.ProcParamters = "@CommID,@UserCode,@FeeDueDate1,@FeeDueDate2,@ChargeDate1,@ChargeDate2";
     	Dbparam.Add("CommID",CommID, System.Data.SqlDbType.Int);
        Dbparam.Add("UserCode",UserCode, 20);
        Dbparam.Add("FeeDueDate1",FeeDueDate1, System.Data.SqlDbType.DateTime);
        Dbparam.Add("FeeDueDate2",FeeDueDate2, System.Data.SqlDbType.DateTime);
        Dbparam.Add("ChargeDate1",ChargeDate1, System.Data.SqlDbType.DateTime);
        Dbparam.Add("ChargeDate2",ChargeDate2, System.Data.SqlDbType.DateTime);
     	DAccess.Excute(Dbparam);
     	Dispose();
    }

}
}

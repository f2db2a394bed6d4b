/*
 * A daily fee voucher head is created or updated through one stored procedure, and the voucher ID
 * the procedure produces is returned. The call runs in steps on DAccess: prepare the call with the
 * input parameters, register the @VID output, execute, read VID, and only then Dispose.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Transactions;
using KernelDev.DataAccess;

namespace BusinessRule
{
    public partial class VelneRo
    {
        /// <summary>
        /// 增加费用凭证信息 日费用
        /// </summary>
        public Int64 UFVoucher_Head_InsUpdateFeesDaily(string OrganCode, int CommID, string UserCode, string StartDate, string EndDate, string Company, string Voucher_Type,
            string Fiscal_Year, string Accounting_Period, Int64 Voucher_ID, string Enter, string VouKind, int IsComm)
        {
            // This stays 0 only if the read below does not replace it.
            Int64 ResultVoucherID = 0;
            DbParamters ProcPara = new DbParamters();
            ProcPara.CommandText = "Proc_UFVoucher_Head_InsUpdateFeesDaily";
            ProcPara.CommandType = CommandType.StoredProcedure;
            ProcPara.ProcParamters = "@OrganCode,@CommID,@UserCode,@StartDate,@EndDate,@Company,@Voucher_Type,@Fiscal_Year,@Accounting_Period,@Voucher_ID,@Enter,@VouKind,@IsComm";
            ProcPara.Add("OrganCode", OrganCode, 20);
            ProcPara.Add("CommID", CommID, SqlDbType.Int);
            ProcPara.Add("UserCode", UserCode, 20);
            ProcPara.Add("StartDate", StartDate, SqlDbType.DateTime);
            ProcPara.Add("EndDate", EndDate, SqlDbType.DateTime);
            ProcPara.Add("Company", Company, 100);
            ProcPara.Add("Voucher_Type", Voucher_Type, 20);
            ProcPara.Add("Fiscal_Year", Fiscal_Year, 10);
            ProcPara.Add("Accounting_Period", Accounting_Period, 10);
            // The incoming Voucher_ID is sent as an input; the ID that comes back is read from the
            // separate @VID output.
            ProcPara.Add("Voucher_ID", Voucher_ID, SqlDbType.BigInt);
            ProcPara.Add("Enter", Enter, 20);
            ProcPara.Add("VouKind", VouKind, 20);
            ProcPara.Add("IsComm", IsComm, SqlDbType.SmallInt);

            // Preparing the call comes first, so that the output parameter registered next belongs
            // to this call.
            DAccess.PrepareCall(ProcPara);
            DAccess.RegisterOutParameter("@VID", SqlDbType.BigInt, 0);
            // The call is run with no arguments here, since its parameters were set by the two
            // calls above.
            DAccess.DataTable();
            // Registered as "@VID" but read by the name "VID"; the output is read before Dispose
            // is called.
            ResultVoucherID = DAccess.GetInt64("VID");
            Dispose();
            return ResultVoucherID;
        }

    }
}

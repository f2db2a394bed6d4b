/*
 * Runs counting filters and two updates for manual and deposit advance receipts. Each method names
 * a stored procedure, adds typed parameters to a DbParamters set and passes it to DAccess. The
 * filters return the resulting DataTable and the updates return nothing. Each method calls
 * Dispose() once its DAccess call is done.
 */
using System.Data;
using KernelDev.DataAccess;
using DBComTables;
using RuleDataAchieve;


namespace BusinessRule
{
    /// <summary>
    /// 手工预收款业务层
    /// </summary>
    public  partial class VelneRo
    {
        /// <summary>
        /// 手工预收款户数统计 筛选
        /// </summary>
        public DataTable HSPR_PreCostsHand_PrecFilter(int CommID,string CarparkIDs,string ParkIDs)
        {
            // CarparkIDs and ParkIDs are each sent as a single string of length 2000, so a set of
            // IDs has to be packed into one string by the caller.
            DbParamters Paramters = new DbParamters();
            Paramters.CommandText = "Proc_HSPR_PreCostsHand_PrecFilter";
            Paramters.CommandType = CommandType.StoredProcedure;
            Paramters.ProcParamters = "@CommID,@CarparkIDs,@ParkIDs";
            Paramters.Add("CommID", CommID, SqlDbType.Int);
            Paramters.Add("CarparkIDs", CarparkIDs, 2000);
            Paramters.Add("ParkIDs", ParkIDs, 2000);
            DataTable objDT = DAccess.DataTable(Paramters);
            Dispose();
            return objDT;
        }

        /// <summary>
        /// 押金预收款户数统计 筛选
        /// </summary>
        public DataTable HSPR_PreCostsCan_PrecFilter(int CommID,string CostIDs)
        {
            // Same pattern as the manual filter, with the cost items given as one CostIDs string
            // of length 2000.
            DbParamters Paramters = new DbParamters();
            Paramters.CommandText = "Proc_HSPR_PreCostsCan_PrecFilter";
            Paramters.CommandType = CommandType.StoredProcedure;
            Paramters.ProcParamters = "@CommID,@CostIDs";
            Paramters.Add("CommID", CommID, SqlDbType.Int);
            Paramters.Add("CostIDs", CostIDs, 2000);
            DataTable objDT = DAccess.DataTable(Paramters);
            Dispose();
            return objDT;
        }

        /// <summary>
        /// 更新是否其它收入 预存
        /// </summary>
        public void HSPR_PreCosts_UpdateIsPrec(int CommID,long CustID,int IsPrec)
        {
            // IsPrec is an int here but is declared SmallInt to the procedure, so its value has to
            // fit the range -32768 to 32767.
            DbParamters Paramters = new DbParamters();
            Paramters.CommandText = "Proc_HSPR_PreCosts_UpdateIsPrec";
            Paramters.CommandType = CommandType.StoredProcedure;
            Paramters.ProcParamters = "@CommID,@CustID,@IsPrec";
            Paramters.Add("CommID", CommID, SqlDbType.Int);
            Paramters.Add("CustID", CustID, SqlDbType.BigInt);
            Paramters.Add("IsPrec", IsPrec, SqlDbType.SmallInt);
            DAccess.Excute(Paramters);
            Dispose();
        }

        /// <summary>
        /// 单据作退款打印处理,作废单据
        /// </summary>
        public void HSPR_PreCostsReceiptsMode_Delete(int CommID, long ReceID)
        {
            // Sends CommID and ReceID to the delete procedure and reads no result.
            DbParamters Paramters = new DbParamters();
            Paramters.CommandText = "Proc_HSPR_PreCostsReceiptsMode_Delete";
            Paramters.CommandType = CommandType.StoredProcedure;
            Paramters.ProcParamters = "@CommID,@ReceID";
            Paramters.Add("CommID", CommID, SqlDbType.Int);
            Paramters.Add("ReceID", ReceID, SqlDbType.BigInt);
            DAccess.Excute(Paramters);
            Dispose();
        }

    }
}

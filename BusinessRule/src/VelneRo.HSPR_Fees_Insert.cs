/*
 * Fills fee-related data for one community through five stored procedures. Each procedure is
 * called with CommID as an Int, and only the preceding-fees procedure also takes a date. Every
 * method executes its command without reading a result and then calls Dispose() on this instance.
 */
using System;
using KernelDev.DataAccess;
using System.Data;

namespace BusinessRule
{
    public partial class VelneRo
    {
        /// <summary>
        /// Runs Proc_HSPR_Fees_InsertDebtsFees for the given community, with no result read back.
        /// </summary>
        public void HSPR_Fees_InsertDebtsFees(System.Int32 CommID) 
        {
            DbParamters DPStrc = new DbParamters();
            DPStrc.CommandText = "Proc_HSPR_Fees_InsertDebtsFees";
            DPStrc.CommandType = System.Data.CommandType.StoredProcedure;
            DPStrc.ProcParamters = "@CommID";
            DPStrc.Add("CommID", CommID, SqlDbType.Int);
            DAccess.Excute(DPStrc);
            Dispose();
        }
        public void HSPR_Fees_InsertPrecFees(System.Int32 CommID,System.DateTime PrecDatetime) 
        {
            DbParamters DPStrc = new DbParamters();
            DPStrc.CommandText = "Proc_HSPR_Fees_InsertPrecFees";
            DPStrc.CommandType = System.Data.CommandType.StoredProcedure;
            DPStrc.ProcParamters = "@CommID,@Precdate";
            DPStrc.Add("CommID", CommID, SqlDbType.Int);
            DPStrc.Add("Precdate", PrecDatetime, SqlDbType.DateTime);
            DAccess.Excute(DPStrc);
            Dispose();
        }
        /// <summary>
        /// Runs Proc_HSPR_Fees_InsertSurplus with CommID as its only argument.
        /// </summary>
        public void HSPR_Fees_InsertSurplus(System.Int32 CommID) 
        {
            DbParamters DPStrc = new DbParamters();
            DPStrc.CommandText = "Proc_HSPR_Fees_InsertSurplus";
            DPStrc.CommandType = System.Data.CommandType.StoredProcedure;
            DPStrc.ProcParamters = "@CommID";
            DPStrc.Add("CommID", CommID, SqlDbType.Int);
            DAccess.Excute(DPStrc);
            Dispose();
        }
        /// <summary>
        /// Runs Proc_HSPR_Fees_InsertLastMeter with CommID as its only argument.
        /// </summary>
        public void HSPR_Fees_InsertLastMeter(System.Int32 CommID) 
        {
            DbParamters DPStrc = new DbParamters();
            DPStrc.CommandText = "Proc_HSPR_Fees_InsertLastMeter";
            DPStrc.CommandType = System.Data.CommandType.StoredProcedure;
            DPStrc.ProcParamters = "@CommID";
            DPStrc.Add("CommID", CommID, SqlDbType.Int);
            DAccess.Excute(DPStrc);
            Dispose();
        }
        /// <summary>
        /// Runs Proc_HSPR_Fees_InsertDebtsMeter with CommID as its only argument.
        /// </summary>
        public void HSPR_Fees_InsertDebtsMeter(System.Int32 CommID) 
        {
            DbParamters DPStrc = new DbParamters();
            DPStrc.CommandText = "Proc_HSPR_Fees_InsertDebtsMeter";
            DPStrc.CommandType = System.Data.CommandType.StoredProcedure;
            DPStrc.ProcParamters = "@CommID";
            DPStrc.Add("CommID", CommID, SqlDbType.Int);
            DAccess.Excute(DPStrc);
            Dispose();
        }
    }
}

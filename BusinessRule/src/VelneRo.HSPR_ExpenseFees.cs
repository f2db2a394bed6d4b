/*
 * Returns expense-fee rows matching a caller-supplied condition string, passed as the single
 * @SQLEx argument to Proc_HSPR_ExpenseFees_Filter, and calls Dispose() on this instance after
 * reading.
 */
using System;
using KernelDev.DataAccess;
using RuleDataAchieve;
using System.Data;




namespace BusinessRule
{
    public partial class VelneRo
    {
        #region HSPR_ExpenseFees
        #region HSPR_ExpenseFees_Base  
        public DataTable HSPR_ExpenseFees_Filter(String SQLEx)
        {
            DbParamters DPStrc = new DbParamters();
            DPStrc.CommandText = "Proc_HSPR_ExpenseFees_Filter";
            DPStrc.CommandType = System.Data.CommandType.StoredProcedure;
            DPStrc.ProcParamters = "@SQLEx";
            DPStrc.Add("SQLEx", SQLEx, 1000);
            DataTable dt = DAccess.DataTable(DPStrc);
            Dispose();
            return dt;
        }
        #endregion
    }
    #endregion
}

/*
 * Looks up customers for one community by a chosen search field and value, through two stored
 * procedures that take the same three arguments. The results come back as DataTables, and
 * Dispose() is called on this instance after each read.
 */
using System;
using System.Data;
using KernelDev.DataAccess;

namespace BusinessRule
{
    public partial class VelneRo
    {
        /// <summary>
        /// Sends CommID as Int plus the field name and search text to Proc_HSPR_Customer_Suggest
        /// and returns its rows unchanged.
        /// </summary>
        public DataTable HSPR_Customer_Suggest(System.Int32 CommID,System.String SearchField,System.String SearchValue) 
        {
            DbParamters DPStrc = new DbParamters();
            DPStrc.CommandText = "Proc_HSPR_Customer_Suggest";
            DPStrc.CommandType = System.Data.CommandType.StoredProcedure;
            DPStrc.ProcParamters = "@CommID,@SearchField,@SearchValue";
            DPStrc.Add("CommID", CommID, SqlDbType.Int);
            DPStrc.Add("SearchField", SearchField, 20);
            DPStrc.Add("SearchValue", SearchValue, 200);
            DataTable dt = DAccess.DataTable(DPStrc);
            Dispose();
            return dt;
        }
        /// <summary>
        /// Takes the same argument set as HSPR_Customer_Suggest but calls
        /// Proc_HSPR_Customer_SearchKey, so the two differ only in the procedure they run.
        /// </summary>
        public DataTable HSPR_Customer_SearchKey(System.Int32 CommID, System.String SearchField, System.String SearchValue)
        {
            DbParamters DPStrc = new DbParamters();
            DPStrc.CommandText = "Proc_HSPR_Customer_SearchKey";
            DPStrc.CommandType = System.Data.CommandType.StoredProcedure;
            DPStrc.ProcParamters = "@CommID,@SearchField,@SearchValue";
            DPStrc.Add("CommID", CommID, SqlDbType.Int);
            DPStrc.Add("SearchField", SearchField, 20);
            DPStrc.Add("SearchValue", SearchValue, 200);
            DataTable dt = DAccess.DataTable(DPStrc);
            Dispose();
            return dt;
        }
    }
}

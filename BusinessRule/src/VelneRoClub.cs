/*
 * Runs the Proc_Club_Store_Filter stored procedure with a caller-supplied condition string and
 * returns its rows as a DataTable.
 */
using System.Data;
using KernelDev.DataAccess;
using RuleDataAchieve;


namespace BusinessRule
{
    public partial class VelneRo
    {
        /// <summary>
        /// 获取会所商店数据
        /// </summary>
        /// <param name="SQLEx">查询条件</param>
        public System.Data.DataTable Club_Store_Filter(string SQLEx)
        {
            DbParamters DbParam = new DbParamters();
            DbParam.CommandText = "Proc_Club_Store_Filter";
            DbParam.CommandType = System.Data.CommandType.StoredProcedure;
            DbParam.ProcParamters = "@SQLEx";
            DbParam.Add("SQLEx", SQLEx, SqlDbType.NVarChar);

            // Dispose on this instance runs only after the result table is held in dt.
            System.Data.DataTable dt = this.DAccess.DataTable(DbParam);
            this.Dispose();
            return dt;
        }

    }
}

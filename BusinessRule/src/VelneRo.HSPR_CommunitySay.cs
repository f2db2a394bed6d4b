/*
 * Deletes a community forum message through the Proc_HSPR_CommunitySayDelete stored procedure
 * using its MsgCode, returns the table the procedure yields, and then disposes this instance.
 */
using System.Data;
using KernelDev.DataAccess;
using DBComTables;
using RuleDataAchieve;
namespace BusinessRule
{
    public partial class VelneRo
    {
        #region 小区论坛显示
        public DataTable CommunitySayDelete(string MsgCode)
        {
            DbParamters dbp = new DbParamters();
            dbp.CommandText = "Proc_HSPR_CommunitySayDelete";
            dbp.CommandType = CommandType.StoredProcedure;
            dbp.ProcParamters = "@MsgCode";
            dbp.Add("MsgCode", MsgCode, 36);
            DataTable dtbl = DAccess.DataTable(dbp);
            this.Dispose();
            return dtbl;
        } 

        #endregion
    }
}

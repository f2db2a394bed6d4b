/*
 * Reads room renovation change history by calling Proc_HSPR_RoomStateHis_ChangeHis_Filter with one
 * caller-supplied condition string.
 */
using System.Data;
using KernelDev.DataAccess;
using RuleDataAchieve;


namespace BusinessRule
{
    public partial class VelneRo
    {

        #region 房间改造
        /// <summary>
        /// 房间改造变更信息   
        /// </summary>
        /// <param name="SQLEx"></param>
        /// <returns></returns>
        public System.Data.DataTable HSPR_RoomStateHis_ChangeHis_Filter(string SQLEx)
        {
            DbParamters DbParam = new DbParamters();
            DbParam.CommandText = "Proc_HSPR_RoomStateHis_ChangeHis_Filter";
            DbParam.CommandType = System.Data.CommandType.StoredProcedure;
            DbParam.ProcParamters = "@SQLEx";
            // This Add call uses an overload taking an integer rather than a SqlDbType, unlike the
            // other stored-procedure wrappers; the condition is passed through unchanged.
            DbParam.Add("SQLEx", SQLEx, 1000);

            System.Data.DataTable dt = this.DAccess.DataTable(DbParam);
            this.Dispose();
            return dt;
        }


        #endregion
    }
}

/*
 * Two fee-record operations reach stored procedures through DbParamters. One logs why a fee record
 * changed and runs with DAccess.Excute. The other returns a split trial calculation as a
 * DataTable. Both call Dispose() once the command has run.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using KernelDev.DataAccess;
using RuleDataAchieve.HSPR;
using RuleDataAchieve;
using DBComTables;


namespace BusinessRule
{
    //*******收费管理---规则执行类********
    public partial class VelneRo
    {
        #region 收费管理相关处理

        /// <summary>
        /// 记录收费记录的删除原因
        /// </summary>
        /// <param name="FeesID">应收记录ID</param>
        /// <param name="ChangeTime">变更时间</param>
        /// <param name="UserCode">操作人</param>
        /// <param name="ChangeMemo">变更原因或备注信息</param>
        /// <param name="ChanegeAction">变更的操作类型序号</param>
        public void HSPR_ContractPayFees_DeleteReasons(long FeesID, DateTime ChangeTime, string UserCode, string ChangeMemo, int ChanegeAction)
        {
            DbParamters pars = new DbParamters();
            pars.CommandText = "Proc_HSPR_ContractPayFees_DeleteReasons";
            pars.CommandType = CommandType.StoredProcedure;
            // The name ChanegeAction is spelled the same way in this list and in the Add call
            // below, and the two must match.
            pars.ProcParamters = "@FeesID,@ChangeTime,@UserCode,@ChangeMemo,@ChanegeAction";
            pars.Add("FeesID", FeesID, SqlDbType.BigInt);
            pars.Add("ChangeTime", ChangeTime, SqlDbType.DateTime);
            pars.Add("UserCode", UserCode, SqlDbType.NVarChar);
            pars.Add("ChangeMemo", ChangeMemo, SqlDbType.NVarChar);
            // An int sent as SmallInt must lie between -32768 and 32767.
            pars.Add("ChanegeAction", ChanegeAction, SqlDbType.SmallInt);
            DAccess.Excute(pars);

            Dispose();
        }

        /// <summary>
        /// 拆分方案试算
        /// </summary>
        /// <param name="FeesID">需要拆分的收费记录ID</param>
        /// <param name="FeesSplitDate">拆分时间点</param>
        public DataTable HSPR_ContractPayFees_SplitCalc(long FeesID, string FeesSplitDate)
        {
            DbParamters pars = new DbParamters();
            pars.CommandText = "Proc_HSPR_ContractPayFees_SplitCalc";
            pars.CommandType = CommandType.StoredProcedure;
            pars.ProcParamters = "@FeesID,@FeesSplitDate";
            pars.Add("FeesID", FeesID, SqlDbType.BigInt);
            // The split point is a string declared DateTime and must convert to a date; FeesID is
            // sent as BigInt, which matches its long type.
            pars.Add("FeesSplitDate", FeesSplitDate, SqlDbType.DateTime);

            // DataTable is used instead of Excute so that the procedure's rows come back to the
            // caller.
            DataTable dt = DAccess.DataTable(pars);
            Dispose();
            return dt;
        }
        #endregion
    }
}

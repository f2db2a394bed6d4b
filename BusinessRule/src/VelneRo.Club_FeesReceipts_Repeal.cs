/*
 * Acts on one fee receipt identified by its Int64 ReceID. Delete passes only the key, while Repeal
 * also passes the operator's UserCode with length 20. Both run their stored procedure through
 * Excute, return nothing and call Dispose afterwards.
 */
using System;
using System.Data;
using RuleDataAchieve;
using KernelDev.DataAccess;

namespace BusinessRule
{
    public partial class VelneRo
    {
        /// <summary>
        ///【ClubReceipts.Proc_Club_FeesReceipts_Delete】删除(Auth:1576)
        /// </summary>
        /// <param name="ReceID">业务主键</param>
        public void Club_FeesReceipts_Delete(Int64 ReceID)
        {
            DbParamters Para = new DbParamters();
            Para.CommandText = "Proc_Club_FeesReceipts_Delete";
            Para.CommandType = CommandType.StoredProcedure;
            Para.ProcParamters = "@ReceID";
            //业务主键
            Para.Add("ReceID",ReceID, SqlDbType.BigInt);
            DAccess.Excute(Para);
            Dispose();
        }
        /// <summary>
        ///【ClubReceipts.Proc_Club_FeesReceipts_Repeal】撤销缴费单据(Auth:1576)
        /// </summary>
        /// <param name="ReceID">业务主键</param>
        /// <param name="UserCode">操作员</param>
        public void Club_FeesReceipts_Repeal(Int64 ReceID, string UserCode)
        {
            // The only difference from Delete on the C# side is the added UserCode; what happens
            // to the receipt is decided inside Proc_Club_FeesReceipts_Repeal.
            DbParamters Para = new DbParamters();
            Para.CommandText = "Proc_Club_FeesReceipts_Repeal";
            Para.CommandType = CommandType.StoredProcedure;
            Para.ProcParamters = "@ReceID,@UserCode";
            //业务主键
            Para.Add("ReceID",ReceID, SqlDbType.BigInt);
            //操作员
            Para.Add("UserCode",UserCode, 20);
            DAccess.Excute(Para);
            Dispose();
        }
    }
}

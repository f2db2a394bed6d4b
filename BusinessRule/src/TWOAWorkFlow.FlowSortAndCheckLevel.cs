/*
 * Runs two workflow queries. One is a flow-category filter built by RDAWorkFlowFlowSort; the other
 * is a stored-procedure call that updates check levels and returns its result rows. Both dispose
 * DAccess afterwards.
 */
using System;
using System.Data;
using KernelDev.DataAccess;
using RuleDataAchieve;

namespace BusinessRule
{
    /// <summary>
    /// M_Main 的 OA、租赁与计划页面调用的流程成员
    /// </summary>
    public partial class TWOAWorkFlow
    {
        /// <summary>
        /// 流程类别查询(Item.SQLEx 为条件)
        /// </summary>
        public DataTable OAWorkFlow_FlowSort_Base_Filter(ref DBComTables.OAWorkFlow.TbWorkFlowFlowSort Item)
        {
            RuleDataAchieve.OAWorkFlow.RDAWorkFlowFlowSort RItem = new RuleDataAchieve.OAWorkFlow.RDAWorkFlowFlowSort();
            RItem.Item = Item;
            // The criteria are whatever the caller placed in Item.SQLEx; the RDA class turns them
            // into the Filter command.
            DbParamters myParams = RItem.SQLParamters(DbParamtersEnum.Filter);
            DataTable DTable = DAccess.DataTable(myParams);
            Dispose();
            return DTable;
        }

        /// <summary>
        /// 更新审核等级(会签完毕后)
        /// </summary>
        public DataTable OAPublicWork_WorkFlow_CheckLevel_Update(int InstanceInfoId, int WorkFlowInfoId, string StartUserCode)
        {
            DbParamters Parm = new DbParamters();
            Parm.CommandText = "Proc_WorkFlow_CheckLevel_Update";
            Parm.CommandType = CommandType.StoredProcedure;
            // The names here match the Add calls below, with the @ prefix written only here.
            // StartUserCode is sent as text of length 50.
            Parm.ProcParamters = "@InstanceInfoId,@WorkFlowInfoId,@StartUserCode";
            Parm.Add("InstanceInfoId", InstanceInfoId, SqlDbType.Int);
            Parm.Add("WorkFlowInfoId", WorkFlowInfoId, SqlDbType.Int);
            Parm.Add("StartUserCode", StartUserCode, 50);
            // Runs through DataTable rather than Excute, so any rows the procedure selects are
            // returned to the caller.
            DataTable dt = DAccess.DataTable(Parm);
            Dispose();
            return dt;
        }
    }
}

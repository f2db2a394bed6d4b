/*
 * Holds workflow-editing tables as static properties, so every caller in the application domain
 * shares the same eight DataTable references until they are replaced.
 */
using System.Data;

namespace BusinessRule
{
    /// <summary>
    /// 工作流编辑中的表：流程实例、节点、待删节点、节点部门/角色/人员、操作级别、流转记录
    /// </summary>
    public static class TOFN
    {
        /// <summary>
        /// Each starts as null until assigned.
        /// </summary>
        public static DataTable Tb_WorkFlow_Instance { get; set; }
        public static DataTable Tb_WorkFlow_FlowNode { get; set; }
        public static DataTable Tb_WorkFlow_DeleteFlowNode { get; set; }
        public static DataTable Tb_WorkFlow_NodeDepart { get; set; }
        public static DataTable Tb_WorkFlow_NodeRole { get; set; }
        public static DataTable Tb_WorkFlow_NodeUser { get; set; }
        public static DataTable Tb_WorkFlow_OprLevelTable { get; set; }
        public static DataTable Tb_WorkFlow_FlowRecord { get; set; }
    }
}

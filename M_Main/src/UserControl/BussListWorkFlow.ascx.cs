namespace M_Main.UserControl
{
    /// <summary>
    /// 业务报备(Tb_WorkFlow_BussList)流程控件：审批结果经 ClassName 回调到业务表
    /// </summary>
    public partial class BussListWorkFlow : WorkFlowBase
    {
    }
}

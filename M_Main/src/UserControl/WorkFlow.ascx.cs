namespace M_Main.UserControl
{
    /// <summary>
    /// OA 公文流程控件(OAPublicWork 的申请表)
    /// </summary>
    public partial class WorkFlow : WorkFlowBase
    {
    }
}

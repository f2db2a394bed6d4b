namespace Libraries
{
    /// <summary>
    /// 单据状态（State 列存其名称：dic.审核中.ToString()）
    /// </summary>
    public enum dic
    {
        未启动,
        审核中,
        已审核,
        审核不通过
    }
}

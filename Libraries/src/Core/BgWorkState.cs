namespace Libraries
{
    /// <summary>
    /// 后台作业（work* 类）的 State 值：1 进行中，2 完成，3 发生错误（同 workIncidentAccept 等）
    /// </summary>
    public static class BgWorkState
    {
        public const int 完成 = 2;
        public const int 发生错误 = 3;
    }
}

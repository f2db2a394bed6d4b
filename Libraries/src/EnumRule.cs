namespace Libraries
{
    /// <summary>
    /// 页面传来的标志值（dr["Check"] 等）
    /// </summary>
    public static class EnumRule
    {
        /// <summary>
        /// 生成费用账时的账期判定：0 不判定，1 按计费月判定
        /// </summary>
        public enum Enum_CheckDateForSavePJ
        {
            未处理 = 0,
            计费月处理 = 1
        }
    }
}

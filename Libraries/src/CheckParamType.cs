namespace Libraries
{
    /// <summary>
    /// 检验参数类型
    /// </summary>
    public enum CheckParamType
    {
        /// <summary>
        /// 采集数据无Detail子数据
        /// </summary>
        Entity,

        /// <summary>
        /// 采集数据有Detail子数据
        /// </summary>
        StringList
    }
}

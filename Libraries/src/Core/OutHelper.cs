namespace Libraries
{
    /// <summary>
    /// 分页查询的 out 值（BaseGetData.GetList 的 PageCount、Counts）
    /// </summary>
    public struct OutHelper
    {
        public int outCount;
        public int outPages;
    }
}

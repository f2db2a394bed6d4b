namespace Libraries
{
    /// <summary>
    /// EasyUI 列表排序方向（BaseGetData.GetList 的 DefDesc：0 升序 1 降序）
    /// </summary>
    public enum EasyUISortType
    {
        ASC = 0,
        DESC = 1
    }
}

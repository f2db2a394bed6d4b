namespace Libraries
{
    /// <summary>
    /// 处理结果（序列化为 JSON 返回页面：result 与 data，同 PubInfo.ResultMsg 的键名）
    /// </summary>
    public class NowResult<TResult, TData>
    {
        public NowResult(TResult result, TData data)
        {
            this.result = result;
            this.data = data;
        }

        public TResult result { get; set; }
        public TData data { get; set; }
    }
}

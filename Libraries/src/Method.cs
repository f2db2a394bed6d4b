namespace Libraries
{
    public enum Method
    {
        /// <summary>
        /// GET is 0, so it is the default value of Method.
        /// </summary>
        GET = 0,
        POST_FORM = 1,//表单方式
        POST_STRING = 2,//传递字符串
        POST_BYTES = 3,//传递字节，用于传递文件等
        PUT_STRING = 4,//传递字符串
        PUT_BYTES = 5,//传递字节，用于传递文件等
        DELETE = 6//删除
    }
}

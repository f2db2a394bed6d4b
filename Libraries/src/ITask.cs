namespace Libraries
{
    /// <summary>
    /// Both members take a task Id string and return a string.
    /// </summary>
    public interface ITask
    {
        /// <summary>
        /// 输出进度
        /// </summary>
        /// <returns></returns>
        string TakeTaskProgress(string Id);

        /// <summary>
        /// 开始任务
        /// </summary>
        /// <returns></returns>
        string StartTask(string Id);
    }
}

namespace Libraries {
    /// <summary>
    /// 表示任务状态
    /// </summary>
    enum IncidentReceptionState{
        /// <summary>
        /// Values start at 1, so a default of 0 matches no member.
        /// </summary>
        未处理 = 1,
        已处理 = 2,
        已撤销 = 3
    }
}

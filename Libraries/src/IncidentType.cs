namespace Libraries {
    /// <summary>
    /// 表示报事处理流程（接待的 IncidentFlow、任务的 TaskType 存其名称）
    /// </summary>
    enum IncidentType{
        标准处理流程 = 1,
        快速处理流程 = 2
    }
}

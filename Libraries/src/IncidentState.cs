/*
 * Event states numbered 1 to 5, with revocation fixed at 9.
 */
namespace Libraries {
    /// <summary>
    /// 表示事件状态枚举
    /// </summary>
    enum IncidentState{
        已撤销 = 9,
        已登记未提交 = 1,
        已提交未分派 = 2,
        已分派未完成 = 3,
        已完成未完结 = 4,
        已完结 = 5
    }
}

namespace RuleDataAchieve {

    /// <summary>
    /// 参数集枚举
    /// </summary>
    public enum DbParamtersEnum {
        /// <summary>
        /// 新增
        /// </summary>
        Insert = 0,
        /// <summary>
        /// 修改
        /// </summary>
        Update = 1,
        /// <summary>
        /// 更新状态
        /// </summary>
        UpdateState = 2,
        /// <summary>
        /// 删除
        /// </summary>
        Delete = 3,
        /// <summary>
        /// 清空删除
        /// </summary>
        DeleteAll = 4,
        /// <summary>
        /// 提交
        /// </summary>
        Submit = 5,
        /// <summary>
        /// 记账
        /// </summary>
        Account = 6,
        /// <summary>
        /// 生成
        /// </summary>
        Create = 7,
        /// <summary>
        /// 办理过滤
        /// </summary>
        HandFilter = 8,
        /// <summary>
        /// 标准过滤
        /// </summary>
        Standard = 9,
        /// <summary>
        /// 删除主表
        /// </summary>
        DeleteMain = 10,
        /// <summary>
        /// 查询过滤
        /// </summary>
        Filter = 11,
        /// <summary>
        /// 查询过滤
        /// </summary>
        SearchFilter = 12,
        /// <summary>
        /// 表格列表
        /// </summary>
        ListFilter = 13,
        /// <summary>
        /// 直接列表过滤
        /// </summary>
        LiveFilter = 14,
        /// <summary>
        /// 直接列表过滤
        /// </summary>
        Live2Filter = 15,
        /// <summary>
        /// 销售过滤
        /// </summary>
        SaleFilter = 16,
        /// <summary>
        /// 销售记录过滤
        /// </summary>
        SaleHisFilter = 17,
        /// <summary>
        /// 历史过滤
        /// </summary>
        HisFilter = 18,
        /// <summary>
        /// 上层过滤
        /// </summary>
        AllFilter = 19,
        /// <summary>
        /// 查询
        /// </summary>
        Query = 20,
        /// <summary>
        /// 分析
        /// </summary>
        Analyse = 21,
        /// <summary>
        /// 明细分录
        /// </summary>
        MultiInsert = 22,
        /// <summary>
        /// 更新用户口令。
        /// </summary>
        UpdatePW = 23,
        /// <summary>
        /// 新增或修改
        /// </summary>
        InsUpdate = 24,
        /// <summary>
        /// 初始化
        /// </summary>
        Init = 25,
        /// <summary>
        /// 更新设备相关事件表
        /// </summary>
        IncidentEqUpdate = 26,
        /// <summary>
        /// 设备相关事件表
        /// </summary>
        IncidentEqFilter = 27,
        /// <summary>
        /// 查询过滤
        /// </summary>
        LogFilter = 28,
        /// <summary>
        /// 关联修改
        /// </summary>
        JoinUpdate = 29,
        /// <summary>
        /// 人员修改
        /// </summary>
        JoinChange = 30,
        /// <summary>
        /// 获取最大单号
        /// </summary>
        GetMaxNum = 31,
        /// <summary>
        /// 获取最大单号
        /// </summary>
        GetMaxNumComm = 32,
        /// <summary>
        /// 获取最大单号
        /// </summary>
        GetMaxNumCorp = 33,
        /// <summary>
        /// 获取编码最大单号
        /// </summary>
        GetOrderID = 34,
        /// <summary>
        /// 获取编码最大单号
        /// </summary>
        GetSNum = 35,
        /// <summary>
        /// 获取编码最大单号
        /// </summary>
        GetFloorSNum = 36,
        /// <summary>
        /// 楼座表过滤
        /// </summary>
        FloorFilter = 37,
        /// <summary>
        /// 单元表过滤
        /// </summary>
        UnitFilter = 38,
        /// <summary>
        /// 组团表过滤
        /// </summary>
        FloorFilterAll = 39,
        /// <summary>
        /// 组团表过滤
        /// </summary>
        UnitFilterAll = 40,
        /// <summary>
        /// 查询编号是否存在
        /// </summary>
        CheckSNum = 41,
        /// <summary>
        /// 查询标记是否存在
        /// </summary>
        CheckSign = 42,
        /// <summary>
        /// 查询名称是否存在
        /// </summary>
        CheckName = 43,
        /// <summary>
        /// 删除相关日期
        /// </summary>
        DeleteDate = 44,
        /// <summary>
        /// 获取节点最大子节点顺序号
        /// </summary>
        GetTreeNodeMaxChildNum = 45,
        /// <summary>
        /// 查询计算模式
        /// </summary>
        GetPattern = 46,
        /// <summary>
        /// 更新登录信息
        /// </summary>
        UpdateLoginInfo = 47,
        /// <summary>
        /// 删除读取
        /// </summary>
        DeleteRead = 48,
        /// <summary>
        /// 删除发送
        /// </summary>
        DeleteSend = 49,
        /// <summary>
        /// 删除多个
        /// </summary>
        DeleteMostly = 50,
        /// <summary>
        /// 更新最后活动时间
        /// </summary>
        UpdateActiveTime = 51,
        /// <summary>
        /// 更新刷新时间
        /// </summary>
        UpdateRefreshTime = 52,
        /// <summary>
        /// 计算
        /// </summary>
        Calculate = 53,
        /// <summary>
        /// 审核
        /// </summary>
        Auditing = 54,
        /// <summary>
        /// 维护
        /// </summary>
        Maintain = 55,
        /// <summary>
        /// 合计
        /// </summary>
        Totalize = 56,
        /// <summary>
        /// 历史
        /// </summary>
        History = 57,
        /// <summary>
        /// 临时插入
        /// </summary>
        TempInsert = 58,
        /// <summary>
        /// 临时删除
        /// </summary>
        TempDelete = 59,
        /// <summary>
        /// 文件签收草稿新增。
        /// </summary>
        DocAcceptDraftBaseInfoInsert = 60,
        /// <summary>
        /// 文件签收草稿修改。
        /// </summary>
        DocAcceptDraftBaseInfoUpdate = 61,
        /// <summary>
        /// 更新业务文件状态。
        /// </summary>
        DocUpdateState = 62,
        /// <summary>
        /// 公文发送草稿更新
        /// </summary>
        DocSendDraftBaseInfoInsert = 63,
        /// <summary>
        /// 公文发送草稿修改。
        /// </summary>
        DocSendDraftBaseInfoUpdate = 64,
        /// <summary>
        /// 更新可见性
        /// </summary>
        UpdateView = 65,
        /// <summary>
        /// 更新下载状态
        /// </summary>
        UpdateDown = 66,
        /// <summary>
        /// 通用办件状态，业务办件，流程圈办理生成
        /// </summary>
        WorkFlowInstDispose = 67,
        /// <summary>
        /// 通用办件状态，日志同步，人员办理状态完结
        /// </summary>
        WorkFlowDisposeTrans = 68,
        /// <summary>
        /// 公共办助，更新通用办件状态。
        /// </summary>
        CommWorkUpdateState = 69,
        /// <summary>
        /// 办公系统办件状态更新。
        /// </summary>
        OAWorkFlowUpdate = 70,
        /// <summary>
        /// 更新类别表字段
        /// </summary>
        UpdateType = 71,
        /// <summary>
        /// 更新公文类别表字段
        /// </summary>
        UpdateDocType = 72,
        /// <summary>
        /// 库存盘点组织过滤
        /// </summary>
        FilterInventoryOrgan = 73,
        /// <summary>
        /// 计算节点的最大子节点数量
        /// </summary>
        TreeNodeMaxChildNum = 74,
        /// <summary>
        /// 插入新的顺序号，其它递增
        /// </summary>
        InsertOrder = 75,
        /// <summary>
        /// 屏蔽查询
        /// </summary>
        Shield = 76,
        /// <summary>
        /// 是否正在运行
        /// </summary>
        IsRun = 77,
        /// <summary>
        /// 修改流程图片相关资料
        /// </summary>
        UpdateProcessImgs = 78,
        /// <summary>
        /// 修改紧急度初始值
        /// </summary>
        UpdateEmergencyDegree = 79,
        /// <summary>
        /// 检查结果
        /// </summary>
        ResultUpdate = 80,
        /// <summary>
        /// 回访过滤
        /// </summary>
        ReWorkFilter = 81,
        /// <summary>
        /// 更新回访状态字段
        /// </summary>
        ReWorkUpdate = 82,
        /// <summary>
        /// 费用查询过滤
        /// </summary>
        FeesFilter = 83,
        /// <summary>
        /// 费用模式新增
        /// </summary>
        ChargeModeNewFilter = 84,
        /// <summary>
        /// 获取费用模式编号
        /// </summary>
        GetChargeModeNewOrderID = 85,
        /// <summary>
        /// 获取费用模式最大单号
        /// </summary>
        GetChargeModeNewMaxNum = 86,
        /// <summary>
        /// 费用模式新增
        /// </summary>
        ChargeModeNewInsert = 87,
        /// <summary>
        /// 费用模式修改
        /// </summary>
        ChargeModeNewUpdate = 88,
        /// <summary>
        /// 费用模式删除
        /// </summary>
        ChargeModeNewDelete = 89,
        /// <summary>
        /// 取消
        /// </summary>
        Cancel = 90,
        /// <summary>
        /// 批量审核
        /// </summary>
        AllAuditing = 91,
        /// <summary>
        /// 更新设备路线
        /// </summary>
        UpdateEQPath = 92,
        /// <summary>
        /// 含详细续签信息
        /// </summary>
        LeaseContractFeesInsert = 93,
        // 业务规则(001)调用的参数集
        Count = 94,
        N10110Params = 95,
        N11101Params = 96,
        N11110Params = 97,
        SubmitClose = 98,
    }
}

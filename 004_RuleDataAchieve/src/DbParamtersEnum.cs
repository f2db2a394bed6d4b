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
        ADD = 94,
        AT_IUPara = 95,
        AchieveNum = 96,
        Action_Add = 97,
        Action_Del = 98,
        Action_GetMaxID = 99,
        Action_Mod = 100,
        Action_SelFilter = 101,
        Add = 102,
        AddItem = 103,
        AddNew = 104,
        AddParam = 105,
        AddParasAll = 106,
        AllUpAudit = 107,
        Base = 108,
        Base_CheckName = 109,
        Base_CheckSNum = 110,
        Base_Delete = 111,
        Base_Filter = 112,
        Base_FilterDeposit = 113,
        Base_GetMaxNum = 114,
        Base_GetMaxSNum = 115,
        Base_Insert = 116,
        Base_SearchFilter = 117,
        Base_Update = 118,
        Basefilter = 119,
        ChargeType_GetSNum = 120,
        ChildNum = 121,
        Count = 122,
        Counts = 123,
        CreateMaxNum = 124,
        CustomQuery = 125,
        CustomerProc = 126,
        DBOperEnum_Add = 127,
        DBOperEnum_Delete = 128,
        DBOperEnum_Filter = 129,
        DBOperEnum_None = 130,
        DBOperEnum_Report = 131,
        DBOperEnum_Update = 132,
        DBOperEnum_View = 133,
        DEL = 134,
        DELETE = 135,
        DELETEMainOne = 136,
        DELETE_MAIN = 137,
        DELEx = 138,
        DTBase1 = 139,
        DbParamtersEnum_Delete = 140,
        DbParamtersEnum_Delete_Ex = 141,
        DbParamtersEnum_Delete_Ex1 = 142,
        DbParamtersEnum_Insert = 143,
        DbParamtersEnum_Select = 144,
        DbParamtersEnum_Select_Ex7 = 145,
        DbParamtersEnum_Select_Ex8 = 146,
        DbParamtersEnum_Update = 147,
        DbParamtersEnum_Update_Ex1 = 148,
        Del = 149,
        Del1Para = 150,
        DelByIDAndSignParam = 151,
        DelByIDParam = 152,
        DelFromField = 153,
        DelItem = 154,
        DelItemB = 155,
        DelPara = 156,
        DelPartParasAllEq = 157,
        Delete7 = 158,
        DeleteALL = 159,
        DeleteBase = 160,
        DeleteBatch = 161,
        DeleteByID = 162,
        DeleteByKey = 163,
        DeleteByKeyAll = 164,
        DeleteByMainKey = 165,
        DeleteC = 166,
        DeleteCondition = 167,
        DeleteData = 168,
        DeleteEx = 169,
        DeleteHis = 170,
        DeleteID = 171,
        DeleteItem = 172,
        DeleteItemRec = 173,
        DeleteKey = 174,
        DeleteM = 175,
        DeleteMainByCommID = 176,
        DeleteMainKey = 177,
        DeleteMain_删除主表对应从表 = 178,
        DeletePar = 179,
        DeleteSQLParamters = 180,
        DeleteSingle = 181,
        DeleteSlave = 182,
        DeleteStreet = 183,
        DeleteTemp = 184,
        Delete_ChargeMode_New = 185,
        Delete_单表删除 = 186,
        Deletes = 187,
        DictionanyMaxNumber = 188,
        DictionanyMaxNumber_ChargeMode_New = 189,
        Document_BaseInfo_Expand_AcceptDraftInsert = 190,
        Document_BaseInfo_Expand_AcceptDraftUpdate = 191,
        Document_BaseInfo_Expand_SendDraftInsert = 192,
        Document_BaseInfo_Expand_SendDraftUpdate = 193,
        Document_BaseInfo_Expand_UpdateDocType = 194,
        Document_BaseInfo_Expand_UpdateState = 195,
        Document_BaseInfo_UpdateType = 196,
        EDelete = 197,
        EFiter = 198,
        EGetMaxBatchOutID = 199,
        EGetMaxNumCommBatchOut = 200,
        EInsert = 201,
        EUpdate = 202,
        Edit = 203,
        EnumDelete = 204,
        EnumInsert = 205,
        EnumTableFilter = 206,
        EnumUpdate = 207,
        EqpFilterC = 208,
        ExcelFilter = 209,
        ExecPara = 210,
        Exists = 211,
        ExtendOne = 212,
        FILTER = 213,
        FILTEROne = 214,
        Fees_SearchFilter = 215,
        FilMaxNum = 216,
        FilMeterSNum = 217,
        Filers = 218,
        Fill = 219,
        Filter1 = 220,
        Filter2 = 221,
        Filter3 = 222,
        Filter5 = 223,
        Filter6 = 224,
        Filter7 = 225,
        Filter9 = 226,
        FilterAll = 227,
        FilterAllFields = 228,
        FilterByValue = 229,
        FilterByWhere = 230,
        FilterC = 231,
        FilterCustomize = 232,
        FilterCutPage = 233,
        FilterMaxNum = 234,
        FilterND = 235,
        FilterNEW = 236,
        FilterPara = 237,
        FilterParam = 238,
        FilterPrint = 239,
        FilterReWork = 240,
        FilterSQL = 241,
        FilterSQLParamters = 242,
        FilterStandard = 243,
        FilterX1 = 244,
        FilterX2 = 245,
        Filter_ChargeMode_List = 246,
        Filter_ListForm = 247,
        GetAutoID = 248,
        GetAutoMaxCode = 249,
        GetBuildPar = 250,
        GetFilter = 251,
        GetKeyValue = 252,
        GetList = 253,
        GetListByParentID = 254,
        GetMax = 255,
        GetMaxID = 256,
        GetMaxIDNodeChild = 257,
        GetMaxID_ChargeMode_New = 258,
        GetMaxNumCommID = 259,
        GetMaxNumEx = 260,
        GetMaxNume = 261,
        GetMaxNumeLog = 262,
        GetMaxShareIDform_MaintPublic = 263,
        GetMaxSnum = 264,
        GetMaxSqlNum = 265,
        GetMeterSNum = 266,
        GetSN = 267,
        GetTableParasSQLFilterEx = 268,
        GetToPersonRecList = 269,
        HSPRCustDaily_Base_Delete = 270,
        HSPRCustDaily_Base_DeleteMain = 271,
        HSPRCustDaily_Base_DeleteMainBill = 272,
        HSPRCustDaily_Base_Filter = 273,
        HSPRCustDaily_Base_GetMaxNum = 274,
        HSPRCustDaily_Base_Insert = 275,
        HSPRCustDaily_Base_Update = 276,
        HSPR_BillCanUse_DelUserBill = 277,
        HSPR_BillData_GetMaxNum = 278,
        HSPR_CustomerRoomLive_Filter = 279,
        HSPR_Customer_Base_Filter = 280,
        HSPR_Customer_Base_Insert = 281,
        HSPR_Customer_Base_Update = 282,
        HSPR_Customer_Del = 283,
        HSPR_Customer_GetMaxNum = 284,
        HSPR_Customer_LiveFilter = 285,
        HSPR_IncidentAccept_Filter = 286,
        HSPR_IncidentAccept_FilterFType = 287,
        HSPR_IncidentStatistics_Filter = 288,
        HandFees_Base_Filter = 289,
        Hostel_ExitApplyScope_Delete = 290,
        Hostel_ExitApplyScope_Filter = 291,
        Hostel_ExitApplyScope_Insert = 292,
        Hostel_ExitApplyScope_Update = 293,
        Hostel_ExitApply_GetMaxNum = 294,
        INSERT = 295,
        In = 296,
        InUp = 297,
        Ins = 298,
        InsUpdate1 = 299,
        Ins_ChargeMode_New = 300,
        InserUpdate = 301,
        InsertC = 302,
        InsertItemRec = 303,
        InsertOrUpdate = 304,
        InsertPar = 305,
        InsertPara = 306,
        InsertSQLParamters = 307,
        Insert_单表插入 = 308,
        Inserts = 309,
        IsFilter = 310,
        IsHsve = 311,
        IsInsert = 312,
        IsRetire = 313,
        IsUpdate = 314,
        LastID = 315,
        LookSNum = 316,
        MAXNUMBER = 317,
        Max = 318,
        MaxNum = 319,
        Modify = 320,
        ModifyItem = 321,
        N10110Params = 322,
        N1011Params = 323,
        N101Params = 324,
        N11101Params = 325,
        N11110Params = 326,
        N11Params = 327,
        N1Params = 328,
        NParams = 329,
        Name_Delete = 330,
        Name_Delete2 = 331,
        Name_Delete7 = 332,
        Name_Filter = 333,
        Name_Insert = 334,
        Name_Other = 335,
        Name_Update = 336,
        NewSelect = 337,
        NumParam = 338,
        Other = 339,
        OtherFunction = 340,
        OtherQuery31 = 341,
        Personnel_JobType_GetMaxNum = 342,
        Proc_Club_KeepAccountsCondition_Delete = 343,
        Proc_Club_KeepAccountsCondition_Filter = 344,
        Proc_Club_KeepAccountsCondition_Insert = 345,
        Proc_Club_KeepAccountsCondition_Update = 346,
        Proc_Club_Member_Delete = 347,
        Proc_Club_Member_Filter = 348,
        Proc_Club_Member_Update = 349,
        Proc_Club_MerchCardDiscount_Delete = 350,
        Proc_Club_MerchCardDiscount_Filter = 351,
        Proc_Club_MerchCardDiscount_Insert = 352,
        Proc_Club_MerchCardDiscount_Update = 353,
        Proc_Club_MerchandiseType_Delete = 354,
        Proc_Club_MerchandiseType_Filter = 355,
        Proc_Club_MerchandiseType_GetTreeNodeMaxChildNum = 356,
        Proc_Club_MerchandiseType_Insert = 357,
        Proc_Club_MerchandiseType_Update = 358,
        Proc_Club_ReserveCondition_Delete = 359,
        Proc_Club_ReserveCondition_Filter = 360,
        Proc_Club_ReserveCondition_Insert = 361,
        Proc_Club_ReserveCondition_Update = 362,
        Proc_Club_Warehouse_Delete = 363,
        Proc_Club_Warehouse_Filter = 364,
        Proc_Club_Warehouse_Insert = 365,
        Proc_Club_Warehouse_Update = 366,
        Proc_Filter = 367,
        Proc_HSPR_IncidentAccept_ReWorkUpdate = 368,
        Proc_HSPR_IncidentAdjunct_UPdateIncidentID = 369,
        Proc_HSPR_IncidentDealImgs_Update = 370,
        Proc_HSPR_IncidentDeal_Delete = 371,
        Proc_HSPR_IncidentDeal_Update = 372,
        Proc_HSPR_IncidentDeal_Update1 = 373,
        Proc_HSPR_IncidentReply_ResultUpdate = 374,
        Proc_HSPR_Incident_EditAll = 375,
        Proc_Material_BatchOut_GetMaxNumComm = 376,
        Proc_Material_BatchOut_GetMaxNumCorp = 377,
        Proc_Material_BatchOut_Sum = 378,
        Proc_Material_Check_Filter = 379,
        Proc_Material_Check_Totalize = 380,
        Proc_Material_Maintenance_Delete = 381,
        Proc_Material_Maintenance_Filter = 382,
        Proc_Material_Maintenance_Insert = 383,
        Proc_Material_Maintenance_Update = 384,
        Proc_Material_Out_Delete = 385,
        Proc_Material_Out_Filter = 386,
        Proc_Material_Out_Filter_ALL = 387,
        Proc_Material_Out_Filter_two = 388,
        Proc_Material_Out_Insert = 389,
        Proc_Material_Out_Two_Delete = 390,
        Proc_Material_Out_Update = 391,
        Proc_Material_Use_Delete = 392,
        Proc_Material_Use_Filter = 393,
        Proc_Material_Use_Insert = 394,
        Proc_Material_Use_Update = 395,
        QueryMaxNum = 396,
        RDBase_Delete = 397,
        RDBase_Filter = 398,
        RDBase_Insert = 399,
        RDBase_Update = 400,
        Rd_View_Filter = 401,
        SELECT_GetMaxNum = 402,
        SELECT_SINGLE = 403,
        SQLDELETE = 404,
        SQLDELETEBYDATE = 405,
        SQLDelete = 406,
        SQLEx = 407,
        SQLExecute = 408,
        SQLFILTER = 409,
        SQLFilter = 410,
        SQLGETGREENBELTMAXNUM = 411,
        SQLINSERT = 412,
        SQLInsert = 413,
        SQLMaxSign = 414,
        SQLUPDATE = 415,
        SQLUpdate = 416,
        SQL_FILTER_ALL = 417,
        SQL_MAX_NUM = 418,
        Seclect_Corp_MagazineType_GetMaxNum = 419,
        Seclect_Corp_Magazine_GetSNum = 420,
        Seclect_WorkFlow_GeneralDecompose_GetTreeNodeMaxChildNum = 421,
        SelAll = 422,
        Select = 423,
        SelectPara = 424,
        SingleFilter = 425,
        SomeQuantitySeq = 426,
        SourceItemID = 427,
        Special = 428,
        SubmitClose = 429,
        Sum_带参数汇总统计 = 430,
        Sys_Department_GetTreeNodeMaxChildNum = 431,
        Sys_Organ_GetTreeNodeMaxChildNum = 432,
        Sys_Role_GetMaxNum = 433,
        Sys_Role_GetTreeNodeMaxChildNum = 434,
        U102 = 435,
        U90 = 436,
        U98 = 437,
        UPD = 438,
        UPDATA = 439,
        UPDATE = 440,
        UpAudit = 441,
        UpdPartParasAllEqColSer = 442,
        Update51 = 443,
        Update52 = 444,
        UpdateBase = 445,
        UpdateByState = 446,
        UpdateC = 447,
        UpdateCEq = 448,
        UpdateCompanyScore = 449,
        UpdateField = 450,
        UpdateFlagProject = 451,
        UpdateHandle = 452,
        UpdateItem = 453,
        UpdateItemRec = 454,
        UpdatePar = 455,
        UpdatePara = 456,
        UpdateParam = 457,
        UpdateSQLparamters = 458,
        UpdateScore = 459,
        Update_ChargeMode_New = 460,
        Update_单表更新 = 461,
        Upt = 462,
        __FilterOrgan = 463,
        delete = 464,
        filter = 465,
        getContinueMaxID = 466,
        gridfilter = 467,
        insert = 468,
        mHSPRRoomChangeDelete = 469,
        mHSPRRoomChangeFilter = 470,
        mHSPRRoomChangeInsert = 471,
        mHSPRRoomChangeUpdate = 472,
        mHSPRRoomCheckRoomSign = 473,
        mHSPRRoomCheckSNum = 474,
        mHSPRRoomCutPageFloorSNum = 475,
        mHSPRRoomCutPageUnitSNum = 476,
        mHSPRRoomFloorFilter = 477,
        mHSPRRoomGetFloorSNum = 478,
        mHSPRRoomGetRoomSNum = 479,
        mHSPRRoomUnitFilter = 480,
        m_GetMaxNum_字符串最大值查询 = 481,
        processOne = 482,
        selectAll_带参查询所有返回DataTable = 483,
        tUpdate = 484,
        upCancel = 485,
        update = 486,
        updatePrintTimes = 487,
        修改 = 488,
        删除 = 489,
        删除历史数据 = 490,
        新增 = 491,
        最大单号 = 492,
        筛选 = 493,
    }
}

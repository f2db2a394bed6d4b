using System;

namespace Libraries
{
    /// <summary>
    /// 数据项结构
    /// </summary>
    public struct structField
    {
        /// <summary>
        /// 数据项标识
        /// </summary>
        public string FieldSign;

        /// <summary>
        /// 数据项名称
        /// </summary>
        public string FieldName;

        /// <summary>
        /// 数据项数据类型
        /// </summary>
        public string FieldDateType;

        /// <summary>
        /// 数据项值
        /// </summary>
        public string FieldValue;

        /// <summary>
        /// 数据项宽度
        /// </summary>
        public int FieldWidth;
    }

    /// <summary>
    /// 计费项列表
    /// </summary>
    public struct structMeterFees
    {
        /// <summary>
        /// 小区号
        /// </summary>
        public int CommID;
        /// <summary>
        /// 表示房室ID
        /// </summary>
        public Int64 RoomID; //表示房室ID
        /// <summary>
        /// 表示表ID
        /// </summary>
        public Int64 MeterID; //表示表ID
        /// <summary>
        /// 采集日期
        /// </summary>
        public string ListDate; //采集日期
        /// <summary>
        /// 费用值(使用量)
        /// </summary>
        public decimal Amount; //费用值
        /// <summary>
        /// 费用ID(大类)费用区别，如同时多种计量方式
        /// </summary>
        public Int64 FeesID;
        /// <summary>
        /// 是否是代缴费
        /// </summary>
        public int IsCharge;
        /// <summary>
        /// 是否后端代扣
        /// </summary>
        public int IsBank;
        /// <summary>
        /// 是否冻结
        /// </summary>
        public int IsFreeze;
        /// <summary>
        /// 是否物业
        /// </summary>
        public int IsProperty;
        /// <summary>
        /// 是否抄表
        /// </summary>
        public int IsPrec;
        /// <summary>
        /// 应缴金额
        /// </summary>
        public decimal DueAmount;
        /// <summary>
        /// 欠费金额
        /// </summary>
        public decimal DebtsAmount;
    }

    /// <summary>
    /// 费用
    /// </summary>
    public struct structFees
    {
        /// <summary>
        /// 应缴日期
        /// </summary>
        public string FeesDueDate;
        /// <summary>
        /// 起算日期
        /// </summary>
        public string FeesStateDate;
        /// <summary>
        /// 止算日期
        /// </summary>
        public string FeesEndDate;
        /// <summary>
        /// 金额
        /// </summary>
        public decimal DueAmount;
    }
}

/*
 * Two immutable holders, filled once through their constructors and read through get-only
 * properties. bm pairs a payload, a count and an amount of caller-chosen types, and BulkDatas
 * pairs a DataTable with a text value. Both are internal to this assembly.
 */
using System.Data;

namespace Libraries
{
    /// <summary>
    /// 冲抵审核信息及汇总（AuditManage、AuditManageIndex 的 PrecOffsetDetail 序列化返回前台）：
    /// 审核表、冲抵笔数、冲抵金额
    /// </summary>
    internal class bm<TData, TCounts, TAmount>
    {
        public TData Data { get; }
        public TCounts Counts { get; }
        public TAmount Amount { get; }

        public bm(TData Data, TCounts Counts, TAmount Amount)
        {
            this.Data = Data;
            this.Counts = Counts;
            this.Amount = Amount;
        }
    }

    /// <summary>
    /// 收据信息及替换票据号（AuditManage、AuditManageIndex 的 ReceiptsDetail 序列化返回前台）
    /// </summary>
    internal class BulkDatas
    {
        public DataTable Data { get; }
        public string NewBillsSign { get; }

        public BulkDatas(DataTable Data, string NewBillsSign)
        {
            this.Data = Data;
            this.NewBillsSign = NewBillsSign;
        }
    }
}

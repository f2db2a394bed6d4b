/*
 * Receipt-detail voucher job identical to its base class, except that construction sets IsComm to
 * 1.
 */
using System;

namespace M_Main
{
    /// <summary>
    /// 收款明细凭证(小区)的生成作业：同 workVoucherFeesDailyCust，生成小区凭证
    /// </summary>
    [Serializable]
    public class workVoucherCommFeesDailyCust : workVoucherFeesDailyCust
    {
        public workVoucherCommFeesDailyCust()
        {
            IsComm = 1;
        }
    }
}

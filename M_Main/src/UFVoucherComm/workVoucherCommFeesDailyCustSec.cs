/*
 * Segmented receipt-detail voucher job identical to its base class, except that construction sets
 * IsComm to 1.
 */
using System;

namespace M_Main
{
    /// <summary>
    /// 收款明细凭证(分段，小区)的生成作业：同 workVoucherFeesDailyCustSec，生成小区凭证
    /// </summary>
    [Serializable]
    public class workVoucherCommFeesDailyCustSec : workVoucherFeesDailyCustSec
    {
        public workVoucherCommFeesDailyCustSec()
        {
            IsComm = 1;
        }
    }
}

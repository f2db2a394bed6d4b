/*
 * Holds one process-wide, settable digit count for voucher output file codes behind a static
 * property.
 */
namespace TypeRule
{
    /// <summary>
    /// 编码位数：VelneRo.BulidAutoDateCode 在日期时间后加的随机数位数（凭证输出的文件编码）
    /// </summary>
    public sealed class RuleTypeOfCollection
    {
        /// <summary>
        /// Starts at 4. A set changes it for every later caller in the process.
        /// </summary>
        private static int mUFVoucherCode = 4;

        public RuleTypeOfCollection()
        {
        }

        /// <summary>用友凭证文件</summary>
        public static int UFVoucherCode
        {
            get
            {
                return mUFVoucherCode;
            }
            set
            {
                mUFVoucherCode = value;
            }
        }
    }
}

/*
 * Holds one process-wide, settable digit count for SMS batch numbers behind a static property.
 */
namespace TypeRule
{
    /// <summary>
    /// 编码位数：VelneRo.BulidAutoDateCode 在日期时间后加的随机数位数（IncidentAccept 的短信批号）
    /// </summary>
    public sealed class NumericType
    {
        /// <summary>
        /// Starts at 2. Because it is static, a set changes it for all later callers.
        /// </summary>
        private static int mSecond = 2;

        public NumericType()
        {
        }

        /// <summary>两位</summary>
        public static int Second
        {
            get
            {
                return mSecond;
            }
            set
            {
                mSecond = value;
            }
        }
    }
}

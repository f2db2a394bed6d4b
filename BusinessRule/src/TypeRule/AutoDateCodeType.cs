/*
 * Holds one process-wide, settable digit count for attachment file codes behind a static property.
 */
namespace TypeRule
{
    /// <summary>
    /// 编码位数：VelneRo.BulidAutoDateCode 在日期时间后加的随机数位数（房屋附件的文件编码）
    /// </summary>
    public sealed class AutoDateCodeType
    {
        /// <summary>
        /// Static, so assigning ArchiveFile changes the digit count for every later caller in the
        /// process.
        /// </summary>
        private static int mArchiveFile = 4;

        public AutoDateCodeType()
        {
        }

        /// <summary>附件文件</summary>
        public static int ArchiveFile
        {
            get
            {
                return mArchiveFile;
            }
            set
            {
                mArchiveFile = value;
            }
        }
    }
}

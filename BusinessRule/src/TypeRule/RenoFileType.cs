/*
 * Holds the FileType label for renovation contract photos as one static, settable string.
 */
namespace TypeRule
{
    /// <summary>
    /// File type labels of renovation files (Tb_HSPR_RenoCust_File.FileType).
    /// </summary>
    public sealed class RenoFileType
    {
        /// <summary>
        /// An assignment replaces the label process-wide, so every later read gets the new text.
        /// </summary>
        private static string mRenoConstractPic = "装修合同照片";

        public RenoFileType()
        {
        }

        public static string RenoConstractPic
        {
            get
            {
                return mRenoConstractPic;
            }
            set
            {
                mRenoConstractPic = value;
            }
        }
    }
}

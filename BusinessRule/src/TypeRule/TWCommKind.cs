/*
 * Names two kinds, residential (House) and public (Public), as static Chinese strings with no
 * numeric codes. Each setter replaces the shared value process-wide.
 */
namespace TypeRule
{
    public sealed class TWCommKind
    {
        private static string mHouse = "住宅";
        private static string mPublic = "公共";

        public TWCommKind()
        {
        }

        public static string House
        {
            get
            {
                return mHouse;
            }
            set
            {
                mHouse = value;
            }
        }

        public static string Public
        {
            get
            {
                return mPublic;
            }
            set
            {
                mPublic = value;
            }
        }
    }
}

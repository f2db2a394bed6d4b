/*
 * Defines whether work follows fixed hours as a static code pair, OnTime = 1 and NoTime = 0, with
 * matching Chinese names. The setters change these shared static values for the whole process.
 */
namespace TypeRule
{
    public sealed class TPayTimeType
    {
        /// <summary>
        /// As in TPayByJobType, the yes case is 1 and the no case is 0, so a stored 1 maps to
        /// OnTimeName.
        /// </summary>
        private static int mOnTime = 1;
        private static int mNoTime = 0;
        private static string mOnTimeName = "定时工作制";
        private static string mNoTimeName = "非定时工作制";

        public TPayTimeType()
        {
        }

        public static int OnTime
        {
            get
            {
                return mOnTime;
            }
            set
            {
                mOnTime = value;
            }
        }
        public static int NoTime
        {
            get
            {
                return mNoTime;
            }
            set
            {
                mNoTime = value;
            }
        }
        public static string OnTimeName
        {
            get
            {
                return mOnTimeName;
            }
            set
            {
                mOnTimeName = value;
            }
        }
        public static string NoTimeName
        {
            get
            {
                return mNoTimeName;
            }
            set
            {
                mNoTimeName = value;
            }
        }
    }
}

/*
 * Defines whether pay is by piece work as a static code pair, ByJob = 1 and NoByJob = 0, each with
 * a Chinese display name. As in the other type classes, every value is a shared static that any
 * setter changes for the whole process.
 */
namespace TypeRule
{
    public sealed class TPayByJobType
    {
        public TPayByJobType()
        {
        }

        /// <summary>
        /// The codes read as a flag: 1 means piece-rate pay and 0 means not.
        /// </summary>
        private static int mByJob = 1;
        private static int mNoByJob = 0;
        private static string mByJobName = "计件工资制";
        private static string mNoByJobName = "非计件工资制";

        public static int ByJob
        {
            get
            {
                return mByJob;
            }
            set
            {
                mByJob = value;
            }
        }
        public static int NoByJob
        {
            get
            {
                return mNoByJob;
            }
            set
            {
                mNoByJob = value;
            }
        }
        public static string ByJobName
        {
            get
            {
                return mByJobName;
            }
            set
            {
                mByJobName = value;
            }
        }
        public static string NoByJobName
        {
            get
            {
                return mNoByJobName;
            }
            set
            {
                mNoByJobName = value;
            }
        }
    }
}

/*
 * Holds the codes and display names for an archive's hiring status as process-wide static values.
 * New, Exercitation, TryOut, Formal and Dimission map to the integers 0 to 4, and each has a
 * matching Chinese name property. There is no lookup between codes and names, so a caller that
 * turns a stored code into a label must pair them itself, for example TryOut (2) with TryOutName.
 * Every property has a public setter that replaces the shared static value for all later readers
 * in the process.
 */
namespace TypeRule
{
    public sealed class TArchiveState
    {
        /// <summary>
        /// Default codes run from 0 to 4 in hiring order. Nothing checks that a reassigned code
        /// stays distinct from the others.
        /// </summary>
        private static int mNew = 0;
        private static int mExercitation = 1;
        private static int mTryOut = 2;
        private static int mFormal = 3;
        private static int mDimission = 4;
        /// <summary>
        /// The names follow the same order as the codes above, from not yet hired through having
        /// left.
        /// </summary>
        private static string mNewName = "未录用";
        private static string mExercitationName = "已录用未入职";
        private static string mTryOutName = "已入职未转正";
        private static string mFormalName = "已转正";
        private static string mDimissionName = "已离职";

        public TArchiveState() { }

        public static int New
        {
            get
            {
                return mNew;
            }
            set
            {
                mNew = value;
            }
        }
        public static int Exercitation
        {
            get
            {
                return mExercitation;
            }
            set
            {
                mExercitation = value;
            }
        }
        public static int TryOut
        {
            get
            {
                return mTryOut;
            }
            set
            {
                mTryOut = value;
            }
        }
        public static int Formal
        {
            get
            {
                return mFormal;
            }
            set
            {
                mFormal = value;
            }
        }
        public static int Dimission
        {
            get
            {
                return mDimission;
            }
            set
            {
                mDimission = value;
            }
        }
        public static string NewName
        {
            get
            {
                return mNewName;
            }
            set
            {
                mNewName = value;
            }
        }
        public static string ExercitationName
        {
            get
            {
                return mExercitationName;
            }
            set
            {
                mExercitationName = value;
            }
        }
        public static string TryOutName
        {
            get
            {
                return mTryOutName;
            }
            set
            {
                mTryOutName = value;
            }
        }
        public static string FormalName
        {
            get
            {
                return mFormalName;
            }
            set
            {
                mFormalName = value;
            }
        }
        public static string DimissionName
        {
            get
            {
                return mDimissionName;
            }
            set
            {
                mDimissionName = value;
            }
        }
    }
}

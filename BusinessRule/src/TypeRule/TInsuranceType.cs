/*
 * Supplies the Chinese names of the social insurance kinds and the housing fund as static string
 * properties: pension, medical, unemployment, work injury, maternity, a comprehensive kind and the
 * accumulation fund. Unlike the status classes beside it, these kinds have no integer codes, so
 * the name string is the only value the class offers for each one. Each setter overwrites the
 * shared static name for every later reader in the process.
 */
namespace TypeRule
{
    public sealed class TInsuranceType
    {
        private static string mAged = "养老保险";
        private static string mMedical = "医疗保险";
        private static string mIdleness = "失业保险";
        private static string mCompo = "工伤保险";
        private static string mBearing = "生育保险";
        /// <summary>
        /// Colligate is held as its own kind alongside the five single insurances, not derived from
        /// them.
        /// </summary>
        private static string mColligate = "综合保险";
        private static string mAccumulation = "公积金";

        public TInsuranceType()
        {

        }

        public static string Aged
        {
            get
            {
                return mAged;
            }
            set
            {
                mAged = value;
            }
        }

        public static string Medical
        {
            get
            {
                return mMedical;
            }
            set
            {
                mMedical = value;
            }
        }

        public static string Idleness
        {
            get
            {
                return mIdleness;
            }
            set
            {
                mIdleness = value;
            }
        }
        public static string Compo
        {
            get
            {
                return mCompo;
            }
            set
            {
                mCompo = value;
            }
        }
        public static string Bearing
        {
            get
            {
                return mBearing;
            }
            set
            {
                mBearing = value;
            }
        }

        public static string Colligate
        {
            get
            {
                return mColligate;
            }
            set
            {
                mColligate = value;
            }
        }

        public static string Accumulation
        {
            get
            {
                return mAccumulation;
            }
            set
            {
                mAccumulation = value;
            }
        }
    }
}

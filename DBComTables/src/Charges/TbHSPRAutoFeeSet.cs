/*
 * Holds one set of automatic fee options as a serializable object, storing each option as text in
 * the base class store under its property name. The int and long getters parse that text and
 * return 0 when it is null or empty. As a result, an unset option reads the same as one set to 0,
 * and SQLEx reads null when empty.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Charges
{
    [Serializable]
    public class TbHSPRAutoFeeSet : ExtensibleObjectBase
    {
        public TbHSPRAutoFeeSet()
        {
        }

        /// <summary>
        /// Restores state only through the base Deserialize call with the given serialization data.
        /// </summary>
        public TbHSPRAutoFeeSet(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public long SetID
        {
            get { if (GetValue("SetID") != null && GetValue("SetID") != "") return Convert.ToInt64(GetValue("SetID")); else return 0; }
            set { SetValue("SetID", value.ToString()); }
        }

        public int IsAutoFee
        {
            get { if (GetValue("IsAutoFee") != null && GetValue("IsAutoFee") != "") return Convert.ToInt32(GetValue("IsAutoFee")); else return 0; }
            set { SetValue("IsAutoFee", value.ToString()); }
        }

        /// <summary>
        /// AutoDay accepts any int. No check ties it to a day of the month, so both 0 (unset) and
        /// 40 are returned as stored.
        /// </summary>
        public int AutoDay
        {
            get { if (GetValue("AutoDay") != null && GetValue("AutoDay") != "") return Convert.ToInt32(GetValue("AutoDay")); else return 0; }
            set { SetValue("AutoDay", value.ToString()); }
        }

        /// <summary>
        /// IsThisMonth, like IsAutoFee and IsAutoOffset, is an int flag with no limit to 0 or 1, so
        /// a stored "2" reads as 2.
        /// </summary>
        public int IsThisMonth
        {
            get { if (GetValue("IsThisMonth") != null && GetValue("IsThisMonth") != "") return Convert.ToInt32(GetValue("IsThisMonth")); else return 0; }
            set { SetValue("IsThisMonth", value.ToString()); }
        }

        public int IsAutoOffset
        {
            get { if (GetValue("IsAutoOffset") != null && GetValue("IsAutoOffset") != "") return Convert.ToInt32(GetValue("IsAutoOffset")); else return 0; }
            set { SetValue("IsAutoOffset", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}

/*
 * Holds one record of thirteen int entries, CheckMonth and CheckMonth1 through CheckMonth12,
 * alongside IID, CommID and SQLEx. All of them are kept as named text in the ExtensibleObjectBase
 * store through GetValue and SetValue. Each CheckMonth property reads and writes only its own key,
 * and nothing in the class relates, bounds or computes one from another. Each read reparses the
 * stored text and returns 0 for a null or empty entry.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Charges
{
    [Serializable]
    public class TbHSPRFeesOffSet : ExtensibleObjectBase
    {
        /// <summary>
        /// Assigns nothing, so all thirteen CheckMonth values and IID read as 0 until set.
        /// </summary>
        public TbHSPRFeesOffSet()
        {
        }

        /// <summary>
        /// Passes the serialized entries to the base Deserialize, so the properties read the
        /// restored values by key.
        /// </summary>
        public TbHSPRFeesOffSet(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        /// <summary>
        /// Parsed as long, so values up to 9223372036854775807 fit, and non-integer text throws
        /// FormatException.
        /// </summary>
        public long IID
        {
            get { if (GetValue("IID") != null && GetValue("IID") != "") return Convert.ToInt64(GetValue("IID")); else return 0; }
            set { SetValue("IID", value.ToString()); }
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        /// <summary>
        /// Accepts any int. Setting 7 stores "7" and reads back 7. Convert.ToInt32 also accepts a
        /// leading sign and surrounding spaces, so stored " -7 " reads as -7.
        /// </summary>
        public int CheckMonth
        {
            get { if (GetValue("CheckMonth") != null && GetValue("CheckMonth") != "") return Convert.ToInt32(GetValue("CheckMonth")); else return 0; }
            set { SetValue("CheckMonth", value.ToString()); }
        }

        /// <summary>
        /// Each numbered property repeats its own key literal in both accessors. A copied property
        /// whose literals are not both renumbered would share an entry with another property.
        /// </summary>
        public int CheckMonth1
        {
            get { if (GetValue("CheckMonth1") != null && GetValue("CheckMonth1") != "") return Convert.ToInt32(GetValue("CheckMonth1")); else return 0; }
            set { SetValue("CheckMonth1", value.ToString()); }
        }

        public int CheckMonth2
        {
            get { if (GetValue("CheckMonth2") != null && GetValue("CheckMonth2") != "") return Convert.ToInt32(GetValue("CheckMonth2")); else return 0; }
            set { SetValue("CheckMonth2", value.ToString()); }
        }

        public int CheckMonth3
        {
            get { if (GetValue("CheckMonth3") != null && GetValue("CheckMonth3") != "") return Convert.ToInt32(GetValue("CheckMonth3")); else return 0; }
            set { SetValue("CheckMonth3", value.ToString()); }
        }

        public int CheckMonth4
        {
            get { if (GetValue("CheckMonth4") != null && GetValue("CheckMonth4") != "") return Convert.ToInt32(GetValue("CheckMonth4")); else return 0; }
            set { SetValue("CheckMonth4", value.ToString()); }
        }

        public int CheckMonth5
        {
            get { if (GetValue("CheckMonth5") != null && GetValue("CheckMonth5") != "") return Convert.ToInt32(GetValue("CheckMonth5")); else return 0; }
            set { SetValue("CheckMonth5", value.ToString()); }
        }

        public int CheckMonth6
        {
            get { if (GetValue("CheckMonth6") != null && GetValue("CheckMonth6") != "") return Convert.ToInt32(GetValue("CheckMonth6")); else return 0; }
            set { SetValue("CheckMonth6", value.ToString()); }
        }

        public int CheckMonth7
        {
            get { if (GetValue("CheckMonth7") != null && GetValue("CheckMonth7") != "") return Convert.ToInt32(GetValue("CheckMonth7")); else return 0; }
            set { SetValue("CheckMonth7", value.ToString()); }
        }

        public int CheckMonth8
        {
            get { if (GetValue("CheckMonth8") != null && GetValue("CheckMonth8") != "") return Convert.ToInt32(GetValue("CheckMonth8")); else return 0; }
            set { SetValue("CheckMonth8", value.ToString()); }
        }

        public int CheckMonth9
        {
            get { if (GetValue("CheckMonth9") != null && GetValue("CheckMonth9") != "") return Convert.ToInt32(GetValue("CheckMonth9")); else return 0; }
            set { SetValue("CheckMonth9", value.ToString()); }
        }

        public int CheckMonth10
        {
            get { if (GetValue("CheckMonth10") != null && GetValue("CheckMonth10") != "") return Convert.ToInt32(GetValue("CheckMonth10")); else return 0; }
            set { SetValue("CheckMonth10", value.ToString()); }
        }

        public int CheckMonth11
        {
            get { if (GetValue("CheckMonth11") != null && GetValue("CheckMonth11") != "") return Convert.ToInt32(GetValue("CheckMonth11")); else return 0; }
            set { SetValue("CheckMonth11", value.ToString()); }
        }

        /// <summary>
        /// Like every other CheckMonth entry, an explicit 0 and a missing entry both read as 0.
        /// </summary>
        public int CheckMonth12
        {
            get { if (GetValue("CheckMonth12") != null && GetValue("CheckMonth12") != "") return Convert.ToInt32(GetValue("CheckMonth12")); else return 0; }
            set { SetValue("CheckMonth12", value.ToString()); }
        }

        /// <summary>
        /// Text passes through unchanged, except that an empty string reads back as null.
        /// </summary>
        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}

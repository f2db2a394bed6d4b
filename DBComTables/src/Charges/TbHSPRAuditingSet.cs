/*
 * Holds one row of auditing settings as a serializable object. Every value lives as text in the
 * base class's keyed store, read with GetValue and written with SetValue under a key equal to the
 * property name. Each getter turns the stored text back into its typed value, and each setter
 * writes the typed value's string form, so the store holds no numbers, only their text. The
 * numbered flags run IsAuditing1 through IsAuditing21 and then IsAuditing24, each an independent
 * integer with no checks among them. Absent or empty text reads as 0 for numbers and null for
 * text.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Charges
{
    /// <summary>
    /// The Serializable attribute lets .NET serialization handle instances. With the info/context
    /// constructor below, a stored object can be rebuilt through the base Deserialize call.
    /// </summary>
    [Serializable]
    public class TbHSPRAuditingSet : ExtensibleObjectBase
    {
        /// <summary>
        /// Sets nothing itself, so a new instance starts with whatever the base class store holds
        /// before any setter runs.
        /// </summary>
        public TbHSPRAuditingSet()
        {
        }

        /// <summary>
        /// Has the (SerializationInfo, StreamingContext) signature that .NET serialization calls
        /// when rebuilding an object. It passes both arguments straight to the base Deserialize, so
        /// restoring the property values depends entirely on that base method.
        /// </summary>
        public TbHSPRAuditingSet(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public int CommID
        {
            // The null and empty checks run before conversion, so an unset CommID reads as 0
            // instead of throwing. Text that is not an integer still throws FormatException, and
            // text beyond int range, such as "3000000000", throws OverflowException. A stored "0"
            // also reads 0, so the getter cannot tell an unset value from a real zero. GetValue is
            // called up to three times per read.
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            // Stores the decimal text of the int, so 42 becomes "42" and the getter parses it back
            // to 42. Writing 0 stores "0", not an empty value.
            set { SetValue("CommID", value.ToString()); }
        }

        public long SetID
        {
            // Parsed with Convert.ToInt64, so text past int range, such as "3000000000", reads
            // correctly here, unlike CommID. Absent or empty text still gives 0.
            get { if (GetValue("SetID") != null && GetValue("SetID") != "") return Convert.ToInt64(GetValue("SetID")); else return 0; }
            set { SetValue("SetID", value.ToString()); }
        }

        public string SQLEx
        {
            // Text is returned without parsing, but an empty string reads back as null, so setting
            // "" and then reading yields null.
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            // Stores the value as given, including null, with no trimming or length check.
            set { SetValue("SQLEx", value); }
        }

        public int IsAuditing1
        {
            // Each IsAuditing flag is an int parsed from its own key. Nothing limits it to 0 or 1,
            // so a stored "2" reads as 2, and every flag reads 0 when unset.
            get { if (GetValue("IsAuditing1") != null && GetValue("IsAuditing1") != "") return Convert.ToInt32(GetValue("IsAuditing1")); else return 0; }
            set { SetValue("IsAuditing1", value.ToString()); }
        }

        public int IsAuditing2
        {
            get { if (GetValue("IsAuditing2") != null && GetValue("IsAuditing2") != "") return Convert.ToInt32(GetValue("IsAuditing2")); else return 0; }
            set { SetValue("IsAuditing2", value.ToString()); }
        }

        public int IsAuditing3
        {
            get { if (GetValue("IsAuditing3") != null && GetValue("IsAuditing3") != "") return Convert.ToInt32(GetValue("IsAuditing3")); else return 0; }
            set { SetValue("IsAuditing3", value.ToString()); }
        }

        public int IsAuditing4
        {
            get { if (GetValue("IsAuditing4") != null && GetValue("IsAuditing4") != "") return Convert.ToInt32(GetValue("IsAuditing4")); else return 0; }
            set { SetValue("IsAuditing4", value.ToString()); }
        }

        public int IsAuditing5
        {
            get { if (GetValue("IsAuditing5") != null && GetValue("IsAuditing5") != "") return Convert.ToInt32(GetValue("IsAuditing5")); else return 0; }
            set { SetValue("IsAuditing5", value.ToString()); }
        }

        public int IsAuditing6
        {
            get { if (GetValue("IsAuditing6") != null && GetValue("IsAuditing6") != "") return Convert.ToInt32(GetValue("IsAuditing6")); else return 0; }
            set { SetValue("IsAuditing6", value.ToString()); }
        }

        public int IsAuditing7
        {
            get { if (GetValue("IsAuditing7") != null && GetValue("IsAuditing7") != "") return Convert.ToInt32(GetValue("IsAuditing7")); else return 0; }
            set { SetValue("IsAuditing7", value.ToString()); }
        }

        public int IsAuditing8
        {
            get { if (GetValue("IsAuditing8") != null && GetValue("IsAuditing8") != "") return Convert.ToInt32(GetValue("IsAuditing8")); else return 0; }
            set { SetValue("IsAuditing8", value.ToString()); }
        }

        public int IsAuditing9
        {
            get { if (GetValue("IsAuditing9") != null && GetValue("IsAuditing9") != "") return Convert.ToInt32(GetValue("IsAuditing9")); else return 0; }
            set { SetValue("IsAuditing9", value.ToString()); }
        }

        public int IsAuditing10
        {
            get { if (GetValue("IsAuditing10") != null && GetValue("IsAuditing10") != "") return Convert.ToInt32(GetValue("IsAuditing10")); else return 0; }
            set { SetValue("IsAuditing10", value.ToString()); }
        }

        public int IsAuditing11
        {
            get { if (GetValue("IsAuditing11") != null && GetValue("IsAuditing11") != "") return Convert.ToInt32(GetValue("IsAuditing11")); else return 0; }
            set { SetValue("IsAuditing11", value.ToString()); }
        }

        public int IsAuditing12
        {
            get { if (GetValue("IsAuditing12") != null && GetValue("IsAuditing12") != "") return Convert.ToInt32(GetValue("IsAuditing12")); else return 0; }
            set { SetValue("IsAuditing12", value.ToString()); }
        }

        public int IsAuditing13
        {
            get { if (GetValue("IsAuditing13") != null && GetValue("IsAuditing13") != "") return Convert.ToInt32(GetValue("IsAuditing13")); else return 0; }
            set { SetValue("IsAuditing13", value.ToString()); }
        }

        public int IsAuditing14
        {
            get { if (GetValue("IsAuditing14") != null && GetValue("IsAuditing14") != "") return Convert.ToInt32(GetValue("IsAuditing14")); else return 0; }
            set { SetValue("IsAuditing14", value.ToString()); }
        }

        public int IsAuditing15
        {
            get { if (GetValue("IsAuditing15") != null && GetValue("IsAuditing15") != "") return Convert.ToInt32(GetValue("IsAuditing15")); else return 0; }
            set { SetValue("IsAuditing15", value.ToString()); }
        }

        public int IsAuditing16
        {
            get { if (GetValue("IsAuditing16") != null && GetValue("IsAuditing16") != "") return Convert.ToInt32(GetValue("IsAuditing16")); else return 0; }
            set { SetValue("IsAuditing16", value.ToString()); }
        }

        public int IsAuditing17
        {
            get { if (GetValue("IsAuditing17") != null && GetValue("IsAuditing17") != "") return Convert.ToInt32(GetValue("IsAuditing17")); else return 0; }
            set { SetValue("IsAuditing17", value.ToString()); }
        }

        public int IsAuditing18
        {
            get { if (GetValue("IsAuditing18") != null && GetValue("IsAuditing18") != "") return Convert.ToInt32(GetValue("IsAuditing18")); else return 0; }
            set { SetValue("IsAuditing18", value.ToString()); }
        }

        public int IsAuditing19
        {
            get { if (GetValue("IsAuditing19") != null && GetValue("IsAuditing19") != "") return Convert.ToInt32(GetValue("IsAuditing19")); else return 0; }
            set { SetValue("IsAuditing19", value.ToString()); }
        }

        public int IsAuditing20
        {
            get { if (GetValue("IsAuditing20") != null && GetValue("IsAuditing20") != "") return Convert.ToInt32(GetValue("IsAuditing20")); else return 0; }
            set { SetValue("IsAuditing20", value.ToString()); }
        }

        public int IsAuditing21
        {
            get { if (GetValue("IsAuditing21") != null && GetValue("IsAuditing21") != "") return Convert.ToInt32(GetValue("IsAuditing21")); else return 0; }
            set { SetValue("IsAuditing21", value.ToString()); }
        }

        /// <summary>
        /// Like the other flags, the key string must match the property name exactly. No loop or
        /// index maps numbers to keys, so each numbered flag needs its own property with its own
        /// literal key.
        /// </summary>
        public int IsAuditing24
        {
            get { if (GetValue("IsAuditing24") != null && GetValue("IsAuditing24") != "") return Convert.ToInt32(GetValue("IsAuditing24")); else return 0; }
            set { SetValue("IsAuditing24", value.ToString()); }
        }
    }
}

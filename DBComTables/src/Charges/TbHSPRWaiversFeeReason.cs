/*
 * Holds one reason row as text entries in the base class's store, with three long ids and four
 * text fields. Getters map a missing or empty entry to 0 or null and otherwise convert with
 * Convert.ToInt64 or return the text. Setters store ids as their ToString text.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Charges
{
    [Serializable]
    public class TbHSPRWaiversFeeReason : ExtensibleObjectBase
    {
        public TbHSPRWaiversFeeReason()
        {
        }

        public TbHSPRWaiversFeeReason(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long CWFIID
        {
            get { if (GetValue("CWFIID") != null && GetValue("CWFIID") != "") return Convert.ToInt64(GetValue("CWFIID")); else return 0; }
            set { SetValue("CWFIID", value.ToString()); }
        }

        public long CommID
        {
            // Here CommID is a long read with Convert.ToInt64, unlike the int CommID in the
            // sibling classes, so values above Int32 range read back without overflow.
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt64(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public long IID
        {
            get { if (GetValue("IID") != null && GetValue("IID") != "") return Convert.ToInt64(GetValue("IID")); else return 0; }
            set { SetValue("IID", value.ToString()); }
        }

        public string Rows
        {
            // Held as one string; this class does not parse or count its contents.
            get { if (GetValue("Rows") != null && GetValue("Rows") != "") return GetValue("Rows"); else return null; }
            set { SetValue("Rows", value); }
        }

        public string WaivReason
        {
            get { if (GetValue("WaivReason") != null && GetValue("WaivReason") != "") return GetValue("WaivReason"); else return null; }
            set { SetValue("WaivReason", value); }
        }

        public string IsPolicy
        {
            // A text field, not a number or bool: any string is kept as given, and empty reads as
            // null.
            get { if (GetValue("IsPolicy") != null && GetValue("IsPolicy") != "") return GetValue("IsPolicy"); else return null; }
            set { SetValue("IsPolicy", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}

/*
 * Holds one record as text values that are written with SetValue and read with GetValue from the
 * ExtensibleObjectBase base class, and exposes each key through a typed property. Getters turn
 * null or empty text into 0 for the two long keys and into null for the string keys. Setters
 * convert numbers to text with ToString. No property reads another, so they can be set in any
 * order.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.TELTEVIA
{
    [Serializable]
    public class TbHSPROwnersCoResolution : ExtensibleObjectBase
    {
        public TbHSPROwnersCoResolution()
        {
        }

        public TbHSPROwnersCoResolution(SerializationInfo info, StreamingContext context)
        {
            // Leaves restoring the values to the base Deserialize, which is called with the
            // received serialization data.
            Deserialize(info, context);
        }

        public long ResoID
        {
            // Example: stored "42" reads as 42 and stored "" reads as 0, the same as a stored "0".
            // A zero and an empty value therefore look alike. Text that is not a whole number
            // makes Convert.ToInt64 throw.
            get { if (GetValue("ResoID") != null && GetValue("ResoID") != "") return Convert.ToInt64(GetValue("ResoID")); else return 0; }
            set { SetValue("ResoID", value.ToString()); }
        }

        public long OCDayID
        {
            get { if (GetValue("OCDayID") != null && GetValue("OCDayID") != "") return Convert.ToInt64(GetValue("OCDayID")); else return 0; }
            set { SetValue("OCDayID", value.ToString()); }
        }

        public string ResoName
        {
            // Setting "" stores the empty text, but reading it back returns null, so callers see
            // null for both empty and null values.
            get { if (GetValue("ResoName") != null && GetValue("ResoName") != "") return GetValue("ResoName"); else return null; }
            set { SetValue("ResoName", value); }
        }

        public string Makers
        {
            get { if (GetValue("Makers") != null && GetValue("Makers") != "") return GetValue("Makers"); else return null; }
            set { SetValue("Makers", value); }
        }

        public string MakeDate
        {
            get { if (GetValue("MakeDate") != null && GetValue("MakeDate") != "") return GetValue("MakeDate"); else return null; }
            set { SetValue("MakeDate", value); }
        }

        public string ResoContent
        {
            get { if (GetValue("ResoContent") != null && GetValue("ResoContent") != "") return GetValue("ResoContent"); else return null; }
            set { SetValue("ResoContent", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}

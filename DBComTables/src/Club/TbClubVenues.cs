/*
 * Holds one venue record whose fields live as named text values in the base class, with typed
 * properties that convert on every access. Each getter looks up its own key and returns 0 for a
 * numeric field or null for a text field when the stored entry is null or empty; otherwise it
 * parses or returns the text. Each setter writes the value back as text, so the record only ever
 * holds strings. The keys are string literals separate from the property names, so renaming a
 * property keeps its key, while changing a literal stops old stored values from being found.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Club
{
    [Serializable]
    public class TbClubVenues : ExtensibleObjectBase
    {
        public TbClubVenues()
        {
        }

        /// <summary>
        /// Sets no property itself; it hands the info and context to the base class's Deserialize,
        /// which restores the stored values.
        /// </summary>
        public TbClubVenues(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long VenuesID
        {
            // A missing or empty entry reads as 0, so an unset ID and a stored 0 look the same.
            // Text such as "42" parses to 42, while non-numeric text makes Convert.ToInt64 throw a
            // FormatException.
            get { if (GetValue("VenuesID") != null && GetValue("VenuesID") != "") return Convert.ToInt64(GetValue("VenuesID")); else return 0; }
            // The long is stored as its decimal text, so 42 becomes "42", which the getter parses
            // back to 42.
            set { SetValue("VenuesID", value.ToString()); }
        }

        public int CommID
        {
            // Read as Int32, so stored text beyond the int range makes Convert.ToInt32 throw an
            // OverflowException instead of returning a value.
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public string VenuesTypeCode
        {
            // An empty string written through the setter reads back as null, not "", because the
            // getter folds empty into null.
            get { if (GetValue("VenuesTypeCode") != null && GetValue("VenuesTypeCode") != "") return GetValue("VenuesTypeCode"); else return null; }
            set { SetValue("VenuesTypeCode", value); }
        }

        public string VenuesCode
        {
            get { if (GetValue("VenuesCode") != null && GetValue("VenuesCode") != "") return GetValue("VenuesCode"); else return null; }
            set { SetValue("VenuesCode", value); }
        }

        public string VenuesName
        {
            get { if (GetValue("VenuesName") != null && GetValue("VenuesName") != "") return GetValue("VenuesName"); else return null; }
            set { SetValue("VenuesName", value); }
        }

        public decimal VenuesArea
        {
            // Both decimal.ToString and Convert.ToDecimal use the current culture, so 12.5 is
            // stored as "12.5" or "12,5" depending on that culture and is parsed back under the
            // culture in force when it is read.
            get { if (GetValue("VenuesArea") != null && GetValue("VenuesArea") != "") return Convert.ToDecimal(GetValue("VenuesArea")); else return 0; }
            set { SetValue("VenuesArea", value.ToString()); }
        }

        public int VenuesState
        {
            get { if (GetValue("VenuesState") != null && GetValue("VenuesState") != "") return Convert.ToInt32(GetValue("VenuesState")); else return 0; }
            set { SetValue("VenuesState", value.ToString()); }
        }

        public string VenuesDescription
        {
            get { if (GetValue("VenuesDescription") != null && GetValue("VenuesDescription") != "") return GetValue("VenuesDescription"); else return null; }
            set { SetValue("VenuesDescription", value); }
        }

        public string VenuesMemo
        {
            get { if (GetValue("VenuesMemo") != null && GetValue("VenuesMemo") != "") return GetValue("VenuesMemo"); else return null; }
            set { SetValue("VenuesMemo", value); }
        }

        public int IsDelete
        {
            get { if (GetValue("IsDelete") != null && GetValue("IsDelete") != "") return Convert.ToInt32(GetValue("IsDelete")); else return 0; }
            set { SetValue("IsDelete", value.ToString()); }
        }

        public string SQLEx
        {
            // Like the other text getters, it returns any non-empty stored string unchanged,
            // without trimming or checking it.
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}

/*
 * Holds one venue-type record keyed by a text code, with a capacity count and a kind number kept
 * as text in the base class. Numeric getters turn a missing or empty entry into 0 and parse
 * anything else, and text getters turn empty into null. Setters store the text form, and
 * deserialization is handed to the base class.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Club
{
    [Serializable]
    public class TbClubVenuesType : ExtensibleObjectBase
    {
        public TbClubVenuesType()
        {
        }

        public TbClubVenuesType(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        /// <summary>
        /// The code is text, so an empty code reads back as null; callers comparing codes get null
        /// rather than "" for an unset record.
        /// </summary>
        public string VenuesTypeCode
        {
            get { if (GetValue("VenuesTypeCode") != null && GetValue("VenuesTypeCode") != "") return GetValue("VenuesTypeCode"); else return null; }
            set { SetValue("VenuesTypeCode", value); }
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public string VenuesTypeName
        {
            get { if (GetValue("VenuesTypeName") != null && GetValue("VenuesTypeName") != "") return GetValue("VenuesTypeName"); else return null; }
            set { SetValue("VenuesTypeName", value); }
        }

        public int CapacityCount
        {
            // Text "30" reads as 30, while a missing entry reads as 0, the same as a stored
            // capacity of zero.
            get { if (GetValue("CapacityCount") != null && GetValue("CapacityCount") != "") return Convert.ToInt32(GetValue("CapacityCount")); else return 0; }
            set { SetValue("CapacityCount", value.ToString()); }
        }

        public int VenuesKind
        {
            // No range check applies; any integer text, including negative values such as "-1",
            // round-trips unchanged.
            get { if (GetValue("VenuesKind") != null && GetValue("VenuesKind") != "") return Convert.ToInt32(GetValue("VenuesKind")); else return 0; }
            set { SetValue("VenuesKind", value.ToString()); }
        }

        public int IsDelete
        {
            get { if (GetValue("IsDelete") != null && GetValue("IsDelete") != "") return Convert.ToInt32(GetValue("IsDelete")); else return 0; }
            set { SetValue("IsDelete", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}

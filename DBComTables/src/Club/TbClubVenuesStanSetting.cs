/*
 * Holds one setting record that ties several numeric IDs to a change date, with every field kept
 * as text in the base class and converted by its property on each read. Unset or empty IDs read as
 * 0, and unset or empty text reads as null. Setters store the text form of the value, and the
 * serialization constructor leaves restoration to the base class's Deserialize.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Club
{
    [Serializable]
    public class TbClubVenuesStanSetting : ExtensibleObjectBase
    {
        public TbClubVenuesStanSetting()
        {
        }

        public TbClubVenuesStanSetting(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long IID
        {
            get { if (GetValue("IID") != null && GetValue("IID") != "") return Convert.ToInt64(GetValue("IID")); else return 0; }
            set { SetValue("IID", value.ToString()); }
        }

        /// <summary>
        /// CommID is read as Int64 here, while the venue and venue-type records read the same key
        /// as Int32, so a value above Int32.MaxValue parses here but throws there.
        /// </summary>
        public long CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt64(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public long VenuesID
        {
            get { if (GetValue("VenuesID") != null && GetValue("VenuesID") != "") return Convert.ToInt64(GetValue("VenuesID")); else return 0; }
            set { SetValue("VenuesID", value.ToString()); }
        }

        /// <summary>
        /// A stored "7" reads as 7, and an absent entry reads as 0, which callers cannot tell apart
        /// from a real 0.
        /// </summary>
        public long StanID
        {
            get { if (GetValue("StanID") != null && GetValue("StanID") != "") return Convert.ToInt64(GetValue("StanID")); else return 0; }
            set { SetValue("StanID", value.ToString()); }
        }

        public long CostID
        {
            get { if (GetValue("CostID") != null && GetValue("CostID") != "") return Convert.ToInt64(GetValue("CostID")); else return 0; }
            set { SetValue("CostID", value.ToString()); }
        }

        /// <summary>
        /// The date is kept and returned as plain text with no parsing or format check, so any
        /// non-empty string set here reads back unchanged.
        /// </summary>
        public string ChangeDate
        {
            get { if (GetValue("ChangeDate") != null && GetValue("ChangeDate") != "") return GetValue("ChangeDate"); else return null; }
            set { SetValue("ChangeDate", value); }
        }

        public int IsDelete
        {
            // Any integer text is accepted, and nothing limits the value to 0 or 1; an absent
            // entry reads as 0.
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

/*
 * Holds one record as named text values in the ExtensibleObjectBase store, with typed properties
 * that read and write the key matching each property name. The properties come in two matching
 * sets, one prefixed Old and one without, each with a start date, an int period, an int times
 * count and four fixed dates, followed by reason, user, change date, an int IsDelete flag and
 * SQLEx. Missing or empty text reads as 0 for number properties and null for string properties;
 * other text is converted with Convert and throws if it does not parse.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Equipment
{
    /// <summary>
    /// Marked [Serializable]; serialized data is passed back through the constructor below.
    /// </summary>
    [Serializable]
    public class TbEquipmentEvianRulesChange : ExtensibleObjectBase
    {
        public TbEquipmentEvianRulesChange()
        {
        }

        /// <summary>
        /// Hands info and context to the base Deserialize without setting any property directly.
        /// </summary>
        public TbEquipmentEvianRulesChange(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        /// <summary>
        /// Reads 0 when the key is missing or empty, the same as a stored "0".
        /// </summary>
        public long EvianRulesChangeID
        {
            get { if (GetValue("EvianRulesChangeID") != null && GetValue("EvianRulesChangeID") != "") return Convert.ToInt64(GetValue("EvianRulesChangeID")); else return 0; }
            set { SetValue("EvianRulesChangeID", value.ToString()); }
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public long DeviceID
        {
            get { if (GetValue("DeviceID") != null && GetValue("DeviceID") != "") return Convert.ToInt64(GetValue("DeviceID")); else return 0; }
            set { SetValue("DeviceID", value.ToString()); }
        }

        /// <summary>
        /// Dates are kept as text and returned unchanged, or null when empty; nothing here compares
        /// or parses them.
        /// </summary>
        public string OldGenreStartDate
        {
            get { if (GetValue("OldGenreStartDate") != null && GetValue("OldGenreStartDate") != "") return GetValue("OldGenreStartDate"); else return null; }
            set { SetValue("OldGenreStartDate", value); }
        }

        /// <summary>
        /// Stored text "30" reads as 30; an empty or missing value reads 0, which cannot be told
        /// apart from a period of 0.
        /// </summary>
        public int OldGenrePeriod
        {
            get { if (GetValue("OldGenrePeriod") != null && GetValue("OldGenrePeriod") != "") return Convert.ToInt32(GetValue("OldGenrePeriod")); else return 0; }
            set { SetValue("OldGenrePeriod", value.ToString()); }
        }

        public int OldGenreTimes
        {
            get { if (GetValue("OldGenreTimes") != null && GetValue("OldGenreTimes") != "") return Convert.ToInt32(GetValue("OldGenreTimes")); else return 0; }
            set { SetValue("OldGenreTimes", value.ToString()); }
        }

        /// <summary>
        /// Four fixed-date slots for the Old set; GenreStartDate, GenrePeriod, GenreTimes and
        /// FixGenreDate1 to 4 further down mirror this set under names without the Old prefix.
        /// </summary>
        public string OldFixGenreDate1
        {
            get { if (GetValue("OldFixGenreDate1") != null && GetValue("OldFixGenreDate1") != "") return GetValue("OldFixGenreDate1"); else return null; }
            set { SetValue("OldFixGenreDate1", value); }
        }

        public string OldFixGenreDate2
        {
            get { if (GetValue("OldFixGenreDate2") != null && GetValue("OldFixGenreDate2") != "") return GetValue("OldFixGenreDate2"); else return null; }
            set { SetValue("OldFixGenreDate2", value); }
        }

        public string OldFixGenreDate3
        {
            get { if (GetValue("OldFixGenreDate3") != null && GetValue("OldFixGenreDate3") != "") return GetValue("OldFixGenreDate3"); else return null; }
            set { SetValue("OldFixGenreDate3", value); }
        }

        public string OldFixGenreDate4
        {
            get { if (GetValue("OldFixGenreDate4") != null && GetValue("OldFixGenreDate4") != "") return GetValue("OldFixGenreDate4"); else return null; }
            set { SetValue("OldFixGenreDate4", value); }
        }

        public string GenreStartDate
        {
            get { if (GetValue("GenreStartDate") != null && GetValue("GenreStartDate") != "") return GetValue("GenreStartDate"); else return null; }
            set { SetValue("GenreStartDate", value); }
        }

        /// <summary>
        /// Converted with Convert.ToInt32, so text outside the Int32 range throws OverflowException
        /// rather than reading 0.
        /// </summary>
        public int GenrePeriod
        {
            get { if (GetValue("GenrePeriod") != null && GetValue("GenrePeriod") != "") return Convert.ToInt32(GetValue("GenrePeriod")); else return 0; }
            set { SetValue("GenrePeriod", value.ToString()); }
        }

        public int GenreTimes
        {
            get { if (GetValue("GenreTimes") != null && GetValue("GenreTimes") != "") return Convert.ToInt32(GetValue("GenreTimes")); else return 0; }
            set { SetValue("GenreTimes", value.ToString()); }
        }

        public string FixGenreDate1
        {
            get { if (GetValue("FixGenreDate1") != null && GetValue("FixGenreDate1") != "") return GetValue("FixGenreDate1"); else return null; }
            set { SetValue("FixGenreDate1", value); }
        }

        public string FixGenreDate2
        {
            get { if (GetValue("FixGenreDate2") != null && GetValue("FixGenreDate2") != "") return GetValue("FixGenreDate2"); else return null; }
            set { SetValue("FixGenreDate2", value); }
        }

        public string FixGenreDate3
        {
            get { if (GetValue("FixGenreDate3") != null && GetValue("FixGenreDate3") != "") return GetValue("FixGenreDate3"); else return null; }
            set { SetValue("FixGenreDate3", value); }
        }

        public string FixGenreDate4
        {
            get { if (GetValue("FixGenreDate4") != null && GetValue("FixGenreDate4") != "") return GetValue("FixGenreDate4"); else return null; }
            set { SetValue("FixGenreDate4", value); }
        }

        /// <summary>
        /// Plain text; setting "" reads back as null.
        /// </summary>
        public string GenreReason
        {
            get { if (GetValue("GenreReason") != null && GetValue("GenreReason") != "") return GetValue("GenreReason"); else return null; }
            set { SetValue("GenreReason", value); }
        }

        public string UserCode
        {
            get { if (GetValue("UserCode") != null && GetValue("UserCode") != "") return GetValue("UserCode"); else return null; }
            set { SetValue("UserCode", value); }
        }

        /// <summary>
        /// Kept as text; the class neither sets nor checks it when other values change, so callers
        /// must write it themselves.
        /// </summary>
        public string ChangeDate
        {
            get { if (GetValue("ChangeDate") != null && GetValue("ChangeDate") != "") return GetValue("ChangeDate"); else return null; }
            set { SetValue("ChangeDate", value); }
        }

        /// <summary>
        /// Any integer text is accepted; the class gives no meaning to particular values, and a
        /// missing value reads as 0.
        /// </summary>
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

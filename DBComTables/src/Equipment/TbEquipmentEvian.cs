/*
 * Holds one record in the string store inherited from ExtensibleObjectBase, each value under a key
 * equal to its property name. EvianID and DeviceID are parsed as long, and CommID, GenrePeriod,
 * GenreTimes and ActualGenreTimes as int, on every read, with null or empty giving 0. All date and
 * situation values stay text, with empty reported as null. No property is computed from another:
 * the planned and actual counts, periods and dates are independent entries, and any agreement
 * between them is kept outside this type.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Equipment
{
    [Serializable]
    public class TbEquipmentEvian : ExtensibleObjectBase
    {
        public TbEquipmentEvian()
        {
        }

        public TbEquipmentEvian(SerializationInfo info, StreamingContext context)
        {
            // The constructor the serialization runtime calls. It refills the store through the
            // base Deserialize and sets nothing else.
            Deserialize(info, context);
        }

        public long EvianID
        {
            get { if (GetValue("EvianID") != null && GetValue("EvianID") != "") return Convert.ToInt64(GetValue("EvianID")); else return 0; }
            set { SetValue("EvianID", value.ToString()); }
        }

        public string ChangeUserName
        {
            get { if (GetValue("ChangeUserName") != null && GetValue("ChangeUserName") != "") return GetValue("ChangeUserName"); else return null; }
            set { SetValue("ChangeUserName", value); }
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
        /// Plain text: nothing parses or checks this date, and an empty value reads back as null.
        /// </summary>
        public string EvianDueDate
        {
            get { if (GetValue("EvianDueDate") != null && GetValue("EvianDueDate") != "") return GetValue("EvianDueDate"); else return null; }
            set { SetValue("EvianDueDate", value); }
        }

        public string GenreStartDate
        {
            get { if (GetValue("GenreStartDate") != null && GetValue("GenreStartDate") != "") return GetValue("GenreStartDate"); else return null; }
            set { SetValue("GenreStartDate", value); }
        }

        public string GenreEndDate
        {
            get { if (GetValue("GenreEndDate") != null && GetValue("GenreEndDate") != "") return GetValue("GenreEndDate"); else return null; }
            set { SetValue("GenreEndDate", value); }
        }

        /// <summary>
        /// Independent of GenreStartDate and GenreEndDate; no value is calculated from them here.
        /// </summary>
        public string GenreCalcBeginDate
        {
            get { if (GetValue("GenreCalcBeginDate") != null && GetValue("GenreCalcBeginDate") != "") return GetValue("GenreCalcBeginDate"); else return null; }
            set { SetValue("GenreCalcBeginDate", value); }
        }

        public int GenrePeriod
        {
            // Parsed with Convert.ToInt32 on each read, so "12" gives 12, a missing entry gives 0,
            // and "12.5" throws FormatException.
            get { if (GetValue("GenrePeriod") != null && GetValue("GenrePeriod") != "") return Convert.ToInt32(GetValue("GenrePeriod")); else return 0; }
            set { SetValue("GenrePeriod", value.ToString()); }
        }

        public int GenreTimes
        {
            // The getter does not compare this count with how many of FixGenreDate1 to
            // FixGenreDate4 are filled in. A count of 6 is stored as-is even though only four date
            // slots exist.
            get { if (GetValue("GenreTimes") != null && GetValue("GenreTimes") != "") return Convert.ToInt32(GetValue("GenreTimes")); else return 0; }
            set { SetValue("GenreTimes", value.ToString()); }
        }

        public string FixGenreDate1
        {
            // One of four separate keyed entries, not a collection. Each slot is set and read on
            // its own, and unused ones read as null.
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

        public string GenreReason
        {
            get { if (GetValue("GenreReason") != null && GetValue("GenreReason") != "") return GetValue("GenreReason"); else return null; }
            set { SetValue("GenreReason", value); }
        }

        public string ActualStartDate
        {
            get { if (GetValue("ActualStartDate") != null && GetValue("ActualStartDate") != "") return GetValue("ActualStartDate"); else return null; }
            set { SetValue("ActualStartDate", value); }
        }

        public string ActualEndDate
        {
            get { if (GetValue("ActualEndDate") != null && GetValue("ActualEndDate") != "") return GetValue("ActualEndDate"); else return null; }
            set { SetValue("ActualEndDate", value); }
        }

        public int ActualGenreTimes
        {
            // Read with the same 0 default as GenreTimes. Neither value is derived from or checked
            // against the other.
            get { if (GetValue("ActualGenreTimes") != null && GetValue("ActualGenreTimes") != "") return Convert.ToInt32(GetValue("ActualGenreTimes")); else return 0; }
            set { SetValue("ActualGenreTimes", value.ToString()); }
        }

        public string ActualCycleSituation
        {
            get { if (GetValue("ActualCycleSituation") != null && GetValue("ActualCycleSituation") != "") return GetValue("ActualCycleSituation"); else return null; }
            set { SetValue("ActualCycleSituation", value); }
        }

        public string ActualGenreDate1
        {
            // Like the planned date slots, a fixed single entry whose empty text reads as null.
            get { if (GetValue("ActualGenreDate1") != null && GetValue("ActualGenreDate1") != "") return GetValue("ActualGenreDate1"); else return null; }
            set { SetValue("ActualGenreDate1", value); }
        }

        public string ActualGenreDate2
        {
            get { if (GetValue("ActualGenreDate2") != null && GetValue("ActualGenreDate2") != "") return GetValue("ActualGenreDate2"); else return null; }
            set { SetValue("ActualGenreDate2", value); }
        }

        public string ActualGenreDate3
        {
            get { if (GetValue("ActualGenreDate3") != null && GetValue("ActualGenreDate3") != "") return GetValue("ActualGenreDate3"); else return null; }
            set { SetValue("ActualGenreDate3", value); }
        }

        public string ActualGenreDate4
        {
            get { if (GetValue("ActualGenreDate4") != null && GetValue("ActualGenreDate4") != "") return GetValue("ActualGenreDate4"); else return null; }
            set { SetValue("ActualGenreDate4", value); }
        }

        public string ActualGenreSituation
        {
            get { if (GetValue("ActualGenreSituation") != null && GetValue("ActualGenreSituation") != "") return GetValue("ActualGenreSituation"); else return null; }
            set { SetValue("ActualGenreSituation", value); }
        }

        public string ActualTempSituation
        {
            get { if (GetValue("ActualTempSituation") != null && GetValue("ActualTempSituation") != "") return GetValue("ActualTempSituation"); else return null; }
            set { SetValue("ActualTempSituation", value); }
        }

        public string SQLEx
        {
            // Returned as plain text like the other string properties; nothing here interprets or
            // runs it.
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}

/*
 * Holds one row of incident statistics as named string values in the inherited
 * ExtensibleObjectBase storage. Each typed property converts between its own type and the string
 * kept under the key of the same name. Setters write value.ToString(). Getters read the string
 * back, map null or empty text to 0 for numbers and to null for text, and otherwise parse with
 * Convert. No property reads another, so counts, percentages and date ranges are independent and
 * nothing here is derived or validated.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.TELTEVIA
{
    /// <summary>
    /// Marked serializable. The two constructors below give either an empty object or one rebuilt
    /// from serialized data.
    /// </summary>
    [Serializable]
    public class TbHSPRCorpIncidentStatistics : ExtensibleObjectBase
    {
        public TbHSPRCorpIncidentStatistics()
        {
        }

        /// <summary>
        /// Has the (SerializationInfo, StreamingContext) signature that .NET serialization calls
        /// when rebuilding an object, and forwards both arguments to the inherited Deserialize.
        /// </summary>
        public TbHSPRCorpIncidentStatistics(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long IID
        {
            // GetValue is called up to three times per read. A missing or empty value yields 0, so
            // a stored "0" and an unset IID read the same. Any other text goes to Convert.ToInt64,
            // which throws FormatException for non-numeric or whitespace-only text and
            // OverflowException beyond the long range.
            get { if (GetValue("IID") != null && GetValue("IID") != "") return Convert.ToInt64(GetValue("IID")); else return 0; }
            // The long is stored as its decimal string, e.g. 42 becomes "42", which the getter
            // parses back unchanged.
            set { SetValue("IID", value.ToString()); }
        }

        public string OrganCode
        {
            // Empty text is read back as null, so setting OrganCode to "" and reading it returns
            // null, not an empty string.
            get { if (GetValue("OrganCode") != null && GetValue("OrganCode") != "") return GetValue("OrganCode"); else return null; }
            set { SetValue("OrganCode", value); }
        }

        public int CommID
        {
            // Unlike IID this parses to int, so a stored "3000000000" throws OverflowException
            // here even though it would fit the long properties.
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public string TypeCode
        {
            get { if (GetValue("TypeCode") != null && GetValue("TypeCode") != "") return GetValue("TypeCode"); else return null; }
            set { SetValue("TypeCode", value); }
        }

        public decimal CoordinationHappenNum
        {
            // Decimal values round-trip with their scale: setting 12.50m stores "12.50" and reads
            // back as 12.50m. Both ToString and Convert.ToDecimal use the current culture, so the
            // value must be read under the same culture it was written in.
            get { if (GetValue("CoordinationHappenNum") != null && GetValue("CoordinationHappenNum") != "") return Convert.ToDecimal(GetValue("CoordinationHappenNum")); else return 0; }
            set { SetValue("CoordinationHappenNum", value.ToString()); }
        }

        public decimal CoordinationFinishNum
        {
            get { if (GetValue("CoordinationFinishNum") != null && GetValue("CoordinationFinishNum") != "") return Convert.ToDecimal(GetValue("CoordinationFinishNum")); else return 0; }
            set { SetValue("CoordinationFinishNum", value.ToString()); }
        }

        public decimal CoordinationPercentage
        {
            // The percentage is stored as set and is not computed from CoordinationHappenNum and
            // CoordinationFinishNum. For 3 of 4 finished, the caller must set 75 or 0.75 itself,
            // and whichever scale is given is kept.
            get { if (GetValue("CoordinationPercentage") != null && GetValue("CoordinationPercentage") != "") return Convert.ToDecimal(GetValue("CoordinationPercentage")); else return 0; }
            set { SetValue("CoordinationPercentage", value.ToString()); }
        }

        public decimal DConformityNum
        {
            get { if (GetValue("DConformityNum") != null && GetValue("DConformityNum") != "") return Convert.ToDecimal(GetValue("DConformityNum")); else return 0; }
            set { SetValue("DConformityNum", value.ToString()); }
        }

        public decimal DispatchingHappenNum
        {
            get { if (GetValue("DispatchingHappenNum") != null && GetValue("DispatchingHappenNum") != "") return Convert.ToDecimal(GetValue("DispatchingHappenNum")); else return 0; }
            set { SetValue("DispatchingHappenNum", value.ToString()); }
        }

        public decimal DispatchingFinishNum
        {
            get { if (GetValue("DispatchingFinishNum") != null && GetValue("DispatchingFinishNum") != "") return Convert.ToDecimal(GetValue("DispatchingFinishNum")); else return 0; }
            set { SetValue("DispatchingFinishNum", value.ToString()); }
        }

        public decimal DispatchingPercentage
        {
            get { if (GetValue("DispatchingPercentage") != null && GetValue("DispatchingPercentage") != "") return Convert.ToDecimal(GetValue("DispatchingPercentage")); else return 0; }
            set { SetValue("DispatchingPercentage", value.ToString()); }
        }

        public decimal RegularNum
        {
            get { if (GetValue("RegularNum") != null && GetValue("RegularNum") != "") return Convert.ToDecimal(GetValue("RegularNum")); else return 0; }
            set { SetValue("RegularNum", value.ToString()); }
        }

        public decimal OverdueNum
        {
            get { if (GetValue("OverdueNum") != null && GetValue("OverdueNum") != "") return Convert.ToDecimal(GetValue("OverdueNum")); else return 0; }
            set { SetValue("OverdueNum", value.ToString()); }
        }

        public decimal RegularPercentage
        {
            get { if (GetValue("RegularPercentage") != null && GetValue("RegularPercentage") != "") return Convert.ToDecimal(GetValue("RegularPercentage")); else return 0; }
            set { SetValue("RegularPercentage", value.ToString()); }
        }

        public decimal OverduePercentage
        {
            get { if (GetValue("OverduePercentage") != null && GetValue("OverduePercentage") != "") return Convert.ToDecimal(GetValue("OverduePercentage")); else return 0; }
            set { SetValue("OverduePercentage", value.ToString()); }
        }

        public decimal DispatchingNum
        {
            get { if (GetValue("DispatchingNum") != null && GetValue("DispatchingNum") != "") return Convert.ToDecimal(GetValue("DispatchingNum")); else return 0; }
            set { SetValue("DispatchingNum", value.ToString()); }
        }

        /// <summary>
        /// Dates are kept as plain strings with no parsing or format check, so whatever text is set
        /// comes back unchanged unless it is empty.
        /// </summary>
        public string IncidentBeginDate
        {
            get { if (GetValue("IncidentBeginDate") != null && GetValue("IncidentBeginDate") != "") return GetValue("IncidentBeginDate"); else return null; }
            set { SetValue("IncidentBeginDate", value); }
        }

        public string IncidentEndDate
        {
            get { if (GetValue("IncidentEndDate") != null && GetValue("IncidentEndDate") != "") return GetValue("IncidentEndDate"); else return null; }
            set { SetValue("IncidentEndDate", value); }
        }

        public string MainStartEndDate
        {
            get { if (GetValue("MainStartEndDate") != null && GetValue("MainStartEndDate") != "") return GetValue("MainStartEndDate"); else return null; }
            set { SetValue("MainStartEndDate", value); }
        }

        public string MainEndEndDate
        {
            get { if (GetValue("MainEndEndDate") != null && GetValue("MainEndEndDate") != "") return GetValue("MainEndEndDate"); else return null; }
            set { SetValue("MainEndEndDate", value); }
        }

        public string StatisticalRegion
        {
            get { if (GetValue("StatisticalRegion") != null && GetValue("StatisticalRegion") != "") return GetValue("StatisticalRegion"); else return null; }
            set { SetValue("StatisticalRegion", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}

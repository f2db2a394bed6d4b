/*
 * Maps values kept as text by key in the ExtensibleObjectBase store onto typed properties. Each
 * getter calls GetValue on its own key. Missing or empty text yields 0 for the long and int
 * properties and null for the string ones. Any other text is converted with Convert.ToInt64 or
 * Convert.ToInt32. Each setter stores its value as text through SetValue, so reading a property
 * returns what was last written: setting IID to 5 stores "5" and returns 5. The properties do not
 * depend on each other, so assignment order does not matter.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Charges
{
    [Serializable]
    public class TbReportPrecStatements : ExtensibleObjectBase
    {
        public TbReportPrecStatements()
        {
        }

        /// <summary>
        /// Deserialization constructor: the base parameterless constructor runs implicitly, then
        /// the inherited Deserialize restores the values from info and context.
        /// </summary>
        public TbReportPrecStatements(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public int CommID
        {
            // Convert.ToInt32 throws on non-numeric text or on values beyond Int32 range, so only
            // a missing or empty value safely yields 0.
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public string GenerationDate
        {
            get { if (GetValue("GenerationDate") != null && GetValue("GenerationDate") != "") return GetValue("GenerationDate"); else return null; }
            set { SetValue("GenerationDate", value); }
        }

        public long CustID
        {
            get { if (GetValue("CustID") != null && GetValue("CustID") != "") return Convert.ToInt64(GetValue("CustID")); else return 0; }
            set { SetValue("CustID", value.ToString()); }
        }

        public string StartDate
        {
            // StartDate and EndDate are independent text values; this class never checks that they
            // parse as dates or that StartDate comes before EndDate.
            get { if (GetValue("StartDate") != null && GetValue("StartDate") != "") return GetValue("StartDate"); else return null; }
            set { SetValue("StartDate", value); }
        }

        public string EndDate
        {
            get { if (GetValue("EndDate") != null && GetValue("EndDate") != "") return GetValue("EndDate"); else return null; }
            set { SetValue("EndDate", value); }
        }

        public int IsEmpty
        {
            // IsEmpty holds any integer, not just 0 or 1; an unset value reads as 0.
            get { if (GetValue("IsEmpty") != null && GetValue("IsEmpty") != "") return Convert.ToInt32(GetValue("IsEmpty")); else return 0; }
            set { SetValue("IsEmpty", value.ToString()); }
        }

        public string Rowdata
        {
            get { if (GetValue("Rowdata") != null && GetValue("Rowdata") != "") return GetValue("Rowdata"); else return null; }
            set { SetValue("Rowdata", value); }
        }

        public string CommandData
        {
            get { if (GetValue("CommandData") != null && GetValue("CommandData") != "") return GetValue("CommandData"); else return null; }
            set { SetValue("CommandData", value); }
        }

        public long IID
        {
            // IID is parsed as Int64, so "12345678901" reads back whole, while text that is not a
            // number throws.
            get { if (GetValue("IID") != null && GetValue("IID") != "") return Convert.ToInt64(GetValue("IID")); else return 0; }
            set { SetValue("IID", value.ToString()); }
        }

        public string TelPhone
        {
            // TelPhone is stored as text, so leading zeros and separators survive a round trip,
            // which a numeric property would lose.
            get { if (GetValue("TelPhone") != null && GetValue("TelPhone") != "") return GetValue("TelPhone"); else return null; }
            set { SetValue("TelPhone", value); }
        }

        public long RoomID
        {
            get { if (GetValue("RoomID") != null && GetValue("RoomID") != "") return Convert.ToInt64(GetValue("RoomID")); else return 0; }
            set { SetValue("RoomID", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}

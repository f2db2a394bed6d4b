/*
 * Wraps one record of named text values as typed properties. Each getter reads its key through the
 * inherited GetValue, and each setter writes text back through SetValue. The id properties are
 * parsed on every read, so a missing or empty entry reads as 0. The text properties return null in
 * that case.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.TELTEVIA
{
    [Serializable]
    public class TbHSPRPersonnelArticle : ExtensibleObjectBase
    {
        public TbHSPRPersonnelArticle()
        {
        }

        /// <summary>
        /// Used for deserialization: it only hands the serialization data to the inherited
        /// Deserialize, so all property values come from there rather than from defaults.
        /// </summary>
        public TbHSPRPersonnelArticle(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long ArtID
        {
            // Each read calls GetValue up to three times and parses the text. For example, "12"
            // reads as 12, while empty or absent text reads as 0, the same as a stored 0.
            // Non-numeric text makes Convert.ToInt64 throw FormatException.
            get { if (GetValue("ArtID") != null && GetValue("ArtID") != "") return Convert.ToInt64(GetValue("ArtID")); else return 0; }
            set { SetValue("ArtID", value.ToString()); }
        }

        public long PerID
        {
            get { if (GetValue("PerID") != null && GetValue("PerID") != "") return Convert.ToInt64(GetValue("PerID")); else return 0; }
            set { SetValue("PerID", value.ToString()); }
        }

        public int CommID
        {
            // Parsed as Int32, so stored text beyond int range, such as "3000000000", throws
            // OverflowException instead of reading as 0.
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public string ArtName
        {
            // Empty text and a missing entry both read back as null, so callers cannot tell them
            // apart.
            get { if (GetValue("ArtName") != null && GetValue("ArtName") != "") return GetValue("ArtName"); else return null; }
            set { SetValue("ArtName", value); }
        }

        public string Amount
        {
            get { if (GetValue("Amount") != null && GetValue("Amount") != "") return GetValue("Amount"); else return null; }
            set { SetValue("Amount", value); }
        }

        public string Unit
        {
            get { if (GetValue("Unit") != null && GetValue("Unit") != "") return GetValue("Unit"); else return null; }
            set { SetValue("Unit", value); }
        }

        public string ArtDate
        {
            get { if (GetValue("ArtDate") != null && GetValue("ArtDate") != "") return GetValue("ArtDate"); else return null; }
            set { SetValue("ArtDate", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}

/*
 * Wraps one record held in the ExtensibleObjectBase value store and exposes each stored value as a
 * typed property. Each getter reads the value under a key spelled exactly like its property name
 * and turns null or empty text into a default, which is 0 for numbers and null for strings. Each
 * setter writes the value back as text. For a long property that text comes from ToString(), so
 * every value this class writes is a string.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.House
{
    [Serializable]
    public class TbHSPRHousingInspDetail : ExtensibleObjectBase
    {
        public TbHSPRHousingInspDetail()
        {
        }

        /// <summary>
        /// Rebuilds the object from serialization data through the base Deserialize. The
        /// (SerializationInfo, StreamingContext) parameters are the constructor shape that .NET's
        /// ISerializable deserialization looks for.
        /// </summary>
        public TbHSPRHousingInspDetail(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long IID
        {
            // Numeric text is parsed by Convert.ToInt64 under the current culture. "42" gives 42,
            // missing or "" gives 0, and text such as "4.2" throws FormatException.
            get { if (GetValue("IID") != null && GetValue("IID") != "") return Convert.ToInt64(GetValue("IID")); else return 0; }
            set { SetValue("IID", value.ToString()); }
        }

        public long InspID
        {
            get { if (GetValue("InspID") != null && GetValue("InspID") != "") return Convert.ToInt64(GetValue("InspID")); else return 0; }
            set { SetValue("InspID", value.ToString()); }
        }

        public long ProjID
        {
            get { if (GetValue("ProjID") != null && GetValue("ProjID") != "") return Convert.ToInt64(GetValue("ProjID")); else return 0; }
            set { SetValue("ProjID", value.ToString()); }
        }

        public string RectContent
        {
            get { if (GetValue("RectContent") != null && GetValue("RectContent") != "") return GetValue("RectContent"); else return null; }
            set { SetValue("RectContent", value); }
        }

        public string Memo
        {
            get { if (GetValue("Memo") != null && GetValue("Memo") != "") return GetValue("Memo"); else return null; }
            set { SetValue("Memo", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}

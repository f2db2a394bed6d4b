/*
 * Holds one province record whose values live as strings in the inherited GetValue/SetValue store.
 * Each value is keyed by the same text as its property name. Numeric getters turn a null or empty
 * entry into 0 and parse anything else, while string getters turn an empty entry into null.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.BackSys
{
    [Serializable]
    public class TbSystemProvince : ExtensibleObjectBase
    {
        public TbSystemProvince()
        {
        }

        public TbSystemProvince(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public int ProvinceID
        {
            // Convert.ToInt32 throws OverflowException for text beyond the Int32 range and
            // FormatException for text that is not a whole number.
            get { if (GetValue("ProvinceID") != null && GetValue("ProvinceID") != "") return Convert.ToInt32(GetValue("ProvinceID")); else return 0; }
            set { SetValue("ProvinceID", value.ToString()); }
        }

        public string ProvinceName
        {
            get { if (GetValue("ProvinceName") != null && GetValue("ProvinceName") != "") return GetValue("ProvinceName"); else return null; }
            set { SetValue("ProvinceName", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}

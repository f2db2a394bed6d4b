/*
 * Represents one advertising record, with its community, region, sign, name, size, area, standard
 * ID, use state and delete flag, kept as named string entries of ExtensibleObjectBase. Each
 * property converts between its type and the stored string. A missing or empty value reads as 0
 * for numbers and null for strings. SQLEx carries a filter string alongside the record fields.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.TELTEVIA
{
    [Serializable]
    public class TbHSPRAdvertising : ExtensibleObjectBase
    {
        public TbHSPRAdvertising()
        {
        }

        public TbHSPRAdvertising(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public long AdvertisingID
        {
            // IDs are long, parsed with Convert.ToInt64. Text that is not numeric throws instead
            // of returning 0.
            get { if (GetValue("AdvertisingID") != null && GetValue("AdvertisingID") != "") return Convert.ToInt64(GetValue("AdvertisingID")); else return 0; }
            set { SetValue("AdvertisingID", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        public long RegionalID
        {
            get { if (GetValue("RegionalID") != null && GetValue("RegionalID") != "") return Convert.ToInt64(GetValue("RegionalID")); else return 0; }
            set { SetValue("RegionalID", value.ToString()); }
        }

        public string AdvertisingSign
        {
            get { if (GetValue("AdvertisingSign") != null && GetValue("AdvertisingSign") != "") return GetValue("AdvertisingSign"); else return null; }
            set { SetValue("AdvertisingSign", value); }
        }

        public string AdvertisingName
        {
            get { if (GetValue("AdvertisingName") != null && GetValue("AdvertisingName") != "") return GetValue("AdvertisingName"); else return null; }
            set { SetValue("AdvertisingName", value); }
        }

        public string AdvertisingSize
        {
            // AdvertisingSize is free text, separate from the numeric AdvertisingArea.
            get { if (GetValue("AdvertisingSize") != null && GetValue("AdvertisingSize") != "") return GetValue("AdvertisingSize"); else return null; }
            set { SetValue("AdvertisingSize", value); }
        }

        public decimal AdvertisingArea
        {
            // The decimal is written with value.ToString() and read with Convert.ToDecimal, both
            // using the current culture. For example, 12.5 stored as "12.5" reads back as 12.5
            // only while the culture is the same on both sides.
            get { if (GetValue("AdvertisingArea") != null && GetValue("AdvertisingArea") != "") return Convert.ToDecimal(GetValue("AdvertisingArea")); else return 0; }
            set { SetValue("AdvertisingArea", value.ToString()); }
        }

        public long StanID
        {
            get { if (GetValue("StanID") != null && GetValue("StanID") != "") return Convert.ToInt64(GetValue("StanID")); else return 0; }
            set { SetValue("StanID", value.ToString()); }
        }

        public string UseState
        {
            // UseState is a string, so any value can be stored; this class does not restrict it.
            get { if (GetValue("UseState") != null && GetValue("UseState") != "") return GetValue("UseState"); else return null; }
            set { SetValue("UseState", value); }
        }

        public int IsDelete
        {
            // IsDelete reads 0 when absent, so a record with no flag counts the same as one
            // flagged 0.
            get { if (GetValue("IsDelete") != null && GetValue("IsDelete") != "") return Convert.ToInt32(GetValue("IsDelete")); else return 0; }
            set { SetValue("IsDelete", value.ToString()); }
        }
    }
}

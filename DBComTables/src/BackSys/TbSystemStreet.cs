/*
 * Holds one street record, with StreetID, BoroughID, StreetName and SQLEx, as strings in the
 * inherited GetValue/SetValue store keyed by property name. Int getters return 0 and string
 * getters return null when the entry is null or empty. Otherwise they parse or return the text.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.BackSys
{
    [Serializable]
    public class TbSystemStreet : ExtensibleObjectBase
    {
        public TbSystemStreet()
        {
        }

        public TbSystemStreet(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public int StreetID
        {
            get { if (GetValue("StreetID") != null && GetValue("StreetID") != "") return Convert.ToInt32(GetValue("StreetID")); else return 0; }
            set { SetValue("StreetID", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        public int BoroughID
        {
            // BoroughID is stored as a plain int value; nothing in this class relates it to any
            // other record.
            get { if (GetValue("BoroughID") != null && GetValue("BoroughID") != "") return Convert.ToInt32(GetValue("BoroughID")); else return 0; }
            set { SetValue("BoroughID", value.ToString()); }
        }

        public string StreetName
        {
            get { if (GetValue("StreetName") != null && GetValue("StreetName") != "") return GetValue("StreetName"); else return null; }
            set { SetValue("StreetName", value); }
        }
    }
}

/*
 * Serializable record tying a borough id and name to a city id, with each value kept as a string
 * in the base store under a key matching its property name and converted on every read.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Dict
{
    [Serializable]
    public class TbDictBorough : ExtensibleObjectBase
    {
        public TbDictBorough()
        {
        }

        public TbDictBorough(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public int CityID
        {
            // CityID is only a stored number: nothing here checks that a matching city record
            // exists, and a blank value reads as 0.
            get { if (GetValue("CityID") != null && GetValue("CityID") != "") return Convert.ToInt32(GetValue("CityID")); else return 0; }
            set { SetValue("CityID", value.ToString()); }
        }

        public int BoroughID
        {
            get { if (GetValue("BoroughID") != null && GetValue("BoroughID") != "") return Convert.ToInt32(GetValue("BoroughID")); else return 0; }
            set { SetValue("BoroughID", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        public string BoroughName
        {
            // A null or empty name reads as null, never as "".
            get { if (GetValue("BoroughName") != null && GetValue("BoroughName") != "") return GetValue("BoroughName"); else return null; }
            set { SetValue("BoroughName", value); }
        }
    }
}

/*
 * Serializable record of a city id, its province id, a name and SQLEx, each kept as a string in
 * the base store and converted to its property type on every read.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Dict
{
    [Serializable]
    public class TbDictCity : ExtensibleObjectBase
    {
        public TbDictCity()
        {
        }

        public TbDictCity(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public int ProvinceID
        {
            // ProvinceID reads 0 when unset, so a value of 0 cannot tell "no province" apart from
            // a stored "0".
            get { if (GetValue("ProvinceID") != null && GetValue("ProvinceID") != "") return Convert.ToInt32(GetValue("ProvinceID")); else return 0; }
            set { SetValue("ProvinceID", value.ToString()); }
        }

        public int CityID
        {
            get { if (GetValue("CityID") != null && GetValue("CityID") != "") return Convert.ToInt32(GetValue("CityID")); else return 0; }
            set { SetValue("CityID", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        public string CityName
        {
            // Returns null rather than "" for a blank name.
            get { if (GetValue("CityName") != null && GetValue("CityName") != "") return GetValue("CityName"); else return null; }
            set { SetValue("CityName", value); }
        }
    }
}

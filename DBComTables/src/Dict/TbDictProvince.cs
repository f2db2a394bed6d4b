/*
 * Serializable record of a province id, a name and SQLEx held in the base class's keyed string
 * store, with int conversion applied to the id on read.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Dict
{
    [Serializable]
    public class TbDictProvince : ExtensibleObjectBase
    {
        public TbDictProvince()
        {
        }

        public TbDictProvince(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public int ProvinceID
        {
            // A blank value reads as 0; text outside int range, such as "2147483648", throws
            // OverflowException.
            get { if (GetValue("ProvinceID") != null && GetValue("ProvinceID") != "") return Convert.ToInt32(GetValue("ProvinceID")); else return 0; }
            set { SetValue("ProvinceID", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        public string ProvinceName
        {
            get { if (GetValue("ProvinceName") != null && GetValue("ProvinceName") != "") return GetValue("ProvinceName"); else return null; }
            set { SetValue("ProvinceName", value); }
        }
    }
}

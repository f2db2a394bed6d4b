/*
 * Typed properties over the inherited key/value store, holding OrganCode, OrganName, SQLEx and
 * three int fields. IsComp, Num and IsDelete read 0 when their text is null or empty, so an unset
 * flag looks the same as a cleared one.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Sys
{
    [Serializable]
    public class TbSysOrgan : ExtensibleObjectBase
    {
        public TbSysOrgan()
        {
        }

        public TbSysOrgan(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public string OrganCode
        {
            // Setting OrganCode to "" reads back as null, the same as never setting it.
            get { if (GetValue("OrganCode") != null && GetValue("OrganCode") != "") return GetValue("OrganCode"); else return null; }
            set { SetValue("OrganCode", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        public string OrganName
        {
            get { if (GetValue("OrganName") != null && GetValue("OrganName") != "") return GetValue("OrganName"); else return null; }
            set { SetValue("OrganName", value); }
        }

        public int IsComp
        {
            get { if (GetValue("IsComp") != null && GetValue("IsComp") != "") return Convert.ToInt32(GetValue("IsComp")); else return 0; }
            set { SetValue("IsComp", value.ToString()); }
        }

        public int Num
        {
            // Setting Num to 7 stores "7", which is read back through Convert.ToInt32. Stored text
            // such as "7.0" throws FormatException rather than reading 7.
            get { if (GetValue("Num") != null && GetValue("Num") != "") return Convert.ToInt32(GetValue("Num")); else return 0; }
            set { SetValue("Num", value.ToString()); }
        }

        public int IsDelete
        {
            get { if (GetValue("IsDelete") != null && GetValue("IsDelete") != "") return Convert.ToInt32(GetValue("IsDelete")); else return 0; }
            set { SetValue("IsDelete", value.ToString()); }
        }
    }
}

/*
 * Maps one record onto Id, Config, CommID and SQLEx through the base GetValue and SetValue. The
 * two integer fields are parsed from text on read, and a null or empty value returns null or 0.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.TELTEVIA
{
    [Serializable]
    public class TbPaymentConfig : ExtensibleObjectBase
    {
        public TbPaymentConfig()
        {
        }

        public TbPaymentConfig(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public int Id
        {
            // Setting 5 stores "5", and a null or empty value reads as 0.
            get { if (GetValue("Id") != null && GetValue("Id") != "") return Convert.ToInt32(GetValue("Id")); else return 0; }
            set { SetValue("Id", value.ToString()); }
        }

        public string Config
        {
            // Returned as one opaque string, and this class does not parse or check its contents.
            get { if (GetValue("Config") != null && GetValue("Config") != "") return GetValue("Config"); else return null; }
            set { SetValue("Config", value); }
        }

        public int CommID
        {
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}

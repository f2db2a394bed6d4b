/*
 * Exposes account values held as keyed text in the ExtensibleObjectBase store as typed properties.
 * The getters for IID and CommID return 0 when the text is missing or empty and otherwise parse it
 * with Convert.ToInt64 or Convert.ToInt32. The string getters return null in that case and the
 * text otherwise. Every setter stores its value as text through SetValue under the property's own
 * name. The properties are independent, so order of assignment does not matter.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Charges
{
    [Serializable]
    public class TbUFAccount : ExtensibleObjectBase
    {
        public TbUFAccount()
        {
        }

        /// <summary>
        /// Deserialization constructor: after the implicit base parameterless constructor, the
        /// inherited Deserialize refills the values from info and context.
        /// </summary>
        public TbUFAccount(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long IID
        {
            get { if (GetValue("IID") != null && GetValue("IID") != "") return Convert.ToInt64(GetValue("IID")); else return 0; }
            set { SetValue("IID", value.ToString()); }
        }

        public int CommID
        {
            // Non-numeric text, or a value beyond Int32 range, throws from Convert.ToInt32 rather
            // than reading as 0.
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public string AccountCode
        {
            get { if (GetValue("AccountCode") != null && GetValue("AccountCode") != "") return GetValue("AccountCode"); else return null; }
            set { SetValue("AccountCode", value); }
        }

        public string AccountName
        {
            get { if (GetValue("AccountName") != null && GetValue("AccountName") != "") return GetValue("AccountName"); else return null; }
            set { SetValue("AccountName", value); }
        }

        public string AccountVer
        {
            // AccountVer and AccountYear stay text; nothing parses or checks them, so "2024" and
            // any other string are returned as stored.
            get { if (GetValue("AccountVer") != null && GetValue("AccountVer") != "") return GetValue("AccountVer"); else return null; }
            set { SetValue("AccountVer", value); }
        }

        public string AccountYear
        {
            get { if (GetValue("AccountYear") != null && GetValue("AccountYear") != "") return GetValue("AccountYear"); else return null; }
            set { SetValue("AccountYear", value); }
        }

        public string AccountOpt
        {
            get { if (GetValue("AccountOpt") != null && GetValue("AccountOpt") != "") return GetValue("AccountOpt"); else return null; }
            set { SetValue("AccountOpt", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}

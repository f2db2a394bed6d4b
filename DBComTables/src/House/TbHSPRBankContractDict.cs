/*
 * Exposes five ExtensibleObjectBase entries as properties. One is parsed as Int64 and gives 0 for
 * a null or empty entry; the other four are returned as text and give null in that case.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.House
{
    [Serializable]
    public class TbHSPRBankContractDict : ExtensibleObjectBase
    {
        public TbHSPRBankContractDict()
        {
        }

        public TbHSPRBankContractDict(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public long IID
        {
            // Each read calls GetValue up to three times for the same key before Convert.ToInt64
            // parses the result.
            get { if (GetValue("IID") != null && GetValue("IID") != "") return Convert.ToInt64(GetValue("IID")); else return 0; }
            set { SetValue("IID", value.ToString()); }
        }

        public string DictType
        {
            get { if (GetValue("DictType") != null && GetValue("DictType") != "") return GetValue("DictType"); else return null; }
            set { SetValue("DictType", value); }
        }

        public string DictKey
        {
            // Key and value are plain text; an entry of "" reads back as null, not as an empty
            // key.
            get { if (GetValue("DictKey") != null && GetValue("DictKey") != "") return GetValue("DictKey"); else return null; }
            set { SetValue("DictKey", value); }
        }

        public string DictValue
        {
            get { if (GetValue("DictValue") != null && GetValue("DictValue") != "") return GetValue("DictValue"); else return null; }
            set { SetValue("DictValue", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}

/*
 * Wraps the inherited string value store with typed properties: one integer ID and four text
 * fields. An empty or missing value reads back as 0 or null, and the serialization constructor
 * restores the store via Deserialize.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Service
{
    [Serializable]
    public class TbServiceFlatType : ExtensibleObjectBase
    {
        public TbServiceFlatType()
        {
        }

        public TbServiceFlatType(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public int FlatID
        {
            // This ID is Int32, unlike the long IDs of the other record types, so a stored
            // "3000000000" exceeds its range and Convert.ToInt32 throws OverflowException.
            get { if (GetValue("FlatID") != null && GetValue("FlatID") != "") return Convert.ToInt32(GetValue("FlatID")); else return 0; }
            set { SetValue("FlatID", value.ToString()); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }

        public string FlatCode
        {
            // Setting "" stores "" but reads back null, so null and empty cannot be told apart
            // here.
            get { if (GetValue("FlatCode") != null && GetValue("FlatCode") != "") return GetValue("FlatCode"); else return null; }
            set { SetValue("FlatCode", value); }
        }

        public string FlatName
        {
            get { if (GetValue("FlatName") != null && GetValue("FlatName") != "") return GetValue("FlatName"); else return null; }
            set { SetValue("FlatName", value); }
        }

        public string FlatSpell
        {
            get { if (GetValue("FlatSpell") != null && GetValue("FlatSpell") != "") return GetValue("FlatSpell"); else return null; }
            set { SetValue("FlatSpell", value); }
        }
    }
}

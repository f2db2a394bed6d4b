/*
 * Wraps one archive type record as named string entries in ExtensibleObjectBase. TypeCode,
 * TypeName, StoreroomCode and SQLEx return null when empty, and CommID is parsed to an int. The
 * serialization constructor defers to the base Deserialize, and the parameterless one sets
 * nothing.
 */
using System;
using System.Runtime.Serialization;
using KernelDev.DataAccess;

namespace DBComTables.Material
{
    [Serializable]
    public class TbMaterialArchivesType : ExtensibleObjectBase
    {
        public TbMaterialArchivesType()
        {
        }

        public TbMaterialArchivesType(SerializationInfo info, StreamingContext context)
        {
            Deserialize(info, context);
        }

        public string TypeCode
        {
            get { if (GetValue("TypeCode") != null && GetValue("TypeCode") != "") return GetValue("TypeCode"); else return null; }
            set { SetValue("TypeCode", value); }
        }

        public int CommID
        {
            // Convert.ToInt32 turns "7" into 7, an empty or missing entry gives 0, and non-integer
            // text throws a FormatException.
            get { if (GetValue("CommID") != null && GetValue("CommID") != "") return Convert.ToInt32(GetValue("CommID")); else return 0; }
            set { SetValue("CommID", value.ToString()); }
        }

        public string TypeName
        {
            get { if (GetValue("TypeName") != null && GetValue("TypeName") != "") return GetValue("TypeName"); else return null; }
            set { SetValue("TypeName", value); }
        }

        public string StoreroomCode
        {
            // Uses the same key name as the StoreroomCode properties of the other material
            // records.
            get { if (GetValue("StoreroomCode") != null && GetValue("StoreroomCode") != "") return GetValue("StoreroomCode"); else return null; }
            set { SetValue("StoreroomCode", value); }
        }

        public string SQLEx
        {
            get { if (GetValue("SQLEx") != null && GetValue("SQLEx") != "") return GetValue("SQLEx"); else return null; }
            set { SetValue("SQLEx", value); }
        }
    }
}
